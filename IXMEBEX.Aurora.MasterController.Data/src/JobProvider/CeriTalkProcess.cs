using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data.JobProvider
{
    /// <summary>
    /// The CeriTalk (Ixtavik) API's media sets, their media files and the API jobs run over
    /// them; each media file is run as one Aurora job (tbl_MediaFile.AuroraJobId).
    /// </summary>
    public class CeriTalkProcess
    {
        private static CeriTalkProcess instance;

        public static CeriTalkProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CeriTalkProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// 2 when an API job already uses the media set, otherwise 0.
        /// </summary>
        public int CheckIfMediaSetAlreadyLinkedToAnyJob(string mediaSetName)
        {
            return SqlHelper.ExecuteScalar("SELECT 1 FROM tbl_IxtavikJob WHERE MediaSetName = @name LIMIT 1", SqlHelper.P("@name", mediaSetName)) != null ? 2 : 0;
        }

        /// <summary>
        /// The media files of the media set: Id, FileURL.
        /// </summary>
        public DataSet GetMediaFileFromMediaSet(string mediaSetName)
        {
            return SqlHelper.ExecuteDataSet("SELECT f.Id, f.FileURL FROM tbl_MediaFile f JOIN tbl_MediaSet s ON s.Id = f.MediaSetId WHERE s.Name = @name ORDER BY f.Id",
                SqlHelper.P("@name", mediaSetName));
        }

        /// <summary>
        /// Stores an API job over the media set with its profile (template) name: 0, or 2 when
        /// the job name is taken.
        /// </summary>
        public int CreateIxtavikJob(string jobName, long mediaSetId, string mediaSetName, string profileName)
        {
            return SqlHelper.ExecuteNonQuery("INSERT IGNORE INTO tbl_IxtavikJob (Name, MediaSetId, MediaSetName, ProfileName) VALUES (@name, @mediaSetId, @mediaSetName, @profileName)",
                SqlHelper.P("@name", jobName), SqlHelper.P("@mediaSetId", mediaSetId), SqlHelper.P("@mediaSetName", mediaSetName), SqlHelper.P("@profileName", profileName)) > 0 ? 0 : 2;
        }

        /// <summary>
        /// The media set of that name: Id.
        /// </summary>
        public DataSet GetIxtavikMediaSetByName(string mediaSetName)
        {
            return SqlHelper.ExecuteDataSet("SELECT Id FROM tbl_MediaSet WHERE Name = @name", SqlHelper.P("@name", mediaSetName));
        }

        /// <summary>
        /// An active administrator the API creates its Aurora jobs as: UserName, Password.
        /// </summary>
        public DataSet GetAdminUser()
        {
            return SqlHelper.ExecuteDataSet("SELECT tUserName AS UserName, tPassword AS Password FROM tbl_User WHERE UserTypeId = 1 AND bIsActive = 1 ORDER BY lUserId LIMIT 1");
        }

        /// <summary>
        /// Links the media file to the Aurora job that runs it.
        /// </summary>
        public void UpdateAuroraJobIdInMediaFile(long auroraJobId, long mediaFileId)
        {
            SqlHelper.ExecuteNonQuery("UPDATE tbl_MediaFile SET AuroraJobId = @jobId WHERE Id = @id", SqlHelper.P("@jobId", auroraJobId), SqlHelper.P("@id", mediaFileId));
        }

        /// <summary>
        /// The Aurora jobs of the API job's media files: lJobId, lErrorCount, lWarningCount,
        /// JobPriority, dProcessStart, lJobStatusId, tContainerName, tContainerPath, bIsOnHold, and
        /// the media file's FileURL.
        /// </summary>
        public DataSet GetJobStatusInformation(string ixtavikJobName)
        {
            return SqlHelper.ExecuteDataSet(
                "SELECT j.lJobId, j.lErrorCount, j.lWarningCount, j.JobPriority, j.dProcessStart, j.lJobStatusId, j.tContainerName, j.tContainerPath, j.bIsOnHold, f.FileURL " +
                "FROM tbl_IxtavikJob x JOIN tbl_MediaFile f ON f.MediaSetId = x.MediaSetId JOIN tbl_JobInfo j ON j.lJobId = f.AuroraJobId WHERE x.Name = @name ORDER BY f.Id",
                SqlHelper.P("@name", ixtavikJobName));
        }

        /// <summary>
        /// The result fields of the API job's (first) Aurora job: auroraJobId,
        /// lastModifiedTimeStamp, startedTimeStamp, completedTimeStamp (dates as text, empty
        /// when not set). Empty when the job has no Aurora job.
        /// </summary>
        public Dictionary<string, string> GetResultFieldsFromJob(string jobName)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            DataRowCollection rows = GetJobStatusRows(jobName, "j.lJobId, j.dLastModified, j.dProcessStart, j.dProcessEnd");
            if (rows.Count > 0)
            {
                fields.Add("auroraJobId", rows[0]["lJobId"].ToString());
                fields.Add("lastModifiedTimeStamp", rows[0]["dLastModified"].ToString());
                fields.Add("startedTimeStamp", rows[0]["dProcessStart"].ToString());
                fields.Add("completedTimeStamp", rows[0]["dProcessEnd"].ToString());
            }
            return fields;
        }

        /// <summary>
        /// The name of the API job whose media set holds the file the Aurora job runs (null when none).
        /// </summary>
        public string GetIxtavikJobNameByAuroraJob(string auroraJobId)
        {
            object name = SqlHelper.ExecuteScalar("SELECT x.Name FROM tbl_IxtavikJob x JOIN tbl_MediaFile f ON f.MediaSetId = x.MediaSetId WHERE f.AuroraJobId = @jobId ORDER BY x.Id DESC LIMIT 1",
                SqlHelper.P("@jobId", auroraJobId));
            return name == null ? null : name.ToString();
        }

        /// <summary>
        /// The name of the media set whose file the Aurora job runs (null when none).
        /// </summary>
        public string GetIxtavikMediaSetNameByAuroraJob(string auroraJobId)
        {
            object name = SqlHelper.ExecuteScalar("SELECT s.Name FROM tbl_MediaSet s JOIN tbl_MediaFile f ON f.MediaSetId = s.Id WHERE f.AuroraJobId = @jobId LIMIT 1",
                SqlHelper.P("@jobId", auroraJobId));
            return name == null ? null : name.ToString();
        }

        /// <summary>
        /// The id of the media set of that name: 0, or -1 (with the error message) when there
        /// is none.
        /// </summary>
        public int GetMediaSetIdByName(string mediaSetName, out long mediaSetId, out string errorMessage)
        {
            object id = SqlHelper.ExecuteScalar("SELECT Id FROM tbl_MediaSet WHERE Name = @name", SqlHelper.P("@name", mediaSetName));
            mediaSetId = id == null ? -1 : Convert.ToInt64(id);
            errorMessage = id == null ? "Media set " + mediaSetName + " does not exist." : string.Empty;
            return id == null ? -1 : 0;
        }

        /// <summary>
        /// The number of files of the media set and the profile name of the API job over it: 0,
        /// or -1 (0 files, null profile) when no API job uses the media set.
        /// </summary>
        public int GetIxtavikJobForMediaSet(long mediaSetId, out long noOfMediaFiles, out string profileName)
        {
            DataRowCollection rows = SqlHelper.ExecuteRows(
                "SELECT x.ProfileName, (SELECT COUNT(*) FROM tbl_MediaFile f WHERE f.MediaSetId = x.MediaSetId) AS Files FROM tbl_IxtavikJob x WHERE x.MediaSetId = @id ORDER BY x.Id LIMIT 1",
                SqlHelper.P("@id", mediaSetId));
            noOfMediaFiles = rows.Count > 0 ? Convert.ToInt64(rows[0]["Files"]) : 0;
            profileName = rows.Count > 0 ? rows[0]["ProfileName"] as string : null;
            return rows.Count > 0 ? 0 : -1;
        }

        /// <summary>
        /// The stored size of the file the Aurora job runs (0 when not stored).
        /// </summary>
        public long GetFileSizeForMediaFile(long auroraJobId)
        {
            object size = SqlHelper.ExecuteScalar("SELECT FileSize FROM tbl_MediaFile WHERE AuroraJobId = @jobId LIMIT 1", SqlHelper.P("@jobId", auroraJobId));
            return size == null ? 0 : Convert.ToInt64(size);
        }

        /// <summary>
        /// Stores a new media set: 0, or -1 when the name is taken (errorMessage then holds a
        /// format for the entity type and name).
        /// </summary>
        public int CreateMediaSet(string name, out long mediaSetId, out string errorMessage)
        {
            mediaSetId = -1;
            errorMessage = string.Empty;
            object id = SqlHelper.ExecuteScalar("INSERT IGNORE INTO tbl_MediaSet (Name) VALUES (@name); SELECT IF(ROW_COUNT() > 0, LAST_INSERT_ID(), NULL)",
                SqlHelper.P("@name", name));
            if (id == null)
            {
                errorMessage = "A {0} with the name {1} already exists.";
                return -1;
            }
            mediaSetId = Convert.ToInt64(id);
            return 0;
        }

        /// <summary>
        /// Adds a file URL to the media set: 0, or -1 when the set already holds it
        /// (errorMessage then holds a format for the media set name).
        /// </summary>
        public int AddMediaFilesToMediaSet(long mediaSetId, string url, out long newMediaFileId, out string errorMessage)
        {
            newMediaFileId = -1;
            errorMessage = string.Empty;
            object id = SqlHelper.ExecuteScalar(
                "INSERT INTO tbl_MediaFile (MediaSetId, FileURL) SELECT @id, @url FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tbl_MediaFile WHERE MediaSetId = @id AND FileURL = @url); " +
                "SELECT IF(ROW_COUNT() > 0, LAST_INSERT_ID(), NULL)", SqlHelper.P("@id", mediaSetId), SqlHelper.P("@url", url));
            if (id == null)
            {
                errorMessage = "The file " + url + " is already in the media set {0}.";
                return -1;
            }
            newMediaFileId = Convert.ToInt64(id);
            return 0;
        }

        /// <summary>
        /// The API's message for an error code: 0, or -1 (empty message) for an unknown code.
        /// </summary>
        public int GetErrorMessage(int errorCode, out string errorMessage)
        {
            object message = SqlHelper.ExecuteScalar("SELECT ErrorMessage FROM tbl_ErrorMessage WHERE ErrorCode = @code", SqlHelper.P("@code", errorCode));
            errorMessage = message == null ? string.Empty : message.ToString();
            return message == null ? -1 : 0;
        }

        /// <summary>
        /// Stores the size of the file the Aurora job runs.
        /// </summary>
        public void UpdateFileSizeInMediaFile(long auroraJobId, long fileSize)
        {
            SqlHelper.ExecuteNonQuery("UPDATE tbl_MediaFile SET FileSize = @size WHERE AuroraJobId = @jobId", SqlHelper.P("@size", fileSize), SqlHelper.P("@jobId", auroraJobId));
        }

        /// <summary>
        /// Deletes the media set and its files: 0, 60002 when there is no such media set, 60009
        /// when an API job uses it (errorMessage then holds that code's message).
        /// </summary>
        public int deleteMediaSetByName(string name, out string errorMessage)
        {
            errorMessage = string.Empty;
            int status = SqlHelper.ExecuteScalar("SELECT 1 FROM tbl_MediaSet WHERE Name = @name", SqlHelper.P("@name", name)) == null ? 60002
                : CheckIfMediaSetAlreadyLinkedToAnyJob(name) != 0 ? 60009 : 0;
            if (status != 0)
            {
                GetErrorMessage(status, out errorMessage);
                return status;
            }
            SqlHelper.ExecuteNonQuery("DELETE FROM tbl_MediaFile WHERE MediaSetId IN (SELECT Id FROM tbl_MediaSet WHERE Name = @name); DELETE FROM tbl_MediaSet WHERE Name = @name",
                SqlHelper.P("@name", name));
            return 0;
        }

        /// <summary>
        /// Deletes the API job (its media set stays): 0, or 60010 when there is no such job
        /// (errorMessage then holds that code's message).
        /// </summary>
        public int deleteJobByName(string ixtavikJobName, out string errorMessage)
        {
            errorMessage = string.Empty;
            if (SqlHelper.ExecuteNonQuery("DELETE FROM tbl_IxtavikJob WHERE Name = @name", SqlHelper.P("@name", ixtavikJobName)) == 0)
            {
                GetErrorMessage(60010, out errorMessage);
                return 60010;
            }
            return 0;
        }

        /// <summary>
        /// The media file the Aurora job runs: keys Id, FileURL, MediaSetId (empty when none).
        /// </summary>
        public Dictionary<string, string> GetMediaFileByAuroraJobId(long auroraJobId)
        {
            Dictionary<string, string> file = new Dictionary<string, string>();
            DataRowCollection rows = SqlHelper.ExecuteRows("SELECT Id, FileURL, MediaSetId FROM tbl_MediaFile WHERE AuroraJobId = @jobId ORDER BY Id LIMIT 1",
                SqlHelper.P("@jobId", auroraJobId));
            if (rows.Count > 0)
            {
                file.Add("Id", rows[0]["Id"].ToString());
                file.Add("FileURL", rows[0]["FileURL"].ToString());
                file.Add("MediaSetId", rows[0]["MediaSetId"].ToString());
            }
            return file;
        }

        /// <summary>
        /// The names of the API jobs created between the dates (a null date sets no bound), and,
        /// when statuses are given (Aurora job status numbers separated by commas, e.g. "6, 7"),
        /// with an Aurora job in one of them; ordered by name.
        /// </summary>
        public ArrayList GetIxtavikJobNamesByCreatedDateAndStaus(DateTime? from, DateTime? to, string auroraStatusIds)
        {
            List<int> statuses = new List<int>();
            if (!string.IsNullOrEmpty(auroraStatusIds))
            {
                foreach (string status in auroraStatusIds.Split(','))
                {
                    statuses.Add(Convert.ToInt32(status.Trim()));
                }
            }
            string statusNames = "NULL";
            List<MySqlParameter> parameters = new List<MySqlParameter>(SqlHelper.InList("s", statuses, out statusNames));
            parameters.Add(SqlHelper.P("@from", from));
            parameters.Add(SqlHelper.P("@to", to));
            string statusCondition = statuses.Count == 0 ? "" :
                " AND EXISTS (SELECT 1 FROM tbl_MediaFile f JOIN tbl_JobInfo j ON j.lJobId = f.AuroraJobId WHERE f.MediaSetId = x.MediaSetId AND j.lJobStatusId IN (" + statusNames + "))";
            ArrayList names = new ArrayList();
            foreach (DataRow row in SqlHelper.ExecuteRows("SELECT x.Name FROM tbl_IxtavikJob x WHERE (@from IS NULL OR x.dCreated >= @from) AND (@to IS NULL OR x.dCreated <= @to)" +
                statusCondition + " ORDER BY x.Name", parameters.ToArray()))
            {
                names.Add(row["Name"].ToString());
            }
            return names;
        }

        /// <summary>
        /// Every media set: Name.
        /// </summary>
        public DataSet GetMediaSets()
        {
            return SqlHelper.ExecuteDataSet("SELECT Name FROM tbl_MediaSet ORDER BY Name");
        }

        /// <summary>
        /// The XML of the profile template the Aurora job runs with (empty when none).
        /// </summary>
        public string GetTemplateXmlForIxtavikJob(long auroraJobId)
        {
            object xml = SqlHelper.ExecuteScalar("SELECT t.Xml FROM tbl_ProfileTemplate t JOIN tbl_JobInfo j ON j.ProfileTemplateId = t.Id WHERE j.lJobId = @jobId",
                SqlHelper.P("@jobId", auroraJobId));
            return xml == null ? string.Empty : xml.ToString();
        }

        /// <summary>
        /// How many Aurora jobs are in the status (2 = queued).
        /// </summary>
        public long GetNoOfAuroraJobsByStatus(int statusId)
        {
            return Convert.ToInt64(SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM tbl_JobInfo WHERE lJobStatusId = @status", SqlHelper.P("@status", statusId)));
        }

        private static DataRowCollection GetJobStatusRows(string ixtavikJobName, string columns)
        {
            return SqlHelper.ExecuteRows("SELECT " + columns + " FROM tbl_IxtavikJob x JOIN tbl_MediaFile f ON f.MediaSetId = x.MediaSetId " +
                "JOIN tbl_JobInfo j ON j.lJobId = f.AuroraJobId WHERE x.Name = @name ORDER BY f.Id", SqlHelper.P("@name", ixtavikJobName));
        }
    }
}
