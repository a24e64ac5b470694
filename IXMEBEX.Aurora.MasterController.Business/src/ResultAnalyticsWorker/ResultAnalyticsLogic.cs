/*
 * Indexes finished job reports so they can be searched, and serves the search, export, progress
 * and cancel requests that read that index. Completed job IDs arrive through the report-created
 * event and are queued. RunSingleJobIndexing starts them one at a time on the thread pool, and a
 * one-minute timer retries while the shared resultAnalyticsJobStatus gate shows a run in progress.
 * The full-index requests take the same gate. Indexer progress events replace a shared
 * progressStatus snapshot that the API reads, and the completion event clears the gate.
 */
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Mediators;
using IXMEBEX.Aurora.MasterController.Mediators.CustomEventArgs;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using ResultAnalytics;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;

namespace IXMEBEX.Aurora.MasterController.Business.ResultAnalyticsWorker
{
    /// <summary>
    /// Singleton whose state is all static, so every caller shares one job queue, one status gate
    /// and one progress snapshot; its private constructor runs once, when _Instance is initialised.
    /// </summary>
    public sealed class ResultAnalyticsLogic
    {
        #region Private Member Variables
        /// <summary>
        /// Export files waiting for deletion, keyed by the moment they were written; the sweep
        /// timer compares each key's age against DELETE_EXCEL_FILE_MINUTES.
        /// </summary>
        private static ConcurrentDictionary<DateTime, string> deleteFilesDict = new ConcurrentDictionary<DateTime, string>();
        /// <summary>
        /// Created lazily by the first successful export and then left running for the life of the
        /// process.
        /// </summary>
        private static System.Timers.Timer deleteTimer = null;
        private const int DELETE_EXCEL_FILE_MINUTES = 5;

        /// <summary>
        /// Gate shared by single-job and full index runs: a new run starts only when this is not
        /// CurrentlyInProcess, and only Program_ReportParseComplete sets it back to None.
        /// </summary>
        private static JobStatus resultAnalyticsJobStatus = JobStatus.None;
        /// <summary>
        /// FIFO of job IDs awaiting indexing; it also serves as the lock object guarding both this
        /// list and the status gate.
        /// </summary>
        private static List<string> liJobQueue = new List<string>();

        private static readonly ResultAnalyticsLogic _Instance = new ResultAnalyticsLogic();
        /// <summary>
        /// 60000 ms, so queued jobs that could not start because another run was busy are retried
        /// once a minute.
        /// </summary>
        private static System.Timers.Timer waitTimer = new System.Timers.Timer(60000);

        /// <summary>
        /// Replaced with a new object on each update instead of mutated, so a reader of
        /// GetProgressStatus gets one consistent set of counts.
        /// </summary>
        private static ResultAnalyticsContract progressStatus = new ResultAnalyticsContract
        {
            LastScannedDateTime = DateTime.Now,
            LastScannedFile = string.Empty,
            ParseCount = 0,
            TotalCount = 0
        };
        #endregion

        #region Constructor
        /// <summary>
        /// Subscribes to the indexer's progress and completion events and to the job-completed
        /// event; because the constructor runs only once, each handler is attached once.
        /// </summary>
        private ResultAnalyticsLogic()
        {
            Mediator.GetInstance().ReportParsed += new EventHandler<ReportParsedEventArgs>(Program_ReportParsed);
            Mediator.GetInstance().ReportParseComplete += new EventHandler<ReportParsedEventArgs>(Program_ReportParseComplete);

            //This event is fired when JobEvent.Reportcreated occurs, that is when a job is complete
            JobEventMediator.GetInstance().ReportCreated += new EventHandler<JobEventArgs>(QCJob_ReportCreated);
        }
        #endregion

        #region Events
        /// <summary>
        /// Timer tick: when the queue is empty the timer is switched off, but the call below still
        /// runs and does nothing; a non-empty queue keeps the timer going until it drains.
        /// </summary>
        private void waitTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (liJobQueue.Count <= 0)
            {
                waitTimer.Enabled = false;
            }

            RunSingleJobIndexing();
        }
        #endregion

