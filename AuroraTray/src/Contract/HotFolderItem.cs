/*
 * Holds one hot-folder record as plain read/write properties, each backed by a private field with
 * no validation, so unset strings stay null and unset numbers stay 0.
 */
namespace AuroraTray.Contract
{
    /// <summary>
    /// Any caller can overwrite every property at any time, and nothing here ties JobId to
    /// JobStatus or Status to NewLocation.
    /// </summary>
    public class HotFolderItem
    {
        private long id;
        private string hotFolderPath;
        private string container;
        private string template;
        /// <summary>
        /// Stays 0 until assigned, since long defaults to zero.
        /// </summary>
        private long jobId;
        private string jobStatus;
        private string newLocation;
        /// <summary>
        /// Kept apart from jobStatus; the two are never synced here.
        /// </summary>
        private string status;

        public long Id
        {
            get { return id; }
            set { id = value; }
        }

        public string HotFolderPath
        {
            get { return hotFolderPath; }
            set { hotFolderPath = value; }
        }

        public string Container
        {
            get { return container; }
            set { container = value; }
        }

        public string Template
        {
            get { return template; }
            set { template = value; }
        }

        public long JobId
        {
            get { return jobId; }
            set { jobId = value; }
        }

        public string JobStatus
        {
            get { return jobStatus; }
            set { jobStatus = value; }
        }

        public string NewLocation
        {
            get { return newLocation; }
            set { newLocation = value; }
        }

        public string Status
        {
            get { return status; }
            set { status = value; }
        }
    }
}
