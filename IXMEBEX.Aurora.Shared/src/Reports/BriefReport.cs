using System;

namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// Short progress and result summary of a job. Every value is text, as the verification unit
    /// reports it. Sent by the master controller's report service to the web site.
    /// </summary>
    [Serializable]
    public class BriefReport
    {
        private string completed = "0";
        private string startTime;
        private string timeToComplete;
        private string errors;
        private string warnings;
        private string jobStatus;
        private string lastUpdated;
        private string fileSize;
        private string errorMessages;
        private string endTime;
        private string userName;

        /// <summary>
        /// sets or gets the percentage of the job done
        /// </summary>
        public string Completed
        {
            get { return completed; }
            set { completed = value; }
        }

        /// <summary>
        /// sets or gets the time the job started
        /// </summary>
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// sets or gets the time the job took or still needs
        /// </summary>
        public string TimeToComplete
        {
            get { return timeToComplete; }
            set { timeToComplete = value; }
        }

        /// <summary>
        /// sets or gets the number of errors found
        /// </summary>
        public string Errors
        {
            get { return errors; }
            set { errors = value; }
        }

        /// <summary>
        /// sets or gets the number of warnings found
        /// </summary>
        public string Warnings
        {
            get { return warnings; }
            set { warnings = value; }
        }

        /// <summary>
        /// sets or gets the name of the job's status
        /// </summary>
        public string JobStatus
        {
            get { return jobStatus; }
            set { jobStatus = value; }
        }

        /// <summary>
        /// sets or gets the time of the last progress report
        /// </summary>
        public string LastUpdated
        {
            get { return lastUpdated; }
            set { lastUpdated = value; }
        }

        /// <summary>
        /// sets or gets the size of the media file
        /// </summary>
        public string FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        /// <summary>
        /// sets or gets the error messages reported
        /// </summary>
        public string ErrorMessages
        {
            get { return errorMessages; }
            set { errorMessages = value; }
        }

        /// <summary>
        /// sets or gets the time the job ended
        /// </summary>
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// sets or gets the user who added the job
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
    }
}
