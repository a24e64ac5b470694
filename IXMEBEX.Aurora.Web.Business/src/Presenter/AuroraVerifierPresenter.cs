using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class AuroraVerifierPresenter
    {
        /// <summary>
        /// The dashboard's job lists, each by the job status id the master's dashboard query
        /// takes for it.
        /// </summary>
        public enum JobInfoMode
        {
            RunningJobsInProcess = JobStatus.CurrentlyInProcess,
            RunningJobsInQueue = JobStatus.NextInQueue,
            RunningJobsInCompletedState = JobStatus.CompleteNoErrorsOrWarnings,
            RunningJobsInCompletedStateAbortedByUser = JobStatus.AbortedUser,
            RunningJobsInCompletedStateAbortedByApp = JobStatus.AbortedApplication,
            RunningJobsInCompletedStateAbortedByTemplate = JobStatus.AbortedTemplate
        }

       public static readonly List<Pair> InQItems = new List<Pair>();
       private static DataTable myTable = null;
       // The last seen ids are kept in the caller's session, so every user and session learns of
       // each change.
       private static long jobId1 { get { return LastSeenJobId("LastJobCompleted"); } set { System.Web.HttpContext.Current.Session["LastJobCompleted"] = value; } }
       private static long jobId2 { get { return LastSeenJobId("LastJobAbortedByUser"); } set { System.Web.HttpContext.Current.Session["LastJobAbortedByUser"] = value; } }
       private static long jobId3 { get { return LastSeenJobId("LastJobAbortedByApp"); } set { System.Web.HttpContext.Current.Session["LastJobAbortedByApp"] = value; } }
       private static long LastSeenJobId(string name) { return Convert.ToInt64(System.Web.HttpContext.Current.Session[name]); }
        #region- Public Methods -

        /// <summary>
        /// Presenter to check jobStatus and determines if there is any activity.
        /// </summary>
        /// <returns></returns>
        public bool ShowMoreLink()
        {
            return JobProcess.Instance.ShowLink;
        }

        /// <summary>
        /// Presenter to create and bind status repeater 
        /// </summary>
        /// <param name="repeater"></param>
        public void BindStatusRepeater(Repeater parentRepeater, string type)
        {
            // The table is static, built once and shared by every presenter instance. Titles that
            // embed the week, month, quarter or year keep the date of that first build.
            if (myTable == null)
            {
                myTable = CreateStatusDataTable();
            }


            DataView dv = new DataView(myTable);

            // Single quotes are doubled so the value cannot end the string literal in the filter
            // expression. A null type becomes empty and matches no row, since SortBy is only
            // "Status" or "Date".
            dv.RowFilter = "SortBy = '" + (type ?? string.Empty).Replace("'", "''") + "'";
            parentRepeater.DataSource = dv;
            parentRepeater.DataBind();
        }

        /// <summary>
        /// Set Verification Units Label
        /// </summary>
        /// <param name="lblVerificationUnits"></param>
        public bool SetVerificationUnits(Label lblVerificationUnits, DateTime lastUpdate, string userName, string userType)
        {
            bool isModified = false;


            // GetJobs is called only for its change flag; the returned view is discarded.
            JobProcess.Instance.GetJobs(0, "", lastUpdate, userName, userType, out isModified);

            lblVerificationUnits.Text = string.Empty;
            return isModified;

        }

        private bool AddComparisonJobs(ref DataView jobs)
        {
            ResultAnalyticsPresenter resultAnalyticsPresenter = new ResultAnalyticsPresenter();
            // The default mode applies unless the analytics presenter supplies one.
            int compareJobShowMode = CompareJobsShowMode.DefaultValue;
            if (resultAnalyticsPresenter != null)
            {
                compareJobShowMode = resultAnalyticsPresenter.GetCompareJobsShowMode();
            }

            if (!(CompareJobsShowMode.ShowComparison(compareJobShowMode)))
            {
                // Returning early leaves the caller's view untouched.
                return false;
            }

            if (jobs.Table == null)
            {
                return false;
            }

            // Clone copies only the schema, so the target rows and their comparison rows are
            // rebuilt here in display order and the original rows are discarded afterwards.
            DataTable _table = jobs.Table.Clone();
            bool blnModifiedComparison = false;
            foreach (DataRow row in jobs.Table.Rows)
            {
                DataRow row1 = _table.NewRow();
                row1.ItemArray = (object [])row.ItemArray.Clone();
                row1["Progress"] = "100%";
                // When ShowJobs is off, the target row itself is not added, but its comparison
                // rows below still are.
                if (CompareJobsShowMode.ShowJobs(compareJobShowMode))
                {
                    // JobOrder takes the running row count, so sorting on it keeps insertion
                    // order: a target job, then its comparison rows, then the next target. For
                    // example, a target gets 0, its two comparisons get 1 and 2, and the next
                    // target gets 3.
                    row1["JobOrder"] = _table.Rows.Count;
                    _table.Rows.Add(row1);
                }

                // int.Parse throws if JobId is not numeric or is outside the int range.
                int TargetJobId = int.Parse(row["JobId"].ToString());
                List<ResultComparisonJob> comparisonJobs = new List<ResultComparisonJob>();
                if (CompareJobsShowMode.ShowDownstream(compareJobShowMode))
                {
                    comparisonJobs.AddRange(CommonProcess.Instance.GetDownstreamJobs(TargetJobId));
                }

                if (CompareJobsShowMode.ShowReference(compareJobShowMode))
                {
                    comparisonJobs.AddRange(CommonProcess.Instance.GetReferenceJobs(TargetJobId));
                }

                // Dated comparisons come newest first. Undated ones come before dated ones, and
                // two undated ones are ordered by their ToString text.
                comparisonJobs.Sort((ResultComparisonJob a, ResultComparisonJob b) =>
                {
                    if (a.completeDate.HasValue && b.completeDate.HasValue)
                    {
                        return b.completeDate.Value.CompareTo(a.completeDate);
                    }
                    else if (!a.completeDate.HasValue && b.completeDate.HasValue)
                    {
                        return -1;
                    }
                    else if (a.completeDate.HasValue && !b.completeDate.HasValue)
                    {
                        return 1;
                    }
                    else
                    {
                        return a.ToString().CompareTo(b.ToString());
                    }
                });

                foreach (ResultComparisonJob job in comparisonJobs)
                {
                    // Entries with status None are not shown.
                    if (job.status != ComparisonJobStatus.NOT_FOUND)
                    {
                        string strContainerName = string.Empty;
                        string strContainerPath = string.Empty;
                        // The row describes the other side of the pair. If the target is the
                        // downstream job this looks up the reference job, and otherwise the
                        // downstream job.
                        int iJobId = (TargetJobId == job.dwnsId) ? job.refId : job.dwnsId;
                        JobContract jobInfo = JobProcess.Instance.GetJobInfo(iJobId);
                        // An unknown job leaves the container name and path empty.
                        if (jobInfo != null)
                        {
                            strContainerName = jobInfo.ContainerName;
                            strContainerPath = jobInfo.ContainerPath;
                        }

                        DataRow newJob = _table.NewRow();
                        newJob["JobId"] = job.ToString();
                        // A status not listed here leaves Progress at the column default.
                        switch (job.status)
                        {
                            case ComparisonJobStatus.CANCELED:
                                newJob["Progress"] = "Canceled";
                                break;
                            case ComparisonJobStatus.ERROR:
                                newJob["Progress"] = "Error";
                                break;
                            case ComparisonJobStatus.READY:
                            case ComparisonJobStatus.WAITING:
                                newJob["Progress"] = "0";
                                break;
                            case ComparisonJobStatus.RUNNING:
                            case ComparisonJobStatus.COMPLETED:
                                newJob["Progress"] = job.percentageComplete.ToString() + "%";
                                break;
                        }

                        // REFERENCE when the target is the reference side of the pair, otherwise
                        // DOWNSTREAM.
                        newJob["JobCode"] = (TargetJobId == job.refId) ? "REFERENCE" : "DOWNSTREAM";
                        newJob["ContainerName"] = strContainerName;
                        newJob["ContainerPath"] = strContainerPath;
                        // Same value as the Completed Jobs StatusID in the status table, so
                        // comparison rows are treated as completed.
                        newJob["JobStatusId"] = ((int)JobStatus.CompleteNoErrorsOrWarnings).ToString();
                        newJob["JobOrder"] = _table.Rows.Count;
                        newJob["IsOnHold"] = string.Empty;
                        newJob["Codecs"] = string.Empty;
                        newJob["TemplateName"] = "COMPARE";
                        newJob["Errors"] = string.Empty;
                        newJob["Warnings"] = string.Empty;
                        // Colour, user and priority are inherited from the target row so the
                        // comparison rows sit visually with it.
                        newJob["ColorCSS"] = row["ColorCSS"];
                        // EndTime stays unset for comparisons that have not completed.
                        if (job.completeDate.HasValue)
                        {
                            newJob["EndTime"] = job.completeDate.Value;
                        }
                        newJob["JobAdded"] = string.Empty;
                        newJob["UserName"] = row["UserName"];
                        newJob["JobPriority"] = row["JobPriority"];
                        newJob["JobPriorityDesc"] = string.Empty;
                        _table.Rows.Add(newJob);
                    }
                }
            }

            if (jobs.Table != null)
            {
                // Clearing empties the original table, so any other view over that table also sees
                // no rows.
                jobs.Table.Clear();
            }

            // jobs is passed by ref, so the caller's variable is replaced by the new view sorted
            // on JobOrder.
            jobs = null;
            jobs = new DataView(_table);
            jobs.Sort = "JobOrder Asc";
            return blnModifiedComparison;
        }
        /// <summary>
        /// Presenter that displays jobs that are in Queue.
        /// </summary>
        /// <param name="rptJob"></param>
        /// <param name="status"></param>
        /// <param name="LastUpdate"></param>
        public bool DisplayJobs(Repeater rptJob, int status, DateTime LastUpdate,string searchStr,bool forced,string userName,string userType)
        {
            int displayRows = 10;
            bool isModified = false;

            try
            {
                //Refresh other jobs
                DataView dvJobs = JobProcess.Instance.GetJobs(status, searchStr,LastUpdate,userName,userType, out isModified);

                
                // Aborted lists are cut to their first 10 rows. CopyToDataTable throws on an empty
                // sequence, hence the row-count guard.
                if ((status == (int)StatusManager.Filters.AbortedTemplateError) || (status == (int)StatusManager.Filters.AbortedUser) || (status == (int)StatusManager.Filters.AbortedApplicationError))
                {
                    displayRows = 10;
                    if (dvJobs.Table.Rows.Count > 0)
                    {
                        dvJobs = dvJobs.Table.AsEnumerable().Skip(0).Take(displayRows).CopyToDataTable().DefaultView;
                    }
                }

                // The completed list is expanded with comparison rows before binding.
                if (status == (int)StatusManager.Filters.Completed)
                {
                    AddComparisonJobs(ref dvJobs);
                }

                if (status == (int)StatusManager.Filters.Processing)
                {
                    // Processing shows at most 20 rows, fewer when the view holds less.
                    displayRows = 20;
                    if (dvJobs.Table.Rows != null && dvJobs.Table.Rows.Count < 20)
                    {
                        displayRows = dvJobs.Table.Rows.Count;

                    }
                    // Zero rows skips the copy, because CopyToDataTable throws on an empty
                    // sequence.
                    if (displayRows != 0)
                    {
                        dvJobs = dvJobs.Table.AsEnumerable().Take(displayRows).CopyToDataTable().DefaultView;
                        // After trimming, only rows whose status equals the requested filter stay
                        // visible.
                        dvJobs.RowFilter = string.Format(" jobstatusid = {0}", status);
                    }
                }



                // Even when GetJobs reports no change, a forced refresh or a server update newer
                // than LastUpdate marks the list modified.
                if (!isModified)
                {
                    if (forced || LastUpdate < JobProcess.LastServerUpdate)
                    {
                        isModified = true;
                    }
                }

                //Bind query data to repeater so it is dispalyed for user
                rptJob.DataSource = dvJobs;
                rptJob.DataBind();
            }
            catch {}
            return isModified;
        }

        /// <summary>
        /// Determine whether Aurora is multi tenant or not
        /// </summary>
        /// <returns></returns>
        public bool IsMultiTenant()
        {
            return JobProcess.Instance.IsMultiTenant();
        }

        public bool IsUpdateNeeded(DateTime lastUpdate,out bool isMultiTenant)
        {
            return JobProcess.Instance.IsUpdateNeedeed(lastUpdate, out isMultiTenant);
        }

        public DataView GetDashboardJobsInProcess(int status, string userName, string userType, bool isMultiTenant, out bool isModified)
        {
            return JobProcess.Instance.GetJobsInProcess(status, userName, userType, isMultiTenant, out isModified);
        }

        public DataView GetDashboardJobsInQueue(int status, string userName, string userType, bool isMultiTenant, out bool isModified)
        {
            return JobProcess.Instance.GetJobsInQueue(status, userName, userType, isMultiTenant, out isModified);
        }

        /// <summary>
        /// Pauses or UnPauses all jobs in the queue
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="userType"></param>
        /// <param name="isMultiTenant"></param>
        /// <param name="toHold"></param>
        public void PauseAllJobsInQueue(string userName, string userType, bool isMultiTenant, bool toHold)
        {
            JobProcess.Instance.PauseAllJobsInQueue(userName, userType, isMultiTenant, toHold);
        }
        
        /// <summary>
        /// Gets the dashboard jobs in completed state, can be extended for different states as required
        /// </summary>
        /// <param name="status"></param>
        /// <param name="userName"></param>
        /// <param name="userType"></param>
        /// <param name="isMultiTenant"></param>
        /// <param name="isModified"></param>
        /// <returns></returns>
        public DataView GetDashboardJobsInCompletedState(int status, string userName, string userType, bool isMultiTenant, out bool isModified)
        {
            DataView jobs = JobProcess.Instance.GetJobsInCompletedState(status, userName, userType, isMultiTenant, out isModified);
            if (status == (int)StatusManager.Filters.Completed)
            {
                AddComparisonJobs(ref jobs);
            }
            return jobs;
        }

        /// <summary>
        /// Gets the member status XPath expression
        /// </summary>
        /// <param name="parentStatus">The parent status</param>
        /// <returns>Empty string if appropriate Status is not found</returns>
        public static string GetIsMember(string parentStatus)
        {
            // Builds a DataView RowFilter for the date-based StatusIDs 10 to 15 of the status
            // table; any other value returns an empty string.
            string isMemberExpression = string.Empty;
            string[] dates = null;
            switch (parentStatus)
            {
                case "10":
                    // Compares ProcessEnd with today's date at midnight.
                    isMemberExpression = string.Format("ProcessEnd= #{0}#", DateTime.Now.ToString("MM/dd/yyyy"));
                    break;
                case "11":
                    dates = AuroraVerifierPresenter.GetCurrentWeekDates();
                    // Range runs from this week's Monday to its Sunday.
                    isMemberExpression = string.Format(" ProcessEnd >= #{0}# and ProcessEnd <= #{1}#", dates[0], dates[1]);
                    break;

                case "12":
                        dates = AuroraVerifierPresenter.GetCurrentMonthDates();
                        isMemberExpression = string.Format("ProcessEnd >= #{0}# and ProcessEnd<=#{1}#", dates[0], dates[1]);
                        break;

                case "13":
                        dates = AuroraVerifierPresenter.GetCurrentQuarterDates();
                        isMemberExpression = string.Format("  ProcessEnd >= #{0}# and ProcessEnd <= #{1}#", dates[0], dates[1]);
                        break;
                case "14":
                        dates = AuroraVerifierPresenter.GetCurrentYearDates();
                        isMemberExpression = string.Format("ProcessEnd>= #{0}# and ProcessEnd<=#{1}#", dates[0], dates[1]);
                        break;
                case "15":
                        // Everything that ended before 1 January of the current year; rows with no
                        // ProcessEnd are excluded.
                        isMemberExpression = string.Format(" ProcessEnd is not null and ProcessEnd < #{0}#",
                          (new DateTime(DateTime.Now.Year, 1, 1)).ToString("MM/dd/yyyy"));
                        break;
                default:
                        break;

            }
            return isMemberExpression;
        }

        /// <summary>
        /// Detect if any new Aurora Jobs completed
        /// </summary>
        /// <returns></returns>
        public bool isJobChanged()
        {
            bool isNewJobCompleted = false;

            //GetLastJob Completed
            long curJobId1 = JobProcess.Instance.GetLastJobCompleted();

            //Get Last job aborted by user
            long curJobId2 = JobProcess.Instance.GetLastJobAbortedByUser();

            //Get Last Aborted job(due to error)
            long curJobId3 = JobProcess.Instance.GetLastJobAbortedByApp();

            // The last seen ids are the session's own. A zero id means none and is ignored. The
            // result is true when any of the three ids differs from the last seen one, and the new
            // id is then stored.
            if (curJobId1 != 0 && jobId1 != curJobId1)
            {
                jobId1 = curJobId1;
                isNewJobCompleted = true;
            }
            if (curJobId2 != 0 && jobId2 != curJobId2)
            {
                jobId2 = curJobId2;
                isNewJobCompleted = true;
            }
            if (curJobId3 != 0 && jobId3 != curJobId3)
            {
                jobId3 = curJobId3;
                isNewJobCompleted = true;
            }

            return isNewJobCompleted;
        }

        /// <summary>
        /// Swaps the order of the job with above/below job.       
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="isMoveUp">if set to <c>true</c> [is move up].</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>

        public bool SwapJobOrder(long jobId, bool isMoveUp, ref string errorMessage)
        {
            return JobProcess.Instance.SwapJobOrder(jobId, isMoveUp, ref errorMessage);
        }

        /// <summary>
        /// Removes the job from the queue.       
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public bool RemoveRunningJob(long jobId, ref string errorMessage)
        {
            return JobProcess.Instance.RemoveRunningJob(jobId, ref errorMessage);
        }

        /// <summary>
        /// Removes the job from the completed jobs list       
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public bool RemoveCompletedJob(long jobId, ref string errorMessage)
        {
            return JobProcess.Instance.RemoveCompletedJob(jobId, ref errorMessage);
        }

        /// <summary>
        /// Remove forever the job.       
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public bool DeleteJob(long jobId, ref string errorMessage)
        {
            return JobProcess.Instance.DeleteJob(jobId, ref errorMessage);           
        }

        /// <summary>
        /// Cancels all the queue jobs.
        /// </summary>
        public void CancelAllQueueJobs()
        {
            JobProcess.Instance.CancelAllQueueJobs();
        }

        /// <summary>
        /// Gets the job info
        /// </summary>
        /// <param name="jobId">The job identifier</param>
        /// <returns>Returns the jobcontract</returns>
        public JobContract GetJobInfo(long jobId)
        {
            return JobProcess.Instance.GetJobInfo(jobId);
        }

        /// <summary>
        /// Retrieves the completed jobs in page wise fashion
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="jobStatusId"></param>
        public void GetAllCompletedJobs(long currentPage, long pageSize, long jobStatusId, GridView gvAllJobs,ref long totalRecords)
        {
            gvAllJobs.DataSource = JobProcess.Instance.GetAllCompletedJobs(currentPage, pageSize, jobStatusId, ref totalRecords);
            gvAllJobs.DataBind();
        }

        /// <summary>
        /// Creates a private Sys.DataTabel for Status Repeater
        /// </summary>
        /// <returns>Datatable Object</returns>
        private DataTable CreateStatusDataTable()
        {
            // SortBy groups the rows for BindStatusRepeater: "Status" for 3, 8, 6 and 7 and "Date"
            // for 10 to 15. Row order is display order.
            DataTable dt = new DataTable();
            dt.Clear();
            try
            {
                DataColumn col = new DataColumn();
                col.DataType = Type.GetType("System.String");
                col.ColumnName = "StatusID";
                dt.Columns.Add(col);
                col = new DataColumn();
                col.DataType = Type.GetType("System.String");
                col.ColumnName = "Title";
                dt.Columns.Add(col);
                col = new DataColumn();
                col.DataType = Type.GetType("System.String");
                col.ColumnName = "SortBy";
                dt.Columns.Add(col);

                /**
                 * Define StatusID's
                 */
                DataRow row;

                //completed jobs
                row = dt.NewRow();
                row["StatusID"] = ((int)JobStatus.CompleteNoErrorsOrWarnings).ToString();
                row["Title"] = "Completed Jobs";
                row["SortBy"] = "Status";
                dt.Rows.Add(row);

                //Template Error Aborts
                row = dt.NewRow();
                row["StatusID"] = ((int)JobStatus.AbortedTemplate).ToString();
                row["Title"] = "Aborted, Template";
                row["SortBy"] = "Status";
                dt.Rows.Add(row);

                //User Aborts
                row = dt.NewRow();
                row["StatusID"] = ((int)JobStatus.AbortedUser).ToString();
                row["Title"] = "Aborted, User";
                row["SortBy"] = "Status";
                dt.Rows.Add(row);
                
                //Application Error Aborts
                row = dt.NewRow();
                row["StatusID"] = ((int)JobStatus.AbortedApplication).ToString();
                row["Title"] = "Aborted, Application";
                row["SortBy"] = "Status";
                dt.Rows.Add(row);
                
                #region "Date Based Filters"
                //Date entries
                //Completed Today
                row = dt.NewRow();
                row["StatusID"] = "10";
                row["Title"] = "Completed Today";
                row["SortBy"] = "Date";
                dt.Rows.Add(row);
                

                //Completed This Week
                row = dt.NewRow();
                row["StatusID"] = "11";
                row["Title"] = "Completed This Week (Wk " + weekNumber(System.DateTime.Now) + ")";
                row["SortBy"] = "Date";
                dt.Rows.Add(row);
                

                //Completed This Month
                row = dt.NewRow();
                row["StatusID"] = "12";
                row["Title"] = "Completed This Month (" + System.DateTime.Now.ToString("MMM") + ")";
                row["SortBy"] = "Date";
                dt.Rows.Add(row);
                

                //Completed This Quarter
                row = dt.NewRow();
                row["StatusID"] = "13";
                row["Title"] = "Completed This Quarter (Q" + Quarter(DateTime.Now) + ")";
                row["SortBy"] = "Date";
                dt.Rows.Add(row);
                

                //Completed This Year
                row = dt.NewRow();
                row["StatusID"] = "14";
                row["Title"] = "Completed This Year (" + System.DateTime.Now.Year.ToString() + ")";
                row["SortBy"] = "Date";
                dt.Rows.Add(row);
               

                //Completed before this year
                row = dt.NewRow();
                row["StatusID"] = "15";
                // The HTML entity renders as a less-than sign when the title is output unencoded.
                row["Title"] = "Completed Before This Year (&lt;" + System.DateTime.Now.Year.ToString() + ")";
                row["SortBy"] = "Date";
                dt.Rows.Add(row);
                #endregion
            }
            catch
            {
                // any exceptio do nothing
            }

            return dt;

        }

        /// <summary>
        /// Gets the report XML
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="strReport"></param>
        /// <returns></returns>
        public String GetReportXml(string jobId, ref string strReport)
        {
            return ReportProcess.Instance.GetReportXml(jobId, ref strReport);
        }

        public String GetReportHtml(string jobId, ref string strReport)
        {
            return ReportProcess.Instance.GetReportHtml(jobId, ref strReport);
        }

        public Byte[] GetReportPDF(string jobId, ref string strReport)
        {
            return ReportProcess.Instance.GetReportPDF(jobId, ref strReport);
        }

        public Byte[] GetPSECertificatePDF(string jobId, ref string strReport)
        {
            return ReportProcess.Instance.GetPSECertificatePDF(jobId, ref strReport);
        }


        public String GetReportXmlPath(string jobId)
        {
            return ReportProcess.Instance.GetReportXmlPath(jobId);
        }
        /// <summary>
        /// Gets job quarter
        /// </summary>
        /// <param name="dDate"></param>
        /// <returns></returns>
        public int Quarter(DateTime dDate)
        {
            int m = dDate.Month;
            // DateTime.Month is always 1 to 12, so one of the first four branches always returns.
            if (m <= 3)
            {
                return 1;
            }

            else if ((m >= 4) && (m <= 6))
            {
                return 2;
            }

            else if ((m >= 7) && (m <= 9))
            {
                return 3;
            }

            else if ((m >= 10) && (m <= 12))
            {
                return 4;
            }
            else return 0;
        }

        /// <summary>
        /// Gets job weeknumber
        /// </summary>
        /// <param name="fromDate"></param>
        /// <returns></returns>
        private int weekNumber(DateTime fromDate)
        {

            // Get jan 1st of the year
            System.DateTime startOfYear = fromDate.AddDays(-fromDate.Day + 1).AddMonths(-fromDate.Month + 1);
            // Get dec 31st of the year
            System.DateTime endOfYear = startOfYear.AddYears(1).AddDays(-1);
            // ISO 8601 weeks start with Monday 
            // The first week of a year includes the first Thursday 
            // DayOfWeek returns 0 for sunday up to 6 for saterday
            int[] iso8601Correction = { 6, 7, 8, 9, 10, 4, 5 };
            // Days since 1 January plus a correction for the weekday of 1 January, divided by 7.
            // If 1 January is a Thursday (4) the correction is 10, so 1 January gives 10 / 7 =
            // week 1. If it is a Friday (5) the correction is 4, giving 0, which is the previous
            // year's last week.
            int nds = fromDate.Subtract(startOfYear).Days + iso8601Correction[(int)startOfYear.DayOfWeek];
            int wk = nds / 7;
            switch (wk)
            {
                // Recurses on 31 December of the previous year, which always yields a week of at
                // least 52, so the recursion ends.
                case 0:
                    // Return weeknumber of dec 31st of the previous year 
                    return weekNumber(startOfYear.AddDays(-1));
                case 53:
                    // If dec 31st falls before thursday it is week 01 of next year 
                    if ((int)endOfYear.DayOfWeek < 4)
                        return 1;
                    else
                        return wk;
                default: return wk;
            }

        }


        /// <summary>
        /// Gets the current week dates
        /// </summary>
        /// <returns>array containing two elements first is start where as second in end of the date</returns>
        private static String[] GetCurrentWeekDates()
        {
            System.DayOfWeek dayOfWeek = System.DateTime.Now.DayOfWeek;
            // Days since Monday: Sunday (0) gives 6, Monday (1) gives 0 and Saturday (6) gives 5.
            int daysToSubtract = ((int)dayOfWeek + 6) % 7;
            DateTime startDate = System.DateTime.Now.AddDays(-daysToSubtract);
            // Monday plus 6 days is the Sunday ending the week.
            DateTime endDate = startDate.AddDays(6);
            return new string[] { startDate.ToString("MM/dd/yyyy"), endDate.ToString("MM/dd/yyyy") };
        }

        /// <summary>
        /// Gets the current year dates
        /// </summary>
        /// <returns>array containing two elements first is start where as second in end of the date</returns>
        private static String[] GetCurrentYearDates()
        {
            DateTime startDate = new System.DateTime(System.DateTime.Now.Year, 1, 1);
            // 1 January of next year minus one day is 31 December.
            DateTime endDate = startDate.AddYears(1).AddDays(-1);
            return new string[] { startDate.ToString("MM/dd/yyyy"), endDate.ToString("MM/dd/yyyy") };
        }

        /// <summary>
        /// Gets the current month dates
        /// </summary>
        /// <returns>array containing two elements first is start where as second in end of the date</returns>
        private static String[] GetCurrentMonthDates()
        {
            DateTime startDate = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
            // The first of next month minus one day gives the last day for 28, 29, 30 or 31 day
            // months.
            DateTime endDate = startDate.AddMonths(1).AddDays(-1);
            return new string[] { startDate.ToString("MM/dd/yyyy"), endDate.ToString("MM/dd/yyyy") };

        }

        /// <summary>
        /// Gets the current quarter dates
        /// </summary>
        /// <returns>array containing two elements first is start where as second in end of the date</returns>
        private static String[] GetCurrentQuarterDates()
        {
            DateTime now = DateTime.Now;
            // Months 1 to 3 give 1, 4 to 6 give 2, and so on up to 4.
            int quarterNumber = (now.Month - 1) / 3 + 1;
            // First month of the quarter: quarter 3 gives 3 * 3 - 2 = 7.
            DateTime firstDateOfQuarter = new DateTime(now.Year, (quarterNumber * 3) - 2, 1);
            DateTime lastDateOfQuarter = firstDateOfQuarter.AddMonths(3).AddDays(-1);
            return new string[] { firstDateOfQuarter.ToString("MM/dd/yyyy"), lastDateOfQuarter.ToString("MM/dd/yyyy") };

        }

        /// <summary>
        /// Update specific job.
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="sortOrder"></param>
        /// <param name="jobStatusId"></param>
        /// <param name="processStart"></param>
        /// <param name="processEnd"></param>
        /// <param name="isOnHold"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool UpdateJob(long jobId, string sortOrder, string jobStatusId, string processStart, string processEnd, bool isOnHold, ref string errorMessage)
        {
            return JobProcess.Instance.UpdateJob(jobId, sortOrder, jobStatusId, processStart, processEnd, isOnHold, ref errorMessage);
        }

        /// <summary>
        /// Gets oldest rows from the datbase of the given status, based on passed in page size and number
        /// </summary>
        /// <param name="statusId"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public DataView GetOlderJobs(int statusId, int pageNum, int pageSize)
        {
            DataView dvJobs =  JobProcess.Instance.GetOlderJobs(statusId, pageNum, pageSize);



            if (statusId == (int)StatusManager.Filters.Completed)
            {
                AddComparisonJobs(ref dvJobs);
            }

            return dvJobs;
        }

        /// <summary>
        /// Retrieves the file information for the given media file, using medianfo
        /// </summary>
        /// <param name="filePath">File path of the media file on which you want to perform mediainfo</param>
        /// <returns>file info xml with same schema as mediainfo</returns>
        public string GetMediaFileInfo(string filePath)
        {
            return CommonProcess.Instance.GetMediaFileInfo(filePath);
        }

        /// <summary>
        /// Gets the well-formed finename for downloaded PDF (only letters, digits and underscore character in proper alternation).
        /// </summary>
        /// <returns></returns>
        public string GetWellFormedPDFFileName(string jobId, string fileName, string productName, string PDFNameFormat, bool isPseReport)
        {
            return CommonProcess.Instance.GetWellFormedPDFFileName(jobId, fileName, productName, PDFNameFormat, isPseReport);
        }


        /// <summary>
        /// Fetches the custom report type jobs
        /// </summary>
        /// <returns></returns>
        public List<CustomReportJobInfo> FetchCustomReports(string reportTypeID)
        {
            // An empty list is returned when the search yields null or nothing.
            List<CustomReportJobInfo> resultInfo = new List<CustomReportJobInfo>();

            ResultAnalyticsPresenter analytics = new ResultAnalyticsPresenter();

            string luceneQueryStr = GetFormattedLuceneSearchQuery(reportTypeID);
            List<ResultAnalyticsSearchDataContract> searchResults = analytics.GetResultAnalyticsSearchResults(luceneQueryStr);

            if (searchResults != null && searchResults.Count > 0)
            {
                foreach (ResultAnalyticsSearchDataContract searchItem in searchResults)
                {
                    // Only Container, JobID, E and DateCompleted are filled; the other fields stay
                    // null.
                    CustomReportJobInfo reportInfo = new CustomReportJobInfo()
                    {
                        Container = searchItem.JobContainerPath,
                        JobID = searchItem.JobID,
                        E = searchItem.TotalErrorCount.ToString(),
                        DateCompleted = searchItem.ReportDateTime.ToString()
                    };

                    resultInfo.Add(reportInfo);
                }
            }

            return resultInfo;
        }

        /// <summary>
        /// Fetches the search results filtered by the given parameters
        /// </summary>
        /// <param name="fileNameFilter">File name critieria</param>
        /// <param name="templateNameFilter">Template name criteria</param>
        /// <param name="pageNo">Page no to be retrieved</param>
        /// <param name="userName">The requester user</param>
        /// <param name="userType">The requester user type</param>
        /// <param name="resultsInfo">Output results paging state</param>
        /// <returns>List of matching jobs</returns>
        public List<SearchResultJobInfo> SearchJobsWithPagination(string fileNameFilter, string templateNameFilter, int pageNo, string userName, string userType, out SearchResultsPagingInfo resultsInfo)
        {
            // Paging stays at page 0 of 0 when the search returns no jobs.
            resultsInfo = new SearchResultsPagingInfo();
            resultsInfo.currentPageNo = 0;
            resultsInfo.pageCount = 0;
            
            List<SearchResultJobInfo> searchResults = new List<SearchResultJobInfo>();

            bool isMultiTenant = IsMultiTenant();
            SearchResultContract searchData = JobProcess.Instance.SearchJobsWithPagination(fileNameFilter, templateNameFilter, pageNo, userName, userType, isMultiTenant);

            // Page number and count are only filled in when at least one job came back.
            if (searchData.JobSearchResults != null && searchData.JobSearchResults.Count > 0)
            {
                resultsInfo.currentPageNo = searchData.PageNo;
                // Rounds the page count up. With 45 rows and 20 per page, 45 / 20 = 2 and the
                // remainder 5 adds one, giving 3 pages. NoOfRowsPerPage must be nonzero, or the
                // long division throws DivideByZeroException.
                resultsInfo.pageCount = (int)(searchData.AvailableNoOfRows / searchData.NoOfRowsPerPage);

                long remainingRows = (searchData.AvailableNoOfRows % searchData.NoOfRowsPerPage);
                if (remainingRows != 0)
                    resultsInfo.pageCount = resultsInfo.pageCount + 1;

                SearchResultJobInfo searchItem;                
                foreach (JobContract jobItem in searchData.JobSearchResults)
                {
                    searchItem = new SearchResultJobInfo();
                    JobProcess.Instance.ConvertJobToSearchResultJobInfo(jobItem, ref searchItem);

                    searchResults.Add(searchItem);
                }
            }

            return searchResults;
        }

        /// <summary>
        /// Gets the formatted lucene search query.
        /// </summary>
        /// <param name="reportTypeID">Report type identifier.</param>
        /// <returns>The lucene query string for the report type.</returns>
        private static string GetFormattedLuceneSearchQuery(string reportTypeID)
        {
            string luceneQueryString = "";
            string dateRange = "";
            // An unknown report type yields an empty query string, which is passed on as is.
            switch (reportTypeID)
            {
                case "1":
                    //for today
                    dateRange = string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                    dateRange = dateRange + " TO " + string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                    luceneQueryString = "JobInfo_Start:[" + dateRange + "]";
                    break;
                case "2":
                    //for 5 days
                    dateRange = string.Format("{0:yyyy-MM-dd}", DateTime.Now.AddDays(-5));
                    dateRange = dateRange + " TO " + string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                    luceneQueryString = "JobInfo_Start:[" + dateRange + "]";
                    break;
                case "3":
                    //for 7 days
                    dateRange = string.Format("{0:yyyy-MM-dd}", DateTime.Now.AddDays(-7));
                    dateRange = dateRange + " TO " + string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                    luceneQueryString = "JobInfo_Start:[" + dateRange + "]";
                    break;
                case "4":
                    //for 30 days
                    dateRange = string.Format("{0:yyyy-MM-dd}", (DateTime.Now.AddDays(-DateTime.DaysInMonth(DateTime.Now.Year, DateTime.Now.Month))));
                    dateRange = dateRange + " TO " + string.Format("{0:yyyy-MM-dd}", DateTime.Now);
                    luceneQueryString = "JobInfo_Start:[" + dateRange + "]";
                    break;
                case "5":
                    //for errors more than 10
                    luceneQueryString = "Errors_UniqueCount:[10 TO 9999]";
                    break;
                case "6":
                    //For night runs
                    luceneQueryString = "JobInfo_TimeToComplete[T02:00:00Z TO T23:59:59Z]";
                    break;
                case "7":
                     //For Stream Report
                    luceneQueryString = "JobInfo_TemplateName:\"Stream Summary Only\"";
                    break;
                case "8":
                      //For Comparison Report
                    luceneQueryString = "JobInfo_ReportType:Comparison";
                    break;
                case "9":
                    //For Comparison with error greater than 1 report
                    luceneQueryString = "JobInfo_ReportType:Comparison AND Errors_UniqueCount:[1 TO 9999]";
                    break;
                default:
                    //Do nothing
                    break;
            }

            return luceneQueryString;
        }

        #endregion
        
        #region - Job Information Structures. Retrieved by statistics services for reports -
         public struct CustomReportJobInfo
        {
            public string JobID { get;set;}
            public string DateCompleted { get; set; }
            public string Container { get; set; }
            public string Template { get; set; }
            public string E { get; set; }
            public string W { get; set; }
            public string Duration { get; set; }
            public string Progress { get; set; }
            public string User { get; set; }
        }
        
        public struct SearchResultJobInfo
        {
            public string JobId { get; set; }
            public string StartOrEndOrAddedTime { get; set; }
            public string ContainerName { get; set; }
            public string ContainerPath { get; set; }
            public string TemplateName { get; set; }
            public string Errors { get; set; }
            public string Warnings { get; set; }
            public string TimeCompletion { get; set; }
            public string TimeRemainingOrTimeInQueueOrDuration { get; set; }
            public string Progress { get; set; }
            public string UserName { get; set; }
            public string ColorCSS { get; set; }
            public string ProcessingVU { get; set; }
            public int JobStatusId { get; set; }
            public string JobStatus { get; set; }
            public bool IsOnHold { get; set; }
        }

        public struct SearchResultsPagingInfo
        {
            public int currentPageNo { get; set; }
            public int pageCount { get; set; }
        }

        #endregion

    }
}
