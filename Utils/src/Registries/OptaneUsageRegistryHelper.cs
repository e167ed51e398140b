namespace Utils.Registries
{
    /// <summary>
    /// Flags of the tray client's popups: whether the first-use popup has been shown, and whether
    /// acceleration has just been enabled. The tray client runs as the signed-in user, so they are
    /// kept under the user's key.
    /// </summary>
    public static class OptaneUsageRegistryHelper
    {
        private const string WAS_USED_BEFORE = "WasUsedBefore";
        private const string IS_AFTER_ENABLEMENT = "IsAfterEnablement";

        public static bool WasUsedBefore() => RegistryHelper.GetFlag(WAS_USED_BEFORE, RegistryHelper.USER_KEY);

        public static void SetWasUsedBefore() => RegistryHelper.SetFlag(WAS_USED_BEFORE, true);

        public static bool IsAfterEnablement() => RegistryHelper.GetFlag(IS_AFTER_ENABLEMENT, RegistryHelper.USER_KEY);

        public static void SetIsAfterEnablement(bool value) => RegistryHelper.SetFlag(IS_AFTER_ENABLEMENT, value);
    }
}
