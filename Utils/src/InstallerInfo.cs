namespace Utils
{
    /// <summary>
    /// What the installer registers the product under.
    /// </summary>
    public static class InstallerInfo
    {
        public const string ProductId = "{5D7E1C3A-8B2F-4E6D-9A10-3C4B5F6E7D80}";
    }
}
