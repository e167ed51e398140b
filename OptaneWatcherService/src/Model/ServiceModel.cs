/*
 * Tracks the state of one storage volume for the service. InitializeMiddleware starts the
 * middleware manager and subscribes to its change sources. After the manager reports that it is
 * initialized, each change to disk pairs, disks, volume statuses or the data provider re-reads the
 * first status entry into the public properties and raises StatusChanged. A flag drops any change
 * that arrives before initialization. An exception of the caught type from Init is raised through
 * ErrorOccurred, because the async void method cannot hand it to a caller.
 */
using System;
using System.Linq;
using StorageCommon;
using StorageManager;
using StorageModel;
using StorageModel.Data;
using Utils;
using Utils.Enums;

namespace OptaneWatcherService.Model
{
    public class ServiceModel
    {
        public ServiceModel()
        {
            _middlewareManager = MiddlewareManager.Instance;
            _systemDataManager = SystemDataManager.Instance;
            Status = OptaneStatusEnum.STARTING;
        }

        public EventHandler<Utils.Exceptions.OptaneException> ErrorOccurred { get; set; }
        public EventHandler StatusChanged { get; set; }
        public EventHandler MiddlewareInitialized { get; set; }

        public OptaneStatusEnum Status { get; private set; }
        public int Progress { get; private set; }
        public NgsaVolumeConcatStateDomain ConcatenationStatus { get; private set; }
        public bool IsOptaneEnabled { get; private set; }

        public bool IsRestartRequired => OptaneVolume.IsRestartRequired;
        /// <summary>
        /// This is evaluated on every access, so each property read in UpdateStatus sees the
        /// current first entry of the collection.
        /// </summary>
        private OptaneStatus OptaneVolume => _systemDataManager.SystemData.OptanesStatus.Items.FirstOrDefault();

        public async void InitializeMiddleware()
        {
            try
            {
                // The handler is attached before Init, so an initialization event raised while
                // Init runs still reaches this model.
                _middlewareManager.MiddlewareInitialized += MiddlewareManagerOnMiddlewareInitialized;
                await _middlewareManager.Init(false, null, null, InstallerInfo.ProductId);
                // These handlers are attached only after Init completes, so earlier changes are
                // picked up through the initialized handler's own UpdateStatus call.
                _systemDataManager.SystemData.DiskPairs.CollectionChanged += MiddlewareNotification;
                _systemDataManager.SystemData.Disks.CollectionChanged += MiddlewareNotification;
                _systemDataManager.SystemData.OptanesStatus.CollectionChanged += MiddlewareNotification;
                _middlewareManager.DataProvider.DataChanged += MiddlewareNotification;
            }
            catch (Utils.Exceptions.OptaneException exc)
            {
                ErrorOccurred?.Invoke(this, exc);
            }
        }

        private void MiddlewareManagerOnMiddlewareInitialized(object sender, EventArgs eventArgs)
        {
            _middlewareInitialized = true;
            MiddlewareInitialized?.Invoke(this, EventArgs.Empty);
            UpdateStatus();
        }

        private void MiddlewareNotification(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            // Change events can arrive before the manager reports initialization, and they are
            // ignored until then.
            if (!_middlewareInitialized)
            {
                return;
            }

            // The previous Status is passed in, so the new value can depend on it; the first call
            // starts from STARTING, which the constructor sets.
            Status = OptaneVolume.GetOptaneStatusEnum(Status);
            Progress = OptaneVolume.MigrationProgressInteger;
            ConcatenationStatus = OptaneVolume.ConcatenationType;
            IsOptaneEnabled = OptaneVolume.IsOptaneEnabled;
            StatusChanged?.Invoke(this, EventArgs.Empty);
        }

        private bool _middlewareInitialized;

        private readonly IMiddlewareManager _middlewareManager;
        private readonly ISystemDataManager _systemDataManager;
    }
}
