using System;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.ReportProvider
{
    /// <summary>
    /// The trend chart report: errors, warnings and infos of each QC test per day.
    /// </summary>
    public class ReportProvider
    {
        private static ReportProvider instance;

        public static ReportProvider Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ReportProvider();
                }
                return instance;
            }
        }

        /// <summary>
        /// One row per test with its counts summed over the days from startDate to endDate:
        /// TestId, Errors, Warnings, Infos.
        /// </summary>
        public DataSet GetReportTrendCharts(DateTime startDate, DateTime endDate)
        {
            return SqlHelper.ExecuteDataSet(
                "SELECT TestId, SUM(Errors) AS Errors, SUM(Warnings) AS Warnings, SUM(Infos) AS Infos FROM tbl_ReportTrendChart " +
                "WHERE ReportDate BETWEEN @startDate AND @endDate GROUP BY TestId ORDER BY TestId",
                SqlHelper.P("@startDate", startDate.Date), SqlHelper.P("@endDate", endDate.Date));
        }

        /// <summary>
        /// Stores a test's counts for the day, replacing any stored for that test and day.
        /// </summary>
        public void SaveReportTrendCharts(string testId, DateTime reportDate, long errors, long warnings, long infos)
        {
            SqlHelper.ExecuteNonQuery(
                "REPLACE INTO tbl_ReportTrendChart (TestId, ReportDate, Errors, Warnings, Infos) VALUES (@testId, @reportDate, @errors, @warnings, @infos)",
                SqlHelper.P("@testId", testId), SqlHelper.P("@reportDate", reportDate.Date), SqlHelper.P("@errors", errors),
                SqlHelper.P("@warnings", warnings), SqlHelper.P("@infos", infos));
        }
    }
}
