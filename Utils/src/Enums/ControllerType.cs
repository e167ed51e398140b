namespace Utils.Enums
{
    /// <summary>
    /// The mode the storage controller runs in.
    /// </summary>
    public enum ControllerType
    {
        Unknown,
        AHCI,
        RAID
    }
}
