using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using StorageModel;
using StorageModel.Data;
using StorageModel.SerializableObjects;
using StorageModel.StorageRepository;
using Utils.Errors;
using Utils.Exceptions;
using Utils.Interfaces;

namespace MockClient
{
    /// <summary>
    /// The simulated middleware client: serves the system data of the XML status file, applies
    /// enable and disable to it, and plays the expected events that the file names.
    /// </summary>
    [Export(typeof(IStorageDataProvider))]
    [Export(typeof(IOptaneController))]
    public class MockClient : IStorageDataProvider, IOptaneController
    {
        private readonly ISystemDataRepository _systemDataRepository;

        [ImportingConstructor]
        public MockClient([Import] ISystemDataRepository systemDataRepository)
        {
            _systemDataRepository = systemDataRepository;
        }

        public event EventHandler DataChanged;

        public Task ConnectAsync(string productId)
        {
            // A UI error named in the file is the error the connection ends in.
            var uiError = _systemDataRepository.GetEventConfig().SimulatedUIError;
            if (uiError.HasValue)
            {
                throw new UIException(uiError.Value, "Simulated error.");
            }
            OnDataChanged();
            return Task.CompletedTask;
        }

        public void Disconnect()
        {
        }

        public void SetFactories()
        {
            var systemData = SystemDataManager.Instance.SystemData;
            systemData.Disks.SetFactory(new Factory<Disk>(() => LoadSystemData().Disks.Items));
            systemData.DiskPairs.SetFactory(new Factory<DiskPair>(() => LoadSystemData().DiskPairs.Items));
            systemData.OptanesStatus.SetFactory(new Factory<OptaneStatus>(() => LoadSystemData().OptanesStatus.Items));
            systemData.OptaneStatistics.SetFactory(new Factory<OptaneStatistics>(() => LoadSystemData().OptaneStatistics.Items));
        }

        public bool IsDriverNotSupported(out string version)
        {
            version = string.Empty;
            return false;
        }

        public Task EnableOptaneAsync(uint fastDiskId, uint slowDiskId) => ChangeAsync(fastDiskId, slowDiskId);

        public Task DisableOptaneAsync(uint controllerId) => ChangeAsync(null, null);

        public void Reboot()
        {
        }

        /// <summary>
        /// Pairs the two disks, or unpairs when they are null, in the first status of the file.
        /// An error code named in the file fails the action as the middleware would.
        /// </summary>
        private Task ChangeAsync(uint? fastDiskId, uint? slowDiskId)
        {
            var eventConfig = _systemDataRepository.GetEventConfig();
            if (eventConfig.SimulatedError.HasValue)
            {
                var error = ErrorFactory.Create((int)eventConfig.SimulatedError.Value, eventConfig.SimulatedErrorCategory ?? ErrorCategory.Optane);
                throw new MiddlewareException(new[] { error });
            }

            var data = _systemDataRepository.GetSystemData();
            var status = data.OptanesStatus.First();
            status.IsOptaneEnabled = fastDiskId.HasValue;
            status.AcceleratedDiskId = slowDiskId;
            foreach (var disk in data.Disks)
            {
                disk.DiskOptaneUsage = disk.Id == fastDiskId ? DiskOptaneUsage.Fast : disk.Id == slowDiskId ? DiskOptaneUsage.Slow : DiskOptaneUsage.None;
            }
            _systemDataRepository.SaveSystemData(data);
            OnDataChanged();
            return Task.CompletedTask;
        }

        /// <summary>
        /// The file's system data, with the hang and error event that the file expects.
        /// </summary>
        private SystemData LoadSystemData()
        {
            var eventConfig = _systemDataRepository.GetEventConfig();
            var data = _systemDataRepository.GetSystemData();
            foreach (var status in data.OptanesStatus)
            {
                status.MigrationHanged |= eventConfig.ShouldMigrationHang;
                status.EventErrorHappened |= eventConfig.ShouldEventErrorHappen;
            }
            return new SystemData(data);
        }

        private void OnDataChanged() => DataChanged?.Invoke(this, EventArgs.Empty);

        private class Factory<T> : IStorageFactory<T>
        {
            private readonly Func<IEnumerable<T>> _create;

            public Factory(Func<IEnumerable<T>> create)
            {
                _create = create;
            }

            public IEnumerable<T> Create() => _create();
        }
    }
}
