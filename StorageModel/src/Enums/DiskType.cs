namespace StorageModel.Enums
{
    public enum DiskType
    {
        // ReSharper disable once InconsistentNaming
        Unknown,
        Hdd,
        Sshd,
        Ssd,
        PcieSsd,
        /// <summary>
        /// Optane memory.
        /// </summary>
        ThreeDxPoint, //optane
        Sas
    }
}
