/*
 * Turns trend chart rows from ReportProcess for a window ending today into an ordered list that
 * can be capped in length. The rows come back for the date range and are ordered either by one
 * severity count, descending, or by TestId, ascending. The capped list is then returned. A second
 * method asks ReportProcess to work out today's report, and it takes no input.
 */
namespace IXMEBEX.Aurora.Web.Business.Presenter
{
        using System;
        using System.Collections.Generic;
        using System.Linq;
        using IXMEBEX.Aurora.Web.Business.Logic;
        using IXMEBEX.Aurora.Web.Data.ReportProxy;
        using IXMEBEX.Aurora.MasterController.Business.DataContracts;

        /// <summary>
        /// 
        /// </summary>
        public class TrendChartReportPresenter
        {
            /// <summary>
            /// Gets the trend chart report.
            /// </summary>
            /// <param name="daysCount">The days count.</param>
            /// <param name="testsCount">The tests count.</param>
            /// <returns></returns>
            public List<TrendChartContract> GetTrendChartReport(int daysCount, int testsCount, bool showError, bool showWarning, bool showInfo, bool sortByCount)
            {
                DateTime today = DateTime.Today;
                // The window runs from daysCount days before today through today; for example, a
                // daysCount of 7 on a Friday gives the previous Friday through this Friday.
                DateTime oldestDate = today.AddDays(-daysCount);
                List<TrendChartContract> result = ReportProcess.Instance.GetTrendChartReport(oldestDate, today);

                if (sortByCount)
                {
                    // Only the first true flag, checked in the order error, warning, info, picks
                    // the sort key, so showError and showInfo both true sort by Errors alone. With
                    // no flag set, the order falls back to TestId, the same as when sortByCount is
                    // false.
                    if (showError)
                        result = result.OrderByDescending(items => items.Errors).ToList();
                    else if (showWarning)
                        result = result.OrderByDescending(items => items.Warnings).ToList();
                    else if (showInfo)
                        result = result.OrderByDescending(items => items.Infos).ToList();
                    else
                        result = result.OrderBy(items => items.TestId).ToList();
                }
                else
                    result = result.OrderBy(items => items.TestId).ToList();
                // The cap is applied after sorting, so a testsCount of 5 sorted by Errors keeps
                // the five rows with the most errors; zero or a negative value keeps every row.
                if (testsCount > 0)
                    result = result.Take(testsCount).ToList();
                return result;
            }

            /// <summary>
            /// Calculates the report for today.
            /// </summary>
            public void CalculateReportForToday()
            {
                ReportProcess.Instance.CalculateReportForToday();
            }
        }
}
