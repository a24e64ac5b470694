using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data.JobProvider
{
    /// <summary>
    /// Hot folders, their items and DXW index file configurations.
    /// </summary>
    public partial class JobProcess
    {
        #region Hot folders

        /// <summary>
        /// Adds a hot folder when hotFolderID is 0 and no hot folder has that path (hotFolderID then
        /// holds its new id), otherwise updates that one (MasterController.Wcf JobService.SaveHotFolder saves an
        /// edited hot folder under its path). Returns the hot folder's id, 0 on error.
        /// </summary>
        public long SaveHotFolder(ref long hotFolderID, int userId, string path, long templateID, string successPath, string errorPath, int cascaded, bool checkSubfolders,
            int sortMode, int priority, bool useTemplateMoveContainerLocation, bool leaveFilesInPlace, bool foreignKeyApplied, string includeFilters, string excludeFilters,
            bool moveSidecarFiles, ref string errorMessage)
        {
            try
            {
                if (hotFolderID == 0)
                {
                    hotFolderID = Convert.ToInt64(SqlHelper.ExecuteScalar("SELECT COALESCE(MIN(id), 0) FROM tbl_HotFolder WHERE hotFolderName = @path", SqlHelper.P("@path", path)));
                }
                object id = SqlHelper.ExecuteScalar(hotFolderID == 0
                    ? "INSERT INTO tbl_HotFolder (hotFolderName, lUserId, TemplateId, SuccessPath, ErrorPath, cascaded, subfolders, sortMode, priority, useTemplateLocation, " +
                      "LeaveFilesInPlace, ForeignKeyApplied, IncludeFilters, ExcludeFilters, MoveSidecarFiles) VALUES (@path, @userId, @templateId, @successPath, @errorPath, " +
                      "@cascaded, @subfolders, @sortMode, @priority, @useTemplateLocation, @leaveFilesInPlace, @foreignKeyApplied, @include, @exclude, @moveSidecar); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_HotFolder SET hotFolderName = @path, lUserId = @userId, TemplateId = @templateId, SuccessPath = @successPath, ErrorPath = @errorPath, " +
                      "cascaded = @cascaded, subfolders = @subfolders, sortMode = @sortMode, priority = @priority, useTemplateLocation = @useTemplateLocation, " +
                      "LeaveFilesInPlace = @leaveFilesInPlace, ForeignKeyApplied = @foreignKeyApplied, IncludeFilters = @include, ExcludeFilters = @exclude, " +
                      "MoveSidecarFiles = @moveSidecar WHERE id = @id; SELECT id FROM tbl_HotFolder WHERE id = @id",
                    SqlHelper.P("@path", path), SqlHelper.P("@userId", userId), SqlHelper.P("@templateId", templateID), SqlHelper.P("@successPath", successPath),
                    SqlHelper.P("@errorPath", errorPath), SqlHelper.P("@cascaded", cascaded), SqlHelper.P("@subfolders", checkSubfolders), SqlHelper.P("@sortMode", sortMode),
                    SqlHelper.P("@priority", priority), SqlHelper.P("@useTemplateLocation", useTemplateMoveContainerLocation), SqlHelper.P("@leaveFilesInPlace", leaveFilesInPlace),
                    SqlHelper.P("@foreignKeyApplied", foreignKeyApplied), SqlHelper.P("@include", includeFilters), SqlHelper.P("@exclude", excludeFilters),
                    SqlHelper.P("@moveSidecar", moveSidecarFiles), SqlHelper.P("@id", hotFolderID));
                if (id == null)
                {
                    errorMessage = "Hot folder not found";
                    return 0;
                }
                hotFolderID = Convert.ToInt64(id);
                return hotFolderID;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Removes the hot folder.
        /// </summary>
        public bool DeleteHotFolder(long hotFolderId, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_HotFolder WHERE id = @id", ref errorMessage, SqlHelper.P("@id", hotFolderId));
        }

        /// <summary>
        /// Every hot folder with its template, smart template and user (name and password).
        /// </summary>
        public DataSet GetHotFolders()
        {
            return SqlHelper.ExecuteDataSet(HotFolderColumns + "ORDER BY h.id");
        }

        /// <summary>
        /// The hot folder of that path (columns as GetHotFolders).
        /// </summary>
        public DataSet GetHotFolder(string hotFolderName)
        {
            return SqlHelper.ExecuteDataSet(HotFolderColumns + "WHERE h.hotFolderName = @name ORDER BY h.id", SqlHelper.P("@name", hotFolderName));
        }

        /// <summary>
        /// Adds (id 0) or updates a hot folder item through the stored procedure
        /// SaveHotFolderItem.
        /// </summary>
        public bool SaveHotFolderItem(long id, string hotFolderPath, string container, string templateName, long jobId, string jobStatus, string newLocation, string status,
            string hashCode, long hotFolderId, ref string errorMessage)
        {
            try
            {
                MySqlParameter error = SqlHelper.Out("error", MySqlDbType.VarChar);
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionString, CommandType.StoredProcedure, "SaveHotFolderItem",
                    SqlHelper.P("id", id), SqlHelper.P("hotFolderPath", hotFolderPath), SqlHelper.P("container", container), SqlHelper.P("templateName", templateName),
                    SqlHelper.P("jobId", jobId), SqlHelper.P("jobStatus", jobStatus), SqlHelper.P("newLocation", newLocation), SqlHelper.P("status", status),
                    SqlHelper.P("hashCode", hashCode), SqlHelper.P("hotFolderId", hotFolderId), error);
                if (error.Value != null && error.Value != DBNull.Value)
                {
                    errorMessage = error.Value.ToString();
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The jobs of the containers picked up in the folder by hot folders that use the
        /// template: job id to container name.
        /// </summary>
        public Dictionary<long, string> GetHotFolderJobs(string hotFolderPath, long templateID)
        {
            Dictionary<long, string> jobs = new Dictionary<long, string>();
            foreach (DataRow row in SqlHelper.ExecuteRows(
                "SELECT i.JobId, i.Container FROM tbl_HotFolderItem i JOIN tbl_HotFolder h ON h.id = i.HotFolderId " +
                "WHERE i.HotFolderPath = @path AND h.TemplateId = @templateId ORDER BY i.Id",
                SqlHelper.P("@path", hotFolderPath), SqlHelper.P("@templateId", templateID)))
            {
                jobs[Convert.ToInt64(row["JobId"])] = row["Container"].ToString();
            }
            return jobs;
        }

        /// <summary>
        /// The items picked up in the folder (and below it, with subfolders) for the template,
        /// with that status (any for null), of that hot folder when its items are tied to it
        /// (isForeignKeyApplied): job id to item.
        /// </summary>
        public Dictionary<long, HotFolderItem> GetHotFolderItems(string hotFolderPath, bool subfolders, string templateName, string status, bool isForeignKeyApplied, long hotFolderId)
        {
            return GetItems(hotFolderPath, null, subfolders, templateName, status, isForeignKeyApplied, hotFolderId);
        }

        /// <summary>
        /// As GetHotFolderItems (any status), for the one container fileName.
        /// </summary>
        public Dictionary<long, HotFolderItem> GetHotFolderItemsForFile(string hotFolderPath, string fileName, bool subfolders, string templateName, bool isForeignKeyApplied, long hotFolderId)
        {
            return GetItems(hotFolderPath, fileName, subfolders, templateName, null, isForeignKeyApplied, hotFolderId);
        }

        /// <summary>
        /// Whether a container picked up in the folder (and below it, with subfolders) has a job
        /// that is queued or in process.
        /// </summary>
        public bool CheckIfJobsInQueueOrProcessingStatusForHotFolderFile(string hotFolderPath, string fileName, bool subfolders)
        {
            return SqlHelper.ExecuteScalar(
                "SELECT 1 FROM tbl_HotFolderItem i JOIN tbl_JobInfo j ON j.lJobId = i.JobId WHERE i.Container = @container AND j.lJobStatusId IN (1, 2) AND " + PathCondition(subfolders) + " LIMIT 1",
                SqlHelper.P("@container", fileName), SqlHelper.P("@path", hotFolderPath.TrimEnd('/', '\\')), SqlHelper.P("@separator", Separator(hotFolderPath))) != null;
        }

        /// <summary>
        /// Sets the status and the new location of the job's item (a null value keeps the stored
        /// one). False when the job has no item for the container.
        /// </summary>
        public bool UpdateHotFolderItemStatus(string hotFolderPath, string container, long jobId, string status, string newLocation)
        {
            return SqlHelper.ExecuteNonQuery(
                "UPDATE tbl_HotFolderItem SET Status = COALESCE(@status, Status), NewLocation = COALESCE(@newLocation, NewLocation) WHERE JobId = @jobId AND Container = @container",
                SqlHelper.P("@status", status), SqlHelper.P("@newLocation", newLocation), SqlHelper.P("@jobId", jobId), SqlHelper.P("@container", container)) > 0;
        }

        /// <summary>
        /// Stores the hash of the job's container in its item.
        /// </summary>
        public bool UpdateHotFolderItemHashCode(long jobId, string hash)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE tbl_HotFolderItem SET HashCode = @hash WHERE JobId = @jobId",
                SqlHelper.P("@hash", hash), SqlHelper.P("@jobId", jobId)) > 0;
        }

        /// <summary>
        /// At start: forgets the items still "In Queue" whose job is neither queued nor in
        /// process any more (it was lost when the master stopped), so their containers are
        /// picked up again.
        /// </summary>
        public void HotFolderStartupReset()
        {
            SqlHelper.ExecuteNonQuery("DELETE FROM tbl_HotFolderItem WHERE Status = 'In Queue' AND JobId NOT IN (SELECT lJobId FROM tbl_JobInfo WHERE lJobStatusId IN (1, 2))");
        }

        private static Dictionary<long, HotFolderItem> GetItems(string hotFolderPath, string fileName, bool subfolders, string templateName, string status,
            bool isForeignKeyApplied, long hotFolderId)
        {
            Dictionary<long, HotFolderItem> items = new Dictionary<long, HotFolderItem>();
            foreach (DataRow row in SqlHelper.ExecuteRows(
                "SELECT i.JobId, i.HotFolderPath, i.Container, i.HashCode FROM tbl_HotFolderItem i WHERE " + PathCondition(subfolders) +
                " AND (@container IS NULL OR i.Container = @container) AND i.TemplateName = @templateName AND (@status IS NULL OR i.Status = @status)" +
                " AND (@byHotFolder = 0 OR i.HotFolderId = @hotFolderId) ORDER BY i.Id",
                SqlHelper.P("@path", hotFolderPath.TrimEnd('/', '\\')), SqlHelper.P("@separator", Separator(hotFolderPath)), SqlHelper.P("@container", fileName),
                SqlHelper.P("@templateName", templateName), SqlHelper.P("@status", status), SqlHelper.P("@byHotFolder", isForeignKeyApplied),
                SqlHelper.P("@hotFolderId", hotFolderId)))
            {
                HotFolderItem item = new HotFolderItem();
                item.OldLocation = row["HotFolderPath"].ToString();
                item.Container = row["Container"].ToString();
                item.HashCode = row["HashCode"] as string;
                items[Convert.ToInt64(row["JobId"])] = item;
            }
            return items;
        }

        /// <summary>
        /// Items in the folder @path, or with subfolders also below it (@separator is the
        /// folder's path separator).
        /// </summary>
        private static string PathCondition(bool subfolders)
        {
            return subfolders
                ? "(i.HotFolderPath = @path OR i.HotFolderPath LIKE CONCAT(REPLACE(REPLACE(REPLACE(@path, '\\\\', '\\\\\\\\'), '%', '\\\\%'), '_', '\\\\_'), @separator, '%'))"
                : "i.HotFolderPath = @path";
        }

        private static string Separator(string path)
        {
            return path.Contains("/") ? "/" : "\\";
        }

        #endregion

        #region DXW index files

        /// <summary>
        /// Every DXW configuration: id, FolderPath, RegExForAudioFiles, RegExForVideoFiles,
        /// LocationPreference, UserDefinedFolderPath.
        /// </summary>
        public DataSet GetDXWConfigurations()
        {
            return SqlHelper.ExecuteDataSet("SELECT id, FolderPath, RegExForAudioFiles, RegExForVideoFiles, LocationPreference, UserDefinedFolderPath FROM tbl_DXWConfiguration ORDER BY id");
        }

        /// <summary>
        /// The DXW configuration with that id (columns as GetDXWConfigurations).
        /// </summary>
        public DataSet GetDXWConfigurationForId(int dxwConfigId)
        {
            return SqlHelper.ExecuteDataSet("SELECT id, FolderPath, RegExForAudioFiles, RegExForVideoFiles, LocationPreference, UserDefinedFolderPath FROM tbl_DXWConfiguration WHERE id = @id",
                SqlHelper.P("@id", dxwConfigId));
        }

        /// <summary>
        /// Adds a DXW configuration when id is 0 (id then holds its new id), otherwise updates
        /// that one.
        /// </summary>
        public bool AddOrEditDXWConfiguration(ref long id, string folderPath, string regExAudio, string regExVideo, byte locationPreference, string userDefinedFolderPath,
            ref string errorMessage)
        {
            try
            {
                object savedId = SqlHelper.ExecuteScalar(id == 0
                    ? "INSERT INTO tbl_DXWConfiguration (FolderPath, RegExForAudioFiles, RegExForVideoFiles, LocationPreference, UserDefinedFolderPath) " +
                      "VALUES (@folderPath, @audio, @video, @preference, @userFolder); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_DXWConfiguration SET FolderPath = @folderPath, RegExForAudioFiles = @audio, RegExForVideoFiles = @video, LocationPreference = @preference, " +
                      "UserDefinedFolderPath = @userFolder WHERE id = @id; SELECT id FROM tbl_DXWConfiguration WHERE id = @id",
                    SqlHelper.P("@folderPath", folderPath), SqlHelper.P("@audio", regExAudio), SqlHelper.P("@video", regExVideo),
                    SqlHelper.P("@preference", locationPreference), SqlHelper.P("@userFolder", userDefinedFolderPath), SqlHelper.P("@id", id));
                if (savedId == null)
                {
                    errorMessage = "DXW configuration not found";
                    return false;
                }
                id = Convert.ToInt64(savedId);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Removes the DXW configuration and the DXW files made for it.
        /// </summary>
        public bool DeleteDXWConfiguration(long dxwConfigId, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_DXWFile WHERE DXWConfigId = @id; DELETE FROM tbl_DXWConfiguration WHERE id = @id", ref errorMessage,
                SqlHelper.P("@id", dxwConfigId));
        }

        /// <summary>
        /// Every DXW file written: Id, FilePath, HashCode, DXWConfigId.
        /// </summary>
        public DataSet GetDXWFileEntries()
        {
            return SqlHelper.ExecuteDataSet("SELECT Id, FilePath, HashCode, DXWConfigId FROM tbl_DXWFile ORDER BY Id");
        }

        /// <summary>
        /// Records a DXW file written for a configuration; newDxwFileId is its id.
        /// </summary>
        public bool AddDXWFileEntry(string dxwFilePath, string hashCode, long dxwConfigId, ref long newDxwFileId, ref string errorMessage)
        {
            try
            {
                newDxwFileId = Convert.ToInt64(SqlHelper.ExecuteScalar(
                    "INSERT INTO tbl_DXWFile (FilePath, HashCode, DXWConfigId) VALUES (@path, @hash, @configId); SELECT LAST_INSERT_ID()",
                    SqlHelper.P("@path", dxwFilePath), SqlHelper.P("@hash", hashCode), SqlHelper.P("@configId", dxwConfigId)));
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Stores a DXW file entry's path, hash and configuration.
        /// </summary>
        public bool UpdateDXWFileEntry(long dxwFileId, string dxwFilePath, string hashCode, long dxwConfigId, ref string errorMessage)
        {
            return SqlHelper.TryExecute("UPDATE tbl_DXWFile SET FilePath = @path, HashCode = @hash, DXWConfigId = @configId WHERE Id = @id", ref errorMessage,
                SqlHelper.P("@path", dxwFilePath), SqlHelper.P("@hash", hashCode), SqlHelper.P("@configId", dxwConfigId), SqlHelper.P("@id", dxwFileId));
        }

        /// <summary>
        /// Removes the record of a DXW file.
        /// </summary>
        public bool DeleteDXWFileEntry(long dxwFileId, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_DXWFile WHERE Id = @id", ref errorMessage, SqlHelper.P("@id", dxwFileId));
        }

        #endregion
    }
}
