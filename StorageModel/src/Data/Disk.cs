/*
 * Holds one physical disk's reported properties as an immutable value and converts it to and from
 * the SerializableDisk transfer form. Size is kept in bytes here but as fractional GB in the
 * serializable form, so each direction scales by Utils.OptaneModuleSizeMapping.GB. The class gives
 * a short display name through ToString and a verbose diagnostic line through GetDiskInfo. It also
 * supplies value equality with a matching hash, so disks can be compared and used as dictionary
 * keys.
 */
using System;
using Localization.Languages;
using StorageCommon;
using StorageModel.Enums;
using StorageModel.SerializableObjects;
using Utils.Interfaces;

namespace StorageModel.Data
{
    public class Disk : IdentifiableElement, IEquatable<Disk>, ISerializable
    {
        public ulong TotalSizeInBytes { get; }

        public DiskType DiskType { get; }

        public bool IsSystemDisk { get; }

        public NgsaDiskValidStatusDomain? DiskSlowStatus { get; }

        public NgsaDiskValidStatusDomain? DiskFastStatus { get; }

        public string ModelName { get; }

        public DiskOptaneUsage DiskOptaneUsage{ get; }

        public Scsi ScsiAddress { get; }

        public string Firmware { get; }

        public bool DoesFirmwareNeedUpdate { get; }

        /// <summary>
        /// Recomputed on every read from the byte size alone, with the decision left to
        /// OptaneModuleSizeMapping.
        /// </summary>
        public bool WillContainFileCache => Utils.OptaneModuleSizeMapping.WillDiskHaveFileCacheAfterEnablingOptane(TotalSizeInBytes);


        /// <summary>
        /// Rebuilds a disk from its serialized form and is the counterpart of Serialize below.
        /// </summary>
        public Disk(SerializableDisk disk) : base(disk.Id) 
        {
            // Scales the stored GB figure back to bytes with the same factor Serialize divides by.
            // The cast to ulong drops any fractional byte.
            TotalSizeInBytes = (ulong) (disk.TotalSizeInGB * Utils.OptaneModuleSizeMapping.GB);
            DiskType = disk.DiskType;
            IsSystemDisk = disk.IsSystemDisk;
            // A missing status in the serialized data becomes the enum's default value. After this
            // constructor both statuses are therefore non-null, even though their type is
            // nullable.
            DiskFastStatus = disk.DiskFastStatus ?? default(NgsaDiskValidStatusDomain);
            DiskSlowStatus = disk.DiskSlowStatus ?? default(NgsaDiskValidStatusDomain);
            ModelName = disk.ModelName;
            ScsiAddress = new Scsi(disk.ScsiAddress);
            DiskOptaneUsage = disk.DiskOptaneUsage;
            Firmware = disk.Firmware;
            DoesFirmwareNeedUpdate = disk.DoesFirmwareNeedUpdate;
        }

        /// <summary>
        /// Shorter overload that sets the model name to an empty string, the SCSI address to Scsi()
        /// with all four parts 0, and Optane usage to None.
        /// </summary>
        public Disk(
            uint id, 
            ulong totalSize, 
            DiskType diskType,
            bool isSystemDisk,
            NgsaDiskValidStatusDomain diskSlowStatus,
            NgsaDiskValidStatusDomain diskFastStatus,
            string firmware,
            bool doesFirmwareNeedUpdate) 
            : this(id, totalSize, diskType, isSystemDisk, diskSlowStatus, diskFastStatus, string.Empty, new Scsi(), DiskOptaneUsage.None, firmware, doesFirmwareNeedUpdate)
        { }

        public Disk(
            uint id, 
            ulong totalSize, 
            DiskType diskType, 
            bool isSystemDisk, 
            NgsaDiskValidStatusDomain diskSlowStatus,
            NgsaDiskValidStatusDomain diskFastStatus, 
            string modelName, 
            Scsi scsiAddress,
            DiskOptaneUsage optaneUsage,
            string firmware,
            bool doesFirmwareNeedUpdate) 
            : base(id)
        {
            TotalSizeInBytes = totalSize;
            DiskType = diskType;
            IsSystemDisk = isSystemDisk;
            DiskSlowStatus = diskSlowStatus;
            DiskFastStatus = diskFastStatus;
            ModelName = modelName;
            ScsiAddress = scsiAddress;
            DiskOptaneUsage = optaneUsage;
            Firmware = firmware;
            DoesFirmwareNeedUpdate = doesFirmwareNeedUpdate;
        }

