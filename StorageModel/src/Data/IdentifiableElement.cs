/*
 * Base class that gives each element a read-only uint Id, set once at construction; the hash code
 * uses only that Id.
 */
namespace StorageModel.Data
{
    public abstract class IdentifiableElement
    {
        public uint Id { get; }

        protected IdentifiableElement(uint id)
        {
            Id = id;
        }

        public override int GetHashCode()
        {
            return (int)Id;
        }
    }
}
