/*
 * Connects to the storage middleware, builds its system data model and relays its change
 * notifications as DataChanged. ConnectAsync checks the prerequisites, then runs
 * ConnectToMiddlewareAsync and CreateDataModelAsync through the shared retry loop. After that it
 * rejects unsupported drivers and AHCI mode, and only then subscribes to changes. SetFactories
 * registers the factories that turn MiddlewareSystemDataModel into model objects, and Disconnect
 * unsubscribes and terminates the middleware.
 */
using PSI;
using StorageModel;
using StorageModel.StorageRepository;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using Utils;
using Localization.Languages;
using Utils.Enums;
using Utils.Exceptions;
using Utils.Errors;
using Utils.ErrorCodes;

namespace MWClient
{
    [Export(typeof(IStorageDataProvider))]
    public class MwDataProvider : IStorageDataProvider
    {

        private readonly ISystemDataManager _systemDataManager;
        private readonly ISystemDataRepository _systemDataRepository;
        private ControllerType _controllerType;

        /// <summary>
        /// Each failed attempt waits this long, so five failures hold a connect step for about 2.5
        /// seconds plus the time the attempts themselves take.
        /// </summary>
        private const int WAIT_TIME_MILLISECONDS = 500;
        private const int MAX_RETRY_ATTEMPTS = 5;

        /// <summary>
        /// Filled by IsDriverNotSupported during ConnectAsync and passed into the
        /// incompatible-hardware error.
        /// </summary>
        private string version;

        [ImportingConstructor]
        public MwDataProvider([Import] ISystemDataRepository systemDataRepository)
        {
            _systemDataManager = SystemDataManager.Instance;
            _systemDataRepository = systemDataRepository;
        }

        /// <summary>
        /// Leaves the repository null and uses the given manager instead of the shared instance.
        /// </summary>
        public MwDataProvider(ISystemDataManager systemDataManager)
        {
            _systemDataManager = systemDataManager;
        }

        public virtual PsiSystemDataModel MiddlewareSystemDataModel { get; private set; }

        public async Task ConnectAsync(string productId)
        {
            if (!AssemblyHelper.Instance.IsRunningAsAdmin)
            {
                throw new UIException(UIErrorCode.StandardUserException);
            }

            if (RebootPending.IsPending(productId))
            {
                throw new RebootPendingException();
            }

            // Read before connecting because the connect retry needs it to report a driver that
            // does not support AHCI.
            _controllerType = PlatformChecker.Instance.ControllerType;

            await ConnectToMiddlewareAsync();
            await CreateDataModelAsync();

            if (IsDriverNotSupported(out version))
            {
                throw new UIException(UIErrorCode.IncompatibleHardware, version);
            }

            if (_controllerType == ControllerType.AHCI)
            {
                throw new UIException(UIErrorCode.AhciMode);
            }

            // Subscribed last, so change events are only handled after every check has passed.
            PsiSystemDataModel.PsiSystemDataChanged += PsiSystemDataModel_PsiSystemDataChanged;
        }

        public void Disconnect()
        {
            PsiSystemDataModel.PsiSystemDataChanged -= PsiSystemDataModel_PsiSystemDataChanged;
            PsiSystemDataModel.Terminate();
        }

        /// <summary>
        /// Each factory casts this provider back to MwDataProvider and reads
        /// MiddlewareSystemDataModel when it creates items.
        /// </summary>
        public void SetFactories()
        {
            _systemDataManager.SystemData.Disks.SetFactory(new Factories.MwDiskFactory(this));
            _systemDataManager.SystemData.DiskPairs.SetFactory(new Factories.MwDiskPairFactory(this));
            _systemDataManager.SystemData.OptanesStatus.SetFactory(new Factories.MwOptaneStatusFactory(this));
            _systemDataManager.SystemData.OptaneStatistics.SetFactory(new Factories.MwOptaneStatisticsFactory(this));
        }

        public event EventHandler DataChanged;

