/*
 * Captures one snapshot of a volume's acceleration state as an immutable value, convertible to and
 * from SerializableOptaneStatus. The snapshot covers the current operation, migration progress,
 * concatenation and pinning state, and the restart and error flags. The constructors that take raw
 * values derive IsOptaneEnabled from the initial data location and turn a negative drive number
 * into null. The serializable constructor instead copies values that were already derived.
 * GetOptaneStatusEnum takes the status a caller last had and refines it from this snapshot,
 * handing the enabled-and-pinned cases to GetCorrectEnabledStatus.
 */
using System;
using StorageCommon;
using StorageModel.Enums;
using StorageModel.SerializableObjects;
using Utils;
using Utils.Enums;
using Utils.Exceptions;
using Utils.Interfaces;
using ErrorCode = Utils.ErrorCodes.UIErrorCode;

namespace StorageModel.Data
{
    public class OptaneStatus : IdentifiableElement, IEquatable<OptaneStatus>, ISerializable
    {
        public NgsaOperationStatusDomain CurrentOperationStatus { get; }

        public NgsaVolumeConcatStateDomain ConcatenationType { get; }

        public OptaneSupportFlag OptaneSupport { get; }

        public bool IsOptaneEnabled { get; }

        public uint ControllerId { get; }

        public uint? WindowsDriveNumber { get; }

        public uint MigrationProgress { get; }

        public bool MigrationHanged { get; }

        public bool IsRestartRequired { get; }

        public uint? AcceleratedDiskId { get; }

        public ulong? FileCacheSize { get; }

        public bool EventErrorHappened { get; }

        /// <summary>
        /// Progress as a display percentage. uint.MaxValue counts as finished and maps to 100; any
        /// other value is cast directly, so 42 stays 42.
        /// </summary>
        public int MigrationProgressInteger => MigrationProgress.Equals(uint.MaxValue) ? 100 : (int) MigrationProgress;

        public NgsaPinningStatusDomain PinningStatus { get; }

        public bool DataDriveSupported { get; }

        /// <summary>
        /// Overload for callers that have no accelerated disk or file cache. It passes 0 for both,
        /// so those properties become 0 rather than null.
        /// </summary>
        public OptaneStatus(
            uint id,
            NgsaOperationStatusDomain currentOperationStatus,
            uint migrationProgress,
            NgsaVolumeConcatStateDomain volumeConcatState,
            uint controllerId,
            OptaneSupportFlag supportedFlags,
            bool migrationHanged,
            NgsaInitialDataLocationDomain initialDataLocation,
            bool isRestartRequired,
            bool eventErrorHappened,
            NgsaPinningStatusDomain pinningStatus,
            bool isDataDriveSupported,
            int windowsDriveNumber)
            : this(
                id,
                currentOperationStatus,
                migrationProgress,
                volumeConcatState,
                controllerId,
                supportedFlags,
                migrationHanged,
                initialDataLocation,
                isRestartRequired,
                0,
                0,
                eventErrorHappened,
                pinningStatus,
                isDataDriveSupported, 
                windowsDriveNumber)
        {
        }

        public OptaneStatus(
            uint id,
            NgsaOperationStatusDomain currentOperationStatus,
            uint migrationProgress,
            NgsaVolumeConcatStateDomain volumeConcatState,
            uint controllerId,
            OptaneSupportFlag supportedFlags,
            bool migrationHanged,
            NgsaInitialDataLocationDomain initialDataLocation,
            bool isRestartRequired,
            uint? acceleratedDiskId,
            ulong? fileCacheSize,
            bool eventErrorHappened,
            NgsaPinningStatusDomain pinningStatus,
            bool isDataDriveSupported,
            int windowsDriveNumber) : base(id)
        {
            CurrentOperationStatus = currentOperationStatus;
            MigrationProgress = migrationProgress;
            ControllerId = controllerId;
            OptaneSupport = supportedFlags;
            // Enabled is inferred: any initial data location other than NotSpecified counts as
            // enabled.
            IsOptaneEnabled = initialDataLocation != NgsaInitialDataLocationDomain.NotSpecified;
            MigrationHanged = migrationHanged;
            ConcatenationType = volumeConcatState;
            IsRestartRequired = isRestartRequired;
            AcceleratedDiskId = acceleratedDiskId;
            FileCacheSize = fileCacheSize;
            EventErrorHappened = eventErrorHappened;
            PinningStatus = pinningStatus;
            DataDriveSupported = isDataDriveSupported;
            // A negative drive number means there is no drive and becomes null; for example, -1
            // gives null and 3 gives 3.
            WindowsDriveNumber = windowsDriveNumber < 0 ? default(uint?) : (uint) windowsDriveNumber;
        }

