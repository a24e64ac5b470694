/*
 * Runs the deletion of old jobs once a day at a configured local time. Start reads the settings
 * from CommonLogic, tears down any earlier timers and arms a timer for the wait until the next
 * occurrence of that time. The first ExecuteTask call disposes that timer, replaces it with a
 * 24-hour repeating one, and then has JobLogic delete jobs older than the configured number of
 * days. timerCreation_mutex guards timer replacement, and scheduledDeletion_mutex keeps deletion
 * runs from overlapping. GetStatus reports either progress or the time left.
 */
using System;
using System.Timers;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;

namespace IXMEBEX.Aurora.MasterController.Business.External
{
    public class ScheduleJobDeletion
    {
        /// <summary>
        /// Set once the 24-hour timer exists, so later ExecuteTask calls only run the deletion.
        /// Start clears it when it rebuilds the timers.
        /// </summary>
        private bool isTimerForAppLifeTimeStarted;
        private bool isEnableScheduledJobDeletion = false;
        private int noOfDaysOlder = 0;
        private bool isDeleteJobReport = false;
        private bool isBackupDeletedJobsReport = false;
        private string backupReportLocation = string.Empty;
        /// <summary>
        /// True while the JobLogic deletion runs. GetStatus reads it without locking.
        /// </summary>
        private bool deletionInProgress = false;
        private const string inProgressStatus = "Deletion of jobs is in progress";
        /// <summary>
        /// {0:D2} takes hours and {1:D2} takes minutes, so 3 and 5 give 03h:05m.
        /// </summary>
        private const string taskStartingTimeStatus = "Deletion of jobs will start in {0:D2}h:{1:D2}m";
        private const string taskStartAtAnyMovement = "Deletion of jobs will start at any movement";

        private static ScheduleJobDeletion _instance;

