using System;
using Microsoft.Win32;

namespace Utils.Registries
{
    /// <summary>
    /// The product's own registry key, where its flags are kept as DWORD values.
    /// </summary>
    internal static class RegistryHelper
    {
        internal const string PRODUCT_KEY = @"HKEY_LOCAL_MACHINE\SOFTWARE\StorageAcceleration";

        internal static bool GetFlag(string name) => Convert.ToInt32(Registry.GetValue(PRODUCT_KEY, name, 0) ?? 0) != 0;

        internal static void SetFlag(string name, bool value) => Registry.SetValue(PRODUCT_KEY, name, value ? 1 : 0, RegistryValueKind.DWord);
    }
}
