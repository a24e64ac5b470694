/*
 * Starts the master controller as a separate mono-service process and calls its WCF services
 * through clients of their contracts. MasterFixture copies the built service folder into a
 * temporary folder and rewrites the copied exe.config with the test database, folders under that
 * temporary folder and a free port per base address. It records each address by service class name
 * and returns once every such port accepts a connection. WcfServiceTests records the templates and
 * jobs each test creates and, in Dispose, removes them through the business classes directly,
 * which reach the same database from this process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Wcf;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;
using Xunit;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using ProfileTemplateLogic = IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic;

namespace Aurora.Tests
{
    /// <summary>
    /// The master controller (MasterController.Services's exe under mono-service, as the README starts it) in a folder of
    /// its own: its exe.config gets the test database, folders of its own and free ports for the
    /// 13 services and the units' call-backs.
    /// </summary>
    public sealed class MasterFixture : IDisposable
    {
        /// <summary>
        /// The configured containers, hot folders, reports and media folders all lie under this
        /// folder, which Dispose deletes.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "aurora-master-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds one base address per service element, keyed by the last dot-separated part of its
        /// name: a name ending in .JobService gives the key JobService, which Client and the tests
        /// look up.
        /// </summary>
        public readonly Dictionary<string, string> Addresses = new Dictionary<string, string>();
        private readonly Process service;

        public MasterFixture()
        {
            // The database must be running, with its connection string set, before the master
            // connects to it.
            TestDatabase.Use();
            string root = Path.GetDirectoryName(typeof(MasterFixture).Assembly.Location);
            // Walks up from the test assembly's folder to the first folder holding Aurora.sln,
            // under which the service's build output lies.
            while (!File.Exists(Path.Combine(root, "Aurora.sln")))
            {
                root = Path.GetDirectoryName(root);
            }
            string bin = Path.Combine(Folder, "bin");
            Directory.CreateDirectory(bin);
            // The Debug net48 output is copied, so the config can be rewritten without touching
            // the build folder.
            foreach (string file in Directory.GetFiles(Path.Combine(root, "IXMEBEX.Aurora.MasterController.Services", "bin", "Debug", "net48")))
            {
                File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
            }

            string config = Path.Combine(bin, "IXMEBEX.Aurora.MasterController.Services.exe.config");
            var doc = new XmlDocument();
            doc.Load(config);
            var settings = new Dictionary<string, string>
            {
                { "ConnectionString", TestDatabase.ConnectionString },
                { "DefaultContainerPath", Path.Combine(Folder, "Containers") },
                { "HotFolderPath", Path.Combine(Folder, "HotFolders") },
                { "ReportPath", Path.Combine(Folder, "Reports") },
                { "LocalAuroraPath", Folder },
                { "CeriTalkDefaultMediaLocation", Path.Combine(Folder, "Media") },
                { "SlaveListenerPort", FreePort().ToString() }
            };
            foreach (KeyValuePair<string, string> setting in settings)
            {
                // Each key must already be present in the copied appSettings. The XPath selects
                // the value attribute node, whose text is replaced.
                doc.SelectSingleNode("//appSettings/add[@key='" + setting.Key + "']/@value").Value = setting.Value;
            }
            foreach (XmlElement address in doc.SelectNodes("//service/host/baseAddresses/add"))
            {
                // UriBuilder keeps the scheme, host and path of the base address and changes only
                // its port.
                var uri = new UriBuilder(address.GetAttribute("baseAddress")) { Port = FreePort() };
                address.SetAttribute("baseAddress", uri.Uri.ToString());
                Addresses[((XmlElement)address.SelectSingleNode("ancestor::service")).GetAttribute("name").Split('.').Last()] = uri.Uri.ToString();
            }
            // The rewritten config is saved before the process starts, because the master reads it
            // once at start.
            doc.Save(config);

            // From its own folder, as the README starts it.
            var start = new ProcessStartInfo("mono-service", "--no-daemon -l:\"" + Path.Combine(Folder, "master.lock") + "\" -d:\"" + bin + "\" IXMEBEX.Aurora.MasterController.Services.exe")
            {
                UseShellExecute = false
            };
            // MONO_IOMAP=all makes Mono resolve file paths case-insensitively and accept backslash
            // separators.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // Points the AWS EC2 metadata endpoint at a loopback port, so any metadata lookup
            // fails locally instead of going out to the network.
            start.EnvironmentVariables["AWS_EC2_METADATA_SERVICE_ENDPOINT"] = "http://127.0.0.1:9/";
            // mono-service runs with --no-daemon, so this Process is the master itself and Dispose
            // can signal it. -l names a lock file in the folder and -d makes bin the working
            // folder.
            service = Process.Start(start);

            Stopwatch waited = Stopwatch.StartNew();
            // Polls every 200 ms until all recorded ports accept a connection. It fails after 60
            // s, or earlier if the process has already exited.
            while (!Addresses.Values.All(a => Listening(new Uri(a).Port)))
            {
                Assert.True(waited.ElapsedMilliseconds < 60000 && !service.HasExited, "the master did not open its 13 services");
                Thread.Sleep(200);
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Listening(int port)
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>
        /// A WCF client of a service (named as its implementation class) over the basicHttpBinding
        /// the exe.config declares.
        /// </summary>
        public T Client<T>(string serviceName)
        {
            // The receive limit is raised from the 65536-byte default so that large replies, such
            // as a template zip, are accepted.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            // Each call builds a new factory, so clients of different tests share no channel
            // state.
            return new ChannelFactory<T>(binding, new EndpointAddress(Addresses[serviceName])).CreateChannel();
        }

        public void Dispose()
        {
            // SIGTERM comes first so mono-service can stop the service in an orderly way. The
            // process is killed outright if it is still running after 5 s.
            Process.Start("kill", "-TERM " + service.Id).WaitForExit();
            if (!service.WaitForExit(5000))
            {
                service.Kill();
            }
            // The folder is deleted only after the process has ended, so the master is no longer
            // writing into it.
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Each of the master's 13 WCF services answers through a client of its contract, end to end
    /// against the database (and a unit where the call reaches one).
    /// </summary>
    public class WcfServiceTests : IClassFixture<MasterFixture>, IClassFixture<VerifierFixture>, IDisposable
    {
        private readonly MasterFixture master;
        private readonly VerifierFixture unit;
        /// <summary>
        /// Names and job ids recorded during a test, for Dispose to remove.
        /// </summary>
        private readonly List<string> templates = new List<string>();
        private readonly List<long> jobs = new List<long>();

        public WcfServiceTests(MasterFixture master, VerifierFixture unit)
        {
            this.master = master;
            this.unit = unit;
        }

        private static string NewName(string prefix)
        {
            // Appends the first 8 hex digits of a new GUID: the prefix Wcf tpl gives something
            // like Wcf tpl 3f2a9c1b. Repeated runs against the same database therefore do not
            // collide on names.
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// A new template of four profiles (see BusinessJobTests.SaveTemplate), removed after the test.
        /// </summary>
        private string NewTemplate(string prefix)
        {
            string name = NewName(prefix);
            BusinessJobTests.SaveTemplate(name);
            // The name is recorded right after the save, so Dispose removes the template even if
            // the test fails later.
            templates.Add(name);
            return name;
        }

        /// <summary>
        /// Removes the test's jobs, templates and their profiles (later runs meet the same database).
        /// </summary>
        public void Dispose()
        {
            string error = string.Empty;
            // Jobs are deleted before the templates they refer to through ProfileTemplateId. The
            // by-ref error is shared and is not checked.
            jobs.ForEach(id => JobLogic.Instance.DeleteJob(id, ref error));
            foreach (string name in templates)
            {
                ProfileTemplateContract template = ProfileTemplateLogic.Instance.GetTemplateByName(name);
                // The template may already be gone, for example when a test deleted it itself, so
                // the null case is skipped.
                if (template != null)
                {
                    ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(template.Id, ref error);
                }
                // A template's profiles are named after it with a space and a number (as in name 1
                // and name 5 below), so they are matched by that prefix.
                foreach (ProfileContract profile in ProfileLogic.Instance.GetProfiles().Where(p => p.Name.StartsWith(name + " ")))
                {
                    ProfileLogic.Instance.DeleteProfile(profile.Id, ref error);
                }
            }
        }

        /// <summary>
        /// A queued job of a new template on a new media file; its id.
        /// </summary>
        private long AddJob(string reportFolder)
        {
            int templateId = ProfileTemplateLogic.Instance.GetTemplateByName(NewTemplate("Wcf tpl")).Id;
            // Spaces become underscores, so the media file name holds no space.
            string media = BusinessJobTests.MediaFile(NewName("wcf").Replace(' ', '_') + ".wav");
            var job = new JobContract
            {
                UserId = 1, ProfileTemplateId = templateId, ContainerPath = Path.GetDirectoryName(media), ContainerName = Path.GetFileName(media),
                ReportFolder = reportFolder, JobStreams = new List<StreamContract>()
            };
            long id = 0;
            string error = string.Empty;
            // SaveJob fills the new id and any error text by ref, and the error text becomes the
            // assertion's message on failure.
            Assert.True(master.Client<IJobServiceContract>("JobService").SaveJob(job, ref id, ref error), error);
            jobs.Add(id);
            return id;
        }

        [Fact]
        public void UserServiceLogsTheAdministratorIn()
        {
            // As the web site's log-in page asks: the active users of that name and password.
            IUserServiceContract users = master.Client<IUserServiceContract>("UserService");
            string error = string.Empty;
            // Only the active admin user matches name admin with password admin. A wrong password
            // may come back as null or as an empty list, and the ?? treats both as empty.
            Assert.Equal("admin", Assert.Single(users.GetUserByType("admin", string.Empty, "admin", true, ref error)).UserName);
            Assert.Empty(users.GetUserByType("admin", string.Empty, "wrong", true, ref error) ?? new List<UserContract>());
        }

        [Fact]
        public void JobServiceAddsAJobAndListsItQueued()
        {
            long id = AddJob(null);
            IJobServiceContract jobs = master.Client<IJobServiceContract>("JobService");
            Assert.Contains(jobs.GetActiveJobs(), j => j.JobId == id);
            // A freshly saved job has the status NextInQueue.
            Assert.Equal(IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.NextInQueue, jobs.GetJobStatus(id));
            string error = string.Empty;
            Assert.True(jobs.DeleteJob(id, ref error), error);
        }

        [Fact]
        public void ReportServiceReadsAJobsReport()
        {
            string reports = Path.Combine(master.Folder, "JobReports");
            long id = AddJob(reports);
            // The report is read from a folder named after the job id inside the job's report
            // folder, and Report.xml there is returned as its text, unchanged.
            Directory.CreateDirectory(Path.Combine(reports, id.ToString()));
            File.WriteAllText(Path.Combine(reports, id.ToString(), "Report.xml"), "<Report job=\"" + id + "\" />");
            string message = string.Empty;
            Assert.Equal("<Report job=\"" + id + "\" />", master.Client<IReportServiceContract>("ReportService").GetReportXml(id.ToString(), ref message));
        }

        [Fact]
        public void ProfileServiceListsProfiles()
        {
            string name = NewTemplate("Wcf profiles");
            IProfileServiceContract profiles = master.Client<IProfileServiceContract>("ProfileService");
            // The template's first profile, named name 1, has profile type 1.
            Assert.Contains(profiles.GetProfiles(), p => p.Name == name + " 1" && p.ProfileTypeId == 1);
            Assert.Equal(name, profiles.GetTemplateByName(name).Name);
        }

        [Fact]
        public void ProfileServiceExportsATemplateAsZipAndImportsItOnlyUnderAFreeName()
        {
            string name = NewTemplate("Wcf zip");
            IProfileServiceContract profiles = master.Client<IProfileServiceContract>("ProfileService");
            ProfileTemplateContract template = profiles.GetTemplateByName(name);
            byte[] zip = profiles.GetTemplateZipBytes(name);
            string error = string.Empty;
            // The import is refused while a template of the same name exists, and the error
            // carries this exact text.
            Assert.False(profiles.ImportTemplateWithValidation(zip, "t.zip", ref error));
            Assert.Equal("A template named " + name + " exists already", error);

            Assert.True(profiles.DeleteTemplate(template.Id, ref error), error);
            // Once the template is deleted, the same zip imports again and creates a template of
            // that name under a new id.
            Assert.True(profiles.ImportTemplateWithValidation(zip, "t.zip", ref error), error);
            ProfileTemplateContract imported = profiles.GetTemplateByName(name);
            Assert.NotEqual(template.Id, imported.Id);
            // The template's hidden branches went with it; the import brings them back by name.
            ProfileContract qcTests = profiles.GetProfileById(imported.ProfileQcTestsId);
            Assert.Equal(name + " 1", qcTests.Name);
            Assert.Equal("<QCTests />", qcTests.Xml);
            Assert.Equal(name + " 5", profiles.GetProfileById(imported.ProfileFileReadId).Name);
        }

        [Fact]
        public void MultiLanguageUIServiceReadsTheUIStringsOfAModule()
        {
            string module = NewName("Module");
            using (var connection = TestDatabase.Open())
            {
                // The row is written straight into the table under a unique module name, so only
                // this row belongs to the module.
                TestDatabase.Scalar(connection, "INSERT INTO tbl_MultiLanguageUI (ModuleName, Name, Value) VALUES (@p0, 'lblTitle', 'Titel')", module);
            }
            List<MultiLanguageUIContract> items = master.Client<IMultiLanguageUIServiceContract>("MultiLanguageUIService").GetDataItems(module);
            // Assert.Single with a predicate also fails if the module returned more than one
            // lblTitle.
            Assert.Equal("Titel", Assert.Single(items, i => i.Name == "lblTitle").Value);
            using (var connection = TestDatabase.Open())
            {
                TestDatabase.Scalar(connection, "DELETE FROM tbl_MultiLanguageUI WHERE ModuleName = @p0", module);
            }
        }

        [Fact]
        public void CustomResourceServiceAddsACustomResource()
        {
            ICustomResourceServiceContract resources = master.Client<ICustomResourceServiceContract>("CustomResourceService");
            string name = NewName("logo");
            string message = string.Empty;
            // The message from the add is not checked. Success shows as the resource being listed
            // under its type, and the delete removes it again.
            resources.AddCustomResourceType("Logo", name, "/tmp/" + name + ".png", true, ref message);
            CustomResourceContract added = Assert.Single(resources.GetAllCustomReoucesByType("Logo"), r => r.Name == name);
            resources.DeleteCustomResourceType(added.Id, ref message);
        }

        [Fact]
        public void CommonServiceReadsTheUnitsLicence()
        {
            var vu = new LicenseVerificationUnit { HostIP = "127.0.0.1", PortNumber = unit.Port, ServiceName = "AuroraVerifier" };
            string message;
            // vu travels by ref, so the service's reply replaces it, and LicenseStatus is read
            // from the returned copy. The bool result is asserted with the message as its text.
            Assert.True(master.Client<ICommonServiceContract>("CommonService").GetVerificationUnitLicenceInfo(ref vu, out message), message);
            // The licensing stand-in never activates a unit.
            Assert.Equal("Not licensed", vu.LicenseStatus);
        }

        [Fact]
        public void CommonServiceLetsAUserAddAJobInMultiTenantModeOnlyWhileNoOtherUsersJobIsActive()
        {
            ICommonServiceContract common = master.Client<ICommonServiceContract>("CommonService");
            // An active job of user 1 now exists. While multi-tenant mode is off, user 999 may
            // still add a job; once the mode is on, that job blocks them.
            AddJob(null);
            try
            {
                Assert.True(common.CheckMutiTenantUserJobAdd(999));
                common.SetMultiTenantUsing(true);
                Assert.False(common.CheckMutiTenantUserJobAdd(999));
            }
            finally
            {
                // The mode is switched back even after a failure, so later tests find it off in
                // the running master.
                common.SetMultiTenantUsing(false);
            }
        }

        [Fact]
        public void VUServiceAnswersWhetherUnitsUseAFloatingLicence()
        {
            Assert.False(master.Client<IVUServiceContract>("VUService").IsFloatingLicenseInUse());
        }

        [Fact]
        public void ApiServicesGiveAJobsStatus()
        {
            long id = AddJob(null);
            IApiServiceContract api2009 = master.Client<IApiServiceContract>("ApiService");
            // Both API contracts return the job id as a string, and both describe a freshly added
            // job as Queued.
            Assert.Equal(id.ToString(), api2009.GetStatus(id).JobId);
            IApiServiceZalrotorContract api2015 = master.Client<IApiServiceZalrotorContract>("ApiServiceZalrotor");
            Assert.Equal(id.ToString(), api2015.GetStatus(id).JobId);
            Assert.Contains(api2015.GetJobsInQueue(), j => j.JobId == id.ToString());
            Assert.Equal("Job " + id + " is Queued", api2009.GetStatusDescription(id));
            Assert.Equal("Job " + id + " is Queued", api2015.GetStatusDescription(id));

            // Completed as the master stores a finished job.
            long completed = AddJob(null);
            string error = string.Empty;
            // Only JobId, JobStatusId and ProcessEnd are set, as the master stores a finished job.
            // The description then begins with is Completed. and goes on after the period, hence
            // StartsWith.
            var finished = new JobContract { JobId = completed, JobStatusId = (int)IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteNoErrorsOrWarnings, ProcessEnd = DateTime.Now };
            Assert.True(master.Client<IJobServiceContract>("JobService").UpdateJob(finished, ref error), error);
            Assert.StartsWith("Job " + completed + " is Completed.", api2009.GetStatusDescription(completed));
            Assert.StartsWith("Job " + completed + " is Completed.", api2015.GetStatusDescription(completed));
        }

        [Fact]
        public void ApiServiceAddsAJobAfterAClientReadItsWsdl()
        {
            using (var client = new WebClient())
            {
                // The WSDL is fetched first, which shows metadata is published and that the
                // service still takes operations afterwards.
                Assert.Contains("wsdl:definitions", client.DownloadString(master.Addresses["ApiService"] + "?wsdl"));
            }
            string template = NewTemplate("Wsdl tpl");
            string media = BusinessJobTests.MediaFile(NewName("wsdl").Replace(' ', '_') + ".wav");
            IApiServiceContract api = master.Client<IApiServiceContract>("ApiService");
            var job = api.AddJob("admin", "admin", media, template, "NULL", false, false, null);
            // The job id comes back as a string and is parsed, both for cleanup and for the status
            // lookup.
            jobs.Add(long.Parse(job.JobId));
            Assert.Equal(template, api.GetStatus(long.Parse(job.JobId)).TemplateName);
        }

        [Fact]
        public void ApiServicePostsAnXjcfOfASlashPathToTheXjcfFolder()
        {
            string media = BusinessJobTests.MediaFile(NewName("post").Replace(' ', '_') + ".wav");
            string folder = Path.Combine(master.Folder, "Containers", "xJCF");
            // An unknown template: the master's xJCF processor files it under Errors and adds no job.
            string answer = master.Client<IApiServiceContract>("ApiService").Make_xJCF("admin", "admin", media, NewName("No template"), "1", DateTime.Now);
            // The answer quotes the xJCF folder under the configured DefaultContainerPath. The
            // file there is named after the media file with .xjcf appended: post_ab12cd34.wav
            // gives post_ab12cd34.wav.xjcf.
            Assert.Contains(" is posted successfully to xjcf folder " + folder + " ", answer);
            Assert.True(File.Exists(Path.Combine(folder, Path.GetFileName(media) + ".xjcf")));
        }

        [Fact]
        public void ApiServiceKeepsTheServiceMapOfAMediaFile()
        {
            IApiServiceContract api = master.Client<IApiServiceContract>("ApiService");
            string media = BusinessJobTests.MediaFile(NewName("map").Replace(' ', '_') + ".wav");
            // The map is stored against an existing media file and read back unchanged.
            Assert.True(api.SetServiceMapData(media, "<ServiceMap pair=\"1-2\" />"));
            Assert.Equal("<ServiceMap pair=\"1-2\" />", api.GetServiceMapData(media));
            // A file that is not there keeps no map.
            Assert.False(api.SetServiceMapData(media + ".missing", "<ServiceMap />"));
            Assert.Equal(string.Empty, api.GetServiceMapData(media + ".missing"));
        }

        [Fact]
        public void ApiV2015AddsAJobWithATemplateMadeOfItsBranchXml()
        {
            string name = NewName("Api tpl");
            // The name is recorded before the call, so Dispose removes the template even if the
            // call fails.
            templates.Add(name);
            string media = BusinessJobTests.MediaFile(NewName("api").Replace(' ', '_') + ".wav");
            List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError> errors;
            // Four branch XMLs are passed. The QC tests one sets only TestPreRoll of setup 3009,
            // and the other three hold just a Default element. The new template is given the
            // unique name.
            var job = master.Client<IApiServiceZalrotorContract>("ApiServiceZalrotor").AddJobWithTemplateXML("admin", "admin", media, null, 9, false,
                "<Template><Test type=\"video\"><Setup id=\"3009\"><TestPreRoll>Yes</TestPreRoll></Setup></Test></Template>",
                "<Template><Default /></Template>", "<Template><Default /></Template>", "<Template><Default /></Template>", null, name, out errors);
            jobs.Add(long.Parse(job.JobId));
            // The out list comes back empty and not null, as Assert.Empty requires.
            Assert.Empty(errors);
            // The QC tests branch is kept for this template alone, its test settings not given
            // taken from the template's defaults.
            ProfileContract qcTests = ProfileLogic.Instance.GetProfileById(ProfileTemplateLogic.Instance.GetTemplateByName(name).ProfileQcTestsId);
            // A Visibility of false marks the QC tests branch as hidden.
            Assert.False(qcTests.Visibility);
            var setup = new XmlDocument();
            setup.LoadXml(qcTests.Xml);
            Assert.Equal("Yes", setup.SelectSingleNode("//Setup/TestPreRoll").InnerText);
            // TestBlackLevel was not given in the XML, yet it is present with UseDefault.
            Assert.Equal("UseDefault", setup.SelectSingleNode("//Setup/TestBlackLevel").InnerText);
        }

        [Fact]
        public void ApiServiceRefusesBadTemplateXmlWithItsErrors()
        {
            List<IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ValidationError> errors;
            Assert.False(master.Client<IApiServiceContract>("ApiService").ImportTemplate(
                "<Template name=\"bad\"><Test type=\"video\"><Setup id=\"abc\" /></Test></Template>", "admin", "admin", out errors));
            // Setup id abc is not a number, so the import returns false and reports WrongRange on
            // attribute id for test abc.
            Assert.Contains(errors, e => e.type == IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ErrorType.WrongRange && e.testId == "abc" && e.attributeName == "id");
        }

        [Fact]
        public void CeritalkAnswersTheSystemStatus()
        {
            // The operation uses message contracts: the request wraps a GetSystemStatus body, and
            // the response's GetSystemStatusResponse holds the status fields.
            GetSystemStatusResponse status = master.Client<ICeriTalkContract>("Ceritalk").GetSystemStatus(new GetSystemStatusRequest(new GetSystemStatus())).GetSystemStatusResponse;
            Assert.NotNull(status.totalJobsPending);
        }

        [Fact]
        public void CeritalkQualifiedCreatesAJobOfAMediaSet()
        {
            string template = NewTemplate("Ceri wcf");
            string set = NewName("set").Replace(' ', '-');
            string jobName = NewName("job").Replace(' ', '-');
            string media = BusinessJobTests.MediaFile(NewName("ceriwcf").Replace(' ', '_') + ".wav");
            ICeriTalkQualifiedContract ceritalk = master.Client<ICeriTalkQualifiedContract>("CeritalkQualified");
            ceritalk.CreateMediaSet(new CreateMediaSetRequest__Qualified(new CreateMediaSet_Qualified { mediaSetName = set, url = "file://" + media }));
            ceritalk.CreateJob(new CreateJobRequest_Qualified(new CreateJob_Qualified { jobName = jobName, mediaSetName = set, profileName = template }));
            // The Aurora job id behind the Ceritalk job name is recorded, so Dispose deletes the
            // job even if a later step fails.
            jobs.Add(CeriTalkLogic.Instance.GetAuroraJobIdByIxtavikJobName(jobName));
            // A job just created through Ceritalk reports the status waiting.
            Assert.Equal(jobStatusType.waiting, ceritalk.GetJobStatus(new GetJobStatusRequest_Qualified(new GetJobStatus_Qualified { jobName = jobName })).GetJobStatusResponse.status);
            ceritalk.ControlJob(new ControlJobRequest_Qualified(new ControlJob_Qualified { jobName = jobName, action = jobActionType.DELETE }));
            string message;
            // The media set is removed through the business class in this process, after the job
            // that used it was deleted.
            CeriTalkLogic.Instance.deleteMediaSetByName(set, out message);
        }

        /// <summary>
        /// Checks the fault (its detail element and reason) the Ceritalk service answers to an
        /// operation's request body: Mono's client reads every fault of an operation as its first
        /// fault contract, so the request goes as a message (its body as that client writes it)
        /// and the fault is read.
        /// </summary>
        private void AssertCeritalkFault(string operation, string body, string detail, string reason)
        {
            IChannelFactory<IRequestChannel> factory = new BasicHttpBinding().BuildChannelFactory<IRequestChannel>();
            factory.Open();
            IRequestChannel channel = factory.CreateChannel(new EndpointAddress(master.Addresses["Ceritalk"]));
            channel.Open();
            // A SOAP 1.1 message is built with its action formed from the contract's namespace and
            // the operation name, and its body read from the given XML.
            Message reply = channel.Request(Message.CreateMessage(MessageVersion.Soap11, "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl/ICeriTalkContract/" + operation,
                XmlReader.Create(new StringReader(body))));
            MessageFault fault = MessageFault.CreateFault(reply, int.MaxValue);
            // The local name of the first element inside the detail names the fault contract, for
            // example JobDoesntExistFault. Reason is compared as its full text.
            Assert.Equal(detail, fault.GetReaderAtDetailContents().LocalName);
            Assert.Equal(reason, fault.Reason.ToString());
        }

        [Fact]
        public void CeritalkRefusesAnUnknownJobWithItsFault()
        {
            AssertCeritalkFault("GetJobStatus", "<GetJobStatus><jobName>no-such-job</jobName></GetJobStatus>",
                "JobDoesntExistFault", "Aurora job related to job name no-such-job could not be found.");
        }

        /// <summary>
        /// A new media set of a new file with a job of a new template over it, at High priority.
        /// </summary>
        private void CeritalkJob(string prefix, out string set, out string jobName)
        {
            string template = NewTemplate(prefix);
            set = NewName("set").Replace(' ', '-');
            jobName = NewName("job").Replace(' ', '-');
            string media = BusinessJobTests.MediaFile(NewName("ceriwcf").Replace(' ', '_') + ".wav");
            ICeriTalkQualifiedContract ceritalk = master.Client<ICeriTalkQualifiedContract>("CeritalkQualified");
            ceritalk.CreateMediaSet(new CreateMediaSetRequest__Qualified(new CreateMediaSet_Qualified { mediaSetName = set, url = "file://" + media }));
            ceritalk.CreateJob(new CreateJobRequest_Qualified(new CreateJob_Qualified { jobName = jobName, mediaSetName = set, profileName = template, priority = priorityType.High }));
            // CeritalkJob adds the new job's id to jobs last, which the caller relies on.
            jobs.Add(CeriTalkLogic.Instance.GetAuroraJobIdByIxtavikJobName(jobName));
        }

        [Fact]
        public void CeritalkStopsResumesAndDeletesAJobAndRefusesAnUnknownOne()
        {
            string set, jobName;
            CeritalkJob("Ceri ctl", out set, out jobName);
            // CeritalkJob appended its job's id last, so Last is that job.
            long id = jobs.Last();
            ICeriTalkContract ceritalk = master.Client<ICeriTalkContract>("Ceritalk");
            try
            {
                // The services pass the action's upper-case name; a queued job is held, keeping
                // its place and its priority (High: 1).
                ceritalk.ControlJob(new ControlJobRequest(new ControlJob { jobName = jobName, action = jobActionType.STOP }));
                JobContract job = JobLogic.Instance.GetJobInfo(id);
                Assert.True(job.IsOnHold);
                Assert.Equal((int)IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.NextInQueue, job.JobStatusId);
                Assert.Equal(1, job.JobPriority);
                master.Client<ICeriTalkQualifiedContract>("CeritalkQualified").ControlJob(
                    new ControlJobRequest_Qualified(new ControlJob_Qualified { jobName = jobName, action = jobActionType.RESUME }));
                job = JobLogic.Instance.GetJobInfo(id);
                Assert.False(job.IsOnHold);
                Assert.Equal(1, job.JobPriority);

                ceritalk.ControlJob(new ControlJobRequest(new ControlJob { jobName = jobName, action = jobActionType.DELETE }));
                // After the delete, GetJobInfo returns null, and a second delete is answered with
                // JobDoesntExistFault.
                Assert.Null(JobLogic.Instance.GetJobInfo(id));
                AssertCeritalkFault("ControlJob", "<ControlJob><jobName>" + jobName + "</jobName><action>DELETE</action></ControlJob>",
                    "JobDoesntExistFault", "The job " + jobName + " does not exist.");
            }
            finally
            {
                string message;
                // The cleanup runs through the business class with id -1 and the job's name. Its
                // messages are ignored, so the media set removal still runs when the job is
                // already gone.
                CeriTalkLogic.Instance.ControlJob(-1, jobName, "delete", out message);
                CeriTalkLogic.Instance.deleteMediaSetByName(set, out message);
            }
        }

        [Fact]
        public void CeritalkDeletesAMediaSetOnlyWhenItExistsAndNoJobUsesIt()
        {
            string set, jobName;
            CeritalkJob("Ceri set", out set, out jobName);
            string body = "<ControlMediaSet><mediaSetName>{0}</mediaSetName><action>DELETE</action></ControlMediaSet>";
            try
            {
                // While a job uses the set, deleting it is refused with MediaSetIsInUseFault, and
                // the set stays listed.
                AssertCeritalkFault("ControlMediaSet", string.Format(body, set), "MediaSetIsInUseFault",
                    "The media set " + set + " is used by a job and cannot be deleted.");
                Assert.Contains(set, CeriTalkLogic.Instance.GetMediaSets().GetMediaSetsResponse1);
                AssertCeritalkFault("ControlMediaSet", string.Format(body, "no-such-set"), "MediaSetDoesntExistFault",
                    "The media set no-such-set does not exist.");

                // Deleting the job first frees the set, and then the delete through the qualified
                // contract removes it.
                master.Client<ICeriTalkContract>("Ceritalk").ControlJob(new ControlJobRequest(new ControlJob { jobName = jobName, action = jobActionType.DELETE }));
                master.Client<ICeriTalkQualifiedContract>("CeritalkQualified").ControlMediaSet(
                    new ControlMediaSetRequest_Qualified(new ControlMediaSet_Qualified { mediaSetName = set, action = mediaSetActionType.DELETE }));
                Assert.DoesNotContain(set, CeriTalkLogic.Instance.GetMediaSets().GetMediaSetsResponse1);
            }
            finally
            {
                string message;
                CeriTalkLogic.Instance.ControlJob(-1, jobName, "delete", out message);
                CeriTalkLogic.Instance.deleteMediaSetByName(set, out message);
            }
        }

        [Fact]
        public void NewTemplateDataSavesExportsAndDeletesALegacyTemplate()
        {
            INewTemplateDataContract templates = master.Client<INewTemplateDataContract>("NewTemplateData");
            string name = NewName("Legacy");
            string xml = "<Template name=\"" + name + "\"><Test type=\"video\"><Setup id=\"3009\" /></Test></Template>";
            // The call returns the new template id, which is positive once the template is saved.
            Assert.True(templates.SaveXmlTemplateGetNewTID(name, 1, DateTime.Now, string.Empty, string.Empty, xml, 1) > 0);
            Assert.Equal(xml, templates.ExportTemplateByName(name));
            templates.DeleteTemplateByName(name);
            // After the delete, the export gives an empty string instead of failing.
            Assert.Equal(string.Empty, templates.ExportTemplateByName(name));
        }

        [Fact]
        public void NewTemplateDataListsTheQcTestCategoriesAndRefusesBadTemplateXml()
        {
            INewTemplateDataContract templates = master.Client<INewTemplateDataContract>("NewTemplateData");
            // The categories are the rows of the first table in the returned DataSet.
            Assert.NotEmpty(templates.GetItemCategories().Tables[0].Rows);
            List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError> errors;
            Assert.False(templates.ImportTemplate("<Template name=\"bad\"><Test type=\"video\"><Setup id=\"abc\" /></Test></Template>", 1, out errors));
            // The internal contract reports the same non-numeric setup id as XMLError, where
            // ApiService reported WrongRange.
            Assert.Contains(errors, e => e.type == IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.XMLError && e.testId == "abc" && e.attributeName == "id");
        }
    }
}
