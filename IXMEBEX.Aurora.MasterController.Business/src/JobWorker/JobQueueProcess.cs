/*
 * Keeps the master controller's in-memory job queue and dispatches waiting jobs to connected
 * slaves. The queue is an ordered list of QueueJobContract entries loaded from the database's
 * active jobs. StartQueueProcess loads the list and starts a ten-second timer. Each tick runs
 * ProcessQueueJobs, which first calls SyncJobsInQueue to abort jobs over the retry limit or
 * requeue jobs that no slave holds, then walks a snapshot of the list, checks licenses and free
 * processors and calls StartVU on a slave. User actions (remove, delete, swap, update) change the
 * same list, which one re-entrant Mutex serializes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;
using System.Xml.Linq;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.MasterController.Business.Entity;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.SlaveController.Interfaces.Entity;
using System.Security.Cryptography;
using Amazon;
using Amazon.Runtime;
using Amazon.Util;
using IXMEBEX.Aurora.MasterController.Business.SmartTemplate;
using System.Collections;
using System.Collections.Concurrent;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    /// <summary>
    /// Derives from List&lt;QueueJobContract&gt;, so dispatch order is simply list order. The
    /// methods below take queueStateValid before changing positions, but inherited members such as
    /// Clear, RemoveAll, CopyTo and the indexer take no lock of their own, so callers using them
    /// must already hold the mutex.
    /// </summary>
    public class JobQueueProcess : List<QueueJobContract>
    {
        #region Class members
        /// <summary>
        /// Static lock used only by IsProcessorsAvailable, so scans of a slave's processor list
        /// never run at the same time, whichever thread calls.
        /// </summary>
        private static object thisLock = new object();
        private static int triesToRecreate = 0;
        /// <summary>
        /// Guards the list contents. A Mutex is re-entrant for its owning thread, which lets
        /// StartQueueProcess hold it while GetJobsInQueue calls AddQueueJobContract, which waits on
        /// it again; every WaitOne needs a matching ReleaseMutex on the same thread.
        /// </summary>
        private static Mutex queueStateValid = null;
        /// <summary>
        /// Holds the id of the last job aborted through RemoveRunningJob.
        /// </summary>
        private long _lastJobAbortedByUser = 0;
        /// <summary>
        /// Holds the id of the last job aborted for exceeding the retry limit, set both in
        /// SyncJobsInQueue and in the retry check of ProcessQueueJobs.
        /// </summary>
        private long _lastJobAbortedByApp = 0;
        /// <summary>
        /// When true, ProcessQueueJobs returns at its start or leaves its job loop before the next
        /// job. DeleteAllQueueJobs sets it for its whole run and clears it in finally, overwriting
        /// any value set through IsStopProcessing meanwhile.
        /// </summary>
        private static bool isStopProcessing = false;
        /// <summary>
        /// Search key read by QueueJobContractById. Because it is one shared static, setting it and
        /// calling Find must not be interleaved with another lookup; GetQueueJobContract ensures
        /// this by holding the mutex across both steps.
        /// </summary>
        private static long currentJobId = 0;
        #endregion

        #region Class Properties
        private static JobQueueProcess instance = null;
        public static JobQueueProcess Instance
        {
            get
            {
                // Creates the single queue on first access. The mutex is created here too, so any
                // method that waits on queueStateValid relies on Instance having been read before.
                if (instance == null)
                {
                    instance = new JobQueueProcess();

                    if (queueStateValid == null)
                    {
                        queueStateValid = new Mutex(false);
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Static pass-through to isStopProcessing, readable and writable without going through
        /// Instance.
        /// </summary>
        public static bool IsStopProcessing
        {
            get { return isStopProcessing; }
            set { isStopProcessing = value; }
        }

        public long LastJobAbortedByUser
        {
            get { return _lastJobAbortedByUser; }
            set { _lastJobAbortedByUser = value; }
        }
        public long LastJobAbortedByApp
        {
            get { return _lastJobAbortedByApp; }
            set { _lastJobAbortedByApp = value; }
        }
        #endregion

        #region Queue Job Timer
        private System.Timers.Timer _processQueueTimer = null;
        /// <summary>
        /// Creates the timer on first use with a 10000 ms interval and attaches the Elapsed
        /// handler; since creation only happens while the field is null, the handler is attached
        /// once.
        /// </summary>
        private System.Timers.Timer ProcessQueueTimer
        {
            get
            {
                if (_processQueueTimer == null)
                {
                    _processQueueTimer = new System.Timers.Timer();
                    _processQueueTimer.Interval = 10000;
                    _processQueueTimer.Elapsed += new ElapsedEventHandler(_processQueueTimer_Elapsed);
                }

                return _processQueueTimer;
            }
        }

        private void _processQueueTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Turns the timer off while ProcessQueueJobs runs so a slow pass is not overlapped by
            // the next tick, then turns it back on. ProcessQueueJobs catches its own exceptions,
            // so re-enabling is reached after any normal pass.
            ProcessQueueTimer.Enabled = false;
            ProcessQueueJobs();
            ProcessQueueTimer.Enabled = true;
        }
        #endregion

        #region Queue List methods


        /// <summary>
        /// Matches the entry whose JobId equals the static currentJobId; it has no parameter for
        /// the id, so the caller sets currentJobId first.
        /// </summary>
        private static Predicate<QueueJobContract> QueueJobContractById = delegate(QueueJobContract job)
        {
            if (job.JobId == currentJobId)
                return true;
            else
                return false;
        };


        /// <summary>
        /// This method returns the next jobId to be changed.
        /// </summary>
        /// <param name="jobIndex">Index of the job in the queue.</param>

        private long SwappedJobID(int jobIndex, bool isMoveUp)
        {
            //Find the new index
            if (isMoveUp)
            {
                // Walks from jobIndex one step per call toward the top or bottom and returns the
                // id of the first neighbour that is waiting and not deleted, or 0 at either end.
                // Example: queue [A CurrentlyInProcess, B NextInQueue, C NextInQueue]; moving C up
                // checks index 1 and returns B's id, while moving B up checks A, recurses from
                // index 0 and returns 0.
                if (jobIndex == 0)
                    return 0;
                else
                    jobIndex--;
            }
            else
            {
                // Moving the last entry down has no neighbour, so 0 is returned, the same value
                // GetSwapJobID returns for a job it cannot find.
                if(jobIndex == (this.Count - 1) )
                    return 0;
                else
                    jobIndex++;
            }

            QueueJobContract newJob = this[jobIndex];
            
            // Running jobs and entries flagged as deleted are stepped over, so a moved job only
            // trades places with another waiting job.
            if (newJob.JobStatusId == (int)JobStatus.NextInQueue && !newJob.IsDeleted)
                return newJob.JobId;
            else
                return SwappedJobID(jobIndex, isMoveUp);
        }
        /// <summary>
        /// Get all the active jobs from DataBase, prepare queue job contract objects and add to Queue here
        /// </summary>
        private void GetJobsInQueue()
        {
            JobContract job = new JobContract();
            // Rebuilds the list from scratch. Clear is the inherited List method and takes no
            // lock, so the caller must hold queueStateValid, as StartQueueProcess does.
            Clear();

            // Only active jobs whose stored status is CurrentlyInProcess or NextInQueue are queued
            // below; other statuses are left out of memory.
            List<JobContract> listJobs = JobLogic.Instance.GetActiveJobs();

            try
            {
                foreach (JobContract jobItem in listJobs)
                {
                    long jobId = jobItem.JobId;
                    int jobStatusId = jobItem.JobStatusId;
                    // The cast succeeds even for values that are not defined members. Such jobs then
                    // simply match neither status.
                    JobStatus status = (JobStatus)jobStatusId;

                    if (status == JobStatus.CurrentlyInProcess || status == JobStatus.NextInQueue)
                    {
                        //Find Out from any one slave that whether Job was move to Processing Status
                        IXMEBEX.Aurora.SlaveController.Interfaces.IVerifier remoteSlave = null;
                        // Asks every slave whether it already runs the job. The first slave whose
                        // RunningJobList holds the id makes the entry CurrentlyInProcess and
                        // becomes its RemoteSlaveObject, and a failing slave is logged and
                        // skipped. With no claiming slave, the stored status stays and
                        // RemoteSlaveObject stays null, which SyncJobsInQueue then treats as a
                        // reason to put a CurrentlyInProcess job back to NextInQueue.
                        foreach (SlaveEntity slave in CommonWorker.SlaveConnection.slaveDictionary.Values)
                        {
                            try
                            {
                                if (slave.RemoteSlaveObject != null && slave.RemoteSlaveObject.RunningJobList.ContainsKey(jobId.ToString()))
                                {
                                    jobStatusId = (int)JobStatus.CurrentlyInProcess;
                                    remoteSlave = slave.RemoteSlaveObject;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                EventLogger.WriteToEventLog("GetJobsInQueue error:> " + e.ToString(), "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                            }
                        }

                        QueueJobContract queueJob = new QueueJobContract();
                        queueJob.JobId = jobId;
                        queueJob.JobStatusId = jobStatusId;
                        queueJob.SortOrder = jobItem.SortOrder;
                        queueJob.IsOnHold = jobItem.IsOnHold;
                        queueJob.RemoteSlaveObject = remoteSlave;
                        queueJob.JobPriority = jobItem.JobPriority;
                        // Goes through AddQueueJobContract so the reloaded list follows the same
                        // priority and SortOrder placement as jobs added later.
                        AddQueueJobContract(queueJob);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here ends the reload with only the jobs added so far; the remaining
                // active jobs are not queued until the next reload.
                EventLogger.WriteToEventLog("GetJobsInQueue error:> " + e.ToString(), "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Delete All the jobs from the Queue which are not already processed or processing. Jobs which are already
        /// processed or processing will not be deleted.
        /// </summary>
        public void DeleteAllQueueJobs()
        {
            try
            {
                // Raises the stop flag before waiting on the mutex, so a ProcessQueueJobs pass
                // already in its loop stops before starting jobs that are about to be deleted.
                isStopProcessing = true;
                queueStateValid.WaitOne();
                //Update Job Delete status in database one by one and finally clear the collection.
                foreach (QueueJobContract job in this)
                {
                    int jobStatusId = job.JobStatusId;
                    JobStatus status = (JobStatus)jobStatusId;
                    // Only waiting jobs are deleted; running jobs stay in the list and in the
                    // database.
                    if (status == JobStatus.NextInQueue)
                    {
                        // The flag is set before the database call, so the entry leaves the list
                        // in the RemoveAll below even when DeleteJob returns false.
                        job.IsDeleted = true;
                        long jobId = job.JobId;
                        string errorMsg = string.Empty;
                        bool deleted = JobLogic.Instance.DeleteJob(jobId, ref errorMsg);
                        if (deleted)
                        {
                            try
                            {
                                // Related entries are cleaned up only after a successful database
                                // delete, and each clean-up swallows its own exceptions so neither
                                // stops the other or the loop.
                                JobLogic.Instance.DeleteJobCeriTalkEntries(jobId.ToString());
                            }
                            catch
                            {

                            }

                            try
                            {
                                CommonLogic.Instance.DeleteReportIndexUsingJobId(jobId.ToString());
                            }
                            catch { }
                        }
                    }
                }

                // Removes the flagged entries after the loop, because removing inside the foreach
                // over this list would invalidate its enumerator.
                RemoveAll(delegate(QueueJobContract job) 
                                {
                                    return job.IsDeleted;
                                }
                        );
            }
            catch { }
            finally
            {
                // Clears the flag and releases the mutex even when a database call throws, so the
                // timer's next pass can dispatch again.
                isStopProcessing = false;
                queueStateValid.ReleaseMutex();
            }
        }

        /// <summary>
        /// This method remove a job from the master queue and stop the thread running for it at slave.
        /// </summary>
        /// <param name="jobId">Job ID that is to be removed.</param>
        /// <returns>Success or failure</returns>
        public bool RemoveRunningJob(long jobId, ref string errorMsg)
        {
            // Returns true only when the job is in the queue and the database update to
            // AbortedUser succeeds; a job not in the queue, or a failing or throwing UpdateJob,
            // gives false and leaves the entry in the list.
            bool isRemoved = false;
            QueueJobContract queueJob = GetQueueJobContract(jobId);
            if (queueJob != null)
            {
                // Recorded before the database update, so it is set even if the update fails.
                LastJobAbortedByUser = jobId;
                int jobStatusId = (int)JobStatus.AbortedUser;
                // The configured report root is turned into a UNC path, passed to UpdateJob, and
                // later extended with the job id to name this job's report folder.
                string by = ConfigurationManager.AppSettings["ReportPath"];
                by = CommonLogic.Instance.GetUNCPath(by);
                try
                {
                    isRemoved = JobLogic.Instance.UpdateJob(queueJob.JobId
                                        , null
                                        , null
                                        , DateTime.Now
                                        , jobStatusId
                                        , null
                                        , null
                                        , null
                                        , by
                                        , null
                                        , string.Empty
                                        , ref errorMsg);
                }
                catch
                {
                }
                // The API-created template is cleaned up whether or not the update succeeded,
                // using the template id stored with the job.
                JobContract jobInfo = JobLogic.Instance.GetJobInfo(jobId);
                if (jobInfo != null)
                {
                    DeleteAPICreatedTemplate(jobId, jobInfo.ProfileTemplateId);
                }

                if (isRemoved)
                {
                    try
                    {
                        // The slave is told to drop the job twice: first with false, then with
                        // true once the incomplete report has been saved and the report files
                        // copied to the master; the report steps sit between these two calls.
                        queueJob.RemoteSlaveObject.RemoveJob(queueJob.JobId.ToString(), false);
                        /*Please do not close this method before copying the report from slave*/
                        by = Path.Combine(by, jobId.ToString());

                        if (queueJob.RemoteSlaveObject == null)
                        {
                            EventLogger.WriteToEventLog("RemoveRunningJob error:> RemoteSlaveObject not found", "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                        // Asks the slave to write the partial report with the status text Aborted,
                        // User into this job's report folder on the master.
                        queueJob.RemoteSlaveObject.SaveInCompleteReport(jobId.ToString(), by, "Aborted, User");
                        // The slave-side folder is its working directory plus Jobs and the job id;
                        // e.g. working directory D:\Work and job 42 give D:\Work\Jobs\42, copied
                        // into ReportPath\42.
                        string remReportBasePath = queueJob.RemoteSlaveObject.GetWorkingDirectory();
                        remReportBasePath = Path.Combine(remReportBasePath, "Jobs");
                        remReportBasePath = Path.Combine(remReportBasePath, queueJob.JobId.ToString());
                        CommonUtility.copyReportFilesFromSlave(by, remReportBasePath, queueJob.RemoteSlaveObject);
                        string IxtavikReportFolderPath, IxtavikCopyReportPath;
                        // The extra report folder is copied only when that report type is enabled
                        // and a destination folder is configured.
                        if (CommonLogic.Instance.GetIxtavikReportEnabledStatus())
                        {
                            IxtavikReportFolderPath = Path.Combine(by, "IxtavikReport");
                            IxtavikCopyReportPath = CommonLogic.Instance.GetIxtavikReportFolderPath();
                            if (!string.IsNullOrEmpty(IxtavikCopyReportPath))
                            {
                                CommonLogic.Instance.CopyIxtavikReportFolder(IxtavikReportFolderPath, IxtavikCopyReportPath);
                            }
                        }
                        queueJob.RemoteSlaveObject.RemoveJob(queueJob.JobId.ToString(), true);
                        EventLogger.WriteToEventLog("JobID " + queueJob.JobId.ToString() + " aborted by user", "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                    }
                    catch
                    {
                    }
                    finally
                    {
                        //remove the license
                        CommonLogic.Instance.ReleaseUsedLicenses(queueJob.JobId);
                        // Runs in finally after the used licenses are released, so the hot-folder
                        // container is handled even when a slave call above throws.
                        HotFolderReportAndMoveAbortedConatainer(queueJob.JobId);
                    }
                    // Stops the entry's running-status check before it leaves the list, then asks
                    // SlaveConnection to update its slave collection list.
                    queueJob.DisableStatusCheck();
                    Remove(queueJob);
                    new SlaveConnection().UpdateSlaveCollectionList();

                    isRemoved = true;
                }
            }

            return isRemoved;
        }

        /// <summary>
        /// Returns the Last Completed Job ID
        /// </summary>
        public long GetLastJobCompleted()
        {
            // Reads the value kept statically on SlaveEntity; this queue keeps no record of
            // completions itself.
            return IXMEBEX.Aurora.MasterController.Business.Entity.SlaveEntity.LastJobCompleted;
        }


        /// <summary>
        /// Check if Auto fix option is selected.
        /// </summary>
        /// <param name="templateXML">Template XML</param>
        private bool CheckIfAutoFixLicenseCheckIsRequired(string templateXML)
        {
            // Requires both a positive AutoFix license count and a test with a correction
            // selected. The count is checked first, so the XML is not parsed when there is no
            // license.
            return (CommonLogic.Instance.AutoFixCorrectionCount() > 0 && IsXmlHasAutoFixCorrection(templateXML));
        }

        /// <summary>
        /// Check if atleast one test has auto fix option selected.
        /// </summary>
        /// <param name="qcTestsXml">QcTests XML</param>
        /// <returns>true if qc has at least one test with autofix option selectd else false</returns>
        private bool IsXmlHasAutoFixCorrection(string qcTestsXml)
        {
            // Null or empty XML means no tests and gives false; other text goes to
            // XDocument.Parse, which throws on malformed XML.
            if (string.IsNullOrEmpty(qcTestsXml))
                return false;

            //Gets all the test xml elements under <Setup>
            XDocument setupDoc = XDocument.Parse(qcTestsXml);
            // Descendants finds Setup elements at any depth of the document.
            List<XElement> allTestNodes = setupDoc.Descendants("Setup").ToList();

            foreach (XElement test in allTestNodes)
            {
                XAttribute autoFix = test.Attribute("autoFixOptions");
                // A test counts only when autoFixOptions is present, non-empty and not exactly No
                // Correction; the comparison is case-sensitive.
                if (autoFix != null && !string.IsNullOrEmpty(autoFix.Value) && autoFix.Value != "No Correction")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// This method syncs the jobs status in Queue. If any job is aborted or completed in the backend, this method
        /// updates the status in the Queue memory.
        /// </summary>
        private void SyncJobsInQueue()
        {
            // Works on a copy taken under the mutex so the loop can call Remove, which changes the
            // list, without breaking enumeration. The copy holds the same entry objects, so status
            // changes made through them show in the list too.
            QueueJobContract[] cloneJobs = new QueueJobContract[0];
            try
            {
                queueStateValid.WaitOne();
                
                cloneJobs = new QueueJobContract[this.Count];
                CopyTo(cloneJobs);
            }
            catch { }
            finally
            {
                queueStateValid.ReleaseMutex();
            }

            // MaxTryCount defaults to 3 when empty, and a configured 0 becomes 1 so at least one
            // attempt is allowed; e.g. with 0 configured, a job is aborted once its stored try
            // count reaches 2.
            string _maxTryCount = ConfigurationManager.AppSettings["MaxTryCount"].ToString();
            string _maxTryCountToConnect = ConfigurationManager.AppSettings["MaxTryCountToConnect"].ToString();

            if (string.IsNullOrEmpty(_maxTryCount))
                _maxTryCount = "3";
            else
            {
                if (_maxTryCount.Trim() == "0")
                    _maxTryCount = "1";
            }

            // MaxTryCountToConnect defaults to 3 and is raised to 3 when configured lower; e.g. 2
            // becomes 3.
            if (string.IsNullOrEmpty(_maxTryCountToConnect))
                _maxTryCountToConnect = "3";

            if (int.Parse(_maxTryCountToConnect) < 3)
                _maxTryCountToConnect = "3";


            foreach (QueueJobContract queueJob in cloneJobs)
            {
                // Entries flagged by DeleteJobInQueue are dropped here, after their running-status
                // check is stopped.
                if(queueJob.IsDeleted)
                {
                    queueJob.DisableStatusCheck();
                    Remove(queueJob);
                }

                int jobStatusId = queueJob.JobStatusId;
                JobStatus status = (JobStatus)jobStatusId;
                // Only entries the queue believes are running are checked, with two outcomes:
                // abort when the stored try count is over the limit, otherwise requeue when no
                // slave holds the job or connection attempts are used up.
                if (status == JobStatus.CurrentlyInProcess)
                {
                    JobContract jobInfo = JobLogic.Instance.GetJobInfo(queueJob.JobId);
                    // Gets the list's own entry equal to the snapshot entry; it is null when the
                    // entry has already left the list.
                    QueueJobContract tempQueueJob = GetQueueJobContractFromList(queueJob);
                    // Compares the try count stored in the database, which ProcessQueueJobs raises
                    // on each start, with the limit; e.g. with limit 3, a stored count of 4
                    // aborts.
                    if(jobInfo.MaxTryCount > int.Parse(_maxTryCount))
                    {
                        EventLogger.WriteToEventLog("Exceeds maximum try count. Aborting job :" + queueJob.JobId.ToString(), "Master Controller Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                        string errorMsg = string.Empty;
                        bool isRemoved = false;
                        // Recorded before the database update, like LastJobAbortedByUser in
                        // RemoveRunningJob.
                        LastJobAbortedByApp = queueJob.JobId;
                        jobStatusId = (int)JobStatus.AbortedApplication;
                        string by = ConfigurationSettings.AppSettings["ReportPath"];
                        by = CommonLogic.Instance.GetUNCPath(by);

                        try
                        {
                            // Writes AbortedApplication, the end time, the report root and the
                            // current try count. Only a true result leads on to the slave clean-up
                            // and removal below, so a failed update leaves the job in the list for
                            // the next pass.
                            isRemoved = JobLogic.Instance.UpdateJob(queueJob.JobId
                                        , null
                                        , null
                                        , DateTime.Now
                                        , jobStatusId
                                        , null
                                        , null
                                        , null
                                        , by
                                        , jobInfo.MaxTryCount
                                        , string.Empty
                                        , ref errorMsg);
                        }
                        catch
                        {
                            EventLogger.WriteToEventLog("SyncJobsInQueue()->JobLogic.Instance.UpdateJob FAILED", "MasterController.Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                        }
                        // Runs before the update result is checked, so the API-created template is
                        // deleted even when the update failed.
                        DeleteAPICreatedTemplate(jobInfo.JobId, jobInfo.ProfileTemplateId);
                        if (isRemoved)
                        {
                            // Records whether the slave removal inside the try was reached; when
                            // an earlier slave call throws, finally removes the job from the slave
                            // instead.
                            bool jobMoveHandlingSucceeded = false;
                            by = Path.Combine(by, queueJob.JobId.ToString());
                            try
                            {
                                // Saves the partial report as Aborted, Application and copies the
                                // slave's Jobs folder for this job into the master's report folder
                                // before the slave drops the job.
                                tempQueueJob.RemoteSlaveObject.SaveInCompleteReport(queueJob.JobId.ToString(), by, "Aborted, Application");
                                EventLogger.WriteToEventLog("JobID " + queueJob.JobId.ToString() + " aborted because of max try count reached", "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                                string remReportBasePath = tempQueueJob.RemoteSlaveObject.GetWorkingDirectory();
                                remReportBasePath = Path.Combine(remReportBasePath, "Jobs");
                                remReportBasePath = Path.Combine(remReportBasePath, queueJob.JobId.ToString());                                
                                CommonUtility.copyReportFilesFromSlave(by, remReportBasePath, tempQueueJob.RemoteSlaveObject);
                                tempQueueJob.RemoteSlaveObject.RemoveJob(queueJob.JobId.ToString(), true);
                                jobMoveHandlingSucceeded = true;
                                string IxtavikReportFolderPath, IxtavikCopyReportPath;
                                if (CommonLogic.Instance.GetIxtavikReportEnabledStatus())
                                {
                                    IxtavikReportFolderPath = Path.Combine(by, "IxtavikReport");
                                    IxtavikCopyReportPath = CommonLogic.Instance.GetIxtavikReportFolderPath();
                                    if (!string.IsNullOrEmpty(IxtavikCopyReportPath))
                                    {
                                        CommonLogic.Instance.CopyIxtavikReportFolder(IxtavikReportFolderPath, IxtavikCopyReportPath);
                                    }
                                }
                            }
                            catch
                            {
                                EventLogger.WriteToEventLog("SyncJobsInQueue()->SaveInCompleteReport() FAILED", "MasterController.Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                            }
                            finally
                            {
                                if (!jobMoveHandlingSucceeded)
                                {
                                    tempQueueJob.RemoteSlaveObject.RemoveJob(queueJob.JobId.ToString(), true);
                                }
                                // Licenses are released and the hot-folder container is handled
                                // whether or not the slave calls succeeded.
                                CommonLogic.Instance.ReleaseUsedLicenses(queueJob.JobId);
                                HotFolderReportAndMoveAbortedConatainer(queueJob.JobId);
                            }
                            // The entry leaves the list only after a successful database update,
                            // followed by a refresh of the slave collection.
                            queueJob.DisableStatusCheck();
                            Remove(queueJob);
                            new SlaveConnection().UpdateSlaveCollectionList();
                        }
                    }
                    else if (queueJob.RemoteSlaveObject == null || queueJob.MaxTryToConnect > int.Parse(_maxTryCountToConnect))//Since it is processing, one of the remote slave should have taken it.
                    {
                        //There is a chance that the remote slaveobject is deleted in SlaveConnection.cs 1st functions updateSlaveStatus after connection timeout. 
                        //Anyway some how it did not process the job. putting it in queue seems to be a good option
                        EventLogger.WriteToEventLog("JobID " + queueJob.JobId.ToString() + " MaxTryToConnect value: " + queueJob.MaxTryToConnect.ToString(), "Master Controller Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                        // Only the in-memory status changes; the database is not written here.
                        // Because ProcessQueueJobs takes its snapshot after this method returns,
                        // the job is offered to the dispatch loop again in the same pass.
                        jobStatusId = (int)JobStatus.NextInQueue;
                        // The change is made on the list's entry, which is the same object as the
                        // snapshot entry.
                        tempQueueJob.JobStatusId = jobStatusId;
                        JobLogic.Instance.IsQueueChanged = true;
                        EventLogger.WriteToEventLog("JobID " + queueJob.JobId.ToString() + " status changed from currently in process to next in queue", "Master Controller Business", EventLogEntryType.Information, Resource.EventViewerFolder);

                    }
                }
            }
        }

        /// <summary>
        /// Updates the jobstatus in Table

        /// </summary>
        private void updateHoldFolderStatus(long jobId, string containerPath, string containerName)
        {
            string hotFolderPath = string.Empty;
            // Trailing slashes of both kinds are trimmed from both paths so C:\HF\ and C:\HF
            // compare equal.
            hotFolderPath = containerPath.TrimEnd(new char[] { '/', '\\' });

            //container is from Hot Folder Monitoring
            List<HotFolderContract> hotFolders = JobLogic.Instance.GetHotFolders();
            
            // Picks the first configured hot folder that is the container's own folder or, when
            // that hot folder watches subfolders, one of its ancestors.
            HotFolderContract hotFolder = hotFolders.Find(folder =>
            {
                string hotFolderPath2 = folder.HotFolderPath.TrimEnd(new char[] { '/', '\\' });
                if (hotFolderPath.StartsWith(hotFolderPath2, StringComparison.OrdinalIgnoreCase))
                {
                    if (hotFolderPath.Equals(hotFolderPath2, StringComparison.OrdinalIgnoreCase))
                    {
                        return true; //Case like: hotFolderPath = "C:\HotFolderMonitoring\Container", hotFolderPath2 = "C:\HotFolderMonitoring\Container"
                    }
                    else
                    {
                        // For a deeper path, the character right after the prefix must be a
                        // separator, so a sibling that only shares the prefix does not match:
                        // C:\HF\X\Clip matches C:\HF, but C:\HFX\Clip does not, because index 5
                        // holds X.
                        if (!folder.Subfolders)
                            return false; //Case like: hotFolderPath = "C:\HotFolderMonitoring\Container", hotFolderPath2 = "C:\HotFolderMonitoring"

                        //Case like:
                        //  hotFolderPath = "C:\HotFolderMonitoring\XXX\Container", hotFolderPath2 = "C:\HotFolderMonitoring"
                        //  hotFolderPath = "C:\HotFolderMonitoring\Container\Sub__Container", hotFolderPath2 = "C:\HotFolderMonitoring\Container"
                        //  hotFolderPath = "C:/HotFolderMonitoring/Container/Sub__Container", hotFolderPath2 = "C:/HotFolderMonitoring/Container"
                        return (hotFolderPath[hotFolderPath2.Length] == '/' || hotFolderPath[hotFolderPath2.Length] == '\\');
                    }
                }
                else
                    return false;
            });

            if (hotFolder != null)
            {
                // Records the item as Aborted, Application under the matched hot folder; a failed
                // update is only logged, and no hot folder match means nothing is recorded.
                if (!JobLogic.Instance.UpdateHotFolderItemStatus(hotFolder.HotFolderPath, containerName, jobId, "Aborted, Application", null))
                {
                    EventLogger.WriteToEventLog("Hot folder job status not updated when updating it as 'Aborted, Application'", "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                }

            }
        }

        /// <summary>
        /// This method will return the Queue job contract object as per the passed job ID
        /// </summary>
        public QueueJobContract GetQueueJobContract(long jobId)
        {
            QueueJobContract queueJob = null;

            try
            {
                // Holds the mutex across setting currentJobId and calling Find, since the
                // predicate reads that shared static; returns null when no entry has the id.
                queueStateValid.WaitOne();

                currentJobId = jobId;
                queueJob = Find(QueueJobContractById);
            }
            catch
            { }
            finally
            {
                queueStateValid.ReleaseMutex();
            }

            return queueJob;
        }

        /// <summary>
        /// Same lookup without taking the mutex. Its callers here, SwapJobOrder and GetSwapJobID,
        /// already hold it, which keeps the shared currentJobId from being changed between the set
        /// and the Find.
        /// </summary>
        public QueueJobContract GetQueueJobContractWithoutWait( long jobId)
        {
            QueueJobContract queueJob = null;

            try
            {
                currentJobId = jobId;
                queueJob = Find(QueueJobContractById);
            }
            catch
            { }

            return queueJob;
        }


        /// <summary>
        /// Returns the list's entry equal to the given one. For an entry no longer in the list,
        /// IndexOf gives -1, the indexer throws, and the empty catch turns that into null; null
        /// input also gives null.
        /// </summary>
        public QueueJobContract GetQueueJobContractFromList(QueueJobContract queueJob)
        {
            QueueJobContract queueJobFromList = null;
            if (queueJob != null)
            {
                try
                {
                    queueStateValid.WaitOne();

                    queueJobFromList = this[this.IndexOf(queueJob)];
                }
                catch
                { }
                finally
                {
                    queueStateValid.ReleaseMutex();
                }
            }
            return queueJobFromList;
        }

      

        /// <summary>
        /// Add a queuejob to the list synchronously
        /// </summary>
        public void AddQueueJobContract(QueueJobContract item)
        {
            try
            {
                queueStateValid.WaitOne();

                int jobPriority = item.JobPriority;
                // Lower JobPriority numbers sit nearer the front, SortOrder 1 always goes to the
                // front, and priority 9 or an empty list skips the scan. Example: priorities
                // [2,5,5,7] and a new priority-5 job with SortOrder 3 go before the first strictly
                // larger priority, index 3, giving [2,5,5,5,7], so equal priorities keep arrival
                // order.
                if (jobPriority == 9 || Count == 0)
                {
                    if (item.SortOrder == 1)
                    {
                        Insert(0, item);
                    }
                    else
                    {
                        Add(item);
                    }
                }
                else
                {
                    bool isInserted = false;
                    for (int index = 0; index < Count; index++)
                    {
                        if (this[index].JobPriority > jobPriority)
                        {
                            isInserted = true;
                            if (item.SortOrder == 1)
                            {
                                Insert(0, item);
                                break;
                            }
                            else
                            {
                                Insert(index, item);
                                break;
                            }
                        }
                    }

                    // No larger priority was found, so the job goes to the end unless SortOrder 1
                    // puts it first.
                    if (!isInserted)
                    {
                        if (item.SortOrder == 1)
                        {
                            Insert(0, item);
                        }
                        else
                        {
                            Add(item);
                        }
                    }
                }
            }
            catch
            { }
            finally
            {
                queueStateValid.ReleaseMutex();
            }
        }

        /// <summary>
        /// Declared without override, so it hides List&lt;T&gt;.Remove: the mutex is taken only
        /// when called through a JobQueueProcess reference, and a call through a
        /// List&lt;QueueJobContract&gt; variable runs the base method unlocked. Returns false when
        /// the entry is absent or the wait throws.
        /// </summary>
        public bool Remove(QueueJobContract item)
        {
            bool isRemoved = false;
            try
            {
                queueStateValid.WaitOne();

                isRemoved = base.Remove(item);
            }
            catch
            { }
            finally
            {
                queueStateValid.ReleaseMutex();
            }
            return isRemoved;
        }


        #endregion

        #region Queue List Methods - Used when Queue is initially loaded
        /// <summary>
        ///  This method is invoked only when back end queue is empty and we are adding new jobs in front end queue
        /// </summary>
        public void StartQueueProcess()
        {
            // Stops the timer first so no pass runs while the list is cleared and reloaded; a
            // reload failure is swallowed and the timer still restarts.
            ProcessQueueTimer.Stop();

            try
            {
                queueStateValid.WaitOne();

                //This is done to get the list of jobs from DB into the Queue, as Queue is yet to start processing.
                GetJobsInQueue();
            }
            catch
            { }
            finally
            {
                queueStateValid.ReleaseMutex();
            }

            ProcessQueueTimer.Start();
        }
        #endregion

        #region Queue List Methods - Used while the queue is processing
        /// <summary>
        /// Update Job In Queue 
        /// </summary>
        /// <param name="jobId">Job Queue id</param>
        /// <param name="sortOrder">Sort Order</param>
        /// <param name="jobStatusId">Job Status</param>
        /// <param name="isOnHold">Is On Hold</param>
        public void UpdateJobInQueue(long jobId, long sortOrder, int jobStatusId, bool isOnHold)
        {
            // Changes only the in-memory entry, and a job not in the list is ignored. Each field
            // is written only when the matching CommonUtility check accepts the passed value, so a
            // value the check rejects leaves that field as it was.
            QueueJobContract job = GetQueueJobContract(jobId);
            if (job != null)
            {
                //Update here if there is a change
                if (CommonUtility.checkLongValue(sortOrder))
                    job.SortOrder = sortOrder;

                if (CommonUtility.checkLongValue(jobStatusId))
                    job.JobStatusId = jobStatusId;

                if (CommonUtility.checkBooleanValue(isOnHold))
                    job.IsOnHold = isOnHold;

            }
        }

        /// <summary>
        /// Delete A Job From Queue
        /// </summary>
        public bool DeleteJobInQueue(long jobId)
        {
            bool returnValue = false;
            QueueJobContract deleteTempQueueJob = null;
            try
            {
                // Only flags the entry: SyncJobsInQueue removes it on its next pass, and
                // ProcessQueueJobs skips flagged entries meanwhile; the database is not touched.
                // For a job not in the list, setting the flag on null throws, the catch swallows
                // it and false is returned.
                deleteTempQueueJob = GetQueueJobContract(jobId);                

                //Update here if there is a change
                deleteTempQueueJob.IsDeleted = true;
                returnValue = true;
            }
            catch (Exception e)
            {
            }
            finally
            {
                // The hot-folder container is handled only when the job was found.
                if (deleteTempQueueJob != null)
                {
                    HotFolderReportAndMoveAbortedConatainer(deleteTempQueueJob.JobId);
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Swaps the job order.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="swapJobId">The swap job id.</param>
        public void SwapJobOrder(long jobId, long swapJobId)
        {
            try
            {
                queueStateValid.WaitOne();


                // Uses the no-wait lookups because the mutex is already held here; if either job
                // is missing nothing changes.
                QueueJobContract tempQueueJob = GetQueueJobContractWithoutWait(jobId);
                QueueJobContract tempSwapQueueJob = GetQueueJobContractWithoutWait(swapJobId);

                if (tempQueueJob != null && tempSwapQueueJob != null)
                {
                    //Swap Sort order for both jobs
                    int currentIndex = IndexOf(tempQueueJob);
                    int swapIndex = IndexOf(tempSwapQueueJob);
                    // Swaps both the SortOrder values and the list positions, keeping the
                    // in-memory order and the sort keys in step. Example: A at index 1 with
                    // SortOrder 10 and B at index 2 with SortOrder 11 end as B at index 1 with 10
                    // and A at index 2 with 11.
                    long currentSortOrder = tempQueueJob.SortOrder;
                    long swapSortOrder = tempSwapQueueJob.SortOrder;
                    tempQueueJob.SortOrder = swapSortOrder;
                    tempSwapQueueJob.SortOrder = currentSortOrder;

                    this[currentIndex] = tempSwapQueueJob;
                    this[swapIndex] = tempQueueJob;
                }
            }
            catch
            { }
            finally
            {
                queueStateValid.ReleaseMutex();
            }
        }


        /// <summary>
        /// Return swaped id
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="isMoveUp">The swap job id.</param>
        public long GetSwapJobID(long jobId, bool isMoveUp)
        {
            // Returns 0 when the job is not in the list, when it has no waiting neighbour in the
            // chosen direction, or when anything in the lookup throws.
            long swapJobId = 0;
            try
            {
                queueStateValid.WaitOne();

                QueueJobContract tempQueueJob = GetQueueJobContractWithoutWait(jobId);
                if (tempQueueJob != null)
                {
                    int currentIndex = IndexOf(tempQueueJob);
                    swapJobId = SwappedJobID(currentIndex, isMoveUp);
                }
            }
            catch
            { }
            finally
            {
                queueStateValid.ReleaseMutex();
            }
            return swapJobId;
        }
        #endregion

        #region Processing
        #region HotFolder Related

        /// <summary>
        /// Finishes the hot-folder side of an aborted or deleted job: chooses a destination for the
        /// container, records it, prepares folders, stamps Report.xml with the destination file
        /// path and, for a non-cascaded hot folder, copies the report folder there. Exceptions from
        /// the main body are not caught here and reach the caller, though finally still runs.
        /// </summary>
        private void HotFolderReportAndMoveAbortedConatainer(long jobId)
        {
            //container is from Hot Folder Monitoring
            HotFolderContract hotFolder = null;
            JobContract jc = null;
            try
            {
                jc = JobLogic.Instance.GetJobInfo(jobId);

                // A job missing from the database or whose xJCF flag is false returns with nothing
                // done; hotFolder is still null then, so finally does nothing either.
                if(jc == null)
                    return;

                if (!jc.xJCF)
                    return;

                // The hot folder is found from the job's initial container path; with no match,
                // the problem is logged and the method returns.
                hotFolder = JobLogic.GetHotFolder(jc.GetInitialContainerPath());

                if (hotFolder == null)
                {
                    EventLogger.WriteToEventLog("HotFolderReportAndMoveAbortedConatainer error:> hotfolder not found", "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                    return;
                }

                // MOVE_LOGIC: Handling of leave file in place for aborted jobs
                if (hotFolder.LeaveFilesInPlace)
                {
                    // A hot folder that leaves files in place gets the InPlace status and no move.
                    // Because jc and hotFolder are both set at this return, finally then runs its
                    // Processed update too.
                    if (!JobLogic.Instance.UpdateHotFolderItemStatus(hotFolder.HotFolderPath, jc.ContainerName, jobId, "InPlace", null))
                    {
                        EventLogger.WriteToEventLog("HotFolderReportAndMoveAbortedConatainer error:> UpdateHotFolderItemStatus fail", "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                    }

                    return;
                }

                //Move aborted result directory to report path/jobid
                string currReportFolder = ConfigurationManager.AppSettings["ReportPath"];
                // The report folder is ReportPath as a UNC path plus the job id, e.g.
                // \\host\Reports\42, and the report file inside it is named Report.xml.
                currReportFolder = CommonLogic.Instance.GetUNCPath(currReportFolder);
                currReportFolder = Path.Combine(currReportFolder, jobId.ToString());
                string currReportFile = Path.Combine(currReportFolder, "Report.xml");  //Hard coded instead of getting from config optimization.

                // MOVE_LOGIC: Get the destination location for moving the file/container
                string errorContainerDestLocForAbortedJobs = "";
                // Without the template-location option, the container goes to the error path when
                // the job has errors and to the success path otherwise; with it,
                // GetFinalFileMoveLocation decides from the job's results.
                if (!hotFolder.UseTemplateMoveContainerLocation)
                {
                    if (jc.ErrorCount > 0)
                    {
                        errorContainerDestLocForAbortedJobs = hotFolder.ErrorPath;
                    }
                    else
                    {
                        errorContainerDestLocForAbortedJobs = hotFolder.SuccessPath; //Move the failed module to success path if the file is read. MORE IMPORTANT for OTP
                    }
                }
                else
                {
                    errorContainerDestLocForAbortedJobs = GetFinalFileMoveLocation(jc);
                }

                if (!String.IsNullOrEmpty(errorContainerDestLocForAbortedJobs))
                {
                    // FTP and HTTP(S) destinations that need credentials are rewritten by JobLogic
                    // to carry them; local and UNC paths pass through unchanged.
                    if (errorContainerDestLocForAbortedJobs.StartsWith("ftp://") && JobLogic.Instance.IsFileNeedsCredentials(errorContainerDestLocForAbortedJobs))
                    {
                        errorContainerDestLocForAbortedJobs = JobLogic.Instance.GetPathWithCredentials(errorContainerDestLocForAbortedJobs);
                    }
                    if (errorContainerDestLocForAbortedJobs.StartsWith("http://") || errorContainerDestLocForAbortedJobs.StartsWith("https://"))
                    {
                        if (JobLogic.Instance.IsFileNeedsCredentials(errorContainerDestLocForAbortedJobs))
                        {
                            errorContainerDestLocForAbortedJobs = JobLogic.Instance.GetS3PathWithCredential(errorContainerDestLocForAbortedJobs);
                        }
                    }
                }

                // A non-cascaded hot folder gets one subfolder per job named container.jobId; e.g.
                // destination D:\Err, container clip.mxf and job 42 give D:\Err\clip.mxf.42.
                if (hotFolder.Cascaded == 0)
                {
                    errorContainerDestLocForAbortedJobs = errorContainerDestLocForAbortedJobs + @"\" + jc.ContainerName + "." + jobId.ToString();
                }

                // Continuing the example, destFilePath becomes D:\Err\clip.mxf.42\clip.mxf; it is
                // stamped into Report.xml below, while the item record update that follows passes
                // a null status and hotFolder.ErrorPath.
                string destFilePath = Path.Combine(errorContainerDestLocForAbortedJobs, jc.ContainerName);

                // MOVE_LOGIC: Update the hf_item status to Processed and destination path
                if (!JobLogic.Instance.UpdateHotFolderItemStatus(hotFolder.HotFolderPath, jc.ContainerName, jobId, null, hotFolder.ErrorPath))
                {
                    EventLogger.WriteToEventLog("HotFolderReportAndMoveAbortedConatainer error:> UpdateHotFolderItemStatus fail", "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                }

                // MOVE_LOGIC: Prepare the destination directories
                try
                {
                    // Each folder is created in its own try, so a failure on one is logged without
                    // skipping the other or the report steps.
                    AuroraPath.CheckAndCreateDirectory(errorContainerDestLocForAbortedJobs); //Error path
                }
                catch (Exception re)
                {
                    EventLogger.WriteToEventLog("HotFolderReportAndMoveAbortedConatainer error:> " + re.Message, "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                }

                try
                {
                    AuroraPath.CheckAndCreateDirectory(currReportFolder); //reportfolders
                }
                catch (Exception re)
                {
                    EventLogger.WriteToEventLog("HotFolderReportAndMoveAbortedConatainer error:> " + re.Message, "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                }

                // Report.xml is changed only when it exists, and only its first AuroraReport
                // JobInfo node gets the attribute. Appending an attribute whose name is already
                // present replaces the old one, so repeated runs do not duplicate it.
                if (File.Exists(currReportFile))
                {
                    try
                    {
                        XmlDocument reportXML = new XmlDocument();
                        reportXML.Load(currReportFile);
                        XmlNode jobInfo = reportXML.SelectSingleNode("//AuroraReport//JobInfo");

                        if (jobInfo != null)
                        {
                            XmlAttribute reportAttr = reportXML.CreateAttribute("DestinationFilePath");
                            reportAttr.Value = destFilePath;
                            jobInfo.Attributes.Append(reportAttr);
                            reportXML.Save(currReportFile);
                        }
                    }
                    catch (Exception e)
                    {
                        EventLogger.WriteToEventLog("HotFolderReportAndMoveAbortedConatainer error:> " + e.Message, "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }

                // Only a non-cascaded hot folder gets a copy of the report folder in the per-job
                // destination built above.
                if(hotFolder.Cascaded == 0)
                {
                    AuroraPath.CopyDirectory(currReportFolder, errorContainerDestLocForAbortedJobs);
                }

            }
            finally
            {
                // Runs on every path that found both the job and its hot folder, including the
                // InPlace return and exceptions from the body, and leaves the item marked
                // Processed.
                if (jc != null && hotFolder != null)
                {
                    if (!JobLogic.Instance.UpdateHotFolderItemStatus(hotFolder.HotFolderPath, jc.ContainerName, jobId, "Processed", null))
                    {
                        EventLogger.WriteToEventLog("HotFolderReportAndMoveAbortedConatainer error:> UpdateHotFolderItemStatus fail", "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }
            }
        }

        // MOVE_LOGIC: Get the file location based on job results
        static private string GetFinalFileMoveLocation(JobContract jc)
        {
            // Returns an empty string when the job has no template contract. Both status tests
            // below rely on the numeric order of the JobStatus members.
            string fileMoveLocation = string.Empty;

            if (jc.JobTemplateContract != null)
            {
                // The pass location applies when there are no errors or warnings and the status
                // lies above None and up to CompleteNoErrorsOrWarnings.
                if (!string.IsNullOrEmpty(jc.JobTemplateContract.PassMoveContainerLocation) && jc.ErrorCount <= 0 && jc.WarningCount <= 0
                    && jc.JobStatusId > (int)JobStatus.None && jc.JobStatusId <= (int)JobStatus.CompleteNoErrorsOrWarnings)
                {
                    fileMoveLocation = jc.JobTemplateContract.PassMoveContainerLocation;
                }

                // Checked after the pass test, so any error or warning, or a status from
                // CompleteWithWarnings through AbortedTemplate, replaces it with the fail
                // location. Example: 0 errors and 2 warnings skip the pass branch and select
                // FailMoveContainerLocation.
                if (jc.ErrorCount > 0 || jc.WarningCount > 0 
                    || (jc.JobStatusId >= (int)JobStatus.CompleteWithWarnings && jc.JobStatusId <= (int)JobStatus.AbortedTemplate))
                {
                    //if jobstatus value is incorrect even then move to failed location
                    fileMoveLocation = jc.JobTemplateContract.FailMoveContainerLocation;
                }

                if (string.IsNullOrEmpty(fileMoveLocation))  //If move container location is not specified for each job status, then consider the default job container location
                {
                    // This also covers a matched pass or fail location that is itself empty.
                    fileMoveLocation = jc.ContainerMoveDestination;
                }
            }

            return fileMoveLocation;
        }
        #endregion

        /// <summary>
        /// This method will invoke when the Queue Timer is elapses.
        /// First check there is any slave resource available for processing. For each slave which is available for processing,
        /// iterate through various processors. 
        /// For each processor inside the slave, fetch the job information for the next job in the queue which is has the
        /// QueueStatus = Queued and IsOnHold = false. Prepare the streams and streams properties XML and pass it with 
        /// the processor ID and the slave ID (with processor) to start the VU process.
        /// </summary>
        public void ProcessQueueJobs()
        {
            try
            {
                // A stop request ends the pass before any slave is queried.
                if (isStopProcessing)
                    return;

                //Check if any slave available for processing. If no slave is available, no need to proceed processing jobs.
                List<SlaveEntity> activeSlaves = SlaveConnection.GetActiveSlavesList();
                // The pass goes on only when at least one connected slave uses fewer processors
                // than it allows.
                bool isSlaveAvailableForProcessing = IsSlaveAvailableForProcessing(ref activeSlaves);

                if ( !isSlaveAvailableForProcessing)
                    return;

                // Syncing first aborts over-limit jobs and requeues orphaned ones, so the snapshot
                // below already reflects those changes.
                SyncJobsInQueue();
                bool isJobProcessed = false;
                // The snapshot lets Remove run during the loop; its entries are the list's own
                // objects, so status writes made through GetQueueJobContractFromList show in both.
                QueueJobContract[] cloneJobs = new QueueJobContract[0];
                try
                {
                    queueStateValid.WaitOne();

                    cloneJobs = new QueueJobContract[this.Count];
                    CopyTo(cloneJobs);
                }
                catch { }
                finally
                {
                    queueStateValid.ReleaseMutex();
                }
                //max retry count
                int maxRetry = 5;
                try
                {
                    // Reads the same MaxTryCount key as SyncJobsInQueue, but falls back to 5 when
                    // the value cannot be read or parsed, and a configured 0 is kept as 0 here.
                    maxRetry = int.Parse(ConfigurationManager.AppSettings["MaxTryCount"].ToString());
                }
                catch
                {
                    maxRetry = 5;   //By Default max retry count is 5.
                }

                // check whether multi core support is enabled.
                int enableMultiCoreSupport = 0;
                // TryParse leaves 0, multicore off, when the value is not an integer.
                Int32.TryParse(ConfigurationManager.AppSettings["EnableMulticoreSupport"].ToString(), out enableMultiCoreSupport);

                // These settings are read once per pass and shared by every job started in it; the
                // ones set to fixed strings here are refreshed per job further down.
                string ReportXMLEncodingType = ConfigurationManager.AppSettings["ReportXMLEncodingType"];
                string MaxVUMemoryInGBValue = ConfigurationManager.AppSettings["MaxVUMemoryInGB"];
                int SequenceFileReadWaitDuration = CommonLogic.Instance.GetSequenceFileReadWaitDuration();
                int SequenceFileSkipFrames = CommonLogic.Instance.GetSequenceFileSkipFrames();
                string SequenceFileFrameRate = CommonLogic.Instance.GetSequenceFileFrameRate();
                string CalcTimecodeBasedOnFrameNum = CommonLogic.Instance.GetCalcTimecodeBasedOnFrameNum() ? "1" : "0";
                string DisplayBitsAsMilliVolts = "0";
                string CustomResultsXSL = "0";
                string MD5HashEnabled = "0";
                string AudioLoudnessCorrectionCSVLogEnabled = CommonLogic.Instance.GetAudioCorrectionCSVLogEnabledStatus().ToString();
                string DolbyLoudnessFolderPath = CommonLogic.Instance.GetDolbyLoudnessFolderPath();
                string IxtavikReportEnabled = "False";
                string IxtavikReportType = "0";
                string IsCeriTalkJob = "False";
                string JobName = "None";
                string MediasetName = "None";
                string priority = "Low";

                //Loop through each job in the Queue and check whether the Queue has to start any job if there is slave and processor
                //available for processing.
                foreach (QueueJobContract queueJob in cloneJobs)
                {
                    // Checked before each job so DeleteAllQueueJobs can stop dispatch part-way
                    // through a pass.
                    if (isStopProcessing)
                        break;

                    int jobStatusId = queueJob.JobStatusId;
                    JobStatus status = (JobStatus)jobStatusId;
                    // Only waiting jobs that are neither on hold nor flagged as deleted are
                    // considered.
                    if (status == JobStatus.NextInQueue && !queueJob.IsOnHold && !queueJob.IsDeleted)
                    {
                        // Reset per job; it becomes true once a slave runs the job or when the
                        // template XML is empty, and then ends the slave and processor loops for
                        // this job.
                        isJobProcessed = false;

                        bool useNativeHardingFPATest = false, useHardingFPA4KTest = false, useAutoFixCorrection = false, usePVQ = false, useTekMOS = false;
                        bool isVideo4KType = false;
                        JobContract jobInfo = JobLogic.Instance.GetJobInfo(queueJob.JobId);
                        ProfileTemplateContract queueTemplate = null;
                        if (jobInfo != null)
                        {
                            // This first look at the template only sets the license flags used
                            // when a slave turns out to be running the job already; the XML sent
                            // with a start is rebuilt later.
                            queueTemplate = ProfileWorker.TemplateLogic.Instance.GetTemplateById(jobInfo.ProfileTemplateId);

                            List<StreamContract> streamsList = jobInfo.JobStreams;  // Used only in case of HardingFPA4K. Determining whether streams are 4K videos or not
                            // Only the first stream decides whether the job is treated as 4K; see
                            // IsVideoOf4KType.
                            isVideo4KType = IsVideoOf4KType(streamsList);
                            if (queueTemplate != null)
                            {
                                if (queueTemplate.ProfileQcTests != null)
                                {
                                    string templateXML = queueTemplate.ProfileQcTests.Xml;
                                    // templateXML here is a block-local copy, so any attribute
                                    // CheckHardingFPATestRequired adds is discarded; only the
                                    // flags matter at this point.
                                    CheckHardingFPATestRequired(isVideo4KType, ref useNativeHardingFPATest, ref useHardingFPA4KTest, ref templateXML);
                                    useAutoFixCorrection = CheckIfAutoFixLicenseCheckIsRequired(templateXML);
                                    usePVQ = CheckIfPVQLicenseCheckIsRequired(templateXML);
                                    useTekMOS = CheckIfTekMosLicenseCheckIsRequired(templateXML);

                                }
                            }
                            else if (jobInfo.TemplateId == -1)
                            {
                                // A job with TemplateId -1 uses the built-in move template instead
                                // of a stored one.
                                queueTemplate = GenerateMoveTemplate();
                            }
                        }else
                        {
                            EventLogger.WriteToEventLog("JobID " + queueJob.JobId.ToString() + " failed to process: JobInfo is not found in the DataBase ", "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                            // A job missing from the database is logged and skipped, and it stays
                            // in the queue.
                            continue;
                        }
                        
                        //Get the latest list of active slaves (since we are going to do jobs - refresh the info from database)
                        List<SlaveEntity> refreshedSlaves = SlaveConnection.GetActiveSlavesList();
                        // Slaves are reloaded for each job because earlier starts in this pass may
                        // have used the last free processors; with none free, the whole pass ends,
                        // not just this job.
                        bool isSlaveNewlyAvailable = IsSlaveAvailableForProcessing(ref refreshedSlaves);
                        if (!isSlaveNewlyAvailable)
                            return;

                        foreach (SlaveEntity slave in refreshedSlaves)
                        {
                            if (isJobProcessed)
                                break;

                            //WCF SlaveObject is created only after start of connection
                            if (slave.RemoteSlaveObject != null)
                            {
                                try
                                {
                                    // Pushes the current audio report, fingerprint and timecode
                                    // settings to every slave with a connection object; a failing
                                    // slave is ignored here.
                                    slave.RemoteSlaveObject.SetAdvancedAudioReportEnabled(CommonLogic.Instance.GetAdvancedAudioReportEnabled());
                                    slave.RemoteSlaveObject.SetGenerateAudioFingerprintEnabked(CommonLogic.Instance.GetAnalyticsCompareFingerprintsEnabled());
                                    slave.RemoteSlaveObject.SetCalcTimecodeBasedOnFrameNum(CommonLogic.Instance.GetCalcTimecodeBasedOnFrameNum());
                                }
                                catch { }
                            }


                            // Only a connected slave with a connection object is asked whether it
                            // already runs the job.
                            if (slave.Status == ConnectionStatus.Connected && slave.RemoteSlaveObject != null)
                            {
                                //if the job has already started thr thread in VU. Don't process
                                if (slave.RemoteSlaveObject.RunningJobList.ContainsKey(queueJob.JobId.ToString()))
                                {
                                    // The slave already runs this job, so the entry is only marked
                                    // CurrentlyInProcess and added to the in-process license sets;
                                    // isJobProcessed makes the next iteration leave the slave loop
                                    // without starting it again.
                                    QueueJobContract tempQueueJob = GetQueueJobContractFromList(queueJob);
                                    //Update the status of job to Processing
                                    tempQueueJob.JobStatusId = (int)JobStatus.CurrentlyInProcess;
                                    isJobProcessed = true;

                                    if (useNativeHardingFPATest)
                                        CommonLogic.Instance.CheckAndAddToHardingFPAFilesInProcess(jobInfo.JobId);
                                    if (useHardingFPA4KTest)
                                        CommonLogic.Instance.CheckAndAddToHardingFPA4KFilesInProcess(jobInfo.JobId);
                                    if (useAutoFixCorrection)
                                        CommonLogic.Instance.CheckAndAddToAutoFixFilesInProcess(jobInfo.JobId);
                                    if (usePVQ)
                                        CommonLogic.Instance.CheckAndAddToPVQFilesInProcess(jobInfo.JobId);
                                    if (useTekMOS)
                                        CommonLogic.Instance.CheckAndAddToTekMOSFilesInProcess(jobInfo.JobId);

                                    continue;
                                }
                            }

                            //If the job is not started. Check for available resource and unassigned job and start it
                            if (slave.Status == ConnectionStatus.Connected && slave.RemoteSlaveObject != null && slave.RemoteSlaveObject.UsedProcessors < slave.RemoteSlaveObject.MaxAllowedProcessor)
                            {
                                // Over the retry limit, the job is aborted as AbortedApplication
                                // instead of started. Example: with maxRetry 5, a stored try count
                                // of 6 takes this branch.
                                if (jobInfo.MaxTryCount > maxRetry)
                                {
                                    string errorMsg = string.Empty;
                                    // The abort status and end time are set on the JobInfo copy,
                                    // which UpdateJob writes further down.
                                    jobInfo.JobStatusId = (int)JobStatus.AbortedApplication;
                                    jobInfo.ProcessEnd = DateTime.Now;
                                    bool isJobUpdated = false;
                                    LastJobAbortedByApp = jobInfo.JobId;
                                    string destCopyReportPath = ConfigurationManager.AppSettings["ReportPath"];
                                    destCopyReportPath = CommonLogic.Instance.GetUNCPath(destCopyReportPath);
                                    try
                                    {
                                        string sourceLocation = jobInfo.UnFormattedContainerPath;
                                        string containerName = jobInfo.ContainerName;
                                        string containerPath1 = sourceLocation;
                                        // The container path is folder plus name, except for a
                                        // presigned URL, which is used as it is.
                                        if (!sourceLocation.IsPresignedUrl()) //if this is a presigned url, there will be already the credentials embedded in the url, do not combine it that would not be done
                                            containerPath1 = Path.Combine(sourceLocation, containerName);

                                        string containerPath = containerPath1;
                                        //Embed credentials for ftp
                                        if (sourceLocation.StartsWith("ftp://") && JobLogic.Instance.IsFileNeedsCredentials(sourceLocation))
                                        {
                                            // For FTP, the credential-bearing path is built from
                                            // the source folder and replaces the combined path.
                                            containerPath = JobLogic.Instance.GetPathWithCredentials(sourceLocation);
                                        }

                                        //Embed credentials for Amazon S3
                                        if (sourceLocation.StartsWith("http://") || sourceLocation.StartsWith("https://"))
                                        {
                                            if (JobLogic.Instance.IsFileNeedsCredentials(sourceLocation))
                                            {
                                                containerPath = JobLogic.Instance.GetS3PathWithCredential(sourceLocation);
                                            }
                                        }

                                        // Stores a hash for the hot-folder item computed from the
                                        // credential-bearing container path.
                                        JobLogic.Instance.UpdateHotFolderItemHashCode(jobInfo.JobId, containerPath);


                                        // Script_At_Job_Error.bat 
                                        try
                                        {
                                            // The job-error script runs only when the script
                                            // details read from the report folder say Yes. It
                                            // receives the quoted container path and report path
                                            // plus the extra arguments from those details, and its
                                            // output goes to Script_Output.log; script failures
                                            // are ignored.
                                            string reportPath = Path.Combine(destCopyReportPath, jobInfo.JobId.ToString());
                                            string[] returnValue = CommonLogic.Instance.readExecuteScritpDetailsFromXml(reportPath, jobInfo.JobId);
                                            bool fileExecuteScriptEnabled = "Yes".Equals(returnValue[0], StringComparison.OrdinalIgnoreCase);
                                            if (fileExecuteScriptEnabled)
                                            {
                                                string arguements = "\"" + containerPath1 + "\" \"" + reportPath + "\" " + returnValue[2];
                                                CommonLogic.Instance.ExecuteScript(returnValue[1], arguements, reportPath + "\\Script_Output.log", jobInfo.JobId);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                        }

                                        // Writes the aborted JobInfo back; the template cleanup
                                        // follows whether or not the write succeeded.
                                        isJobUpdated = JobLogic.Instance.UpdateJob(jobInfo, ref errorMsg);
                                        DeleteAPICreatedTemplate(jobInfo.JobId, jobInfo.ProfileTemplateId);
                                    }
                                    catch
                                    { }

                                    // Licenses, container move and removal from the queue happen
                                    // only after a successful write.
                                    if (isJobUpdated)
                                    {                                      
                                        //remove the license
                                        CommonLogic.Instance.ReleaseUsedLicenses(jobInfo.JobId);
                                        HotFolderReportAndMoveAbortedConatainer(jobInfo.JobId);
                                        EventLogger.WriteToEventLog("JobID " + jobInfo.JobId.ToString() + " aborted and maxtrycount for job is " + jobInfo.MaxTryCount, "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                                        queueJob.DisableStatusCheck();
                                        Remove(queueJob);
                                        new SlaveConnection().UpdateSlaveCollectionList();
                                    }
                                }
                                else if (!slave.IsChanged || jobInfo.MaxTryCount > 0)
                                {
                                    //Smart Template begin
                                    if (jobInfo.HasSmartTemplate)
                                    {
                                        // This branch runs on a slave whose IsChanged flag is
                                        // false, or for a job already tried at least once. A smart
                                        // template picks the real template by name from the
                                        // container; when no such template exists and the returned
                                        // message asks for a move, the job becomes a move job
                                        // (TemplateId -1, name *Move*) and is saved.
                                        try
                                        {
                                            string srvMsg = string.Empty;
                                            string moveDestination = string.Empty;
                                            SmartTemplateProcessor smartTemplateProcessor = new SmartTemplateProcessor(System.Convert.ToInt32(jobInfo.TemplateId), Path.Combine(jobInfo.ContainerPath, jobInfo.ContainerName));
                                            string actualTemplateName = smartTemplateProcessor.GetActualTemplateName(out srvMsg, out moveDestination);
                                            queueTemplate = ProfileWorker.TemplateLogic.Instance.GetTemplateByName(actualTemplateName);
                                            if (queueTemplate != null)
                                            {
                                                jobInfo.ProfileTemplateId = queueTemplate.Id;
                                                jobInfo.ProfileTemplateName = actualTemplateName;
                                            }

                                            //Handle the case when template name not found for move action
                                            if (queueTemplate == null)
                                            {
                                                // ToLower makes the comparison case-insensitive;
                                                // only these two messages turn the job into a move.
                                                if (srvMsg.ToLower().Equals("movecontainer") || srvMsg.ToLower().Equals("otherwizemovecontainer"))
                                                {
                                                    jobInfo.TemplateId = -1;
                                                    jobInfo.TemplateName = "*Move*";
                                                    jobInfo.ContainerMoveDestination = actualTemplateName;
                                                    jobInfo.ContainerMoveReason = moveDestination;
                                                    string errorMsg = string.Empty;
                                                    JobLogic.Instance.UpdateJob(jobInfo, ref errorMsg);
                                                    queueTemplate = GenerateMoveTemplate();
                                                }
                                            }
                                        }
                                        catch (Exception re)
                                        {
                                            // Any smart-template error aborts the job with start
                                            // and end set to now, and break leaves the slave loop,
                                            // so this job is not started in this pass.
                                            EventLogger.WriteToEventLog("Process SmartTemplate error:> " + re.Message, "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                                            jobInfo.JobStatusId = (int)JobStatus.AbortedApplication;
                                            try
                                            {
                                                string errorMsg = string.Empty;
                                                jobInfo.ProcessStart = jobInfo.ProcessEnd = DateTime.Now;
                                                JobLogic.Instance.UpdateJob(jobInfo, ref errorMsg);
                                            }
                                            catch
                                            { }
                                            break;
                                        }

                                    }
                                    //Smart Template end
                                    try
                                    {
                                        // Per-job settings are read fresh here; when one of these
                                        // calls throws, the remaining values keep those from the
                                        // previous job or the defaults set before the loop.
                                        DisplayBitsAsMilliVolts = ConfigurationManager.AppSettings["DisplayBitsAsMilliVolts"];
                                        CustomResultsXSL = CommonLogic.Instance.GetCustomFormattedResultsXSL();
                                        CustomResultsXSL = CommonLogic.Instance.GetLanguageFormattedResultsXSL(CustomResultsXSL);
                                        MD5HashEnabled = CommonLogic.Instance.GetMD5HashEnabledStatus() ? "1" : "0";
                                        IxtavikReportEnabled = CommonLogic.Instance.GetIxtavikReportEnabledStatus() ? "True" : "False";
                                        IxtavikReportType = CommonLogic.Instance.GetIxtavikReportType();
                                        // Keys missing from the returned dictionary keep their
                                        // earlier values, which may come from a previous job in
                                        // this pass.
                                        Dictionary<string, string> ceriTalkJobInfo = CommonLogic.Instance.GetCeriTalkJobInfoByAuroraJob(jobInfo.JobId.ToString());
                                        if (ceriTalkJobInfo != null)
                                        {
                                            if (ceriTalkJobInfo.ContainsKey("IsCeriTalkJob"))
                                            {
                                                IsCeriTalkJob = ceriTalkJobInfo["IsCeriTalkJob"];
                                            }
                                            if (ceriTalkJobInfo.ContainsKey("JobName"))
                                            {
                                                JobName = ceriTalkJobInfo["JobName"];
                                            }
                                            if (ceriTalkJobInfo.ContainsKey("MediasetName"))
                                            {
                                                MediasetName = ceriTalkJobInfo["MediasetName"];
                                            }
                                        }


                                    }
                                    catch
                                    {
                                    }

                                    string templateXML = string.Empty;
                                    string fileReadConditionXML = string.Empty;
                                    string defaultConditionsXML = string.Empty;
                                    string audioConditionsXML = string.Empty;
                                    string QCTestConditionsXML = string.Empty;
                                    // With no template, every XML stays empty, and the empty
                                    // templateXML later marks the job handled without a start.
                                    if (queueTemplate != null)
                                    {
                                        templateXML = queueTemplate.Xml;

                                        //Set Stream path in template
                                        if (!string.IsNullOrEmpty(templateXML))
                                        {
                                            // Stream information from the job is added to the
                                            // template XML before it is sent.
                                            templateXML = TemplateLogic.Instance.AppendStreamInfoToTemplateXML(jobInfo, templateXML);
                                        }
                                        if (queueTemplate.ProfileDefault != null)
                                        {
                                            defaultConditionsXML = queueTemplate.ProfileDefault.Xml;
                                            // The default-conditions XML gets the configured
                                            // timecode order before it is sent.
                                            TimeCodeUpdate(ref defaultConditionsXML);
                                        }
                                        if (queueTemplate.ProfileAudioReport != null)
                                        {
                                            audioConditionsXML = queueTemplate.ProfileAudioReport.Xml;
                                        }
                                        if (queueTemplate.ProfileFileRead != null)
                                        {
                                            fileReadConditionXML = queueTemplate.ProfileFileRead.Xml;
                                        }
                                        //Check for override
                                        if (jobInfo.FileReadProfileID > 0)
                                        {
                                            // A positive FileReadProfileID on the job overrides
                                            // the template's file-read profile; a missing profile
                                            // is logged and the template's one is kept.
                                            int fileReadProfileId = System.Convert.ToInt32(jobInfo.FileReadProfileID);
                                            IXMEBEX.Aurora.MasterController.Business.DataContracts.Template.ProfileContract fileReadProfileInfo = IXMEBEX.Aurora.MasterController.Business.ProfileWorker.ProfileLogic.Instance.GetProfileById(fileReadProfileId);
                                            if (fileReadProfileInfo != null)
                                            {
                                                fileReadConditionXML = fileReadProfileInfo.Xml;
                                            }
                                            else
                                            {
                                                EventLogger.WriteToEventLog("Error while processing the JobID " + queueJob.JobId.ToString() + ". File read condition is not found in the DataBase ", "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                                            }
                                        }
                                        if (queueTemplate.ProfileQcTests != null)
                                        {
                                            QCTestConditionsXML = queueTemplate.ProfileQcTests.Xml;
                                            // This time the adjusted QC tests XML is kept and
                                            // sent, including useNativeTest when the native flag
                                            // is chosen; AutoFix options are injected only after
                                            // the license flags are computed.
                                            CheckHardingFPATestRequired(isVideo4KType, ref useNativeHardingFPATest, ref useHardingFPA4KTest, ref QCTestConditionsXML);
                                            useAutoFixCorrection = CheckIfAutoFixLicenseCheckIsRequired(QCTestConditionsXML);
                                            usePVQ = CheckIfPVQLicenseCheckIsRequired(QCTestConditionsXML);
                                            useTekMOS = CheckIfTekMosLicenseCheckIsRequired(QCTestConditionsXML);
                                            QCTestConditionsXML = ProfileLogic.Instance.InjectAutoFixOptions(QCTestConditionsXML);
                                        }

                                    }
                                    else
                                    {
                                        EventLogger.WriteToEventLog("JobID " + queueJob.JobId.ToString() + " failed to process: Template is not found in the DataBase ", "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                                    }
                                    //vdas included
                                    int vdasProcessorCount = 0;
                                    int standaloneProcessorCount = 0;
                                    // The used-unit counters are clamped to the standalone
                                    // processor count, or to 0 when there is none. Example: 5 used
                                    // AutoFix units with 4 standalone processors are reset to 4.
                                    CommonLogic.Instance.GetProcessors(ref vdasProcessorCount, ref standaloneProcessorCount);
                                    //reset HardingFPAUseUnits if it's exceeding the max units.
                                    int usedNativeHFPAUnits = CommonLogic.Instance.UsedHardingFPAUnits;
                                    if (usedNativeHFPAUnits > standaloneProcessorCount)
                                    {
                                        if (standaloneProcessorCount > 0)
                                            CommonLogic.Instance.UsedHardingFPAUnits = standaloneProcessorCount;
                                        else
                                            CommonLogic.Instance.UsedHardingFPAUnits = 0;
                                    }
                                    //vdas included
                                    //reset AutoFixCorrection if it's exceeding the max units.
                                    int usedAutoFixUnits = CommonLogic.Instance.UsedAutoFixCorrection;
                                    if (usedAutoFixUnits > standaloneProcessorCount)
                                    {
                                        if (standaloneProcessorCount > 0)
                                            CommonLogic.Instance.UsedAutoFixCorrection = standaloneProcessorCount;
                                        else
                                            CommonLogic.Instance.UsedAutoFixCorrection = 0;
                                    }
                                    //vdas included
                                    //reset PVQAutoFif it's exceeding the max units.
                                    int usedPVQAutoFixUnits = CommonLogic.Instance.UsedPVQLicenseCount;
                                    if (usedPVQAutoFixUnits > standaloneProcessorCount)
                                    {
                                        if (standaloneProcessorCount > 0)
                                            CommonLogic.Instance.UsedPVQLicenseCount = standaloneProcessorCount;
                                        else
                                            CommonLogic.Instance.UsedPVQLicenseCount = 0;
                                    }                                    

                                    // License gates in order: HasHardingFPALicense, which may
                                    // switch the job from the native to the 4K flag, then PVQ,
                                    // AutoFix and useTekMOS; each later gate applies only when its
                                    // flag is set and compares files in process with the licensed
                                    // count.
                                    bool hasHardingFPALicense = HasHardingFPALicense(isVideo4KType, ref useNativeHardingFPATest, ref useHardingFPA4KTest, jobInfo.JobId, ref QCTestConditionsXML);
                                    if (hasHardingFPALicense)
                                    {
                                        if(!usePVQ || CommonLogic.Instance.GetCountOfPVQFilesInProcess() < CommonLogic.Instance.PVQLicenseCount())
                                        {
                                            if(!useAutoFixCorrection || CommonLogic.Instance.GetCountOfAutoFixFilesInProcess() < CommonLogic.Instance.AutoFixCorrectionCount())
                                            {
                                                if(!useTekMOS  || CommonLogic.Instance.GetCountOfTekMOSFilesInProcess() < CommonLogic.Instance.TekMosLicenseCount())
                                                {
                                                    //Available slave has free processor. Send the processor id and job id as Start Job CLI parameters.
                                                    foreach (IProcessorEntity processor in slave.Procesors)
                                                    {
                                                        if (isJobProcessed)
                                                            break;

                                                        // The loop variable is not used: each iteration asks
                                                        // IsProcessorsAvailable about the slave's whole
                                                        // list, so the check repeats at most once per
                                                        // processor until the job is handled.
                                                        string freeProcessorId = string.Empty;
                                                        int requiredCoreCountPerVU = 1;
                                                        // Cores per VU defaults to 1 when the setting is not
                                                        // an integer.
                                                        if (!Int32.TryParse(CommonLogic.Instance.GetCoreCountPerVU(), out requiredCoreCountPerVU))
                                                            requiredCoreCountPerVU = 1;

                                                        if (IsProcessorsAvailable(requiredCoreCountPerVU/* requiredProcessorCount */, slave.Procesors, out freeProcessorId))
                                                        {
                                                            bool isJobStarted = false;

                                                            // An empty template XML is not sent; the job is
                                                            // marked handled so this pass moves on, and its
                                                            // status stays NextInQueue.
                                                            if (templateXML != "")
                                                            {
                                                                //Call start VU
                                                                string actualUserName = jobInfo.UserName;

                                                                string aesEncryptiionKey = string.Empty;
                                                                //Only for Windows platform.
                                                                if (CommonLogic.Instance.GetLookForDecryptionKeyProperty())
                                                                {
                                                                    // The decryption key is looked up by the container's
                                                                    // folder plus name.
                                                                    aesEncryptiionKey = JobLogic.Instance.GetJobAESKey(Path.Combine(jobInfo.ContainerPath, jobInfo.ContainerName));
                                                                }

                                                                // The report path sent to the slave is the raw
                                                                // configured ReportPath plus the job id, without the
                                                                // UNC conversion used elsewhere.
                                                                string destReportPath = ConfigurationSettings.AppSettings["ReportPath"].ToString() + @"\" + jobInfo.JobId.ToString();
                                                                string containerPath1 = jobInfo.ContainerPath;
                                                                bool isPresignedUrl;
                                                                isPresignedUrl = containerPath1.IsPresignedUrl();

                                                                if(!isPresignedUrl)
                                                                    containerPath1 = Path.Combine(jobInfo.ContainerPath, jobInfo.ContainerName);

                                                                string containerPath = containerPath1;
                                                                string xmlData = String.Empty;
                                                                // IMF asset details are loaded for the container;
                                                                // they are passed on only when the call returns 0
                                                                // and yields XML.
                                                                int imfResult = CommonLogic.Instance.LoadAndGetAssetDetailsXml(containerPath, out xmlData);

                                                                string signVersion = "V4";
                                                                string sessionTokens = "SESSION_TOKEN_NULL";
                                                                // For HTTP(S) containers that need credentials and
                                                                // are not presigned, IAM role credentials are
                                                                // inserted after the scheme; otherwise a stored S3
                                                                // credential entry matching the bucket and endpoint
                                                                // supplies the signature version and session token.
                                                                if (containerPath.IsHttp())
                                                                {
                                                                    try
                                                                    {
                                                                        if (JobLogic.Instance.IsFileNeedsCredentials(containerPath) && !containerPath.IsPresignedUrl())
                                                                        {
                                                                            string accessKey = "";
                                                                            string secretKey = "";
                                                                            var iamRoleCredentials = IXMEBEX.Aurora.Shared.S3.getS3CredentialsFromIAMRole();
                                                                            if (iamRoleCredentials != null)
                                                                            {

                                                                                accessKey = iamRoleCredentials.AccessKeyId;
                                                                                secretKey = iamRoleCredentials.SecretAccessKey;
                                                                                sessionTokens = iamRoleCredentials.Token;
                                                                                signVersion = "V4";
                                                                            }

                                                                            string protocol = "";
                                                                            int tempFirstIndx = containerPath.IndexOf("//");
                                                                            if (tempFirstIndx != -1)
                                                                            {
                                                                                protocol = containerPath.Substring(0, tempFirstIndx);
                                                                            }
                                                                            if (!string.IsNullOrEmpty(protocol))
                                                                            {
                                                                                protocol = protocol.ToLower();
                                                                            }
                                                                            containerPath = containerPath.Substring(0, protocol.Length + 2) + accessKey + ":" + secretKey + "@" + containerPath.Substring(protocol.Length + 2);
                                                                        }
                                                                        else
                                                                        {
                                                                            // The stored credential lookup compares against the
                                                                            // path with any embedded credentials removed.
                                                                            string pathWithoutCred = containerPath.GetPathWithoutCredentials();
                                                                            var objContract = JobLogic.Instance.GetS3FilePathCredentials().Where(x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();
                                                                            if (objContract != null)
                                                                            {
                                                                                signVersion = objContract.SignatureVersion;
                                                                                sessionTokens = objContract.SessionTokens;
                                                                            }
                                                                        }
                                                                    }
                                                                    catch (Exception e)
                                                                    {
                                                                    }
                                                                }

                                                                // Script_At_Job_Start.bat 
                                                                try
                                                                {
                                                                    // The start script uses the unformatted source path
                                                                    // and the UNC report folder, which is created first
                                                                    // so the script's log has a place to go.
                                                                    string sourceLocation = jobInfo.UnFormattedContainerPath;
                                                                    string containerName = jobInfo.ContainerName;
                                                                    string containerPath2 = sourceLocation;
                                                                    if (!sourceLocation.IsPresignedUrl()) //if this is a presigned url, there will be already the credentials embedded in the url, do not combine it that would not be done
                                                                        containerPath2 = Path.Combine(sourceLocation, containerName);

                                                                    string destCopyReportPath = ConfigurationManager.AppSettings["ReportPath"];
                                                                    destCopyReportPath = CommonLogic.Instance.GetUNCPath(destCopyReportPath);
                                                                    string reportPath = Path.Combine(destCopyReportPath, jobInfo.JobId.ToString());

                                                                    string[] returnValue = CommonLogic.Instance.readExecuteScritpDetailsFromDefaultCondXml(defaultConditionsXML, jobInfo.JobId.ToString());
                                                                    bool fileExecuteScriptEnabled = "Yes".Equals(returnValue[0], StringComparison.OrdinalIgnoreCase);
                                                                    if (fileExecuteScriptEnabled)
                                                                    {
                                                                        CreateJobReportFolder(reportPath);
                                                                        string arguements = "\"" + containerPath2 + "\" \"" + reportPath + "\" " + returnValue[2];
                                                                        CommonLogic.Instance.ExecuteScript(returnValue[1], arguements, reportPath + "\\Script_At_Job_Start_Output.log", jobInfo.JobId);
                                                                    }
                                                                }
                                                                catch (Exception ex)
                                                                {
                                                                }


                                                                // Every parameter is added with Add, which throws on
                                                                // a duplicate key, so each new parameter needs its
                                                                // own key name.
                                                                Dictionary<string, string> paramList = new Dictionary<string, string>();
                                                                paramList.Add("FilePath", containerPath);  //to be removed from slaveworker. use wrportpath instead
                                                                paramList.Add("ReportPath", destReportPath);
                                                                paramList.Add("JobID", jobInfo.JobId.ToString());
                                                                paramList.Add("TemplateXML", templateXML);
                                                                paramList.Add("ProcessorID", freeProcessorId);                      //To be deduced from inifile on slave else uncomment later
                                                                paramList.Add("SlaveID", slave.Id.ToString());                      //To be removed from slaveworker. use wrportpath instead
                                                                paramList.Add("UserName", actualUserName);
                                                                paramList.Add("IsGenerateTemplateEnabled", jobInfo.IsGenerateTemplate.ToString());
                                                                paramList.Add("IsMultiCoreEnabled", enableMultiCoreSupport.ToString());
                                                                paramList.Add("SequenceFileReadWaitDuration", SequenceFileReadWaitDuration.ToString());
                                                                paramList.Add("SequenceFileSkipFrames", SequenceFileSkipFrames.ToString());
                                                                paramList.Add("SequenceFileFrameRate", SequenceFileFrameRate.ToString());
                                                                paramList.Add("CalcTimecodeBasedOnFrameNum", CalcTimecodeBasedOnFrameNum.ToString());
                                                                paramList.Add("DisplayBitsAsMilliVolts", DisplayBitsAsMilliVolts);
                                                                paramList.Add("CustomResultsXSL", CustomResultsXSL);
                                                                paramList.Add("MD5HashEnabled", MD5HashEnabled);
                                                                paramList.Add("JobEcryptionKey", aesEncryptiionKey);
                                                                paramList.Add("IxtavikReportEnabled", IxtavikReportEnabled);
                                                                paramList.Add("IxtavikReportType", IxtavikReportType);
                                                                paramList.Add("IsCeriTalkJob", IsCeriTalkJob);
                                                                paramList.Add("JobName", JobName);
                                                                paramList.Add("MediasetName", MediasetName);
                                                                //Fix to DE41795
                                                                int jobPriority = jobInfo.JobPriority;
                                                                // Job priority 1 to 3 maps to High, 4 to 6 to
                                                                // Medium, and everything else, including 7 to 9 and
                                                                // values outside 1 to 9, to Low.
                                                                if (jobPriority == 1 || jobPriority == 2 || jobPriority == 3)
                                                                {
                                                                    priority = "High";
                                                                }
                                                                else if (jobPriority == 4 || jobPriority == 5 || jobPriority == 6)
                                                                {
                                                                    priority = "Medium";
                                                                }
                                                                else if (jobPriority == 7 || jobPriority == 8 || jobPriority == 9)
                                                                {
                                                                    priority = "Low";
                                                                }
                                                                else
                                                                {
                                                                    priority = "Low";
                                                                }

                                                                paramList.Add("Priority", priority);
                                                                //Added for FilRead/Default/AudioLayout/QC
                                                                paramList.Add("FileReadConditionsXML", fileReadConditionXML);
                                                                paramList.Add("DefaultConditionsXML", defaultConditionsXML);
                                                                paramList.Add("AudioLayoutAndReportingXML", audioConditionsXML);
                                                                paramList.Add("QCTestsXML", QCTestConditionsXML);

                                                                // The AutoFix, PVQ and useTekMOS flags are taken
                                                                // again from the final QC tests XML after
                                                                // InjectAutoFixOptions, while the 4K flag comes from
                                                                // HasHardingFPALicense, which may have switched the
                                                                // job.
                                                                useAutoFixCorrection = CheckIfAutoFixLicenseCheckIsRequired(QCTestConditionsXML);                                                              
                                                                if (useAutoFixCorrection)
                                                                {
                                                                    paramList.Add("AutoFixCorrection", "AutoFixOn");
                                                                }
                                                                usePVQ = CheckIfPVQLicenseCheckIsRequired(QCTestConditionsXML);
                                                                if (usePVQ)                                                                
                                                                {
                                                                    paramList.Add("PVQEnabled", "PVQOn");
                                                                }
                                                                if (useHardingFPA4KTest)
                                                                {
                                                                    paramList.Add("HardingFPA4K", "HardingFPA4KOn");
                                                                }

                                                                paramList.Add("AudioLoudnessCorrectionCSVLogEnabled", AudioLoudnessCorrectionCSVLogEnabled);
                                                                paramList.Add("DolbyLoudnessFolderPath", DolbyLoudnessFolderPath);

                                                                EventLogger.WriteToEventLog("Calling start VU for JobID " + queueJob.JobId.ToString() + " started on host " + slave.HostName + " and processorId(s) " + freeProcessorId + " MaxRetry to connect " + queueJob.MaxTryToConnect, "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                                                                bool isGrowingFileEnabled = CommonLogic.Instance.GetGrowingFileEnabled();
                                                                string GrowingFileEnabled = isGrowingFileEnabled ? "1" : "0";
                                                                paramList.Add("GrowingFileEnabled", GrowingFileEnabled);

                                                                // The stabilization interval is sent as 10 when
                                                                // growing-file support is off.
                                                                string StabilizationInterval = isGrowingFileEnabled ? CommonLogic.Instance.GetGrowingFileStabilizationInterval().ToString() : "10";
                                                                paramList.Add("GrowingFileStabilizationInterval", StabilizationInterval);

                                                                string CheckSideCarFiles = (CommonLogic.Instance.GetCheckSideCarFilesProperty());
                                                                paramList.Add("CheckSideCarFiles", CheckSideCarFiles);

                                                                useTekMOS = CheckIfTekMosLicenseCheckIsRequired(QCTestConditionsXML);
                                                                if (useTekMOS)
                                                                {
                                                                    paramList.Add("TekMOSEnabled", "TekMOSOn");
                                                                }
                                                                paramList.Add("ReportXMLEncodingType", ReportXMLEncodingType);

                                                                if (imfResult == 0 && !string.IsNullOrEmpty(xmlData))
                                                                    paramList.Add("ImfDatabaseXmlData", xmlData);

                                                                string DolbyEnabledStatus = CommonLogic.Instance.GetDolbyEnabled();
                                                                paramList.Add("DolbyEnabledStatus", DolbyEnabledStatus);

                                                                string HEVCEnabled = CommonLogic.Instance.GetHEVCEnabled();
                                                                paramList.Add("HEVCEnabledStatus", HEVCEnabled);
                                                                // Any signature version other than V4 is sent as 2.
                                                                string SignatureVersion = signVersion == "V4" ? "4" : "2";
                                                                paramList.Add("SignatureVersion", SignatureVersion);
                                                                paramList.Add("SessionTokens", sessionTokens);

                                                                paramList.Add("MaxVUMemoryInGB", MaxVUMemoryInGBValue);
                                                                // A false result leaves isJobProcessed unset, so the
                                                                // next processor iteration and then the next slave
                                                                // can try this job.
                                                                isJobStarted = slave.RemoteSlaveObject.StartVU(paramList);

                                                                EventLogger.WriteToEventLog("Start VU Call done for JobID " + queueJob.JobId.ToString() + " isJobStart flag is " + isJobStarted, "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                                                            }
                                                            else
                                                            {
                                                                isJobProcessed = true;
                                                            }

                                                            //Update Status To Backend and exit
                                                            if (isJobStarted)
                                                            {
                                                                // Marks the chosen processors busy in the slave's
                                                                // list right away so later jobs in this pass do not
                                                                // pick them.
                                                                SetProcessorStatus(freeProcessorId, slave.Procesors);

                                                                QueueJobContract tempQueueJob = GetQueueJobContractFromList(queueJob);

                                                                jobStatusId = (int)JobStatus.CurrentlyInProcess;

                                                                //Update the status of job to Processing
                                                                tempQueueJob.JobStatusId = jobStatusId;

                                                                // The try count rises on every start;
                                                                // SyncJobsInQueue and the retry check above abort
                                                                // the job once it exceeds the limit.
                                                                jobInfo.MaxTryCount = jobInfo.MaxTryCount + 1;
                                                                EventLogger.WriteToEventLog("At JobQueueProcess, Incrementing maxcount for job : " + jobInfo.JobId + " Maxcount " + jobInfo.MaxTryCount, "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                                                                if (useNativeHardingFPATest)
                                                                    CommonLogic.Instance.CheckAndAddToHardingFPAFilesInProcess(jobInfo.JobId);
                                                                if (useHardingFPA4KTest)
                                                                    CommonLogic.Instance.CheckAndAddToHardingFPA4KFilesInProcess(jobInfo.JobId);
                                                                if (useAutoFixCorrection)
                                                                    CommonLogic.Instance.CheckAndAddToAutoFixFilesInProcess(jobInfo.JobId);
                                                                if(usePVQ)
                                                                    CommonLogic.Instance.CheckAndAddToPVQFilesInProcess(jobInfo.JobId);
                                                                if (useTekMOS)
                                                                    CommonLogic.Instance.CheckAndAddToTekMOSFilesInProcess(jobInfo.JobId);

                                                                // Resets the connection counter that SyncJobsInQueue
                                                                // compares with MaxTryCountToConnect, records the
                                                                // slave running the job and starts the entry's
                                                                // status check.
                                                                tempQueueJob.MaxTryToConnect = 0;
                                                                tempQueueJob.RemoteSlaveObject = slave.RemoteSlaveObject;
                                                                tempQueueJob.CheckRunningJobStatus.Start();
                                                                isJobProcessed = true;

                                                                try
                                                                {
                                                                    //There is a chance that the job completed a lot quickly.
                                                                    //This will nullify the status changed by the remote object wcf call.
                                                                    if (jobInfo.JobStatusId != (int)JobStatus.CompleteNoErrorsOrWarnings)
                                                                    {
                                                                        string errorMsg = string.Empty;
                                                                        // Stores CurrentlyInProcess, the start time, the new
                                                                        // try count and the slave host name; a failure is
                                                                        // only logged and the job stays started in memory.
                                                                        bool isQueueStatusUpdated = JobLogic.Instance.UpdateJob(queueJob.JobId
                                                                                                                , null
                                                                                                                , DateTime.Now
                                                                                                                , null
                                                                                                                , jobStatusId
                                                                                                                , null
                                                                                                                , null
                                                                                                                , null
                                                                                                                , null
                                                                                                                , jobInfo.MaxTryCount
                                                                                                                , slave.HostName
                                                                                                                , ref errorMsg);
                                                                    }

                                                                }
                                                                catch
                                                                {
                                                                    EventLogger.WriteToEventLog("JobID " + queueJob.JobId.ToString() + " failed to UpdateJob ", "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                                                                }

                                                                EventLogger.WriteToEventLog("JobID " + queueJob.JobId.ToString() + " started on host " + slave.HostName + " and processorId(s) " + freeProcessorId, "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);

                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception e)
            {                
                // Any exception escaping the pass is logged with its inner message and ends the
                // pass; the timer handler then re-enables the timer.
                string error = e.ToString();
                if (e.InnerException != null)
                {
                    error = error + " " + e.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(error, "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }


        /// <summary>
        /// In case job qeue is created by new user and the report folder dirrectory 
        /// is having other user ownership then VU will fail. So created the directory
        /// at master.
        /// </summary>
        /// <param name="reportFolderPath">destination where the report needs to be dropped</param>
        private void CreateJobReportFolder(string reportFolderPath)
        {
            try
            {
                // Only UNC report paths are created here; local paths are left alone and failures
                // are ignored.
                if (reportFolderPath.StartsWith(@"\\"))
                {
                    if (!Directory.Exists(reportFolderPath))
                    {
                        Directory.CreateDirectory(reportFolderPath);
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// True when any slave in the list is Connected, has a connection object and uses fewer
        /// processors than it allows; an empty list gives false, and the list itself is not
        /// changed.
        /// </summary>
        private static bool IsSlaveAvailableForProcessing(ref List<SlaveEntity> activeSlaves)
        {
            bool isProcessAvailable = false;
            foreach (SlaveEntity slave in activeSlaves)
            {
                if (slave.Status == ConnectionStatus.Connected && slave.RemoteSlaveObject != null && slave.RemoteSlaveObject.UsedProcessors < slave.RemoteSlaveObject.MaxAllowedProcessor)
                {
                    isProcessAvailable = true;
                    break;
                }
            }
            return isProcessAvailable;
        }

        /// <summary>
        /// Checks whether a Harding FPA license is available for the job.
        /// Falls back to a free FPA 4K license when all native FPA licenses are in use.
        /// </summary>
        /// <param name="useNativeHardingFPATest">bool</param>
        /// <param name="useHardingFPA4KTest">bool</param>
        private bool HasHardingFPALicense(bool isVideoOf4KType, ref bool useNativeHardingFPATest, ref bool useHardingFPA4KTest, long jobId, ref string templateXML)
        {
            // Returns false when the native flag is set for a non-4K job, all native units are
            // busy and no 4K unit is free, or when the 4K flag is set and all 4K units are busy.
            // Example: 2 native units with 2 in process and 1 free 4K unit switch the job to 4K
            // and return true; with no 4K units the result is false.
            bool hasLicense = true;
            bool returnValue = true;
            bool swappedFPA4KLicenseVU = false;
            if (useNativeHardingFPATest && 
                !isVideoOf4KType && //This check is not necessary as V4KL controlled FPA V2 is not applicable for 4K based video. Just for safety purpose.
                CommonLogic.Instance.GetCountOfHardingFPAFilesInProcess() >= CommonLogic.Instance.HardingFPAUnitsCount)
            {
                int fpa4kUnitsCount = CommonLogic.Instance.HardingFPA4KUnitsCount;
                if (fpa4kUnitsCount > 0 && (CommonLogic.Instance.GetCountOfHardingFPA4KFilesInProcess() < fpa4kUnitsCount))
                {
                    swappedFPA4KLicenseVU = true;
                    useNativeHardingFPATest = false;
                    useHardingFPA4KTest = true;
                    // The switch also takes the job out of the native in-process set and strips
                    // useNativeTest from the XML passed by reference, so the XML sent later no
                    // longer asks for the native test.
                    CommonLogic.Instance.RemoveFromHardingFPAFilesInProcess(jobId);
                    RemoveHardingFPATestUpdate(ref templateXML);
                    hasLicense = true;
                    returnValue = true;
                }
                else
                {
                    hasLicense = false;
                }
            }

            // After a switch the 4K capacity has just been checked, so the busy check below is
            // skipped.
            if (!swappedFPA4KLicenseVU)
            {
                if (useHardingFPA4KTest && CommonLogic.Instance.GetCountOfHardingFPA4KFilesInProcess() >= CommonLogic.Instance.HardingFPA4KUnitsCount)
                {
                    returnValue = false;
                }
            }

            if (hasLicense)
                return returnValue;

            return false;
        }

        /// <summary>
        /// True when the QC tests XML contains a Setup element with id 4024; null or empty XML
        /// gives false, and malformed XML makes parsing throw.
        /// </summary>
        private bool IsPVQTestInQCTests(string qcTestsXML)
        {
            if (string.IsNullOrEmpty(qcTestsXML))
                return false;

            XDocument setupDoc = XDocument.Parse(qcTestsXML);

            //Converts the comma separated string to xml document.
            XmlDocument qcTestsInXmlForm = new XmlDocument();
            qcTestsInXmlForm.LoadXml(qcTestsXML);  

            //check for test id 4024
            XmlElement allTestNodes = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Setup[@id='4024']");

            if (allTestNodes != null)
                return true;

            return false;
        }

        /// <summary>
        /// Requires a positive PVQ license count and the test present; the count is checked first,
        /// so the XML is not parsed without a license.
        /// </summary>
        private bool CheckIfPVQLicenseCheckIsRequired(string templateXML)
        {
            return (CommonLogic.Instance.PVQLicenseCount() > 0 && IsPVQTestInQCTests(templateXML));
        }

        /// <summary>
        /// Returns if specific count of processors are available at slave, based on cores per vu setting.
        /// </summary>
        private static bool IsProcessorsAvailable(int requireProcessorCount, List<IProcessorEntity> liProcessors, out string availableProcessors)
        {
            bool isProcessorAvailable = false;
            availableProcessors = string.Empty;
            // The scan runs under the static lock on a copy of the list and walks it in reverse,
            // so the last processors are chosen first. Free ids are joined with commas until
            // enough are found. Example: eight free processors 0 to 7 and a requirement of 2 give
            // 7,6 and true.
            lock(thisLock)
            {
                IProcessorEntity[] tempList = new IProcessorEntity[liProcessors.Count];
                liProcessors.CopyTo(tempList);
                List<IProcessorEntity> procList = tempList.ToList();
                int freeProcessor = 0;
                procList.Reverse();
                foreach (IProcessorEntity proc in procList.ToList())
                {
                    if (!proc.IsBusy)
                    {
                        availableProcessors += proc.ProcessorId + ",";
                        freeProcessor++;
                        // With USE_ALL_CORES on, the required count is ignored: every processor
                        // except CoresForOSBackgroundTasks (0 when missing or not a number) must
                        // be free. Example: 8 processors with 2 reserved need 6 free, giving
                        // 7,6,5,4,3,2. The feature and setting are read again for each free
                        // processor found.
                        string isUseAllCoresEnabled = CommonLogic.Instance.GetFeature(Shared.Product.Features.USE_ALL_CORES);
                        //Check if use all cores property is turned ON. Always get represents the unavailable cores.
                        if (isUseAllCoresEnabled.HasTrueString())
                        {
                            int coresUsedForOSBkgnd = 0;
                            //Read the cores used for OS Background tasks
                            string cfgCoresForOS = ConfigurationManager.AppSettings["CoresForOSBackgroundTasks"];
                            try
                            {
                                coresUsedForOSBkgnd = int.Parse(cfgCoresForOS);
                            }
                            catch (Exception ee)
                            {
                                coresUsedForOSBkgnd = 0;
                            }
                            
                            EventLogger.WriteToEventLog("JobQueueProcess -> IsProcessorsAvailable -> Use All cores enabled. Using " + coresUsedForOSBkgnd + " cores for background tasks", "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                            /*  Calculate the count of avaiable cores for VU. 
                             *  Fix for DE41600: MC does not start any jobs even if 1 or 2 idle cores are available
                             *  We have to start the VU if available processor count is greater than or equal to required core count per VU.
                             *  After fixing this bug, VU license count not to be allowed to use for all free cores as using all cores to process 
                             *  jobs will not provide better performance.
                             */ 
                            if (freeProcessor == (liProcessors.Count - coresUsedForOSBkgnd))
                            {
                                isProcessorAvailable = true;
                                break;
                            }
                        }
                        else
                        {
                            // With too few free processors the result is false but the out string
                            // still holds the ids collected; ProcessQueueJobs uses it only on
                            // true.
                            if (freeProcessor == requireProcessorCount)
                            {
                                isProcessorAvailable = true;
                                break;
                            }
                        }
                    }
                }
            }
            
            //Remove the additional comma at last
            if (availableProcessors.EndsWith(","))
            {
                // Drops the trailing comma the loop leaves after the last id.
                availableProcessors = availableProcessors.Remove(availableProcessors.Length - 1);
            }

            return isProcessorAvailable;
        }

        /// <summary>
        /// This method set the processor with processor Ids (2,3) are busy.
        /// </summary>
        private static void SetProcessorStatus(string usedProcessors, List<IProcessorEntity> liProcessors)
        {
            // Splits the comma list produced by IsProcessorsAvailable and marks each matching
            // processor busy; ids that match no processor are skipped.
            string[] usedProcessorsArray = usedProcessors.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
           
            foreach (string pid in usedProcessorsArray)
            {
                if (liProcessors.IndexOf(liProcessors.Find(p => p.ProcessorId == pid)) >= 0)
                {
                    liProcessors.Find(p => p.ProcessorId == pid).IsBusy = true;
                }
            }
        }

        /// <summary>
        /// Sets both flags from the QC tests XML and the license counts: no FPA test gives both
        /// false; a 4K video uses the 4K flag when 4K units exist; otherwise the native flag is
        /// chosen when native units exist, and the XML gets useNativeTest; with no native units it
        /// falls back to the 4K flag. Example: non-4K video, 0 native and 2 4K units give native
        /// false and 4K true.
        /// </summary>
        private void CheckHardingFPATestRequired(bool isVideo4KType, ref bool useNativeHardingFPATest, ref bool useHardingFPA4KTest, ref string templateXML)
        {
            bool fpaTestInTemplate = IsFPATestInTemplate(templateXML);

            if (!fpaTestInTemplate) 
            {
                useNativeHardingFPATest = false;
                useHardingFPA4KTest = false;
                return;
            }

            if (isVideo4KType)  //Don't update temporary variable "useNativeHardingFPATest". Update it on success of HasHardingFPALicense().
            {
                useNativeHardingFPATest = false;
                useHardingFPA4KTest = (fpaTestInTemplate && (CommonLogic.Instance.HardingFPA4KUnitsCount > 0));
            }
            else if (fpaTestInTemplate && CommonLogic.Instance.HardingFPAUnitsCount > 0)
            {
                HardingFPATestUpdate(ref templateXML);
                useNativeHardingFPATest = true;
                useHardingFPA4KTest = false;
            }
            else //By default set HardingFPA2.1Plus flag as false. Set only when FPA HD license is present.
            {
                useNativeHardingFPATest = false;
                useHardingFPA4KTest = (fpaTestInTemplate && (CommonLogic.Instance.HardingFPA4KUnitsCount > 0));
            }
        }

        /// <summary>
        /// Adds useNativeTest=true to the first Setup with id 4003, or to the first with id 7685
        /// when there is none, and rebuilds the string from the document; returns whether an
        /// element was changed. LoadXml throws on empty or malformed input.
        /// </summary>
        private static bool HardingFPATestUpdate(ref string templateXML)
        {
            bool isUpdateReq = false;
            
            //Converts the comma separated string to xml document.
            XmlDocument qcTestsInXmlForm = new XmlDocument();

            qcTestsInXmlForm.LoadXml(templateXML);

            XmlElement HardingFPATestNodes1 = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Setup[@id='4003']");

            if (HardingFPATestNodes1 != null)
            {
                HardingFPATestNodes1.SetAttribute("useNativeTest", "true");
                templateXML = qcTestsInXmlForm.InnerXml;
                isUpdateReq = true;
            }
            else
            {
                XmlElement HardingFPATestNodes2 = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Setup[@id='7685']");
                if (HardingFPATestNodes2 != null)
                {
                    HardingFPATestNodes2.SetAttribute("useNativeTest", "true");
                    templateXML = qcTestsInXmlForm.InnerXml;
                    isUpdateReq = true;
                }
            }
            return isUpdateReq;
        }

        /// <summary>
        /// Undoes HardingFPATestUpdate on the same element choice; when the element exists, the
        /// string is rebuilt and true returned even if the attribute was absent.
        /// </summary>
        private bool RemoveHardingFPATestUpdate(ref string templateXML)
        {
            bool isUpdateReq = false;

            //Converts the comma separated string to xml document.
            XmlDocument qcTestsInXmlForm = new XmlDocument();

            qcTestsInXmlForm.LoadXml(templateXML);

            XmlElement HardingFPATestNodes1 = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Setup[@id='4003']");

            if (HardingFPATestNodes1 != null)
            {
                if (HardingFPATestNodes1.HasAttribute("useNativeTest"))
                {
                    HardingFPATestNodes1.RemoveAttribute("useNativeTest");
                }
                templateXML = qcTestsInXmlForm.InnerXml;
                isUpdateReq = true;
            }
            else
            {
                XmlElement HardingFPATestNodes2 = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Setup[@id='7685']");
                if (HardingFPATestNodes2 != null)
                {
                    if (HardingFPATestNodes2.HasAttribute("useNativeTest"))
                    {
                        HardingFPATestNodes2.RemoveAttribute("useNativeTest");
                    }
                    templateXML = qcTestsInXmlForm.InnerXml;
                    isUpdateReq = true;
                }
            }
            return isUpdateReq;
        }

        /// <summary>
        /// True when a Setup with id 4003 or 7685 exists. There is no empty-string guard here,
        /// unlike the PVQ and TekMos checks, so empty or malformed XML makes LoadXml throw, which
        /// in ProcessQueueJobs ends the whole pass.
        /// </summary>
        private static bool IsFPATestInTemplate(string templateXML)
        {
            bool isTestReq = false;
            //Converts the comma separated string to xml document.
            XmlDocument qcTestsInXmlForm = new XmlDocument();

            qcTestsInXmlForm.LoadXml(templateXML);


            XmlElement HardingFPATestNodes1 = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Setup[@id='4003']");

            if (HardingFPATestNodes1 != null)
            {
                isTestReq = true;
            }
            else
            {
                XmlElement HardingFPATestNodes2 = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Setup[@id='7685']");
                if (HardingFPATestNodes2 != null)
                {
                    isTestReq = true;
                }
            }

            return isTestReq;
        }

        /// <summary>
        /// Check if given files are 4K video file.
        /// </summary>
        /// <param name="jc">JobContract</param>
        /// <param name="templateXML">Templatexml</param>
        private bool CheckIfHardingFPA4KLicenseIsRequired(JobContract jc, string templateXML)
        {
            List<StreamContract> streamsList = jc.JobStreams;
            // Requires all three: an FPA test in the XML, at least one 4K unit and a 4K first
            // stream; the XML is parsed first, so bad XML throws before the other checks.
            return (IsFPATestInTemplate(templateXML) && CommonLogic.Instance.HardingFPA4KUnitsCount > 0 && IsVideoOf4KType(streamsList));
        }

        /// <summary>
        /// Looks only at the first stream's Is4KVideoInStream value, matching Yes in any letter
        /// case; an empty stream list makes the indexer throw.
        /// </summary>
        private bool IsVideoOf4KType(List<StreamContract> streamsList)
        {
            string is4KType = streamsList[0].Is4KVideoInStream;

            if (!string.IsNullOrEmpty(is4KType) && is4KType.Equals("Yes", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set timecode order from config file
        /// </summary>
        private static void TimeCodeUpdate(ref string templateXML)
        {
            //Converts the comma separated string to xml document.
            XmlDocument qcTestsInXmlForm = new XmlDocument();

            // Empty or malformed input throws here; without a Default element the XML is returned
            // unchanged.
            qcTestsInXmlForm.LoadXml(templateXML);

            XmlElement defaultNode = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Default");
            if (defaultNode == null)
            {
                return;
            }
            // The leading // makes this search the whole document, not just below defaultNode; a
            // new element is created under Default only when none exists anywhere.
            XmlElement timeCodeNode = (XmlElement)defaultNode.SelectSingleNode("//TemplateTimecodeOrder");
            if (timeCodeNode == null) //added later so not found in old XMLs
            {
                timeCodeNode = qcTestsInXmlForm.CreateElement("TemplateTimecodeOrder");
                defaultNode.AppendChild(timeCodeNode);
            }
            // The configured order replaces any existing text, and the string is rebuilt from the
            // document.
            timeCodeNode.InnerText = CommonLogic.Instance.GetTimecodeOrder();
            templateXML = qcTestsInXmlForm.InnerXml;

        }

        /// <summary>
        /// Builds an in-memory template with id -1 and name *Move*, taking the template XML and the
        /// four profile XMLs from resources; ProcessQueueJobs uses it for jobs with TemplateId -1
        /// and for smart-template jobs turned into moves.
        /// </summary>
        private static ProfileTemplateContract GenerateMoveTemplate()
        {
            IXMEBEX.Aurora.MasterController.Data.ProfileProvider.Template templateWSDL = new IXMEBEX.Aurora.MasterController.Data.ProfileProvider.Template();
            templateWSDL.Id = -1;
            templateWSDL.Name = "*Move*";

            templateWSDL.Xml = Resource.MoveTemplate;

            templateWSDL.ProfileAudioReport = new IXMEBEX.Aurora.MasterController.Data.ProfileProvider.Profile();
            templateWSDL.ProfileAudioReport.Xml = Resource.MoveAudioLayoutConditions;

            templateWSDL.ProfileDefault = new IXMEBEX.Aurora.MasterController.Data.ProfileProvider.Profile();
            templateWSDL.ProfileDefault.Xml = Resource.MoveDefaultConditions;

            templateWSDL.ProfileFileRead = new IXMEBEX.Aurora.MasterController.Data.ProfileProvider.Profile();
            templateWSDL.ProfileFileRead.Xml = Resource.MoveFileReadConditions;

            templateWSDL.ProfileQcTests = new IXMEBEX.Aurora.MasterController.Data.ProfileProvider.Profile();
            templateWSDL.ProfileQcTests.Xml = Resource.MoveQcTests;

            return new ProfileTemplateContract(templateWSDL);
        }

        /// <summary>
        /// Check if TekMos option is selected.
        /// </summary>
        /// <param name="templateXML">Template XML</param>
        private bool CheckIfTekMosLicenseCheckIsRequired(string templateXML)
        {
            // Requires a positive license count and the test present; without a license the XML is
            // not parsed.
            return (CommonLogic.Instance.TekMosLicenseCount() > 0 && IsTekMosTestInQCTests(templateXML));
        }

        /// <summary>
        /// Check if TekMos test in QCTest.
        /// </summary>
        /// <param name="qcTestsXML">qc test xml</param>
        private bool IsTekMosTestInQCTests(string qcTestsXML)
        {
            // Null or empty XML gives false; otherwise the check looks for a Setup with id 4025,
            // and malformed XML throws.
            if (string.IsNullOrEmpty(qcTestsXML))
                return false;

            XDocument setupDoc = XDocument.Parse(qcTestsXML);

            //Converts the comma separated string to xml document.
            XmlDocument qcTestsInXmlForm = new XmlDocument();
            qcTestsInXmlForm.LoadXml(qcTestsXML);

            //check for test id 4025
            XmlElement allTestNodes = (XmlElement)qcTestsInXmlForm.SelectSingleNode("//Setup[@id='4025']");

            if (allTestNodes != null)
                return true;

            return false;
        }

        /// <summary>
        /// Deletes the job's template and its profile branches only when the id is positive and the
        /// stored template is flagged as created from the API; failures and exceptions are logged,
        /// not thrown, so the abort paths that call it carry on.
        /// </summary>
        private void DeleteAPICreatedTemplate(long jobId, int profileTemplateId)
        {
            if (profileTemplateId > 0)
            {
                ProfileTemplateContract queueTemplate = ProfileWorker.TemplateLogic.Instance.GetTemplateById(profileTemplateId);
                if (queueTemplate != null && queueTemplate.IsCreatedFromAPI)
                {
                    EventLogger.WriteToEventLog("Deleting Template and Branches (Profiles) created from AddJobWithTemplateXML API :> ", "MasterController Business", EventLogEntryType.Information, Resource.EventViewerFolder);
                    string errMsg = string.Empty;
                    try
                    {
                        bool success = ProfileWorker.TemplateLogic.Instance.DeleteTemplateAndTemplateBranches(queueTemplate.Id, ref errMsg);
                        if (!success)
                        {
                            EventLogger.WriteToEventLog("Error during deletion of Template and Branches : " + errMsg, "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                    }
                    catch (Exception e)
                    {
                        EventLogger.WriteToEventLog("Error during deletion of Template and Branches (Profiles) :> " + e.Message, "MasterController Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }
            }
        }

        #endregion
    }
}
