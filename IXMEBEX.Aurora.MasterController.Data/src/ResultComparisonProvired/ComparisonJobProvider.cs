using System;
using System.Collections.Generic;
using System.Data;
using IXMEBEX.Aurora.Shared.ResultComparison;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data.ResultComparisonProvired
{
    /// <summary>
    /// Stored result comparisons of a downstream job with its reference job. A pair can be
    /// compared more than once; usedCnt numbers the runs of a pair from 1.
    /// </summary>
    public class ComparisonJobProvider
    {
        private const string JobColumns = "SELECT refId, dwnsId, usedCnt, status, percentageComplete, completeDate FROM tbl_ComparisonJob ";

        /// <summary>
        /// Stores a new waiting comparison of the two jobs and returns its run number; 0 when
        /// either job does not exist.
        /// </summary>
        public int CreateJob(int referenceJobId, int downstreamJobId)
        {
            object usedCnt = SqlHelper.ExecuteScalar(
                "INSERT INTO tbl_ComparisonJob (refId, dwnsId, usedCnt, status, percentageComplete) " +
                "SELECT @refId, @dwnsId, COALESCE(MAX(c.usedCnt), 0) + 1, @status, 0 FROM tbl_ComparisonJob c WHERE c.refId = @refId AND c.dwnsId = @dwnsId " +
                "HAVING EXISTS (SELECT 1 FROM tbl_JobInfo WHERE lJobId = @refId) AND EXISTS (SELECT 1 FROM tbl_JobInfo WHERE lJobId = @dwnsId); " +
                "SELECT IF(ROW_COUNT() > 0, (SELECT MAX(usedCnt) FROM tbl_ComparisonJob WHERE refId = @refId AND dwnsId = @dwnsId), 0)",
                SqlHelper.P("@refId", referenceJobId), SqlHelper.P("@dwnsId", downstreamJobId), SqlHelper.P("@status", (int)ComparisonJobStatus.WAITING));
            return Convert.ToInt32(usedCnt);
        }

        /// <summary>
        /// The stored comparison, or null when there is none.
        /// </summary>
        public ResultComparisonJob GetJob(int refId, int dwnsId, int usedCnt)
        {
            List<ResultComparisonJob> jobs = GetJobs("WHERE refId = @refId AND dwnsId = @dwnsId AND usedCnt = @usedCnt",
                SqlHelper.P("@refId", refId), SqlHelper.P("@dwnsId", dwnsId), SqlHelper.P("@usedCnt", usedCnt));
            return jobs.Count > 0 ? jobs[0] : null;
        }

        /// <summary>
        /// Stores the comparison's final status, 100 percent and its completion time (now when
        /// the job has none). False when the comparison is not stored.
        /// </summary>
        public bool CompleteJob(ResultComparisonJob job, ComparisonJobStatus status)
        {
            return SqlHelper.ExecuteNonQuery(
                "UPDATE tbl_ComparisonJob SET status = @status, percentageComplete = 100, completeDate = @completeDate " +
                "WHERE refId = @refId AND dwnsId = @dwnsId AND usedCnt = @usedCnt",
                SqlHelper.P("@status", (int)status), SqlHelper.P("@completeDate", job.completeDate ?? DateTime.Now),
                SqlHelper.P("@refId", job.refId), SqlHelper.P("@dwnsId", job.dwnsId), SqlHelper.P("@usedCnt", job.usedCnt)) > 0;
        }

        /// <summary>
        /// The comparisons that are not completed, failed or canceled.
        /// </summary>
        public List<ResultComparisonJob> GetUnCompletedJobs()
        {
            return GetJobs("WHERE status NOT IN (@completed, @error, @canceled) ORDER BY refId, dwnsId, usedCnt",
                SqlHelper.P("@completed", (int)ComparisonJobStatus.COMPLETED), SqlHelper.P("@error", (int)ComparisonJobStatus.ERROR),
                SqlHelper.P("@canceled", (int)ComparisonJobStatus.CANCELED));
        }

        /// <summary>
        /// The comparisons that use the job as reference.
        /// </summary>
        public List<ResultComparisonJob> GetReferenceJobs(int jobId)
        {
            return GetJobs("WHERE refId = @jobId ORDER BY dwnsId, usedCnt", SqlHelper.P("@jobId", jobId));
        }

        /// <summary>
        /// The comparisons of the job as downstream job.
        /// </summary>
        public List<ResultComparisonJob> GetDownstreamJobs(int jobId)
        {
            return GetJobs("WHERE dwnsId = @jobId ORDER BY refId, usedCnt", SqlHelper.P("@jobId", jobId));
        }

        /// <summary>
        /// Every stored comparison.
        /// </summary>
        public List<ResultComparisonJob> GetAllJobs()
        {
            return GetJobs("ORDER BY refId, dwnsId, usedCnt");
        }

        private static List<ResultComparisonJob> GetJobs(string condition, params MySqlParameter[] parameters)
        {
            List<ResultComparisonJob> jobs = new List<ResultComparisonJob>();
            foreach (DataRow row in SqlHelper.ExecuteRows(JobColumns + condition, parameters))
            {
                ResultComparisonJob job = new ResultComparisonJob();
                job.refId = Convert.ToInt32(row["refId"]);
                job.dwnsId = Convert.ToInt32(row["dwnsId"]);
                job.usedCnt = Convert.ToInt32(row["usedCnt"]);
                job.status = (ComparisonJobStatus)Convert.ToInt32(row["status"]);
                job.percentageComplete = Convert.ToInt32(row["percentageComplete"]);
                job.completeDate = row.IsNull("completeDate") ? (DateTime?)null : Convert.ToDateTime(row["completeDate"]);
                jobs.Add(job);
            }
            return jobs;
        }
    }
}