        private async Task ConnectToMiddlewareAsync()
        {
            await RetryActionAsync(MAX_RETRY_ATTEMPTS,
                () =>
                {
                    // Connect's result is the retry condition: false triggers another attempt,
                    // while an init error throws and ends the retries at once.
                    var init = PsiSystemDataModel.Connect();
                    if (PsiSystemDataModel.Readiness == DataModelReadiness.InitError && PsiSystemDataModel.InitError != null)
                    {
                        if (ErrorFactory.GetErrorEnumValue(PsiSystemDataModel.InitError.HResult) is IsiStatusErrorCode code &&
                            code.Equals(IsiStatusErrorCode.ISI_STATUS_OPERATION_NOT_SUPPORTED_BY_CURRENT_DRIVER) &&
                            _controllerType == ControllerType.AHCI)
                        {
                            throw new UIException(UIErrorCode.DriverNotInAhci);
                        }

                        throw new MiddlewareException(new[] { PsiSystemDataModel.InitError });
                    }
                    return init;

                }, "Could not connect to PSI after {0} attempts.");
        }

        private async Task CreateDataModelAsync()
        {
            // The model is stored as a side effect of the condition. A null result is retried, and
            // DataChanged fires once a model exists.
            await RetryActionAsync(MAX_RETRY_ATTEMPTS,
                () => (MiddlewareSystemDataModel = PsiSystemDataModel.Create()) != null, "Could not create system data model after {0} attempts");
            OnDataChanged();
        }

        /// <summary>
        /// Runs predicate on the thread pool up to attempts times, waiting after every false
        /// result, the last one included. With attempts set to 5 and no success, the message reads
        /// five attempts and a DataModelCreationError is thrown. An exception from predicate
        /// propagates immediately.
        /// </summary>
        private async Task RetryActionAsync(int attempts, Func<bool> predicate, string failureString)
        {
            var retryAttempts = 0;
            while (retryAttempts < attempts)
            {
                if (await Task.Run(predicate).ConfigureAwait(false))
                {
                    return;
                }
                await Task.Delay(WAIT_TIME_MILLISECONDS).ConfigureAwait(false);
                retryAttempts++;
            }

            var exceptionMessage = string.Format(failureString, retryAttempts);
            throw new UIException(UIErrorCode.DataModelCreationError, exceptionMessage);
        }

        private void PsiSystemDataModel_PsiSystemDataChanged(object sender, PsiSystemDataChangedEventArgs e)
        {
            // The stored model is passed to the middleware update before subscribers are told.
            PsiSystemDataModel.UpdateForCompaction(MiddlewareSystemDataModel);
            OnDataChanged();
        }

        protected virtual void OnDataChanged()
        {
            DataChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns false only when at least one NGSA controller compatible with the driver reports
        /// the Optane data-drive feature as supported. In every other case, version holds a
        /// formatted message only if a driver-package version belongs to an incompatible NGSA
        /// controller; otherwise it stays empty.
        /// </summary>
        public bool IsDriverNotSupported(out string version)
        {
            version = string.Empty;

            string osVersion = AssemblyHelper.Instance.AssemblyVersion;

            var compatibleControllerIds = MiddlewareSystemDataModel.ControllerCollection.Where(x =>
                x.ControllerType == StorageCommon.ControllerDomain.NGSA && !x.NotCompatibleWithDriver).Select(x => x.Controller);

            var driverSupport = MiddlewareSystemDataModel.SignatureFeatureCollection.Any(x =>
                x.Feature == StorageCommon.SignatureFeaturesDomain.FeatureOptaneDataDrive && x.IsSupported && compatibleControllerIds.Contains(x.Controller));

            if (compatibleControllerIds.Any() & driverSupport)
            {
                return false;
            }

            var notCompatibleControllerIds = MiddlewareSystemDataModel.ControllerCollection.
                Where(x => x.ControllerType == StorageCommon.ControllerDomain.NGSA && x.NotCompatibleWithDriver)
                .Select(x => x.Controller);


            var notCompatibleVersion = MiddlewareSystemDataModel.VersionCollection.Where(
               x => x.Component == StorageCommon.ComponentDomain.DriverPackage && notCompatibleControllerIds.Contains(x.ID));

            if (notCompatibleVersion.Any())
            {
                // Formats the first matching driver-package version together with the
                // application's assembly version.
                version = string.Format(Resources.APPLICATION_VERSION, notCompatibleVersion.First().VersionString.ToString(), osVersion);
            }

            if ((!compatibleControllerIds.Any() && notCompatibleControllerIds.Any()) || !driverSupport)
            {
                return true;
            }

            return false;
        }
    }
}
