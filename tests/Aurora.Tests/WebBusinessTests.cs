/*
 * Runs the web layer's presenters and Logic classes end to end against the master's WCF services,
 * which are hosted inside the test process. WebMasterFixture is built once for the test class. It
 * prepares the test database, opens one ServiceHost per service name on a loopback port, and adds
 * a client endpoint of the same name to the loaded configuration, so the web data layer's clients
 * reach those hosts. Each test creates its jobs, templates, profiles or rows through shared
 * helpers or direct SQL, drives a presenter as a page would, and checks what it returns. Most
 * tests remove what they made in a finally block, and they restore process-wide state such as the
 * master's queue, the multi-tenant flag or the unit dictionary.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Threading;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.Entity;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Wcf;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Presenter;
using Xunit;
using ProfileTemplateLogic = IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic;

namespace Aurora.Tests
{
    /// <summary>
    /// The master's WCF services the web site calls, opened in this process as MasterController.Wcf's Controller
    /// opens them (basicHttpBinding on 127.0.0.1, a free port each), and the client endpoints of
    /// the site's web.config (same names) pointed at them.
    /// </summary>
    public sealed class WebMasterFixture : IDisposable
    {
        /// <summary>
        /// Each name plays three parts: the type name under the Wcf.Implementation namespace, the
        /// last segment of the service URL, and the client endpoint Name the web clients ask for. A
        /// name with no matching type makes GetType return null, and the fixture then fails with a
        /// NullReferenceException at construction.
        /// </summary>
        private static readonly string[] Services = { "CommonService", "UserService", "JobService", "ReportService", "NewTemplateData", "CustomResourceService", "MultiLanguageUIService", "ProfileService" };
        /// <summary>
        /// Only hosts that opened are kept here, so Dispose closes exactly those.
        /// </summary>
        private readonly List<ServiceHost> hosts = new List<ServiceHost>();

        public WebMasterFixture()
        {
            TestDatabase.Use();
            // Opened on a thread of their own, as the master's service thread opens them: Mono's
            // ServiceHost.Open leaves an ambient transaction on the opening thread, in which the
            // test's own database writes would stay unseen by the services.
            var opening = new Thread(Open);
            // Join keeps the constructor waiting until every host is open and every endpoint is
            // registered, so no test starts before the services exist.
            opening.Start();
            opening.Join();
        }

        private void Open()
        {
            // The endpoints are added to this section in memory only and nothing is written back
            // to a file; later channel creation in this process reads them from here.
            var clients = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            var bindings = (BindingsSection)ConfigurationManager.GetSection("system.serviceModel/bindings");
            // This is the named binding configuration that each client endpoint references below.
            // At int.MaxValue, large replies such as data tables or report XML are not cut off by
            // the default 65536-byte limit. It is added once, before the loop, so every endpoint
            // can name it.
            bindings.BasicHttpBinding.Bindings.Add(new BasicHttpBindingElement("CustomBasicHttpBindingConfiguration") { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue });
            foreach (string name in Services)
            {
                Type service = typeof(Controller).Assembly.GetType("IXMEBEX.Aurora.MasterController.Wcf.Implementation." + name);
                // Only interfaces carrying [ServiceContract] directly (inherit false) count.
                // Single throws if the service implements none or more than one.
                Type contract = service.GetInterfaces().Single(i => i.IsDefined(typeof(ServiceContractAttribute), false));
                var address = new Uri("http://127.0.0.1:" + FreePort() + "/" + name);
                var host = new ServiceHost(service, address);
                // The relative address "" makes the endpoint listen at the base address itself.
                // The sizes mirror the client binding, so both directions accept large messages.
                host.AddServiceEndpoint(contract, new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue }, "");
                host.Open();
                hosts.Add(host);
                // Contract is given by full type name and Name matches the service name, which is
                // how a client constructed with that endpoint name finds this address.
                clients.Endpoints.Add(new ChannelEndpointElement { Name = name, Address = address, Binding = "basicHttpBinding", BindingConfiguration = "CustomBasicHttpBindingConfiguration", Contract = contract.FullName });
            }
        }

        private static int FreePort()
        {
            // Port 0 lets the operating system choose an unused loopback port, which is then read
            // back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The listener is stopped right away so the port is free again for the ServiceHost to
            // bind.
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The hosts are closed in the order they were opened, after the test class's tests
            // have finished.
            foreach (ServiceHost host in hosts)
            {
                host.Close();
            }
        }
    }

    /// <summary>
    /// Web.Business's presenters and Logic classes as the web pages call them, through the web data
    /// layer's WCF clients, against the master's services.
    /// </summary>
    public class WebBusinessTests : IClassFixture<WebMasterFixture>, IClassFixture<VerifierFixture>
    {
        private readonly VerifierFixture unit;

        public WebBusinessTests(WebMasterFixture master, VerifierFixture unit)
        {
            // The verifier unit's port is needed by the licence grid test to connect a unit.
            this.unit = unit;
        }

        private static TextBox Box(string text)
        {
            // Pages hand their input controls to the presenters, so plain strings are wrapped in a
            // TextBox here.
            return new TextBox { Text = text };
        }

        /// <summary>
        /// The add-job page's stream grid: the check column, then stream, codec, PID, runtime and
        /// type, the cells AddJobPresenter.SaveJob reads.
        /// </summary>
        private static GridView StreamGrid()
        {
            // With automatic columns off, the grid has only these bound fields and in this order,
            // which must match the cells the summary lists.
            var streams = new GridView { AutoGenerateColumns = false };
            foreach (string column in new[] { "StreamSelected", "Stream", "Codec", "StreamPID", "Runtime", "StreamType" })
            {
                streams.Columns.Add(new BoundField { DataField = column });
            }
            return streams;
        }

        [Fact]
        public void TheAdministratorLogsInAndOut()
        {
            var login = new LoginPresenter();
            long? userId;
            string userType;

            Assert.True(login.ValidateLogin(Box("ADMIN"), Box("admin"), out userId, out userType));
            Assert.Equal(1, userId);
            Assert.Equal("Admin", userType);
            // The cast is valid only because a successful login filled userId.
            login.SetCurrentUser((int)userId);
            login.ClearCurrentUser();

            Assert.False(login.ValidateLogin(Box("admin"), Box("Admin"), out userId, out userType));
            // A failed login returns a null user id rather than a default number.
            Assert.Null(userId);
            Assert.False(login.ValidateLogin(Box("nobody"), Box("admin"), out userId, out userType));
        }

        [Fact]
        public void TheDashboardListsJobsInProcessQueuedAndCompletedWithTheirBriefReports()
        {
            // Eight hex characters of a new Guid keep the template name from clashing with names
            // left by other runs or tests.
            string template = "Web dash " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            // The queue list holds the first 20 queued jobs by priority: of the first priority, the
            // job is listed whatever other jobs wait in the queue.
            JobContract queued = JobLogic.Instance.SaveJob("admin", "admin", BusinessJobTests.MediaFile("dash-queued.wav"), template, "", false, false, false, DateTime.Now, 1);
            // This job starts out the same way as the completed one; it becomes "in process" only
            // through the status update below.
            long running = BusinessJobTests.CompletedJob("dash-running.mxf", DateTime.Now, DateTime.Now, "");
            long completed = BusinessJobTests.CompletedJob("dash-done.mxf", DateTime.Now, DateTime.Now, "");
            // As a pass of the master's queue drops the job CompletedJob marked deleted there.
            JobQueueProcess.Instance.RemoveAll(j => j.JobId == completed);
            // Collects the delete methods' messages during cleanup; it is not asserted.
            string error = string.Empty;
            try
            {
                using (var connection = TestDatabase.Open())
                {
                    // The statuses are set straight in tbl_JobInfo, so the dashboard queries see
                    // them without going through the job workflow.
                    TestDatabase.Scalar(connection, "UPDATE tbl_JobInfo SET lJobStatusId = @p0 WHERE lJobId = @p1", (int)JobStatus.CurrentlyInProcess, running);
                    TestDatabase.Scalar(connection, "UPDATE tbl_JobInfo SET lJobStatusId = @p0 WHERE lJobId = @p1", (int)JobStatus.CompleteNoErrorsOrWarnings, completed);
                }
                var dashboard = new AuroraVerifierPresenter();
                bool modified;

                DataView inProcess = dashboard.GetDashboardJobsInProcess((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInProcess, "admin", "Admin", false, out modified);
                Assert.True(modified);
                // Other tests' jobs may share the table, so each check filters on this test's own
                // job id.
                DataRow row = inProcess.Table.Select("JobId = " + running).Single();
                Assert.Equal("dash-running.mxf", row["ContainerName"]);
                Assert.Equal("0%", row["Progress"]);

                DataView queue = dashboard.GetDashboardJobsInQueue((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInQueue, "admin", "Admin", false, out modified);
                row = queue.Table.Select("JobId = " + queued.JobId).Single();
                Assert.Equal(template, row["TemplateName"]);
                Assert.Equal("0%", row["Progress"]);

                DataView done = dashboard.GetDashboardJobsInCompletedState((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInCompletedState, "admin", "Admin", false, out modified);
                row = done.Table.Select("JobId = " + completed).Single();
                Assert.Equal("100%", row["Progress"]);
                // The error count arrives as a string column, so it is compared as "2".
                Assert.Equal("2", row["Errors"]);
                // A job that is still in process must not appear in the completed list.
                Assert.Empty(done.Table.Select("JobId = " + running));
            }
            finally
            {
                // Each job is removed by the call matching its state: the queued one with
                // DeleteJob, the others with DeleteCompletedJob and their current status id as a
                // string. The template goes last, after the jobs that name it.
                JobLogic.Instance.DeleteJob(queued.JobId, ref error);
                JobLogic.Instance.DeleteCompletedJob(running, ref error, ((int)JobStatus.CurrentlyInProcess).ToString());
                JobLogic.Instance.DeleteCompletedJob(completed, ref error, ((int)JobStatus.CompleteNoErrorsOrWarnings).ToString());
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        [Fact]
        public void AQueuedJobHeldAndReleasedFromTheDashboardKeepsItsPlaceStateAndPriority()
        {
            string template = "Web hold " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            // Priority 3 is saved so the loop can check that hold and release leave it as it was.
            JobContract queued = JobLogic.Instance.SaveJob("admin", "admin", BusinessJobTests.MediaFile("dash-held.wav"), template, "", false, false, false, DateTime.Now, 3);
            var dashboard = new AuroraVerifierPresenter();
            string error = string.Empty;
            try
            {
                // As the dashboard's hold and release buttons call it: only the id and the hold flag.
                foreach (bool hold in new[] { true, false })
                {
                    // The error text filled by UpdateJob is used as the assertion message when the
                    // call fails.
                    Assert.True(dashboard.UpdateJob(queued.JobId, null, null, null, null, hold, ref error), error);
                    JobContract job = JobLogic.Instance.GetJobInfo(queued.JobId);
                    Assert.Equal(hold, job.IsOnHold);
                    Assert.Equal((int)JobStatus.NextInQueue, job.JobStatusId);
                    // An unchanged SortOrder shows the job kept its place in the queue through
                    // both hold and release.
                    Assert.Equal(queued.SortOrder, job.SortOrder);
                    Assert.Equal(3, job.JobPriority);
                    Assert.Equal(JobStatus.NextInQueue, JobLogic.Instance.GetJobStatus(queued.JobId));
                }
            }
            finally
            {
                JobLogic.Instance.DeleteJob(queued.JobId, ref error);
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        [Fact]
        public void AbortedJobsAreListedByWhoAbortedThem()
        {
            long byUser = BusinessJobTests.CompletedJob("dash-stopped.mxf", DateTime.Now, DateTime.Now, "");
            long byApp = BusinessJobTests.CompletedJob("dash-failed.mxf", DateTime.Now, DateTime.Now, "");
            // Both jobs are dropped from the master's in-memory queue, as in the dashboard test
            // above.
            JobQueueProcess.Instance.RemoveAll(j => j.JobId == byUser || j.JobId == byApp);
            string error = string.Empty;
            try
            {
                using (var connection = TestDatabase.Open())
                {
                    TestDatabase.Scalar(connection, "UPDATE tbl_JobInfo SET lJobStatusId = @p0 WHERE lJobId = @p1", (int)JobStatus.AbortedUser, byUser);
                    TestDatabase.Scalar(connection, "UPDATE tbl_JobInfo SET lJobStatusId = @p0 WHERE lJobId = @p1", (int)JobStatus.AbortedApplication, byApp);
                }
                var dashboard = new AuroraVerifierPresenter();
                bool modified;

                DataTable stopped = dashboard.GetDashboardJobsInCompletedState((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInCompletedStateAbortedByUser, "admin", "Admin", false, out modified).Table;
                // A user-aborted job is shown with the "btn-danger" style, and the two abort lists
                // do not overlap.
                Assert.Equal("btn-danger", stopped.Select("JobId = " + byUser).Single()["ColorCSS"]);
                Assert.Empty(stopped.Select("JobId = " + byApp));

                DataTable failed = dashboard.GetDashboardJobsInCompletedState((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInCompletedStateAbortedByApp, "admin", "Admin", false, out modified).Table;
                Assert.Single(failed.Select("JobId = " + byApp));
                Assert.Empty(failed.Select("JobId = " + byUser));
            }
            finally
            {
                JobLogic.Instance.DeleteCompletedJob(byUser, ref error, ((int)JobStatus.AbortedUser).ToString());
                JobLogic.Instance.DeleteCompletedJob(byApp, ref error, ((int)JobStatus.AbortedApplication).ToString());
            }
        }

        [Fact]
        public void AJobIsAddedWithTheStreamsOfItsFile()
        {
            string template = "Web add " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            // The full Guid makes the path unique, because GetIDsByPath(file).Single() below needs
            // exactly one job for that path.
            string file = BusinessJobTests.MediaFile("web-added-" + Guid.NewGuid().ToString("N") + ".wav");
            string error = string.Empty;
            var page = new AddJobPresenter();
            GridView streams = StreamGrid();
            // These are ref outputs of FillContainerStrems and start as null.
            string truncated = null, video4K = null;
            try
            {
                page.FillContainerStrems(file, streams, true, ref truncated, ref video4K);
                Assert.Equal(1, streams.Rows.Count);
                // SaveJob reads the stream cells from the same grid, so FillContainerStrems must
                // run first.
                Assert.True(page.SaveJob("1", templateId.ToString(), Path.GetDirectoryName(file), Path.GetFileName(file), "", streams, new Label()));

                long jobId = page.GetIDsByPath(file).Single();
                JobContract job = page.GetJobInfo((int)jobId);
                Assert.Equal((int)JobStatus.NextInQueue, job.JobStatusId);
                Assert.Equal(templateId, job.ProfileTemplateId);
                Assert.Equal("Audio", job.JobStreams.Single().StreamType);
                // The job is deleted only once every assertion has passed; the template is deleted
                // in finally whatever happens.
                JobLogic.Instance.DeleteJob(jobId, ref error);
            }
            finally
            {
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        [Fact]
        public void InMultiTenantModeAJobIsRefusedWhileAnotherUsersJobIsActive()
        {
            string template = "Web tenant " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            // This saved job is the other job in progress that the multi-tenant rule checks for.
            JobContract active = JobLogic.Instance.SaveJob("admin", "admin", BusinessJobTests.MediaFile("tenant-active.wav"), template, "", false, false, false, DateTime.Now, 9);
            string file = BusinessJobTests.MediaFile("tenant-refused-" + Guid.NewGuid().ToString("N") + ".wav");
            var page = new AddJobPresenter();
            GridView streams = StreamGrid();
            string truncated = null, video4K = null, error = string.Empty;
            // The flag is switched on before try and switched off again in finally, so later tests
            // run in single-tenant mode.
            CommonProcess.Instance.SetMultiTenantUsing(true);
            try
            {
                page.FillContainerStrems(file, streams, true, ref truncated, ref video4K);
                // ThrowsAny accepts any exception type, derived ones included; only the message is
                // checked.
                Exception refused = Assert.ThrowsAny<Exception>(() => page.SaveJob("2", templateId.ToString(), Path.GetDirectoryName(file), Path.GetFileName(file), "", streams, new Label()));
                Assert.Equal("Job cannot be added in the multi-tenant mode while exists any other job in progress.", refused.Message);
                // Nothing was saved for the refused file's path.
                Assert.Empty(page.GetIDsByPath(file));
            }
            finally
            {
                CommonProcess.Instance.SetMultiTenantUsing(false);
                JobLogic.Instance.DeleteJob(active.JobId, ref error);
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        [Fact]
        public void AProfileIsListedSavedAndDeleted()
        {
            var profiles = new ProfilePresenter();
            string name = "Web profile " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int id = 0;
            string error = string.Empty;

            // The new profile's id is returned through the ref parameter, and the error text
            // serves as the assertion message.
            Assert.True(profiles.SaveProfile(0, name, true, (int)ProfileType.DefaultConditions, "<DefaultConditions />", ref id, ref error), error);
            // A DefaultConditions profile is listed among the default actions and not among the QC
            // tests.
            Assert.Contains(profiles.GetProfilesDefaultActions(), p => p.Id == id && p.Name == name);
            Assert.DoesNotContain(profiles.GetProfilesQCTests(), p => p.Id == id);
            Assert.True(profiles.CheckProfileNameExists(name));
            Assert.Equal("<DefaultConditions />", profiles.GetProfileXml(id));

            Assert.True(profiles.UpdateProfileXml(id, "<DefaultConditions><Changed /></DefaultConditions>", false));
            Assert.False(profiles.GetProfileById(id).Visibility);
            Assert.DoesNotContain(profiles.GetProfilesDefaultActionsByVisibility(true), p => p.Id == id);

            Assert.True(profiles.DeleteProfile(id, ref error), error);
            Assert.False(profiles.CheckProfileNameExists(name));
        }

        [Fact]
        public void TheTemplatesAreListed()
        {
            string template = "Web list " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            string error = string.Empty;
            try
            {
                // Single picks this test's template out of any others already stored.
                ProfileTemplateContract listed = new TemplatePresenter().GetTemplates().Single(t => t.Id == templateId);
                Assert.Equal(template, listed.Name);
                // "<Template />" is the XML the shared SaveTemplate helper stores.
                Assert.Equal("<Template />", listed.Xml);
                Assert.Equal(templateId, new TemplatePresenter().GetTemplateIdByName(template));
            }
            finally
            {
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(templateId, ref error);
            }
        }

        [Fact]
        public void AJobsReportXmlIsRead()
        {
            // The report XML given here is what GetReportXml is expected to return inside its
            // result.
            long job = BusinessJobTests.CompletedJob("web-report.mxf", DateTime.Now, DateTime.Now, "<Errors><Error Id='E4' Count='2'/></Errors>");
            string error = string.Empty;
            try
            {
                string report = string.Empty;
                ReportProcess.Instance.GetReportXml(job.ToString(), ref report);
                // Single quotes are turned into double quotes on both sides, so the check holds
                // whichever quote style the returned XML uses.
                Assert.Contains("<Error Id='E4' Count='2'/>".Replace("'", "\""), report.Replace("'", "\""));
                // The report also carries the job's container name as its Filepath attribute.
                Assert.Contains("Filepath=\"web-report.mxf\"", report.Replace("'", "\""));
            }
            finally
            {
                // Cleanup names the job's status as CompleteWithErrors when deleting it.
                JobLogic.Instance.DeleteCompletedJob(job, ref error, ((int)JobStatus.CompleteWithErrors).ToString());
            }
        }

        [Fact]
        public void TheUnitLicenceGridShowsEachUnit()
        {
            // A unit the master's SlaveConnection has connected (as BusinessUnitJobTests does).
            CommonLogic.masterMacAddress = "MASTER-T";
            var slave = new SlaveEntity { Id = 1, HostName = "127.0.0.1", PortNumber = unit.Port, ServiceName = "AuroraVerifier", ProtocolName = "tcp", IsActive = true };
            slave.TryConnect();
            // Registering the connected unit under its id is what makes it appear in the licence
            // grid.
            SlaveConnection.slaveDictionary[slave.Id] = slave;
            try
            {
                var grid = new GridView();
                string message = string.Empty;
                new LicenseManagerPresenter().BindGrid(grid, ref message);

                // The grid's DataSource is read back as the list the presenter bound. Single
                // requires that this unit be the only one registered.
                LicenseContract row = ((List<LicenseContract>)grid.DataSource).Single();
                Assert.Equal("127.0.0.1", row.HostName);
                Assert.Equal(unit.Port, row.PortNumber);
                Assert.Equal("Not licensed", row.LicenseStatus);
            }
            finally
            {
                // The unit is unregistered so later tests do not see it in the dictionary.
                SlaveConnection.slaveDictionary.Remove(slave.Id);
            }
        }

        [Fact]
        public void TheUIStringsOfAPageAreRead()
        {
            // A unique module name keeps these rows apart from any others in the table.
            string module = "WebTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var connection = TestDatabase.Open())
            {
                // The row under 'Other' shares the name lblUser, so the test checks that strings
                // are picked by module and not by name alone.
                TestDatabase.Scalar(connection, "INSERT INTO tbl_MultiLanguageUI (ModuleName, Name, Value) VALUES (@p0, 'lblUser', 'User name'), (@p0, 'lblPassword', 'Password'), ('Other', 'lblUser', 'Login')", module);
            }
            try
            {
                Dictionary<string, string> strings = new MultiLanguageUIPresenter().GetDataItems(module);
                // Only the two rows of this module come back; the 'Other' row is left out.
                Assert.Equal(2, strings.Count);
                Assert.Equal("User name", strings["lblUser"]);
                Assert.Equal("Password", strings["lblPassword"]);
            }
            finally
            {
                using (var connection = TestDatabase.Open())
                {
                    // Deletes this module's rows and every row under 'Other', the one inserted
                    // above included.
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_MultiLanguageUI WHERE ModuleName IN (@p0, 'Other')", module);
                }
            }
        }
    }
}
