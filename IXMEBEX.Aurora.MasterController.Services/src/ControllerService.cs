/*
 * Starts the master controller as an operating-system service: on start it waits for the database,
 * records the controller's network identity, rewrites its own service-model configuration and the
 * web application's settings for the SSL mode, and then starts the controller host. OnStart runs
 * these steps in a fixed order, and the host starts only after both config files have been
 * rewritten. Both config writers catch and log their own errors, so a failed rewrite does not stop
 * the startup. The four isX predicates decide which service entries the rewrite may touch. Any
 * error that reaches OnStart is logged, and the service then stops itself.
 */
#region Using Directives

using IXMEBEX.Aurora.Shared.Errors;
using System;
using System.ServiceProcess;
using IXMEBEX.Aurora.MasterController.Wcf;
using IXMEBEX.Aurora.MasterController.Wcf.Implementation;
using IXMEBEX.Aurora.MasterController.Services.Properties;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using System.Configuration;
using MySqlConnector;
using System.Diagnostics;
using System.IO;
using System.Xml;

#endregion

namespace IXMEBEX.Aurora.MasterController.Services
{
    /// <summary>
    /// InitializeComponent sets ServiceName to "Controller" first, and the constructor then
    /// overwrites it with the resource name, so the resource value is the one the service runs
    /// under.
    /// </summary>
    public class ControllerService : ServiceBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Service constructor
        /// </summary>
        public ControllerService()
        {
            // Service initialisation
            InitializeComponent();

            // Assign service name
            ServiceName = Resource.ServerControllerName;
        }

        /// <summary>
        /// If this method is executed in a separate thread, shutdown and other commands can be issued
        /// immediately.  Otherwise, the service will hang in the starting status until the method ends.
        /// 
        /// This method will not allow any other code to execute until it has completed!
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            // Any exception raised by the steps below, including a bad retry setting read in
            // Connect or a failure in Controller.Start, ends up in this catch block.
            try
            {
                // Create event log entry
                EventLogger.WriteToEventLog("Master Controller Service Start", "MasterController Service", EventLogEntryType.Information, Resource.EventViewerFolder);

                // Connect blocks until a probe connection opens or its retry count runs out. It
                // does not throw when every try fails, so the steps below run either way.
                Connect();

                // Update the master controller info in the database
                bool hasUpdated = new Controller().SetMacAndIPAddress(null, false);

                // Check if controller info has saved in the database
                if (hasUpdated)
                {
                    // Create event log entry of info saved
                    EventLogger.WriteToEventLog("Master controller info saved in database", "MasterController Service", EventLogEntryType.Information, Resource.EventViewerFolder);
                }

                // UpdateServiceConfig must run before Controller.Start, because it rewrites the
                // bindings and addresses on disk and refreshes the in-memory services section that
                // the host will read.
                UpdateServiceConfig();

                // The web application's settings are synced after the service config, so both read
                // the same SSLEnabled value from this process's app settings.
                updateWebConfig();

                // Start the service host and listener
                new Controller().Start();
            }
            catch (Exception ex)
            {
                // ToString gives the type, message and stack trace, and the inner exception's
                // message is appended after a space, so the event log gets one combined entry.
                string message = ex.ToString();
                if (ex.InnerException != null)
                {
                    message = message + " " + ex.InnerException.Message.ToString();
                }

                EventLogger.WriteToEventLog(message, "MasterController Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                // A failed start requests a stop, so the service does not stay running without its
                // host.
                Stop();
            }
        }

