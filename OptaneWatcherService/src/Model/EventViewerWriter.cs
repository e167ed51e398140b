/*
 * Writes service messages to a fixed Windows event log under a fixed source name. The constructor
 * registers that source with the log when the machine does not have it yet. Error and Information
 * both pass through one WriteEntry call that differs only in the entry type.
 */
using System.Diagnostics;

namespace OptaneWatcherService.Model
{
    public class EventViewerWriter
    {
        private const string EVENT_LOG_SOURCE_NAME = "Intel® Optane™ Memory Watcher Service";
        private const string EVENT_LOG_NAME = "Intel® Optane™ Memory";

        private readonly EventLog _eventLog;

        public EventViewerWriter()
        {
            _eventLog = new EventLog
            {
                Source = EVENT_LOG_SOURCE_NAME,
                Log = EVENT_LOG_NAME
            };

            // The check covers the whole machine, so only the first construction on a machine
            // registers the source and later runs reuse it.
            if (!EventLog.SourceExists(EVENT_LOG_SOURCE_NAME))
            {
                EventLog.CreateEventSource(EVENT_LOG_SOURCE_NAME, EVENT_LOG_NAME);
            }
        }

        public void Error(string message) => Write(message, EventLogEntryType.Error);

        public void Information(string message) => Write(message, EventLogEntryType.Information);

        private void Write(string message, EventLogEntryType eventLogEntryType)
        {
            _eventLog.WriteEntry(message, eventLogEntryType);
        }
    }
}
