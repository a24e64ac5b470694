using System.Runtime.Serialization;
using System;
using System.ServiceModel;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.MasterController.Data;


namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor
{
	/// <summary>
	/// Dedicated dataContract so that it does not inherits any
	/// parent namespace.Otherwise in the WSDL of the service it injects parent namespace.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/aurora/apiservice/2015/01", Name = "JobContract")]
	public class JobContract
	{
		private string _jobId;
		/// <summary>
		/// The Order 0 members go out alphabetically: DateCompleted, DateStarted, ErrorCount,
		/// JobId, PercentComplete, Status, WarningCount. Later groups follow by Order.
		/// </summary>
		[DataMember(IsRequired = true, Name = "DateCompleted", Order = 0)]
		public string DateCompleted { get { return _dateCompleted; } set { _dateCompleted = value; } }
		[DataMember(IsRequired = true, Name = "DateStarted", Order = 0)]
		public string DateStarted { get { return _dateStarted; } set { _dateStarted = value; } }
		[DataMember(IsRequired = true, Name = "WarningCount", Order = 0)]
		public string WarningCount { get { return _warningCount; } set { _warningCount = value; } }
		[DataMember(IsRequired = true, Name = "ErrorCount", Order = 0)]
		public string ErrorCount { get { return _errorCount; } set { _errorCount = value; } }
		/// <summary>
		/// Status is parsed as a JobStatus, ignoring case, up to three times. The stored value is
		/// returned only while the job is CurrentlyInProcess or NextInQueue; any other status reads as
		/// "100". Serializing calls this getter, so Status must hold a JobStatus name first. A null
		/// Status throws ArgumentNullException, and an unknown name throws ArgumentException.
		/// </summary>
		[DataMember(IsRequired = true, Name = "PercentComplete", Order = 0)]
		public string PercentComplete { get { return (JobStatus)System.Enum.Parse(typeof(JobStatus), Status, true) == JobStatus.CurrentlyInProcess || (JobStatus)System.Enum.Parse(typeof(JobStatus), Status, true) == JobStatus.CurrentlyInProcess || (JobStatus)System.Enum.Parse(typeof(JobStatus), Status, true) == JobStatus.NextInQueue? _percentComplete:"100"; } set { _percentComplete = value; } }
		[DataMember(IsRequired = true, Name = "Status", Order = 0)]
		public string Status { get { return _status; } set { _status = value; } }
		[DataMember(IsRequired = true, Name = "JobId", Order = 0)]
		public string JobId { get { return _jobId; } set { _jobId = value; } }
		private string _templateName;
		[DataMember(IsRequired = true, Name = "TemplateName", Order = 3)]
		public string TemplateName { get { return _templateName; } set { _templateName = value; } }
		private string _userName;
		[DataMember(IsRequired = true, Name = "UserName", Order = 6)]
		public string UserName { get { return _userName; } set { _userName = value; } }
		private string _containerPath;
		[DataMember(IsRequired = true, Name = "ContainerPath", Order = 8)]
		public string ContainerPath { get { return _containerPath; } set { _containerPath = value; } }

		/// <summary>
		/// This shares Order 8 with ContainerPath, so ContainerName is written first because it
		/// sorts first alphabetically.
		/// </summary>
		private string _containerName;
		[DataMember(IsRequired = true, Name = "ContainerName", Order = 8)]
		public string ContainerName { get { return _containerName; } set { _containerName = value; } }

		private string _sortOrder;
		[DataMember(IsRequired = true, Name = "SortOrder", Order = 11)]
		public string SortOrder { get { return _sortOrder; } set { _sortOrder = value; } }
		private bool _isOnHold;
		/// <summary>
		/// This shares Order 18 with TimeToComplete; IsOnHold is written first.
		/// </summary>
		[DataMember(IsRequired = true, Name = "IsOnHold", Order = 18)]
		public bool IsOnHold { get { return _isOnHold; } set { _isOnHold = value; } }
		private string _timeToComplete;
		[DataMember(IsRequired = true, Name = "TimeToComplete", Order = 18)]
		public string TimeToComplete { get { return _timeToComplete; } set { _timeToComplete = value; } }
		private string _status;

        private string _errorCount;

        private string _warningCount;

        private string _dateStarted;

        private string _dateCompleted;

        private string _percentComplete;


		/// <summary>
		/// This method converts generic JobContract type instance
		/// to APIZalrotor.JobContract type instance
		/// </summary>
		/// <param name="job"></param>
		public static implicit operator JobContract(Business.DataContracts.JobContract job)
		{

			// A null job maps to null, so callers get null instead of an exception.
			if(job != null)
			{
				JobContract apiJob = new JobContract();
				apiJob.ContainerPath = job.ContainerPath;
                apiJob.ContainerName = job.ContainerName;
                // This is a fixed 24-hour format, e.g. 2015-01-07 14:05:09. It does not follow the
                // current culture and has no time zone marker.
                apiJob.DateCompleted = job.ProcessEnd.ToString("yyyy-MM-dd HH:mm:ss");
				// The brief report is looked up by the job id as a string, and it supplies the
				// start time, counts, status, time to complete and progress. The other fields come
				// from the job itself.
				IXMEBEX.Aurora.Shared.Reports.BriefReport briefReport = ReportLogic.Instance.GetBriefReport(job.JobId.ToString());
				apiJob.DateStarted = briefReport.StartTime;
				apiJob.ErrorCount = briefReport.Errors;
				apiJob.IsOnHold = job.IsOnHold;
				apiJob.JobId = job.JobId.ToString();
                apiJob.SortOrder = job.SortOrder.ToString();
				// Status comes from the brief report, so PercentComplete reads "100" unless that
				// report gives Running, Preparing or Pending.
				apiJob.Status = briefReport.JobStatus;
				apiJob.TemplateName = job.TemplateName;
				apiJob.TimeToComplete = briefReport.TimeToComplete;
				apiJob.PercentComplete = briefReport.Completed;
                apiJob.UserName = job.UserName;
				apiJob.WarningCount = briefReport.Warnings;
				return apiJob;
			}
			else
				return null;
		}
	}
	/// <summary>
	/// Dedicated dataContract so that it does not inherits any
	/// parent namespace.Otherwise in the WSDL of the service it injects parent namespace.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/aurora/apiservice/2015/01", Name = "MachineContract")]
	public class MachineContract
	{
		/// <summary>
		/// Everything shares Order 0, so the wire order is alphabetical: ActiveVUCount, IPAddress,
		/// PortNumber, ProcessorCount, Status, TotalVUCount, Version.
		/// </summary>
		private string _ipAddress = string.Empty;
		[DataMember(IsRequired = true, Name = "IPAddress", Order = 0)]
		public string IPAddress { get { return _ipAddress; } set { _ipAddress = value; } }
		private int _portNumber;
		[DataMember(IsRequired = true, Name = "PortNumber", Order = 0)]
		public int PortNumber { get { return _portNumber; } set { _portNumber = value; } }
		private int _processorCount;
		[DataMember(IsRequired = true, Name = "ProcessorCount", Order = 0)]
		public int ProcessorCount { get { return _processorCount; } set { _processorCount = value; } }
		private string _status;
		[DataMember(IsRequired = true, Name = "Status", Order = 0)]
		public string Status { get { return _status; } set { _status = value; } }
		private int _activeVUCount;
		[DataMember(IsRequired = true, Name = "ActiveVUCount", Order = 0)]
		public int ActiveVUCount { get { return _activeVUCount; } set { _activeVUCount = value; } }
		private string _version;
		[DataMember(IsRequired = true, Name = "Version", Order = 0)]
		public string Version { get { return _version; } set { _version = value; } }
		private int _totalVUCount;
		[DataMember(IsRequired = true, Name = "TotalVUCount", Order = 0)]
		public int TotalVUCount { get { return _totalVUCount; } set { _totalVUCount = value; } }
	}
	/// <summary>
	/// Dedicated dataContract so that it does not inherits any
	/// parent namespace.Otherwise in the WSDL of the service it injects parent namespace.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/aurora/apiservice/2015/01", Name = "ProcessorContract")]
	public class ProcessorContract
	{
		/// <summary>
		/// Each property reads the field that matches its own name. They go out alphabetically as
		/// CpuUsage, ProcessorId, ServerIp.
		/// </summary>
		private string _processorId;
		[DataMember(IsRequired = true, Name = "CpuUsage", Order = 0)]
		public string CpuUsage { get { return _cpuUsage; } set { _cpuUsage = value; } }
		private string _cpuUsage;
		[DataMember(IsRequired = true, Name = "ProcessorId", Order = 0)]
		public string ProcessorId { get { return _processorId; } set { _processorId = value; } }
		private string _serverIp;
		[DataMember(IsRequired = true, Name = "ServerIp", Order = 0)]
		public string ServerIp { get { return _serverIp; } set { _serverIp = value; } }
	}
	/// <summary>
	/// Dedicated dataContract so that it does not inherits any
	/// parent namespace.Otherwise in the WSDL of the service it injects parent namespace.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/aurora/apiservice/2015/01", Name = "ValidationError")]
	public class ValidationError
	{
		/// <summary>
		/// Wire order follows the explicit Orders 0 to 3, matching the internal ValidationError it
		/// is converted from.
		/// </summary>
		[DataMember(IsRequired = true, Name = "testId", Order = 0)]
		public string testId;
		[DataMember(IsRequired = true, Name = "elementName", Order = 1)]
		public string elementName;
		[DataMember(IsRequired = true, Name = "attributeName", Order = 2)]
		public string attributeName;
		[DataMember(IsRequired = true, Name = "type", Order = 3)]
		public ErrorType type;
	}
}
