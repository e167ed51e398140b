/*
 * XML form of a disk pair, linking a slow disk and a fast disk by their uint ids and carrying the
 * pair status.
 */
using StorageCommon;

namespace StorageModel.SerializableObjects
{
    public class SerializableDiskPair : SerializableIdentifiableElement
    {
        public uint SlowDiskId { get; set; }
        public uint FastDiskId { get; set; }
        public NgsaDiskPairStatusDomain StatusMessage { get; set; }
    }
}
