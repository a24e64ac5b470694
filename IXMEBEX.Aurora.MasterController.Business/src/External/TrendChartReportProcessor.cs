using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.Shared.Errors;
using Microsoft.Win32;
using System;
using System.Timers;

namespace IXMEBEX.Aurora.MasterController.Business.External
{
    /// <summary>
    /// Computes the previous day's trend report once each midnight.
    /// </summary>
    public class TrendChartReportProcessor
    {
        private static TrendChartReportProcessor _instance;
        private MidnightTimer checkTimer;

        public static TrendChartReportProcessor Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TrendChartReportProcessor();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Stops the timer while the report is computed. Restarting in finally recomputes the wait
        /// to the next midnight.
        /// </summary>
        private void CalculateReportSchedule(object source, EventArgs e)
        {
            try
            {
                checkTimer.Stop();
                // Runs just after midnight, so the day before is the day that just ended, e.g. a
                // firing at 00:00 on the 5th reports the 4th.
                ReportLogic.Instance.CalculateReportForDate(DateTime.Now.AddDays(-1));
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message, @"Trend Chart Report: CalculateReportSchedule", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            finally
            {
                checkTimer.Start();
            }
        }

        public void Start()
        {
            try
            {
                checkTimer = new MidnightTimer();
                checkTimer.Elapsed += new EventHandler(CalculateReportSchedule);
                checkTimer.Start();
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message, @"Trend Chart Report: Start", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// A timer that can only fire once daily at midnight.
        /// </summary>
        internal class MidnightTimer
        {
            private Timer timer;
            private DateTime previousRun;

            /// <summary>
            /// Occurs when the timer interval has been reached.
            /// </summary>
            internal event EventHandler Elapsed = delegate { };

            /// <summary>
            /// Initializes the timer.
            /// </summary>
            internal MidnightTimer()
            {
                //We need to watch for system time changes to make sure we handle a clock that is incorrect when this timer class is created.
                SystemEvents.TimeChanged += SystemEvents_TimeChanged;

                //This is the internal timer that keeps track of the tick events.
                timer = new Timer();
                // Fires once per Start. Each restart computes a fresh interval to the next
                // midnight instead of repeating a fixed 24 hours.
                timer.AutoReset = false;
                timer.Elapsed += timer_Elapsed;
            }

            /// <summary>
            /// Starts the timer.
            /// </summary>
            internal void Start()
            {
                previousRun = DateTime.Today;
                // Example: Start at 22:15 gives 1h45m, or 6,300,000 ms.
                TimeSpan ts = GetNextMidnight().Subtract(DateTime.Now);
                timer.Interval = ts.TotalMilliseconds;
                timer.Start();
            }

            /// <summary>
            /// Stops the timer.
            /// </summary>
            internal void Stop()
            {
                timer.Stop();
            }

            /// <summary>
            /// Fires on every elapsed interval, and resets itself daily.
            /// </summary>
            private void timer_Elapsed(object sender, ElapsedEventArgs e)
            {
                timer.Stop();
                Elapsed(this, EventArgs.Empty);
                Start();
            }

            /// <summary>
            /// Fires when the operating system detects a system time change.
            /// </summary>
            private void SystemEvents_TimeChanged(object sender, EventArgs e)
            {
                // After a clock change, the wait is recomputed against the new time so the firing
                // still lands at midnight.
                timer.Stop();
                Start();
            }

            /// <summary>
            /// Get the next midnight
            /// </summary>
            /// <returns>DateTime</returns>
            private static DateTime GetNextMidnight()
            {
                return (DateTime.Today.AddDays(1));
            }
        }
    }
}
