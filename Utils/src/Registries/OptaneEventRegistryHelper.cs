namespace Utils.Registries
{
    public static class OptaneEventRegistryHelper
    {
        /// <summary>
        /// True when an error event of the cache module has been recorded.
        /// </summary>
        public static bool CheckForOptaneEvent() => RegistryHelper.GetFlag("OptaneEvent");
    }
}
