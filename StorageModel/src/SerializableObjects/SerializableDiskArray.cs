/*
 * XML form of a disk array: a name plus the inherited Id.
 */
namespace StorageModel.SerializableObjects
{
    public class SerializableDiskArray : SerializableIdentifiableElement
    {
        public string Name { get; set; }
    }
}