        /// <summary>
        /// Copies values that were already derived when serialized, so no inference happens here.
        /// This constructor is the counterpart of Serialize.
        /// </summary>
        public OptaneStatus(SerializableOptaneStatus optaneStatus) : base(optaneStatus.Id) 
        {
            AcceleratedDiskId = optaneStatus.AcceleratedDiskId;
            MigrationHanged = optaneStatus.MigrationHanged;
            ControllerId = optaneStatus.ControllerId;
            MigrationProgress = optaneStatus.MigrationProgress;
            CurrentOperationStatus = optaneStatus.CurrentOperationStatus;
            OptaneSupport = optaneStatus.SupportFlags;
            IsOptaneEnabled = optaneStatus.IsOptaneEnabled;
            ConcatenationType = optaneStatus.ConcatenationType;
            IsRestartRequired = optaneStatus.IsRestartRequired;
            AcceleratedDiskId = optaneStatus.AcceleratedDiskId;
            FileCacheSize = optaneStatus.FileCacheSize;
            EventErrorHappened = optaneStatus.EventErrorHappened;
            DataDriveSupported = optaneStatus.DataDriveSupported;
            WindowsDriveNumber = optaneStatus.WindowsDriveNumber;
            PinningStatus = optaneStatus.PinningStatus;
        }

        /// <summary>
        /// PinningStatus is left out of both this comparison and GetHashCode, so snapshots that
        /// differ only in pinning state count as equal.
        /// </summary>
        public bool Equals(OptaneStatus other)
        {
            if (other == null)
            { return false; }

            if (ReferenceEquals(this, other))
            { return true; }

            return Id == other.Id &&
                   CurrentOperationStatus == other.CurrentOperationStatus &&
                   ConcatenationType == other.ConcatenationType &&
                   Equals(OptaneSupport, other.OptaneSupport) &&
                   IsOptaneEnabled == other.IsOptaneEnabled &&
                   ControllerId == other.ControllerId &&
                   MigrationProgress == other.MigrationProgress &&
                   MigrationHanged == other.MigrationHanged &&
                   IsRestartRequired == other.IsRestartRequired &&
                   AcceleratedDiskId == other.AcceleratedDiskId &&
                   FileCacheSize == other.FileCacheSize &&
                   EventErrorHappened == other.EventErrorHappened &&
                   DataDriveSupported == other.DataDriveSupported &&
                   WindowsDriveNumber == other.WindowsDriveNumber;
        }

        public string GetOptaneStatusInfo()
        {
            return $"OptaneStatusInfo: Id: {Id}, "
                + $"OperationStatus: {CurrentOperationStatus}, "
                + $"Progress: {MigrationProgress}, "
                + $"Hanged: {MigrationHanged}, "
                + $"ConcatenationType: {ConcatenationType}, "
                + $"IsRestartRequired: {IsRestartRequired}, "
                + $"OptaneSupport: {OptaneSupport}, "
                + $"IsOptaneEnabled: {IsOptaneEnabled}, "
                + $"ControllerId: {ControllerId}, "
                + $"AcceleratedDiskId: {AcceleratedDiskId}, "
                + $"FileCacheSize: {FileCacheSize}, "
                + $"EventErrorHappened: {EventErrorHappened}"
                + $"DataDriveSupported: {DataDriveSupported}"
                + $"WindowsDriveNumber: {WindowsDriveNumber}";
        }

