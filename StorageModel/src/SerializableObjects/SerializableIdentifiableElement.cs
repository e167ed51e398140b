/*
 * Base for XML elements that carry a uint Id: disks, arrays, disk pairs and Optane status entries.
 */
namespace StorageModel.SerializableObjects
{
    public class SerializableIdentifiableElement
    {
        public uint Id { get; set; }
    }
}
