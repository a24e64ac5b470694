using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Business.UserWorker;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    /// <summary>
    /// The core of the job logic: one job's add, read, update, order, hold, cancel and delete,
    /// kept in step with the queue of JobQueueProcess.
    /// </summary>
    public partial class JobLogic
    {
        private static readonly JobLogic instance = new JobLogic();

        /// <summary>
        /// The one job logic of the master.
        /// </summary>
        public static JobLogic Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Set when the queue changed, so the clients reload it; they reset it.
        /// </summary>
        public bool IsQueueChanged { get; set; }

        /// <summary>
        /// Adds a job for a media file with the named profile template, as the API, hot folders,
        /// xJCF files and CeriTalk add one: the user must log on with the password given; an
        /// empty report folder means the master's ReportPath (set when the report is taken in).
        /// Gives the new job, or null.
        /// </summary>
        public JobContract SaveJob(string userName, string password, string filePath, string templateName, string reportFolder, bool queueOnTop,
            bool placeAsHold, bool xjcf, DateTime date, int priority, int? referenceJobId = null, string fileReadProfileName = null)
        {
            string errorMessage = string.Empty;
            return SaveJob(userName, password, filePath, templateName, reportFolder, queueOnTop, placeAsHold, xjcf, date, priority, ref errorMessage,
                referenceJobId, fileReadProfileName);
        }

        /// <summary>
        /// As above; when no job is added, errorMessage tells why.
        /// </summary>
        public JobContract SaveJob(string userName, string password, string filePath, string templateName, string reportFolder, bool queueOnTop,
            bool placeAsHold, bool xjcf, DateTime date, int priority, ref string errorMessage, int? referenceJobId = null, string fileReadProfileName = null)
        {
            List<UserContract> users = UserLogic.Instance.GetUserByType(userName, string.Empty, password, true, ref errorMessage);
            ProfileTemplateContract template = ProfileWorker.TemplateLogic.Instance.GetTemplateByName(templateName);
            if (users == null || users.Count == 0 || template == null)
            {
                errorMessage = "Job for " + filePath + " not added: unknown user, wrong password or unknown template " + templateName;
                EventLogger.WriteToEventLog(errorMessage, "JobLogic", EventLogEntryType.Warning, Resource.EventViewerFolder);
                return null;
            }
            JobContract job = new JobContract();
            job.UserId = users[0].Id;
            job.UserName = userName;
            job.ProfileTemplateId = template.Id;
            job.TemplateName = templateName;
            job.ContainerPath = Path.GetDirectoryName(filePath);
            job.ContainerName = Path.GetFileName(filePath);
            job.ReportFolder = string.IsNullOrEmpty(reportFolder) ? null : reportFolder;
            job.SortOrder = queueOnTop ? -1 : 0;
            job.IsOnHold = placeAsHold;
            job.xJCF = xjcf;
            job.JobAdded = date;
            job.JobPriority = priority;
            job.JobStreams = GetContainerStreams(filePath);
            long newJobId = 0;
            return SaveJob(job, ref newJobId, ref errorMessage, referenceJobId) ? GetJobInfo(newJobId) : null;
        }

        /// <summary>
        /// Stores a new job (queued) and puts it in the queue; a negative SortOrder puts it on top.
        /// </summary>
        public bool SaveJob(JobContract job, ref long newJobId, ref string errorMessage, int? referenceJobId = null)
        {
            DataTable streams = JobProcess.NewStreamTable();
            foreach (StreamContract stream in job.JobStreams ?? new List<StreamContract>())
            {
                streams.Rows.Add(stream.StreamCode, stream.StreamName, stream.Codec, stream.IsSelected, stream.StreamPID, stream.Runtime, stream.IsTruncated, stream.StreamType);
            }
            newJobId = JobProcess.Instance.SaveJob(job.JobCode, job.TemplateId, job.ProfileTemplateId, job.FileReadProfileID, job.UserId, job.UnFormattedContainerPath ?? job.ContainerPath,
                job.ContainerName, job.ReportFolder, job.SortOrder < 0, (int)JobStatus.NextInQueue, job.IsOnHold, job.IsGenerateTemplate, job.xJCF,
                job.JobPriority, job.JobAdded == DateTime.MinValue ? DateTime.Now : job.JobAdded, new List<DataRow>(streams.Select()), ref errorMessage);
            if (newJobId <= 0)
            {
                return false;
            }
            JobContract saved = GetJobInfo(newJobId);
            QueueJobContract queueJob = new QueueJobContract();
            queueJob.JobId = newJobId;
            queueJob.JobStatusId = (int)JobStatus.NextInQueue;
            queueJob.SortOrder = saved.SortOrder;
            queueJob.IsOnHold = saved.IsOnHold;
            queueJob.JobPriority = saved.JobPriority;
            JobQueueProcess.Instance.AddQueueJobContract(queueJob);
            IsQueueChanged = true;
            return true;
        }

        /// <summary>
        /// Stores a job's changed state, order, hold, counts and report folder, in the queue too;
        /// a 0 sort order or state (a field the caller left at its default) keeps the stored one.
        /// </summary>
        public bool UpdateJob(JobContract job, ref string errorMessage)
        {
            bool updated = JobProcess.Instance.UpdateJob(job.JobId, job.SortOrder == 0 ? (long?)null : job.SortOrder, NullIfMin(job.ProcessStart), NullIfMin(job.ProcessEnd),
                job.JobStatusId == (int)JobStatus.None ? (long?)null : job.JobStatusId,
                job.IsOnHold, job.ErrorCount, job.WarningCount, job.ReportFolder, job.MaxTryCount, job.ProcessingVU, job.JobPriority,
                job.ContainerMoveDestination, job.ContainerMoveReason, ref errorMessage);
            if (updated)
            {
                JobQueueProcess.Instance.UpdateJobInQueue(job.JobId, job.SortOrder, job.JobStatusId, job.IsOnHold);
                IsQueueChanged = true;
            }
            return updated;
        }

        /// <summary>
        /// Stores the given parts of a job's state; a null argument leaves that part as it is.
        /// </summary>
        public bool UpdateJob(long jobId, long? sortOrder, DateTime? processStart, DateTime? processEnd, long? jobStatusId, bool? isOnHold,
            long? errorCount, long? warningCount, string reportFolder, int? maxTryCount, string processingVU, ref string errorMessage)
        {
            bool updated = JobProcess.Instance.UpdateJob(jobId, sortOrder, processStart, processEnd, jobStatusId, isOnHold, errorCount, warningCount,
                reportFolder, maxTryCount, processingVU, null, null, null, ref errorMessage);
            if (updated)
            {
                IsQueueChanged = true;
            }
            return updated;
        }

        /// <summary>
        /// One job with its streams, or null.
        /// </summary>
        public JobContract GetJobInfo(long jobId)
        {
            List<JobContract> jobs = new List<JobContract>();
            FillJobCollection(jobs, JobProcess.Instance.GetJobInfo(jobId));
            return jobs.Count > 0 ? jobs[0] : null;
        }

        /// <summary>
        /// Whether a job exists, and the job.
        /// </summary>
        public bool JobExists(long jobId, out JobContract foundJob)
        {
            foundJob = GetJobInfo(jobId);
            return foundJob != null;
        }

        /// <summary>
        /// A job's state: the queue's for a job in it, else the stored one.
        /// </summary>
        public JobStatus GetJobStatus(long jobId)
        {
            QueueJobContract queueJob = JobQueueProcess.Instance.GetQueueJobContract(jobId);
            if (queueJob != null && !queueJob.IsDeleted)
            {
                return (JobStatus)queueJob.JobStatusId;
            }
            return (JobStatus)JobProcess.Instance.GetJobStatus(jobId);
        }

        /// <summary>
        /// A job's streams.
        /// </summary>
        public List<StreamContract> GetJobStreams(long jobId)
        {
            List<StreamContract> streams = new List<StreamContract>();
            foreach (DataRow row in JobProcess.Instance.GetJobStreams(jobId).Tables[0].Rows)
            {
                StreamContract stream = new StreamContract();
                FillStreamContract(stream, row);
                streams.Add(stream);
            }
            return streams;
        }

        /// <summary>
        /// Fills a stream from a stream row (tbl_JobStream columns).
        /// </summary>
        public void FillStreamContract(StreamContract stream, DataRow row)
        {
            if (row["StreamId"] == DBNull.Value)
            {
                return;
            }
            stream.StreamId = Convert.ToInt64(row["StreamId"]);
            stream.JobId = Convert.ToInt64(row["lJobId"]);
            stream.StreamCode = row["StreamCode"].ToString();
            stream.StreamName = row["StreamName"].ToString();
            stream.Codec = row["Codec"].ToString();
            stream.IsSelected = Convert.ToBoolean(row["IsSelected"]);
            stream.StreamPID = row["StreamPID"].ToString();
            stream.Runtime = row["Runtime"].ToString();
            stream.IsTruncated = Convert.ToBoolean(row["IsTruncated"]).ToString();
            stream.StreamType = row["StreamType"].ToString();
        }

        /// <summary>
        /// Deletes a queued job: it leaves the queue and the database.
        /// </summary>
        public bool DeleteJob(long jobId, ref string errorMessage)
        {
            JobQueueProcess.Instance.DeleteJobInQueue(jobId);
            bool deleted = JobProcess.Instance.DeleteJob(jobId, ref errorMessage);
            IsQueueChanged = true;
            return deleted;
        }

        /// <summary>
        /// Deletes a job that ended (in the state given) with its report folder.
        /// </summary>
        public bool DeleteCompletedJob(long jobId, ref string errorMessage, string jobStatusId)
        {
            JobContract job = GetJobInfo(jobId);
            if (job == null || job.JobStatusId.ToString() != jobStatusId)
            {
                errorMessage = "Job " + jobId + " is not in state " + jobStatusId;
                return false;
            }
            string reportFolder = Path.Combine(CommonWorker.CommonLogic.Instance.GetUNCPath(ConfigurationManager.AppSettings["ReportPath"]), jobId.ToString());
            if (Directory.Exists(reportFolder))
            {
                Directory.Delete(reportFolder, true);
            }
            return JobProcess.Instance.DeleteJob(jobId, ref errorMessage);
        }

        /// <summary>
        /// Aborts a running job on its unit (aborted by the user).
        /// </summary>
        public bool RemoveRunningJob(long jobId, ref string errorMessage)
        {
            bool removed = JobQueueProcess.Instance.RemoveRunningJob(jobId, ref errorMessage);
            IsQueueChanged = true;
            return removed;
        }

        /// <summary>
        /// Moves a queued job one place up or down the queue.
        /// </summary>
        public bool SwapJobOrder(long jobId, bool isMoveUp, ref string errorMessage)
        {
            long swapJobId = JobQueueProcess.Instance.GetSwapJobID(jobId, isMoveUp);
            return swapJobId > 0 && SwapJobOrder(jobId, swapJobId, ref errorMessage);
        }

        /// <summary>
        /// Swaps the places of two queued jobs.
        /// </summary>
        public bool SwapJobOrder(long jobId, long swapJobId, ref string errorMessage)
        {
            bool swapped = JobProcess.Instance.SwapJobOrder(jobId, swapJobId, ref errorMessage);
            if (swapped)
            {
                JobQueueProcess.Instance.SwapJobOrder(jobId, swapJobId);
                IsQueueChanged = true;
            }
            return swapped;
        }

        /// <summary>
        /// Deletes every queued job.
        /// </summary>
        public void CancelAllQueueJobs()
        {
            JobQueueProcess.Instance.DeleteAllQueueJobs();
            IsQueueChanged = true;
        }

        /// <summary>
        /// The id of the job that completed last.
        /// </summary>
        public long GetLastJobCompleted()
        {
            return JobProcess.Instance.GetLastJobInState((int)JobStatus.CompleteNoErrorsOrWarnings, (int)JobStatus.CompleteWithWarnings, (int)JobStatus.CompleteWithErrors);
        }

        /// <summary>
        /// The id of the job a user aborted last.
        /// </summary>
        public long GetLastJobAbortedByUser()
        {
            return JobProcess.Instance.GetLastJobInState((int)JobStatus.AbortedUser);
        }

        /// <summary>
        /// The id of the job the application aborted last.
        /// </summary>
        public long GetLastJobAbortedByApp()
        {
            return JobProcess.Instance.GetLastJobInState((int)JobStatus.AbortedApplication);
        }

        /// <summary>
        /// Stores the size of the media file a completed job checked (from its brief report) with
        /// the CeriTalk media file the job ran, where the API reads it.
        /// </summary>
        public void updateWarningDetails(long jobId, long fileSize)
        {
            CeriTalkProcess.Instance.UpdateFileSizeInMediaFile(jobId, fileSize);
        }

        /// <summary>
        /// An appSetting of the master.
        /// </summary>
        public string GetAppConfiguration(string key)
        {
            return ConfigurationManager.AppSettings[key];
        }

        private static DateTime? NullIfMin(DateTime value)
        {
            return value == DateTime.MinValue ? (DateTime?)null : value;
        }
    }
}
