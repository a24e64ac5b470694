using System;
using IXMEBEX.Aurora.Shared;

namespace ResultAnalytics
{
    /// <summary>
    /// This class defines mediator class to communicate within module
    /// </summary>
    public sealed class Mediator
    {
        /// <summary>
        /// Define singleton instance 
        /// </summary>
        private static readonly Mediator _Instance = new Mediator();

        /// <summary>
        /// Mediator class to initialize singleton instance
        /// </summary>
        private Mediator()
        {
        }

        /// <summary>
        /// Get singleton instance
        /// </summary>
        /// <returns></returns>
        public static Mediator GetInstance()
        {
            return _Instance;
        }

        /// <summary>
        /// Parse Report event
        /// </summary>
        public event EventHandler<ReportParsedEventArgs> ReportParsed;

        /// <summary>
        /// Parse report complete event
        /// </summary>
        public event EventHandler<ReportParsedEventArgs> ReportParseComplete;

        /// <summary>
        /// Report parse cancel event
        /// </summary>
        public event EventHandler<ReportParseCancelEventArgs> ReportParseCancel;

        /// <summary>
        /// This function raises event on parse report
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="reportPathName"></param>
        /// <param name="parseCount"></param>
        /// <param name="totalCount"></param>
        /// <param name="status"></param>
        public void OnParseChanged(object sender, string reportPathName, int parseCount, int totalCount, IXMEBEX.Aurora.Shared.CommonUtility.JobStatus status)
        {
            // The handler is copied first so a subscriber leaving between the null check and the
            // call cannot cause a NullReferenceException.
            var handler = ReportParsed;
            if (handler != null)
            {
                // Handlers run synchronously on the scanning thread, so a slow subscriber slows
                // the scan.
                handler(sender, new ReportParsedEventArgs()
                {
                    TotalCount = totalCount,
                    ParseCount = parseCount,
                    LastScannedDateTime = DateTime.Now,
                    LastScannedFile = reportPathName,
                    Status = status
                });
            }
        }

        /// <summary>
        /// This function raises event on parse complete
        /// </summary>
        /// <param name="sender"></param>
        public void OnParseComplete(object sender)
        {
            var handler = ReportParseComplete;
            if (handler != null)
            {
                // TotalCount and Status are left at their defaults on completion, and ParseCount
                // is zero here whatever the actual count was.
                handler(sender, new ReportParsedEventArgs()
                {
                    ParseCount = 0,
                    LastScannedDateTime = DateTime.Now,
                    LastScannedFile = string.Empty,
                });
            }
        }

        /// <summary>
        /// This function raises event on parse cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnParseCancel(object sender, ReportParseCancelEventArgs e)
        {
            var handler = ReportParseCancel;
            if (handler != null)
            {
                // The caller's args object goes to every handler, so a handler that changes
                // IsCancel changes it for the ones after it.
                handler(sender, e);
            }
        }
    }
}
