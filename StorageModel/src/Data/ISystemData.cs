/*
 * Describes the system's storage data as change-notifying collections of disk pairs, disks, and
 * two status and statistics sets, which is serializable and can be compared for equality.
 */
namespace StorageModel.Data
{
    public enum DiskOptaneUsage
    {
        None,
        Fast,
        Slow
    };

    public interface ISystemData : Utils.Interfaces.ISerializable, System.IEquatable<ISystemData>
    {
        INotifyingStorageCollection<DiskPair> DiskPairs { get; }

        INotifyingStorageCollection<Disk> Disks { get; }

        INotifyingStorageCollection<OptaneStatus> OptanesStatus { get; }

        INotifyingStorageCollection<OptaneStatistics> OptaneStatistics { get; }
    }
}
