using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using PSI;
using StorageManager;
using StorageModel;
using StorageModel.Data;
using Utils.ErrorCodes;
using Utils.Exceptions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Points the middleware stand-in at a copy of its sample state for each test.
    /// </summary>
    public abstract class StateFileTests : IDisposable
    {
        /// <summary>
        /// Folder of the test assembly, holding the sample state and the libraries; MockClientTests
        /// reads its status file from here too.
        /// </summary>
        internal static readonly string BinFolder = Path.GetDirectoryName(typeof(StateFileTests).Assembly.Location);
        protected const string PRODUCT_ID = "{TEST-PRODUCT}";
        /// <summary>
        /// A fresh temp file per test instance, so no edit touches the shipped sample.
        /// </summary>
        protected readonly string _state = Path.GetTempFileName();

        protected StateFileTests()
        {
            File.Copy(Path.Combine(BinFolder, "sample-state.xml"), _state, true);
            Environment.SetEnvironmentVariable(PsiSystemDataModel.STATE_FILE_VARIABLE, _state);
        }

        public void Dispose()
        {
            PsiSystemDataModel.Terminate();
            Environment.SetEnvironmentVariable(PsiSystemDataModel.STATE_FILE_VARIABLE, null);
            Environment.SetEnvironmentVariable(System.Management.ManagementObjectSearcher.DEVICES_FILE_VARIABLE, null);
            File.Delete(_state);
        }

        /// <summary>
        /// Replaces every occurrence in place; edits within one test build on each other, since
        /// each reads the file as last written.
        /// </summary>
        protected void EditState(string from, string to) => File.WriteAllText(_state, File.ReadAllText(_state).Replace(from, to));
    }

    /// <summary>
    /// MiddlewareManager over MWClient.dll and the middleware stand-in.
    /// </summary>
    public class MiddlewareTests : StateFileTests
    {
        /// <summary>
        /// Blocks on the asynchronous Init and checks that MiddlewareInitialized fired; the handler
        /// is removed again because the singleton manager outlives the test.
        /// </summary>
        private static ISystemData Init()
        {
            var initialized = false;
            EventHandler handler = (s, e) => initialized = true;
            MiddlewareManager.Instance.MiddlewareInitialized += handler;
            MiddlewareManager.Instance.Init(false, null, null, PRODUCT_ID).GetAwaiter().GetResult();
            MiddlewareManager.Instance.MiddlewareInitialized -= handler;
            Assert.True(initialized);
            Assert.True(MiddlewareManager.Instance.IsMiddlewareInitialized);
            return SystemDataManager.Instance.SystemData;
        }

        [Fact]
        public void InitFillsTheModelFromTheMiddleware()
        {
            var data = Init();

            // The sample state holds two disks, the cache module first, and the single pair's
            // FastDisk is that very object, not a copy.
            Assert.Equal(new[] { "Cache module 16GB", "Hard disk 1TB" }, data.Disks.Select(d => d.ToString()));
            var pair = Assert.Single(data.DiskPairs.Items);
            Assert.Same(data.Disks.Items[0], pair.FastDisk);
            var status = Assert.Single(data.OptanesStatus.Items);
            Assert.False(status.IsOptaneEnabled);
            Assert.Equal(0u, status.WindowsDriveNumber);
        }

        [Fact]
        public void StateFileEditRebuildsCollections()
        {
            var data = Init();
            var changed = new ManualResetEventSlim();
            // The handler is in place before the edit; the wait then gives the model up to 10
            // seconds to notice the changed file by itself, with no call into the manager.
            data.Disks.CollectionChanged += (s, e) => changed.Set();
            changed.Reset();

            EditState("Hard disk 1TB", "Other disk");

            Assert.True(changed.Wait(10000));
            Assert.Equal("Other disk", data.Disks.Items[1].ModelName);
        }

        [Fact]
        public void EnableAndDisableReachTheMiddleware()
        {
            var data = Init();
            var controller = MiddlewareManager.Instance.OptaneController;
            var resets = 0;
            // Counts CollectionChanged raises on OptanesStatus; one enable is expected to raise it
            // twice.
            data.OptanesStatus.CollectionChanged += (s, e) => resets++;

            // The first argument is the fast disk id and the second the slow one, as the zero-id
            // errors in the next test show; enabling changes both disks' usage and the cache
            // module's display name.
            controller.EnableOptaneAsync(1, 2).GetAwaiter().GetResult();
            Assert.True(data.OptanesStatus.Items[0].IsOptaneEnabled);
            Assert.Equal(2u, data.OptanesStatus.Items[0].AcceleratedDiskId);
            Assert.Equal(new[] { DiskOptaneUsage.Fast, DiskOptaneUsage.Slow }, data.Disks.Select(d => d.DiskOptaneUsage).ToArray());
            Assert.Equal("16 GB cache memory module", data.Disks.Items[0].ToString());
            Assert.Equal(2, resets);

            controller.DisableOptaneAsync(data.OptanesStatus.Items[0].ControllerId).GetAwaiter().GetResult();
            Assert.False(data.OptanesStatus.Items[0].IsOptaneEnabled);
        }

        [Fact]
        public void ControllerRefusesZeroIdsAndReportsMiddlewareErrors()
        {
            Init();
            var controller = MiddlewareManager.Instance.OptaneController;

            // A zero fast id, slow id or controller id each fails with its own UIErrorCode.
            Assert.Equal(UIErrorCode.InvalidFastDiskHandle, Assert.Throws<UIException>(() => controller.EnableOptaneAsync(0, 2).GetAwaiter().GetResult()).Error);
            Assert.Equal(UIErrorCode.InvalidSlowDiskHandle, Assert.Throws<UIException>(() => controller.EnableOptaneAsync(1, 0).GetAwaiter().GetResult()).Error);
            Assert.Equal(UIErrorCode.InvalidControllerHandler, Assert.Throws<UIException>(() => controller.DisableOptaneAsync(0).GetAwaiter().GetResult()).Error);
            // A slow id of 9 passes those checks, and the middleware's failure surfaces as a
            // MiddlewareException carrying ISI_STATUS_FAILED.
            var error = Assert.Throws<MiddlewareException>(() => controller.EnableOptaneAsync(1, 9).GetAwaiter().GetResult());
            Assert.Equal(IsiStatusErrorCode.ISI_STATUS_FAILED, error.Error);
        }

        /// <summary>
        /// Runs Init in a new application domain on the given folder, so that the once-per-process
        /// parts (the platform check, the assembly location) start anew, and tells the code of the
        /// OptaneException it ended in, once raised as ProviderInitializingError and once thrown;
        /// on success, whether MiddlewareInitialized found the manager initialized.
        /// </summary>
        private static string InitInNewDomain(string folder = null)
        {
            // ApplicationBase sets where the new domain loads assemblies from, so a folder without
            // MWClient.dll leaves the client library unresolvable.
            var domain = AppDomain.CreateDomain("init", null, new AppDomainSetup { ApplicationBase = folder ?? BinFolder });
            try
            {
                // InitAndRecord runs inside the new domain and can hand back only data, so it
                // leaves its outcome as a string under "result".
                domain.DoCallBack(InitAndRecord);
                return (string)domain.GetData("result");
            }
            finally
            {
                // Unloading in finally discards the domain and its singletons even when the
                // callback throws.
                AppDomain.Unload(domain);
            }
        }

        private static void InitAndRecord()
        {
            OptaneException raised = null;
            var seenInitialized = false;
            MiddlewareManager.Instance.ProviderInitializingError += (s, e) => raised = e;
            MiddlewareManager.Instance.MiddlewareInitialized += (s, e) => seenInitialized = MiddlewareManager.Instance.IsMiddlewareInitialized;
            try
            {
                MiddlewareManager.Instance.Init(false, null, null, PRODUCT_ID).GetAwaiter().GetResult();
                AppDomain.CurrentDomain.SetData("result", seenInitialized ? "initialized" : "not initialized in the handler");
            }
            catch (OptaneException e)
            {
                // The error code is reported only when the thrown exception is the very object
                // passed to ProviderInitializingError; otherwise the result is "not raised".
                AppDomain.CurrentDomain.SetData("result", ReferenceEquals(raised, e) ? e.Error.ToString() : "not raised");
            }
        }

        [Fact]
        public void InitializedHandlerFindsTheManagerInitialized()
        {
            Assert.Equal("initialized", InitInNewDomain());
        }

        [Fact]
        public void InitFailsWithoutTheClientLibrary()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            try
            {
                // Every library but MWClient.dll is copied, the test assembly among them, so the
                // new domain can still load InitAndRecord.
                foreach (var file in Directory.GetFiles(BinFolder, "*.dll").Where(f => Path.GetFileName(f) != "MWClient.dll"))
                {
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
                }
                Assert.Equal(nameof(UIErrorCode.MWWrapperClientLibraryIsNotResolved), InitInNewDomain(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void InitFailsWhenARebootIsPending()
        {
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\StorageAcceleration\RebootPending"))
            {
                // A DWORD of 1 named by the product id under this HKLM key is what Init is
                // expected to read as a pending reboot.
                key.SetValue(PRODUCT_ID, 1, RegistryValueKind.DWord);
                key.Flush();
            }
            try
            {
                Assert.Equal(nameof(UIErrorCode.RebootPending), InitInNewDomain());
            }
            finally
            {
                // Deleting the whole key keeps later Init calls from seeing the reboot flag.
                Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\StorageAcceleration\RebootPending");
            }
        }

        [Fact]
        public void InitFailsOnAnAhciController()
        {
            var devices = Path.GetTempFileName();
            // Two device lines, the second with two hardware ids split by ';'; the base Dispose
            // clears the variable and the file is deleted here.
            File.WriteAllText(devices, "PCI\\VEN_8086&DEV_1234\nPCI\\VEN_8086&DEV_A282&SUBSYS_1;PCI\\VEN_8086&DEV_A282\n");
            Environment.SetEnvironmentVariable(System.Management.ManagementObjectSearcher.DEVICES_FILE_VARIABLE, devices);
            try
            {
                Assert.Equal(nameof(UIErrorCode.AhciMode), InitInNewDomain());

                // With the same devices, an InitErrorCode of 2 in the state changes the error from
                // AhciMode to DriverNotInAhci.
                EditState("</VersionCollection>", "</VersionCollection><InitErrorCode>2</InitErrorCode>");
                Assert.Equal(nameof(UIErrorCode.DriverNotInAhci), InitInNewDomain());
            }
            finally
            {
                File.Delete(devices);
            }
        }

        [Fact]
        public void InitFailsOnAnUnsupportedDriverOrAMiddlewareThatDoesNotStart()
        {
            EditState("<ControllerType>NGSA</ControllerType>", "<ControllerType>NGSA</ControllerType><NotCompatibleWithDriver>true</NotCompatibleWithDriver>");
            Assert.Equal(nameof(UIErrorCode.IncompatibleHardware), InitInNewDomain());

            // This edit keeps the previous one, so with both in place the init error code decides
            // the outcome.
            EditState("</VersionCollection>", "</VersionCollection><InitErrorCode>1</InitErrorCode>");
            Assert.Equal(nameof(IsiStatusErrorCode.ISI_STATUS_FAILED), InitInNewDomain());

            // Without a state file the data model cannot be built.
            File.Delete(_state);
            Assert.Equal(nameof(UIErrorCode.DataModelCreationError), InitInNewDomain());
        }
    }
}