        public static ScheduleJobDeletion Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ScheduleJobDeletion();
                }
                return _instance;
            }
        }

        private Timer timerForFirstExecution;
        private Timer timerForAppLifeTime;
        private object timerCreation_mutex = new object();
        private object scheduledDeletion_mutex = new object();
        /// <summary>
        /// -1 marks a missing or unparsable part of ScheduledDeletionTime. GetTimeSpan treats both
        /// parts at -1 as no schedule, and a single -1 as 0.
        /// </summary>
        private int hours = -1;
        private int mins = -1;
        private TimeSpan deletionTimeTimespan = TimeSpan.Zero;

        public void Start()
        {
            try
            {
                lock (timerCreation_mutex)
                {
                    // Calling Start again disposes the earlier timers, so only the new schedule
                    // fires.
                    if (timerForFirstExecution != null)
                    {
                        timerForFirstExecution.Enabled = false;
                        timerForFirstExecution.Dispose();
                        timerForFirstExecution = null;
                    }

                    if (timerForAppLifeTime != null)
                    {
                        timerForAppLifeTime.Enabled = false;
                        timerForAppLifeTime.Dispose();
                        timerForAppLifeTime = null;
                    }

                    isTimerForAppLifeTimeStarted = false;
                }

                var inputData = CommonLogic.Instance.GetScheduledJobDeletionInfo();
                // Only the exact text "True" (bool.TrueString, compared ordinally) enables the
                // feature. "true" or a missing value leaves it off.
                isEnableScheduledJobDeletion = bool.TrueString.Equals(inputData.GetValueFromKey("EnableScheduledJobDeletion")) ? true : false;

                string noOfDaysInput = inputData.GetValueFromKey("NoOfDaysOlderJobs");
                // An unparsable value becomes 0, which later keeps the timer from being armed.
                if (!int.TryParse(noOfDaysInput, out noOfDaysOlder))
                {
                    noOfDaysOlder = 0;
                }

                isDeleteJobReport = bool.TrueString.Equals(inputData.GetValueFromKey("DeleteJobReport")) ? true : false;
                isBackupDeletedJobsReport = bool.TrueString.Equals(inputData.GetValueFromKey("BackupDeletedJobsReport")) ? true : false;

                backupReportLocation = inputData.GetValueFromKey("BackupReportLocation");

                string inputDeletionTime = inputData.GetValueFromKey("ScheduledDeletionTime");
                hours = -1;
                mins = -1;

                if (!string.IsNullOrWhiteSpace(inputDeletionTime))
                {
                    // Expects HH:mm. Empty entries are removed, so "02:" yields one part, is
                    // logged as invalid and leaves hours and mins at -1.
                    string[] arrDelTime = inputDeletionTime.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (arrDelTime.Length == 2)
                    {
                        string hrs = arrDelTime[0];
                        string mns = arrDelTime[1];
                        if (!int.TryParse(hrs, out hours))
                        {
                            hours = -1;
                        }

                        if (!int.TryParse(mns, out mins))
                        {
                            mins = -1;
                        }
                    }
                    else
                    {
                        EventLogger.WriteToEventLog("Timer not started as the deletion time is invalid : " + inputDeletionTime, @"Scheduled Job Deletion", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }

                // Both the enabled flag and a positive day count are required. Otherwise nothing
                // is scheduled and the settings are logged as information.
                if (isEnableScheduledJobDeletion && noOfDaysOlder > 0)
                {
                    // Zero when no time is configured or when now equals the target exactly. An
                    // out-of-range hour such as 25 makes the DateTime constructor throw; the catch
                    // below logs it.
                    TimeSpan tsDiff = GetTimeSpan();
                    if (tsDiff > TimeSpan.Zero)
                    {
                        lock (timerCreation_mutex)
                        {
                            // The wait in milliseconds. Settings of 02:30 read at 23:00 give 3.5 h
                            // = 12,600,000 ms.
                            timerForFirstExecution = new Timer(tsDiff.TotalMilliseconds);
                            timerForFirstExecution.Elapsed += new ElapsedEventHandler(this.ExecuteTask);
                            timerForFirstExecution.Start();
                        }
                    }
                    else
                    {
                        EventLogger.WriteToEventLog("Timer not started as the timespan calculation is zero ", @"Scheduled Job Deletion", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }
                else
                {
                    EventLogger.WriteToEventLog("Timer not started - Enable scheduled job deletion : " + isEnableScheduledJobDeletion + " No of days older :" + noOfDaysOlder, @"Scheduled Job Deletion", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message, @"Scheduled Job Deletion", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Empty when the feature is disabled or no timer is enabled. Otherwise it returns either
        /// the in-progress text or the time left.
        /// </summary>
        public string GetStatus()
        {
            string status = string.Empty;
            if (isEnableScheduledJobDeletion)
            {
                if (deletionInProgress)
                {
                    status = inProgressStatus;
                }
                else
                {
                    status = string.Empty;
                    if (timerForFirstExecution != null && timerForFirstExecution.Enabled)
                    {
                        status = GetStatusWithRemainingTime(timerForFirstExecution.Interval);
                    }
                    else if (timerForAppLifeTime != null && timerForAppLifeTime.Enabled)
                    {
                        status = GetStatusWithRemainingTime(timerForAppLifeTime.Interval);
                    }
                }
            }
            else
            {
                status = string.Empty; ;
            }
            return status;
        }

        /// <summary>
        /// Recomputes the wait from the configured time rather than from the timer, so the text
        /// follows the clock. With under one minute left (Hours and Minutes both 0) it gives the
        /// "start at any movement" text; a zero wait gives empty.
        /// </summary>
        private string GetStatusWithRemainingTime(double timeoutSet)
        {
            string status = string.Empty;
            TimeSpan tsDiff = GetTimeSpan();
            if (tsDiff > TimeSpan.Zero)
            {
                if (tsDiff.Hours == 0 && tsDiff.Minutes == 0)
                {
                    status = taskStartAtAnyMovement;
                }
                else
                {
                    status = string.Format(taskStartingTimeStatus, tsDiff.Hours, tsDiff.Minutes);
                }
            }
            return status;
        }

        /// <summary>
        /// Targets the next hh:mm today, or tomorrow if that time has passed. For example, 02:30 at
        /// 23:00 gives 3 h 30 min. The result never exceeds 24 h.
        /// </summary>
        private TimeSpan GetTimeSpan()
        {
            TimeSpan tsDiff = TimeSpan.Zero;
            if (hours == -1 && mins == -1)
            {
                return tsDiff;
            }

            int h = hours == -1 ? 0 : hours;
            int m = mins == -1 ? 0 : mins;

            DateTime now = DateTime.Now;
            DateTime dtExecutionTime = new DateTime(now.Year, now.Month, now.Day, h, m, 0, 0);
            if (now > dtExecutionTime)
            {
                dtExecutionTime = dtExecutionTime.AddDays(1);
            }

            tsDiff = dtExecutionTime - now;
            if (tsDiff <= TimeSpan.Zero)
            {
                tsDiff = TimeSpan.Zero;
            }

            return tsDiff;
        }

        /// <summary>
        /// Handles ticks from both timers. On the first call it swaps the initial timer for one
        /// that repeats every 24 h, so later runs follow a day apart. It then runs the deletion
        /// under scheduledDeletion_mutex.
        /// </summary>
        void ExecuteTask(object source, ElapsedEventArgs e)
        {
            EventLogger.WriteToEventLog("Scheduled Job Deletion started at " + DateTime.Now.ToLongTimeString(), @"Scheduled Job Deletion", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
            try
            {
                lock (timerCreation_mutex)
                {
                    if (!isTimerForAppLifeTimeStarted)
                    {
                        if (timerForFirstExecution != null)
                        {
                            timerForFirstExecution.Enabled = false;
                            timerForFirstExecution.Dispose();
                            timerForFirstExecution = null;
                        }

                        int min = 60;
                        int sec = 60;
                        int milisec = 1000;
                        // 60 × 60 × 1000 × 24 = 86,400,000 ms, which is one day.
                        double timerInterval = min * sec * milisec * 24;

                        timerForAppLifeTime = new Timer(timerInterval);
                        timerForAppLifeTime.Elapsed += new ElapsedEventHandler(this.ExecuteTask);
                        timerForAppLifeTime.Start();
                        isTimerForAppLifeTimeStarted = true;
                    }
                }

                lock (scheduledDeletion_mutex)
                {
                    // deletionInProgress brackets the call so that GetStatus shows the in-progress
                    // text. The catch clears it if JobLogic throws.
                    deletionInProgress = true;
                    JobLogic.Instance.ScheduledDeletionOfOlderJobs(noOfDaysOlder, isDeleteJobReport, isBackupDeletedJobsReport, backupReportLocation);
                    deletionInProgress = false;
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Scheduled Job Deletion error:> " + ex.Message + "\n" + ex.StackTrace, @"Scheduled Job Deletion", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                deletionInProgress = false;
            }
        }
    }
}
