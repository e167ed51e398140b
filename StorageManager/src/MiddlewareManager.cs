using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Threading.Tasks;
using StorageModel;
using StorageModel.StorageRepository;
using Utils;
using Utils.ErrorCodes;
using Utils.Exceptions;
using Utils.Interfaces;

namespace StorageManager
{
    /// <summary>
    /// This class is responsible for creating the Middleware instance via the MEF magic
    /// 
    /// </summary>
    public class MiddlewareManager : IMiddlewareManager
    {
        /// <summary>
        /// The file name for resolving the mock client library
        /// </summary>
        private const string MOCK_CLIENT_DLL_FILE_NAME = "MockClient.dll";

        /// <summary>
        /// The file name for resolving the Middleware wrapper client library
        /// </summary>
        private const string MW_CLIENT_DLL_FILE_NAME = "MWClient.dll";

        /// <summary>
        /// Instance of the Middle Ware data provider
        /// </summary>
        [Import(typeof(IStorageDataProvider))]
        public IStorageDataProvider DataProvider { get; private set; }

        /// <summary>
        /// Instance of the Optane controller
        /// </summary>
        [Import(typeof(IOptaneController))]
        public IOptaneController OptaneController { get; private set; }

        /// <summary>
        /// This method will create a new instance of a provider
        /// that will be used for all communication to the middleware
        /// throughout the application.
        /// </summary>
        public async Task Init(bool usingMock,
            string mockReadStatusFileName,
            string mockWriteStatusFileName,
            string productId)
        {
            try
            {
                // Use absolute path for catalog to resolve NAD issues if any
                string startPath = Path.GetDirectoryName(AssemblyHelper.Instance.AssemblyLocation);

                if (startPath == null)
                {
                    // startPath is the folder the DirectoryCatalog scans, so a null here means no
                    // plug-in folder exists at all.
                    throw new UIException(UIErrorCode.DirectoryOFDllIsNotResolved);
                }

                DirectoryCatalog directoryCatalog;
                ISystemDataRepository systemDataRepository;

                // Initialize by MW library
                string filePath = Path.GetDirectoryName(AssemblyHelper.Instance.AssemblyLocation);

                // The same folder is used to check that the chosen client library exists before
                // MEF scans it, so a missing file fails with a clear error code.
                if (string.IsNullOrEmpty(filePath))
                {
                    throw new UIException(UIErrorCode.DirectoryDoesNotExistToGetPathToProvider,
                        $"Directory of {AssemblyHelper.Instance.AssemblyLocation} does not exist to get path to provider");
                }

                // Only one client library goes into the catalog, so the imports below resolve to
                // either the simulated or the real client and never both.
                if (usingMock)
                {
                    string mockLibrary = Path.Combine(filePath, MOCK_CLIENT_DLL_FILE_NAME);

                    if (!File.Exists(mockLibrary))
                    {
                        throw new UIException(UIErrorCode.MockWrapperClientLibraryIsNotResolved, $"File {mockLibrary} does not exist.");
                    }

                    // The XML repository in the simulated branch is built from the read-status
                    // file, so it must be given.
                    if (mockReadStatusFileName == null)
                    {
                        throw new UIException(UIErrorCode.MockFileIsNull);
                    }

                    // The catalog is limited by file name to the one checked library.
                    directoryCatalog = new DirectoryCatalog(startPath, MOCK_CLIENT_DLL_FILE_NAME);
                    systemDataRepository = new XmlSystemDataRepository(mockReadStatusFileName);
                }
                else
                {
                    string mwLibrary = Path.Combine(filePath, MW_CLIENT_DLL_FILE_NAME);

                    if (!File.Exists(mwLibrary))
                    {
                        throw new UIException(UIErrorCode.MWWrapperClientLibraryIsNotResolved,
                            $"File {mwLibrary} does not exist.");
                    }

                    directoryCatalog = new DirectoryCatalog(startPath, MW_CLIENT_DLL_FILE_NAME);
                    systemDataRepository = new XmlSystemDataRepository(mockWriteStatusFileName);
                }

                // The exported repository has to be in the container before ComposeParts, so that
                // parts that need an ISystemDataRepository can be built.
                CompositionContainer container = new CompositionContainer(directoryCatalog);

                // Export the supported repository type so it can be used for construction
                container.ComposeExportedValue(systemDataRepository);

                // Compose containers
                container.ComposeParts(this);

                // Both imports must be filled before anything uses them; each gets its own error
                // code so a failure shows which export was not found.
                if (DataProvider == null)
                {
                    throw new UIException(UIErrorCode.DataProviderIsNotResolvedWithMEF);
                }

                if (OptaneController == null)
                {
                    throw new UIException(UIErrorCode.OptaneControllerIsNotResolvedWithMEF);
                }

                // Pass in the data provider so it can initialize all system data and start polling
                SystemDataManager.Instance.InitializeSystemData(DataProvider);

                // System data is set up from the provider first, then factories, then the
                // connection. Later steps use the provider that the earlier ones prepared.
                DataProvider.SetFactories();

                // ConfigureAwait(false) means the code after this line may run on a thread-pool
                // thread, so the MiddlewareInitialized handlers can run off the UI thread.
                await DataProvider.ConnectAsync(productId).ConfigureAwait(false);

                // The flag becomes true only after ConnectAsync has finished without throwing, and
                // before the handlers run, so they find the manager initialized.
                IsMiddlewareInitialized = true;

                // notify that the middleware is now initialized. 
                MiddlewareInitialized?.Invoke(this, EventArgs.Empty);
            }
            catch (OptaneException ex)
            {
                // OptaneException is passed on unchanged, and the bare throw keeps its stack
                // trace.
                ProviderInitializingError?.Invoke(this, ex);

                throw;
            }
            catch (Exception e)
            {
                // Any other failure is wrapped with CannotResolveAssemblyParts, so listeners and
                // callers always get an OptaneException type with the cause as its inner
                // exception.
                UIException exception = new UIException(UIErrorCode.CannotResolveAssemblyParts, e);
                ProviderInitializingError?.Invoke(this, exception);

                throw exception;
            }
        }

        /// <summary>
        /// Returns if the MiddleWare is initialized or not
        /// </summary>
        public bool IsMiddlewareInitialized { get; private set; }

        /// <summary>
        /// Occurs when the middleware is fully initialized and running.
        /// </summary>
        public event EventHandler MiddlewareInitialized;

        /// <summary>
        ///  This event is raised when the storage manager has a problem initializing
        /// </summary>
        public event EventHandler<OptaneException> ProviderInitializingError;

        /// <summary>
        /// constructor
        /// </summary>
        private MiddlewareManager()
        {
            // We cannot work without this so always set to false right away!
            IsMiddlewareInitialized = false;
        }

        /// <summary>
        /// The single shared instance of the manager.
        /// </summary>
        public static MiddlewareManager Instance { get; } = new MiddlewareManager();
    }
}
