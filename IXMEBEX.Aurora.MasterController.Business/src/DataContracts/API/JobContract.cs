using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Reports;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.API
{
	
    /// <summary>
    /// API view of a job, built from the internal job and its brief report. All date, count and
    /// percentage values travel as strings.
    /// </summary>
    [DataContract(Name = "JobContract",
		Namespace = "http://ixmebex.com/aurora/apiservice/2009/01")]
	public class JobContract
	{
		private string _jobId;
		private string _templateName;
		private string _userName;
		private string _containerPath;
		private string _sortOrder;
		/// <summary>
		/// Defaults to false, so a job that never sets it is not on hold.
		/// </summary>
		private bool _isOnHold = false;
		private string _status;
		private string _percentComplete;
		private string _errorCount;
		private string _warningCount;
		private string _dateStarted;
		private string _dateCompleted;
		private string _timeToComplete;
		/// <summary>
		/// Queue depth fields are not filled by the conversion operator, so converted jobs carry
		/// null here.
		/// </summary>
		private string _queueDepthFiles;
		private string _queueDepthFileSize;

        /// <summary>
        /// Date and Time of Completion Property.
        /// </summary>
		[DataMember(Name = "DateCompleted", IsRequired = true, Order = 0)]
		public string DateCompleted
		{
			get { return this._dateCompleted; }
			set { this._dateCompleted = value; }
		}

        /// <summary>
        /// Date and Time of Start Property.
        /// </summary>
		[DataMember(Name = "DateStarted", IsRequired = true, Order = 0)]
		public string DateStarted
		{
			get { return this._dateStarted; }
			set { this._dateStarted = value; }
		}

        /// <summary>
        /// Warnings Property.
        /// </summary>
		[DataMember(Name = "WarningCount", IsRequired = true, Order = 0)]
		public string WarningCount
		{
			get { return this._warningCount; }
			set { this._warningCount = value; }
		}

        /// <summary>
        /// Errors Property.
        /// </summary>
		[DataMember(Name = "ErrorCount", IsRequired = true, Order = 0)]
		public string ErrorCount
		{
			get { return this._errorCount; }
			set { this._errorCount = value; }
		}

        /// <summary>
        /// Completed Property.
        /// </summary>
		[DataMember(Name = "PercentComplete", IsRequired = true, Order = 0)]
		public string PercentComplete
		{
			get 
			{
                // Any status other than CurrentlyInProcess or NextInQueue (held or not) reports "100" whatever was
                // stored. Status is parsed ignoring case, so a null or unknown status throws here,
                // which also fails serialization.
                if (((JobStatus)Enum.Parse(typeof(JobStatus), Status, true)) != JobStatus.CurrentlyInProcess &&
                    ((JobStatus)Enum.Parse(typeof(JobStatus), Status, true)) != JobStatus.NextInQueue &&
                    ((JobStatus)Enum.Parse(typeof(JobStatus), Status, true)) != JobStatus.NextInQueue)
                    return "100";
				// Only the three unfinished states pass the stored value through, for example "42"
				// for a queued job.
				return this._percentComplete;
			}
			set { this._percentComplete = value; }
		}

        /// <summary>
        /// Status Property.
        /// </summary>
		[DataMember(Name = "Status", IsRequired = true, Order = 0)]
		public string Status
		{
			get { return this._status; }
			set { this._status = value; }
		}

        /// <summary>
        /// Job ID Property.
        /// </summary>
		[DataMember(Name = "JobId", IsRequired = true, Order = 0)]
		public string JobId
		{
			get { return this._jobId; }
			set { this._jobId = value; }
		}

        /// <summary>
        /// Template Name Property.
        /// </summary>
		[DataMember(Name = "TemplateName", IsRequired = true, Order = 3)]
		public string TemplateName
		{
			get { return this._templateName; }
			set { this._templateName = value; }
		}

        /// <summary>
        /// User Name Property.
        /// </summary>
		[DataMember(Name = "UserName", IsRequired = true, Order = 6)]
		public string UserName
		{
			get { return this._userName; }
			set { this._userName = value; }
		}

        /// <summary>
        /// Container Path Property.
        /// </summary>
		[DataMember(Name = "ContainerPath", IsRequired = true, Order = 8)]
		public string ContainerPath
		{
			get { return this._containerPath; }
			set { this._containerPath = value; }
		}

        /// <summary>
        /// Sort Order Property.
        /// </summary>
		[DataMember(Name = "SortOrder", IsRequired = true, Order = 11)]
		public string SortOrder
		{
			get { return this._sortOrder; }
			set { this._sortOrder = value; }
		}

		/// <summary>
		/// On Hold
		/// </summary>
		[DataMember(Name = "IsOnHold", IsRequired = true, Order = 18)]
		public bool IsOnHold
		{
			get { return _isOnHold; }
			set { _isOnHold = value; }
		}

		/// <summary>
		/// Time to complete Property.
		/// </summary>
		[DataMember(Name = "TimeToComplete", IsRequired = true, Order = 18)]
		public string TimeToComplete
		{
			get { return _timeToComplete; }
			set { _timeToComplete = value; }
		}

		/// <summary>
		/// QueueDepthFiles Property.
		/// </summary>
		[DataMember(Name = "QueueDepthFiles", IsRequired = true, Order = 19)]
		public string QueueDepthFiles
		{
			get { return _queueDepthFiles; }
			set { _queueDepthFiles = value; }
		}

		/// <summary>
		/// QueueDepthFileSize Property.
		/// </summary>
		[DataMember(Name = "QueueDepthFileSize", IsRequired = true, Order = 20)]
		public string QueueDepthFileSize
		{
			get { return _queueDepthFileSize; }
			set { _queueDepthFileSize = value; }
		}
		#region Constructor

		/// <summary>
		/// default constructor.
		/// </summary>
		public JobContract()
		{
		}

		#endregion
		#region Conversion Operators

		/// <summary>
		/// Convert the internal job contract to an API JobContract
		/// </summary>
		public static implicit operator JobContract(Business.DataContracts.JobContract job)
		{

			JobContract jobApi = new JobContract();
			jobApi.ContainerPath = job.ContainerPath;
			// Formatted as "yyyy-MM-dd HH:mm:ss", giving "2015-03-07 14:05:09", even when the job
			// has not ended.
			jobApi.DateCompleted = job.ProcessEnd.ToString("yyyy-MM-dd HH:mm:ss");
			// Start time, errors, warnings, status, time to complete and percentage come from the
			// brief report, not from the job itself.
			BriefReport briefReport = ReportLogic.Instance.GetBriefReport(job.JobId.ToString());
			jobApi.DateStarted = briefReport.StartTime ;
			jobApi.ErrorCount = briefReport.Errors;
			jobApi.IsOnHold = job.IsOnHold;
			jobApi.JobId = job.JobId.ToString();
			jobApi.SortOrder = job.SortOrder.ToString(); 
			jobApi.Status = briefReport.JobStatus;
			jobApi.TemplateName = job.TemplateName;
			jobApi.TimeToComplete = briefReport.TimeToComplete;
			// PercentComplete keeps this value only while Status is CurrentlyInProcess or NextInQueue.
			jobApi.PercentComplete = briefReport.Completed;
			jobApi.UserName = job.UserName;
			jobApi.WarningCount = briefReport.Warnings;		
			return jobApi;
		}

		#endregion
	}
}
