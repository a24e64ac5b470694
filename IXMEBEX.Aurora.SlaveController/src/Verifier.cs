/*
 * Runs verification jobs on this machine and answers the master's status, report and licence
 * questions. StartVU writes a job's parameters into its folder under the Jobs folder and writes
 * its media path and in-process status through the provider. It then starts the engine with the
 * folder and the job's status file, puts the job on runningJobList and marks its processors busy.
 * When the engine exits, Complete is raised only while the job is still listed; RemoveJob kills a
 * running engine and takes the job off. The lock on runningJobList also guards the PVQ and TekMOS
 * sets, the busy marks and usedProcessors. Licence calls go to LicenseFactory.Instance.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Xml;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.SlaveController.Interfaces.Entity;
using IXMEBEX.Aurora.SlaveController.Reports;
using IXMEBEX.Aurora.SlaveController.Reports.Properties;
using IXMEBEX.Licence;

namespace IXMEBEX.Aurora.SlaveController
{
    /// <summary>
    /// The verification unit the master, the tray, the web layer and VULicenseInfo reach through remoting.
    /// It serves one master, starts the verification engine for each job with the job's
    /// parameters, keeps job status through the report Provider, and answers licence questions
    /// from the licence of this machine.
    /// </summary>
    public class Verifier : MarshalByRefObject, IVerifier
    {
        /// <summary>
        /// The file in a job's folder that holds the parameters StartVU was given, read by the engine.
        /// </summary>
        public const string ParametersFile = "JobParameters.xml";

        /// <summary>
        /// Built on the Jobs folder in the constructor; job status entries and report calls go
        /// through it.
        /// </summary>
        private readonly Provider provider;
        /// <summary>
        /// Jobs whose engine was started and that RemoveJob has not yet taken off, keyed by job id.
        /// Its lock also guards pvqJobs, tekMosJobs, the processors' busy marks and usedProcessors.
        /// </summary>
        private readonly Dictionary<string, JobsInProcess> runningJobList = new Dictionary<string, JobsInProcess>();
        /// <summary>
        /// One entity per logical processor, with ids "0" up to ProcessorCount - 1. It is built
        /// once, so the IsBusy marks set by SetBusy persist between calls.
        /// </summary>
        private readonly List<IProcessorEntity> processors = new List<IProcessorEntity>();
        /// <summary>
        /// Holds a counter for each processor whose counter could be created, in processor order.
        /// GetAvailableProcessors reads them.
        /// </summary>
        private readonly List<PerformanceCounter> loadCounters = new List<PerformanceCounter>();
        /// <summary>
        /// Ids of the listed jobs started with PVQEnabled=PVQOn; their count is the number of PVQ
        /// licences in use.
        /// </summary>
        private readonly HashSet<string> pvqJobs = new HashSet<string>();
        /// <summary>
        /// Ids of the listed jobs started with TekMOSEnabled=TekMOSOn; their count is the number of
        /// TekMOS licences in use.
        /// </summary>
        private readonly HashSet<string> tekMosJobs = new HashSet<string>();
        /// <summary>
        /// Username and password per share path; a later call for the same path replaces the
        /// earlier pair.
        /// </summary>
        private readonly Dictionary<string, string[]> cifsCredentials = new Dictionary<string, string[]>();
        private List<string> cifsPaths = new List<string>();
        private int usedProcessors;
        /// <summary>
        /// Starts at 1, and SetCustomCoreUtilizationCount never sets it lower, so the division in
        /// MaxAllowedProcessor cannot be by zero.
        /// </summary>
        private int coreUtilizationCount = 1;
        private int multiCoreEnabledStatus;
        private bool advancedAudioReportEnabled;
        private bool generateAudioFingerprintEnabled;
        private bool calcTimecodeBasedOnFrameNum;
        private bool onlineActivationEnabled;

        public event OnStop Stop;
        public event OnComplete Complete;
        public event OnReportsFound ReportsFound;

        /// <summary>
        /// Lists the processors of this machine and starts the node-locked licence engine; the
        /// master may switch it to a floating licence with SetLicenseConfig.
        /// </summary>
        public Verifier()
        {
            provider = new Provider(JobsFolder);
            for (int i = 0; i < Environment.ProcessorCount; i++)
            {
                processors.Add(new ProcessorEntity { ProcessorId = i.ToString(), DeviceId = "CPU" + i, Name = "CPU" + i, Status = "OK", LoadPercentage = "0" });
                try
                {
                    PerformanceCounter counter = new PerformanceCounter("Processor", "% Processor Time", i.ToString());
                    // The first NextValue of a rate counter returns 0, so this first sample makes
                    // the next read in GetAvailableProcessors give a real load.
                    counter.NextValue();
                    loadCounters.Add(counter);
                }
                catch (Exception ex)
                {
                    // The processor stays on the list, but with no counter its load stays "0".
                    EventLogger.WriteToEventLog("Processor load is not available: " + ex.Message, Resource.EventSource, EventLogEntryType.Warning, Resource.EventViewerFolder);
                }
            }
            // Not a floating licence and no server address, so the licence of this machine is
            // used.
            LicenseFactory.Instance.InitLicenceEngine(false, string.Empty, string.Empty);
        }

        /// <summary>
        /// The unit lives as long as the service does.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // A null lease means the remoting object is never collected for lifetime expiry.
            return null;
        }

        private static string JobsFolder
        {
            // For example, WorkingDirectory "/w" gives "/w/Jobs", and JobFolder("42") gives
            // "/w/Jobs/42".
            get { return Path.Combine(ConfigurationManager.AppSettings["WorkingDirectory"], "Jobs"); }
        }

        private static string JobFolder(string jobId)
        {
            return Path.Combine(JobsFolder, jobId);
        }

        private static string EnginePath
        {
            // The engine file named by the VerificationEngine setting, resolved in the folder of
            // this assembly.
            get { return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), ConfigurationManager.AppSettings["VerificationEngine"]); }
        }

        #region Master

        public string MasterIpAddress { get; set; }

        public string MasterFullyQualifiedHostName { get; set; }

        public string MasterMacAddress { get; set; }

        public string MasterVersion { get; set; }

        public string SlaveIP { get; set; }

        public void AttachEvent(Events EventName, EventWrapper ew)
        {
            // Event values other than these three attach nothing.
            switch (EventName)
            {
                case Events.Stop:
                    Stop += ew.StopEventHandler;
                    break;
                case Events.JobCompleted:
                    Complete += ew.CompleteEventHandler;
                    break;
                case Events.ReportsFound:
                    ReportsFound += ew.ReportsFoundEventHandler;
                    break;
            }
        }

        public string GetSlaveServiceName()
        {
            return Resource.ServiceName;
        }

        public string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public SlaveAssemblyInfo GetSlaveAssemblyInfo()
        {
            return new SlaveAssemblyInfo
            {
                Host = Dns.GetHostName(),
                SlaveVersion = GetVersion(),
                VUVersion = AssemblyName.GetAssemblyName(EnginePath).Version.ToString()
            };
        }

        public string GetWorkingDirectory()
        {
            return ConfigurationManager.AppSettings["WorkingDirectory"];
        }

        /// <summary>
        /// Keeps the credentials of a CIFS share and logs on to it.
        /// </summary>
        public bool SetSlaveCifsConnection(string path, string username, string password)
        {
            lock (cifsCredentials)
            {
                // The pair is stored before the logon, so it is kept even if Access throws.
                cifsCredentials[path] = new string[] { username, password };
            }
            CifsNetworkShareAccesser.Access(path, username, password);
            return true;
        }

        public void SetCifsPath(List<string> pathList)
        {
            // Copied so that later changes to the caller's list do not reach this one.
            cifsPaths = new List<string>(pathList);
        }

        public void SetAdvancedAudioReportEnabled(bool genAdvancedRep)
        {
            advancedAudioReportEnabled = genAdvancedRep;
        }

        public void SetGenerateAudioFingerprintEnabked(bool genFingerprint)
        {
            generateAudioFingerprintEnabled = genFingerprint;
        }

        public void SetCalcTimecodeBasedOnFrameNum(bool enabled)
        {
            calcTimecodeBasedOnFrameNum = enabled;
        }

        public bool SetMultiCoreEnabledStatus(int value)
        {
            multiCoreEnabledStatus = value;
            return true;
        }

        /// <summary>
        /// Sets how many cores one engine uses, which divides the processors into VUs.
        /// </summary>
        public bool SetCustomCoreUtilizationCount(int count)
        {
            // A count of 0 or less becomes 1.
            coreUtilizationCount = Math.Max(1, count);
            return true;
        }

        public Dictionary<string, string> GetTestNames()
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// Counts the NVIDIA devices of this machine (/dev/nvidia0, /dev/nvidia1, ...).
        /// </summary>
        public int GetCUDADeviceCnt()
        {
            // "/dev/nvidia0" and "/dev/nvidia1" count, but "/dev/nvidiactl" does not, because the
            // last character is not a digit. Without /dev the result is 0.
            return Directory.Exists("/dev") ? Directory.GetFiles("/dev", "nvidia*").Count(f => char.IsDigit(f[f.Length - 1])) : 0;
        }

        public void LargeFileCopy(string sourceFilePath, string destinationFilePath, bool isLogErrorMsg)
        {
            try
            {
                // Overwrites an existing destination. Failures are swallowed and are logged only
                // when isLogErrorMsg is set.
                File.Copy(sourceFilePath, destinationFilePath, true);
            }
            catch (Exception ex)
            {
                if (isLogErrorMsg)
                {
                    EventLogger.WriteToEventLog("LargeFileCopy " + sourceFilePath + " failed: " + ex.Message, Resource.EventSource, EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }
        }

        #endregion

        #region Processors and jobs

        /// <summary>
        /// The processors of this machine, the same objects on every call, so the busy marks the
        /// master sets stay.
        /// </summary>
        public List<IProcessorEntity> GetAvailableProcessors()
        {
            // Only processors with a counter get a fresh load; the others keep their last string.
            for (int i = 0; i < loadCounters.Count; i++)
            {
                // Mono's counter can dip just below 0 or above 100 between two samples
                processors[i].LoadPercentage = Math.Min(100, Math.Max(0, (int)loadCounters[i].NextValue())).ToString();
            }
            return processors;
        }

        /// <summary>
        /// The VUs this machine can run: none without a valid licence; else its processors divided
        /// by the cores one engine uses, and no more than the licence's VU count where the licence
        /// names one.
        /// </summary>
        public int MaxAllowedProcessor
        {
            get
            {
                string message;
                // Without a valid licence no VU may run.
                if (!LicenseFactory.Instance.IsValidLicence(out message))
                {
                    return 0;
                }
                // 16 processors and 4 cores per engine give 4. With 2 processors and 4 cores the
                // quotient 0 is raised to 1.
                int count = Math.Max(1, Environment.ProcessorCount / coreUtilizationCount);
                int licensed = LicenseFactory.Instance.GetVUCount(out message);
                // With count 4, a licensed value of 3 gives 3, while 0 or 8 gives 4.
                return (licensed > 0 && licensed < count) ? licensed : count;
            }
        }

        public int UsedProcessors
        {
            get { return usedProcessors; }
            // StartVU and RemoveJob overwrite whatever is set here with the number of listed jobs.
            set { usedProcessors = value; }
        }

        public Dictionary<string, JobsInProcess> RunningJobList
        {
            get
            {
                lock (runningJobList)
                {
                    // A copy taken under the lock, so callers can enumerate it while jobs start
                    // and stop.
                    return new Dictionary<string, JobsInProcess>(runningJobList);
                }
            }
        }

        /// <summary>
        /// Writes the job's parameters into its folder, records its media path and its status as
        /// in process, and starts the engine on it.
        /// </summary>
        public bool StartVU(IDictionary<string, string> vuParameters)
        {
            // Read before the try, so a missing JobID throws to the caller instead of returning
            // false.
            string jobId = vuParameters["JobID"];
            try
            {
                string jobFolder = JobFolder(jobId);
                Directory.CreateDirectory(jobFolder);
                XmlDocument parameters = new XmlDocument();
                XmlElement root = parameters.CreateElement("JobParameters");
                parameters.AppendChild(root);
                // Each pair becomes <Parameter Name="key">value</Parameter> under JobParameters. A
                // null value is written as empty text.
                foreach (KeyValuePair<string, string> parameter in vuParameters)
                {
                    XmlElement element = parameters.CreateElement("Parameter");
                    element.SetAttribute("Name", parameter.Key);
                    element.InnerText = parameter.Value ?? string.Empty;
                    root.AppendChild(element);
                }
                parameters.Save(Path.Combine(jobFolder, ParametersFile));

                // Both entries are written before the engine starts, so status queries see the job
                // as in process at once. A missing FilePath throws here and StartVU returns false.
                provider.WriteToRegistry("Media " + jobId, new string[] { vuParameters["FilePath"] });
                provider.WriteToRegistry(jobId, new string[] { "Status=" + JobStatus.CurrentlyInProcess });

                string value;
                JobsInProcess job = new JobsInProcess();
                job.JobId = jobId;
                // "0,2," gives ["0", "2"]; empty pieces are dropped.
                job.ProcessorId = vuParameters["ProcessorID"].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // A missing SlaveID gives 0. A non-numeric one throws, which makes StartVU return
                // false.
                job.SlaveId = vuParameters.TryGetValue("SlaveID", out value) ? Convert.ToInt32(value) : 0;
                // Only the exact text "AutoFixOn" turns the job's AutoFix on;
                // GetAutoFixCorrectionInUse counts these jobs.
                job.UseAutoFixCorrection = vuParameters.TryGetValue("AutoFixCorrection", out value) && value == "AutoFixOn";

                Process process = new Process();
                // The arguments are the quoted job folder and the quoted status file, for example
                // "/w/Jobs/42" "/w/Status/42.txt".
                process.StartInfo = new ProcessStartInfo(EnginePath, "\"" + jobFolder + "\" \"" + FileBasedAccess.GetFilePath(jobId) + "\"");
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                // Without this, Exited is not raised.
                process.EnableRaisingEvents = true;
                // The handlers are attached before Start, so an engine that exits at once still
                // triggers them: first the job's own handler, then EngineExited.
                process.Exited += job.process_Exited;
                process.Exited += delegate { EngineExited(job); };
                job._currentProcess = process;

                // The engine is started inside the lock, so an early Exited handler that reads
                // RunningJobList waits until the job is listed. If Start throws, the job is
                // neither listed nor counted.
                lock (runningJobList)
                {
                    process.Start();
                    runningJobList[jobId] = job;
                    if (vuParameters.TryGetValue("PVQEnabled", out value) && value == "PVQOn")
                    {
                        pvqJobs.Add(jobId);
                    }
                    if (vuParameters.TryGetValue("TekMOSEnabled", out value) && value == "TekMOSOn")
                    {
                        tekMosJobs.Add(jobId);
                    }
                    SetBusy(job.ProcessorId, true);
                    // This is the number of running jobs, not the number of busy processors.
                    usedProcessors = runningJobList.Count;
                }
                EventLogger.WriteToEventLog("JobID " + jobId + " VU started on processor(s) " + vuParameters["ProcessorID"], Resource.EventSource, EventLogEntryType.Information, Resource.EventViewerFolder);
                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("JobID " + jobId + " StartVU failed: " + ex, Resource.EventSource, EventLogEntryType.Error, Resource.EventViewerFolder);
                return false;
            }
        }

        private void SetBusy(List<string> processorIds, bool isBusy)
        {
            // Processors whose id is not among processorIds keep their mark.
            foreach (IProcessorEntity processor in processors.Where(p => processorIds.Contains(p.ProcessorId)))
            {
                processor.IsBusy = isBusy;
            }
        }

        /// <summary>
        /// Tells those who attached to Complete that a job still on the list has finished.
        /// </summary>
        private void EngineExited(JobsInProcess job)
        {
            // Copied first, so an unsubscription between the check and the call cannot leave a
            // null delegate.
            OnComplete handler = Complete;
            // RemoveJob takes a job off the list before it kills the engine, so an engine stopped
            // that way raises no Complete.
            if (handler != null && RunningJobList.ContainsKey(job.JobId))
            {
                try
                {
                    // The report is expected at Report.xml in the job's folder.
                    handler(this, new ReportEventArgs(job.JobId, Path.Combine(JobFolder(job.JobId), "Report.xml")));
                }
                catch (Exception ex)
                {
                    // A failing handler is only logged, so its exception does not escape onto the
                    // process's exit event thread.
                    EventLogger.WriteToEventLog("JobID " + job.JobId + " completion not delivered: " + ex.Message, Resource.EventSource, EventLogEntryType.Warning, Resource.EventViewerFolder);
                }
            }
        }

        /// <summary>
        /// Stops the job's engine if it still runs and takes the job off the list; with
        /// removeJobDetails its status entries and folder go as well.
        /// </summary>
        public bool RemoveJob(string jobid, bool removeJobDetails)
        {
            JobsInProcess job = null;
            lock (runningJobList)
            {
                // An unknown id changes nothing here; the details below are still removed when
                // asked, and the result is still true.
                if (runningJobList.TryGetValue(jobid, out job))
                {
                    runningJobList.Remove(jobid);
                    pvqJobs.Remove(jobid);
                    tekMosJobs.Remove(jobid);
                    SetBusy(job.ProcessorId, false);
                    usedProcessors = runningJobList.Count;
                }
            }
            // The kill and the wait happen outside the lock, so other callers of the list are not
            // held up for up to 5 seconds.
            if (job != null && !job._currentProcess.HasExited)
            {
                job._currentProcess.Kill();
                job._currentProcess.WaitForExit(5000);
                EventLogger.WriteToEventLog("JobID " + jobid + " VU stopped", Resource.EventSource, EventLogEntryType.Information, Resource.EventViewerFolder);
            }
            if (removeJobDetails)
            {
                // Both the job's status entries and its "Media <jobId>" entry go, along with the
                // job folder.
                provider.DeleteFromRegistry(jobid);
                provider.DeleteFromRegistry("Media " + jobid);
                provider.DeleteReportFolder(JobFolder(jobid));
            }
            return true;
        }

        public string[] GetJobStatus(string JobId)
        {
            return provider.GetJobStatus(JobId);
        }

        public string[] ReadJobStatusFromRegistry(string jobId)
        {
            return provider.ReadFromRegistry(jobId);
        }

        public bool DeleteFromRegistry(string jobId)
        {
            return provider.DeleteFromRegistry(jobId);
        }

        #endregion

        #region Reports

        public bool SaveCompleteReport(string filePath, string reportFolderPath, ref bool isInValidReportXml)
        {
            return provider.SaveCompleteReport(filePath, reportFolderPath, ref isInValidReportXml);
        }

        public bool SaveInCompleteReport(string jobId, string reportFolderPath, string status)
        {
            return provider.SaveInCompleteReport(JobFolder(jobId), reportFolderPath, status);
        }

        public byte[] GetBinaryCompleteReport(string filePath)
        {
            return provider.GetBinaryCompleteReport(filePath);
        }

        public bool DeleteReportFolder(string filePath)
        {
            return provider.DeleteReportFolder(filePath);
        }

        public void CheckInProcessCompleteReport(string jobId, ref bool isExist, ref string strReport)
        {
            provider.CheckInProcessCompleteReport(jobId, ref isExist, ref strReport);
        }

        public void GetXMLReport(string jobId, ref bool isExist, ref string strReport)
        {
            provider.GetXMLReport(jobId, ref isExist, ref strReport);
        }

        public byte[] GetErrorImage(string jobId, string imageId, ref bool isExist)
        {
            return provider.GetErrorImage(jobId, imageId, ref isExist);
        }

        /// <summary>
        /// Every file under a report folder of the Jobs folder, by full path.
        /// </summary>
        public string[] GetReportFolderFileList(string report_folder_path)
        {
            // A path outside the Jobs folder, or one that does not exist, gives an empty list.
            if (!IsInJobsFolder(report_folder_path) || !Directory.Exists(report_folder_path))
            {
                return new string[0];
            }
            return Directory.GetFiles(report_folder_path, "*", SearchOption.AllDirectories);
        }

        public void GetReportFolderFileContent(string report_file_name, out byte[] file_cont)
        {
            // A path outside the Jobs folder gives no bytes. A missing file inside it throws.
            file_cont = IsInJobsFolder(report_file_name) ? File.ReadAllBytes(report_file_name) : new byte[0];
        }

        public long GetReportFolderFileContentLength(string file_name)
        {
            return IsInJobsFolder(file_name) ? new FileInfo(file_name).Length : 0;
        }

        /// <summary>
        /// Report files are served from the Jobs folder only.
        /// </summary>
        private static bool IsInJobsFolder(string path)
        {
            // The trailing separator stops "/w/Jobs2/x" from matching "/w/Jobs". GetFullPath
            // resolves "..", so "/w/Jobs/../etc" becomes "/w/etc" and is refused. The comparison
            // is case-sensitive.
            string jobsFolder = Path.GetFullPath(JobsFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(jobsFolder, StringComparison.Ordinal);
        }

        #endregion

        #region Licence

        public bool SetLicenseConfig(bool isFloatingLicenseUsed, string floatingLicenseServerIP, string floatingLicenseServerPort)
        {
            return LicenseFactory.Instance.InitLicenceEngine(isFloatingLicenseUsed, floatingLicenseServerIP, floatingLicenseServerPort);
        }

        public void SetOnlineActivationEnabled(bool isOnlineActivationEnabled)
        {
            onlineActivationEnabled = isOnlineActivationEnabled;
        }

        /// <summary>
        /// Activates the licence of this machine with a key (or a trial extension text).
        /// </summary>
        public bool Activate(string licInfo, out string outMessage)
        {
            LicenceActivationType result = LicenseFactory.Instance.Activate(licInfo, out outMessage);
            // A trial activation counts as success too.
            return result == LicenceActivationType.LIC_ACTIVATED || result == LicenceActivationType.LIC_TRIAL;
        }

        /// <summary>
        /// Activates from the content of an activation response file.
        /// </summary>
        public bool ActivateFromFile(string file_cont, out string outMessage)
        {
            string file = Path.GetTempFileName();
            try
            {
                // Activate is given the temporary file's path, not the text. The file is deleted
                // in the finally even when activation throws.
                File.WriteAllText(file, file_cont);
                return Activate(file, out outMessage);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The offline activation request for the key, as text; empty when it cannot be made.
        /// </summary>
        public string GetActivationRequest(string licKey, out string outMessage)
        {
            string file = Path.GetTempFileName();
            try
            {
                // The factory writes the request into the temporary file, which is read back only
                // when it reports success.
                return LicenseFactory.Instance.GetActivationRequest(licKey, file, out outMessage) ? File.ReadAllText(file) : string.Empty;
            }
            finally
            {
                File.Delete(file);
            }
        }

        public bool Deactivate(out string outMessage)
        {
            return LicenseFactory.Instance.DeactivateLicence(true, out outMessage);
        }

        public LicenceActivationType GetLastActivationInfo(out string licKey)
        {
            return LicenseFactory.Instance.GetLicInfo(out licKey);
        }

        public DateTime GetLicenceExpireDate()
        {
            string message;
            DateTime expireDate = new DateTime(1900, 1, 1);
            // The preset value is returned when GetExpireDate leaves it unchanged.
            LicenseFactory.Instance.GetExpireDate(ref expireDate, out message);
            return expireDate;
        }

        public DateTime GetUpdatesExpireDate()
        {
            string message;
            return LicenseFactory.Instance.GetUpdateExpireDate(out message);
        }

        public int GetLicenceAllowedVUCnt()
        {
            string message;
            return LicenseFactory.Instance.GetVUCount(out message);
        }

        public string GetSKUVersion()
        {
            string message;
            return LicenseFactory.Instance.GetVUSKU(out message);
        }

        public int MaxAllowedHardingFPAUnits
        {
            get { return LicenseFactory.Instance.GetHardingFPAUnitsCount(); }
        }

        public int MaxAllowedHardingFPA4KUnits
        {
            get { return LicenseFactory.Instance.GetHardingFPA4KUnitsCount(); }
        }

        public string DolbyEStd
        {
            get { string message; return LicenseFactory.Instance.GetStdDolbyEProcessing(out message); }
        }

        public string MXFMode
        {
            get { string message; return LicenseFactory.Instance.GetStdMetaglueProcessing(out message); }
        }

        public string AS10MXFMode
        {
            // Turns the licence flag into the text "On" or "Off".
            get { string message; return LicenseFactory.Instance.GetAS10Enabled(out message) ? "On" : "Off"; }
        }

        public string AuroraPro
        {
            get { return GetSKUVersion(); }
        }

        public bool GetCanopusEnabled(out string outMessage)
        {
            return LicenseFactory.Instance.GetCanopusEnabled(out outMessage);
        }

        public bool GetJ2KGPUEnabled(out string outMessage)
        {
            return LicenseFactory.Instance.GetJ2KGPUEnabled(out outMessage);
        }

        public bool GetResultComparisonEnabled(out string outMessage)
        {
            return LicenseFactory.Instance.GetResultComparisonEnabled(out outMessage);
        }

        public bool GetHEVCEnabled(out string outMessage)
        {
            return LicenseFactory.Instance.GetHEVCEnabled(out outMessage);
        }

        public bool GetDolbyEnabled()
        {
            string message;
            return LicenseFactory.Instance.GetDolbyEnabled(out message);
        }

        public uint GetAutoFixCorrectionCount()
        {
            string message;
            return LicenseFactory.Instance.GetAutoFixCorrectionCount(out message);
        }

        public uint GetAutoFixCorrectionInUse()
        {
            // Counts, from a snapshot of the list, the jobs started with AutoFixOn.
            return (uint)RunningJobList.Values.Count(j => j.UseAutoFixCorrection);
        }

        public bool IsAutoFixAvailabe()
        {
            // With 0 licensed corrections this is never true.
            return GetAutoFixCorrectionInUse() < GetAutoFixCorrectionCount();
        }

        public uint GetPVQLicenseCount()
        {
            string message;
            return LicenseFactory.Instance.GetPVQCount(out message);
        }

        public uint GetPVQLicenseInUse()
        {
            lock (runningJobList)
            {
                // Read under the list's lock because StartVU and RemoveJob change the set under
                // it.
                return (uint)pvqJobs.Count;
            }
        }

        public bool IsPVQLicenseAvailable()
        {
            // With 2 in use and 2 licensed, no PVQ licence is available.
            return GetPVQLicenseInUse() < GetPVQLicenseCount();
        }

        public uint GetTekMosLicenseCount()
        {
            string message;
            return LicenseFactory.Instance.GetTekMOSCount(out message);
        }

        public uint GetTekMosLicenseInUse()
        {
            lock (runningJobList)
            {
                return (uint)tekMosJobs.Count;
            }
        }

        public bool IsTekMosLicenseAvailable()
        {
            // Same rule as for PVQ: available only while fewer TekMOS jobs are listed than the
            // licence allows.
            return GetTekMosLicenseInUse() < GetTekMosLicenseCount();
        }

        #endregion
    }
}
