/*
 * XML form of the Optane state of one volume: operation status, support flags, controller and
 * drive numbers, migration progress, accelerated disk, cache size, pinning and several
 * simulated-condition flags. Clone returns a new instance with every property copied one by one.
 */
using StorageCommon;
using System;
using Utils.Enums;

namespace StorageModel.SerializableObjects
{
    public class SerializableOptaneStatus : SerializableIdentifiableElement, ICloneable
    {
        public NgsaOperationStatusDomain CurrentOperationStatus { get; set; }
        public OptaneSupportFlag SupportFlags { get; set; }
        public uint ControllerId { get; set; }
        public uint? WindowsDriveNumber { get; set; }
        public uint MigrationProgress { get; set; }
        public bool IsOptaneEnabled { get; set; }
        public NgsaVolumeConcatStateDomain ConcatenationType { get; set; }
        public bool MigrationHanged { get; set; }
        public bool IsRestartRequired { get; set; }
        public uint? AcceleratedDiskId { get; set; }
        public ulong? FileCacheSize { get; set; }
        public bool EventErrorHappened { get; set; }
        public bool DataDriveSupported {get; set;}
        public NgsaPinningStatusDomain PinningStatus { get; set; }

        /// <summary>
        /// The copy is built property by property, so a property added to this class must also be
        /// added here or clones will hold its default value. The result is typed object, so callers
        /// must cast it.
        /// </summary>
        public object Clone()
        {
            return new SerializableOptaneStatus()
            {
                Id = Id,
                CurrentOperationStatus = CurrentOperationStatus,
                SupportFlags = SupportFlags,
                ControllerId = ControllerId,
                WindowsDriveNumber = WindowsDriveNumber,
                MigrationProgress = MigrationProgress,
                IsOptaneEnabled = IsOptaneEnabled,
                MigrationHanged = MigrationHanged,
                ConcatenationType = ConcatenationType,
                IsRestartRequired = IsRestartRequired,
                AcceleratedDiskId = AcceleratedDiskId,
                FileCacheSize = FileCacheSize,
                EventErrorHappened = EventErrorHappened,
                DataDriveSupported = DataDriveSupported,
                PinningStatus = PinningStatus

            };
        }
    }
}
