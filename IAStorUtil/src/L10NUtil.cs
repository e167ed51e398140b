using System.Globalization;
using System.Threading;

namespace IAStorUtil
{
    /// <summary>
    /// Localization helpers.
    /// </summary>
    public static class L10NUtil
    {
        /// <summary>
        /// Makes the calling thread read localized resources in the system's display language;
        /// called on each thread that formats localized text.
        /// </summary>
        public static void SetCulture()
        {
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InstalledUICulture;
        }
    }
}
