/*
 * Process-wide singleton relaying report-created notifications: subscribers attach to
 * ReportCreated, and publishers call OnReportCreated with a job ID.
 */
using IXMEBEX.Aurora.MasterController.Mediators.CustomEventArgs;
using System;

namespace IXMEBEX.Aurora.MasterController.Mediators
{
    public sealed class JobEventMediator
    {
        private static readonly JobEventMediator _instance = new JobEventMediator();

        private JobEventMediator()
        {
        }

        public static JobEventMediator GetInstance()
        {
            return _instance;
        }
        
        public event EventHandler<JobEventArgs> ReportCreated;

        public void OnReportCreated(object sender, string jobID)
        {
            // The local copy keeps a concurrent unsubscribe between the null check and the call
            // from causing a null invocation.
            EventHandler<JobEventArgs> handler = ReportCreated;
            if (handler != null)
            {
                handler(sender, new JobEventArgs { JobID = jobID });
            }
        }
    }
}
