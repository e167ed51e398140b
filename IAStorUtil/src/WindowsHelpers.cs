using System.Diagnostics;

namespace IAStorUtil
{
    /// <summary>
    /// Window helpers.
    /// </summary>
    public static class WindowsHelpers
    {
        /// <summary>
        /// True when a process has a main window with this title; processId is then set to that
        /// process.
        /// </summary>
        public static bool WindowExists(string title, ref int processId)
        {
            foreach (Process process in Process.GetProcesses())
            {
                using (process)
                {
                    if (process.MainWindowTitle == title)
                    {
                        processId = process.Id;
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
