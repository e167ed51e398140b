/*
 * Holds a storage system's state as four notifying collections: disks, disk pairs, Optane status
 * and Optane statistics. An instance can be built empty, rebuilt from a serialized snapshot, or
 * wired to a data provider whose change events reach three of the collections. Serialize turns the
 * state back into a snapshot. Equality compares disks, pairs and status, but not statistics.
 */
namespace StorageModel.Data
{
    using System;
    using System.Linq;
    using SerializableObjects;
    using Utils;
    using Utils.Interfaces;

    public class SystemData : ISystemData, ISerializable, IEquatable<ISystemData>
    {
        public INotifyingStorageCollection<Disk> Disks { get; } = new NotifyingStorageCollection<Disk>();

        public INotifyingStorageCollection<DiskPair> DiskPairs { get; } = new NotifyingStorageCollection<DiskPair>();

        public INotifyingStorageCollection<OptaneStatus> OptanesStatus { get; } = new NotifyingStorageCollection<OptaneStatus>();

        public INotifyingStorageCollection<OptaneStatistics> OptaneStatistics { get; } =
            new NotifyingStorageCollection<OptaneStatistics>();

        public SystemData()
        {
        }

        public SystemData(SerializableSystemData systemState)
        {
            Disks.Items = systemState.Disks.Select(serializableDisk => new Disk(serializableDisk)).ToList();
            // Disks are filled first because each DiskPair is built against the already rebuilt
            // disk list.
            DiskPairs.Items = systemState.DiskPairs
                .Select(serializableDiskPair => new DiskPair(Disks.Items, serializableDiskPair)).ToList();
            OptanesStatus.Items = systemState.OptanesStatus
                .Select(serializableOptaneStatus => new OptaneStatus(serializableOptaneStatus)).ToList();
            OptaneStatistics.Items = systemState.OptaneStatistics
                .Select(serializableStatistics => new OptaneStatistics(serializableStatistics)).ToList();
        }

        public SystemData(IStorageDataProvider storageDataProvider)
        {
            // Only disks, pairs and status are subscribed, so OptaneStatistics receives no updates
            // from the provider.
            storageDataProvider.DataChanged += Disks.StorageDataProvider_DataChanged;
            storageDataProvider.DataChanged += DiskPairs.StorageDataProvider_DataChanged;
            storageDataProvider.DataChanged += OptanesStatus.StorageDataProvider_DataChanged;
        }

        public object Serialize()
        {
            // Each item's Serialize returns object, so Cast restores the concrete serializable
            // type; an item of another type would throw InvalidCastException when ToList
            // enumerates.
            return new SerializableSystemData
            {
                Disks = Disks.Select(d => d.Serialize()).Cast<SerializableDisk>()
                    .ToList(),
                DiskPairs = DiskPairs.Select(d => d.Serialize()).Cast<SerializableDiskPair>().ToList(),
                OptanesStatus = OptanesStatus.Select(s => s.Serialize()).Cast<SerializableOptaneStatus>().ToList(),
                OptaneStatistics = OptaneStatistics.Select(s => s.Serialize()).Cast<SerializableOptaneStatistics>()
                    .ToList()
            };
        }

        public bool Equals(ISystemData other)
        {
            // SequenceEqual is order-sensitive, so the same disks listed in a different order
            // compare unequal.
            return other != null && DiskPairs.SequenceEqual(other.DiskPairs) && Disks.SequenceEqual(other.Disks) &&
                   OptanesStatus.SequenceEqual(other.OptanesStatus);
        }

        public override bool Equals(object obj)
        {
            // Any ISystemData implementation, not only SystemData, can compare equal here.
            if (!(obj is ISystemData))
                return false;
            return Equals((ISystemData) obj);
        }

        protected bool Equals(SystemData other) => other != null && Equals((ISystemData) other);

        public override int GetHashCode()
        {
            // Combines the three compared collections with multiply-by-397 and XOR; a null
            // collection contributes 0.
            return ((((Disks != null ? Disks.GetHashCode() : 0) * 397) ^ (DiskPairs != null ? DiskPairs.GetHashCode() : 0)) * 397) ^ (OptanesStatus != null ? OptanesStatus.GetHashCode() : 0);
        }
    }

}