        /// <summary>
        /// True when the fast status reports the disk as formatted or the usage is marked Fast;
        /// either one is enough. ToString chooses both its size rule and its output format from
        /// this value.
        /// </summary>
        public bool IsOptaneMemoryDisk => (DiskFastStatus == NgsaDiskValidStatusDomain.NgsaDiskFormatted) || (DiskOptaneUsage == DiskOptaneUsage.Fast);

        private string ScsiAddressDisplay => ScsiAddress == null ? String.Empty : $" ({ScsiAddress})";

        public string Description => ToString();

        public override string ToString()
        {
            // Optane drives have their size snapped to an expected module size, while other disks
            // get a plain conversion. Both results are in GB.
            var size = IsOptaneMemoryDisk
                ? Utils.OptaneModuleSizeMapping.RoundSizeToExpectedSize(TotalSizeInBytes) // in GB
                : Utils.OptaneModuleSizeMapping.ConvertDiskSizeToGB(TotalSizeInBytes); // in GB

            // The 0.# format shows at most one decimal and drops a trailing zero, so 16 prints as
            // "16 GB" and 27.5 as "27.5 GB", followed by the localized drive name. Other disks
            // show only their model name, so the size computed above goes unused for them.
            return IsOptaneMemoryDisk 
                ? $"{size:0.#} GB {Resources.INTEL_OPTANE_DRIVE_NAME}" 
                : $"{ModelName}";
        }

        public string GetDiskInfo()
        {
            return $"DiskInfo: Id: {Id}, "
                 + $"type: {DiskType}, "
                 + $"scsi: {ScsiAddress}, "
                 + $"name: {ModelName}, "
                 + $"size: {TotalSizeInBytes}, "
                 + $"isSystemDisk: {IsSystemDisk}, "
                 + $"slowstatus: {DiskSlowStatus}, "
                 + $"fastStatus: {DiskFastStatus}, "
                 + $"DiskOptaneUsage: {DiskOptaneUsage}"
                 + $"Firmware: {Firmware} "
                 + $"WillContainFileCache: {WillContainFileCache}";
        }

        /// <summary>
        /// Compares Id, size, type, system-disk flag, model, both statuses, SCSI address and Optane
        /// usage. Firmware and DoesFirmwareNeedUpdate take no part in equality. GetHashCode mixes
        /// the same properties on top of the base class hash.
        /// </summary>
        public bool Equals(Disk other)
        {
            return other != null && 
                   Id.Equals(other.Id) && 
                   TotalSizeInBytes.Equals(other.TotalSizeInBytes) &&
                   DiskType == other.DiskType &&
                   IsSystemDisk == other.IsSystemDisk &&
                   ModelName == other.ModelName &&
                   DiskFastStatus == other.DiskFastStatus &&
                   DiskSlowStatus == other.DiskSlowStatus &&
                   ScsiAddress.Equals(other.ScsiAddress) &&
                   DiskOptaneUsage.Equals(other.DiskOptaneUsage); 
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            { return false; }

            if (ReferenceEquals(this, obj))
            { return true; }

            // The exact type check keeps an instance of a derived class from comparing equal to a
            // plain Disk.
            if (obj.GetType() != GetType())
            { return false; }
            
            return Equals((Disk)obj);
        }

        public override int GetHashCode()
        {
            // Each field is combined by multiplying by 397 and then XOR-ing. unchecked lets the
            // multiplication wrap on overflow instead of throwing in a checked build.
            unchecked
            {
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ TotalSizeInBytes.GetHashCode();
                hashCode = (hashCode * 397) ^ (int)DiskType;
                hashCode = (hashCode * 397) ^ IsSystemDisk.GetHashCode();
                hashCode = (hashCode * 397) ^ ScsiAddress.GetHashCode();
                hashCode = (hashCode * 397) ^ ModelName.GetHashCode();
                hashCode = (hashCode * 397) ^ DiskSlowStatus.GetHashCode();
                hashCode = (hashCode * 397) ^ DiskFastStatus.GetHashCode();
                hashCode = (hashCode * 397) ^ DiskOptaneUsage.GetHashCode();
                return hashCode;
            }
        }

        public object Serialize()
        {
            return new SerializableDisk
            {
                DiskType = DiskType,
                TotalSizeInGB = (double)TotalSizeInBytes  / Utils.OptaneModuleSizeMapping.GB,
                IsSystemDisk = IsSystemDisk,
                Id = Id,
                DiskFastStatus = DiskFastStatus,
                DiskSlowStatus = DiskSlowStatus,
                ModelName = ModelName,
                ScsiAddress = new SerializableScsi(ScsiAddress),
                DiskOptaneUsage = DiskOptaneUsage,
                Firmware = Firmware,
                DoesFirmwareNeedUpdate = DoesFirmwareNeedUpdate
            };
        }
    }
}
