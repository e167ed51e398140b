namespace Utils.Interfaces
{
    /// <summary>
    /// A model object that can produce its serializable (XML) counterpart.
    /// </summary>
    public interface ISerializable
    {
        object Serialize();
    }
}
