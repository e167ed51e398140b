namespace Utils.Registries
{
    public static class SmartNotificationsRegistryHelper
    {
        /// <summary>
        /// True when the user has turned off the health (SMART) event balloons.
        /// </summary>
        public static bool GetSmartEventNotificationsDisabled() => RegistryHelper.GetFlag("SmartEventNotificationsDisabled");
    }
}
