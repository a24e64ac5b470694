/*
 * Holds one result row from a result analytics search: the job id, container path, total errors,
 * report time and status. Every member is a stored value and is required when deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Result Analytics Search Data Contract.
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class ResultAnalyticsSearchDataContract
    {
        /// <summary>
        /// Private auto-properties serve as backing stores. The job id and status are strings here,
        /// unlike JobContract's long JobId and int JobStatusId, so no numeric checks apply.
        /// </summary>
        string jobID {get; set;}
        string jobContainerPath {get; set;}
        int totalErrorCount {get; set;}
        DateTime reportDateTime {get; set;}
        string jobStatus {get; set;}

        /// <summary>
        /// Job ID.
        /// </summary>
        [DataMember(Name = "JobID", IsRequired = true, Order = 0)]
        public string JobID
        {
            get { return jobID; }
            set { jobID = value; }
        }

        /// <summary>
        /// Job Container Path.
        /// </summary>
        [DataMember(Name = "JobContainerPath", IsRequired = true, Order = 1)]
        public string JobContainerPath
        {
            get { return jobContainerPath; }
            set { jobContainerPath = value; }
        }

        /// <summary>
        /// Total Error Count.
        /// </summary>
        [DataMember(Name = "TotalErrorCount", IsRequired = true, Order = 2)]
        public int TotalErrorCount
        {
            get { return totalErrorCount; }
            set { totalErrorCount = value; }
        }

        /// <summary>
        /// Report Date Time.
        /// </summary>
        [DataMember(Name = "ReportDateTime", IsRequired = true, Order = 3)]
        public DateTime ReportDateTime
        {
            get { return reportDateTime; }
            set { reportDateTime = value; }
        }

        /// <summary>
        /// Job Status.
        /// </summary>
        [DataMember(Name = "JobStatus", IsRequired = true, Order = 4)]
        public string JobStatus
        {
            get { return jobStatus; }
            set { jobStatus = value; }
        }
    }
}