        #region Public Methods
        public static ResultAnalyticsLogic GetInstance()
        {
            return _Instance;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// This event is fired when JobEvent.Reportcreated occurs, that is when a job is complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QCJob_ReportCreated(object sender, JobEventArgs e)
        {
            // The queue is locked here because RunSingleJobIndexing may be reading it at the same
            // moment from the timer's thread.
            lock (liJobQueue)
            {
                liJobQueue.Add(e.JobID);
            }
            waitTimer.Enabled = true;
            // Removing the handler before adding it keeps exactly one subscription, however many
            // jobs complete; without it each job would add another handler and each tick would
            // fire several times.
            waitTimer.Elapsed -= new System.Timers.ElapsedEventHandler(waitTimer_Elapsed);
            waitTimer.Elapsed += new System.Timers.ElapsedEventHandler(waitTimer_Elapsed);

            // Tries to start at once; if a run is already active the job stays queued for the
            // timer to pick up.
            RunSingleJobIndexing();
        }

        /// <summary>
        /// Starts indexing for the job at the head of the queue, if there is one and no run is
        /// active; otherwise it leaves the queue untouched.
        /// </summary>
        private static void RunSingleJobIndexing()
        {
            try
            {
                // The queue and the status gate are read and changed under one lock, since the timer
                // and a report event may both get here at once.
                lock (liJobQueue)
                {
                    if (liJobQueue.Count > 0)
                    {
                        // Peeks without removing, so a job that cannot start yet keeps its place
                        // at the front.
                        string strJobID = liJobQueue[0];

                        if (resultAnalyticsJobStatus != JobStatus.CurrentlyInProcess)
                        {
                            string strJobPath = Path.Combine(CommonLogic.Instance.GetDefaultReportPath(), strJobID);
                            string strIndexPath = CommonLogic.Instance.GetResultAnalyticsIndexLocation();
                            Indexer ObjIndexer = new Indexer(strJobPath, strIndexPath);

                            // The gate is set before queuing the work item, so a second caller
                            // that takes the lock afterwards sees the run as active.
                            resultAnalyticsJobStatus = JobStatus.CurrentlyInProcess;
                            ThreadPool.QueueUserWorkItem(ObjIndexer.IndexAuroraReports, 
                                new CustomCancellationToken(false));
                            // The job is dequeued only after its work item is queued; if anything
                            // above throws, it stays in the queue for the next attempt.
                            liJobQueue.RemoveAt(0);
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// For updating the progress of indexing operation page
        /// This event is fired each time when the indexing is in progress
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Program_ReportParsed(object sender, ReportParsedEventArgs e)
        {
            // Copies the indexer's counters and status into a fresh snapshot on every parsed
            // report; PercentageComplete is not set here and keeps its default.
            progressStatus = new ResultAnalyticsContract
            {
                TotalCount = e.TotalCount,
                ParseCount = e.ParseCount,
                LastScannedFile = e.LastScannedFile,
                LastScannedDateTime = e.LastScannedDateTime,
                IndexStatus = e.Status
            };
        }

        /// <summary>
        /// For updating the progress of indexing operation page
        /// This event is fired when the indexing is complete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void Program_ReportParseComplete(object sender, ReportParsedEventArgs e)
        {
            // The final snapshot forces 100 percent and a no-errors completion status, whatever
            // status the event carries.
            progressStatus = new ResultAnalyticsContract
            {
                TotalCount = e.TotalCount,
                ParseCount = e.ParseCount,
                LastScannedFile = e.LastScannedFile,
                LastScannedDateTime = e.LastScannedDateTime,
                PercentageComplete = 100,
                IndexStatus = JobStatus.CompleteNoErrorsOrWarnings
            };
            // Opens the gate again, so the next timer tick or report event can start the next
            // queued job.
            resultAnalyticsJobStatus = JobStatus.None;
            CommonLogic.Instance.SetResultAnalyticsIndexOperationStatus(
                Routines.ToDescription<JobStatus>(JobStatus.CompleteNoErrorsOrWarnings));
        }

        /// <summary>
        /// Method to create the initial reports index
        /// This index will be used to search the reports from the result analytics index page in admin section
        /// </summary>
        /// <returns></returns>
        public bool CreateInitialReportsIndex()
        {
            // Full index of the whole default report folder, not a single job's subfolder; it
            // returns false if another run holds the gate or if any step throws.
            bool Status = true;
            try
            {
                string strJobPath = CommonLogic.Instance.GetDefaultReportPath();
                string strIndexPath = CommonLogic.Instance.GetResultAnalyticsIndexLocation();

                // The full index takes the shared gate under the queue's lock, as a single-job run
                // does, and is refused while another index run is active.
                lock (liJobQueue)
                {
                    // The gate is read and set under the same lock as the single-job path, so the
                    // two cannot both start a run.
                    if (resultAnalyticsJobStatus == JobStatus.CurrentlyInProcess) return false;
                    resultAnalyticsJobStatus = JobStatus.CurrentlyInProcess;
                }

                progressStatus = new ResultAnalyticsContract
                {
                    LastScannedDateTime = DateTime.Now,
                    LastScannedFile = string.Empty,
                    ParseCount = 0,
                    TotalCount = 0,
                    PercentageComplete = 0,
                    IndexStatus = JobStatus.CurrentlyInProcess
                };

                // Signals IsCancel false to parse-cancel listeners before the run is queued, the
                // opposite of what CancelResultAnalyticsIndexing sends.
                Mediator.GetInstance().OnParseCancel(this, new ReportParseCancelEventArgs() { IsCancel = false });

                Indexer ObjIndexer = new Indexer(strJobPath, strIndexPath);
                ThreadPool.QueueUserWorkItem(ObjIndexer.IndexAuroraReports, 
                    new CustomCancellationToken(false));

                // The stored operation status is set after the work item is queued, and the
                // progress snapshot was already reset to zero counts above.
                CommonLogic.Instance.SetResultAnalyticsIndexOperationStatus(
                    Routines.ToDescription<JobStatus>(JobStatus.CurrentlyInProcess));
            }
            catch
            {
                Status = false;
            }
            return Status;
        }

        /// <summary>
        /// Method to clean and create the initial reports index
        /// </summary>
        /// <returns></returns>
        public bool CleanAndCreateInitialReportsIndex()
        {
            // Same flow as CreateInitialReportsIndex, except that the indexer's clean-and-index
            // entry point is queued.
            bool Status = true;
            try
            {
                string strJobPath = CommonLogic.Instance.GetDefaultReportPath();
                string strIndexPath = CommonLogic.Instance.GetResultAnalyticsIndexLocation();

                // The full index takes the shared gate under the queue's lock, as a single-job run
                // does, and is refused while another index run is active.
                lock (liJobQueue)
                {
                    if (resultAnalyticsJobStatus == JobStatus.CurrentlyInProcess) return false;
                    resultAnalyticsJobStatus = JobStatus.CurrentlyInProcess;
                }

                progressStatus = new ResultAnalyticsContract
                {
                    LastScannedDateTime = DateTime.Now,
                    LastScannedFile = string.Empty,
                    ParseCount = 0,
                    TotalCount = 0,
                    PercentageComplete = 0,
                    IndexStatus = JobStatus.CurrentlyInProcess
                };

                Mediator.GetInstance().OnParseCancel(this, new ReportParseCancelEventArgs() { IsCancel = false });

                Indexer ObjIndexer = new Indexer(strJobPath, strIndexPath);
                ThreadPool.QueueUserWorkItem(ObjIndexer.CleanAndIndexAuroraReports, 
                    new CustomCancellationToken(false));

                CommonLogic.Instance.SetResultAnalyticsIndexOperationStatus(
                    Routines.ToDescription<JobStatus>(JobStatus.CurrentlyInProcess));
            }
            catch
            {
                Status = false;
            }
            return Status;
        }



        /// <summary>
        /// Method to get the progress status of the indexing operation
        /// This is invoked by the Api to display the progress in the admin page
        /// </summary>
        /// <returns></returns>
        public ResultAnalyticsContract GetProgressStatus()
        {
            // Returns the current shared snapshot; between events this is the same object each
            // time.
            return progressStatus;
        }

        /// <summary>
        /// Cancels the indexing operation.
        /// This is invoked by the Api to cancel the indexing operation
        /// </summary>
        /// <returns></returns>
        public bool CancelResultAnalyticsIndexing()
        {
            bool Status = true;
            try
            {
                // Sends the cancel signal to listeners and resets progress to an AbortedUser
                // snapshot with zero counts; the gate itself stays set until the completion event
                // clears it.
                Mediator.GetInstance().OnParseCancel(this, new ReportParseCancelEventArgs() { IsCancel = true });
                progressStatus = new ResultAnalyticsContract()
                {
                    IndexStatus = JobStatus.AbortedUser
                };
                CommonLogic.Instance.SetResultAnalyticsIndexOperationStatus(
                    Routines.ToDescription<JobStatus>(JobStatus.AbortedUser));
            }
            catch
            {
                Status = false;
            }
            return Status;
        }

        /// <summary>
        /// Searches the reports using the search query
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public List<ResultAnalyticsSearchDataContract> GetSearchResults(string query)
        {
            List<ResultAnalyticsSearchDataContract> liResultAnalyticsSearch = new List<ResultAnalyticsSearchDataContract>();

            //Get the index file location
            string strIndexPath = CommonLogic.Instance.GetResultAnalyticsIndexLocation();
            // The search runs against the index folder configured for result analytics, and each
            // hit is mapped to a contract; JobInfo_End must parse as a date or Convert.ToDateTime
            // throws.
            List<ReportData> liReportData = Query.GetInstance(strIndexPath).SearchReportData(query);
            foreach (ReportData report in liReportData)
            {
                liResultAnalyticsSearch.Add(new ResultAnalyticsSearchDataContract()
                {
                    JobContainerPath = report.JobInfo_Filepath,
                    JobID = report.JobInfo_JobId,
                    JobStatus = report.JobInfo_Status,
                    ReportDateTime = Convert.ToDateTime(report.JobInfo_End),
                    TotalErrorCount = report.Errors_UniqueCount,
                });
            }

            // Keeps one row per job ID, the first hit for each in the order hits were returned;
            // for hits A, B, A the result is A, B.
            liResultAnalyticsSearch = liResultAnalyticsSearch.GroupBy(o => o.JobID).Select(g => g.FirstOrDefault()).ToList();
            return liResultAnalyticsSearch;
        }

        /// <summary>
        /// Searches the reports using the search query
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResultsForDisplay
            (string query, out int listedCount, out int totalCount)
        {
            List<ResultAnalyticsSearchDataContract> liResultAnalyticsSearch = new List<ResultAnalyticsSearchDataContract>();

            //Get the index file location
            string strIndexPath = CommonLogic.Instance.GetResultAnalyticsIndexLocation();
            // Both counts come straight from the query call; unlike GetSearchResults, this path
            // does not remove duplicate job IDs.
            List<ReportData> liReportData = Query.GetInstance(strIndexPath).SearchReportDataForDisplay(
                query, out listedCount, out totalCount);

            foreach (ReportData report in liReportData)
            {
                liResultAnalyticsSearch.Add(new ResultAnalyticsSearchDataContract()
                {
                    JobContainerPath = report.JobInfo_Filepath,
                    JobID = report.JobInfo_JobId,
                    JobStatus = report.JobInfo_Status,
                    ReportDateTime = Convert.ToDateTime(report.JobInfo_End),
                    TotalErrorCount = report.Errors_UniqueCount,
                });
            }
            return liResultAnalyticsSearch;
        }

        /// <summary>
        /// Runs the search, writes it as a CSV file in the temp folder and returns the file's
        /// bytes; on failure errorMessage is set and the result may be null. The file is then
        /// queued for timed deletion.
        /// </summary>
        public byte[] ExportResultAnalyticsSearchResults(string query, out string errorMessage)
        {
            errorMessage = string.Empty;

            byte[] exportData = null;
            string excelFileLoc = null;

            //Delimiter format - Added because Excel is adding "" around comma(,)
            string delimiter = @",";

            try
            {
                List<ResultAnalyticsSearchDataContract> searchResults = GetSearchResults(query);

                string folderLocation = AuroraPath.GetTempPath();
                string fileNamePrefix = @"SearchResultsExport-";
                // The timestamp runs down to ten-thousandths of a second, so exports made at
                // different moments get distinct file names.
                string excelFileName = fileNamePrefix + DateTime.Now.ToString("MMddyyyy-HHmmssffff") + ".csv";

                string excelFilePath = Path.Combine(folderLocation, excelFileName);
                // Status and container path are wrapped in double quotes so a comma inside them
                // stays within one cell.
                string header = "Job ID" + delimiter + @"""Job Status""" + delimiter + @"""Container Name""" + delimiter + "ErrorCount";
                // Encoding.Unicode writes UTF-16 with a byte-order mark; FileMode.Create
                // overwrites any file with the same name.
                using (StreamWriter csvWriter = new StreamWriter(new FileStream(excelFilePath, FileMode.Create), Encoding.Unicode))
                {
                    csvWriter.WriteLine(header);
                    if (searchResults.Count > 0)
                    {
                        foreach (ResultAnalyticsSearchDataContract searchResult in searchResults)
                        {
                            csvWriter.WriteLine(searchResult.JobID + delimiter + "\"" + searchResult.JobStatus + "\"" +
                                delimiter + "\"" + searchResult.JobContainerPath + "\"" +
                                delimiter + searchResult.TotalErrorCount);
                        }
                    }
                    else
                    {
                        // An empty search still yields a file: the header plus one message line.
                        csvWriter.WriteLine("Search doesn't match any data to export");
                    }
                    // The path is recorded only if every line was written; on an exception it
                    // stays null, so nothing is read back or scheduled for deletion.
                    excelFileLoc = excelFilePath;
                }
            }
            catch (Exception ex)
            {
                errorMessage = "Failed to export the search results";
                EventLogger.WriteToEventLog("Failed to create the excel file - " + ex.ToString(),
                    "Common Logic", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            if (excelFileLoc != null)
            {
                try
                {
                    // Read after the using block has closed the writer, so all buffered text is on
                    // disk.
                    exportData = File.ReadAllBytes(excelFileLoc);
                }
                catch (Exception ex)
                {
                    errorMessage = "Failed to export the search results";
                    EventLogger.WriteToEventLog("Failed to read the excel file - " + ex.ToString(),
                        "Common Logic", EventLogEntryType.Error, Resource.EventViewerFolder);
                }

                //Add the excel file to the concurrent dictionary so that it can be removed after some time
                deleteFilesDict.TryAdd(DateTime.Now, excelFileLoc);

                //Run the timer to delete the file after the specified number of minutes
                if (deleteTimer == null)
                {
                    deleteTimer = new System.Timers.Timer();
                    // 5 × 60 × 1000 = 300000 ms, so the sweep runs every five minutes.
                    deleteTimer.Interval = DELETE_EXCEL_FILE_MINUTES * 60 * 1000;
                    deleteTimer.Elapsed += new ElapsedEventHandler(Delete_Excel_File_Timer_Elapsed);
                    deleteTimer.Start();
                }
            }
            return exportData;
        }

        private void Delete_Excel_File_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Takes a snapshot of the keys so the dictionary can change during the sweep; the
            // timer is paused while files are deleted and restarted afterwards.
            DateTime[] keyArr = deleteFilesDict.Keys.ToArray<DateTime>();
            if (keyArr.Length > 0)
            {
                //Disable the timer
                deleteTimer.Enabled = false;

                foreach (DateTime dateTimeKey in keyArr)
                {
                    try
                    {
                        TimeSpan ts = DateTime.Now - dateTimeKey;
                        // A file is deleted only once it is at least five minutes old. A file
                        // written one minute after the timer started is four minutes old at the
                        // first tick and is skipped; it is deleted at the next tick, at age nine
                        // minutes.
                        if (ts.TotalMinutes >= DELETE_EXCEL_FILE_MINUTES)
                        {
                            string fileLoc;
                            // An entry whose file is already gone is still removed from the
                            // dictionary. If File.Delete throws, removal is skipped, so the entry
                            // is retried on the next sweep.
                            bool isRetrieved = deleteFilesDict.TryGetValue(dateTimeKey, out fileLoc);
                            if (isRetrieved && File.Exists(fileLoc))
                            {
                                File.Delete(fileLoc);
                            }
                            //remove from dictionary
                            deleteFilesDict.TryRemove(dateTimeKey, out fileLoc);
                        }
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteToEventLog("Failed to delete the temporary exported excel file - " + ex.ToString(),
                                   "Common Logic", EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }

                //enable the timer
                deleteTimer.Enabled = true;
            }
        }

        /// <summary>
        /// API to delete index by JobId matching field - jobinfo_jobid
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public bool DeleteReportIndexUsingJobId(string jobId)
        {
            bool retVal = false;
            try
            {
                // A null jobId throws here and the method returns false. Otherwise it returns true
                // once the indexer's delete call finishes without an exception.
                string strJobId = jobId.Trim();
                string strJobPath = CommonLogic.Instance.GetDefaultReportPath();
                string strIndexPath = CommonLogic.Instance.GetResultAnalyticsIndexLocation();

                Indexer ObjIndexer = new Indexer(strJobPath, strIndexPath);

                // The indexer is built with the same report and index paths used for indexing, so
                // the delete acts on that same index.
                ObjIndexer.DeleteReportIndexUsingJobId(strJobId);

                retVal = true;
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }

        #endregion
    }
}
