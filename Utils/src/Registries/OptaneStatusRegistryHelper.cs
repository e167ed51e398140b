namespace Utils.Registries
{
    public static class OptaneStatusRegistryHelper
    {
        /// <summary>
        /// True when the service has recorded that acceleration is enabled.
        /// </summary>
        public static bool IsOptaneEnabled() => RegistryHelper.GetFlag("OptaneEnabled");
    }
}
