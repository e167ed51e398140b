using System;
using Microsoft.Win32;

namespace Utils.Registries
{
    /// <summary>
    /// The product's own registry keys, where its flags are kept as DWORD values: the machine's,
    /// and the signed-in user's for the tray client's own flags.
    /// </summary>
    internal static class RegistryHelper
    {
        internal const string PRODUCT_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\StorageAcceleration";
        internal const string USER_KEY = @"HKEY_CURRENT_USER\SOFTWARE\StorageAcceleration";

        internal static bool GetFlag(string name, string key = PRODUCT_KEY) => Convert.ToInt32(Registry.GetValue(key, name, 0) ?? 0) != 0;

        /// <summary>
        /// Only the tray client's own flags are written here, under the user's key.
        /// </summary>
        internal static void SetFlag(string name, bool value) => Registry.SetValue(USER_KEY, name, value ? 1 : 0, RegistryValueKind.DWord);
    }
}
