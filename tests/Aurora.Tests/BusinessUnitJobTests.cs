/*
 * Runs a verification unit's jobs end to end through the master's business layer. Each test saves
 * a uniquely named template and a job, either directly or through a hot folder that picks up a
 * copied media file. It connects a SlaveEntity to the fixture's unit and starts the job there with
 * StartOnUnit. It then polls until the master records the outcome, asserts on the outcome, and
 * deletes what it created in a finally block. The constructor runs before every test and resets
 * static state the tests share: app settings, the master's identity, and LuceneLibrary's cached
 * index.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using IXMEBEX.Aurora.MasterController.Business;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.Entity;
using IXMEBEX.Aurora.MasterController.Business.External;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.MasterController.Business.ResultAnalyticsWorker;
using IXMEBEX.Aurora.MasterController.Mediators;
using IXMEBEX.Aurora.MasterController.Mediators.CustomEventArgs;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.SlaveController.Interfaces.Entity;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// A verification unit (SlaveController under mono-service) reached through MasterController.Business's SlaveEntity, as the
    /// master's SlaveConnection and JobQueueProcess reach it.
    /// </summary>
    public class BusinessUnitJobTests : IClassFixture<VerifierFixture>
    {
        /// <summary>
        /// Fixture shared by every test in the class; its Folder holds the index and hot folders,
        /// and its Port is where the unit listens.
        /// </summary>
        private readonly VerifierFixture unit;
        /// <summary>
        /// Root of the per-job report folders; a job's reports sit in a subfolder named by its id.
        /// </summary>
        private readonly string reports;

        public BusinessUnitJobTests(VerifierFixture unit)
        {
            this.unit = unit;
            // xUnit builds a new instance for each test, so this database selection and the
            // settings below are applied again before every test.
            TestDatabase.Use();
            reports = TestDatabase.ReportPath;
            TestDatabase.SetAppSetting("SlaveListenerPort", "0");
            TestDatabase.SetAppSetting("SlaveListenerTimeout", "10000");
            TestDatabase.SetAppSetting("NetSendAlertMessage", "OFF");
            TestDatabase.SetAppSetting("CreateReportShortcut", "False");
            TestDatabase.SetAppSetting("CopyReportToContainerFolder", "False");
            // Points result analytics at an index under the fixture's folder, so indexing done by
            // these tests stays inside it.
            CommonLogic.Instance.SetResultAnalyticsIndexLocation(Path.Combine(unit.Folder, "index"));
            // LuceneLibrary keeps the first index it opens for the process (an earlier class's folder, since
            // deleted): the master's next index run opens the location just set.
            foreach (string field in new[] { "_directoryTemp", "_instance" })
            {
                // Null is the target because both fields are static; if either name stopped
                // matching a private static field, GetField would return null and SetValue would
                // throw NullReferenceException.
                typeof(IXMEBEX.Aurora.LuceneLibrary.GetLucene).GetField(field, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            }
            // These are static fields, so every test in the process sees the values set last.
            CommonLogic.masterMacAddress = "MASTER-T";
            CommonLogic.masterIpAddress = "127.0.0.1";
            CommonLogic.masterFullyQualifiedHostName = "master.test";
        }

        private SlaveEntity Connect()
        {
            // Id 1 is the key the tests use in SlaveConnection.slaveDictionary, and HostName is
            // what StartOnUnit records as the job's host.
            var slave = new SlaveEntity { Id = 1, HostName = "127.0.0.1", PortNumber = unit.Port, ServiceName = "AuroraVerifier", ProtocolName = "tcp", IsActive = true };
            // One connection attempt; the assert below stops the test here if the unit did not
            // answer.
            slave.TryConnect();
            Assert.Equal(ConnectionStatus.Connected, slave.Status);
            return slave;
        }

        /// <summary>
        /// Behind the gate: the queue's StartVU with the job's parameters, then the job is marked
        /// as processing on that unit and its queue entry bound to it (a growing file keeps the
        /// engine waiting).
        /// </summary>
        private void StartOnUnit(JobContract job, SlaveEntity slave, string template, bool growing)
        {
            // First throws InvalidOperationException when every processor of the unit is busy, so
            // the test fails before anything is started.
            IProcessorEntity free = slave.Procesors.First(p => !p.IsBusy);
            // ReportPath is reports/<jobId>, the folder the tests later read Report.xml from. With
            // growing true the flag is "1" and the interval "60"; with false they are "0" and
            // "10".
            var parameters = new Dictionary<string, string>
            {
                { "FilePath", Path.Combine(job.ContainerPath, job.ContainerName) }, { "ReportPath", Path.Combine(reports, job.JobId.ToString()) },
                { "JobID", job.JobId.ToString() }, { "TemplateXML", "<Template name=\"" + template + "\"><Default/></Template>" },
                { "ProcessorID", free.ProcessorId }, { "SlaveID", slave.Id.ToString() }, { "UserName", "admin" },
                { "IsGenerateTemplateEnabled", "False" }, { "IsMultiCoreEnabled", "False" }, { "Priority", "Medium" },
                { "QCTestsXML", "<QCTests />" }, { "DefaultConditionsXML", "<DefaultConditions />" }, { "GrowingFileEnabled", growing ? "1" : "0" },
                { "GrowingFileStabilizationInterval", growing ? "60" : "10" }, { "SignatureVersion", "4" }, { "SessionTokens", "SESSION_TOKEN_NULL" }
            };
            // A false return from the unit fails the test before the master's records are touched.
            Assert.True(slave.RemoteSlaveObject.StartVU(parameters));
            string error = string.Empty;
            // Records the start time, the in-process status and the unit's host; error is filled
            // on failure and shown as the assert's message.
            Assert.True(JobLogic.Instance.UpdateJob(job.JobId, null, DateTime.Now, null, (long)JobStatus.CurrentlyInProcess, null, null, null, null, 1, slave.HostName, ref error), error);
            // If the job has no queue entry this is null and the next line throws
            // NullReferenceException.
            QueueJobContract queued = JobQueueProcess.Instance.GetQueueJobContract(job.JobId);
            queued.JobStatusId = (int)JobStatus.CurrentlyInProcess;
            queued.RemoteSlaveObject = slave.RemoteSlaveObject;
        }

        [Fact]
        public void TheQueueHandsAJobToAUnitAndTakesInItsCompletedReport()
        {
            // Eight hex characters of a new Guid keep template names from colliding between runs.
            string template = "Unit tpl " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            string error = string.Empty;
            JobContract job = JobLogic.Instance.SaveJob("admin", "admin", BusinessJobTests.MediaFile("unit.wav"), template, "", false, false, false, DateTime.Now, 9);
            SlaveEntity slave = Connect();
            // Registers the unit where the queue looks for units; the finally block removes it so
            // later tests do not see it.
            SlaveConnection.slaveDictionary[slave.Id] = slave;
            try
            {
                // The unit is unlicensed (no VU allowed), so the queue's gate keeps the job queued.
                JobQueueProcess.Instance.ProcessQueueJobs();
                // Checks that the queue pass left the job queued and that the unit has not taken
                // it.
                Assert.Equal(JobStatus.NextInQueue, JobLogic.Instance.GetJobStatus(job.JobId));
                Assert.False(slave.RemoteSlaveObject.RunningJobList.ContainsKey(job.JobId.ToString()));

                StartOnUnit(job, slave, template, false);

                string created = null;
                // Records the id of whichever job fires ReportCreated first; the assert after the
                // loop checks that it was this job.
                EventHandler<JobEventArgs> listener = (s, e) => created = e.JobID;
                JobEventMediator.GetInstance().ReportCreated += listener;
                // Bounds the wait at 60 seconds; at one pass every 500 ms that is about 120
                // connection passes.
                Stopwatch waited = Stopwatch.StartNew();
                try
                {
                    // SlaveConnection's timer: each pass of TryConnect handles the unit's job states.
                    while (created == null && waited.ElapsedMilliseconds < 60000)
                    {
                        Thread.Sleep(500);
                        slave.TryConnect();
                    }
                }
                finally
                {
                    // Unsubscribed in finally so the closure does not stay attached to the
                    // singleton mediator after the test.
                    JobEventMediator.GetInstance().ReportCreated -= listener;
                }

                // On timeout created is still null and this assert fails.
                Assert.Equal(job.JobId.ToString(), created);
                JobContract done = JobLogic.Instance.GetJobInfo(job.JobId);
                Assert.Equal((int)JobStatus.CompleteNoErrorsOrWarnings, done.JobStatusId);
                Assert.Equal(0, done.ErrorCount);
                Assert.Equal(0, done.WarningCount);
                string folder = Path.Combine(reports, job.JobId.ToString());
                Assert.True(File.Exists(Path.Combine(folder, "Report.xml")));
                string report = string.Empty;
                ReportLogic.Instance.GetXMLReport(job.JobId.ToString(), ref report);
                Assert.Contains("unit.wav", report);
                IXMEBEX.Aurora.Shared.Reports.BriefReport brief = ReportLogic.Instance.GetBriefReport(job.JobId.ToString());
                Assert.Equal(JobStatus.CompleteNoErrorsOrWarnings.ToString(), brief.JobStatus);
                // The report's HTML through the Common/AuroraReport.xsl the engine left in the job
                // folder, and its PDF printed from it.
                string html = string.Empty, downloads;
                Assert.Contains("unit.wav", ReportLogic.Instance.GetCompleteReport(job.JobId.ToString(), ref html, out downloads));
                // Single requires exactly one PDF in the job folder, and "%PDF" is the header
                // every PDF file starts with.
                Assert.StartsWith("%PDF", File.ReadAllText(Directory.GetFiles(folder, "*.pdf").Single()));

                // ReportCreated put the job into the result analytics index (indexed in the background;
                // while an earlier index run holds the gate, the logic's one-minute timer retries).
                List<ResultAnalyticsSearchDataContract> hits = null;
                // The stopwatch is reused; indexing gets up to 75 seconds, polled every 200 ms.
                waited.Restart();
                while ((hits == null || hits.Count == 0) && waited.ElapsedMilliseconds < 75000)
                {
                    Thread.Sleep(200);
                    hits = ResultAnalyticsLogic.GetInstance().GetSearchResults("JobInfo_JobId:" + job.JobId);
                }
                // Single throws when the wait timed out with no hit, or when the job appears more
                // than once.
                Assert.Equal(job.JobId.ToString(), hits.Single().JobID);
            }
            finally
            {
                // Cleanup results are not asserted; error is only overwritten, so a failed delete
                // does not hide the test's own outcome.
                SlaveConnection.slaveDictionary.Remove(slave.Id);
                // As JobService deletes a job: its reports leave the analytics index too.
                CommonLogic.Instance.DeleteReportIndexUsingJobId(job.JobId.ToString());
                JobLogic.Instance.DeleteJobOnAnyState(job.JobId, ref error);
                IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        [Fact]
        public void AJobAbortedMidwaySavesAnIncompleteReport()
        {
            string template = "Abort tpl " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            string error = string.Empty;
            JobContract job = JobLogic.Instance.SaveJob("admin", "admin", BusinessJobTests.MediaFile("abort.wav"), template, "", false, false, false, DateTime.Now, 9);
            // Unlike the other tests, the unit is not put in slaveDictionary here; the job is
            // aborted through JobLogic rather than taken in by connection passes.
            SlaveEntity slave = Connect();
            try
            {
                // Started as growing so the job is still running when the abort is sent.
                StartOnUnit(job, slave, template, true);
                bool isExist = false;
                string inProcess = null;
                // GetXMLReport fills isExist and inProcess by ref; the wait ends once the unit has
                // a report for the job, with a limit of 10.
                Assert.True(BusinessJobTests.Wait(() => { slave.RemoteSlaveObject.GetXMLReport(job.JobId.ToString(), ref isExist, ref inProcess); return isExist; }, 10));
                Assert.Contains("Currently In Process", inProcess);

                // As JobService aborts it: the unit saves the incomplete report, the master takes it in.
                Assert.True(JobLogic.Instance.RemoveRunningJob(job.JobId, ref error), error);

                // The abort must leave the master's status as AbortedUser and the saved report
                // marked the same way.
                Assert.Equal(JobStatus.AbortedUser, JobLogic.Instance.GetJobStatus(job.JobId));
                var saved = new System.Xml.XmlDocument();
                saved.Load(Path.Combine(reports, job.JobId.ToString(), "Report.xml"));
                // Reads the Status attribute of JobInfo from the report the unit saved into the
                // master's report folder.
                Assert.Equal("Aborted, User", saved.SelectSingleNode("/AuroraReport/JobInfo/@Status").Value);
                // After the abort the job is gone from the unit's running list, from its registry
                // status and from the master's queue.
                Assert.False(slave.RemoteSlaveObject.RunningJobList.ContainsKey(job.JobId.ToString()));
                Assert.Null(slave.RemoteSlaveObject.ReadJobStatusFromRegistry(job.JobId.ToString()));
                Assert.Null(JobQueueProcess.Instance.GetQueueJobContract(job.JobId));
            }
            finally
            {
                JobLogic.Instance.DeleteJobOnAnyState(job.JobId, ref error);
                IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        /// <summary>
        /// Two cases: a "passed" success folder with the template's move location off, and no
        /// success folder with it on.
        /// </summary>
        [Theory]
        [InlineData("passed", false)]
        // The template's move folders, when it has none, move nothing.
        [InlineData("", true)]
        public void AHotFolderJobDoneOnAUnitIsBoundForItsFoldersSuccessPath(string successFolder, bool useTemplateMoveLocation)
        {
            string template = "Hot unit tpl " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            // The folder name includes the case, "hotpassed" or "hot", so the two cases watch
            // different folders.
            string watched = Directory.CreateDirectory(Path.Combine(unit.Folder, "hot" + successFolder)).FullName;
            // Empty when the case has no success folder; the final assert then expects an empty
            // NewLocation.
            string passed = successFolder == "" ? "" : Path.Combine(unit.Folder, successFolder);
            string error = string.Empty;
            // The master's container folder: a hot-folder job's xJCF response goes to its
            // xJCF/Complete, made when the master starts (xJCFProcessor.Start).
            TestDatabase.SetAppSetting("DefaultContainerPath", Path.Combine(unit.Folder, "containers"));
            // The xJCF response folder must exist before the job completes; the setting above is
            // written first so CompletedPath resolves under the fixture's folder.
            Directory.CreateDirectory(xJCFProcessor.CompletedPath);
            long hotFolderId = 0;
            // hotFolderId is filled by ref; if saving fails it stays 0 and cleanup is asked to
            // delete id 0.
            JobLogic.Instance.SaveHotFolder(ref hotFolderId, 1, watched, templateId, passed, Path.Combine(unit.Folder, "failed"), 1, false, 0, 9, useTemplateMoveLocation, false, true, "", "", false, ref error);
            // File.Copy throws if the watched folder already holds a file of this name.
            File.Copy(BusinessJobTests.MediaFile("hotunit.wav"), Path.Combine(watched, "hotunit.wav"));
            SlaveEntity slave = Connect();
            SlaveConnection.slaveDictionary[slave.Id] = slave;
            // Stays 0 if the test fails before the job is found, and cleanup then runs with that
            // 0.
            long jobId = 0;
            try
            {
                HotFolderProcessor.Instance.ProcessHotFolders();
                // Waits until the hot folder has produced exactly one job for this folder and
                // template.
                Assert.True(BusinessJobTests.Wait(() => JobLogic.Instance.GetHotFolderJobs(watched, templateId).Count == 1, 20));
                jobId = JobLogic.Instance.GetHotFolderJobs(watched, templateId).Keys.Single();
                StartOnUnit(JobLogic.Instance.GetJobInfo(jobId), slave, template, false);

                // SlaveConnection's passes take the report in; the hot folder's rule then sends the
                // container of a job completed without errors to its success folder.
                Assert.True(BusinessJobTests.Wait(() => { slave.TryConnect(); return JobLogic.Instance.GetJobStatus(jobId) == JobStatus.CompleteNoErrorsOrWarnings; }, 60));
                using (var connection = TestDatabase.Open())
                {
                    Assert.Equal("Processed", TestDatabase.Scalar(connection, "SELECT Status FROM tbl_HotFolderItem WHERE JobId = @p0", jobId));
                    string location = (string)TestDatabase.Scalar(connection, "SELECT NewLocation FROM tbl_HotFolderItem WHERE JobId = @p0", jobId);
                    // In the first case the location must start with the fixture's "passed"
                    // folder; in the second it must be empty.
                    Assert.True(passed == "" ? location == "" : location.StartsWith(passed), location);
                }
            }
            finally
            {
                SlaveConnection.slaveDictionary.Remove(slave.Id);
                // The processor's watch is dropped before the hot folder's record, job and
                // template are deleted.
                HotFolderProcessor.Instance.DeleteHotFolder(watched);
                JobLogic.Instance.DeleteHotFolder(hotFolderId, ref error);
                JobLogic.Instance.DeleteJobOnAnyState(jobId, ref error);
                IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }
    }
}
