using System;
using System.Diagnostics;

namespace IXMEBEX.Aurora.Shared.Errors
{
    /// <summary>
    /// One entry that an ILogger has logged: the arguments of ILogger.Log and the time it was written.
    /// </summary>
    public class LogData
    {
        public DateTime Date { get; set; }
        public string Entry { get; set; }
        public string AppName { get; set; }
        public EventLogEntryType EventType { get; set; }
        public string LogName { get; set; }
    }
}
