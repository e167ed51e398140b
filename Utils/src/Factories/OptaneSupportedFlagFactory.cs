using Utils.Enums;

namespace Utils.Factories
{
    public static class OptaneSupportedFlagFactory
    {
        public static OptaneSupportFlag CreateSupportedFlag(bool isSupported, bool cpu, bool feature, bool os, bool pch)
        {
            // Each true argument adds its own flag and each false one None; isSupported is not
            // derived from the other four.
            return (isSupported ? OptaneSupportFlag.Supported : OptaneSupportFlag.None) |
                   (cpu ? OptaneSupportFlag.CpuSupported : OptaneSupportFlag.None) |
                   (feature ? OptaneSupportFlag.FeatureSupported : OptaneSupportFlag.None) |
                   (os ? OptaneSupportFlag.OsSupported : OptaneSupportFlag.None) |
                   (pch ? OptaneSupportFlag.PchSupported : OptaneSupportFlag.None);
        }
    }
}
