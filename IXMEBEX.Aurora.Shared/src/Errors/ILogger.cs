using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using Microsoft.Win32;

namespace IXMEBEX.Aurora.Shared.Errors
{
    /// <summary>
    /// interface member containing methods for log maintenance
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// logs the string information
        /// </summary>
        /// <param name="entry">actual string to log</param>
        /// <param name="appName">name of the application</param>
        /// <param name="eventType">log type</param>
        /// <param name="logName">differnet log objects</param>
        /// <param name="customRootDirectory">the path for Aurora_Settings</param>
        bool Log(string entry, string appName, EventLogEntryType eventType, string logName, string customRootDirectory);

        /// <summary>
        /// loads log information fromfile
        /// </summary>
        /// <returns>list of log data</returns>
        List<LogData> GetLogData();
    }

}
