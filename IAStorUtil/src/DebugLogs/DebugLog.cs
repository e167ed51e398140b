using System.Diagnostics;

namespace IAStorUtil.DebugLogs
{
    /// <summary>
    /// Debug log: messages go to the trace listeners.
    /// </summary>
    public static class DebugLog
    {
        public static void LogEvent(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
