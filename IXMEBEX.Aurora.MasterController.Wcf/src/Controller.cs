/*
 * Starts the master controller service: it creates thirteen WCF service hosts, raises the item
 * limit on two job-list operations, opens the hosts, and starts background and cleanup work. Start
 * runs these steps in a fixed order. Exception handlers are hooked first, then the hosts are
 * opened and the thread-pool minimum is raised. Next come the ping and queue workers and the
 * restart of unfinished comparisons, then sharing of the container folder and deletion of recorded
 * job folders. The processors are started last. SetMacAndIPAddress records this machine's identity
 * in static CommonLogic fields and claims the database for it, and CreateIISReportVdir adds a
 * report virtual directory through appcmd.
 */
using System;
using IXMEBEX.Aurora.MasterController.Wcf.Implementation;
using System.ServiceModel;
using System.Configuration;
using System.ServiceModel.Description;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using System.Management;
using System.IO;
using System.Collections.Generic;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Product;
using System.ComponentModel;
using System.Diagnostics;
using IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;
using IXMEBEX.Aurora.MasterController.Business.External;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Wcf
{
    public class Controller
    {
        /// <summary>
        /// Each field holds one service host. Start creates and opens every one of them, and it
        /// also walks all thirteen to total their dispatcher throttles.
        /// </summary>
        ServiceHost userService, jobService, reportService, commonService, apiService, newTemplateData,
                    customResourceService, multilanguageuiService, apiServiceZalrotor, ceritalk, ceritalkQualified, profileService, vuService;

        /// <summary>
        /// Shares a folder through WMI Win32_Share. An existing share with the same name is deleted
        /// first, so the new share takes the given path and the access set by SecurityDescriptor.
        /// </summary>
        private void ShareDirectory(string directory, string shareName)
        {
            // WMI exists only on Windows; elsewhere the folder is not shared.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                EventLogger.WriteToEventLog("Sharing " + directory + " as " + shareName + " skipped: WMI is not available on this platform", "Master Controller Service", EventLogEntryType.Information, Resource.EventViewerFolder);
                return;
            }
            // Holds each enumerated share's name while the existing shares are scanned.
            string name = null;
            try
            {
                ManagementClass mc = new ManagementClass("Win32_Share");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    name = mo.Properties["Name"].Value.ToString();
                    if (name == shareName)
                    {
                        mo.InvokeMethod("delete", null, null);
                        // Stops at the first matching name, so at most one existing share is
                        // deleted.
                        break;
                    }
                }
                ManagementBaseObject inParams = mc.GetMethodParameters("Create");
                inParams["Description"] = "Contains streams to verify";
                inParams["Name"] = shareName;
                inParams["Path"] = directory;
                inParams["Type"] = 0;
                inParams["Access"] = SecurityDescriptor();
                ManagementBaseObject outParams = mc.InvokeMethod("Create", inParams, null);
                // Return values 0 and 22 both count as success, and any other value throws. The
                // catch below then throws a new exception that carries only the message text.
                if ((uint)(outParams.Properties["ReturnValue"].Value) != 0 &&
                     (uint)(outParams.Properties["ReturnValue"].Value) != 22)
                {
                    throw new Exception("Unable to share folder '" + directory + "' .");
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Builds a Win32_SecurityDescriptor whose DACL holds a single ACE for the well-known World
        /// SID (Everyone). ShareDirectory uses it as the Access of the new share.
        /// </summary>
        private static ManagementBaseObject SecurityDescriptor()
        {
            var sid = new System.Security.Principal.SecurityIdentifier(
            System.Security.Principal.WellKnownSidType.WorldSid, null);
            // WMI takes the trustee SID in binary form, so a buffer of exactly BinaryLength bytes
            // is filled from offset 0.
            byte[] utf8Sid = new byte[sid.BinaryLength];
            sid.GetBinaryForm(utf8Sid, 0);
            ManagementObject trustee = new ManagementClass(new ManagementPath("Win32_Trustee"), null);
            trustee["SID"] = utf8Sid;
            ManagementObject ace = new ManagementClass(new ManagementPath("Win32_Ace"), null);
            ace["AccessMask"] = 2032127;
            ace["AceFlags"] = 3;
            ace["AceType"] = 0;
            ace["Trustee"] = trustee;
            ManagementObject securityDescriptor = new ManagementClass(new ManagementPath("Win32_SecurityDescriptor"), null);
            securityDescriptor["ControlFlags"] = 4;
            // The DACL is an object array with one element, the ACE built above.
            securityDescriptor["DACL"] = new object[] { ace };
            return securityDescriptor;
        }

        /// <summary>
        /// Adds a VReport virtual directory under the application prod_name in Default Web Site,
        /// pointing at the physical path virual_name. It then runs two set config calls on
        /// anonymous authentication for that directory. One Process object is started three times
        /// with new Arguments, and each run is waited on, so the directory exists before its
        /// configuration is set.
        /// </summary>
        void CreateIISReportVdir(string prod_name, string virual_name)
        {
            Process process = new Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;

            // Null becomes empty and double quotes are removed, so neither value can close the
            // quoted appcmd argument early.
            prod_name = (prod_name ?? string.Empty).Replace("\"", string.Empty);
            virual_name = (virual_name ?? string.Empty).Replace("\"", string.Empty);

            // Only OS major version 6 or later is handled; older versions get just an error entry
            // in the event log.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                string windir = Environment.GetEnvironmentVariable("windir");
                string exe = Path.Combine(windir, @"system32\inetsrv\Appcmd.exe");
                process.StartInfo.FileName = exe;

                process.StartInfo.Arguments = string.Format("add vdir /app.name:\"Default Web Site/{0}\" / /path:/VReport /physicalPath:\"{1}\"", prod_name, virual_name);
                process.Start();
                process.WaitForExit();

                process.StartInfo.Arguments = string.Format("set config \"Default Web Site/{0}/VReport\" " +
                    "-section:system.webServer/security/authentication/anonymousAuthentication " +
                    "/enabled:\"True\" " +
                    "/commit:apphost", prod_name);
                process.Start();
                process.WaitForExit();

                // This third run starts only after the second has exited, because each Start is
                // followed by WaitForExit.
                process.StartInfo.Arguments = string.Format("set config \"Default Web Site/{0}/VReport\" " +
                     "-section:system.webServer/security/authentication/anonymousAuthentication " +
                     "/userName:\"\" " +
                     "/commit:apphost", prod_name);
                process.Start();
                process.WaitForExit();
            }
            else
            {
                EventLogger.WriteToEventLog("UnSupported Version of OS", "Master Controller Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Steps are ordered: the hosts must be open before the thread-pool count is read from
        /// their dispatchers, and the processors at the end start only after folder cleanup has
        /// finished.
        /// </summary>
        public void Start()
        {
            EventLogger.WriteToEventLog("Starting Controller Service.", "Master Controller Service", EventLogEntryType.Information, Resource.EventViewerFolder);

            // Hooking the handlers first lets failures in the later steps reach the event log.
            InitializeExceptionHandler();

            var productInfo = ProductInfo.Instance;

            commonService = new ServiceHost(typeof(CommonService));
            userService = new ServiceHost(typeof(UserService));
            jobService = new ServiceHost(typeof(JobService));
            reportService = new ServiceHost(typeof(ReportService));
            apiService = new ServiceHost(typeof(ApiService));
            apiServiceZalrotor = new ServiceHost(typeof(ApiServiceZalrotor));
            ceritalk = new ServiceHost(typeof(Ceritalk));
            ceritalkQualified = new ServiceHost(typeof(CeritalkQualified));
            newTemplateData = new ServiceHost(typeof(NewTemplateData));
            customResourceService = new ServiceHost(typeof(CustomResourceService));
            multilanguageuiService = new ServiceHost(typeof(MultiLanguageUIService));
            profileService = new ServiceHost(typeof(ProfileService));
            vuService = new ServiceHost(typeof(VUService));
            // The job lists' item limit is set before the host opens, which applies its behaviors.
            OperationDescription opDes = jobService.Description.Endpoints[0].Contract.Operations.Find("GetOlderJobs");
            DataContractSerializerOperationBehavior dataContractBehavior =
                opDes.Behaviors.Find<DataContractSerializerOperationBehavior>();
            if (dataContractBehavior != null) // Mono's operations carry no DataContractSerializerOperationBehavior
                dataContractBehavior.MaxItemsInObjectGraph = 250000;

            opDes = jobService.Description.Endpoints[0].Contract.Operations.Find("GetJobs");
            dataContractBehavior =
                opDes.Behaviors.Find<DataContractSerializerOperationBehavior>();
            if (dataContractBehavior != null) // Mono's operations carry no DataContractSerializerOperationBehavior
                dataContractBehavior.MaxItemsInObjectGraph = 250000;

            // Hosts open one at a time in this order; if one Open throws, Start ends there and the
            // later hosts stay unopened.
            commonService.Open();
            userService.Open();
            jobService.Open();
            reportService.Open();
            apiService.Open();
            apiServiceZalrotor.Open();
            ceritalk.Open();
            ceritalkQualified.Open();
            newTemplateData.Open();
            customResourceService.Open();
            multilanguageuiService.Open();
            profileService.Open();
            vuService.Open();
            // Mono's ServiceHost.Open leaves an ambient transaction on this thread, which the
            // database work below would join and never commit.
            System.Transactions.Transaction.Current = null;
            // Mono's dispatchers keep a pool thread waiting for each call they may take at once;
            // the pool adds about two threads a second, so until it had as many more, calls waited
            // up to half a minute after the start (and a caller's kept-alive connection closed).
            int waitingThreads = 0;
            // Sums the smaller of MaxConcurrentSessions and MaxConcurrentCalls over every channel
            // dispatcher of every host. For example, a dispatcher with 100 sessions and 16 calls
            // adds 16.
            foreach (ServiceHost host in new[] { commonService, userService, jobService, reportService, apiService, apiServiceZalrotor, ceritalk,
                ceritalkQualified, newTemplateData, customResourceService, multilanguageuiService, profileService, vuService })
            {
                foreach (System.ServiceModel.Dispatcher.ChannelDispatcher dispatcher in host.ChannelDispatchers)
                {
                    waitingThreads += Math.Min(dispatcher.ServiceThrottle.MaxConcurrentSessions, dispatcher.ServiceThrottle.MaxConcurrentCalls);
                }
            }
            int workerThreads, portThreads;
            System.Threading.ThreadPool.GetMinThreads(out workerThreads, out portThreads);
            // Only the worker-thread minimum is raised; the completion-port minimum is passed back
            // unchanged. For example, a minimum of 4 plus 208 waiting threads becomes 212.
            System.Threading.ThreadPool.SetMinThreads(workerThreads + waitingThreads, portThreads);
            // The ping and queue workers start on pool threads and run alongside the rest of
            // Start.
            DoBackGroundProcess();
            ResultComparisonWorker resultComparisonWorker = ResultComparisonWorker.Instance;
            resultComparisonWorker.RestartUnCompletedJobs();

            try
            {
                // The DefaultContainerPath setting is the folder shared below; the HotFolderPath
                // setting is only passed to CheckDirectoryPath.
                string HotFolderPath = ConfigurationManager.AppSettings["DefaultContainerPath"];
                string secondaryMCHosting = ConfigurationManager.AppSettings["HotFolderPath"];

                AuroraPath.CheckDirectoryPath(HotFolderPath);
                AuroraPath.CheckDirectoryPath(secondaryMCHosting);

                // A path that begins with \\ is a UNC path, so only local paths are shared as
                // AuroraContainer.
                if (!HotFolderPath.StartsWith(@"\\"))
                {
                    ShareDirectory(HotFolderPath, "AuroraContainer");
                }

                List<string> lstPath = new List<string>();
                // Fills lstPath with the recorded job folder paths. A path leaves that record only
                // after its folder is deleted.
                JobLogic.Instance.GetToBeDeletedJobFolderPaths(lstPath);
                string result = string.Empty;
                for (int index = 0; index < lstPath.Count; index++)
                {
                    string path = lstPath[index];
                    try
                    {
                        bool isPathRemoved = false;
                        // HTTP paths are deleted through ReportLogic and then unrecorded. A local
                        // path whose folder no longer exists is neither deleted nor unrecorded, so
                        // it stays in the record.
                        if (path.IsHttp())
                        {
                            ReportLogic.Instance.DeleteCompleteFolder(path);
                            isPathRemoved = JobLogic.Instance.RemoveToBeDeletedJobFolderPath(path, ref result);
                        }
                        else
                        {
                            DirectoryInfo di = new DirectoryInfo(path);
                            if (di.Exists)
                            {
                                Directory.Delete(path, true);
                                isPathRemoved = JobLogic.Instance.RemoveToBeDeletedJobFolderPath(path, ref result);
                            }
                        }
                        if (isPathRemoved)
                        {
                            EventLogger.WriteToEventLog("deleted job folder path " + path, "Master Controller Service", EventLogEntryType.Information, Resource.EventViewerFolder);
                        }
                    }
                    catch (Exception ex)
                    {
                        // This per-path catch logs only the stack trace and continues, so one
                        // failing folder does not stop the others.
                        EventLogger.WriteToEventLog(ex.StackTrace, "Master Controller Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in reading settings, checking paths, sharing or reading the list ends
                // Start with a new exception that carries only the message. The processors below
                // are then not started.
                throw new Exception(ex.Message);
            }

            xJCFProcessor.Instance.Start();
            HotFolderProcessor.Instance.Start();
            TrendChartReportProcessor.Instance.Start();
            ScheduleJobDeletion.Instance.Start();
            DXWFileGenerationManager.Instance.Start();
        }

        /// <summary>
        /// Adds first-chance logging only when EnableExceptionLogs equals "True", ignoring case.
        /// Blank, missing or any other value skips it. The unhandled-exception hook is added in
        /// every case.
        /// </summary>
        private void InitializeExceptionHandler()
        {
            try
            {
                string enableExceptionLog = ConfigurationManager.AppSettings["EnableExceptionLogs"];
                if (!string.IsNullOrWhiteSpace(enableExceptionLog) && bool.TrueString.Equals(enableExceptionLog, StringComparison.OrdinalIgnoreCase))
                {
                    // Fires for each exception as it is thrown, including ones caught later, such
                    // as the per-path errors in Start. The event log can therefore show errors
                    // that were handled.
                    AppDomain.CurrentDomain.FirstChanceException += (sender, eventArgs) =>
                    {
                        var exd = eventArgs.Exception;
                        if (exd != null)
                        {
                            var exStr = exd.ToString();
                            if (exd.InnerException != null)
                            {
                                exStr += " \nInner Exception: " + exd.InnerException.ToString();
                            }
                            EventLogger.WriteToEventLog($"Current Domain First Chance Handler: {exStr}", "MasterController Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                    };
                }

                // Added whatever the setting is. If hooking fails, the error is only logged and
                // Start goes on.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog($"Error on creating exception handler: {ex.ToString()}", "MasterController Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// ExceptionObject may not be an Exception; in that case the as-cast yields null and
        /// nothing is logged.
        /// </summary>
        public static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (ex != null)
            {
                string exStr = ex.ToString();
                if (ex.InnerException != null)
                {
                    // The inner exception's text is appended after the outer exception's full
                    // ToString output.
                    exStr = exStr + " \nInner Exception: " + ex.InnerException.ToString();
                }
                EventLogger.WriteToEventLog("Current Domain Handler: " + exStr, "MasterController Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Creates two BackgroundWorkers that each run DoWork once on a pool thread. Their
        /// completed handlers log a fixed message when DoWork returns or throws.
        /// </summary>
        public void DoBackGroundProcess()
        {
            var pingServiceWorker = new BackgroundWorker();
            pingServiceWorker.DoWork += new DoWorkEventHandler(pingServiceWorker_DoWork);
            pingServiceWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(pingServiceWorker_RunWorkerCompleted);
            pingServiceWorker.RunWorkerAsync();

            var queueServiceWorker = new BackgroundWorker();
            queueServiceWorker.DoWork += new DoWorkEventHandler(queueServiceWorker_DoWork);
            queueServiceWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(queueServiceWorker_RunWorkerCompleted);
            queueServiceWorker.RunWorkerAsync();
        }

        public void PingService()
        {
            // Runs on the ping worker's thread, called from pingServiceWorker_DoWork.
            SlaveConnection.BeginCheck();
        }

        public void StartQueueProcess()
        {
            IXMEBEX.Aurora.MasterController.Business.JobWorker.JobQueueProcess.Instance.StartQueueProcess();
            // The flag is set only after StartQueueProcess returns without throwing.
            JobLogic.Instance.IsQueueChanged = true;
        }

        /// <summary>
        /// Appends the domain when the host name does not already contain it, so host "node1" with
        /// domain "corp.local" gives "node1.corp.local". An empty domain name counts as contained,
        /// so the host name is returned unchanged.
        /// </summary>
        private string GetMasterControllerFullyQualifiedHostName()
        {
            string masterControllerFullyQualifiedHostName = "";
            string domainName = string.Empty;
            domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            string hostName = Dns.GetHostName();
            EventLogger.WriteToEventLog("Domain name " + domainName + " Host name " + hostName, "Master Controller Service",
                EventLogEntryType.Information, Resource.EventViewerFolder);
            if (!hostName.Contains(domainName))
            {
                masterControllerFullyQualifiedHostName = hostName + "." + domainName;
            }
            else
            {
                masterControllerFullyQualifiedHostName = hostName;
            }
            return masterControllerFullyQualifiedHostName;
        }
        // Get the identity of the machine for uniqueness 
        public bool SetMacAndIPAddress(string conStr, bool isOverWrite)
        {
            bool isMacIpWrittenSucessfully = false;
            try
            {
                string macAddress = "";
                string ipAddress = "";
                GetMacAndIPAddress(ref macAddress, ref ipAddress);

                CommonLogic.masterIpAddress = ipAddress;
                CommonLogic.masterFullyQualifiedHostName = GetMasterControllerFullyQualifiedHostName();
                // This second assignment replaces the first, so the value kept is ipAddress. The
                // host-name lookup above still runs and writes its log entry.
                CommonLogic.masterFullyQualifiedHostName = ipAddress;
                CommonLogic.masterMacAddress = macAddress;

                string dbMacAddress = "";
                string dbIpAddress = "";
                string dbFullyQualifiedHostName = "";
                MasterControllerLogic.GetMasterController(ref dbMacAddress, ref dbIpAddress, conStr);

                // The comparison trims both values and ignores case, so " NODE1" matches "node1".
                if (!isOverWrite && !string.IsNullOrEmpty(dbMacAddress) && dbMacAddress.Trim().ToLower() != macAddress.Trim().ToLower())
                {
                    isMacIpWrittenSucessfully = false;
                    throw new Exception("This database is already in use by another Master Controller (Machine name:"
                                           + dbIpAddress + "). Using same database may cause uncertain results.");
                }

                if (dbMacAddress != null)
                {
                    if (dbMacAddress.Trim() == "" || isOverWrite)
                    {
                        isMacIpWrittenSucessfully = MasterControllerLogic.SetMasterController(
                                            macAddress, ipAddress, ref dbFullyQualifiedHostName, conStr);
                    }
                }
            }
            catch
            {
                throw;
            }
            return isMacIpWrittenSucessfully;
        }

        /// <summary>
        /// Uses the machine name as the unique address and takes the first IPv4 address of the host
        /// </summary>
        /// <param name="MACAddress">Receives the machine name.</param>
        /// <param name="IpAddress">Receives the first IPv4 address of the host.</param>
        private void GetMacAndIPAddress(ref string MACAddress, ref string IpAddress)
        {
            // MACAddress always receives the machine name. IpAddress keeps the machine name unless
            // the host resolves to an IPv4 address.
            try
            {
                MACAddress = Environment.MachineName;
                IpAddress = Environment.MachineName;

                string strHostName = Dns.GetHostName();
                Console.WriteLine(strHostName);

                // An empty host name makes GetHostEntry resolve the local machine. If no IPv4
                // entry is found, Array.Find returns null and the fallback stays.
                IPAddress[] addr = Dns.GetHostEntry(string.Empty).AddressList;

                // Get the first IPV4 address
                IPAddress ip = Array.Find(addr, a => a.AddressFamily == AddressFamily.InterNetwork);

                if (ip != null)
                {
                    IpAddress = ip.ToString();
                }

                EventLogger.WriteToEventLog("IP adress " + IpAddress, "Master Controller Service", EventLogEntryType.Information, Resource.EventViewerFolder);
            }
            catch
            {
                throw;
            }
        }

        void pingServiceWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EventLogger.WriteToEventLog("Ping Completed", "Master Controller Service", EventLogEntryType.Information, Resource.EventViewerFolder);
        }

        /// <summary>
        /// Runs on a pool thread started by DoBackGroundProcess, and logs before calling
        /// PingService.
        /// </summary>
        void pingServiceWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            EventLogger.WriteToEventLog("Ping started", "Master Controller Service", EventLogEntryType.Information, Resource.EventViewerFolder);
            PingService();
        }

        void queueServiceWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            EventLogger.WriteToEventLog("Queue process completed", "Master Controller Service", EventLogEntryType.Information, Resource.EventViewerFolder);
        }

        /// <summary>
        /// Runs on its own pool thread, separate from the ping worker, and logs before calling
        /// StartQueueProcess.
        /// </summary>
        void queueServiceWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            EventLogger.WriteToEventLog("Queue process started", "Master Controller Service", EventLogEntryType.Information, Resource.EventViewerFolder);
            StartQueueProcess();
        }
    }
}
