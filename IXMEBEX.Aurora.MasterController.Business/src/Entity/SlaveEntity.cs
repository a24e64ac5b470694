/*
 * Manages the master's side of one slave verification node: it connects to the slave's IVerifier
 * service over .NET Remoting, polls the jobs that slave is running, and turns each finished job
 * into stored reports, database updates, e-mails and file moves. TryConnect is the entry point; it
 * checks that the host and port answer and that the slave is bound to this master, and on a live
 * connection it refreshes processors and calls HandleJobStatus. HandleJobStatus reads each job's
 * key=value status lines and either requeues the job with MaxTryCount raised by one or hands it to
 * SaveCompleteReport. SaveCompleteReport copies the report from the slave and runs graph,
 * flag-file, PDF, template, script, e-mail, hot-folder and container-move steps, then releases
 * licences and frees processors in a finally block. RemoteSlaveObject, Status, the processor list
 * and the static LastJobCompleted are the state these methods share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading.Tasks;

using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.External;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using IXMEBEX.Aurora.MasterController.Business.ResultAnalyticsWorker;
using IXMEBEX.Aurora.MasterController.Business.UserWorker;
using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;
using IXMEBEX.Aurora.MasterController.Mediators;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Jobs;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.SlaveController.Interfaces.Entity;
using System.Text.RegularExpressions;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Xml;
using System.Xml.XPath;
using System.Linq.Expressions;
using System.Net;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using PDFGenerator;
using IXMEBEX.Aurora.MasterController.Business.SMTP;

namespace IXMEBEX.Aurora.MasterController.Business.Entity
{
    /// <summary>
    /// Holds one slave's connection settings (protocol, host, port, service name) and the remoting
    /// proxy built from them, and runs the master-side handling of that slave's jobs. Status and
    /// RemoteSlaveObject are kept in step: each failure path in TryConnect clears the proxy and
    /// sets Unavailable together. HandleJobStatus and GetSlaveServiceName act only when Status is
    /// Connected and the proxy is non-null, and GetTotalVUCount additionally requires IsActive.
    /// </summary>
    public class SlaveEntity
    {
        /// <summary>
        /// Extension added to the names built by GetWellFormedPDFFileName. The main report PDF, the
        /// PSE certificate PDF and the attachment name that SendEmail rebuilds all end with it, so
        /// the three places must keep the same suffix for the attachment lookup and the hot-folder
        /// copies to find the files.
        /// </summary>
        private const string pdfExt = ".pdf";
        /// <summary>
        /// Static, so a single value is shared by every SlaveEntity instance. SaveCompleteReport
        /// stores the numeric id of the last job whose report was saved or reported invalid; with
        /// several slaves the most recent write from any of them is what the property returns.
        /// </summary>
        static long _lastJobCompleted = 0;
        #region Member Variables
        private int portNumber;
        private string hostName;
        private string serviceName;
        private string protocolName;
        private int id;
        /// <summary>
        /// A new entity starts as Unavailable. Within this class it becomes Connected only at the
        /// end of a successful TryConnect, after the proxy has answered the MAC check and received
        /// its settings, so a slave is treated as offline until its first full connection.
        /// </summary>
        private ConnectionStatus status = ConnectionStatus.Unavailable;
        bool _isChanged = false;
        bool _isDeleted = false;
        bool _isActive = false;
        bool _onlineActivation = false;
        /// <summary>
        /// Passed to the slave's Activate call in TryConnect when online activation is on and no
        /// floating licence is in use; a null key skips activation and logs an error instead.
        /// </summary>
        string _licenseKey = string.Empty;
        int _maxTryForSlaveConnection = 0;
        /// <summary>
        /// Filled from the slave's GetVersion after each new connection; it is reset to empty when
        /// that remote call throws.
        /// </summary>
        string version = string.Empty;
        #endregion

        #region Properties
        public static long LastJobCompleted
        {
            get { return _lastJobCompleted; }
            set { _lastJobCompleted = value; }
        }

        public int PortNumber
        {
            get { return portNumber; }
            set { portNumber = value; }
        }

        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }

        public string ProtocolName
        {
            get { return protocolName; }
            set { protocolName = value; }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public ConnectionStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Remoting proxy for the slave's IVerifier service. It is null whenever the slave is
        /// unreachable, bound to another master, or any step of the last connection attempt failed;
        /// methods that call into the slave check it for null first.
        /// </summary>
        private IVerifier _remoteSlaveObject = null;
        public IVerifier RemoteSlaveObject
        {
            get { return _remoteSlaveObject; }
            set { _remoteSlaveObject = value; }
        }

        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public string LicenseKey
        {
            get { return _licenseKey; }
            set { _licenseKey = value; }
        }

        public bool OnlineActivation
        {
            get { return _onlineActivation; }
            set { _onlineActivation = value; }
        }

        public int MaxTryForSlaveConnection
        {
            get { return _maxTryForSlaveConnection; }
            set { _maxTryForSlaveConnection = value; }
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Processor list reported by the slave. TryConnect replaces it with GetAvailableProcessors
        /// on each new connection and on each poll of a live one; the getter creates an empty list
        /// when the field is null, so Procesors never returns null.
        /// </summary>
        private List<IProcessorEntity> procesors;
        public List<IProcessorEntity> Procesors
        {
            get
            {
                if (procesors == null)
                {
                    procesors = new List<IProcessorEntity>();
                }
                return procesors;
            }
        }
        #endregion

        #region Methods
        
        /*
         * Createsreport, report.xml, sends mail etc.
         */
        private void HandleJobStatus()
        {
            // Updating job status should be done only if the Slave is connected
            if (Status == ConnectionStatus.Connected && RemoteSlaveObject != null)
            {
                // For each job in the slave's running list, the job's status lines are read from
                // the slave and one of three outcomes follows: a finished status goes to
                // SaveCompleteReport, a dead or missing job is requeued with MaxTryCount raised by
                // one, and a job still running is left alone until the next poll.
                ResultAnalyticsLogic raObj = ResultAnalyticsLogic.GetInstance();
                string remoteRegistryPath = RemoteSlaveObject.GetWorkingDirectory();
                // Slave job folders sit under <working dir>/Jobs/<jobId>. For example a working
                // dir of C:\Slave gives C:\Slave/Jobs/ here, and Path.Combine with job id 42 later
                // gives C:\Slave/Jobs/42, the folder copied from on every path below.
                string slaveWorkingDir = remoteRegistryPath + string.Format("/{0}/", "Jobs");
                string reportPath = ConfigurationManager.AppSettings["ReportPath"];
                // ReportPath from the application settings, converted by GetUNCPath; each requeue
                // path writes its incomplete report into <this path>\<jobId>.
                reportPath = CommonLogic.Instance.GetUNCPath(reportPath);

                // The loop walks an array copy of RunningJobList, so RemoveJob calls made inside
                // the loop can shrink the slave's list without disturbing the enumeration.
                JobsInProcess[] jobList = new JobsInProcess[RemoteSlaveObject.RunningJobList.Count];
                RemoteSlaveObject.RunningJobList.Values.CopyTo(jobList, 0);

                foreach (JobsInProcess item in jobList)
                {
                    string jobId = item.JobId;
                    string reportFolderPath = Path.Combine(slaveWorkingDir, jobId);
                    // Returns the job's status as key=value strings; null sends the job to the
                    // requeue branch at the end of this loop body.
                    string[] data = RemoteSlaveObject.ReadJobStatusFromRegistry(jobId);

                    if (data != null)
                    {
                        foreach (string str in data)
                        {
                            // Split on '=' puts the key at [0] and the value at [1]; for example
                            // "Status=CompleteWithWarnings" gives ["Status",
                            // "CompleteWithWarnings"]. Keys other than Status and NotRunning match
                            // no case and are skipped.
                            string[] arrDetails = str.Split('=');
                            switch (arrDetails[0])
                            {
                                case "Status":
                                    JobStatus status = JobStatus.None;
                                    try
                                    {
                                        // Enum.Parse here is case-sensitive and accepts a member
                                        // name or a numeric string. A value it can't parse lands
                                        // in the catch and becomes None, which matches neither
                                        // branch below, so that line changes nothing.
                                        status = (JobStatus)Enum.Parse(typeof(JobStatus), arrDetails[1]);
                                    }
                                    catch
                                    {
                                        EventLogger.WriteToEventLog(
                                        "HandleJobStatus error:> jobid " + jobId + " error:> can not parse job status",
                                        "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                        status = JobStatus.None;
                                    }

                                    // Every parsed status other than None, CurrentlyInProcess and
                                    // NextInQueue counts as finished and is settled here. The job
                                    // record is read from the database first because the requeue
                                    // path edits and saves it.
                                    if (status != JobStatus.None && status != JobStatus.CurrentlyInProcess && status != JobStatus.NextInQueue)
                                    {
                                        try
                                        {
                                            DataContracts.JobContract jco = JobLogic.Instance.GetJobInfo(long.Parse(item.JobId));

                                            // chack FileNotFound in report and job status Aborted
                                            if (status == JobStatus.AbortedApplication && IsFileNotFoundMessagePresent(data))
                                            {
                                                // Requeue path for an application abort caused by
                                                // the container not opening: the job goes back to
                                                // NextInQueue, a partial report is saved and copied
                                                // from the slave, and the finally removes the job
                                                // from the slave's running list and releases its
                                                // licences even when the update or copy throws.
                                                EventLogger.WriteToEventLog("Failed to open file for job : " + item.JobId.ToString() + ". Recommend for retry job", "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                                                try
                                                {
                                                    jco.JobStatusId = (int)JobStatus.NextInQueue;
                                                    // One more try is counted; for example MaxTryCount 2
                                                    // becomes 3. The CurrentlyInProcess, NotRunning and
                                                    // null-data paths add the same 1 before saving.
                                                    jco.MaxTryCount += 1;
                                                    EventLogger.WriteToEventLog("At Case status, Inc maxcount for job : " + item.JobId.ToString() + " Maxcount " + jco.MaxTryCount, "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                                                    string errMessage="";
                                                    JobLogic.Instance.UpdateJob(jco, ref errMessage);

                                                    // The slave is asked to save an incomplete report
                                                    // marked "Aborted, Application" into <UNC report
                                                    // path>\<jobId>, and copyReportFilesFromSlave then
                                                    // pulls the slave job folder's files into that same
                                                    // target.
                                                    RemoteSlaveObject.SaveInCompleteReport(jco.JobId.ToString(), Path.Combine(reportPath, jco.JobId.ToString()), "Aborted, Application");
                                                    Data.CommonUtility.copyReportFilesFromSlave(Path.Combine(reportPath, jco.JobId.ToString()), reportFolderPath, RemoteSlaveObject);

                                                    // The IxtavikReport subfolder of the job's report
                                                    // folder is copied to the configured folder only
                                                    // when the feature is enabled and the configured
                                                    // path is non-empty. The same block repeats on every
                                                    // requeue path and in SaveCompleteReport.
                                                    if (CommonLogic.Instance.GetIxtavikReportEnabledStatus())
                                                    {
                                                        string reportFolder = Path.Combine(reportPath, jco.JobId.ToString());
                                                        string cefiyReportPath = Path.Combine(reportFolder, "IxtavikReport");
                                                        string ixtavikReportCopyPath = CommonLogic.Instance.GetIxtavikReportFolderPath();

                                                        if (!string.IsNullOrEmpty(ixtavikReportCopyPath))
                                                        {
                                                            CommonLogic.Instance.CopyIxtavikReportFolder(cefiyReportPath, ixtavikReportCopyPath);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    EventLogger.WriteToEventLog(
                                                    "wrong handled exeption:>" + ex.Message, "Master Controller Business",
                                                    EventLogEntryType.Error,  Resource.EventViewerFolder);
                                                }
                                                finally
                                                {
                                                    // RemoveJob runs before ReleaseUsedLicenses in every
                                                    // requeue finally, so the slave stops listing the
                                                    // job even if releasing the licences throws
                                                    // afterwards.
                                                    RemoteSlaveObject.RemoveJob(item.JobId, true);
                                                    CommonLogic.Instance.ReleaseUsedLicenses(jco.JobId);
                                                }
                                            }
                                            else
                                            {
                                                EventLogger.WriteToEventLog("Handle Job Status JobID " + jobId + ":> SaveCompleteReport", "Master Controller Business", EventLogEntryType.Information, Resource.EventViewerFolder);

                                                // Every other finished status, including
                                                // AbortedApplication without the container-open
                                                // message, goes through SaveCompleteReport, which
                                                // copies and post-processes the full report and
                                                // releases the job.
                                                SaveCompleteReport(reportFolderPath, (int)status, jobId);
                                                // TemplateId -1 with CompleteWithWarnings picks the
                                                // decision-engine finish: MoveJobDecisionEngine
                                                // stamps end times, writes the status and deletes
                                                // the job's queue entry.
                                                if (jco.TemplateId == -1 && status == JobStatus.CompleteWithWarnings)
                                                {
                                                    MoveJobDecisionEngine(ref jco);
                                                }
                                            }

                                            
                                            // If a profile was generated based on API request, delete it
                                            // jco is fetched above from database after job completion
                                            if (status != JobStatus.AbortedApplication)
                                            {
                                                // Skipped for AbortedApplication. ProfileTemplateId
                                                // of 0 or below means no template, so nothing is
                                                // looked up; otherwise a template flagged
                                                // IsCreatedFromAPI is deleted along with its
                                                // branches.
                                                if (jco.ProfileTemplateId > 0)
                                                {
                                                    DataContracts.Template.ProfileTemplateContract tempTemplate = ProfileWorker.TemplateLogic.Instance.GetTemplateById(jco.ProfileTemplateId);
                                                    if (tempTemplate != null)
                                                    {
                                                        if (tempTemplate.IsCreatedFromAPI)
                                                        {
                                                            EventLogger.WriteToEventLog("Deleting Template and Branches (Profiles) created from AddJobWithTemplateXML API :> ", "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);

                                                            string errormsg = string.Empty;
                                                            try
                                                            {
                                                                ProfileWorker.TemplateLogic.Instance.DeleteTemplateAndTemplateBranches(tempTemplate.Id, ref errormsg);
                                                            }
                                                            catch (Exception ex)
                                                            {
                                                                EventLogger.WriteToEventLog("Error during deletion of  Template and Branches (Profiles) :> " + ex.Message, "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                                                            }
                                                            // Only this in-memory JobContract gets the marker
                                                            // name; nothing after this point in the method
                                                            // writes it back to the database.
                                                            jco.TemplateName = "*TemplateFromAPI*";
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            EventLogger.WriteToEventLog(
                                            "wrong handled exeption:>" + ex.Message, "Master Controller Business",
                                            EventLogEntryType.Error,  Resource.EventViewerFolder);
                                            // Rethrown after logging, so one failing job ends the
                                            // whole poll. TryConnect's catch then clears the
                                            // proxy, marks the slave Unavailable and goes on to
                                            // attempt a fresh connection.
                                            throw;
                                        }
                                        // continue moves to the next status line of the same job,
                                        // not to the next job.
                                        continue;
                                    }

                                    if (status == JobStatus.CurrentlyInProcess)
                                    {
                                        try
                                        {
                                            // The slave says the job is in process, but when the
                                            // master's JobsInProcess entry has no process or that
                                            // process has exited, the job is treated as dead and
                                            // requeued as in the aborted case. A live process
                                            // means nothing is done this poll.
                                            if (item._currentProcess == null || item._currentProcess.HasExited)
                                            {
                                                var jco = JobLogic.Instance.GetJobInfo(long.Parse(item.JobId));
                                                try
                                                {
                                                    jco.JobStatusId = (int)JobStatus.NextInQueue;
                                                    jco.MaxTryCount = jco.MaxTryCount + 1;
                                                    EventLogger.WriteToEventLog("Incrementing maxcount for job : " + item.JobId.ToString() + " Maxcount " + jco.MaxTryCount, "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                                                    string errMessage = "";
                                                    JobLogic.Instance.UpdateJob(jco, ref errMessage);

                                                    RemoteSlaveObject.SaveInCompleteReport(jco.JobId.ToString(), Path.Combine(reportPath, jco.JobId.ToString()), "Aborted, Application");
                                                    Data.CommonUtility.copyReportFilesFromSlave(Path.Combine(reportPath, jco.JobId.ToString()), reportFolderPath, RemoteSlaveObject);

                                                    if (CommonLogic.Instance.GetIxtavikReportEnabledStatus())
                                                    {
                                                        string reportFolder = Path.Combine(reportPath, jco.JobId.ToString());
                                                        string cefiyReportPath = Path.Combine(reportFolder, "IxtavikReport");
                                                        string ixtavikReportCopyPath = CommonLogic.Instance.GetIxtavikReportFolderPath();

                                                        if (!string.IsNullOrEmpty(ixtavikReportCopyPath))
                                                        {
                                                            CommonLogic.Instance.CopyIxtavikReportFolder(cefiyReportPath, ixtavikReportCopyPath);
                                                        }
                                                    }
                                                }
                                                finally
                                                {
                                                    //remove from RunningjobList
                                                    RemoteSlaveObject.RemoveJob(item.JobId, true);

                                                    //freing license
                                                    CommonLogic.Instance.ReleaseUsedLicenses(jco.JobId);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Failures on this path are only logged; unlike the
                                            // finished-status path they do not stop the poll.
                                            EventLogger.WriteToEventLog(
                                            "HandleJobStatus error:> jobid " + jobId + " error " + ex.Message,
                                            "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                        }
                                    }
                                    // break leaves the switch; the foreach then reads the job's
                                    // next status line.
                                    break;

                                // A NotRunning key, whatever its value, requeues the job under the
                                // same process check as CurrentlyInProcess; errors here are logged
                                // and not rethrown.
                                case "NotRunning":
                                    try
                                    {
                                        if (item != null)
                                        {
                                            if (item._currentProcess == null || item._currentProcess.HasExited)
                                            {
                                                var jco = JobLogic.Instance.GetJobInfo(long.Parse(item.JobId));

                                                try
                                                {
                                                    jco.JobStatusId = (int)JobStatus.NextInQueue;
                                                    jco.MaxTryCount += 1;
                                                    EventLogger.WriteToEventLog("At Case NotRunning, Incrementing maxcount for job : " + item.JobId.ToString() + " Maxcount " + jco.MaxTryCount, "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                                                    string errMessage = "";
                                                    JobLogic.Instance.UpdateJob(jco, ref errMessage);

                                                    RemoteSlaveObject.SaveInCompleteReport(jco.JobId.ToString(), Path.Combine(reportPath, jco.JobId.ToString()), "Aborted, Application");
                                                    Data.CommonUtility.copyReportFilesFromSlave(Path.Combine(reportPath, jco.JobId.ToString()), reportFolderPath, RemoteSlaveObject);

                                                    if (CommonLogic.Instance.GetIxtavikReportEnabledStatus())
                                                    {
                                                        string reportFolder = Path.Combine(reportPath, jco.JobId.ToString());
                                                        string cefiyReportPath = Path.Combine(reportFolder, "IxtavikReport");
                                                        string ixtavikReportCopyPath = CommonLogic.Instance.GetIxtavikReportFolderPath();

                                                        if (!string.IsNullOrEmpty(ixtavikReportCopyPath))
                                                        {
                                                            CommonLogic.Instance.CopyIxtavikReportFolder(cefiyReportPath, ixtavikReportCopyPath);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    EventLogger.WriteToEventLog(
                                                    "HandleJobStatus error:> jobid " + jobId + " - Job status: NotRunning - error " + ex.Message,
                                                    "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                                                }
                                                finally
                                                {
                                                    RemoteSlaveObject.RemoveJob(item.JobId, true);
                                                    CommonLogic.Instance.ReleaseUsedLicenses(jco.JobId);
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        EventLogger.WriteToEventLog(
                                        "HandleJobStatus error:> jobid " + jobId + " error " + ex.Message,
                                        "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                    }

                                    continue;
                            }
                        }
                    }
                    else
                    {
                        // The slave returned no status data at all, so the job is requeued with no
                        // process check. There is no catch on this path: an exception propagates
                        // out of HandleJobStatus, and once the try is entered the finally still
                        // removes the job and releases its licences.
                        var jco = JobLogic.Instance.GetJobInfo(long.Parse(item.JobId));
                        try
                        {
                            jco.JobStatusId = (int)JobStatus.NextInQueue;
                            jco.MaxTryCount = jco.MaxTryCount + 1;
                            EventLogger.WriteToEventLog("At job report null, Incrementing maxcount for job : " + item.JobId.ToString() + " Maxcount " + jco.MaxTryCount, "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                            string errMessage = "";
                            JobLogic.Instance.UpdateJob(jco, ref errMessage);

                            RemoteSlaveObject.SaveInCompleteReport(jco.JobId.ToString(), Path.Combine(reportPath, jco.JobId.ToString()), "Aborted, Application");
                            Data.CommonUtility.copyReportFilesFromSlave(Path.Combine(reportPath, jco.JobId.ToString()), reportFolderPath, RemoteSlaveObject);

                            if (CommonLogic.Instance.GetIxtavikReportEnabledStatus())
                            {
                                string reportFolder = Path.Combine(reportPath, jco.JobId.ToString());
                                string cefiyReportPath = Path.Combine(reportFolder, "IxtavikReport");
                                string ixtavikReportCopyPath = CommonLogic.Instance.GetIxtavikReportFolderPath();

                                if (!string.IsNullOrEmpty(ixtavikReportCopyPath))
                                {
                                    CommonLogic.Instance.CopyIxtavikReportFolder(cefiyReportPath, ixtavikReportCopyPath);
                                }
                            }
                        }
                        finally
                        {
                            RemoteSlaveObject.RemoveJob(item.JobId, true);
                            CommonLogic.Instance.ReleaseUsedLicenses(jco.JobId);
                        }
                    }
                }
            }
        }

        /*
         * used only in HandleJobStatus().
         * Called only when Containerpath and Container name are not correctly found in
         * report with FileNotFoundMsg
         */
        private bool IsFileNotFoundMessagePresent(string[] jobReport)
        {
            // Scans key=value lines for an ErrorMessages entry whose value equals the exact quoted
            // text, quotes and trailing comma included; the first match stops the scan. Null
            // input, or no such line, returns false.
            bool returnVal = false;
            if (jobReport != null)
            {
                string[] arrDetails;
                foreach (string str in jobReport)
                {
                    if (returnVal)
                        break;
                    arrDetails = str.Split('=');
                    switch (arrDetails[0])
                    {
                        case "ErrorMessages":
                            if ("\"CMediaInfo::FirstPass() failed to open container\",".Equals(arrDetails[1]))
                            {
                                returnVal = true;
                            }
                            break;
                    }
                }
            }
            return returnVal;
        }

        /*
         * move a decision engine report from processed folder to complete folder
         */
        public static void MoveJobDecisionEngine(ref DataContracts.JobContract jco)
        {
            // curr refers to the same object as jco, so the timestamp and status edits below are
            // seen by the caller.
            DataContracts.JobContract curr = jco;

            try
            {
                string fullFileName = curr.ContainerPath + curr.ContainerName;
                string destinationContainer = curr.ContainerMoveDestination;
            }
            catch
            { }

            // Both LastModified and ProcessEnd take the local clock at the time of the call.
            curr.LastModified = DateTime.Now;
            curr.ProcessEnd = DateTime.Now;
            curr.JobStatusId = (int)JobStatus.CompleteWithWarnings;

            DataContracts.QueueJobContract qjco;
            // The queue contract lookup and its status edit sit in a try whose failures are
            // ignored; the job update and queue deletion below run either way.
            try
            {
                qjco = JobQueueProcess.Instance.GetQueueJobContract(curr.JobId);
                qjco.JobStatusId = (int)JobStatus.CompleteWithWarnings;
            }
            catch (Exception)
            {
            }

            string jobUpdateMsg = string.Empty;

            // The database row is updated before the queue entry is deleted; an exception from
            // either call propagates to the caller.
            JobLogic.Instance.UpdateJob(curr, ref jobUpdateMsg);
            JobQueueProcess.Instance.DeleteJobInQueue(curr.JobId);
        }

        private bool SaveIBIData(string job_folder, string media_name, long media_size)
        {
            // Returns true when index_data.ibi is absent, so a missing file is not a failure;
            // false only for an empty file or an error while reading or storing. The file is read
            // as ASCII and stored keyed by media name and size.
            bool res= true;
            string fname = Path.Combine(job_folder, "index_data.ibi");
            if (File.Exists(fname))
            {
                try
                {
                    string ibi_data= File.ReadAllText(fname, System.Text.Encoding.ASCII);
                    if (string.IsNullOrEmpty(ibi_data))
                    {
                        return false;
                    }
                    CommonLogic.Instance.SaveIBIData(media_name, media_size, ibi_data);
                }
                catch (Exception e_ibi)
                {
                    EventLogger.WriteToEventLog("SaveIBIData error:> " + e_ibi.Message, "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                    return false;
                }
            }
            return res;
        }

        private bool SaveQualityErrorData(string job_folder, string media_name, long media_size)
        {
            // Needs both quality_errors.bin and quality_errors_index.bin; if either is missing the
            // method returns true and stores nothing. Empty contents return false after an
            // information log, and read or store errors return false after an error log.
            bool res = true;
            string data_bin = Path.Combine(job_folder, "quality_errors.bin");
            string index_bin = Path.Combine(job_folder, "quality_errors_index.bin");
            if (File.Exists(data_bin) && File.Exists(index_bin))
            {
                try
                {
                    byte[] data = File.ReadAllBytes(data_bin);
                    byte[] index = File.ReadAllBytes(index_bin);
                    if (data == null || data.Length == 0 || index == null || index.Length==0)
                    {
                        EventLogger.WriteToEventLog("QualityErrorData is empty", "Slave Verification Service", EventLogEntryType.Information,  Resource.EventViewerFolder);
                        return false;
                    }
                    CommonLogic.Instance.SaveQualityErrorData(media_name, media_size, data, index);
                }
                catch (Exception e)
                {
                    EventLogger.WriteToEventLog("SaveQualityErrorData error:> " + e.Message, "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                    return false;
                }
            }
            return res;
        }

        private void BackgroundFileDelete(object dfiles)
        {
            // The object parameter matches the WaitCallback and ParameterizedThreadStart
            // signatures; a null argument returns at once, and anything other than a List<string>
            // makes the cast throw.
            if (dfiles == null) return;
            List<string> deleteFiles = (List<string>)dfiles;
            while (deleteFiles.Count > 0)
            {
                try
                {
                    foreach (string file in deleteFiles)
                    {
                        try
                        {
                            FileInfo targetFile = new FileInfo(file);

                            if (targetFile.Exists)
                            {
                                targetFile.Delete();
                                deleteFiles.Remove(file);
                            }
                        }
                        catch { }
                    }
                }
                catch { }
            }
        }

        private void GenerateGraph(string reportFolder, string JobId)
        {
            // Graph output is built in <reportFolder>\<JobId>. IsGraphNeeded decides whether to
            // run and, through its ref flags, whether the raw TekMOS and PVQ XML dumps are removed
            // afterwards.
            string reportFolderPath = Path.Combine(reportFolder, JobId);

            bool deleteTekMOSXml = false;
            bool deletePVQXml = false;

            if (IsGraphNeeded(reportFolderPath, ref deleteTekMOSXml, ref deletePVQXml))
            {
                Dictionary<string, string> qceventLocation = new Dictionary<string, string>();
                bool qceventLocationInfo = false;
                // Only the exact string "True" for QCELIFrameTimecodeRelToStartTimeCode turns the
                // flag on; "true" or a missing key leaves it false, and the flag is handed to
                // GraphGenerator.
                if (CommonLogic.Instance.GetQCEventLocationInfo(out qceventLocation))
                {
                    qceventLocationInfo = qceventLocation.GetValueFromKey("QCELIFrameTimecodeRelToStartTimeCode") == "True" ? true : false;
                }
                EventLogger.WriteToEventLog("Start creating graph for jobid: " + JobId + " - " + DateTime.Now.ToString("dd-MM-yyyy  HH:MM:ss"), "Slave Service", EventLogEntryType.Information,  Resource.EventViewerFolder);

                GraphGenerator graphObj = new GraphGenerator(reportFolderPath, qceventLocationInfo);
                graphObj.CreateGraph();
                EventLogger.WriteToEventLog("End creating graph for jobid: " + JobId + " - " + DateTime.Now.ToString("dd-MM-yyyy  HH:MM:ss"), "Slave Service", EventLogEntryType.Information,  Resource.EventViewerFolder);

                // The TekMOS and PVQ dumps are removed only when IsGraphNeeded set their flags;
                // the distortion map, luma/RGB histogram and HDR graph XMLs are deleted after
                // every graph run.
                if (deleteTekMOSXml || deletePVQXml)
                {
                    graphObj.DeleteAllXmlFiles(deleteTekMOSXml, deletePVQXml);
                }

                graphObj.DeleteDistortionMap();
                graphObj.DeleteLumaRGBHistogramXml();
                graphObj.DeleteHDRGraphXml();
                graphObj.DeleteHDRAreaGraphXml();
                graphObj.DeleteHDRLimitGraphXml();
            }
        }

        private bool IsGraphNeeded(string filePath,  ref bool deleteTekMOSXml, ref bool deletePVQXml)
        {
            // Checks three sources in order and stops at the first that turns status true:
            // branch.QCTests.xml test setups, branch.DefaultConditions.xml HDR graph options, then
            // histogram files for video streams listed in Report.xml. A file that fails to load is
            // logged as a warning and the next source is tried.
            bool status = false;

            string branchQCTestXML = Path.Combine(filePath, "branch.QCTests.xml");

            try
            {
                System.Xml.XmlDocument inputDoc = new XmlDocument();
                inputDoc.Load(branchQCTestXML);

                //Only create graph if one of the following is found in the xml
                System.Xml.XmlNode inputEsamTest = inputDoc.SelectSingleNode("/Template/Test/Setup[@id='4024']");
                System.Xml.XmlNode tekMosTest = inputDoc.SelectSingleNode("/Template/Test/Setup[@id='4025']");
                System.Xml.XmlNode inputPVQTest = inputDoc.SelectSingleNode("/Template/Test/Setup[@id='4026']");
                System.Xml.XmlNode hdrTest = inputDoc.SelectSingleNode("/Template/Test/Setup[@id='4028']");
                System.Xml.XmlNode iconTest = inputDoc.SelectSingleNode("/Template/Test/Setup[@id='4029']");
                // Setup ids are matched as exact id attribute strings. 4024 and 4025 come first
                // and are the only ones that also set the dump-deletion flags; 4026, 4028 and 4029
                // only set status.
                if (inputEsamTest != null || tekMosTest != null)
                {
                    status = true;

                    if (inputEsamTest != null)
                    {
                        deletePVQXml = true;
                        // With 4024 present the PVQ XML is deleted unless DumpPVQData equals
                        // "true" ignoring case; a missing attribute leaves deletePVQXml true.
                        XmlAttribute attribute = inputEsamTest.Attributes["DumpPVQData"];
                        if (attribute != null)
                        {
                            if (bool.TrueString.Equals(attribute.Value, StringComparison.OrdinalIgnoreCase))
                            {
                                deletePVQXml = false;
                            }
                            else
                            {
                                deletePVQXml = true;
                            }
                        }
                    }

                    if (tekMosTest != null)
                    {
                        deleteTekMOSXml = true;
                        // Same rule for 4025: the TekMOS XML is deleted unless DumpTekMOSData
                        // equals "true" ignoring case.
                        XmlAttribute attribute = tekMosTest.Attributes["DumpTekMOSData"];
                        if (attribute != null)
                        {
                            if (bool.TrueString.Equals(attribute.Value, StringComparison.OrdinalIgnoreCase))
                            {
                                deleteTekMOSXml = false;
                            }
                            else
                            {
                                deleteTekMOSXml = true;
                            }
                        }
                    }
                }
                else if (inputPVQTest != null)
                {
                    status = true;
                }
                else if (hdrTest != null)
                {
                    status = true;
                }
                else if (iconTest != null)
                {
                    status = true;
                }
            }
            catch(Exception e)
            {
                EventLogger.WriteToEventLog("Failed to load branch.QCTests.xml file for xml creation for graph " +e.Message, "Slave Service", EventLogEntryType.Warning,  Resource.EventViewerFolder);
            }

            // Reached only when no listed test setup was found; either HDR graph option set to
            // "Yes" (any case) in the default conditions turns graph creation on.
            if(!status)
            {
                try
                {
                    XmlDocument inputDoc = new XmlDocument();
                    string branchDefaultXML = Path.Combine(filePath, "branch.DefaultConditions.xml");
                    inputDoc.Load(branchDefaultXML);

                    //Only create graph if one of the following is found in the xml
                    XmlNode inputHdrAreaIncludeGraph = inputDoc.SelectSingleNode("/Template/Default/TemplateIncludeHDRAreaGraph");
                    if (inputHdrAreaIncludeGraph != null)
                    {
                        string includeGraph = inputHdrAreaIncludeGraph.InnerText;
                        if ("Yes".Equals(includeGraph, StringComparison.OrdinalIgnoreCase))
                        {
                            status = true;
                        }
                    }

                    if (!status)
                    {
                        XmlNode inputHdrLimitIncludeGraph = inputDoc.SelectSingleNode("/Template/Default/TemplateIncludeHDRLimitGraph");
                        if (inputHdrLimitIncludeGraph != null)
                        {
                            string includeGraph = inputHdrLimitIncludeGraph.InnerText;
                            if ("Yes".Equals(includeGraph, StringComparison.OrdinalIgnoreCase))
                            {
                                status = true;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    EventLogger.WriteToEventLog("Failed to load branch.DefaultConditions.xml file for xml creation for graph " + e.Message, "Slave Service", EventLogEntryType.Warning,  Resource.EventViewerFolder);
                }
            }

            // Last check: any of the four histogram files for any video stream makes a graph
            // necessary, and the first hit stops the loop.
            if (!status)
            {
                try
                {
                    string LumaHistogramGraphFileNameFormat = "Luma_HistogramGraphData_"; 
                    string RedHistogramGraphFileNameFormat = "Red_HistogramGraphData_";
                    string GreenHistogramGraphFileNameFormat = "Green_HistogramGraphData_";
                    string BlueHistogramGraphFileNameFormat = "Blue_HistogramGraphData_";
                    string GraphFileExtension = ".xml";
                    
                    XmlDocument doc = new XmlDocument();
                    string reportXmlPath = Path.Combine(filePath, "Report.xml");
                    doc.Load(reportXmlPath);

                    XmlNodeList ndStreams = doc.SelectNodes("/AuroraReport/Streams/StreamInfo[@StreamType='Video']");

                    if (ndStreams != null && ndStreams.Count > 0)
                    {
                        foreach (XmlNode node in ndStreams)
                        {
                            // A StreamInfo without StreamCode makes Attributes["StreamCode"] null
                            // and .Value throws; the catch logs a warning and status stays false.
                            string streamCode = node.Attributes["StreamCode"].Value;
                            if (streamCode != null)
                            {
                                // File names are prefix + StreamCode + ".xml"; for example
                                // StreamCode V1 gives Luma_HistogramGraphData_V1.xml in the job
                                // folder, with Red_, Green_ and Blue_ variants checked alongside.
                                string xmlFileName = LumaHistogramGraphFileNameFormat + streamCode + GraphFileExtension;
                                string xmlFileNameForUhdr = Path.Combine(filePath, xmlFileName);

                                string redFileName = RedHistogramGraphFileNameFormat + streamCode + GraphFileExtension;
                                string redFile = Path.Combine(filePath, redFileName);

                                string greenFileName = GreenHistogramGraphFileNameFormat + streamCode + GraphFileExtension;
                                string greenFile = Path.Combine(filePath, greenFileName);

                                string blueFileName = BlueHistogramGraphFileNameFormat + streamCode + GraphFileExtension;
                                string blueFile = Path.Combine(filePath, blueFileName);

                                if (File.Exists(xmlFileNameForUhdr) || File.Exists(redFile) || File.Exists(greenFile) || File.Exists(blueFile))
                                {
                                    status = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    EventLogger.WriteToEventLog("Failed to load Report.xml file for lumahistogram graph creation" + e.Message, "Slave Service", EventLogEntryType.Warning, Resource.EventViewerFolder);
                }
            }

            return status;
        }

        private void SaveCompleteReport(string filePath, int jobStatusID, string jobId)
        {
            // Receives the slave job folder, the numeric status and the job id. The slave's copy
            // of the report into the master's UNC report folder decides the flow: on success every
            // post-processing step runs, on an invalid-report answer MaxTryCount is set to 100,
            // and in every case the finally releases licences and frees the job's processors.
            string reportPath = "";
            try
            {
                EventLogger.WriteToEventLog("JobId " + jobId + ": Save complete report called on master",
                    "Master Controller Business", EventLogEntryType.Information, Resource.EventViewerFolder);

                bool success = true;
                reportPath = ConfigurationSettings.AppSettings["ReportPath"]; //e.g. D:\Public\ReportDir\
                string auroraReportsFolder = CommonLogic.Instance.GetAuroraReportFolderPath();
                string newReportFolderPath = null;

                EventLogger.WriteToEventLog("Aurora report folder path used is " + reportPath,
                    "Master Controller Business", EventLogEntryType.Information, Resource.EventViewerFolder);

                // reportFolder keeps the raw configured path, and graph, flag and PDF steps
                // combine it with jobId; reportPath becomes the UNC <path>\<jobId> folder the
                // slave copies into. For example a configured D:\Public\ReportDir\ with job 42
                // gives the UNC form of that path plus \42.
                string reportFolder = reportPath;
                string uncReportPath = CommonLogic.Instance.GetUNCPath(reportPath);
                reportPath = System.IO.Path.Combine(uncReportPath, jobId);

                bool reportXmlInValid = false;
                // The slave copies its job folder at filePath into reportPath. A false result with
                // reportXmlInValid true takes the else-if branch at the end; a false result
                // otherwise leaves only the finally to run.
                success = RemoteSlaveObject.SaveCompleteReport(filePath, reportPath, ref reportXmlInValid);

                string sourceServerIp = RemoteSlaveObject.SlaveIP;

                EventLogger.WriteToEventLog("JobId " + jobId + ": Save complete report status on master is " + success.ToString() + ". Report XML InValid is " + reportXmlInValid,
                    "Master Controller Business", EventLogEntryType.Information,  Resource.EventViewerFolder);

                // Built by plain concatenation, so reportPath must not end with a separator;
                // Path.Combine at the line above guarantees that for the job id part.
                string xmlPath = reportPath + "\\Report.xml";

                // Get and Populate Job Information in Report
                if (success)
                {
                    // Stored in the static shared by all slaves.
                    LastJobCompleted = long.Parse(jobId);
                    DataContracts.JobContract jco = JobLogic.Instance.GetJobInfo(Convert.ToInt64(jobId));
                    // The status is set only on this in-memory copy, where
                    // GetFinalFileMoveLocation reads it; UpdateProcessorStatus later writes to the
                    // database the status it reads from the brief report.
                    jco.JobStatusId = jobStatusID;
                    // The job record's ReportFolder wins and the UNC report root is the fallback.
                    // It decides below where the report folder is copied and is the folder
                    // recorded by UpdateProcessorStatus.
                    string refinedReportPath = jco.ReportFolder ?? uncReportPath;

                    XmlDocument document = new XmlDocument();
                    if (success)
                    {
                        //cleans the Intermediate Folder ( includes clean and update job IBI and Script Output)
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            IReportModification reportModificationObj = ReportModification.GetInstance();
                            reportModificationObj.cleanReportImages(filePath);

                            // Report files are pulled from the slave folder into reportPath before
                            // any step below reads or edits them there.
                            Data.CommonUtility.copyReportFilesFromSlave(reportPath, filePath, RemoteSlaveObject);

                            if (CommonLogic.Instance.GetIxtavikReportEnabledStatus())
                            {
                                string cefiyReportPath = Path.Combine(reportPath, "IxtavikReport");
                                string ixtavikReportCopyPath = CommonLogic.Instance.GetIxtavikReportFolderPath();

                                if (!string.IsNullOrEmpty(ixtavikReportCopyPath))
                                {
                                    CommonLogic.Instance.CopyIxtavikReportFolder(cefiyReportPath, ixtavikReportCopyPath);
                                }
                            }

                            // For smart-template jobs the template named in Report.xml's JobInfo
                            // is looked up; when it exists with default XML, its pass and fail
                            // move locations replace the job's and ProfileTemplateId becomes its
                            // id, which later selects the template-specific e-mail list.
                            if (jco.HasSmartTemplate)
                            {
                                string templateName = GetUsedTemplateName(xmlPath);
                                if (templateName != null)
                                {
                                    ProfileTemplateContract templateObj = ProfileWorker.TemplateLogic.Instance.GetTemplateByName(templateName);
                                    if (templateObj != null && templateObj.ProfileDefault != null)
                                    {
                                        string templateXML = templateObj.ProfileDefault.Xml;
                                        if (templateXML != null)
                                        {
                                            UpdatePassFailLocation(templateXML, ref jco);
                                        }
                                        jco.ProfileTemplateId = templateObj.Id;
                                    }
                                }
                            }

                            //notify mediator. 
                            JobEventMediator.GetInstance().OnReportCreated(this, jobId);

                            //handles Move container for template and Move container for decision engine
                            try
                            {
                                // Move destinations are written into report.xml before it is
                                // loaded into document; a failure is logged and the remaining
                                // steps continue.
                                reportModificationObj.AddTemplateMoveLocations(Path.Combine(reportPath, "report.xml"),
                                   jco.JobTemplateContract.PassMoveContainerLocation, jco.JobTemplateContract.FailMoveContainerLocation, GetFinalFileMoveLocation(jco));
                                reportModificationObj.AddDecisionEngineMoveInformation(Path.Combine(reportPath, "report.xml"),
                                    jco.ContainerMoveDestination, jco.ContainerMoveReason);
                            }
                            catch(Exception ex)
                            {
                                // Don't want to change the current flow.
                                EventLogger.WriteToEventLog("Exception in adding template move locations to report.xml file - " + ex.Message,
                                "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                            }

                            // Loaded after the move information is added, so the aborted-reason
                            // check and the e-mail summary read the updated file.
                            document.Load(xmlPath);

                            // A missing branch.QCTests-Out.xml throws and skips every later step
                            // up to the outer catch; the finally still releases licences and frees
                            // processors.
                            if (jco.IsGenerateTemplate)
                            {
                                string genTempl = reportPath + "\\branch.QCTests-Out.xml";
                                if (!File.Exists(genTempl))
                                {
                                    throw new Exception("User check to generate report template, but file " + genTempl + " does not exists");
                                }

                                // The generated template is cleaned up before saving: its Streams
                                // element is removed, listed test setups are dropped and several
                                // attribute values are normalised.
                                XmlDocument outDoc = FixOutPutGeneratedProfile(genTempl);
                                int profileId = 0;
                                string validateMsg = "";
                                // Saved as a new profile (id 0) named after the Template element's
                                // name attribute; the profileId and validateMsg outputs are not
                                // checked here.
                                ProfileProcess.Instance.SaveProfile(0, outDoc.SelectSingleNode("//Template").Attributes["name"].Value, true, 1, outDoc.OuterXml, ref profileId, ref validateMsg);

                                bool temp = JobProcess.Instance.UpdateGenOutJobAndDeleteTemplate(jco.JobId);
                            }

                            // Execute Script Option
                            try
                            {
                                // result[0] equal to "Yes" in any case runs the script, result[1]
                                // is ExecuteScript's first argument and result[2] is appended to
                                // the argument string. Any exception, including a result array
                                // that is too short, is swallowed.
                                string[] result = CommonLogic.Instance.readExecuteScritpDetailsFromXml(reportPath, jco.JobId);
                                Boolean executeScript = "Yes".Equals(result[0], StringComparison.OrdinalIgnoreCase);
                                if (executeScript)
                                {
                                    string scriptFileUnCPath = jco.UnFormattedContainerPath;
                                    string scriptFileName = jco.ContainerName;
                                    string scriptFileFullPath = scriptFileUnCPath;
                                    if(!PathExtensions.IsPresignedUrl(scriptFileUnCPath))
                                    {
                                       scriptFileFullPath = Path.Combine(scriptFileUnCPath, scriptFileName);
                                    }
                                    // Both paths are quoted; for example \\srv\media\clip.mov and
                                    // \\srv\reports\42 with extra "-x" give "\\srv\media\clip.mov"
                                    // "\\srv\reports\42" -x.
                                    string parameters = "\"" + scriptFileFullPath + "\" \"" + reportPath + "\" " + result[2];
                                    CommonLogic.Instance.ExecuteScript(result[1], parameters, reportPath + "\\Script_Output.log", jco.JobId);
                                }
                            }
                            catch (Exception)
                            { }

                            // Both use reportFolder + jobId and read report.xml after the move
                            // information was added.
                            GenerateGraph(reportFolder, jobId);
                            GenerateFlagFile(reportFolder, jobId);

                            //create pdf.After creation of pdf folder automatically save in job list
                            string pdfNameFormat = CommonLogic.Instance.GetPdfFileNameFormat();
                            string pdfFileName = CommonLogic.Instance.GetWellFormedPDFFileName(jco.JobId.ToString(), jco.ContainerName, Resource.Product, pdfNameFormat, false, uncReportPath);
                            string pdfFileNameFormatWithExt = pdfFileName + pdfExt;
                            // The name gets a leading separator, for example "\42_clip.pdf";
                            // GeneratePDFDocument drops exactly one leading character, so this
                            // prefix is required.
                            string pdfReportFolderPath = PathExtensions.GetDirectorySeparatorForPath(reportFolder) + pdfFileNameFormatWithExt;

                            bool isCustomReportEnabled = CommonLogic.Instance.GetCustomReportsEnabledStatus();
                            // Custom reporting writes branding into the report header before
                            // producing the PDF; otherwise the plain PDF is generated.
                            if (isCustomReportEnabled)
                            {
                                CustomizeReportWithCustomerInfo(reportFolder, jobId, pdfReportFolderPath);
                            }
                            else
                            {
                                GeneratePDFReport(reportFolder, jobId, pdfReportFolderPath);
                            }

                            CopyPDFReportToUserConfiguredPath(reportFolder, jobId, pdfReportFolderPath);

                            string pseReportFolderPath = Path.Combine(reportFolder, jobId + "\\");
                            Boolean isHardingFPAEnable = false;
                            bool insufficientHardingFPA = (CommonLogic.Instance.HardingFPAUnitsCount > 0) ? true : false;
                            bool insufficientHardingFPA4K = (CommonLogic.Instance.HardingFPA4KUnitsCount > 0) ? true : false;
                            // The PSE certificate is built only when the QC branch has one of the
                            // listed test ids, either of the two unit counts is above zero, the
                            // certificate option is enabled and the job used one of the two unit
                            // types.
                            isHardingFPAEnable = isHardingFPATestEnabled(pseReportFolderPath);

                            bool pseCertificateEnabled = CommonLogic.Instance.GetPseCertificateEnabledStatus();
                            if (isHardingFPAEnable)
                            {
                                if (insufficientHardingFPA || insufficientHardingFPA4K)
                                {
                                    if (pseCertificateEnabled)
                                    {
                                        long jobIdValue = Convert.ToInt64(jobId);
                                        bool isHardingFPAJob = CommonLogic.Instance.IsJobUsesHardingFPA(jobIdValue);
                                        bool isHardingFPA4KJob = CommonLogic.Instance.IsJobUsesHardingFPA4K(jobIdValue);
                                        if (isHardingFPAJob || isHardingFPA4KJob)
                                        {
                                            string reportHostName = getHostName(HostName, RemoteSlaveObject.MasterIpAddress);
                                            string psePdfFileNameFormat = CommonLogic.Instance.GetPseCertificatePdfFileNameFormat();
                                            string psePdfFileName = CommonLogic.Instance.GetWellFormedPDFFileName(jobId, jco.ContainerName, String.Empty, psePdfFileNameFormat, true, uncReportPath);
                                            // The "/" prefix is there for GeneratePSEPDFDocument's
                                            // Substring(1) to drop.
                                            string psePdfFileNameFormatWithExt = "/" + psePdfFileName + pdfExt;

                                            if (isCustomReportEnabled)
                                            {
                                                try
                                                {
                                                    // The custom logo is decoded into the job's Common
                                                    // folder for the PSE generator to pick up; failures
                                                    // are logged and the certificate is still generated.
                                                    string reportCustomLogoBase64 = CommonLogic.Instance.GetReportCustomLogoBase64String();
                                                    string pseReportPath = PathExtensions.CombinePath(reportFolder, jobId);
                                                    string imageFileName = PathExtensions.CombinePath(pseReportPath, "Common\\Obratia-Logo.PNG");
                                                    FileExtensions.FromBase64ToImage(reportCustomLogoBase64, imageFileName);
                                                }
                                                catch (Exception ex)
                                                {
                                                    EventLogger.WriteToEventLog("Error while getting custom logo for pse report - " + ex.ToString(),
                                                    "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                                }
                                            }

                                            PDFStatus status = GeneratePSEPDFReport(reportFolder, jobId, psePdfFileNameFormatWithExt, reportHostName, isCustomReportEnabled);
                                            if (status == PDFStatus.OK)
                                            {
                                                string pseCertificatePath = CommonLogic.Instance.GetPseCertificateFolderPath();
                                                if (!string.IsNullOrEmpty(pseCertificatePath))
                                                {
                                                    string filename = psePdfFileName + pdfExt;
                                                    // The certificate is copied from the UNC job folder
                                                    // reportPath to the configured certificate folder
                                                    // only when generation returned OK.
                                                    CopyPsePDFReportToUserConfiguredPath(reportPath, pseCertificatePath, filename);
                                                }
                                            }
                                            else
                                            {
                                                EventLogger.WriteToEventLog("Error while creating pse report - " + status.ToString(),
                                                "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                            }
                                        }
                                    }
                                }
                            }

                            //copy the folder of current drive to report folder defined by the user.
                            if (refinedReportPath.Equals(auroraReportsFolder))
                            {
                                // HTTP targets are built as <folder><separator><jobId>; file
                                // targets go through GetUNCPath and Path.Combine. The copy is
                                // skipped when the target equals reportPath, and
                                // newReportFolderPath is set only on a successful copy.
                                string targetFolder = null;
                                if (PathExtensions.IsHttp(auroraReportsFolder))
                                {
                                    targetFolder = auroraReportsFolder + PathExtensions.GetDirectorySeparatorForPath(auroraReportsFolder) + jobId;
                                }
                                else
                                {
                                    targetFolder = CommonLogic.Instance.GetUNCPath(auroraReportsFolder);
                                    targetFolder = System.IO.Path.Combine(targetFolder, jobId);
                                }
                                if (!reportPath.Equals(targetFolder))
                                {
                                    bool copyResult = CommonLogic.Instance.CopyReportFolder(reportPath, targetFolder);
                                    if (copyResult)
                                    {
                                        newReportFolderPath = targetFolder;
                                    }
                                }
                            }
                            else
                            {
                                // Other destinations are <refinedReportPath><separator><jobId>,
                                // with the folder created first for non-HTTP targets.
                                string refinedReportPathvar2 = refinedReportPath + PathExtensions.GetDirectorySeparatorForPath(refinedReportPath) + jobId;
                                if (!PathExtensions.IsHttp(refinedReportPathvar2) && !LongPathDirectory.Exists(refinedReportPathvar2))
                                {
                                    LongPathDirectory.Create(refinedReportPathvar2);
                                }
                                if (!reportPath.Equals(refinedReportPathvar2))
                                {
                                    bool copyResult = CommonLogic.Instance.CopyReportFolder(reportPath, refinedReportPathvar2);
                                    if (copyResult)
                                    {
                                        newReportFolderPath = refinedReportPathvar2;
                                    }
                                }
                            }
                        }

                        Convert.ToInt64(jobId);
                        string fileUnCPath = jco.UnFormattedContainerPath;
                        string fileName = jco.ContainerName;
                        string fileFullPath = fileUnCPath;
                        // A presigned URL already names the file and is used as is; other paths
                        // get the container name appended.
                        if(!PathExtensions.IsPresignedUrl(fileUnCPath))
                        {
                            fileFullPath = Path.Combine(fileUnCPath, fileName);
                        }
                        string oldFileFullPath = fileFullPath;
                        // For fixing the issue: IBI data not captured
                        if (fileUnCPath.StartsWith("ftp://") && JobLogic.Instance.IsFileNeedsCredentials(fileUnCPath))
                        {
                            // The hash record is keyed by the credential-bearing form for FTP and
                            // HTTP sources that need credentials.
                            oldFileFullPath = JobLogic.Instance.GetPathWithCredentials(fileUnCPath);
                        }
                        if (PathExtensions.IsHttp(fileUnCPath) && JobLogic.Instance.IsFileNeedsCredentials(fileUnCPath))
                        {
                            oldFileFullPath = JobLogic.Instance.GetS3PathWithCredential(fileUnCPath);
                        }

                        JobLogic.Instance.UpdateHotFolderItemHashCode(jco.JobId, oldFileFullPath);

                        // Writes the slave's brief-report status, counts and times to the job
                        // record, then runs quarantine, queue removal, alerts and optional copies.
                        UpdateProcessorStatus(jobId, refinedReportPath);
                        // The slave folder and registry entry are removed only after the copy and
                        // database update have succeeded; an exception before this point leaves
                        // them on the slave.
                        RemoteSlaveObject.DeleteReportFolder(filePath);
                        RemoteSlaveObject.DeleteFromRegistry(jobId);


                        // The e-mail uses reportPath, which still holds the report and PDF at this
                        // point; source files there are deleted only further down.
                        SendEmail(jco, reportPath, document);
                    }

                    //Insert media_ibi data
                    string container_path = Path.Combine(jco.ContainerPath, jco.ContainerName);
                    long media_size = 0;
                    
                    // IBI data is stored only when the container resolves to an existing file
                    // through File.Exists; URL-based containers skip it.
                    if (File.Exists(container_path))
                    {
                        FileInfo lfi = new FileInfo(container_path);
                        media_size = lfi.Length;
                        if (!SaveIBIData(reportPath, jco.ContainerName, media_size))
                        {
                            EventLogger.WriteToEventLog("SaveIBIData return false", "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                        }
                    }
                    string container_path_qe = Path.Combine(jco.ContainerPath, jco.ContainerName);
                    long media_size_qe = 0;
                    
                    // Quality error data follows the same existence rule; its boolean result is
                    // not checked.
                    if (File.Exists(container_path_qe))
                    {
                        FileInfo lfi = new FileInfo(container_path_qe);
                        media_size_qe = lfi.Length;
                        SaveQualityErrorData(reportPath, jco.ContainerName, media_size_qe);
                    }

                    //log error if aborted reason
                    XmlNode abortedReasonNode = document.SelectSingleNode("//AbortedReason");
                    if (abortedReasonNode != null)
                    {
                        // An AbortedReason node without a Msg attribute throws here and jumps to
                        // the outer catch, skipping the hot-folder and move steps.
                        string reasonMessage = abortedReasonNode.Attributes["Msg"].Value;
                        if (reasonMessage != null)
                        {
                            EventLogger.WriteToEventLog("JobID " + jobId + ":" + reasonMessage,
                                "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                        }
                    }

                    //handle hotfolder container move
                    long currentJobId = Convert.ToInt64(jobId);
                    // The job is re-read from the database only to test xJCF. xJCF jobs take the
                    // hot-folder path; otherwise a container move runs when any pass, fail or
                    // decision-engine location is set.
                    DataContracts.JobContract jobContract = JobLogic.Instance.GetJobInfo(currentJobId);
                    if (jobContract != null && jobContract.xJCF)
                    {
                        SaveHotFolderReportAndMoveConatainer(reportPath, xmlPath, jco);
                    }
                    else if (!string.IsNullOrEmpty(jco.JobTemplateContract.PassMoveContainerLocation) ||
                        !string.IsNullOrEmpty(jco.JobTemplateContract.FailMoveContainerLocation) ||
                        !string.IsNullOrEmpty(jco.ContainerMoveDestination))
                    {
                        MoveContainerTemplateSpecifiedLocation(jco);
                    }

                    // Only when the report was copied elsewhere: files in reportPath whose copy
                    // exists at the new location are deleted, then reportPath itself if it ended
                    // up empty.
                    if (newReportFolderPath != null)
                    {
                        string srcPath = newReportFolderPath;
                        if (JobLogic.Instance.IsFileNeedsCredentials(newReportFolderPath))
                        {
                            srcPath = JobLogic.Instance.GetS3PathWithCredential(newReportFolderPath);
                        }
                        string signatureVersion = "V4";
                        string sessionTokens = "";
                        if (PathExtensions.IsHttp(newReportFolderPath))
                        {
                            string pathWithoutCred = PathExtensions.GetPathWithoutCredentials(newReportFolderPath);
                            // The first stored S3 credential entry whose bucket name appears in
                            // the path and whose endpoint starts it supplies the signature version
                            // and session tokens; otherwise "V4" and an empty token are used.
                            S3FilePathCredentialContract s3FilePath = JobLogic.Instance.GetS3FilePathCredentials().
                                Where(x => pathWithoutCred.Contains(x.BucketName) &&
                                    pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                            if (s3FilePath != null)
                            {
                                signatureVersion = s3FilePath.SignatureVersion;
                                sessionTokens = s3FilePath.SessionTokens;
                            }
                        }
                        DeleteSourceFilesIfCopied(reportPath, srcPath,
                            signatureVersion, sessionTokens);
                        DeleteFolderIfEmpty(reportPath);
                    }
                }
                else if (reportXmlInValid)
                {
                    // An invalid report XML sets MaxTryCount to 100 and saves the job; its status
                    // is not changed here.
                    LastJobCompleted = long.Parse(jobId);
                    DataContracts.JobContract jco = JobLogic.Instance.GetJobInfo(Convert.ToInt64(jobId));
                    jco.MaxTryCount =100;
                    string errMessage="";
                    JobLogic.Instance.UpdateJob(jco, ref errMessage);
                }
            }
            catch (Exception ex)
            {
                // ex.ToString already includes inner exceptions; the inner message is appended
                // once more for the event log.
                string errorMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMessage += " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(errorMessage, "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
            finally
            {
                // Runs on every path, including exceptions and an unsuccessful copy: licences are
                // released first, then SetProcessorStatus frees the processors, removes the job
                // from the slave's running list and updates the slave collection.
                CommonLogic.Instance.ReleaseUsedLicenses(long.Parse(jobId)); //release resources before removing job, just to be sure
                SetProcessorStatus(jobId);
            }
        }

        private void GenerateFlagFile(string reportFolder, string JobId)
        {
            try
            {
                // Writes switchflag.flags beside report.xml in <reportFolder>\<JobId>. An old flag
                // file is deleted first, so a run that finds no flags leaves none behind.
                string flagFileName = "switchflag.flags";
                string reportFolderPath = PathExtensions.CombinePath(reportFolder, JobId);
                string reportPath = PathExtensions.CombinePath(reportFolderPath, "report.xml");
                string flagPath = PathExtensions.CombinePath(reportFolderPath, flagFileName);

                if (File.Exists(flagPath))
                {
                    File.Delete(flagPath);
                }

                XmlDocument reportFlags = new XmlDocument();
                XmlDocument reportDoc = new XmlDocument();
                reportDoc.Load(reportPath);
                string errorType = "Error";
                string mediaFilePath = string.Empty;
                XmlNode mediaPathNode = reportDoc.SelectSingleNode("/AuroraReport/JobInfo/@Filepath");
                if (mediaPathNode != null)
                {
                    mediaFilePath = mediaPathNode.Value;
                }

                XmlNode flagsNode = InitFlagXmlDocument(reportFlags, mediaFilePath);

                bool hasFlag = false;
                // Each Im message under ComplianceCheck gives its T attribute as the flag level,
                // "Error" when missing; each of its Ranges/Range children becomes one flag.
                XmlNodeList messageNodes = reportDoc.SelectNodes("/AuroraReport/Streams/StreamInfo/ComplianceCheck/Im");
                foreach (XmlNode messageNode in messageNodes)
                {
                    errorType = "Error";
                    if (messageNode.Attributes != null && messageNode.Attributes.Count > 0)
                    {
                        XmlAttribute type = messageNode.Attributes["T"];
                        if (type != null)
                        {
                            errorType = type.Value;
                        }
                    }

                    XmlNodeList rangeNodeList = messageNode.SelectNodes("./Ranges/Range");
                    foreach (XmlNode rangeNode in rangeNodeList)
                    {
                        string message = string.Empty;
                        if (rangeNode.Attributes != null && rangeNode.Attributes.Count > 0)
                        {
                            XmlAttribute messageAttribute = rangeNode.Attributes["Message"];
                            if (messageAttribute != null)
                            {
                                message = messageAttribute.Value;
                            }
                        }
                        XmlNode startsNode = rangeNode.SelectSingleNode("./StartsAt/@Time");
                        XmlNode endsNode = rangeNode.SelectSingleNode("./EndsAt/@Time");
                        string startTime = string.Empty;
                        string endTime = string.Empty;
                        if (startsNode != null)
                        {
                            startTime = startsNode.Value;
                        }
                        if (endsNode != null)
                        {
                            endTime = endsNode.Value;
                        }

                        // AddFlagNode returns false for ranges lacking a message, start or end
                        // time; hasFlag becomes true after the first accepted range and stays
                        // true.
                        bool addFlag = AddFlagNode(reportFlags, flagsNode, message, startTime, endTime, errorType);
                        if (!hasFlag)
                        {
                            if (addFlag)
                            {
                                hasFlag = addFlag;
                            }
                        }
                    }
                }
                if (hasFlag)
                {
                    // The file is saved only when at least one flag was added; report.xml is then
                    // reloaded and FlagFilePath added to JobInfo, replacing an attribute of that
                    // name if one exists. A missing JobInfo throws and is logged.
                    reportFlags.Save(flagPath);

                    string reportUnCPath = PathExtensions.CombinePath(reportFolder, JobId);
                    string outFlagPath = PathExtensions.CombinePath(reportUnCPath, flagFileName);
                    XmlDocument updateDoc = new XmlDocument();
                    updateDoc.Load(reportPath);
                    XmlNode root = updateDoc.SelectSingleNode("/AuroraReport/JobInfo");
                    XmlAttribute attribute = updateDoc.CreateAttribute("FlagFilePath");
                    attribute.Value = outFlagPath;
                    root.Attributes.Append(attribute);
                    updateDoc.Save(reportPath);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Generate flag file failed. " + ex.ToString(),
                    "Slave Verification Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        private bool AddFlagNode(XmlDocument xmlDoc, XmlNode flagsXmlNode, string message,
            string startTime, string endTime, string errorType)
        {
            // Blank or whitespace message, start or end returns false and adds nothing; otherwise
            // a Flag element with Title, a new random UUID, StartTime, EndTime and Level is
            // appended to Flags.
            bool status = false;

            if (string.IsNullOrWhiteSpace(message) ||
                string.IsNullOrWhiteSpace(startTime) || string.IsNullOrWhiteSpace(endTime))
            {
                return status;
            }
    
            XmlNode childNode = xmlDoc.CreateElement("Flag");
            
            XmlAttribute messageTitle = xmlDoc.CreateAttribute("Title");
            messageTitle.Value = message;
            childNode.Attributes.Append(messageTitle);

            XmlAttribute messageUUID = xmlDoc.CreateAttribute("UUID");
            messageUUID.Value = Guid.NewGuid().ToString();
            childNode.Attributes.Append(messageUUID);

            XmlAttribute startTimeAttribute = xmlDoc.CreateAttribute("StartTime");
            startTimeAttribute.Value = startTime;
            childNode.Attributes.Append(startTimeAttribute);

            XmlAttribute endTimeAttribute = xmlDoc.CreateAttribute("EndTime");
            endTimeAttribute.Value = endTime;
            childNode.Attributes.Append(endTimeAttribute);

            XmlAttribute errorTypeAttribute = xmlDoc.CreateAttribute("Level");
            errorTypeAttribute.Value = errorType;
            childNode.Attributes.Append(errorTypeAttribute);

            flagsXmlNode.AppendChild(childNode);

            status = true;
            return status;
        }

        private XmlNode InitFlagXmlDocument(XmlDocument xmlDoc, string mediaFilePath)
        {
            // Builds <Switch><Media>path</Media><Flags/></Switch> in the given document and
            // returns the Flags element for AddFlagNode to fill.
            XmlNode root = xmlDoc.CreateElement("Switch");
            xmlDoc.AppendChild(root);

            XmlNode mediaPathNode = xmlDoc.CreateElement("Media");
            mediaPathNode.InnerText = mediaFilePath;

            root.AppendChild(mediaPathNode);

            XmlNode flag = xmlDoc.CreateElement("Flags");
            root.AppendChild(flag);
            return flag;
        }

        private string GetUsedTemplateName(string reportXMLPath)
        {
            // Returns null only when JobInfo is missing; a JobInfo without TemplateName gives an
            // empty string, because GetAttribute returns empty for a missing attribute.
            string templateName = null;
            XmlDocument reportDoc= new XmlDocument();
            reportDoc.Load(reportXMLPath);
            XmlElement rootNode = (XmlElement)reportDoc.SelectSingleNode("/AuroraReport/JobInfo");
            if(rootNode != null)
            {
                templateName= rootNode.GetAttribute("TemplateName");
            }
            return templateName;
        }

        private void UpdatePassFailLocation(string templateXML, ref DataContracts.JobContract jc)
        {
            XmlDocument docObj = new XmlDocument();
            docObj.LoadXml(templateXML);
            // The Default check only guards presence: the leading // in the two queries below
            // searches the whole document, not only under Default. Each location is replaced only
            // when its element exists.
            XmlElement defaultCondNode = (XmlElement)docObj.SelectSingleNode("//Default");
            if (defaultCondNode == null)
                return;

            XmlElement passNode = (XmlElement)defaultCondNode.SelectSingleNode("//TemplateTestsPassedMoveLocation");
            if (passNode != null)
            {
                jc.JobTemplateContract.PassMoveContainerLocation = passNode.InnerText;
            }

            XmlElement failNode = (XmlElement)defaultCondNode.SelectSingleNode("//TemplateTestsFailedMoveLocation");
            if (failNode != null)
            {
                jc.JobTemplateContract.FailMoveContainerLocation = failNode.InnerText;
            }
        }

        private string getHostName(string currentHostName, string masterHostName)
        {
            string hostName = currentHostName;
            if ("127.0.0.1".Equals(currentHostName, StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    hostName = masterHostName;
                    IPAddress[] adresses = Dns.GetHostAddresses(masterHostName);
                    if (adresses != null && adresses.Length > 0)
                    {
                        foreach (IPAddress ipaddress in adresses)
                        {
                            if (ipaddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                hostName = ipaddress.ToString();
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    hostName = masterHostName;
                }
            }
            return hostName;
        }

        private Boolean isHardingFPATestEnabled(string reportFolderPath)
        {
            // template.xml's Branches/QCTests file attribute names the QC branch file in the same
            // folder; that file is searched for Setup id 4003 or 7685. Any load or parse failure
            // returns false.
            Boolean isHardingFPATestEnabled = false;
            try
            {
                string branchId = null;
                //First get the branch with QC tests option from template xml file
                XmlDocument templateDoc = new XmlDocument();
                templateDoc.Load(reportFolderPath + "\\template.xml");
                XmlNode templateNodeQCTests = templateDoc.SelectSingleNode(@"/Template/Branches/QCTests");
                if (templateNodeQCTests != null)
                {
                    XmlAttribute attribute = templateNodeQCTests.Attributes["file"];
                    if (attribute != null)
                    {
                        branchId = attribute.Value;
                    }
                }

                if (branchId != null && !string.IsNullOrEmpty(branchId))
                {
                    XmlDocument qoTestsDoc = new XmlDocument();
                    qoTestsDoc.Load(reportFolderPath + "\\" + branchId);
                    if (qoTestsDoc.SelectSingleNode(@"//Setup[@id='4003']") != null)
                    {
                        isHardingFPATestEnabled = true;
                    }
                    else if (qoTestsDoc.SelectSingleNode(@"//Setup[@id='7685']") != null)
                    {
                        isHardingFPATestEnabled = true;
                    }
                }
            }
            catch
            { }
            return isHardingFPATestEnabled;
        }

        private static XmlDocument FixOutPutGeneratedProfile(string genTempl)
        {
            // Loads the generated template, removes its Streams element and applies the
            // adjustments below in order on the same document before returning it.
            System.Xml.XmlDocument tempXMLDoc = new XmlDocument();
            tempXMLDoc.Load(genTempl);

            //remove streams
            XmlNode outStreams = tempXMLDoc.SelectSingleNode("//Template/Streams");
            if (outStreams != null)
            {
                tempXMLDoc.SelectSingleNode("//Template").RemoveChild(outStreams);
            }

            RemoveUndefinedTests(ref tempXMLDoc);
            FixTest3024(ref tempXMLDoc);
            TruncToIntTestAttribute(ref tempXMLDoc, "4017", "maxBlackLinePct");
            TruncToIntTestAttribute(ref tempXMLDoc, "6003.001", "maxInstantdB");
            TruncToIntTestAttribute(ref tempXMLDoc, "3031", "superWhitePct");
            SetDefaultValueOnOverflow(ref tempXMLDoc, "6003.005", "targetLUSpread", 0, 4, "1");
            SetDefaultValueOnOverflow(ref tempXMLDoc, "6012", "audioDropoutReleaseRatio", 0, 1, "0.5");
            SetDefaultValueOnOverflow(ref tempXMLDoc, "6012", "audioDropoutAttackRatio", 0, 1, "0.5");  

            return tempXMLDoc;
        }

        private static void RemoveUndefinedTests(ref System.Xml.XmlDocument doc)
        {
            // Setups with these ids are removed by their parent Test element. Each id gets its own
            // try, so a failure on one id is logged and the rest are still processed.
            List<string> list = new List<string>() 
                        { 
                            "3017.001", 
                            "3017.002", 
                            "3017.003", 
                            "3021.001", 
                            "3021.002", 
                            "3021.003", 
                            "4001.003", 
                            "4008.001", 
                            "4008.002" 
                        };
            foreach (string item in list)
            {
                try
                {
                    var tests = doc.SelectNodes("//Test/Setup[@id='" + item + "']");
                    foreach (XmlNode test in tests)
                    {
                        // Assumes ChildNodes[1] is the root element (a declaration first) and that
                        // each Test is its direct child; otherwise RemoveChild throws and the
                        // catch logs it.
                        doc.ChildNodes[1].RemoveChild(test.ParentNode);
                    }
                }
                catch (Exception e)
                {
                    EventLogger.WriteToEventLog("Generate output template: Remove incorrect tests: " + item + " : " + e.Message,
                        "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                }
            }
        }

        private static void FixTest3024(ref System.Xml.XmlDocument doc)
        {
            try
            {
                // Only the first Setup with id 3024 is handled. Its afd text is mapped to a code,
                // with unknown text giving "Any", and moved into a new listVal child.
                var node = doc.SelectSingleNode("//Template/Test/Setup[@id='3024']");
                if (node != null && node.Attributes["afd"] != null)
                {
                    var afdAttribute = node.Attributes["afd"];
                    if (afdAttribute != null)
                    {
                        var value = afdAttribute.Value;
                        // The attribute is detached from Setup first, so the Setup keeps no afd
                        // attribute whatever the value.
                        node.Attributes.Remove(afdAttribute);
                        switch (value)
                        {
                            case "ESTI: reserved; ATSC: undefined":
                                afdAttribute.Value = "Any";
                                break;
                            case "ETSI: 16:9 active picture (top aligned)":
                                afdAttribute.Value = "2";
                                break;
                            case "ETSI: 14:9 active picture (top aligned)":
                                afdAttribute.Value = "3";
                                break;
                            case "ETSI: box > 16:9 (center)":
                                afdAttribute.Value = "4";
                                break;
                            case "Full Frame image":
                                afdAttribute.Value = "8";
                                break;
                            case "4:3 Image":
                                afdAttribute.Value = "9";
                                break;
                            case "16:9 Image":
                                afdAttribute.Value = "10";
                                break;
                            case "14:9 Pillarbox/Letterbox image":
                                afdAttribute.Value = "11";
                                break;
                            case "4:3 with shoot and protect 14:9 center":
                                afdAttribute.Value = "13";
                                break;
                            case "16:9 with shoot and protect 14:9 center":
                                afdAttribute.Value = "14";
                                break;
                            case "16:9 with shoot and protect 4:3 center":
                                afdAttribute.Value = "15";
                                break;
                            default:
                                afdAttribute.Value = "Any";
                                break;
                        }

                        // "No AFD Value Present" maps to "Any" but gets no listVal, so the setting
                        // is dropped; every other value is inserted as the first child of Setup,
                        // since InsertAfter with a null reference inserts at the beginning.
                        if (value != "No AFD Value Present")
                        {
                            var listValAttribute = doc.CreateElement("listVal");
                            listValAttribute.Attributes.Append(afdAttribute);
                            node.InsertAfter(listValAttribute, null);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Fix of wrong parameter enumeration defined in the VUControl Test_3024.cpp: " + e.Message,
                    "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
        }

        private static void TruncToIntTestAttribute(ref XmlDocument doc, string testId, string attributeName)
        {
            try
            {
                XmlNode testNode = doc.SelectSingleNode("//Template/Test/Setup[@id='" + testId + "']");
                if (testNode != null && testNode.Attributes[attributeName] != null)
                {
                    // Cuts at the first dot without rounding; for example 12.75 becomes 12 and 7
                    // stays 7.
                    testNode.Attributes[attributeName].Value = testNode.Attributes[attributeName].Value.Split('.')[0];
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Generate output template: Parse of " + attributeName + ": " + e.Message,
                        "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
        }

        private static void SetDefaultValueOnOverflow(ref XmlDocument doc, string testId, 
            string attributeName, float minValue, float maxValue, string defaultValue)
        {
            try
            {
                XmlNode testNode = doc.SelectSingleNode("//Template/Test/Setup[@id='" + testId + "']");
                if (testNode != null && testNode.Attributes[attributeName] != null)
                {
                    string tempValue = testNode.Attributes[attributeName].Value;
                    float attributeVal;
                    // Parsed with float.TryParse under the current culture. Unparsable or
                    // out-of-range values take the default; for example targetLUSpread 7 outside
                    // 0..4 becomes "1", while 2.5 stays.
                    if (!float.TryParse(tempValue, out attributeVal))
                    {
                        testNode.Attributes[attributeName].Value = defaultValue;
                    }
                    else if (!(attributeVal >= minValue && attributeVal <= maxValue))
                    {
                        testNode.Attributes[attributeName].Value = defaultValue;
                    }
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Generate output template: Parse of " + attributeName + ": " + e.Message,
                        "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
        }

        private static void MoveContainerTemplateSpecifiedLocation(DataContracts.JobContract jc)
        {
            // An empty destination from GetFinalFileMoveLocation means nothing is moved.
            string destinationFile = GetFinalFileMoveLocation(jc);

            if (!string.IsNullOrEmpty(destinationFile))
            {
                // Source is plain concatenation, so ContainerPath must end with a separator.
                string sourceFullPathName = jc.ContainerPath + jc.ContainerName;
                if (sourceFullPathName.StartsWith("ftp://") || sourceFullPathName.StartsWith("http://") || sourceFullPathName.StartsWith("https://"))
                {
                    //Split the file path which contain login and paswword
                    if (JobLogic.Instance.IsFileNeedsCredentials(sourceFullPathName))
                    {
                        // For Ftp
                        if (sourceFullPathName.StartsWith("ftp://"))
                        {
                            sourceFullPathName = JobLogic.Instance.GetPathWithCredentials(sourceFullPathName);
                        }
                        // For AWS S3
                        if (sourceFullPathName.StartsWith("http://") || sourceFullPathName.StartsWith("https://"))
                        {
                            sourceFullPathName = JobLogic.Instance.GetS3PathWithCredential(sourceFullPathName);
                        }
                    }
                }

                if (destinationFile.StartsWith("ftp://") || destinationFile.StartsWith("http://") || destinationFile.StartsWith("https://"))
                {
                    if (JobLogic.Instance.IsFileNeedsCredentials(destinationFile))
                    {
                        // For Ftp
                        if (destinationFile.StartsWith("ftp://"))
                        {
                            destinationFile = JobLogic.Instance.GetPathWithCredentials(destinationFile);
                        }
                        // For AWS S3
                        if (destinationFile.StartsWith("http://") || destinationFile.StartsWith("https://"))
                        {
                            destinationFile = JobLogic.Instance.GetS3PathWithCredential(destinationFile);
                        }
                    }
                    // URL destinations get a trailing "/" and file destinations a trailing "\"
                    // before the container name is appended; for example D:\Pass plus clip.mov
                    // gives D:\Pass\clip.mov.
                    destinationFile = destinationFile.EndsWith("/") ? destinationFile : destinationFile + "/";
                }
                else
                {
                    destinationFile = destinationFile.EndsWith("\\") ? destinationFile : destinationFile + "\\";
                }

                destinationFile += jc.ContainerName;

                // Performs the move of the container to its pass, fail or decision-engine
                // destination.
                External.HotFolderProcessor.MoveFileSafety(sourceFullPathName, destinationFile, false, false);
            }

            return;
        }

        private static string GetFinalFileMoveLocation(DataContracts.JobContract jc)
        {
            // Returns empty when the job has no template contract.
            string destinationFile = string.Empty;
            if (jc.JobTemplateContract != null)
            {
                // Pass location applies only when it is set, the job has no errors or warnings and
                // its status lies above None up to CompleteWithWarnings.
                if (!string.IsNullOrEmpty(jc.JobTemplateContract.PassMoveContainerLocation) &&
                    jc.ErrorCount <= 0 && jc.WarningCount <= 0 &&
                    jc.JobStatusId > (int)JobStatus.None && jc.JobStatusId <= (int)JobStatus.CompleteWithWarnings)
                {
                    destinationFile = jc.JobTemplateContract.PassMoveContainerLocation;
                }
                // Checked after the pass rule and overrides it: any error or warning, or a status
                // from CompleteWithErrors to AbortedTemplate, selects the fail location, even an
                // empty one.
                if (jc.ErrorCount > 0 || jc.WarningCount > 0 || 
                    (jc.JobStatusId >= (int)JobStatus.CompleteWithErrors && jc.JobStatusId <= (int)JobStatus.AbortedTemplate))
                {
                    destinationFile = jc.JobTemplateContract.FailMoveContainerLocation;
                }

                // Decision-engine jobs (TemplateId -1, no profile template) fall back to
                // ContainerMoveDestination when no template location was chosen.
                if (jc.TemplateId == -1 && jc.ProfileTemplateId == 0 && string.IsNullOrEmpty(destinationFile))
                {
                    destinationFile = jc.ContainerMoveDestination;
                }

                if (!string.IsNullOrEmpty(destinationFile))
                {
                    //Split the file path which contain login and paswword (after the master restart we are getting path with cred)
                    if (destinationFile.StartsWith("ftp://") && JobLogic.Instance.IsFileNeedsCredentials(destinationFile))
                    {
                        // FTP paths needing credentials are rewritten with them, and likewise
                        // HTTP/HTTPS through the S3 credential form.
                        destinationFile = JobLogic.Instance.GetPathWithCredentials(destinationFile);
                    }
                    if (destinationFile.StartsWith("http://") || destinationFile.StartsWith("https://"))
                    {
                        if (JobLogic.Instance.IsFileNeedsCredentials(destinationFile))
                        {
                            destinationFile = JobLogic.Instance.GetS3PathWithCredential(destinationFile);
                        }
                    }
                }
            }
            return destinationFile;
        }


        private void SendEmail(DataContracts.JobContract jc, string newReportFolderPath, XmlDocument reportXml)
        {
            // Mail goes out in two passes from one set of SMTP settings: recipients who want the
            // PDF attached, then those who don't. Nothing is sent when SMTP info is missing or the
            // user list is null or empty.
            string err = string.Empty;
            MailSender ms = new MailSender();

            List<string> toAddressList = new List<string>();
            List<string> ccAddressList = new List<string>();
            List<string> bcAddressList = new List<string>();
            string subjectFormat = string.Empty;
            string bodyFormat = string.Empty;
            string senderEmailAddress = string.Empty;
            string smtpServerAddress = string.Empty;
            byte smtpAuthentication = 0;
            string userName = string.Empty;
            string password = string.Empty;
            byte ecryption = 0;
            string emailContent = string.Empty;
            List<UserContract> listUserContract = null;
            
            List<string> listAttachment = new List<string>();
            bool isSMTPInfoFound = JobLogic.Instance.GetSMTPInfo(
                ref senderEmailAddress, ref subjectFormat, ref smtpServerAddress,
                ref smtpAuthentication, ref userName, ref password,
                ref ecryption, ref emailContent);

            if (isSMTPInfoFound)
            {
                listUserContract = UserLogic.Instance.GetAllUsers(ref err);

                if (listUserContract != null)
                {
                    if (listUserContract.Count > 0)
                    {
                        JobStatus jobStatus = JobLogic.Instance.GetJobStatus(jc.JobId);

                        // Start - Get Report Summary Information
                        XmlElement reportSummary = (XmlElement)reportXml.SelectSingleNode("//AuroraReport/SummaryReport");

                        // Requires SummaryReport with Errors and Warnings children; each child
                        // element needs Name, Id and Count attributes, and PercentOfClip is
                        // optional.
                        XmlElement errors = (XmlElement)reportSummary["Errors"];
                        int uniqueErrCount;
                        int totalErrCount;

                        // For example two error entries with Count 3 and 4 give "Errors (2 Unique,
                        // 7 Instances)".
                        GetErrorsCount(errors, out uniqueErrCount, out totalErrCount);
                        string errorsCount = uniqueErrCount.ToString();
                        bodyFormat = bodyFormat + string.Format("Errors ({0} Unique, {1} Instances)<BR>", 
                            errorsCount, totalErrCount.ToString());
                        foreach (XmlElement ie in errors.ChildNodes)
                        {
                            XmlAttribute xmlPerAttr = ie.Attributes["PercentOfClip"];
                            if (xmlPerAttr == null)
                            {
                                bodyFormat = bodyFormat + string.Format("    {0} ({1}), Count={2}<BR>",
                                    ie.Attributes["Name"].Value, ie.Attributes["Id"].Value, ie.Attributes["Count"].Value);
                            }
                            else
                            {
                                bodyFormat = bodyFormat + string.Format("    {0} ({1}), Count={2}, {3}% of clip<BR>",
                                    ie.Attributes["Name"].Value, ie.Attributes["Id"].Value, ie.Attributes["Count"].Value, xmlPerAttr.Value);
                            }
                        }

                        XmlElement warnings = (XmlElement)reportSummary["Warnings"];
                        int uniqueWarnCount;
                        int totalWarnCount;

                        GetWarningsCount(warnings, out uniqueWarnCount, out totalWarnCount);
                        string warningsCount = uniqueWarnCount.ToString();
                        bodyFormat = bodyFormat + string.Format("<BR>Warnings ({0} Unique, {1} Instances)<BR>",
                            warningsCount, totalWarnCount.ToString());
                        foreach (XmlElement ie in warnings.ChildNodes)
                        {
                            XmlAttribute xmlPerAttr = ie.Attributes["PercentOfClip"];
                            if (xmlPerAttr == null)
                            {
                                bodyFormat = bodyFormat + string.Format("    {0} ({1}), Count={2}<BR>",
                                    ie.Attributes["Name"].Value, ie.Attributes["Id"].Value, ie.Attributes["Count"].Value);
                            }
                            else
                            {
                                bodyFormat = bodyFormat + string.Format("    {0} ({1}), Count={2}, {3}% of clip<BR>",
                                    ie.Attributes["Name"].Value, ie.Attributes["Id"].Value, ie.Attributes["Count"].Value, xmlPerAttr.Value);
                            }
                        }
                        // End - Get Report Summary Information

                        string reportPath = ConfigurationSettings.AppSettings["ReportPath"];
                        string reportSharePath = PathExtensions.CombinePath(reportPath, Convert.ToString(jc.JobId));
                        string folderName = newReportFolderPath.TrimStart('\\', '/');
                        folderName = folderName.Substring(0, folderName.IndexOfAny(new[] { '\\', '/' }));
                        // The link points at the local machine name with the job id in the query
                        // string.
                        bodyFormat = bodyFormat + string.Format("<BR><a href=\"http://{0}/Aurora/ViewcompleteReport.aspx?jobId={1}\">Click here to access HTML Report.</a>",
                            System.Windows.Forms.SystemInformation.ComputerName,  jc.JobId);

                        if (string.IsNullOrWhiteSpace(emailContent))
                        {
                            // Used when no content is configured; the %…% tokens are replaced by
                            // ReplaceTokenWithValues.
                            emailContent = "Job ID %JOB_ID% (%FILE_NAME%) is complete with status %JOB_STATUS%. Total number of errors & warnings: %ERROR_WARNING_COUNT%";
                        }

                        string emailContentWithFileName = CommonLogic.Instance.ReplaceTokenWithValues(emailContent, jc.JobId.ToString(),
                            jc.ContainerName, Resource.Product, reportSharePath);

                        // Send Email With PDF Attachment
                        GetTemplateSpecificMailingList(jc.ProfileTemplateId, jobStatus, errorsCount, warningsCount,
                            toAddressList, ccAddressList, bcAddressList, true);
                        // The template list is filled first, so CreateMailingList's promotion of a
                        // cc or bcc address to To also counts the template's recipients.
                        CreateMailingList(listUserContract, jc.UserId, jobStatus, errorsCount, warningsCount, toAddressList, ccAddressList, bcAddressList, true);
                        // Lists are deduplicated after both sources have been added, so an address
                        // present in both appears once per list.
                        RemoveDuplicateEmails(ref toAddressList, ref ccAddressList, ref bcAddressList); // Removes duplicate entries in address lists
                        if (toAddressList.Count > 0)
                        {
                            string pdfNameFormat = CommonLogic.Instance.GetPdfFileNameFormat();
                            string pdfFileName = CommonLogic.Instance.GetWellFormedPDFFileName(jc.JobId.ToString(), jc.ContainerName, Resource.Product, pdfNameFormat, false, reportPath);
                            string pdfFileNameFormatWithExt = pdfFileName + pdfExt;
                            string reportPdfFilePath = PathExtensions.CombinePath(newReportFolderPath, pdfFileNameFormatWithExt);

                            // The PDF is attached only when it exists in the report folder under
                            // the same name SaveCompleteReport generated.
                            if (File.Exists(reportPdfFilePath))
                            {
                                listAttachment.Add(reportPdfFilePath);
                            }

                            try
                            {
                                ms.SendEmail(toAddressList, ccAddressList, bcAddressList /* to, cc, bc*/,
                                    subjectFormat, emailContentWithFileName, bodyFormat, senderEmailAddress, smtpServerAddress,
                                    listAttachment /*attachment*/, smtpAuthentication, userName,
                                    password, ecryption);
                            }
                            catch (Exception exp)
                            {
                                string errMsg = exp.ToString();
                                if (exp.InnerException != null)
                                {
                                    errMsg = "WITH PDF " + errMsg + " " + exp.InnerException.Message.ToString();
                                }
                                EventLogger.WriteToEventLog(errMsg, "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                            }
                        }

                        // Send Email Without PDF Attachment
                        listAttachment = new List<string>();
                        // New lists so the second pass does not reuse the first pass's recipients
                        // or attachment.
                        toAddressList = new List<string>();
                        ccAddressList = new List<string>();
                        bcAddressList = new List<string>();
                        GetTemplateSpecificMailingList(jc.ProfileTemplateId, jobStatus, errorsCount, warningsCount,
                            toAddressList, ccAddressList, bcAddressList, false);
                        CreateMailingList(listUserContract, jc.UserId, jobStatus, errorsCount, warningsCount, toAddressList, ccAddressList, bcAddressList, false);
                        RemoveDuplicateEmails(ref toAddressList, ref ccAddressList, ref bcAddressList); // Removes duplicate entries in address lists
                        if (toAddressList.Count > 0)
                        {
                            try
                            {
                                ms.SendEmail(toAddressList, ccAddressList, bcAddressList /* to, cc, bc*/,
                                    subjectFormat, emailContentWithFileName, bodyFormat, senderEmailAddress, smtpServerAddress,
                                    listAttachment, smtpAuthentication, userName,
                                    password, ecryption);
                            }
                            catch (Exception exp)
                            {
                                string errMsg = exp.ToString();
                                if (exp.InnerException != null)
                                {
                                    errMsg = "NO PDF " + errMsg + " " + exp.InnerException.Message.ToString();
                                }
                                EventLogger.WriteToEventLog(errMsg, "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                            }
                        }
                    }
                }
            }
        }

        private void GetErrorsCount(XmlElement errors, out int uniqueCount, out int instanceCount)
        {
            // Unique is the number of child elements; instances sums each Count that parses as an
            // int, skipping the rest. Every child must be an element, or the foreach cast throws.
            uniqueCount = 0;
            instanceCount = 0;
            if (errors.ChildNodes != null)
            {
                foreach (XmlElement ie in errors.ChildNodes)
                {
                    uniqueCount = uniqueCount + 1;
                    XmlAttribute xmlCntAttr = ie.Attributes["Count"];
                    if (xmlCntAttr != null)
                    {
                        string countStr = xmlCntAttr.Value;
                        int count = 0;
                        if (int.TryParse(countStr, out count))
                        {
                            instanceCount = instanceCount + count;
                        }
                    }
                }
            }
        }

        private void GetWarningsCount(XmlElement warnings, out int uniqueCount, out int instanceCount)
        {
            // Same counting as GetErrorsCount, applied to the Warnings element.
            uniqueCount = 0;
            instanceCount = 0;
            if (warnings.ChildNodes != null)
            {
                foreach (XmlElement ie in warnings.ChildNodes)
                {
                    uniqueCount = uniqueCount + 1;
                    XmlAttribute xmlCntAttr = ie.Attributes["Count"];
                    if (xmlCntAttr != null)
                    {
                        string countStr = xmlCntAttr.Value;
                        int count = 0;
                        if (int.TryParse(countStr, out count))
                        {
                            instanceCount = instanceCount + count;
                        }
                    }
                }
            }
        }

        private static void CreateMailingList(List<UserContract> usersList, long userId, JobStatus jobStatus, 
            string errorsCount, string warningsCount, List<string> toAddressList,
            List<string> ccAddressList, List<string> bcAddressList, bool WithAttachment)
        {
            Boolean isTrue;
            foreach (DataContracts.UserContract uc in usersList)
            {
                // Only the job owner's own user record qualifies, with a non-empty Email and
                // AttachPDF matching the pass.
                if (uc.Email != "" && userId == uc.Id && uc.AttachPDF == WithAttachment)
                {
                    isTrue = true;
                    // Unknown notification types fall through with isTrue still set, so the mail
                    // is sent.
                    switch (uc.NotificationType)
                    {
                        case "None":
                            isTrue = false;
                            break;
                        case "Only jobs with errors":
                            if (errorsCount == "0")
                                isTrue = false;
                            break;
                        case "Only jobs with warnings":
                            if (warningsCount == "0")
                                isTrue = false;
                            break;
                        case "Only jobs aborted by template":
                            if (jobStatus != JobStatus.AbortedTemplate)
                                isTrue = false;
                            break;
                    }

                    if (isTrue)
                    {
                        // Addresses split on , or ;. A (CC) or (BC) prefix in any case routes the
                        // rest to cc or bcc, and a bare prefix is dropped; for example "a@x;
                        // (cc)b@x" gives To a@x and Cc b@x.
                        string[] toAddresses = uc.Email.Split(new Char[] { ',', ';' });
                        foreach (string ta in toAddresses)
                        {
                            if (ta.Length > 0)
                            {
                                string emailAddr = ta.TrimStart(' ');
                                emailAddr = emailAddr.TrimEnd(' ');
                                if (emailAddr.ToUpper().StartsWith("(CC)"))
                                {
                                    if (emailAddr.Length > 4)
                                    {
                                        emailAddr = emailAddr.Substring(4);
                                        ccAddressList.Add(emailAddr);
                                    }
                                }
                                else if (emailAddr.ToUpper().StartsWith("(BC)"))
                                {
                                    if (emailAddr.Length > 4)
                                    {
                                        emailAddr = emailAddr.Substring(4);
                                        bcAddressList.Add(emailAddr);
                                    }
                                }
                                else
                                {
                                    toAddressList.Add(emailAddr);
                                }
                            }
                        }
                    }
                }
            }

            // When no To address remains, the first cc address, or else the first bcc address, is
            // moved to To.
            if (toAddressList.Count == 0)
            {
                if (ccAddressList.Count > 0 || bcAddressList.Count > 0)
                {
                    // If cc address exists use it. Otherwise use bcc address list
                    if (ccAddressList.Count > 0)
                    {
                        toAddressList.Add(ccAddressList.ElementAt(0));
                        ccAddressList.RemoveAt(0);
                    }
                    else
                    {
                        toAddressList.Add(bcAddressList.ElementAt(0));
                        bcAddressList.RemoveAt(0);
                    }
                }
            }
        }

        private void GetTemplateSpecificMailingList(int profileTemplateId, 
            JobStatus jobStatus, string errorsCount, string warningsCount,
            List<string> toAddressList, List<string> ccAddressList, List<string> bcAddressList, bool withAttachment)
        {
            // The template's default-conditions XML holds EmailOption entries; only those whose
            // attachments attribute matches this pass ('1' or '0') are read.
            ProfileTemplateContract profileTemplate = ProfileWorker.TemplateLogic.Instance.GetTemplateById(profileTemplateId);
            string profileDefaultCondXML = profileTemplate.ProfileDefault.Xml;
            int attachmentValue = withAttachment ? 1 : 0;
            XmlNodeList emailOptionList = GetEmailOptionList(profileDefaultCondXML, attachmentValue);
            if (emailOptionList != null)
            {
                if (emailOptionList.Count > 0)
                {
                    foreach (XmlNode emailNode in emailOptionList)
                    {
                        // emailTo is split and routed with the same (CC)/(BC) rules as user
                        // addresses.
                        if (IsSendEmailForStatus(emailNode, jobStatus, errorsCount, warningsCount))
                        {
                            string toAddress = emailNode.Attributes["emailTo"].Value;
                            string[] toAddresses = toAddress.Split(new Char[] { ',', ';' });
                            foreach (string ta in toAddresses)
                            {
                                if (ta.Length > 0)
                                {
                                    string emailAddr = ta.Trim(' ');
                                    if (emailAddr.ToUpper().StartsWith("(CC)"))
                                    {
                                        if (emailAddr.Length > 4)
                                        {
                                            emailAddr = emailAddr.Substring(4);
                                            ccAddressList.Add(emailAddr);
                                        }
                                    }
                                    else if (emailAddr.ToUpper().StartsWith("(BC)"))
                                    {
                                        if (emailAddr.Length > 4)
                                        {
                                            emailAddr = emailAddr.Substring(4);
                                            bcAddressList.Add(emailAddr);
                                        }
                                    }
                                    else
                                    {
                                        toAddressList.Add(emailAddr);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void RemoveDuplicateEmails(ref List<string> toAddressList, ref List<string> ccAddressList, ref List<string> bcAddressList)
        {
            // Distinct uses ordinal string equality, so A@x and a@x both stay. New lists are
            // assigned, which is why the parameters are ref.
            if (toAddressList != null && toAddressList.Count > 1)
            {
                toAddressList = toAddressList.Distinct().ToList(); //Remove duplicates
            }
            if (ccAddressList != null && ccAddressList.Count > 1)
            {
                ccAddressList = ccAddressList.Distinct().ToList(); //Remove duplicates
            }
            if (bcAddressList != null && bcAddressList.Count > 1)
            {
                bcAddressList = bcAddressList.Distinct().ToList(); //Remove duplicates
            }
        }

        private static bool IsSendEmailForStatus(XmlNode emailNode, JobStatus jobStatus, string errorsCount, string warningsCount)
        {
            // emailEvent 1 sends always, 2 only with errors, 3 only with warnings, 4 only for
            // AbortedTemplate; any other value sends nothing. For example errorsCount "3" with
            // event 2 sends.
            bool sendEmail = false;
            string sendEmailTypeXMLValue = emailNode.Attributes["emailEvent"].Value;
            switch (sendEmailTypeXMLValue)
            {
                case "1":
                    sendEmail = true;
                    break;
                case "2":
                    sendEmail = (!"0".Equals(errorsCount)) ? true : false;
                    break;
                case "3":
                    sendEmail = (!"0".Equals(warningsCount)) ? true : false;
                    break;
                case "4":
                    sendEmail = (jobStatus == JobStatus.AbortedTemplate) ? true : false;
                    break;
                default:
                    sendEmail = false;
                    break;
            }
            return sendEmail;
        }

        private static XmlNodeList GetEmailOptionList(string defaultCondXml, int attachmentValue)
        {
            XmlNodeList emailOptionList = null;
            XmlDocument docObj = new XmlDocument();
            docObj.LoadXml(defaultCondXml);
            // For example attachmentValue 1 gives //EmailOptions/EmailOption[@attachments='1'].
            string xpathFormat = "//EmailOptions/EmailOption[@attachments='{0}']";
            string xpathForEmailOptions = string.Format(xpathFormat, attachmentValue);
            emailOptionList = docObj.SelectNodes(xpathForEmailOptions);
            return emailOptionList;
        }

        private void CustomizeReportWithCustomerInfo(string reportFolder, string JobId, string pdfFileNameFormatWithExt)
        {
            try
            {
                //Read custom key/values from registry.
                string customLogo = string.Empty;
                string websiteText = string.Empty;
                string website = string.Empty;
                string mailText = string.Empty;
                string mailId = string.Empty;

                // Branding values come from configuration: logo as base64, website and mail link
                // texts and targets.
                customLogo = CommonLogic.Instance.GetReportCustomLogoBase64String();
                websiteText = CommonLogic.Instance.GetReportCustomWebsiteText();
                website = CommonLogic.Instance.GetReportCustomWebsiteLinkValue();
                mailText = CommonLogic.Instance.GetReportCustomMailText();
                mailId = CommonLogic.Instance.GetReportCustomMailValue();

                reportFolder = System.IO.Path.Combine(reportFolder, JobId + "\\");

                //Transform operation will be performed on a duplicated folder - and later transferred to original location.
                string reportWorkFolder = reportFolder;
                // A fixed %TEMP%\AuroraReport folder is used as a work copy when the report
                // folder's root differs from the temp root; for example a report on D:\ with temp
                // on C:\ uses the copy, while a report on C:\ is edited in place.
                string reportTempFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AuroraReport");
                // For the following scenario:- AuroraReportPath in System Setting is '//Cifs-Config-ip/sharename' but Jobs are coming with path like  "D:\Public\data\*.mov"
                // Genertaing pdf is taking wrong place .
                if (new DirectoryInfo(reportFolder).Root.Name.ToUpper() != new DirectoryInfo(reportTempFolder).Root.Name.ToUpper())
                {
                    if (Directory.Exists(reportTempFolder))
                        Directory.Delete(reportTempFolder, true);
                    Directory.CreateDirectory(reportTempFolder);
                    AuroraPath.CopyFolder(reportFolder, reportTempFolder);
                    reportWorkFolder = reportTempFolder + "\\";
                }

                // Header.xsl and AuroraReport.xsl live in the Common subfolder of the working
                // folder.
                string commonLogoPath = System.IO.Path.Combine(reportWorkFolder, "Common\\Header.xsl");
                string reportXMLPath = System.IO.Path.Combine(reportWorkFolder, "Report.xml");
                string reportTransformXSL = System.IO.Path.Combine(reportWorkFolder, "Common\\AuroraReport.xsl");
                XmlDocument headerXMLDocument = new XmlDocument();
                headerXMLDocument.Load(commonLogoPath);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(headerXMLDocument.NameTable);
                nsmgr.AddNamespace("xsl", "http://www.w3.org/1999/XSL/Transform");

                string websiteLinkPath = "/xsl:stylesheet/xsl:template/table/tr/td[3]/a[@id='website']";
                string mailLinkPath = "/xsl:stylesheet/xsl:template/table/tr/td[3]/a[@id='supportmail']";
                // The img predicate is a non-empty string literal, which XPath treats as true, so
                // this selects the src of the first img in the third cell.
                string logoLinkPath = "/xsl:stylesheet/xsl:template/table/tr/td[3]/img['./Common/Report-Logo.JPG']/@src";

                //Changing the link and text inside common\Header.xsl
                XmlNode textNodeWebsiteText = headerXMLDocument.SelectSingleNode(websiteLinkPath, nsmgr);
                textNodeWebsiteText.InnerText = websiteText;

                XmlNode textNodeWebsite = headerXMLDocument.SelectSingleNode(websiteLinkPath + @"/@href", nsmgr);
                textNodeWebsite.Value = website;

                XmlNode textNodeMailText = headerXMLDocument.SelectSingleNode(mailLinkPath, nsmgr);
                textNodeMailText.InnerText = mailText;

                XmlNode textNodeMailId = headerXMLDocument.SelectSingleNode(mailLinkPath + @"/@href", nsmgr);
                textNodeMailId.Value = "mailto:" + mailId;

                string  imageDataBase64 = "";
                imageDataBase64 = customLogo;

                XmlNode textNodeLogo = headerXMLDocument.SelectSingleNode(logoLinkPath, nsmgr);

                // For PDF generation the logo points at a PNG file written beside the stylesheet.
                textNodeLogo.Value = "./Common/Obratia-Logo.PNG";
                FileExtensions.FromBase64ToImage(imageDataBase64, System.IO.Path.Combine(reportWorkFolder, "Common\\Obratia-Logo.PNG"));

                headerXMLDocument.Save(commonLogoPath);

                GeneratePDFDocument(reportWorkFolder, pdfFileNameFormatWithExt);

                // After the PDF is made, the src is switched to an inline data URI and the header
                // saved again, so later HTML rendering needs no separate image file.
                textNodeLogo.Value = @"data:image/png;base64," + imageDataBase64;

                headerXMLDocument.Save(commonLogoPath);

                if (reportWorkFolder != reportFolder)
                {
                    //Copy the file to target and delete temporary work folder.
                    string pdfFileName = pdfFileNameFormatWithExt.TrimStart(Path.DirectorySeparatorChar);// Because Path.Combine discards other parts if one part exists as rooted path
                    pdfFileName = pdfFileName.TrimStart(Path.AltDirectorySeparatorChar);
                    // File.Copy without overwrite throws if the PDF already exists in the report
                    // folder; the catch then logs it and the temp folder remains.
                    File.Copy(System.IO.Path.Combine(reportWorkFolder, pdfFileName),
                        System.IO.Path.Combine(reportFolder, pdfFileName));
                    if (new System.IO.FileInfo(System.IO.Path.Combine(reportFolder, @"Common\Header.xsl")).Exists)
                        new System.IO.FileInfo(System.IO.Path.Combine(reportFolder, @"Common\Header.xsl")).Delete();

                    if (new System.IO.FileInfo(System.IO.Path.Combine(reportFolder, @"Common\AuroraReport.xsl")).Exists)
                        new System.IO.FileInfo(System.IO.Path.Combine(reportFolder, @"Common\AuroraReport.xsl")).Delete();

                    System.IO.File.Copy(System.IO.Path.Combine(reportWorkFolder, @"Common\Header.xsl"),
                        System.IO.Path.Combine(reportFolder, @"Common\Header.xsl"));
                    System.IO.File.Copy(System.IO.Path.Combine(reportWorkFolder, @"Common\AuroraReport.xsl"),
                        System.IO.Path.Combine(reportFolder, @"Common\AuroraReport.xsl"));
                    System.IO.Directory.Delete(reportWorkFolder, true);
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog(e.Message, "Master Controller. CustomizeReportWithCustomerInfo.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }

        }

        private static void GeneratePDFDocument(string reportWorkFolder, string pdfFileNameFormatWithExt)
        {
            // Stays PDF_ERROR when the generator throws, so an exception is logged twice; OK
            // produces no log.
            PDFGenerator.PDFStatus stat = PDFStatus.PDF_ERROR;
            try
            {
                // Substring(1) drops the separator prefix the callers add.
                stat = PDFGenerator.PDFGenerator.GeneratePdfReport(reportWorkFolder, pdfFileNameFormatWithExt.Substring(1));
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF  : " + e.Message + "  " + e.StackTrace, "GeneratePDFDocument.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }

            if (stat == PDFGenerator.PDFStatus.SOURCE_PATH_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> Invalid path provided:> " + reportWorkFolder, "GeneratePDFDocument.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
            else if (stat == PDFGenerator.PDFStatus.HTML_XML_XSLT_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> Cannot generate htmlDump.html in report folder:> " + reportWorkFolder, "GeneratePDFDocument.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
            else if (stat == PDFGenerator.PDFStatus.PDF_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> pdf generator internal error:> " + reportWorkFolder, "GeneratePDFDocument.", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }


        public void GeneratePDFReport(string reportFolder, string JobId, string pdfFileNameFormatWithExt)
        {
            try
            {
                // Unlike the custom path, the work copy goes to a per-job folder
                // %TEMP%\AuroraReport\<JobId>, and only the PDF is copied back.
                reportFolder = System.IO.Path.Combine(reportFolder, JobId + "\\");

                //Transform operation will be performed on a duplicated folder - and later transferred to original location.
                string reportWorkFolder = reportFolder;
                string reportTempFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "AuroraReport");
                reportTempFolder = System.IO.Path.Combine(reportTempFolder, JobId);
                if (new DirectoryInfo(reportFolder).Root.Name.ToUpper() != new DirectoryInfo(reportTempFolder).Root.Name.ToUpper())
                {
                    if (Directory.Exists(reportTempFolder))
                        Directory.Delete(reportTempFolder, true);
                    Directory.CreateDirectory(reportTempFolder);
                    AuroraPath.CopyFolder(reportFolder, reportTempFolder);
                    reportWorkFolder = reportTempFolder + "\\";
                }

                GeneratePDFDocument(reportWorkFolder, pdfFileNameFormatWithExt);

                if (reportWorkFolder != reportFolder)
                {
                    //Copy the file to target and delete temporary work folder.
                    string pdfFileName = pdfFileNameFormatWithExt.TrimStart(Path.DirectorySeparatorChar);// Because Path.Combine discards other parts if one part exists as rooted path
                    pdfFileName = pdfFileName.TrimStart(Path.AltDirectorySeparatorChar);
                    File.Copy(System.IO.Path.Combine(reportWorkFolder, pdfFileName),
                        System.IO.Path.Combine(reportFolder, pdfFileName));
                    System.IO.Directory.Delete(reportWorkFolder, true);
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog(e.Message, "Master Controller. GeneratePDFReport.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
        }

        private static PDFGenerator.PDFStatus GeneratePSEPDFDocument(string pseReportFolderPath, string psePdfFileNameFormatWithExt, string reportHostName, bool isCustomReportEnabled)
        {
            PDFGenerator.PDFStatus stat = PDFStatus.PDF_ERROR;
            try
            {
                // Returns PDF_ERROR when the generator throws; the status is logged and returned
                // to GeneratePSEPDFReport.
                stat = PDFGenerator.PsePdfGenerator.Instance.GeneratePsePdfReport(pseReportFolderPath, reportHostName, isCustomReportEnabled, psePdfFileNameFormatWithExt.Substring(1));
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF  : " + e.Message + "  " + e.StackTrace, "GeneratePDFDocument.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }

            if (stat == PDFGenerator.PDFStatus.SOURCE_PATH_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> Invalid path provided:> " + pseReportFolderPath, "GeneratePDFDocument.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
            else if (stat == PDFGenerator.PDFStatus.HTML_XML_XSLT_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> Cannot generate htmlDump.html in report folder:> " + pseReportFolderPath, "GeneratePDFDocument.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
            else if (stat == PDFGenerator.PDFStatus.PDF_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> pdf generator internal error:> " + pseReportFolderPath, "GeneratePDFDocument.", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return stat;
        }

        public PDFGenerator.PDFStatus GeneratePSEPDFReport(string reportFolder, string JobId, string pdfFileNameFormatWithExt, string reportHostName, bool isCustomReportEnabled)
        {
            // Returns PDF_ERROR when combining the path fails; SaveCompleteReport copies the
            // certificate only on OK.
            PDFGenerator.PDFStatus PseReportGenerationStatus = PDFStatus.PDF_ERROR;
            try
            {
                string reportFolderPath = PathExtensions.CombinePath(reportFolder, JobId);
                PseReportGenerationStatus = GeneratePSEPDFDocument(reportFolderPath, pdfFileNameFormatWithExt, reportHostName, isCustomReportEnabled);
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog(e.Message, "Master Controller. GeneratePDFReport.", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
            return PseReportGenerationStatus;
        }

        private void CopyPDFReportToUserConfiguredPath(string reportFolder, string JobId, string pdfFileNameFormatWithExt)
        {
            try
            {
                // The PDF is copied from <reportFolder>\<JobId>\ to the configured PDF folder.
                string localReportFolderPath = Path.Combine(reportFolder, JobId + "\\");
                string copyPath = CommonLogic.Instance.GetAuroraPdfReportFolderPath();
                if (!string.IsNullOrEmpty(copyPath))
                {
                    // No copy when the target equals the report folder exactly, or its UNC form
                    // ignoring case.
                    if (copyPath.Equals(reportFolder))
                    {
                        return;
                    }

                    string uncreportFolder = CommonLogic.Instance.GetUNCPath(reportFolder);
                    string lowerCaseReportFolder = uncreportFolder.ToLower();
                    string lowerCasecopyPath = copyPath.ToLower();
                    if (lowerCasecopyPath.Equals(lowerCaseReportFolder))
                    {
                        return;
                    }

                    string pdfFileName = pdfFileNameFormatWithExt.TrimStart(Path.DirectorySeparatorChar);// Because Path.Combine discards other parts if one part exists as rooted path
                    pdfFileName = pdfFileName.TrimStart(Path.AltDirectorySeparatorChar);


                    string targetPathSeparator = PathExtensions.GetDirectorySeparatorForPath(copyPath);
                    // FTP and HTTP targets go through AuroraPath.CopyFile with credentials
                    // resolved when needed; other targets use LongPathFile.Copy with overwrite.
                    if (PathExtensions.IsFtp(copyPath))
                    {
                        string ftpServerUrl = copyPath;
                        if (JobLogic.Instance.IsFileNeedsCredentials(copyPath))
                        {
                            ftpServerUrl = JobLogic.Instance.GetPathWithCredentials(copyPath);
                        }
                        AuroraPath.CopyFile(localReportFolderPath, ftpServerUrl, pdfFileName, "", "", "V4", "V4");
                    }
                    else if (PathExtensions.IsHttp(copyPath))
                    {
                        string s3Server = copyPath;
                        if (JobLogic.Instance.IsFileNeedsCredentials(copyPath))
                        {
                            s3Server = JobLogic.Instance.GetS3PathWithCredential(copyPath);
                        }
                        // S3 defaults are signature "V4" with no session token, replaced by a
                        // matching stored credential entry.
                        string signatureVersion = "V4";
                        string sessionTokens = "";
                        string pathWithoutCred = PathExtensions.GetPathWithoutCredentials(s3Server);
                        S3FilePathCredentialContract s3FilePath = JobLogic.Instance.GetS3FilePathCredentials().
                            Where(x => pathWithoutCred.Contains(x.BucketName) &&
                                pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                        if (s3FilePath != null)
                        {
                            signatureVersion = s3FilePath.SignatureVersion;
                            sessionTokens = s3FilePath.SessionTokens;
                        }
                        AuroraPath.CopyFile(localReportFolderPath, s3Server, pdfFileName, sessionTokens, "", signatureVersion, "V4");
                    }
                    else
                    {
                        string reportPath = Path.Combine(localReportFolderPath, pdfFileName);
                        string targetPath = copyPath + targetPathSeparator + pdfFileName;
                        LongPathFile.Copy(reportPath, targetPath, true);
                    }
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Master Controller CopyPDFReportToUserConfiguredPath, Error while copying PDF report. " + e.Message, "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
        }

        private void CopyPsePDFReportToUserConfiguredPath(string srcFolder, string target, string fileName)
        {
            try
            {
                // Same target handling as CopyPDFReportToUserConfiguredPath, without the
                // same-folder check; an empty target copies nothing.
                if (!string.IsNullOrEmpty(target))
                {
                    string targetPathSeparator = PathExtensions.GetDirectorySeparatorForPath(target);
                    if (PathExtensions.IsFtp(target))
                    {
                        string ftpServerUrl = target;
                        if (JobLogic.Instance.IsFileNeedsCredentials(target))
                        {
                            ftpServerUrl = JobLogic.Instance.GetPathWithCredentials(target);
                        }
                        AuroraPath.CopyFile(srcFolder, ftpServerUrl, fileName, "", "", "V4", "V4");
                    }
                    else if (PathExtensions.IsHttp(target))
                    {
                        string s3Server = target;
                        if (JobLogic.Instance.IsFileNeedsCredentials(target))
                        {
                            s3Server = JobLogic.Instance.GetS3PathWithCredential(target);
                        }
                        string signatureVersion = "V4";
                        string sessionTokens = "";
                        string pathWithoutCred = PathExtensions.GetPathWithoutCredentials(s3Server);
                        S3FilePathCredentialContract s3FilePath = JobLogic.Instance.GetS3FilePathCredentials().
                            Where(x => pathWithoutCred.Contains(x.BucketName) &&
                                pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                        if (s3FilePath != null)
                        {
                            signatureVersion = s3FilePath.SignatureVersion;
                            sessionTokens = s3FilePath.SessionTokens;
                        }
                        AuroraPath.CopyFile(srcFolder, s3Server, fileName, sessionTokens, "", signatureVersion, "V4");
                    }
                    else
                    {
                        string reportPath = Path.Combine(srcFolder, fileName);
                        string targetPath = target + targetPathSeparator + fileName;
                        LongPathFile.Copy(reportPath, targetPath, true);
                    }
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Master Controller CopyPsePDFReportToUserConfiguredPath, Error while copying PDF report. " + e.Message, "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
        }

        private void SaveHotFolderReportAndMoveConatainer(string reportfolderPath, string reportPath, DataContracts.JobContract jContract)
        {
            // Reads JobInfo from Report.xml to find the container's hot folder, chooses a
            // destination, copies report artefacts there and records the item as Processed, or
            // InPlace when the folder leaves files in place.
            string jobId = jContract.JobId.ToString();
            bool isValidXML = false;
            string validationUser = "";
            // When the integrity check is unavailable, isValidXML is false and no
            // FileIntegrityModUser attribute is written.
            if(!CommonLogic.Instance.GetCheckFileIntegrity(out isValidXML, out validationUser))
            {
                isValidXML = false;
                validationUser = "";
            }
            string reportPathConfigPath = ConfigurationSettings.AppSettings["ReportPath"];
    

            if (LongPathFile.Exists(reportPath))
            {
                string filePath = string.Empty;
                string fileName = string.Empty;
                string newparentDirectory = string.Empty;
                string destinationFilePath = string.Empty;
                char[] charSeparators = new char[] { '\\', '/' };

                XmlDocument reportDoc = new System.Xml.XmlDocument();
                reportDoc.Load(reportPath);
                XmlNodeList xmlJobReports = reportDoc.SelectNodes(@"//Im[@T='Error']");
                XmlNode xmlJobElement = reportDoc.SelectSingleNode(@"//AuroraReport");
                if (xmlJobElement != null)
                {
                    if (isValidXML)
                    {
                        XmlAttribute fileMod = reportDoc.CreateAttribute("FileIntegrityModUser");
                        fileMod.Value = validationUser;
                        xmlJobElement.Attributes.Append(fileMod);
                        try
                        {
                            reportDoc.Save(reportPath);
                        }
                        catch
                        { }
                    }
                }

                xmlJobElement = reportDoc.SelectSingleNode(@"//AuroraReport//JobInfo");
                if (xmlJobElement != null)
                {
                    filePath = xmlJobElement.Attributes["Filepath"].Value;
                    string[] arrJobDetails = filePath.Split(charSeparators);
                    if (arrJobDetails.Length > 0)
                    {
                        // Container name is the last segment; for example \\srv\hot\in\clip.mov
                        // gives clip.mov and a parent folder of \\srv\hot\in.
                        fileName = arrJobDetails[arrJobDetails.Length - 1];
                    }


                    if (!string.IsNullOrEmpty(filePath))
                    {
                        int length = 0;
                        length = filePath.Length - fileName.Length - 1;
                        newparentDirectory = filePath.Substring(0, length);
                        string containerPath = filePath;
                        string hotfolderPathWithCred = newparentDirectory;
                        if (filePath.StartsWith("ftp://") && JobLogic.Instance.IsFileNeedsCredentials(filePath))
                        {
                            containerPath = JobLogic.Instance.GetPathWithCredentials(filePath);
                        }
                        if (filePath.StartsWith("http://") || filePath.StartsWith("https://"))
                        {
                            if (JobLogic.Instance.IsFileNeedsCredentials(filePath))
                            {
                                containerPath = JobLogic.Instance.GetS3PathWithCredential(filePath);
                            }
                        }
                        if (newparentDirectory.StartsWith("ftp://") && JobLogic.Instance.IsFileNeedsCredentials(newparentDirectory))
                        {
                            hotfolderPathWithCred = JobLogic.Instance.GetPathWithCredentials(newparentDirectory);
                        }
                        if (newparentDirectory.StartsWith("http://") || newparentDirectory.StartsWith("https://"))
                        {
                            if (JobLogic.Instance.IsFileNeedsCredentials(newparentDirectory))
                            {
                                hotfolderPathWithCred = JobLogic.Instance.GetS3PathWithCredential(newparentDirectory);
                            }
                        }
                        string signatureVersion = "V4";
                        string sessionTokens = "";
                        if (PathExtensions.IsHttp(containerPath))
                        {
                            string pathWithoutCred = PathExtensions.GetPathWithoutCredentials(containerPath);
                            S3FilePathCredentialContract s3FilePath = JobLogic.Instance.GetS3FilePathCredentials().
                                Where(x => pathWithoutCred.Contains(x.BucketName) &&
                                    pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                            if (s3FilePath != null)
                            {
                                signatureVersion = s3FilePath.SignatureVersion;
                                sessionTokens = s3FilePath.SessionTokens;
                            }
                        }
                        // Nothing is recorded when the container no longer exists at its path.
                        if (Ftp.IsFileExists(containerPath, signatureVersion, sessionTokens))
                        {
                            bool moveflag = false;
                            try
                            {
                                hotfolderPathWithCred = hotfolderPathWithCred.TrimEnd(new char[] { '/', '\\' });
                                List<DataContracts.HotFolderContract> arrData = JobLogic.Instance.GetHotFolders();
                                // Matches a hot folder whose path, with trailing separators
                                // removed, prefixes the parent folder ignoring case: an equal path
                                // matches, and a deeper path matches only with Subfolders on and a
                                // separator next, so \\srv\hot matches \\srv\hot\in but not
                                // \\srv\hotter.
                                HotFolderContract hContract = arrData.Find((HotFolderContract a) => 
                                {
                                    string hfPath = a.HotFolderPath.TrimEnd(new char[] { '/', '\\' });
                                    if (hotfolderPathWithCred.StartsWith(hfPath, StringComparison.OrdinalIgnoreCase))
                                    {
                                        if (hotfolderPathWithCred.Equals(hfPath, StringComparison.OrdinalIgnoreCase))
                                        {
                                            return true;
                                        }
                                        else if (!a.Subfolders)
                                        {
                                            return false;
                                        }
                                        else /* subfolders*/
                                        {
                                            return hotfolderPathWithCred[hfPath.Length] == '/' || hotfolderPathWithCred[hfPath.Length] == '\\';
                                        }
                                    }
                                    else
                                        return false;
                                });
                                if (hContract != null)
                                {
                                    string validateMsg = string.Empty;
                                    long jId = Convert.ToInt64(jobId);
                                    JobLogic.Instance.UpdateHotFolderItemHashCode(jId, containerPath);
                                    if (hContract.LeaveFilesInPlace)
                                    {
                                        // A failed status update throws into the catch below,
                                        // which, with moveflag still false, records the item as
                                        // Processed.
                                        if (!JobLogic.Instance.UpdateHotFolderItemStatus(hContract.HotFolderPath, fileName, Convert.ToInt64(jId), "InPlace", destinationFilePath))
                                        {
                                            throw new Exception("Execution of UpdateHotFolderItemStatus has failed");
                                        }
                                        return;
                                    }
                                    // Without template locations, decision-engine jobs use
                                    // ContainerMoveDestination; others use SuccessPath when the
                                    // report status contains "Completed" without "Error", else
                                    // ErrorPath.
                                    if (!hContract.UseTemplateMoveContainerLocation)
                                    {
                                        if (jContract.TemplateId == -1 && jContract.ProfileTemplateId == 0)
                                        {
                                            destinationFilePath = jContract.ContainerMoveDestination;
                                        }
                                        else
                                        {
                                            string status = xmlJobElement.Attributes["Status"].Value;
                                            if (status.Contains("Completed") && !status.Contains("Error"))
                                                destinationFilePath = hContract.SuccessPath;
                                            else
                                                destinationFilePath = hContract.ErrorPath;
                                        }
                                    }
                                    else
                                    {
                                        destinationFilePath = GetFinalFileMoveLocation(jContract);
                                    }

                                    if (PathExtensions.IsFtp(destinationFilePath) ||
                                        PathExtensions.IsHttp(destinationFilePath))
                                    {
                                        destinationFilePath = destinationFilePath.EndsWith("/") ? destinationFilePath : destinationFilePath + "/";
                                    }
                                    // No destination stays empty, so nothing is moved below.
                                    else if (!string.IsNullOrEmpty(destinationFilePath))
                                    {
                                        destinationFilePath = destinationFilePath.EndsWith("\\") ? destinationFilePath : destinationFilePath + "\\";
                                    }
                                    if (!string.IsNullOrEmpty(destinationFilePath))
                                    {
                                        if (!Http.IsHttp(destinationFilePath))
                                        {
                                            AuroraPath.CheckAndCreateDirectory(destinationFilePath);
                                        }

                                        // For example D:\done\, clip.mov, job 42 gives contentPath
                                        // D:\done\clip.mov.42.
                                        string contentPath = destinationFilePath + fileName + "." + jobId;
                                        if (Http.IsHttp(destinationFilePath))
                                        {
                                            contentPath = destinationFilePath + fileName + "." + jobId;
                                        }
                                        string reportNewPath = destinationFilePath;
                                        // With Cascaded 0 the recorded path becomes
                                        // D:\done\clip.mov.42\clip.mov in the same example; HTTP
                                        // destinations skip the last segment.
                                        if (hContract.Cascaded == 0)
                                        {
                                            reportNewPath = System.IO.Path.Combine(destinationFilePath, System.IO.Path.GetFileName(filePath) + "." + jobId);
                                        }
                                        if (!Http.IsHttp(destinationFilePath))
                                        {
                                            reportNewPath = System.IO.Path.Combine(reportNewPath, System.IO.Path.GetFileName(filePath));
                                        }
                                        XmlAttribute hotFolderAttribute = reportDoc.CreateAttribute("DestinationFilePath");
                                        hotFolderAttribute.Value = reportNewPath;
                                        xmlJobElement.Attributes.Append(hotFolderAttribute);
                                        try
                                        {
                                            reportDoc.Save(reportPath);
                                        }
                                        catch
                                        { }

                                        // Cascaded 0 copies the whole report folder into
                                        // contentPath, or into S3; Cascaded 2 copies only the two
                                        // PDFs; other values copy nothing.
                                        if (hContract.Cascaded == 0)
                                        {
                                            if (!Http.IsHttp(contentPath) && !Ftp.IsDirectoryExists(contentPath))
                                            {
                                                Ftp.CreateDirectory(contentPath);
                                            }
                                            if (Http.IsHttp(reportNewPath))
                                            {
                                                signatureVersion = "V4";
                                                sessionTokens = "";
                                                string pathWithoutCred = PathExtensions.GetPathWithoutCredentials(reportNewPath);
                                                S3FilePathCredentialContract s3FilePath = JobLogic.Instance.GetS3FilePathCredentials().
                                                    Where(x => pathWithoutCred.Contains(x.BucketName) &&
                                                        pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                                                if (s3FilePath != null)
                                                {
                                                    signatureVersion = s3FilePath.SignatureVersion;
                                                    sessionTokens = s3FilePath.SessionTokens;
                                                }
                                                if (JobLogic.Instance.IsFileNeedsCredentials(reportNewPath))
                                                {
                                                    reportNewPath = JobLogic.Instance.GetS3PathWithCredential(reportNewPath);
                                                }
                                                // Copy to AWS S3
                                                AuroraPath.CopyDirectoryToS3(reportfolderPath, reportNewPath, signatureVersion, sessionTokens);
                                            }
                                            else
                                            {
                                                // Copy to Ftp and Network drive
                                                AuroraPath.CopyDirectory(reportfolderPath, contentPath);
                                            }
                                            string strSourceFile = Path.Combine(jContract.UnFormattedContainerPath, jContract.ContainerName);
                                        }
                                        else if (hContract.Cascaded == 2)
                                        {
                                            try
                                            {
                                                string pdfNameFormat = CommonLogic.Instance.GetPdfFileNameFormat();
                                                string pdfFileName = CommonLogic.Instance.GetWellFormedPDFFileName(jContract.JobId.ToString(), jContract.ContainerName, Resource.Product, pdfNameFormat, false, reportPathConfigPath);
                                                string pdfFileNameFormatWithExt = pdfFileName + pdfExt;
                                                string pdfFilePath = System.IO.Path.Combine(reportfolderPath, pdfFileNameFormatWithExt);
                                                if (PathExtensions.IsHttp(destinationFilePath))
                                                {
                                                    string pathWithoutCred = PathExtensions.GetPathWithoutCredentials(destinationFilePath);
                                                    S3FilePathCredentialContract s3FilePath = JobLogic.Instance.GetS3FilePathCredentials().
                                                        Where(x => pathWithoutCred.Contains(x.BucketName) &&
                                                            pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                                                    if (s3FilePath != null)
                                                    {
                                                        signatureVersion = s3FilePath.SignatureVersion;
                                                        sessionTokens = s3FilePath.SessionTokens;
                                                    }
                                                    if (JobLogic.Instance.IsFileNeedsCredentials(destinationFilePath))
                                                    {
                                                        destinationFilePath = JobLogic.Instance.GetS3PathWithCredential(destinationFilePath);
                                                    }
                                                }
                                                if (Ftp.IsFileExists(pdfFilePath, signatureVersion, sessionTokens))
                                                {
                                                    AuroraPath.CopyFile(reportfolderPath, destinationFilePath, pdfFileNameFormatWithExt,
                                                    sessionTokens, "", signatureVersion, "V4");
                                                }
                                            }
                                            catch
                                            {
                                                EventLogger.WriteToEventLog("Failed to copy the pdf report", "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                            }

                                            try
                                            {
                                                string psePdfFileNameFormat = CommonLogic.Instance.GetPseCertificatePdfFileNameFormat();
                                                string psePdfFileName = CommonLogic.Instance.GetWellFormedPDFFileName(jobId, jContract.ContainerName, String.Empty, psePdfFileNameFormat, true, reportPathConfigPath);
                                                string psePdfFileNameFormatWithExt = psePdfFileName + pdfExt;
                                                string psePdfFilePath = System.IO.Path.Combine(reportfolderPath, psePdfFileNameFormatWithExt);
                                                if (PathExtensions.IsHttp(destinationFilePath))
                                                {
                                                    string pathWithoutCred = PathExtensions.GetPathWithoutCredentials(destinationFilePath);
                                                    S3FilePathCredentialContract s3FilePath = JobLogic.Instance.GetS3FilePathCredentials().
                                                        Where(x => pathWithoutCred.Contains(x.BucketName) &&
                                                            pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                                                    if (s3FilePath != null)
                                                    {
                                                        signatureVersion = s3FilePath.SignatureVersion;
                                                        sessionTokens = s3FilePath.SessionTokens;
                                                    }
                                                }
                                                if (Ftp.IsFileExists(psePdfFilePath, signatureVersion, sessionTokens))
                                                {
                                                    AuroraPath.CopyFile(reportfolderPath, destinationFilePath, psePdfFileNameFormatWithExt,
                                                    sessionTokens, "", signatureVersion, "V4");
                                                }
                                            }
                                            catch
                                            {
                                                EventLogger.WriteToEventLog("Failed to copy the pse pdf report", "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                            }
                                        }
                                    }

                                    // destinationFilePath is handed on with the Processed status;
                                    // a false result throws into the catch.
                                    if (!JobLogic.Instance.UpdateHotFolderItemStatus(hotfolderPathWithCred, fileName, Convert.ToInt64(jobId), "Processed", destinationFilePath))
                                    {
                                        throw new Exception("Execution of UpdateHotFolderItemStatus has failed");
                                    }
                                    moveflag = true;
                                }

                            }
                            catch (Exception ex)
                            {
                                string errorMessage = ex.ToString();
                                if (ex.InnerException != null)
                                {
                                    errorMessage += " " + ex.InnerException.Message.ToString();
                                }
                                EventLogger.WriteToEventLog(errorMessage, "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                if (!moveflag)
                                {
                                    if (!JobLogic.Instance.UpdateHotFolderItemStatus(newparentDirectory, fileName, Convert.ToInt64(jobId), "Processed", destinationFilePath))
                                    {
                                        EventLogger.WriteToEventLog("HotFolderReportAndMoveAbortedConatainer error:> UpdateHotFolderItemStatus fail in catch block",
                                        "Master Controller Business", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void DeleteSourceFolderAfterCopy(string reportfolderPath)
        {
            // Local deletion runs only when Ftp.IsDirectoryExists reports false and
            // Directory.Exists reports true; an FTP folder is left in place.
            if (Ftp.IsDirectoryExists(reportfolderPath))
            {
                if (Ftp.IsFtp(reportfolderPath))
                {
                    return;
                }
            }
            else if (Directory.Exists(reportfolderPath))
            {
                Directory.Delete(reportfolderPath, true);
            }
        }

        private static void DeleteSourceFileAfterCopy(string sourcePath)
        {
            // Non-FTP files are deleted when present; FTP files are left in place.
            if (Ftp.IsFileExists(sourcePath, "V4", ""))
            {
                if (Ftp.IsFtp(sourcePath))
                {
                    return;
                }
                else
                {
                    FileInfo mediaSourceFile = new FileInfo(sourcePath);
                    if (mediaSourceFile.Exists)
                    {
                        File.Delete(sourcePath);
                    }
                }
            }
            else
            {
                FileInfo mediaSourceFile = new FileInfo(sourcePath);
                if (mediaSourceFile.Exists)
                {
                    File.Delete(sourcePath);
                }
            }
        }

        private void DeleteSourceFilesIfCopied(string sourcePath, string destinationPath, 
            string signatureVersion, string sessionTokens)
        {
            // Only CIFS or local sources are handled. Subfolders recurse against the matching
            // target subfolder and are removed once empty; each file is deleted only when a file
            // of the same name exists at the target.
            if (PathExtensions.IsCifs(sourcePath) || PathExtensions.IsLocalDrive(sourcePath))
            {
                FileInfo mediaSourceFile = new FileInfo(sourcePath);
                string mediaFileName = mediaSourceFile.Name;

                string destinationPathSeparator = PathExtensions.GetDirectorySeparatorForPath(destinationPath);

                List<string> subFolderList = LongPathDirectory.GetDirectories(sourcePath);
                foreach (string subFolder in subFolderList)
                {
                    FileInfo fileInfo = new FileInfo(subFolder);
                    string targetSubFolderPath = destinationPath + destinationPathSeparator + fileInfo.Name;
                    DeleteSourceFilesIfCopied(subFolder, targetSubFolderPath, signatureVersion, sessionTokens);
                    DeleteFolderIfEmpty(subFolder);
                }

                List<string> singleFileList = LongPathDirectory.GetFiles(sourcePath);
                foreach (string filePath in singleFileList)
                {
                    FileInfo fileInfo = new FileInfo(filePath);
                    string fileName = fileInfo.Name;
                    string targetPath = destinationPath + destinationPathSeparator + fileName;
                    if (Ftp.IsFileExists(targetPath, signatureVersion, sessionTokens))
                    {
                        LongPathFile.Delete(filePath);
                    }
                }
            }
        }

        private void DeleteFolderIfEmpty(string folderPath)
        {
            // Removes the folder only when it has neither subfolders nor files.
            List<string> subFolderList = LongPathDirectory.GetDirectories(folderPath);
            List<string> singleFileList = LongPathDirectory.GetFiles(folderPath);
            if (subFolderList == null || subFolderList.Count == 0)
            {
                if (singleFileList == null || singleFileList.Count == 0)
                {
                    LongPathDirectory.Delete(folderPath);
                }
            }
        }

        private static string GetConditionTestExpression(XmlNodeList conditionNodes)
        {
            // Joins each node's Function and Value attributes with "|"; for example Max/3 and
            // Min/1 give Max3|Min1.
            string condExpr = string.Empty;
            string functionName = string.Empty;
            string value = string.Empty;
            string subFunction = string.Empty;
            string andOp = "|";
            XmlNode condNode = null;
            for (int i = 0; i < conditionNodes.Count; i++)
            {
                condNode = conditionNodes[i];
                string condTest = condNode.Name.ToLower();
                value = condNode.Attributes["Value"].Value;
                functionName = condNode.Attributes["Function"].Value;
                functionName += value;
                condExpr += functionName;
                if (i + 1 < conditionNodes.Count)
                {
                    condExpr += andOp;
                }
            }
            return condExpr;
        }

        private string GetExpression(XmlNodeList nodeList, string functionName, ref long ItemUnitId)
        {
            // Builds a condition string with {0} as the placeholder for the tested value. Cases
            // using = replace condnExpr, and cases using += build on what earlier children left;
            // the last child processed decides the result.
            string condnExpr = string.Empty;
            string operatorCode = string.Empty;
            string value = string.Empty;
            string subFunction = string.Empty;
            long valueFunctionId = -1;

            XmlNode xmlNodeGroup = null;
            for (int i = 0; i < nodeList.Count; i++)
            {
                xmlNodeGroup = nodeList[i];
                for (int j = 0; j < xmlNodeGroup.ChildNodes.Count; j++)
                {
                    XmlNode childNode = xmlNodeGroup.ChildNodes[j];
                    value = childNode.InnerText;
                    // The unit id comes from functionName unless the child has a SubFunction
                    // attribute.
                    valueFunctionId = GetItemUnitId(functionName);
                    if (childNode.Attributes["SubFunction"] != null)
                    {
                        subFunction = childNode.Attributes["SubFunction"].Value;
                        valueFunctionId = GetItemUnitId(subFunction);
                    }
                    // A child text of "true" in any case sets the caller's ItemUnitId to 4.
                    if (value.ToLower().Equals("true"))
                    {
                        ItemUnitId = 4;
                    }

                    long foundUnitId = valueFunctionId;
                    if (foundUnitId <= 12 && foundUnitId >= 1)
                    {
                        switch ((int)(foundUnitId - 1))
                        {
                            case 0:
                                condnExpr = "{0}<" + value;
                                break;
                            case 1:
                                condnExpr = "{0}>" + value;
                                break;
                            case 2:
                                // Range and inbetweenlevel pair two children; for example 10 and
                                // 20 give 10<{0}<20.
                                operatorCode = "<{0}<";
                                condnExpr += value;
                                if (j + 1 < xmlNodeGroup.ChildNodes.Count)
                                {
                                    j++;
                                    childNode = xmlNodeGroup.ChildNodes[j];
                                    value = childNode.InnerText;
                                    condnExpr = condnExpr + operatorCode + value;
                                }
                                break;
                            case 10:
                                operatorCode = "<{0}<";
                                condnExpr += value;
                                if (j + 1 < xmlNodeGroup.ChildNodes.Count)
                                {
                                    j++;
                                    childNode = xmlNodeGroup.ChildNodes[j];
                                    value = childNode.InnerText;
                                    condnExpr = condnExpr + operatorCode + value;
                                }
                                break;
                            case 3:
                                operatorCode = "{0}==";
                                condnExpr += value;
                                if (j + 1 < xmlNodeGroup.ChildNodes.Count)
                                {
                                    j++;
                                    childNode = xmlNodeGroup.ChildNodes[j];
                                    value = childNode.InnerText;
                                    condnExpr = condnExpr + operatorCode + value;
                                }
                                break;
                            case 4:
                                operatorCode = ">{0}>";
                                condnExpr += value;
                                if (j + 1 < xmlNodeGroup.ChildNodes.Count)
                                {
                                    j++;
                                    childNode = xmlNodeGroup.ChildNodes[j];
                                    value = childNode.InnerText;
                                    condnExpr = condnExpr + operatorCode + value;
                                }
                                break;
                            case 5:
                                operatorCode = "{0}==";
                                // With several children the values are joined; for example a, b, c
                                // starting at the first child give {0}==a|b|c.
                                if (j + 1 < xmlNodeGroup.ChildNodes.Count)
                                {
                                    for (; j < xmlNodeGroup.ChildNodes.Count; j++)
                                    {
                                        childNode = xmlNodeGroup.ChildNodes[j];
                                        value = childNode.InnerText;

                                        if (j == 0)
                                        {
                                            condnExpr = operatorCode + value;
                                        }
                                        else
                                        {
                                            condnExpr += value;
                                        }
                                        if (j + 1 < xmlNodeGroup.ChildNodes.Count)
                                        {
                                            condnExpr += "|";
                                        }
                                    }
                                }
                                else
                                {
                                    condnExpr = condnExpr + operatorCode + value;
                                }
                                break;
                            case 7:
                                condnExpr = "{0}Min" + value;
                                break;
                            case 8:
                                condnExpr = "{0}Max" + value;
                                break;
                            case 9:
                                condnExpr = "{0}Avg" + value;
                                break;
                            case 6:
                                condnExpr = "{0}!=" + value;
                                break;
                            case 11:
                                condnExpr = "{0}==" + value;
                                break;
                        }
                    }
                }
            }
            return condnExpr;
        }

        private int GetItemUnitId(string functionName)
        {
            // The first match in this order wins; for example rangeMin contains "range" and
            // returns 3 before "min" is tested. No match returns 0.
            int ItemUnitId = 0;
            if (functionName.ToLower().Contains("lessthan"))
            {
                ItemUnitId = 1;
            }
            else if (functionName.ToLower().Contains("greaterthan"))
            {
                ItemUnitId = 2;
            }
            else if (functionName.ToLower().Contains("range"))
            {
                ItemUnitId = 3;
            }
            else if (functionName.ToLower().Contains("truefalse"))
            {
                ItemUnitId = 4;
            }
            else if (functionName.ToLower().Contains("excludeinbetween"))
            {
                ItemUnitId = 5;
            }
            else if (functionName.ToLower().Contains("eq"))
            {
                ItemUnitId = 6;
            }
            else if (functionName.ToLower().Contains("notequalto"))
            {
                ItemUnitId = 7;
            }
            else if (functionName.ToLower().Contains("min"))
            {
                ItemUnitId = 8;
            }
            else if (functionName.ToLower().Contains("max"))
            {
                ItemUnitId = 9;
            }
            else if (functionName.ToLower().Contains("avg"))
            {
                ItemUnitId = 10;
            }
            else if (functionName.ToLower().Contains("inbetweenlevel"))
            {
                ItemUnitId = 11;
            }
            else if (functionName.ToLower().Contains("nounit"))
            {
                ItemUnitId = 12;
            }
            return ItemUnitId;
        }

        private bool UpdateProcessorStatus(string jobId, string reportFolder)
        {
            // Nothing is updated when the brief report is missing or its status is None.
            BriefReport br = ReportLogic.Instance.GetBriefReport(jobId, RemoteSlaveObject);
            bool result = false;
            if (br != null)
            {
                if(br.JobStatus != JobStatus.None.ToString())
                {
                    // Errors must parse; the other fields fall back: start time null, last updated
                    // now, warnings 0, file size 0.
                    JobStatus jobStatus = (JobStatus)Enum.Parse(typeof(JobStatus), br.JobStatus);
                    string errorMessage = string.Empty;
                    string wMessage = string.Empty;
                    int iError = int.Parse(br.Errors);
                    DateTime? startTime = null;
                    DateTime? lastUpdated = null;
                    int warningValue = 0;
                    long fileSize = 0;
                    if (!string.IsNullOrEmpty(br.StartTime))
                    {
                        try
                        {
                            startTime = DateTime.Parse(br.StartTime);
                        }
                        catch
                        {
                            startTime = null;
                        }
                    }
                    if(!string.IsNullOrEmpty(br.LastUpdated))
                    {
                        try
                        {
                            lastUpdated = DateTime.Parse(br.LastUpdated);
                        }
                        catch
                        {
                            lastUpdated = DateTime.Now;
                        }
                    }
                    if (!string.IsNullOrEmpty(br.Warnings))
                    {
                        try
                        {
                            warningValue = int.Parse(br.Warnings);
                        }
                        catch
                        {
                            warningValue = 0;
                        }
                    }
                    if (!string.IsNullOrEmpty(br.FileSize))
                    {
                        try
                        {
                            fileSize = long.Parse(br.FileSize);
                        }
                        catch
                        {
                            fileSize = 0;
                        }
                    }

                    // The job record is written with the parsed status, counts, times and
                    // reportFolder; the follow-ups below run only when this succeeds.
                    result = JobLogic.Instance.UpdateJob(long.Parse(jobId), 0, startTime, lastUpdated, (int)jobStatus, false, iError, warningValue, reportFolder, null, "", ref errorMessage);

                    if (result == true)
                    {
                        EventLogger.WriteToEventLog("Job " + jobId + " processed on master with status " + jobStatus.ToString(),
                            "Master Controller Business", EventLogEntryType.Information, Resource.EventViewerFolder);

                        CreateXjcfResponseAndCheckMoveToQuarantine(jobId, jobStatus);

                        DataContracts.QueueJobContract qjobContract = JobQueueProcess.Instance.GetQueueJobContract(long.Parse(jobId));
                        if (qjobContract != null)
                        {
                            qjobContract.DisableStatusCheck();
                            JobQueueProcess.Instance.Remove(qjobContract);
                        }

                        string netsendSettings = ConfigurationSettings.AppSettings["NetSendAlertMessage"];
                        // These setting keys must exist; a missing key makes ToUpper throw.
                        if (netsendSettings.ToUpper() == "ON")
                        {
                            string netsendMachines = ConfigurationSettings.AppSettings["NetSendToMachines"];
                            string netsendMessage = "Job " + jobId + " completed with status " + jobStatus.ToString();
                            SendAlertMessage(netsendMachines, netsendMessage, jobId);
                        }

                        string shortcutReport = ConfigurationSettings.AppSettings["CreateReportShortcut"];
                        if (shortcutReport.ToUpper() == "TRUE")
                        {
                            createReportShortcut(jobId);
                        }

                        string reportPath = ConfigurationSettings.AppSettings["ReportPath"];
                        reportPath = CommonLogic.Instance.GetUNCPath(reportPath);

                        string reportToContainer = ConfigurationSettings.AppSettings["CopyReportToContainerFolder"];
                        if (reportToContainer.ToUpper() == "TRUE")
                        {
                            DataContracts.JobContract jco = JobLogic.Instance.GetJobInfo(long.Parse(jobId));
                            // Concatenation assumes reportPath ends with a separator and
                            // ContainerPath too.
                            if (System.IO.Directory.Exists(reportPath + jobId))
                            {
                                AuroraPath.CopyDirectory(reportPath + jobId, jco.ContainerPath + jco.ContainerName + " - " + jobId);
                            }
                        }
                    }

                    // Runs whether or not the job update succeeded.
                    JobLogic.Instance.updateWarningDetails(long.Parse(jobId), fileSize);
                }
            }
            return result;
        }

        private void CreateXjcfResponseAndCheckMoveToQuarantine(string jobId, JobStatus objStatus)
        {
            // Quarantine happens only for AbortedTemplate with a configured location; the
            // container is moved there under its own name, with credentials resolved for URL
            // paths.
            long jId = long.Parse(jobId);
            DataContracts.JobContract jco = JobLogic.Instance.GetJobInfo(jId);
            string unformCft = Path.Combine(jco.ContainerPath, jco.ContainerName);
            string cf = string.Empty;
            //Quarantine-Start
            if (objStatus == JobStatus.AbortedTemplate && CommonLogic.Instance.GetQuarantineLocation(out cf))
            {
                if (unformCft.StartsWith("ftp://") || unformCft.StartsWith("http://") || unformCft.StartsWith("https://"))
                {
                    //Split the file path which contain login and paswword
                    if (JobLogic.Instance.IsFileNeedsCredentials(unformCft))
                    {
                        // For Ftp
                        if (unformCft.StartsWith("ftp://"))
                        {
                            unformCft = JobLogic.Instance.GetPathWithCredentials(unformCft);
                        }
                        // For AWS S3
                        if (unformCft.StartsWith("http://") || unformCft.StartsWith("https://"))
                        {
                            unformCft = JobLogic.Instance.GetS3PathWithCredential(unformCft);
                        }
                    }
                }

                if (cf.StartsWith("ftp://") || cf.StartsWith("http://") || cf.StartsWith("https://"))
                {
                    //Split the file path which contain login and paswword
                    if (JobLogic.Instance.IsFileNeedsCredentials(cf))
                    {
                        // For Ftp
                        if (cf.StartsWith("ftp://"))
                        {
                            cf = JobLogic.Instance.GetPathWithCredentials(cf);
                        }
                        // For AWS S3
                        if (cf.StartsWith("http://") || cf.StartsWith("https://"))
                        {
                            cf = JobLogic.Instance.GetS3PathWithCredential(cf);
                        }
                    }
                }

                External.HotFolderProcessor.MoveFile(unformCft, Path.Combine(cf, jco.ContainerName));
            }
            //Quarantine-End

            //xJCF-start
            bool isxJcfMedia = jco.xJCF;
            // Non-xJCF jobs stop here; xJCF jobs get a response file written to CompletedPath as
            // <container name>.xjcf.
            if (isxJcfMedia == false)
                return;

            DataContracts.JobContract currJC = jco;

            Shared.Jobs.xJCF xjcf = new Shared.Jobs.xJCF
            {
                Id = currJC.JobId.ToString(),
                Template = currJC.TemplateName,
                Username = currJC.UserName,
                SourcePath = unformCft,
                CreateDate = currJC.ProcessStart,
                FileName = currJC.ContainerName,
                Result = "Success: "+ currJC.JobStatus + "; Error : " + currJC.ErrorCount+ "; Warnings : " + currJC.WarningCount
            };

            xjcf.Write(Path.Combine(External.xJCFProcessor.CompletedPath, xjcf.FileName + ".xjcf"));
            return;
        }

        // This function resets processor status.
        private void SetProcessorStatus(string jobId)
        {
            // Processors assigned to the job are marked not busy and the job is removed from the
            // running list; UpdateSlave(false) runs even when the proxy is null or the job is
            // unknown.
            if (RemoteSlaveObject != null)
            {
                if (RemoteSlaveObject.RunningJobList.ContainsKey(jobId))
                {
                    JobsInProcess jip = RemoteSlaveObject.RunningJobList[jobId];

                    // Iterating a copy lets the processor list be replaced meanwhile without
                    // breaking the loop.
                    IProcessorEntity[] curProc = new IProcessorEntity[Procesors.Count];
                    Procesors.CopyTo(curProc);
                    foreach (IProcessorEntity processor in curProc)
                    {
                        if (jip.ProcessorId.Contains(processor.ProcessorId))
                        {
                            if (processor.IsBusy)
                            {
                                processor.IsBusy = false;
                            }
                        }
                    }
                    EventLogger.WriteToEventLog("JobID " + jobId + ": Removing JOB",
                        "Master Controlller Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                    RemoteSlaveObject.RemoveJob(jobId, false);
                }
            }
            UpdateSlave(false);
        }

        private void SendAlertMessage(string sendtolist, string message, string jobId)
        {
            // Writes one NET SEND line per machine into <exe folder>\<jobId>.bat, runs it and
            // waits, then deletes the file in finally.
            Process p = new Process();
            string filePath = string.Empty;
            try
            {
                string directory = Assembly.GetEntryAssembly().Location;
                directory = directory.Substring(0, directory.LastIndexOf("\\"));
                filePath = Path.Combine(directory, jobId + ".bat");
                StreamWriter sw = File.CreateText(filePath);
                string command = string.Empty;
                // Quotes, &, |, <, >, ^, %, CR and LF are stripped from the message; machine names
                // keep only word characters, dots, hyphens and asterisks.
                string safeMessage = Regex.Replace(message, "[\"&|<>^%\\r\\n]", string.Empty);
                string[] senderList = sendtolist.Split(new Char[] { ',' });
                for (int i = 0; i < senderList.Length; i++)
                {
                    string machine = Regex.Replace(senderList[i], @"[^\w\.\-\*]", string.Empty);
                    command = "NET SEND " + machine + " \"" + safeMessage + "\"";
                    sw.WriteLine(command);
                }
                sw.Close();
                p.StartInfo.FileName = filePath;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                if (p.Start())
                {
                    p.WaitForExit();
                    EventLogger.WriteToEventLog("Sent Message for Job Completion " + jobId, "Master", EventLogEntryType.Information,  Resource.EventViewerFolder);
                }
                else
                {
                    EventLogger.WriteToEventLog("Send Message failed for jobid " + jobId, "Master", EventLogEntryType.Error,  Resource.EventViewerFolder);
                    p = null;
                }
            }
            catch (Exception ex)
            {
                string errorMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMessage += " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(errorMessage, "Master", EventLogEntryType.Error,  Resource.EventViewerFolder);
                p = null;
            }
            finally
            {
                if (File.Exists(filePath))
                {
                    FileInfo fi = new FileInfo(filePath);
                    fi.Delete();
                }
                if (p != null)
                {
                    p.Close();
                }
            }
        }

        private void createReportShortcut(string jobId)
        {
            try
            {
                DataContracts.JobContract jco = JobLogic.Instance.GetJobInfo(long.Parse(jobId));
                string reportPath = ConfigurationSettings.AppSettings["ReportPath"];
                reportPath = CommonLogic.Instance.GetUNCPath(reportPath);

                string containerPath = jco.ContainerPath;

                // WScript.Shell is reached late-bound (no IWshRuntimeLibrary interop assembly here);
                // where COM is missing, GetTypeFromProgID throws and the catch below logs it.
                object shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
                // Plain concatenation: ContainerPath and reportPath must end with a separator.
                string shortcutAddress = containerPath + "Shortcut to " + jobId + " Report.lnk";
                object shortcut = shell.GetType().InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, shell, new object[] { shortcutAddress });
                shortcut.GetType().InvokeMember("TargetPath", BindingFlags.SetProperty, null, shortcut, new object[] { reportPath + jobId + @"\" + "Report.xml" });
                shortcut.GetType().InvokeMember("Description", BindingFlags.SetProperty, null, shortcut, new object[] { "Aurora Report" });
                shortcut.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, shortcut, null);
            }
            catch (Exception ex)
            {
                string errorMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMessage += " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(errorMessage, "Master copying shortcut to Container ", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
        }

        #region Public Methods
        /// <summary>
        /// This method fall under public interface
        /// </summary>
        public string ProcessorsTostring()
        {
            // Each processor's public properties are written as Name:value; lines. Each element is
            // cast to ProcessorEntity, so another IProcessorEntity type throws.
            StringBuilder strProc = new StringBuilder();

            foreach (ProcessorEntity proc in Procesors)
            {
                Type objType = proc.GetType();
                PropertyInfo[] properites = objType.GetProperties();
                foreach (PropertyInfo property in properites)
                {
                    strProc.AppendFormat("{0}:{1};\n", property.Name, property.GetValue(proc, null));
                }
            }

            return strProc.ToString();
        }

        public int GetProcessorCount()
        {
            return Procesors.Count;
        }

        public int GetProcessorsInUseCount()
        {
            // Counts running jobs on the slave; 0 without a proxy or list.
            if (RemoteSlaveObject != null && RemoteSlaveObject.RunningJobList != null)
            {
                return RemoteSlaveObject.RunningJobList.Count;

            }

            return 0;
        }

        public int GetTotalVUCount()
        {
            int totalVUCount = 0;
            // Core-count configuration errors are ignored; MaxAllowedProcessor is returned, and 0
            // when not connected, inactive or on error.
            if (RemoteSlaveObject != null && Status == ConnectionStatus.Connected && IsActive)
            {
                try
                {
                    try
                    {
                        int cpuCoreCountPerVU = Convert.ToInt32(CommonLogic.Instance.GetCoreCountPerVU());
                        int customCoreCount = CommonLogic.Instance.CheckCustomCoreCount(cpuCoreCountPerVU, RemoteSlaveObject.GetSKUVersion());
                        RemoteSlaveObject.SetCustomCoreUtilizationCount(customCoreCount);
                    }
                    catch
                    { }

                    totalVUCount = RemoteSlaveObject.MaxAllowedProcessor;
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("Error while getting Max VU count " + ex.Message, "Slave Entity ",
                        EventLogEntryType.Error,  Resource.EventViewerFolder);
                }
            }
            return totalVUCount;
        }

        public void TryConnect()
        {
            //Ping ipAddress
            try
            {
                // An unanswered ping or closed port ends the attempt as Unavailable; exceptions
                // from these checks are ignored and the attempt continues.
                if (PingHost(this.HostName) == false)
                {
                    RemoteSlaveObject = null;
                    this.Status = ConnectionStatus.Unavailable;
                    return;
                }
            }
            catch (Exception)
            {
            }
            //Ping Port
            try
            {
                if (checkServiceConnection(this.HostName, this.portNumber) == false)
                {
                    RemoteSlaveObject = null;
                    this.Status = ConnectionStatus.Unavailable;
                    return;
                }
            }
            catch (Exception)
            {
            }
            //Check the ip address of the currently connected slave
            try
            {
                // A connected slave now reporting another master's MAC, or none, is dropped and
                // reconnection is attempted below.
                if (Status == ConnectionStatus.Connected && RemoteSlaveObject != null)
                {
                    if (string.IsNullOrEmpty(RemoteSlaveObject.MasterMacAddress) ||
                        RemoteSlaveObject.MasterMacAddress != CommonLogic.masterMacAddress)
                    {
                        EventLogger.WriteToEventLog(
                            "Slave: " + this.HostName + " is disconnected from master " +
                            CommonLogic.masterIpAddress, "Master Controller Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                        RemoteSlaveObject = null;
                        this.Status = ConnectionStatus.Unavailable;
                    }
                    else
                    {
                        // When slave goes down then the object is stale. Hence do not read the processor details.
                        procesors = RemoteSlaveObject.GetAvailableProcessors();
                        //Update job status
                        HandleJobStatus();
                        // A live slave returns here after the poll; reconnection steps below are
                        // skipped.
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                RemoteSlaveObject = null;
                this.Status = ConnectionStatus.Unavailable;
                EventLogger.WriteToEventLog("wrong handled exeption:>" + ex.Message, "TEST", EventLogEntryType.Error,  Resource.EventViewerFolder);
            }
            
            try
            {
                BinaryClientFormatterSinkProvider caSinkProvider = null;
                BinaryServerFormatterSinkProvider saSinkProvider = null;

                // Channel creation or registration failures are swallowed, so repeated attempts
                // continue to the proxy step.
                try
                {
                    //Receive large string. Set the format like this.
                    caSinkProvider = null;
                    saSinkProvider = new BinaryServerFormatterSinkProvider();
                    saSinkProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                    IDictionary dic = new Hashtable();
                    //Port for receiving initial messages from slave
                    dic["port"] = ConfigurationSettings.AppSettings["SlaveListenerPort"].ToString();
                    dic["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                    dic["timeout"] = ConfigurationSettings.AppSettings["SlaveListenerTimeout"].ToString();
                    TcpChannel Channel = new TcpChannel(dic, caSinkProvider, saSinkProvider);
                    RemotingConfiguration.CustomErrorsMode = System.Runtime.Remoting.CustomErrorsModes.Off;
                    ChannelServices.RegisterChannel(Channel, false);

                }
                catch
                { }

                Type t = typeof(IVerifier);
                string slaveURL = string.Format("{0}://{1}:{2}/{3}",
                                    protocolName, HostName, PortNumber, ServiceName);
                object remoteObj = Activator.GetObject(t, slaveURL);
                
                if (remoteObj != null)
                {
                    RemoteSlaveObject = remoteObj as IVerifier;
                    // An unbound slave is bound to this master; one bound elsewhere is refused.
                    if (string.IsNullOrEmpty(RemoteSlaveObject.MasterMacAddress))
                    {
                        RemoteSlaveObject.MasterIpAddress = CommonLogic.masterIpAddress;
                        RemoteSlaveObject.MasterFullyQualifiedHostName = CommonLogic.masterFullyQualifiedHostName;
                        RemoteSlaveObject.MasterMacAddress = CommonLogic.masterMacAddress;
                    }
                    else if (RemoteSlaveObject.MasterMacAddress != CommonLogic.masterMacAddress)
                    {
                        EventLogger.WriteToEventLog(
                            "Slave: " + this.HostName + " is already connected with another master. Please uninstall the master from " +
                            RemoteSlaveObject.MasterIpAddress + " and restart the slave service after that if you want to connect slave with master on " +
                            CommonLogic.masterIpAddress, "Master Controller Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                        RemoteSlaveObject = null;
                        this.Status = ConnectionStatus.Unavailable;
                        return;
                    }
                    
                    bool floatingLicense = false;
                    try
                    {
                        floatingLicense = CommonLogic.Instance.IsFloatingLicenceInUse();
                        string floatingLicenseServerIP = string.Empty;
                        string floatingLicenseServerPort = string.Empty;
                        if (floatingLicense)
                        {
                            floatingLicenseServerIP = CommonLogic.Instance.GetFloatingLicenseServerIP();
                            floatingLicenseServerPort = CommonLogic.Instance.GetFloatingLicenseServerPort();
                        }
                        RemoteSlaveObject.SetLicenseConfig(floatingLicense, floatingLicenseServerIP, floatingLicenseServerPort);
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteToEventLog("Error while trying to set license config :" + ex.ToString(), "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                    }

                    // Activation runs only without a floating licence and with online activation
                    // on.
                    if (floatingLicense == false && this.OnlineActivation)
                    {
                        if (this.LicenseKey != null)
                        {
                            if (RemoteSlaveObject != null)
                            {
                                try
                                {
                                    string licenseStr;
                                    RemoteSlaveObject.Activate(this.LicenseKey, out licenseStr);
                                }
                                catch (Exception ex)
                                {
                                    EventLogger.WriteToEventLog("Error while activating the license" + ex.ToString(), "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                }

                                try
                                {
                                    RemoteSlaveObject.SetOnlineActivationEnabled(this.OnlineActivation);
                                }
                                catch (Exception ex)
                                {
                                    EventLogger.WriteToEventLog("Error while setting online activation status " + ex.ToString(), "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                                }
                            }
                        }
                        else
                        {
                            EventLogger.WriteToEventLog("License key is not available for online activation", "Slave Verification Service", EventLogEntryType.Error,  Resource.EventViewerFolder);
                        }
                    }

                    RemoteSlaveObject.MasterVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    RemoteSlaveObject.SlaveIP = slaveURL;

                    // Each stored CIFS credential is pushed to the slave; failures are logged per
                    // path.
                    List<CifsFilePathCredentialContract> credentialList = JobLogic.Instance.GetCifsFilePathCredentials();
                    foreach (CifsFilePathCredentialContract item in credentialList)
                    {
                        string path = item.Path;
                        try
                        {
                            RemoteSlaveObject.SetSlaveCifsConnection(path, item.UserName, item.Password);
                        }
                        catch (Exception ex)
                        {
                            EventLogger.WriteToEventLog(
                                "JobService constructor: " + ex.Message,
                                "JobService", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                    }
                }
                else
                {
                    throw new Exception();
                }

                // Connected is set only after the proxy setup completed.
                Status = ConnectionStatus.Connected;
                procesors = RemoteSlaveObject.GetAvailableProcessors();
                try
                {
                    Version = RemoteSlaveObject.GetVersion();
                }
                catch (Exception ex)
                {
                    Version = string.Empty;
                    EventLogger.WriteToEventLog(
                            "Not able to get the version details from slave. Slave might not be having the API to read details. " + ex.ToString(),
                            "JobService", EventLogEntryType.Error,  Resource.EventViewerFolder);
                }
            }
            catch (Exception)
            {
                RemoteSlaveObject = null;
                Status = ConnectionStatus.Unavailable;
            }
        }

        public static bool PingHost(string nameOrAddress)
        {
            bool pingable = false;
            Ping pinger = new Ping();
            try
            {
                // Only PingException is caught; other exceptions reach TryConnect.
                PingReply reply = pinger.Send(nameOrAddress);
                pingable = reply.Status == IPStatus.Success;
            }
            catch (PingException)
            {
                // Discard PingExceptions and return false;
            }
            return pingable;
        }

        public static bool checkServiceConnection(string ipAddress, int portNo)
        {
            string host = ipAddress;
            int port = portNo;
            // Connection and a 1000 ms delay race; a faulted connect or the timeout winning
            // returns false.
            int timeout = 1000;
            bool connected = false;
            try
            {
                var tcpClient = new TcpClient();
                var connection = tcpClient.ConnectAsync(host, port).ContinueWith(
                                                        task => (task.IsFaulted) ? null : tcpClient,
                                                        TaskContinuationOptions.ExecuteSynchronously);
                var timeoutTask = Task.Delay(timeout).ContinueWith<TcpClient>(
                                             task => null, TaskContinuationOptions.ExecuteSynchronously);
                var resultTask = Task.WhenAny(connection, timeoutTask).Unwrap();
                resultTask.Wait();
                TcpClient result = resultTask.Result;
                if (result != null)
                {
                    connected = true;
                }
                else
                {
                    connected = false;
                }
            }
            catch (Exception)
            {

            }

            return connected;
        }

        public void UpdateSlave(bool isMaxTry)
        {
            // Passes the slave's Id and the max-try flag to a new SlaveConnection.
            CommonWorker.SlaveConnection obj = new CommonWorker.SlaveConnection();
            obj.UpdateSlaveCollection(this.Id, isMaxTry);
        }

        public string GetSlaveServiceName()
        {
            // The default name is returned when not connected or the remote call fails.
            string serviceName = "Aurora Verifier";
            try
            {
                if (Status == ConnectionStatus.Connected && RemoteSlaveObject != null)
                {
                    serviceName = RemoteSlaveObject.GetSlaveServiceName();
                }
            }
            catch
            {

            }
            return serviceName;
        }
        #endregion

        #endregion
    }
}
