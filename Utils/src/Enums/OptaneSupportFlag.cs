using System;

namespace Utils.Enums
{
    /// <summary>
    /// Which of the platform's parts support acceleration; see OptaneSupportedFlagFactory.
    /// </summary>
    [Flags]
    public enum OptaneSupportFlag
    {
        None = 0,
        Supported = 1,
        CpuSupported = 2,
        FeatureSupported = 4,
        OsSupported = 8,
        PchSupported = 16
    }
}