        /// <summary>
        /// Uses the same multiply-by-397-and-XOR scheme as the other model types. It mixes the
        /// fields that Equals compares on top of the base class hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)CurrentOperationStatus;
                hashCode = (hashCode * 397) ^ (int)ConcatenationType;
                hashCode = (hashCode * 397) ^ OptaneSupport.GetHashCode();
                hashCode = (hashCode * 397) ^ IsOptaneEnabled.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)ControllerId;
                hashCode = (hashCode * 397) ^ (int)MigrationProgress;
                hashCode = (hashCode * 397) ^ MigrationHanged.GetHashCode();
                hashCode = (hashCode * 397) ^ IsRestartRequired.GetHashCode();
                hashCode = (hashCode * 397) ^ AcceleratedDiskId.GetHashCode();
                hashCode = (hashCode * 397) ^ EventErrorHappened.GetHashCode();
                hashCode = (hashCode * 397) ^ FileCacheSize.GetHashCode();
                hashCode = (hashCode * 397) ^ DataDriveSupported.GetHashCode();
                hashCode = (hashCode * 397) ^ WindowsDriveNumber.GetHashCode();
                return hashCode;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            { return false; }

            if (ReferenceEquals(this, obj))
            { return true; }

            // The exact type check keeps a subclass instance from being equal to a base instance.
            if (obj.GetType() != GetType())
            { return false; }