        /// <summary>
        /// Probes the database by opening a connection from the ConnectionString setting, retrying
        /// up to StartReconnectCount times. The wait grows by 400 ms before each retry. With a
        /// timeout of 1000 and a count of 3, the first try is immediate, the second comes after
        /// 1400 ms and the third after 1800 ms.
        /// </summary>
        private void Connect()
        {

            // Set only when Open succeeds, and this is what ends the loop early.
            bool connected = false;

            // int.Parse throws if either setting is missing or not a number, and that exception
            // goes to OnStart's catch, which stops the service.
            int initialTimeout = int.Parse(ConfigurationManager.AppSettings["StartReconnectTimeout"]);
            int maxTry = int.Parse(ConfigurationManager.AppSettings["StartReconnectCount"]);
            // The number of tries made so far. A StartReconnectCount of zero or less means no
            // connection is ever attempted.
            int tryCnt=0;

            // The using block disposes the connection when Connect returns, so a successful open
            // serves only as a probe and nothing stays open.
            using (MySqlConnection connection = new MySqlConnection(ConfigurationManager.AppSettings["ConnectionString"].ToString()))
            {
                // Exits on the first successful open or once maxTry attempts have been made.
                while (!connected && tryCnt < maxTry)
                {
                    // The post-increment makes the first pass see zero, so the first attempt runs
                    // without waiting and only later attempts sleep.
                    if (tryCnt++ != 0)
                    {
                        // Log try reconnect to sql
                        EventLogger.WriteToEventLog("Wait and repeat connect", "MasterController Service", EventLogEntryType.Information, Resource.EventViewerFolder);

                        // The delay grows before it is used, so even the first retry waits the
                        // base timeout plus 400 ms.
                        initialTimeout += 400; // increase time out between fail connect
                        // Only the Windows service manager takes the request (Mono: NotImplementedException).
                        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                            this.RequestAdditionalTime(initialTimeout); // inform windows to wait start pending
                        else
                            EventLogger.WriteToEventLog("Request for additional start time skipped: no service manager on this platform", "MasterController Service", EventLogEntryType.Information, Resource.EventViewerFolder);
                        // The sleep runs on the start thread, so OnStart stays blocked for the sum
                        // of all the waits.
                        System.Threading.Thread.Sleep(initialTimeout); // pause thread
                    }
                    // try connect
                    try
                    {
                        // Any open failure is swallowed by the empty catch below, which leaves
                        // connected false and lets the loop try again.
                        connection.Open();
                        // Reaching this line means the open succeeded, which ends the loop.
                        connected = true;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Loads this process's config file, rewrites the behavior, base address, binding and
        /// bindingConfiguration of each service whose behavior belongs to one of the four known
        /// families so they match the SSL setting, then saves the file. After that it configures
        /// the report directory and refreshes the services section in memory. Services with other
        /// behaviors, or with none, are left as they are.
        /// </summary>
        private void UpdateServiceConfig()
        {
            // An exception anywhere before the save leaves the file on disk unchanged. Either way
            // it is only logged, so startup continues.
            try
            {
                // The whole config file is edited as plain XML and saved back to the same path it
                // was loaded from.
                XmlDocument xDocService = new XmlDocument();

                // Get name and location of config file
                String configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

                // Load config in memmory
                xDocService.Load(configFile);

                // Fetch all services
                XmlNodeList serviceNodeList = xDocService.SelectNodes(@"//system.serviceModel/services/service");

                // Check if ssl enabled
                bool enableSSL = false;
                // A missing or blank setting keeps SSL off.
                string SSLEnabled = ConfigurationManager.AppSettings["SSLEnabled"];
                if (!string.IsNullOrWhiteSpace(SSLEnabled))
                {
                    // Only "true" in any letter case turns SSL on, so values such as "1" or "yes"
                    // mean plain HTTP.
                    enableSSL = Boolean.TrueString.Equals(SSLEnabled, StringComparison.OrdinalIgnoreCase);
                }

                // Update url behaviour and bindings
                foreach (XmlNode serviceNode in serviceNodeList)
                {
                    // A service element with no behaviorConfiguration attribute gets null here and
                    // is skipped entirely.
                    XmlNode behaviorAttribute = serviceNode.Attributes.GetNamedItem("behaviorConfiguration");
                    string behaviorConfiguration = behaviorAttribute != null ? behaviorAttribute.Value : null;

                    // From here on, behaviorConfiguration keeps the value as it was read, even
                    // after the attribute is rewritten below. The later checks still match,
                    // because each predicate accepts both the plain and the Https name.
                    if (behaviorConfiguration != null)
                    {
                        // Only services in the ApiService, Zalrotor, Ceritalk and
                        // CeritalkQualified families are rewritten. Their base addresses and
                        // endpoints are left alone otherwise.
                        if (isApiServiceZalrotor(behaviorConfiguration)
                            || isApiService(behaviorConfiguration)
                            || isCeriTalkQualified(behaviorConfiguration)
                            || isCeriTalk(behaviorConfiguration))
                        {
                            // Each family is mapped to its Https or plain behavior name, so the
                            // rewrite works in both directions. For example, "ApiServiceBehavior"
                            // becomes "ApiServiceHttpsBehavior" when SSL is on, and it goes back
                            // on a later start with SSL off.
                            if (enableSSL)
                            {
                                if (isApiServiceZalrotor(behaviorConfiguration))
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "ApiServiceHttpsZalrotorBehavior";
                                if (isApiService(behaviorConfiguration))
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "ApiServiceHttpsBehavior";
                                if (isCeriTalk(behaviorConfiguration))
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "CeritalkHttpsBehavior";
                                if (isCeriTalkQualified(behaviorConfiguration))
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "CeritalkQualifiedHttpsBehavior";
                            }
                            else
                            {
                                if (isApiServiceZalrotor(behaviorConfiguration))
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "ApiServiceZalrotorBehavior";
                                if (isApiService(behaviorConfiguration))
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "ApiServiceBehavior";
                                if (isCeriTalk(behaviorConfiguration))
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "CeritalkBehavior";
                                if (isCeriTalkQualified(behaviorConfiguration))
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "CeritalkQualifiedBehavior";
                            }

                            // Only direct children named "host" or "endpoint" are handled, and any
                            // other child element is ignored.
                            foreach (XmlNode childNode in serviceNode.ChildNodes)
                            {
                                Console.WriteLine("childNode is " + childNode.Name);
                                // host
                                if (childNode.Name.Equals("host"))
                                {
                                    // Assumes the first child of host is the baseAddresses element
                                    // and that its first child is an element carrying a
                                    // baseAddress attribute. Only that first base address is
                                    // rewritten.
                                    XmlNode baseAddresses = childNode.FirstChild;
                                    XmlNode baseAddress = baseAddresses.FirstChild;

                                    string address = baseAddress.Attributes.GetNamedItem("baseAddress").Value;

                                    // The scheme is switched by plain text replacement, so an
                                    // address already in the target scheme is left as it is.
                                    if (enableSSL)
                                        address = address.Replace("http://", "https://");
                                    else
                                        address = address.Replace("https://", "http://");

                                    // Get the host name
                                    UriBuilder uribuilder = new UriBuilder(address);
                                    uribuilder.Host = System.Net.Dns.GetHostName();

                                    address = uribuilder.Uri.OriginalString;

                                    baseAddress.Attributes.GetNamedItem("baseAddress").Value = address;
                                }
                                // endpoint
                                if (childNode.Name.Equals("endpoint"))
                                {
                                    // Every endpoint must carry an address attribute. Without one,
                                    // GetNamedItem returns null, the rewrite aborts into the
                                    // catch, and nothing is saved.
                                    string address = childNode.Attributes.GetNamedItem("address").Value;

                                    // Only endpoints with an empty address get their binding
                                    // changed. Named endpoints are handled only by the mex check
                                    // below.
                                    if (String.IsNullOrEmpty(address))
                                    {
                                        if (enableSSL)
                                        {
                                            // The binding and bindingConfiguration attributes must
                                            // already be present, because GetNamedItem does not
                                            // create missing attributes.
                                            if (isApiService(behaviorConfiguration)
                                                || isApiServiceZalrotor(behaviorConfiguration))
                                            {
                                                // basicHttpBinding with the Transport security of the Https configuration
                                                // (Mono knows no basicHttpsBinding).
                                                childNode.Attributes.GetNamedItem("binding").Value = "basicHttpBinding";
                                                childNode.Attributes.GetNamedItem("bindingConfiguration").Value = "CustomBasicHttpsBindingConfiguration";
                                            }

                                            // Ceritalk endpoints keep their binding attribute, and
                                            // only the named bindingConfiguration switches between
                                            // the Https and plain variants.
                                            if (isCeriTalk(behaviorConfiguration)
                                                || isCeriTalkQualified(behaviorConfiguration))
                                            {
                                                childNode.Attributes.GetNamedItem("bindingConfiguration").Value =
                                                    "Soap11HttpsBinding";
                                            }
                                        }
                                        else
                                        {
                                            if (isApiService(behaviorConfiguration)
                                                || isApiServiceZalrotor(behaviorConfiguration))
                                            {
                                                childNode.Attributes.GetNamedItem("binding").Value = "basicHttpBinding";
                                                childNode.Attributes.GetNamedItem("bindingConfiguration").Value = "CustomBasicHttpBindingConfiguration";
                                            }
                                            if (isCeriTalk(behaviorConfiguration)
                                                || isCeriTalkQualified(behaviorConfiguration))
                                            {
                                                childNode.Attributes.GetNamedItem("bindingConfiguration").Value =
                                                    "Soap11Binding";
                                            }

                                        }
                                    }

                                    // Metadata endpoints addressed "mex" get the mex binding that
                                    // matches the scheme chosen for the base address above.
                                    if (address.Equals("mex"))
                                    {
                                        if (enableSSL)
                                            childNode.Attributes.GetNamedItem("binding").Value = "mexHttpsBinding";
                                        else
                                            childNode.Attributes.GetNamedItem("binding").Value = "mexHttpBinding";
                                    }
                                }
                            }
                        }
                    }
                }

                // Save document in config file
                xDocService.Save(configFile);

                // Get report path
                string reportPath = CommonLogic.Instance.GetAuroraReportFolderPath();

                // Set new report location to web app
                ReportLogic.Instance.ConfigureReportDirectory(reportPath);

                // Here we update config setting in our memory/ So it will use updated configuration
                ConfigurationManager.RefreshSection("system.serviceModel/services");

            }
            catch (Exception ex)
            {
                // Same message composition as in OnStart.
                string message = ex.ToString();
                if (ex.InnerException != null)
                {
                    message = message + " " + ex.InnerException.Message.ToString();
                }
                // Create event log entry
                EventLogger.WriteToEventLog(message, "MasterController Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Copies SSLEnabled and the "port" value from this process's app settings into the
        /// SSLEnabled and SSLPort entries of the web application's Web.config. It returns without
        /// any change when no web application path is found, and any error is logged rather than
        /// thrown.
        /// </summary>
        private void updateWebConfig()
        {
            try
            {
                string webConfigDirectory = Shared.WebAdmin.SystemManager.GetWebApplicationPath();
                String webConfigFile = "";
                // A null, empty or whitespace path skips the web config update without logging
                // anything.
                if (String.IsNullOrWhiteSpace(webConfigDirectory))
                    return;

                if (webConfigDirectory != null)
                {
                    // Path.GetFileName of a bare file name returns it unchanged, so this is simply
                    // the directory plus "Web.config".
                    webConfigFile = Path.Combine(webConfigDirectory, Path.GetFileName("Web.config"));
                }
                XmlDocument webConfigXDoc = new XmlDocument();
                // Load config in memmory
                webConfigXDoc.Load(webConfigFile);

                // appSettings is looked up only as a direct child of the root element. If it is
                // missing, the foreach throws, and the catch logs the error without saving.
                var appsettingNode = (XmlElement)webConfigXDoc.DocumentElement;
                XmlNode appSettings = appsettingNode.SelectSingleNode("appSettings");

                foreach (XmlNode settingNode in appSettings.ChildNodes)
                {
                    // Skips comment and text nodes, which have no attributes, and elements such as
                    // clear that have no key.
                    if (settingNode.Attributes == null || settingNode.Attributes.GetNamedItem("key") == null)
                        continue;
                    string key = settingNode.Attributes.GetNamedItem("key").Value;
                    if (key == "SSLEnabled")
                    {

                        string sslEnabled = ConfigurationManager.AppSettings["SSLEnabled"];
                        // The value attribute must exist on the entry. A missing SSLEnabled
                        // setting here writes an empty value.
                        settingNode.Attributes.GetNamedItem("value").Value = sslEnabled;

                    }

                    if (key == "SSLPort")
                    {
                        // The web application's SSLPort takes the service's "port" setting, which
                        // keeps the same value under a different key.
                        settingNode.Attributes.GetNamedItem("value").Value =
                            ConfigurationManager.AppSettings["port"];
                    }
                }

                // Save document in config file
                webConfigXDoc.Save(webConfigFile);
            }
            catch (Exception ex)
            {
                // Logged under its own source name and with a prefix, so it can be told apart from
                // the service's other errors.
                string message = ex.ToString();
                if (ex.InnerException != null)
                {
                    message = message + " " + ex.InnerException.Message.ToString();
                }
                // Create event log entry
                EventLogger.WriteToEventLog("Error occured while UpdateAppConfig: " + message, "updateWebConfig", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Each predicate is an exact, case-sensitive match against the plain and the Https name of
        /// one family, and it returns false for null. The Zalrotor names contain "Https" in the
        /// middle rather than after "ApiService".
        /// </summary>
        private bool isApiServiceZalrotor(string behaviorConfiguration)
        {
            return ("ApiServiceHttpsZalrotorBehavior".Equals(behaviorConfiguration)
                || "ApiServiceZalrotorBehavior".Equals(behaviorConfiguration));
        }

        private bool isApiService(string behaviorConfiguration)
        {
            return ("ApiServiceBehavior".Equals(behaviorConfiguration)
                || "ApiServiceHttpsBehavior".Equals(behaviorConfiguration));
        }

        private bool isCeriTalk(string behaviorConfiguration)
        {
            return ("CeritalkBehavior".Equals(behaviorConfiguration)
                || "CeritalkHttpsBehavior".Equals(behaviorConfiguration));
        }

        private bool isCeriTalkQualified(string behaviorConfiguration)
        {
            return ("CeritalkQualifiedBehavior".Equals(behaviorConfiguration)
                || "CeritalkQualifiedHttpsBehavior".Equals(behaviorConfiguration));
        }

        /// <summary>
        /// Only writes the stop entry to the log. Nothing started in OnStart is shut down here.
        /// </summary>
        protected override void OnStop()
        {
            // Create event log entry
            EventLogger.WriteToEventLog("Master Controller Service Stopped", "MasterController Service", EventLogEntryType.Information, Resource.EventViewerFolder);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so in practice only the base disposal
            // runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CanHandlePowerEvent = true;
            this.CanHandleSessionChangeEvent = true;
            this.CanPauseAndContinue = true;

            this.ServiceName = "Controller";
        }
    } /// End class
} /// End namespace
