using System.Diagnostics;

namespace IXMEBEX.Aurora.Shared.Errors
{
    /// <summary>
    /// Writes the messages of every part to the system event log. Under Mono the log is kept in
    /// the folder that MONO_EVENTLOG_TYPE=local:&lt;folder&gt; names.
    /// </summary>
    public static class EventLogger
    {
        private static readonly object syncObj = new object();

        /// <summary>
        /// Writes one entry under the given source into the given log, registering the source
        /// with that log on its first use.
        /// </summary>
        public static void WriteToEventLog(string message, string source, EventLogEntryType entryType, string logName)
        {
            lock (syncObj)
            {
                if (!EventLog.SourceExists(source))
                {
                    EventLog.CreateEventSource(source, logName);
                }
                EventLog.WriteEntry(source, message, entryType);
            }
        }
    }
}
