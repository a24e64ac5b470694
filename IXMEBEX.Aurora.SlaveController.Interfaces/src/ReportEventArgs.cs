using System;
using System.IO;
using System.Configuration;


namespace IXMEBEX.Aurora.SlaveController.Interfaces
{
    /// <summary>
    /// Event args for report events
    /// </summary>
    [Serializable]
    public class ReportEventArgs : EventArgs
    {
        private string _jobId;
        private string _fullPath;
        private int _length;
        private string _jobPath;

        /// <summary>
        /// Gets the length of the jobs folder path in the working directory
        /// </summary>
        public int Length
        {
            get
            {
                return _length;
            }
        }

        /// <summary>
        /// Gets or sets the Job path
        /// </summary>
        public string JobPath
        {
            get { return _jobPath; }
            set { _jobPath = value; }
        }

        /// <summary>
        /// Gets or sets the Job id
        /// </summary>
        public string JobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }

        /// <summary>
        /// Gets or sets the full path of the report file
        /// </summary>
        public string FullPath
        {
            get { return _fullPath; }
            set
            {
                _fullPath = value;
                // Length depends only on the WorkingDirectory setting, not on the value assigned.
                // For example, "C:\Work" gives "C:\Work/Jobs/", so Length is 13. Callers can use
                // it to cut that prefix off a path.
                string mainPath = String.Format(ConfigurationSettings.AppSettings["WorkingDirectory"] + @"/{0}/", "Jobs");
                _length = mainPath.Length;
            }
        }

        /// <summary>
        /// This overload leaves JobPath null; only the single-path constructor derives it.
        /// </summary>
        public ReportEventArgs(string jobId, string fullPath)
        {
            JobId = jobId;
            FullPath = fullPath;
        }

        public ReportEventArgs(string fullPath)
        {
            // FullPath must be set first so Length is computed. Then, for
            // ".../Jobs/123/report.xml", JobId becomes "123" and JobPath the folder that holds the
            // file.
            FullPath = fullPath;
            FileInfo fileInfo = new FileInfo(fullPath);
            
            DirectoryInfo dir = fileInfo.Directory;
            JobId = dir.Name;
            JobPath = fileInfo.DirectoryName;
        }
    }
}
