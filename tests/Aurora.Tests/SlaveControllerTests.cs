/*
 * Drives a real SlaveController unit over .NET Remoting, from the master's side. VerifierFixture
 * copies the built service into a temporary folder and points its config at a free loopback port
 * and a work folder. It starts the service under mono-service and waits until the port accepts
 * connections; xUnit shares that one process across the tests of SlaveControllerTests and disposes
 * of it afterwards. The static constructor registers the callback channel before any proxy is
 * made. Each test then connects through the raw IVerifier proxy (Connect) or through the master's
 * SlaveEntity (ConnectEntity), as MasterMac, because the unit keeps the first master that claims
 * it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Business;
using IXMEBEX.Aurora.MasterController.Business.Entity;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.SlaveController.Interfaces.Entity;
using IXMEBEX.Licence;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// A verification unit (SlaveController's exe under mono-service, in a folder of its own with its own
    /// port and working directory) as the master reaches it. Each call is made the way the
    /// master's SlaveEntity, SlaveConnection and JobQueueProcess make it (connecting and the
    /// processors through MasterController.Business's SlaveEntity itself).
    /// </summary>
    public sealed class VerifierFixture : IDisposable
    {
        /// <summary>
        /// Unique per fixture, so binaries, config, lock file, work folder and media of one run
        /// share nothing with another; Dispose deletes it recursively.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "aurora-verifier-" + Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly Process service;

        public VerifierFixture()
        {
            string root = Path.GetDirectoryName(typeof(VerifierFixture).Assembly.Location);
            // Walks up from the test assembly's folder until one holds Aurora.sln; if none does,
            // GetDirectoryName finally returns null and Path.Combine throws.
            while (!File.Exists(Path.Combine(root, "Aurora.sln")))
            {
                root = Path.GetDirectoryName(root);
            }
            // The service's Debug net48 build output, which must exist before the tests run.
            string built = Path.Combine(root, "IXMEBEX.Aurora.SlaveController", "bin", "Debug", "net48");
            string bin = Path.Combine(Folder, "bin");
            Directory.CreateDirectory(bin);
            foreach (string file in Directory.GetFiles(built, "*", SearchOption.AllDirectories))
            {
                // Recreates each subfolder of the build output under bin: Substring keeps the
                // leading separator, so built/x86/a.dll becomes bin/x86/a.dll.
                Directory.CreateDirectory(Path.GetDirectoryName(bin + file.Substring(built.Length)));
                File.Copy(file, bin + file.Substring(built.Length));
            }

            // Binding to port 0 lets the OS pick a free loopback port; the listener is stopped at
            // once so the service can bind that number itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            string config = Path.Combine(bin, "IXMEBEX.Aurora.SlaveController.exe.config");
            var doc = new XmlDocument();
            doc.Load(config);
            // Overwrites the value attributes of the appSettings entries keyed Port and
            // WorkingDirectory; SelectSingleNode returns null and these lines throw if either
            // entry is absent.
            doc.SelectSingleNode("//add[@key='Port']/@value").Value = Port.ToString();
            doc.SelectSingleNode("//add[@key='WorkingDirectory']/@value").Value = Path.Combine(Folder, "work");
            doc.Save(config);

            // --no-daemon keeps mono-service in the foreground, so the started Process is the
            // service itself and Dispose can signal it; the lock file and working directory live
            // inside Folder.
            var start = new ProcessStartInfo("mono-service", "--no-daemon -l:\"" + Path.Combine(Folder, "verifier.lock") + "\" -d:\"" + Folder + "\" \"" + Path.Combine(bin, "IXMEBEX.Aurora.SlaveController.exe") + "\"")
            {
                UseShellExecute = false
            };
            // MONO_IOMAP=all makes Mono map paths case-insensitively and accept backslashes; the
            // metadata variable points EC2 metadata lookups at a loopback address.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["AWS_EC2_METADATA_SERVICE_ENDPOINT"] = "http://127.0.0.1:9/";
            service = Process.Start(start);

            Stopwatch waited = Stopwatch.StartNew();
            while (!Listening())
            {
                // Polls every 100 ms and fails after 10 s, or as soon as the service process has
                // exited instead of waiting out the timeout.
                Assert.True(waited.ElapsedMilliseconds < 10000 && !service.HasExited, "the verifier did not start listening");
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// True once a TCP connection to Port succeeds; the client is closed right away, so the
        /// probe holds no connection.
        /// </summary>
        private bool Listening()
        {
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, Port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            // As mono-service is stopped: the service stops the engines still running.
            Process.Start("kill", "-TERM " + service.Id).WaitForExit();
            // Waits up to 5 s for the SIGTERM to take effect, then forces the process down; the
            // folder is deleted only after that.
            if (!service.WaitForExit(5000))
            {
                service.Kill();
            }
            Directory.Delete(Folder, true);
        }
    }

    public class SlaveControllerTests : IClassFixture<VerifierFixture>
    {
        /// <summary>
        /// The MAC the tests claim the shared unit with; the unit keeps the first master's MAC for
        /// the fixture's lifetime, so changing it in one test would get the others refused.
        /// </summary>
        private const string MasterMac = "MASTER-A";
        private readonly VerifierFixture unit;

        /// <summary>
        /// Runs once per AppDomain before any test creates a proxy; registering a second channel
        /// under the same name throws, which a static constructor avoids.
        /// </summary>
        static SlaveControllerTests()
        {
            // SlaveEntity.TryConnect: one TcpChannel with a full type filter, for the callbacks
            // (JobsInProcess, ProcessorEntity and EventWrapper are MarshalByRef objects).
            var serverProvider = new BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            IDictionary dic = new Hashtable();
            // Port 0 lets the OS choose the port the unit calls back on.
            dic["port"] = "0";
            // A name of its own: an earlier Activator.GetObject may have registered Mono's default
            // client channel under "tcp".
            dic["name"] = "master";
            dic["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            // Remoting timeout in milliseconds, so a hung call fails after 10 s.
            dic["timeout"] = "10000";
            ChannelServices.RegisterChannel(new TcpChannel(dic, null, serverProvider), false);
        }

        public SlaveControllerTests(VerifierFixture unit)
        {
            this.unit = unit;
        }

        private string Url
        {
            get { return string.Format("{0}://{1}:{2}/{3}", "tcp", "127.0.0.1", unit.Port, "AuroraVerifier"); }
        }

        /// <summary>
        /// SlaveEntity.TryConnect as the master with the given MAC: null when the unit belongs to
        /// another master.
        /// </summary>
        private IVerifier Connect(string masterMac)
        {
            // GetObject only builds a transparent proxy, so the first member access below is the
            // first network call and throws if the unit is unreachable. An empty MasterMacAddress
            // means unclaimed and this master claims it; a different MAC returns null; the same
            // MAC falls through.
            IVerifier slave = Activator.GetObject(typeof(IVerifier), Url) as IVerifier;
            if (string.IsNullOrEmpty(slave.MasterMacAddress))
            {
                slave.MasterIpAddress = "127.0.0.1";
                slave.MasterFullyQualifiedHostName = "master.test";
                slave.MasterMacAddress = masterMac;
            }
            else if (slave.MasterMacAddress != masterMac)
            {
                return null;
            }
            // The rest of the session setup runs on every connect by the owning master: no licence
            // config, the master version, its own URL as SlaveIP and the CIFS credentials.
            slave.SetLicenseConfig(false, string.Empty, string.Empty);
            slave.MasterVersion = "1.0.0.0";
            slave.SlaveIP = Url;
            slave.SetSlaveCifsConnection(@"server\share", "user", "password");
            return slave;
        }

        /// <summary>
        /// JobQueueProcess past its licence gate (which stays closed on this unlicensed unit): a
        /// free processor, the parameters it passes and StartVU, then the processors marked busy.
        /// </summary>
        private string StartJob(IVerifier slave, string jobId, string mediaPath, bool growingFile)
        {
            List<IProcessorEntity> processors = slave.GetAvailableProcessors();
            // Reverse().First takes the last free processor in the list, and First throws if every
            // processor is busy.
            IProcessorEntity free = processors.AsEnumerable().Reverse().First(p => !p.IsBusy);

            var paramList = new Dictionary<string, string>();
            paramList.Add("FilePath", mediaPath);
            paramList.Add("ReportPath", Path.Combine(unit.Folder, "reports") + @"\" + jobId);
            paramList.Add("JobID", jobId);
            paramList.Add("TemplateXML", "<Template name=\"Broadcast HD\"><Default/></Template>");
            paramList.Add("ProcessorID", free.ProcessorId);
            paramList.Add("SlaveID", "1");
            paramList.Add("UserName", "admin");
            paramList.Add("IsGenerateTemplateEnabled", "False");
            paramList.Add("IsMultiCoreEnabled", "False");
            paramList.Add("Priority", "Medium");
            paramList.Add("QCTestsXML", "<Template name=\"Broadcast HD\"/>");
            // The growing-file flag goes as 1 or 0, with a stabilization interval of 60 or 10.
            paramList.Add("GrowingFileEnabled", growingFile ? "1" : "0");
            paramList.Add("GrowingFileStabilizationInterval", growingFile ? "60" : "10");
            paramList.Add("SignatureVersion", "4");
            paramList.Add("SessionTokens", "SESSION_TOKEN_NULL");
            // StartVU must accept the job; the chosen processor is then marked busy, which the job
            // test expects GetAvailableProcessors to report.
            Assert.True(slave.StartVU(paramList));
            free.IsBusy = true;
            return free.ProcessorId;
        }

        /// <summary>
        /// HandleJobStatus: the job's "Status=" entry parsed the master's way, polled until it
        /// reaches the given state (at most 10 s).
        /// </summary>
        private static JobStatus WaitForStatus(IVerifier slave, string jobId, Func<JobStatus, bool> reached)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (true)
            {
                string[] data = slave.ReadJobStatusFromRegistry(jobId);
                // Entries are key=value strings, and the first with key Status is parsed by enum
                // name, so an unknown name throws. E.g. {"FileSize=4096",
                // "Status=CompleteNoErrorsOrWarnings"} gives CompleteNoErrorsOrWarnings; a null
                // array or no Status entry counts as None.
                string entry = data == null ? null : data.FirstOrDefault(s => s.Split('=')[0] == "Status");
                JobStatus status = entry == null ? JobStatus.None : (JobStatus)Enum.Parse(typeof(JobStatus), entry.Split('=')[1]);
                // After 10 s the last status read is returned even if not reached, so the caller's
                // assertion shows where the job stopped.
                if (reached(status) || waited.ElapsedMilliseconds > 10000)
                {
                    return status;
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// CommonUtility.copyReportFilesFromSlave: the report folder pulled one file at a time.
        /// </summary>
        private static Dictionary<string, byte[]> CopyReportFiles(IVerifier slave, string slaveFolder)
        {
            var files = new Dictionary<string, byte[]>();
            // Each remote path is keyed by what follows slaveFolder and its separator:
            // .../Jobs/101/Report.xml under .../Jobs/101 becomes Report.xml. Dictionary.Add throws
            // on a duplicate key.
            foreach (string file in slave.GetReportFolderFileList(slaveFolder))
            {
                byte[] content;
                slave.GetReportFolderFileContent(file, out content);
                // The pulled bytes must match the length the unit reports for the same file.
                Assert.Equal(slave.GetReportFolderFileContentLength(file), content.LongLength);
                files.Add(file.Substring(slaveFolder.Length + 1), content);
            }
            return files;
        }

        private static XmlDocument Xml(byte[] content)
        {
            var doc = new XmlDocument();
            using (var stream = new MemoryStream(content))
            {
                doc.Load(stream);
            }
            return doc;
        }

        private string Media(string name, int size)
        {
            string path = Path.Combine(unit.Folder, name);
            // Zero-filled media of exactly size bytes, so the report's FileSize is known in
            // advance.
            File.WriteAllBytes(path, new byte[size]);
            return path;
        }

        /// <summary>
        /// MasterController.Business's SlaveEntity for the unit, as SlaveConnection keeps it, after a TryConnect as the
        /// master with the given MAC.
        /// </summary>
        private SlaveEntity ConnectEntity(string masterMac)
        {
            // These static fields are process-wide and must be set before TryConnect. The entity
            // is expected to present this MAC, and a call with another MAC changes them for the
            // tests that follow.
            IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.masterMacAddress = masterMac;
            IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.masterIpAddress = "127.0.0.1";
            IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.masterFullyQualifiedHostName = "master.test";
            // Same host, port, service name and protocol as Url, so the entity reaches the
            // fixture's unit.
            var slave = new SlaveEntity { Id = 1, HostName = "127.0.0.1", PortNumber = unit.Port, ServiceName = "AuroraVerifier", ProtocolName = "tcp", IsActive = true };
            slave.TryConnect();
            return slave;
        }

        [Fact]
        public void TheUnitAcceptsOnlyTheMasterThatConnectedFirst()
        {
            // The first connect claims or re-confirms the unit as MasterMac. The second, as
            // MASTER-B, must come back Unavailable while the unit still records MasterMac.
            SlaveEntity slave = ConnectEntity(MasterMac);

            Assert.Equal(ConnectionStatus.Connected, slave.Status);
            Assert.Equal(ConnectionStatus.Unavailable, ConnectEntity("MASTER-B").Status);
            Assert.Equal(MasterMac, slave.RemoteSlaveObject.MasterMacAddress);
            Assert.Equal("127.0.0.1", slave.RemoteSlaveObject.MasterIpAddress);
            Assert.Equal("master.test", slave.RemoteSlaveObject.MasterFullyQualifiedHostName);
            Assert.Equal(Url, slave.RemoteSlaveObject.SlaveIP);
            Assert.Equal("Aurora Verifier", slave.GetSlaveServiceName());
        }

        [Fact]
        public void TheUnitReportsItsProcessors()
        {
            SlaveEntity slave = ConnectEntity(MasterMac);

            // The unit runs on this machine, so it reports one processor per logical CPU. None is
            // in use, ids are distinct, and each load parses as an integer from 0 to 100.
            Assert.Equal(Environment.ProcessorCount, slave.GetProcessorCount());
            Assert.Equal(0, slave.GetProcessorsInUseCount());
            Assert.Equal(slave.Procesors.Count, slave.Procesors.Select(p => p.ProcessorId).Distinct().Count());
            Assert.All(slave.Procesors, p => Assert.InRange(int.Parse(p.LoadPercentage), 0, 100));
            // Without a valid licence the unit allows no VU, so the queue's gate stays closed.
            Assert.Equal(0, slave.RemoteSlaveObject.MaxAllowedProcessor);
        }

        [Fact]
        public void AJobRunsToCompletionAndItsConsolidatedReportComesBack()
        {
            IVerifier slave = Connect(MasterMac);
            string media = Media("clip.mxf", 4096);
            string processor = StartJob(slave, "101", media, false);

            // Right after StartVU the job is listed, counts as one used processor, and its
            // processor reads busy.
            Assert.True(slave.RunningJobList.ContainsKey("101"));
            Assert.Equal(1, slave.UsedProcessors);
            Assert.True(slave.GetAvailableProcessors().Single(p => p.ProcessorId == processor).IsBusy);
            // The status must leave None and CurrentlyInProcess within 10 s and land on
            // CompleteNoErrorsOrWarnings.
            Assert.Equal(JobStatus.CompleteNoErrorsOrWarnings, WaitForStatus(slave, "101", s => s != JobStatus.None && s != JobStatus.CurrentlyInProcess));
            // HandleJobStatus reads the engine's process through the job it lists
            Assert.True(slave.RunningJobList["101"]._currentProcess.WaitForExit(5000));

            // SlaveEntity.HandleJobStatus and SaveCompleteReport
            string reportFolderPath = Path.Combine(slave.GetWorkingDirectory() + string.Format("/{0}/", "Jobs"), "101");
            bool reportXmlInValid = false;
            // The report folder is the working directory plus /Jobs/101; Path.Combine appends
            // after the trailing slash, so /w gives /w/Jobs/101. The save must succeed without
            // flagging the report XML as invalid.
            Assert.True(slave.SaveCompleteReport(reportFolderPath, Path.Combine(unit.Folder, "reports", "101"), ref reportXmlInValid));
            Assert.False(reportXmlInValid);
            Dictionary<string, byte[]> files = CopyReportFiles(slave, reportFolderPath);
            // FileSize 4096 comes from the Media size and Filepath from the path passed to
            // StartVU.
            XmlElement jobInfo = (XmlElement)Xml(files["Report.xml"]).SelectSingleNode("/AuroraReport/JobInfo");
            Assert.Equal("101", jobInfo.GetAttribute("JobId"));
            Assert.Equal(media, jobInfo.GetAttribute("Filepath"));
            Assert.Equal("4096", jobInfo.GetAttribute("FileSize"));
            Assert.Equal("Broadcast HD", jobInfo.GetAttribute("TemplateName"));
            Assert.Equal("Completed", jobInfo.GetAttribute("Status"));
            Assert.Equal("0", Xml(files["Report.xml"]).SelectSingleNode("/AuroraReport/SummaryReport/Errors/@UniqueCount").Value);
            // The status text carries the file size as well.
            Assert.Contains("FileSize=4096", slave.GetJobStatus("101"));

            // SetProcessorStatus, then the report folder and the entries removed
            slave.RemoveJob("101", false);
            Assert.True(slave.DeleteReportFolder(reportFolderPath));
            Assert.True(slave.DeleteFromRegistry("101"));
            // Afterwards job 101 is unlisted, its processor is free, its status reads null and its
            // folder lists no files.
            Assert.False(slave.RunningJobList.ContainsKey("101"));
            Assert.False(slave.GetAvailableProcessors().Single(p => p.ProcessorId == processor).IsBusy);
            Assert.Null(slave.ReadJobStatusFromRegistry("101"));
            Assert.Empty(slave.GetReportFolderFileList(reportFolderPath));
        }

        [Fact]
        public void LicenceActivationThroughTheUnitIsRefused()
        {
            // SlaveConnection's entry for a unit set to activate online with its licence key:
            // TryConnect hands the key to the unit, which refuses it.
            IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.masterMacAddress = MasterMac;
            var slave = new SlaveEntity { Id = 1, HostName = "127.0.0.1", PortNumber = unit.Port, ServiceName = "AuroraVerifier", ProtocolName = "tcp", IsActive = true };
            slave.LicenseKey = "ABCD-EFGH-JKLM-NPQR-STUV-WXYZ-2345";
            slave.OnlineActivation = true;
            // TryConnect must still connect, while the refused key leaves the unit not activated
            // with 0 allowed VUs, so MaxAllowedProcessor stays 0.
            slave.TryConnect();
            string key;

            Assert.Equal(ConnectionStatus.Connected, slave.Status);
            Assert.Equal(LicenceActivationType.LIC_NOT_ACTIVATED, slave.RemoteSlaveObject.GetLastActivationInfo(out key));
            Assert.Equal(0, slave.RemoteSlaveObject.GetLicenceAllowedVUCnt());
            Assert.Equal(0, slave.RemoteSlaveObject.MaxAllowedProcessor);
        }

        [Fact]
        public void AnUnknownJobHasNoStatusAndNoReport()
        {
            IVerifier slave = Connect(MasterMac);
            // isExist starts true, so asserting false proves GetXMLReport cleared it.
            bool isExist = true;
            string report = null;

            Assert.Null(slave.ReadJobStatusFromRegistry("999"));
            slave.GetXMLReport("999", ref isExist, ref report);
            Assert.False(isExist);
            // An incomplete report for a job the unit never ran must fail.
            Assert.False(slave.SaveInCompleteReport("999", Path.Combine(unit.Folder, "reports", "999"), "Aborted, User"));
        }

        [Fact]
        public void FilesOutsideTheJobsFolderAreNotServed()
        {
            IVerifier slave = Connect(MasterMac);
            byte[] content;
            bool isExist = true;

            // The fixture folder lies outside the unit's Jobs folder, so the listing comes back
            // empty. The service's own config reads as no bytes, and the relative ../.. path
            // yields an empty image with isExist cleared.
            Assert.Empty(slave.GetReportFolderFileList(unit.Folder));
            slave.GetReportFolderFileContent(Path.Combine(unit.Folder, "bin", "IXMEBEX.Aurora.SlaveController.exe.config"), out content);
            Assert.Empty(content);
            Assert.Empty(slave.GetErrorImage("../..", "verifier.lock", ref isExist));
            Assert.False(isExist);
        }
    }
}
