using System;
using System.IO;

namespace AuroraTemplateUpgrader
{
    /// <summary>
    /// The upgrader's log, LogFile.txt in the folder of the executable. Lines are appended; the
    /// file is opened by the first write and closed by closeLogFile, after which a write opens it
    /// again.
    /// </summary>
    public class LogFile
    {
        private static readonly LogFile instance = new LogFile();
        private StreamWriter writer;

        public static LogFile Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Full path of LogFile.txt beside the executable.
        /// </summary>
        public static string FilePath
        {
            get
            {
                return Path.Combine(Path.GetDirectoryName(typeof(LogFile).Assembly.Location), "LogFile.txt");
            }
        }

        public void WriteToLogFile(string message)
        {
            lock (this)
            {
                if (writer == null)
                {
                    writer = new StreamWriter(FilePath, true);
                }
                writer.WriteLine(message);
                writer.Flush();
            }
        }

        public void closeLogFile()
        {
            lock (this)
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }
    }
}
