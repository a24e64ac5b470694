/*
 * Stores, reads, reorders and deletes single QC jobs in tbl_JobInfo and their streams in
 * tbl_JobStream through SqlHelper. SaveJob writes the job row first, because each stream row it
 * then inserts needs the new job id; its stream rows are shaped like the table NewStreamTable
 * builds. DeleteJob works the other way round, removing the streams before the job. SaveJob,
 * DeleteJob and SwapJobOrder catch exceptions and report them through errorMessage, while
 * GetJobStreams, GetJobStatus and GetLastJobInState let them pass to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data.JobProvider
{
    /// <summary>
    /// One job's row and streams: add, read, update, order and delete (MasterController.Business JobLogic core).
    /// </summary>
    public partial class JobProcess
    {
        /// <summary>
        /// Adds a job and its streams; its sort order is one past the last (on top: 1, the order
        /// the queue reads as on top, the others moving down one). Gives the new job's id, or 0
        /// with the error.
        /// </summary>
        public long SaveJob(string jobCode, long templateId, int profileTemplateId, long fileReadProfileId, long userId, string containerPath,
            string containerName, string reportFolder, bool queueOnTop, int jobStatusId, bool isOnHold, bool isGenerateTemplate, bool xjcf,
            int jobPriority, DateTime jobAdded, IList<DataRow> streams, ref string errorMessage)
        {
            try
            {
                // Only a job queued on top shifts the others; a job not on top takes the next
                // order in the INSERT below.
                if (queueOnTop)
                {
                    // Moves every job down one place so that 1 is free for the new job; jobs at 1,
                    // 2 and 3 become 2, 3 and 4.
                    SqlHelper.ExecuteNonQuery("UPDATE tbl_JobInfo SET lSortOrder = lSortOrder + 1");
                }
                // INSERT ... SELECT reads the current orders from the table in the same statement.
                // The aggregate returns exactly one row even on an empty table, so exactly one job
                // is inserted. COALESCE gives 1 when there are no jobs, and 8 when the highest
                // order is 7. LAST_INSERT_ID is the scalar returned.
                object id = SqlHelper.ExecuteScalar(
                    "INSERT INTO tbl_JobInfo (tJobCode, lTemplateId, ProfileTemplateId, lFileReadProfileId, lUserId, tContainerPath, tContainerName, tReportFolder, " +
                    "lSortOrder, dJobAdded, dLastModified, lJobStatusId, bIsOnHold, IsGenerateTemplate, bIsxjcf, JobPriority) " +
                    "SELECT @code, @templateId, @profileTemplateId, @fileReadProfileId, @userId, @path, @name, @report, " +
                    "CASE WHEN @onTop THEN 1 ELSE COALESCE(MAX(lSortOrder), 0) + 1 END, @added, NOW(), @status, @hold, @generate, @xjcf, @priority " +
                    "FROM tbl_JobInfo; SELECT LAST_INSERT_ID()",
                    SqlHelper.P("@code", jobCode), SqlHelper.P("@templateId", templateId), SqlHelper.P("@profileTemplateId", profileTemplateId),
                    SqlHelper.P("@fileReadProfileId", fileReadProfileId), SqlHelper.P("@userId", userId), SqlHelper.P("@path", containerPath),
                    SqlHelper.P("@name", containerName), SqlHelper.P("@report", reportFolder), SqlHelper.P("@onTop", queueOnTop),
                    SqlHelper.P("@added", jobAdded), SqlHelper.P("@status", jobStatusId), SqlHelper.P("@hold", isOnHold),
                    SqlHelper.P("@generate", isGenerateTemplate), SqlHelper.P("@xjcf", xjcf), SqlHelper.P("@priority", jobPriority));
                long jobId = Convert.ToInt64(id);
                // An empty list leaves the job without streams, which job rows then show as a
                // single row with null stream columns.
                foreach (DataRow stream in streams)
                {
                    // IsTruncated is stored as true only when its text is "true" in any case;
                    // "True" gives true, while "1", "false" and DBNull all give false.
                    SqlHelper.ExecuteNonQuery(
                        "INSERT INTO tbl_JobStream (lJobId, StreamCode, StreamName, Codec, IsSelected, StreamPID, Runtime, IsTruncated, StreamType) " +
                        "VALUES (@jobId, @code, @name, @codec, @selected, @pid, @runtime, @truncated, @type)",
                        SqlHelper.P("@jobId", jobId), SqlHelper.P("@code", stream["StreamCode"]), SqlHelper.P("@name", stream["StreamName"]),
                        SqlHelper.P("@codec", stream["Codec"]), SqlHelper.P("@selected", stream["IsSelected"]), SqlHelper.P("@pid", stream["StreamPID"]),
                        SqlHelper.P("@runtime", stream["Runtime"]), SqlHelper.P("@truncated", "true".Equals(Convert.ToString(stream["IsTruncated"]), StringComparison.OrdinalIgnoreCase)),
                        SqlHelper.P("@type", stream["StreamType"]));
                }
                // The id read from LAST_INSERT_ID is always above 0, so 0 can only mean the error
                // path.
                return jobId;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// The columns of a stream row SaveJob takes.
        /// </summary>
        public static DataTable NewStreamTable()
        {
            // The columns are typed object, so any value the caller sets reaches SaveJob's
            // parameters unchanged.
            DataTable table = new DataTable("Stream");
            foreach (string column in new[] { "StreamCode", "StreamName", "Codec", "IsSelected", "StreamPID", "Runtime", "IsTruncated", "StreamType" })
            {
                table.Columns.Add(column, typeof(object));
            }
            return table;
        }

        /// <summary>
        /// Updates a job's row; a null argument leaves its column as it is.
        /// </summary>
        public bool UpdateJob(long jobId, long? sortOrder, DateTime? processStart, DateTime? processEnd, long? jobStatusId, bool? isOnHold,
            long? errorCount, long? warningCount, string reportFolder, int? maxTryCount, string processingVU, int? jobPriority,
            string containerMoveDestination, string containerMoveReason, ref string errorMessage)
        {
            // Each COALESCE keeps the stored column when its parameter is null. dLastModified is
            // set on every call, even when every other argument is null.
            return SqlHelper.TryExecute(
                "UPDATE tbl_JobInfo SET lSortOrder = COALESCE(@sort, lSortOrder), dProcessStart = COALESCE(@start, dProcessStart), " +
                "dProcessEnd = COALESCE(@end, dProcessEnd), lJobStatusId = COALESCE(@status, lJobStatusId), bIsOnHold = COALESCE(@hold, bIsOnHold), " +
                "lErrorCount = COALESCE(@errors, lErrorCount), lWarningCount = COALESCE(@warnings, lWarningCount), tReportFolder = COALESCE(@report, tReportFolder), " +
                "lMaxTryCount = COALESCE(@tries, lMaxTryCount), ProcessingVU = COALESCE(@vu, ProcessingVU), JobPriority = COALESCE(@priority, JobPriority), " +
                "ContainerMoveDestination = COALESCE(@moveTo, ContainerMoveDestination), ContainerMoveReason = COALESCE(@moveReason, ContainerMoveReason), " +
                "dLastModified = NOW() WHERE lJobId = @jobId",
                ref errorMessage, SqlHelper.P("@sort", sortOrder), SqlHelper.P("@start", processStart), SqlHelper.P("@end", processEnd),
                SqlHelper.P("@status", jobStatusId), SqlHelper.P("@hold", isOnHold), SqlHelper.P("@errors", errorCount), SqlHelper.P("@warnings", warningCount),
                SqlHelper.P("@report", reportFolder), SqlHelper.P("@tries", maxTryCount), SqlHelper.P("@vu", processingVU), SqlHelper.P("@priority", jobPriority),
                SqlHelper.P("@moveTo", containerMoveDestination), SqlHelper.P("@moveReason", containerMoveReason), SqlHelper.P("@jobId", jobId));
        }

        /// <summary>
        /// One job (job rows, one per stream).
        /// </summary>
        public DataSet GetJobInfo(long jobId)
        {
            // GetJobRows applies the condition inside the subquery on tbl_JobInfo, which is why
            // the condition names tbl_JobInfo while the order uses the alias [JobInfo].
            return GetJobRows("tbl_JobInfo.lJobId = @jobId", "", "[JobInfo].lJobId", SqlHelper.P("@jobId", jobId));
        }

        /// <summary>
        /// A job's streams.
        /// </summary>
        public DataSet GetJobStreams(long jobId)
        {
            return SqlHelper.ExecuteDataSet("SELECT * FROM tbl_JobStream WHERE lJobId = @jobId ORDER BY StreamId", SqlHelper.P("@jobId", jobId));
        }

        /// <summary>
        /// A job's stored status number, or 0 for no such job.
        /// </summary>
        public int GetJobStatus(long jobId)
        {
            // A missing job makes ExecuteScalar return null.
            object status = SqlHelper.ExecuteScalar("SELECT lJobStatusId FROM tbl_JobInfo WHERE lJobId = @jobId", SqlHelper.P("@jobId", jobId));
            return status == null ? 0 : Convert.ToInt32(status);
        }

        /// <summary>
        /// Deletes a job and its streams; false when there was no such job.
        /// </summary>
        public bool DeleteJob(long jobId, ref string errorMessage)
        {
            try
            {
                // The result does not depend on this delete, so a job that has no streams still
                // counts as deleted.
                SqlHelper.ExecuteNonQuery("DELETE FROM tbl_JobStream WHERE lJobId = @jobId", SqlHelper.P("@jobId", jobId));
                // More than 0 rows deleted means the job existed; an unknown id gives false with
                // errorMessage untouched.
                return SqlHelper.ExecuteNonQuery("DELETE FROM tbl_JobInfo WHERE lJobId = @jobId", SqlHelper.P("@jobId", jobId)) > 0;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Swaps the sort orders of two jobs.
        /// </summary>
        public bool SwapJobOrder(long jobId, long swapJobId, ref string errorMessage)
        {
            try
            {
                // Both orders are read before either is written; otherwise the second update would
                // copy back the value the first one just wrote.
                object sortOrder = SqlHelper.ExecuteScalar("SELECT lSortOrder FROM tbl_JobInfo WHERE lJobId = @jobId", SqlHelper.P("@jobId", jobId));
                object swapSortOrder = SqlHelper.ExecuteScalar("SELECT lSortOrder FROM tbl_JobInfo WHERE lJobId = @jobId", SqlHelper.P("@jobId", swapJobId));
                // When either job is missing, nothing changes and the method returns false without
                // setting errorMessage.
                if (sortOrder == null || swapSortOrder == null)
                {
                    return false;
                }
                const string update = "UPDATE tbl_JobInfo SET lSortOrder = @sort, dLastModified = NOW() WHERE lJobId = @jobId";
                // The two updates run as separate statements, each writing the other job's earlier
                // value; job A at 3 and job B at 5 end as A 5 and B 3.
                SqlHelper.ExecuteNonQuery(update, SqlHelper.P("@sort", swapSortOrder), SqlHelper.P("@jobId", jobId));
                SqlHelper.ExecuteNonQuery(update, SqlHelper.P("@sort", sortOrder), SqlHelper.P("@jobId", swapJobId));
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The id of the job that ended last in one of the states, or 0.
        /// </summary>
        public long GetLastJobInState(params int[] jobStatusIds)
        {
            string names;
            // names receives the placeholders of the parameters built from the status numbers, for
            // the IN list below.
            MySqlParameter[] parameters = SqlHelper.InList("status", jobStatusIds, out names);
            // The latest dProcessEnd wins, and the higher id breaks ties. MySQL sorts NULL last in
            // descending order, so a job with no end time is picked only when no job in these
            // states has one.
            object id = SqlHelper.ExecuteScalar("SELECT lJobId FROM tbl_JobInfo WHERE lJobStatusId IN (" + names + ") ORDER BY dProcessEnd DESC, lJobId DESC LIMIT 1", parameters);
            // No job in any of these states gives null, which is returned as 0.
            return id == null ? 0 : Convert.ToInt64(id);
        }
    }
}
