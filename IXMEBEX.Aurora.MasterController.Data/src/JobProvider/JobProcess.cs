using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data.JobProvider
{
    /// <summary>
    /// QC jobs (tbl_JobInfo, one row per stream with tbl_JobStream), hot folders and the
    /// containers they picked up, mail and time code settings, DXW index file configurations.
    /// Job status numbers are those of IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.
    /// </summary>
    public partial class JobProcess
    {
        /// <summary>
        /// A container a hot folder picked up: its folder, name and hash.
        /// </summary>
        public class HotFolderItem
        {
            public string OldLocation { get; set; }

            public string Container { get; set; }

            public string HashCode { get; set; }
        }

        private static JobProcess instance;

        private const int InProcess = 1;
        private const int InQueue = 2;

        /// <summary>
        /// The job row the business layer reads: the job, its user, its template or profile
        /// template, and one of its streams. The FROM part takes the jobs as [JobInfo].
        /// </summary>
        private const string JobRowColumns =
            "SELECT [JobInfo].lJobId, [JobInfo].lJobStatusId, [JobInfo].tJobCode, [JobInfo].lTemplateId, [Template].tTemplateName, [ProfileTemplate].Name AS pTemplateName, " +
            "[JobInfo].lUserId, [User].tUserName, [JobInfo].tContainerPath, [JobInfo].tContainerName, [JobInfo].tReportFolder, [JobInfo].lSortOrder, [JobInfo].dJobAdded, " +
            "[JobInfo].dLastModified, [JobInfo].dProcessStart, [JobInfo].dProcessEnd, [JobInfo].bIsOnHold, [JobInfo].lErrorCount, [JobInfo].lWarningCount, " +
            "[JobInfo].lMaxTryCount, [JobInfo].IsGenerateTemplate, [JobInfo].bIsxjcf AS bisxjcf, [JobInfo].IsMD5HashProcessed, [JobInfo].JobPriority, " +
            "[JobInfo].ContainerMoveDestination, [JobInfo].ContainerMoveReason, [JobInfo].lFileReadProfileId, [JobInfo].ProfileTemplateId, [JobInfo].ProcessingVU, " +
            "[Template].tStartTimeCode, [Template].tEndTimeCode, [Template].bIsActive, COALESCE([Template].isSmart, 'False') AS isSmart, " +
            "[Stream].StreamId, [Stream].StreamCode, [Stream].StreamName, [Stream].Codec, [Stream].IsSelected, [Stream].StreamPID, [Stream].Runtime, " +
            "[Stream].IsTruncated, [Stream].StreamType, [Stream].Is4KVideoInStream ";

        private const string JobRowJoins =
            " LEFT JOIN tbl_User AS [User] ON [User].lUserId = [JobInfo].lUserId LEFT JOIN tbl_Template AS [Template] ON [Template].lTemplateId = [JobInfo].lTemplateId " +
            "LEFT JOIN tbl_ProfileTemplate AS [ProfileTemplate] ON [ProfileTemplate].Id = [JobInfo].ProfileTemplateId " +
            "LEFT JOIN tbl_JobStream AS [Stream] ON [Stream].lJobId = [JobInfo].lJobId ";

        /// <summary>
        /// Restricts tbl_JobInfo to the jobs of the user named @userName (every user's when null).
        /// </summary>
        private const string UserCondition = " AND (@userName IS NULL OR tbl_JobInfo.lUserId IN (SELECT lUserId FROM tbl_User WHERE tUserName = @userName))";

        private const string HotFolderColumns =
            "SELECT h.hotFolderName, h.TemplateId, h.TemplateId AS lTemplateId, pt.Name AS tTemplateName, h.id, h.SuccessPath, h.ErrorPath, u.tUserName AS UserName, " +
            "u.tPassword AS UserPass, h.cascaded, h.subfolders, h.sortMode, h.priority, h.useTemplateLocation, h.LeaveFilesInPlace, h.SmartTemplateId, " +
            "t.tTemplateName AS SmartTemplateName, h.ForeignKeyApplied, h.IncludeFilters, h.ExcludeFilters, h.MoveSidecarFiles " +
            "FROM tbl_HotFolder h LEFT JOIN tbl_ProfileTemplate pt ON pt.Id = h.TemplateId LEFT JOIN tbl_Template t ON t.lTemplateId = h.SmartTemplateId " +
            "LEFT JOIN tbl_User u ON u.lUserId = h.lUserId ";

        public static JobProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new JobProcess();
                }
                return instance;
            }
        }

        #region Jobs

        /// <summary>
        /// The jobs whose container name, folder or job code holds the expression, one row per
        /// job.
        /// </summary>
        public DataSet SearchJobs(string searchExpression)
        {
            return SqlHelper.ExecuteDataSet(
                "SELECT lJobId, lJobStatusId, tJobCode, lTemplateId, lUserId, tContainerPath, tContainerName, tReportFolder, lSortOrder, dJobAdded, dLastModified, " +
                "dProcessStart, dProcessEnd, bIsOnHold, lErrorCount, lWarningCount, lMaxTryCount, ProfileTemplateId FROM tbl_JobInfo " +
                "WHERE tContainerName LIKE CONCAT('%', @expression, '%') OR tContainerPath LIKE CONCAT('%', @expression, '%') OR tJobCode LIKE CONCAT('%', @expression, '%') " +
                "ORDER BY lJobId", SqlHelper.P("@expression", searchExpression ?? string.Empty));
        }

        /// <summary>
        /// Every job (job rows).
        /// </summary>
        public DataSet GetJobs()
        {
            return GetJobRows("1 = 1", "", "[JobInfo].lJobId");
        }

        /// <summary>
        /// The jobs in process or in the queue (job rows), in queue order.
        /// </summary>
        public DataSet GetActiveJobs()
        {
            return GetJobRows("tbl_JobInfo.lJobStatusId IN (1, 2)", "", "[JobInfo].lSortOrder, [JobInfo].lJobId");
        }

        /// <summary>
        /// The jobs in process of a user (every user's for null), in the given order.
        /// </summary>
        public DataSet GetJobsInProcess(string userName, string sortOrder)
        {
            return GetJobRows("tbl_JobInfo.lJobStatusId = 1" + UserCondition, "", Order(sortOrder, "[JobInfo].lSortOrder ASC"),
                SqlHelper.P("@userName", userName));
        }

        /// <summary>
        /// The first limit queued jobs of a user (every user's for null) by subQuerySortOrder,
        /// in the order sortOrder.
        /// </summary>
        public DataSet GetJobsInQueue(string userName, string subQuerySortOrder, string sortOrder, int limit)
        {
            return GetJobRows("tbl_JobInfo.lJobStatusId = 2" + UserCondition,
                " ORDER BY " + Order(subQuerySortOrder, "tbl_JobInfo.JobPriority ASC, tbl_JobInfo.lJobId DESC") + " LIMIT @limit",
                Order(sortOrder, "[JobInfo].JobPriority ASC, [JobInfo].lJobId DESC"), SqlHelper.P("@userName", userName), SqlHelper.P("@limit", limit));
        }

        /// <summary>
        /// The latest limit finished jobs of a user (every user's for null) in a state, by
        /// subQuerySortOrder, in the order sortOrder. The dashboard's states take in their
        /// neighbours: completed (3) also completed with warnings (4), failed (7) also aborted
        /// by the template (8).
        /// </summary>
        public DataSet GetJobsInCompleteState(int state, string userName, string subQuerySortOrder, string sortOrder, int limit)
        {
            return GetJobRows("tbl_JobInfo.lJobStatusId IN (@state, @alsoState)" + UserCondition,
                " ORDER BY " + Order(subQuerySortOrder, "tbl_JobInfo.dProcessEnd DESC, tbl_JobInfo.lJobId DESC") + " LIMIT @limit",
                Order(sortOrder, "[JobInfo].dProcessEnd DESC, [JobInfo].lJobId DESC"), SqlHelper.P("@state", state),
                SqlHelper.P("@alsoState", state == 3 ? 4 : (state == 7 ? 8 : state)), SqlHelper.P("@userName", userName), SqlHelper.P("@limit", limit));
        }

        /// <summary>
        /// Holds (toHold) or releases the queued jobs of a user (every user's for -1).
        /// </summary>
        public bool UpdateAllQueueJobsStatus(int userId, bool toHold, ref string errorMsg)
        {
            return SqlHelper.TryExecute("UPDATE tbl_JobInfo SET bIsOnHold = @toHold, dLastModified = NOW() WHERE lJobStatusId = 2 AND (@userId = -1 OR lUserId = @userId)",
                ref errorMsg, SqlHelper.P("@toHold", toHold), SqlHelper.P("@userId", userId));
        }

        /// <summary>
        /// Runs a job search query the business layer built; a query that fails gives one
        /// table with one row holding the error in its column error.
        /// </summary>
        public DataSet SearchJobsByFilter(string sql)
        {
            try
            {
                return SqlHelper.ExecuteDataSet(sql);
            }
            catch (Exception ex)
            {
                DataSet ds = new DataSet();
                DataTable table = ds.Tables.Add();
                table.Columns.Add("error", typeof(string));
                table.Rows.Add(ex.Message);
                return ds;
            }
        }

        /// <summary>
        /// The jobs in a state (job rows).
        /// </summary>
        public DataSet GetJobsByJobStatusId(int jobStatusId)
        {
            return GetJobRows("tbl_JobInfo.lJobStatusId = @status", "", "[JobInfo].lSortOrder, [JobInfo].lJobId", SqlHelper.P("@status", jobStatusId));
        }

        /// <summary>
        /// A page (from 1) of the jobs in a state, latest finished first (job rows).
        /// </summary>
        public DataSet GetOlderJobs(int jobStatusId, int pageNum, int pageSize)
        {
            return GetJobRows("tbl_JobInfo.lJobStatusId = @status",
                " ORDER BY tbl_JobInfo.dProcessEnd DESC, tbl_JobInfo.lJobId DESC LIMIT @offset, @pageSize",
                "[JobInfo].dProcessEnd DESC, [JobInfo].lJobId DESC", SqlHelper.P("@status", jobStatusId),
                SqlHelper.P("@offset", Math.Max(pageNum - 1, 0) * pageSize), SqlHelper.P("@pageSize", pageSize));
        }

        /// <summary>
        /// A page (from 1) of the completed jobs (of one completed state, or of all three for
        /// 0), latest first: Tables[0] job rows, Tables[1] TotalJobs.
        /// </summary>
        public DataSet GetAllCompletedJobs(long currentPage, long pageSize, long jobStatusId)
        {
            MySqlParameter[] parameters =
            {
                SqlHelper.P("@status", jobStatusId), SqlHelper.P("@offset", Math.Max(currentPage - 1, 0) * pageSize), SqlHelper.P("@pageSize", pageSize)
            };
            const string condition = "((@status <> 0 AND tbl_JobInfo.lJobStatusId = @status) OR (@status = 0 AND tbl_JobInfo.lJobStatusId IN (3, 4, 5)))";
            return SqlHelper.ExecuteDataSet(JobRowsSql(condition, " ORDER BY tbl_JobInfo.dProcessEnd DESC, tbl_JobInfo.lJobId DESC LIMIT @offset, @pageSize",
                "[JobInfo].dProcessEnd DESC, [JobInfo].lJobId DESC") + "; SELECT COUNT(*) AS TotalJobs FROM tbl_JobInfo WHERE " + condition, parameters);
        }

        /// <summary>
        /// The finished jobs older than the number of days: lJobId, tReportFolder.
        /// </summary>
        public DataSet GetOldJobs(int noOfDaysOlder)
        {
            return SqlHelper.ExecuteDataSet("SELECT lJobId, tReportFolder FROM tbl_JobInfo WHERE lJobStatusId NOT IN (1, 2) AND dJobAdded < NOW() - INTERVAL @days DAY ORDER BY lJobId",
                SqlHelper.P("@days", noOfDaysOlder));
        }

        /// <summary>
        /// Deletes the finished jobs older than the number of days (as GetOldJobs) with their
        /// streams; returns how many jobs were deleted.
        /// </summary>
        public int DeleteJobsUsingCreatedTime(int noOfDaysOlder)
        {
            return Convert.ToInt32(SqlHelper.ExecuteScalar(
                "DELETE s FROM tbl_JobStream s JOIN tbl_JobInfo j ON j.lJobId = s.lJobId WHERE j.lJobStatusId NOT IN (1, 2) AND j.dJobAdded < NOW() - INTERVAL @days DAY; " +
                "DELETE FROM tbl_JobInfo WHERE lJobStatusId NOT IN (1, 2) AND dJobAdded < NOW() - INTERVAL @days DAY; SELECT ROW_COUNT()",
                SqlHelper.P("@days", noOfDaysOlder)));
        }

        /// <summary>
        /// The job report folders still to be deleted: JobFolderPath.
        /// </summary>
        public DataSet GetToBeDeletedJobFolderPaths()
        {
            return SqlHelper.ExecuteDataSet("SELECT JobFolderPath FROM tbl_ToBeDeletedJobFolder ORDER BY Id");
        }

        /// <summary>
        /// Takes a folder off the list of folders to be deleted.
        /// </summary>
        public bool RemoveToBeDeletedJobFolderPath(string path, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_ToBeDeletedJobFolder WHERE JobFolderPath = @path", ref errorMessage, SqlHelper.P("@path", path));
        }

        /// <summary>
        /// The ids of the jobs of the container with that full path.
        /// </summary>
        public List<int> GetIDsByPath(string path)
        {
            List<int> ids = new List<int>();
            foreach (DataRow row in SqlHelper.ExecuteRows("SELECT lJobId, tContainerPath, tContainerName FROM tbl_JobInfo WHERE tContainerName = @name ORDER BY lJobId DESC",
                SqlHelper.P("@name", Path.GetFileName(path.Replace('\\', '/')))))
            {
                if (string.Equals(ContainerFullPath(row), path, StringComparison.OrdinalIgnoreCase))
                {
                    ids.Add(Convert.ToInt32(row["lJobId"]));
                }
            }
            return ids;
        }

        /// <summary>
        /// The latest count jobs: job id to the container's full path.
        /// </summary>
        public Dictionary<int, string> GetLatestJobs(int count)
        {
            Dictionary<int, string> jobs = new Dictionary<int, string>();
            foreach (DataRow row in SqlHelper.ExecuteRows("SELECT lJobId, tContainerPath, tContainerName FROM tbl_JobInfo ORDER BY lJobId DESC LIMIT @count",
                SqlHelper.P("@count", count)))
            {
                jobs.Add(Convert.ToInt32(row["lJobId"]), ContainerFullPath(row));
            }
            return jobs;
        }

        /// <summary>
        /// The ids (as text) of the jobs that completed on that day.
        /// </summary>
        public List<string> GetCompletedJobsForDate(DateTime reportDate)
        {
            List<string> jobs = new List<string>();
            foreach (DataRow row in SqlHelper.ExecuteRows(
                "SELECT lJobId FROM tbl_JobInfo WHERE lJobStatusId IN (3, 4, 5) AND dProcessEnd >= @day AND dProcessEnd < @day + INTERVAL 1 DAY ORDER BY lJobId",
                SqlHelper.P("@day", reportDate.Date)))
            {
                jobs.Add(row["lJobId"].ToString());
            }
            return jobs;
        }

        /// <summary>
        /// The audio fingerprint file of a job's stream (the stream's MID in the report); empty
        /// when none is stored.
        /// </summary>
        public string GetFingerprintFilePath(int jobId, int streamMid)
        {
            object path = SqlHelper.ExecuteScalar("SELECT FilePath FROM tbl_JobFingerprint WHERE lJobId = @jobId AND StreamMID = @mid",
                SqlHelper.P("@jobId", jobId), SqlHelper.P("@mid", streamMid));
            return path == null ? string.Empty : path.ToString();
        }

        /// <summary>
        /// After a job that generated a QC-tests profile: the job no longer generates one, and
        /// the profile template it ran with is deleted. False when there is no such job.
        /// </summary>
        public bool UpdateGenOutJobAndDeleteTemplate(long jobId)
        {
            return SqlHelper.ExecuteNonQuery(
                "DELETE FROM tbl_ProfileTemplate WHERE Id = (SELECT ProfileTemplateId FROM tbl_JobInfo WHERE lJobId = @jobId); " +
                "UPDATE tbl_JobInfo SET IsGenerateTemplate = 0, dLastModified = NOW() WHERE lJobId = @jobId",
                SqlHelper.P("@jobId", jobId)) > 0;
        }

        /// <summary>
        /// Unlinks a deleted Aurora job from the CeriTalk (Ixtavik API) media files that ran as it.
        /// </summary>
        public void DeleteJobCeriTalkEntries(string auroraJobId)
        {
            SqlHelper.ExecuteNonQuery("UPDATE tbl_MediaFile SET AuroraJobId = NULL WHERE AuroraJobId = @jobId", SqlHelper.P("@jobId", auroraJobId));
        }

        #endregion

        #region Settings

        /// <summary>
        /// Stores the time codes every template starts and ends at.
        /// </summary>
        public bool SaveUniversalTimeCodes(string startTimeCode, string endTimeCode, ref string errorMessage)
        {
            try
            {
                SqlHelper.SetSetting("StartTimeCode", startTimeCode);
                SqlHelper.SetSetting("EndTimeCode", endTimeCode);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The stored universal time codes: StartTimeCode, EndTimeCode.
        /// </summary>
        public DataSet GetUniversalTimeCodes()
        {
            return SqlHelper.ExecuteDataSet("SELECT (SELECT Value FROM tbl_Settings WHERE Name = 'StartTimeCode') AS StartTimeCode, " +
                "(SELECT Value FROM tbl_Settings WHERE Name = 'EndTimeCode') AS EndTimeCode");
        }

        /// <summary>
        /// Stores the mail server settings (one row); the password as the caller gives it.
        /// </summary>
        public bool SaveSMTPInfo(string serverIPAddress, string fromEmailId, string portNumber, byte authenticationType, string emailUser, string emailPassword,
            byte connectionType, string emailSubjectFormat, ref string errorMessage)
        {
            return SqlHelper.TryExecute(
                "REPLACE INTO tbl_SMTPInfo (Id, ServerIPAddress, FromEmailId, PortNumber, AuthenticationType, EmailUser, EmailPassword, ConnectionType, EmailSubjectFormat) " +
                "VALUES (1, @server, @from, @port, @authType, @user, @password, @connectionType, @subject)", ref errorMessage,
                SqlHelper.P("@server", serverIPAddress), SqlHelper.P("@from", fromEmailId), SqlHelper.P("@port", portNumber), SqlHelper.P("@authType", authenticationType),
                SqlHelper.P("@user", emailUser), SqlHelper.P("@password", emailPassword), SqlHelper.P("@connectionType", connectionType), SqlHelper.P("@subject", emailSubjectFormat));
        }

        /// <summary>
        /// The mail server settings: ServerIPAddress, FromEmailId, PortNumber,
        /// AuthenticationType, EmailUser, EmailPassword, ConnectionType, EmailSubjectFormat.
        /// </summary>
        public DataSet GetSMTPInfo()
        {
            return SqlHelper.ExecuteDataSet("SELECT ServerIPAddress, FromEmailId, PortNumber, AuthenticationType, EmailUser, EmailPassword, ConnectionType, EmailSubjectFormat " +
                "FROM tbl_SMTPInfo ORDER BY Id LIMIT 1");
        }

        #endregion

        /// <summary>
        /// Job rows of the jobs of tbl_JobInfo meeting the condition (ordered and limited by
        /// innerOrder), in the order outerOrder.
        /// </summary>
        private static DataSet GetJobRows(string condition, string innerOrder, string outerOrder, params MySqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataSet(JobRowsSql(condition, innerOrder, outerOrder), parameters);
        }

        private static string JobRowsSql(string condition, string innerOrder, string outerOrder)
        {
            return JobRowColumns + "FROM (SELECT tbl_JobInfo.* FROM tbl_JobInfo WHERE " + condition + innerOrder + ") AS [JobInfo]" +
                JobRowJoins + "ORDER BY " + outerOrder + ", [Stream].StreamId";
        }

        /// <summary>
        /// The caller's ORDER BY list when it holds only names, dots, brackets, commas and spaces;
        /// otherwise the fallback.
        /// </summary>
        private static string Order(string order, string fallback)
        {
            return order != null && Regex.IsMatch(order, @"^[\w\.\[\], ]+$") ? order : fallback;
        }

        private static string ContainerFullPath(DataRow row)
        {
            string folder = row["tContainerPath"].ToString();
            string separator = folder.Contains("/") ? "/" : "\\";
            return folder.TrimEnd('/', '\\') + separator + row["tContainerName"];
        }
    }
}