            return Equals((OptaneStatus)obj);
        }

        public object Serialize()
        {
            return new SerializableOptaneStatus
            {
                ControllerId = ControllerId,
                MigrationProgress = MigrationProgress,
                CurrentOperationStatus = CurrentOperationStatus,
                SupportFlags = OptaneSupport,
                Id = Id,
                IsOptaneEnabled = IsOptaneEnabled,
                ConcatenationType = ConcatenationType,
                MigrationHanged = MigrationHanged,
                IsRestartRequired = IsRestartRequired,
                AcceleratedDiskId = AcceleratedDiskId,
                FileCacheSize = FileCacheSize,
                EventErrorHappened = EventErrorHappened,
                DataDriveSupported = DataDriveSupported,
                WindowsDriveNumber = WindowsDriveNumber,
                PinningStatus = PinningStatus,
            };
        }

        /// <summary>
        /// Refines the caller's previous status rather than computing a new one, so the result
        /// depends on both the argument and this snapshot. Every listed operation other than None
        /// replaces the argument outright. None keeps the argument unless one of the rules below
        /// applies. An unrecognized operation value throws UIException with GetModelStatusFailed.
        /// </summary>
        public OptaneStatusEnum GetOptaneStatusEnum(OptaneStatusEnum status)
        {
            // special case to dispaly a correct information for concatenated status in stable state
            if (ConcatenationType == NgsaVolumeConcatStateDomain.ConcatNotSupported)
            {
                // Set before the switch, so only the None branch can keep this value, and every
                // other listed operation overwrites it. On the enabled path with no pending
                // restart, it is passed through GetCorrectEnabledStatus, which returns Enabled
                // because ConcatNotSupported falls to that method's default case.
                status = OptaneStatusEnum.DriveConcatenationNotSupported;
            }
            switch (CurrentOperationStatus)
            {
                case NgsaOperationStatusDomain.None :
                    // An error recorded during enabling wins over everything else in the idle case
                    // and skips the remaining rules.
                    if (EventErrorHappened)
                    {
                        status = OptaneStatusEnum.EventErrorHappenedWhenEnabling;
                        break;
                    }

                    // A pending restart overrides the previous status unless that status is
                    // Concatenation, Failure or RebootRequired; the enabled and disabled rules
                    // below settle those. Example: enabled, restart required and previous status
                    // Enabled gives DisableOptaneRestartRequired, which the later checks leave
                    // unchanged.
                    if (IsRestartRequired && 
                        status != OptaneStatusEnum.Concatenation && 
                        status != OptaneStatusEnum.Failure &&
                        status != OptaneStatusEnum.RebootRequired )
                    {
                        status = IsOptaneEnabled? 
                            OptaneStatusEnum.DisableOptaneRestartRequired : 
                            OptaneStatusEnum.EnableOptaneRestartRequired;
                    }

                    if (!IsOptaneEnabled)
                    {
                        // A finished concatenation while disabled depends on the restart flag.
                        // With IsRestartRequired true it gives DisabledRestartRequired, otherwise
                        // Disabled. Pinned states cannot remain while disabled and fall back to
                        // Disabled.
                        if (status == OptaneStatusEnum.Concatenation)
                        {
                            status = IsRestartRequired ? OptaneStatusEnum.DisabledRestartRequired : OptaneStatusEnum.Disabled;
                        }
                        else if (status == OptaneStatusEnum.Pinned || status == OptaneStatusEnum.PinnedShutdownRequired)
                        {
                            status = OptaneStatusEnum.Disabled;
                        }
                    }
                    else
                    {
                        // When the volume is idle and enabled, a Failure or RebootRequired left
                        // from an earlier operation becomes Enabled or EnabledRestartRequired.
                        if (status == OptaneStatusEnum.Failure ||
                            status == OptaneStatusEnum.RebootRequired)
                        {
                            status = IsRestartRequired ? OptaneStatusEnum.EnabledRestartRequired : OptaneStatusEnum.Enabled;
                        }
                        else if (status == OptaneStatusEnum.Pinned || 
                                 status == OptaneStatusEnum.PinnedShutdownRequired ||
                                 status == OptaneStatusEnum.DriveConcatenationNotSupported)
                        {
                            // Pinned and concatenation-not-supported states are refined by the
                            // concatenation type. This is how pinning outcomes appear as
                            // StabilizationPerformed or ConcatenationPerformed.
                            status = GetCorrectEnabledStatus();
                        }
                    }
                    break;
                // The system and data-drive forms of each migration map to the same status. These
                // cases ignore the argument entirely.
                case NgsaOperationStatusDomain.EnableMigration :
                case NgsaOperationStatusDomain.EnableMigrationForData:
                    status = OptaneStatusEnum.Enabling;
                    break;
                case NgsaOperationStatusDomain.DisableMigration :
                case NgsaOperationStatusDomain.DisableMigrationForData:
                    status = OptaneStatusEnum.Disabling;
                    break;
                case NgsaOperationStatusDomain.ConcatenationMigration :
                case NgsaOperationStatusDomain.ConcatenationMigrationForData:
                    status = OptaneStatusEnum.Concatenation;
                    break;
                case NgsaOperationStatusDomain.StabilizeFailureMigration :
                case NgsaOperationStatusDomain.StabilizeFailureMigrationForData:
                    status = OptaneStatusEnum.Failure;
                    break;
                case NgsaOperationStatusDomain.RebootRequired :
                    status = OptaneStatusEnum.RebootRequired;
                    break;
                // Any operation value not listed above is treated as a failure to read the model
                // status.
                default:
                    throw new UIException(ErrorCode.GetModelStatusFailed);
            }
            return status;
        }

        /// <summary>
        /// Maps the pinning target to an enabled sub-state. A single device gives
        /// StabilizationPerformed and a concatenated device gives ConcatenationPerformed. Any other
        /// value, including ConcatNotSupported, gives Enabled.
        /// </summary>
        public OptaneStatusEnum GetCorrectEnabledStatus()
        {
            switch (ConcatenationType)
            {
                case NgsaVolumeConcatStateDomain.PinnedToSingleDevice :
                    return OptaneStatusEnum.StabilizationPerformed;
                case NgsaVolumeConcatStateDomain.PinnedToConcatenatedDevice :
                    return OptaneStatusEnum.ConcatenationPerformed;
                default:
                    return OptaneStatusEnum.Enabled;
            }
        }
    }
}
