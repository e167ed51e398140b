using System.Diagnostics;

namespace Utils
{
    public static class ShutdownHelper
    {
        /// <summary>
        /// Restarts the computer at once.
        /// </summary>
        public static void Reboot()
        {
            Process.Start(new ProcessStartInfo("shutdown.exe", "/r /t 0") { CreateNoWindow = true, UseShellExecute = false });
        }
    }
}
