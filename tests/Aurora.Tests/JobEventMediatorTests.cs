using System;
using IXMEBEX.Aurora.MasterController.Mediators;
using IXMEBEX.Aurora.MasterController.Mediators.CustomEventArgs;
using Xunit;

namespace Aurora.Tests
{
    public class JobEventMediatorTests
    {
        [Fact]
        public void ReportCreatedReachesEachListenerWithTheJobId()
        {
            // The master's result analytics (MasterController.Business) listens too once it exists and indexes the
            // report folder of each job named, so the jobs named here have (empty) report folders.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(TestDatabase.ReportPath, "no listener yet"));
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(TestDatabase.ReportPath, "42"));
            JobEventMediator mediator = JobEventMediator.GetInstance();
            mediator.OnReportCreated(this, "no listener yet");

            object sender = null;
            string jobId = null;
            EventHandler<JobEventArgs> listener = (s, e) => { sender = s; jobId = e.JobID; };
            mediator.ReportCreated += listener;
            try
            {
                JobEventMediator.GetInstance().OnReportCreated(this, "42");
            }
            finally
            {
                mediator.ReportCreated -= listener;
            }

            Assert.Same(this, sender);
            Assert.Equal("42", jobId);
        }
    }
}
