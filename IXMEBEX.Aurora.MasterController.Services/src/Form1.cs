/*
 * A desktop form that runs the controller's startup in-process for testing. On load it records the
 * network identity, rewrites the service config and Web.config for the SSL mode, and starts the
 * host, the same as the service but without the database wait. Its config rewrite also sets a
 * fixed port per service family. Buttons call the job service, write a generated template to disk,
 * and drive licence activation through a remoting proxy to a local verifier. A separate group of
 * methods sets up SQL query notifications: Initialization must run first, SomeMethod subscribes,
 * each change handler subscribes again, and Termination stops the listener.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Wcf.Implementation;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using System.Data.SqlClient;
using IXMEBEX.Aurora.MasterController.Services.Properties;
using IXMEBEX.Aurora.Shared.Errors;
using System.Configuration;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using System.Diagnostics;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Licence;
using IXMEBEX.Aurora.MasterController.Wcf;

namespace IXMEBEX.Aurora.MasterController.Services
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Only builds the controls. The startup work happens in Form1_Load, which the designer
        /// wires to the Load event.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Created only by Initialization and used by SomeMethod, so it is null until
        /// Initialization has run.
        /// </summary>
        SqlConnection connection;

        /// <summary>
        /// Passed only to SqlDependency.Stop in Termination, while Start in Initialization uses the
        /// default queue.
        /// </summary>
        string queueName = "temps";

        /// <summary>
        /// Shared by the connection and by the SqlDependency Start and Stop calls, which must use
        /// the same string for the listener to match.
        /// </summary>
        string connectionString = "Data source=192.168.0.18; uid=sa; pwd=<password>; database=Aurora_new; persist security info=false";

        /// <summary>
        /// Disposes the connection during finalization, and only if Initialization created one.
        /// </summary>
        ~Form1()
        {
            if (connection != null)
                connection.Dispose();
        }

        /// <summary>
        /// SqlDependency.Start must be called before any dependency is created, or notifications
        /// cannot be delivered. Both the listener and the connection depend on this method running
        /// before SomeMethod.
        /// </summary>
        void Initialization()
        {
            this.connection = new SqlConnection(connectionString);

            SqlDependency.Start(connectionString);
        }

        /// <summary>
        /// Runs the GetTemplates stored procedure with a SqlDependency attached, so the next change
        /// to its result set raises OnDependencyChange. It throws if Initialization has not run,
        /// because this.connection is then null.
        /// </summary>
        void SomeMethod()
        {
            // Make sure you set Connection and Notification properties.
            SqlCommand command = new SqlCommand("GetTemplates", this.connection);

            command.CommandType = CommandType.StoredProcedure;

            // The dependency must be bound to the command before the command runs, because the
            // subscription is registered when the command executes.
            SqlDependency dependency = new SqlDependency(command);
            dependency.OnChange += new OnChangeEventHandler(OnDependencyChange);

            // Fill opens and closes the connection itself. The data is thrown away, and running
            // the query only serves to register the notification.
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                DataSet result = new DataSet();
                adapter.Fill(result);
            }
        }

        /// <summary>
        /// A SqlDependency fires at most once, so after a change this handler runs SomeMethod to
        /// subscribe again. Notifications of other types, such as subscription errors, are ignored
        /// and end the subscription chain.
        /// </summary>
        void OnDependencyChange(Object sender, SqlNotificationEventArgs e)
        {
            if (e.Type == SqlNotificationType.Change)
            {
                // Обработка изменений полученного набора данных происходит здесь.

                // Поскольку нет никакой гарантии, что обрабатывающий код будет находиться
                // в потоке, который принадлежит создавшему зависимость, необходимо сразу после
                // возвращения управления из события OnChange удалить обработчик, иначе возникнет ошибка.
                SqlDependency dependency = (SqlDependency)sender;
                // Detaches from the dependency that fired, which is no longer used after this
                // call.
                dependency.OnChange -= OnDependencyChange;

                // Shows a message box for every change, and the subscription is renewed only after
                // the box is dismissed.
                MessageBox.Show("Changed");

                // Повторный вызов нашего метода на получение данных из БД.
                SomeMethod();
            }
        }

        /// <summary>
        /// Uses the same connection string as Initialization together with the named queue.
        /// </summary>
        void Termination()
        {
            SqlDependency.Stop(this.connectionString, this.queueName);
        }


        /// <summary>
        /// Runs the service's startup steps in the same order, except for the database wait and the
        /// start log entry. The config rewrites log their own errors, so only failures in
        /// SetMacAndIPAddress or Start reach the catch.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                // The return value saying whether the info was saved is ignored here.
                new Controller().SetMacAndIPAddress(null, false);

                // Must run before Start, for the same reason as in the service: the host reads the
                // rewritten and refreshed services section.
                UpdateServiceConfig();

                // The web config is updated with the same SSL flag that drove the service config
                // rewrite.
                updateWebConfig();

                // Start the service host and listener
                new Controller().Start();

            }
            catch (Exception ex)
            {
                // The event log gets the full text, while the user sees only the short message.
                string message = ex.ToString();
                if (ex.InnerException != null)
                {
                    message = message + " " + ex.InnerException.Message.ToString();
                }

                // Create event log entry

                EventLogger.WriteToEventLog(message, "MasterController Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                // The user is pointed to the event log for the full details.
                MessageBox.Show(ex.Message+" See event viewer for more information.");
                // A failed startup closes the form, and so the test session ends.
                Close();
            }
        }

        /// <summary>
        /// Same rewrite as the service's, except that it also fixes the port of each base address
        /// by service kind. HTTPS uses 44301 for isApiServiceZalrotor, 44302 for
        /// isCeriTalkQualified, 44303 for isCeriTalk and 44304 for isApiService. HTTP uses 1002,
        /// 1003, the scheme default and 1001 respectively.
        /// </summary>
        private void UpdateServiceConfig()
        {
            // Errors are only logged, so Form1_Load continues to updateWebConfig and Start.
            try
            {
                XmlDocument xDocService = new XmlDocument();

                // Get name and location of config file
                String configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

                // Load config in memmory
                xDocService.Load(configFile);

                // Fetch all services
                XmlNodeList serviceNodeList = xDocService.SelectNodes(@"//system.serviceModel/services/service");

                // Check if ssl enabled
                bool enableSSL = false;
                // The same rule as the service: only "true" in any letter case enables SSL.
                string SSLEnabled = ConfigurationManager.AppSettings["SSLEnabled"];
                if (!string.IsNullOrWhiteSpace(SSLEnabled))
                {
                    enableSSL = Boolean.TrueString.Equals(SSLEnabled, StringComparison.OrdinalIgnoreCase);
                }

                // Update url behaviour and bindings
                foreach (XmlNode serviceNode in serviceNodeList)
                {
                    // Reset for each service. A value of -1 makes UriBuilder use the scheme's
                    // default port. Services outside the four families keep -1, but they never
                    // reach the host rewrite.
                    int port = -1;
                    XmlNode behaviorAttribute = serviceNode.Attributes.GetNamedItem("behaviorConfiguration");
                    string behaviorConfiguration = behaviorAttribute != null ? behaviorAttribute.Value : null;

                    if (behaviorConfiguration != null)
                    {
                        if (isApiServiceZalrotor(behaviorConfiguration)
                            || isApiService(behaviorConfiguration)
                            || isCeriTalkQualified(behaviorConfiguration)
                            || isCeriTalk(behaviorConfiguration))
                        {
                            if (enableSSL)
                            {
                                if (isApiServiceZalrotor(behaviorConfiguration))
                                {
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "ApiServiceHttpsZalrotorBehavior";
                                    // Each family branch sets both the behavior name and the port,
                                    // so the port follows the family even when the behavior
                                    // already had its target name.
                                    port = 44301;
                                }
                                if (isApiService(behaviorConfiguration))
                                {
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "ApiServiceHttpsBehavior";
                                    port = 44304;
                                }
                                if (isCeriTalk(behaviorConfiguration))
                                {
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "CeritalkHttpsBehavior";
                                    port = 44303;
                                }
                                if (isCeriTalkQualified(behaviorConfiguration))
                                {
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "CeritalkQualifiedHttpsBehavior";
                                    port = 44302;
                                }
                            }
                            else
                            {
                                if (isApiServiceZalrotor(behaviorConfiguration))
                                {
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "ApiServiceZalrotorBehavior";
                                    port = 1002;
                                }
                                if (isApiService(behaviorConfiguration))
                                {
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "ApiServiceBehavior";
                                    port = 1001;
                                }
                                if (isCeriTalk(behaviorConfiguration))
                                {
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "CeritalkBehavior";
                                    port = -1;
                                }
                                if (isCeriTalkQualified(behaviorConfiguration))
                                {
                                    serviceNode.Attributes.GetNamedItem("behaviorConfiguration").Value =
                                        "CeritalkQualifiedBehavior";
                                    port = 1003;
                                }
                            }

                            // Same child walk as the service, and only host and endpoint children
                            // are touched.
                            foreach (XmlNode childNode in serviceNode.ChildNodes)
                            {
                                Console.WriteLine("childNode is " + childNode.Name);
                                // host
                                if (childNode.Name.Equals("host"))
                                {
                                    // Same shape assumption as the service: host, then
                                    // baseAddresses, then a first base address element.
                                    XmlNode baseAddresses = childNode.FirstChild;
                                    XmlNode baseAddress = baseAddresses.FirstChild;

                                    string address = baseAddress.Attributes.GetNamedItem("baseAddress").Value;

                                    // The scheme is switched first, so a port of -1 resolves to
                                    // the new scheme's default.
                                    if (enableSSL)
                                        address = address.Replace("http://", "https://");
                                    else
                                        address = address.Replace("https://", "http://");

                                    // Get the host name
                                    UriBuilder uribuilder = new UriBuilder(address);
                                    uribuilder.Port = port;
                                    uribuilder.Host = System.Net.Dns.GetHostName();

                                    // The rebuilt URI's string is written back. Its port comes
                                    // from the family table, whatever was in the file.
                                    address = uribuilder.Uri.OriginalString;

                                    baseAddress.Attributes.GetNamedItem("baseAddress").Value = address;
                                }
                                // endpoint
                                if (childNode.Name.Equals("endpoint"))
                                {
                                    // A missing address attribute aborts the whole rewrite into
                                    // the catch before the save.
                                    string address = childNode.Attributes.GetNamedItem("address").Value;

                                    // Binding changes apply only to endpoints with an empty
                                    // address, as in the service.
                                    if (String.IsNullOrEmpty(address))
                                    {
                                        if (enableSSL)
                                        {
                                            if (isApiService(behaviorConfiguration)
                                                || isApiServiceZalrotor(behaviorConfiguration))
                                            {
                                                childNode.Attributes.GetNamedItem("binding").Value
                                                    = "basicHttpBinding"; // with the Transport security of the Https configuration (Mono knows no basicHttpsBinding)
                                                // The bindingConfiguration attribute must already
                                                // exist on the endpoint.
                                                childNode.Attributes.GetNamedItem("bindingConfiguration").Value = "CustomBasicHttpsBindingConfiguration";
                                            }

                                            if (isCeriTalk(behaviorConfiguration)
                                                || isCeriTalkQualified(behaviorConfiguration))
                                            {
                                                // Ceritalk endpoints change only their
                                                // bindingConfiguration.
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
                                                // This sets the plain HTTP counterparts of the
                                                // settings in the SSL branch.
                                                childNode.Attributes.GetNamedItem("bindingConfiguration").Value = "CustomBasicHttpBindingConfiguration";
                                            }
                                            if (isCeriTalk(behaviorConfiguration)
                                                || isCeriTalkQualified(behaviorConfiguration))
                                            {
                                                // The plain SOAP 1.1 binding configuration is used
                                                // when SSL is off.
                                                childNode.Attributes.GetNamedItem("bindingConfiguration").Value =
                                                    "Soap11Binding";
                                            }

                                        }
                                    }

                                    // The mex binding follows the SSL flag, so metadata stays
                                    // reachable on the new scheme.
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

                // Here we update config setting in our memory/ So it will use updated configuration
                ConfigurationManager.RefreshSection("system.serviceModel/services");

                // Get report path
                string reportPath = CommonLogic.Instance.GetAuroraReportFolderPath();

                // Set new report location to web app
                ReportLogic.Instance.ConfigureReportDirectory(reportPath);
            }
            catch (Exception ex)
            {
                // Same message composition as Form1_Load. The error is logged, not shown.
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
        /// Same Web.config sync as the service: SSLEnabled and SSLPort are copied from this
        /// process's SSLEnabled and port settings.
        /// </summary>
        private void updateWebConfig()
        {
            try
            {
                string webConfigDirectory = Shared.WebAdmin.SystemManager.GetWebApplicationPath();
                String webConfigFile = "";
                // With no web application path, it returns silently.
                if (String.IsNullOrWhiteSpace(webConfigDirectory))
                    return;

                if (webConfigDirectory != null)
                {
                    // This resolves to the directory plus "Web.config".
                    webConfigFile = Path.Combine(webConfigDirectory, Path.GetFileName("Web.config"));
                }
                XmlDocument webConfigXDoc = new XmlDocument();
                // Load config in memmory
                webConfigXDoc.Load(webConfigFile);

                var appsettingNode = (XmlElement)webConfigXDoc.DocumentElement;
                // A missing appSettings element under the root makes the loop throw, and the error
                // is logged.
                XmlNode appSettings = appsettingNode.SelectSingleNode("appSettings");

                foreach (XmlNode settingNode in appSettings.ChildNodes)
                {
                    // Skips nodes without attributes and elements without a key.
                    if (settingNode.Attributes == null || settingNode.Attributes.GetNamedItem("key") == null)
                        continue;
                    string key = settingNode.Attributes.GetNamedItem("key").Value;
                    if (key == "SSLEnabled")
                    {
                        string sslEnabled = ConfigurationManager.AppSettings["SSLEnabled"];
                        // The value attribute must already exist on the entry.
                        settingNode.Attributes.GetNamedItem("value").Value = sslEnabled;

                    }

                    if (key == "SSLPort")
                    {
                        // The SSLPort entry gets the "port" value.
                        settingNode.Attributes.GetNamedItem("value").Value =
                            ConfigurationManager.AppSettings["port"];
                    }
                }

                // Save document in config file
                webConfigXDoc.Save(webConfigFile);
            }
            catch (Exception ex)
            {
                // Logged under the "updateWebConfig" source with the same prefix as the service.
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
        /// These predicates are the same exact, case-sensitive checks as the service's, and each
        /// accepts a family's plain and Https names.
        /// </summary>
        private bool isApiServiceZalrotor(string behaviorConfiguration)
        {
            return ("ApiServiceHttpsZalrotorBehavior".Equals(behaviorConfiguration)
                || "ApiServiceZalrotorBehavior".Equals(behaviorConfiguration));
        }

        /// <summary>
        /// Matches "ApiServiceBehavior" or "ApiServiceHttpsBehavior", and false for null.
        /// </summary>
        private bool isApiService(string behaviorConfiguration)
        {
            return ("ApiServiceBehavior".Equals(behaviorConfiguration)
                || "ApiServiceHttpsBehavior".Equals(behaviorConfiguration));
        }

        /// <summary>
        /// Matches the two Ceritalk names only, so the Qualified names fall to the next predicate.
        /// </summary>
        private bool isCeriTalk(string behaviorConfiguration)
        {
            return ("CeritalkBehavior".Equals(behaviorConfiguration)
                || "CeritalkHttpsBehavior".Equals(behaviorConfiguration));
        }

        /// <summary>
        /// Matches the two CeritalkQualified names only.
        /// </summary>
        private bool isCeriTalkQualified(string behaviorConfiguration)
        {
            return ("CeritalkQualifiedBehavior".Equals(behaviorConfiguration)
                || "CeritalkQualifiedHttpsBehavior".Equals(behaviorConfiguration));
        }

        /// <summary>
        /// Calls GetTemplates with "0" on a new JobService and discards the result, so any effect
        /// comes only from the call itself.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            JobService js = new JobService();

            js.GetTemplates("0");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Uses the singleton template logic, which is the same instance the rest of the
            // process uses.
            TemplateLogic logic = TemplateLogic.Instance;

            // Loads job 25 and then sets template 15 on the returned contract, so the generator
            // gets job 25's data with template 15.
            JobContract jobRow = JobLogic.Instance.GetJobInfo(25);
            jobRow.TemplateId = 15;

            // The generator returns XML as a string, which is parsed next.
            string xmlString = logic.GenerateTemplateXml(jobRow);
            XmlDocument xmlDocument = new XmlDocument();
            // LoadXml throws if the generated string is not well-formed XML, and nothing is
            // written in that case.
            xmlDocument.LoadXml(xmlString);

            //Write template to disk
            XmlTextWriter fileTmpNetwork = new XmlTextWriter(@"C:\template.xml", null);
            // Indented formatting makes the saved file readable line by line.
            fileTmpNetwork.Formatting = Formatting.Indented;
            xmlDocument.Save(fileTmpNetwork);
            // Closing flushes and releases the file, and without it the output could be left
            // incomplete.
            fileTmpNetwork.Close();
            fileTmpNetwork = null;
            xmlDocument = null;

        }

        /// <summary>
        /// Activates the licence key typed in the text box through the verifier and shows the
        /// returned result and message.
        /// </summary>
        private void Activate_button_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            // The address is a tcp remoting URL to port 9002 on the local loopback address, with
            // the verifier service type from resources as its path.
            string addr = String.Format("{0}://{1}:{2}/{3}"
                , "tcp", "127.0.0.1", 9002
                , Resource.VerifierServiceType);
            // GetObject only builds a proxy and contacts nothing. An unreachable verifier
            // therefore fails at the first method call, and this handler has no catch.
            IVerifier svc = Activator.GetObject(typeof (IVerifier), addr) as IVerifier;
            
            // msg is filled by the verifier through the out parameter.
            bool res = svc.Activate(licence_textBox.Text, out msg);

            MessageBox.Show("Activation result:>" + res + " msg:>" + msg);
        }

        /// <summary>
        /// Runs the offline activation sequence: it shows the current activation and licence state,
        /// asks the verifier for an activation request for the typed key, and, if a response file
        /// path is given, activates from that file and shows the state again.
        /// </summary>
        private void offline_button_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            string addr = String.Format("{0}://{1}:{2}/{3}"
                , "tcp", "127.0.0.1", 9002
                , Resource.VerifierServiceType);
            IVerifier svc = Activator.GetObject(typeof (IVerifier), addr) as IVerifier;

            string savedlicKey;
            // Reads the last activation type and the saved key before anything changes.
            LicenceActivationType svcActivationType = svc.GetLastActivationInfo(out savedlicKey);
            MessageBox.Show("Before Activation type:>" + svcActivationType + " licKey:>" + savedlicKey);

            // The allowed count and expiry are shown before and after activation, so the effect
            // can be compared.
            int licAllowedVUCnt = svc.GetLicenceAllowedVUCnt();
            // TimeSpan.Days drops the fractional day. 36 hours left shows 1, and an expiry already
            // past shows a negative number.
            int licExpiresIn = (svc.GetLicenceExpireDate()-DateTime.Now).Days;
            MessageBox.Show("Before Activation Licence expire in:>" 
                + licExpiresIn + " allowed vu cnt:>" + licAllowedVUCnt);

            //gen request
            
            svc.GetActivationRequest(licence_textBox.Text,out msg);
            //load response
            if (!string.IsNullOrEmpty(responcepath_textBox.Text))
            {
                // The whole response file is read as UTF-8 text. A missing or unreadable path
                // throws out of the click handler.
                string licResp = File.ReadAllText(responcepath_textBox.Text
                    , Encoding.UTF8);

                //activate from file response
                bool res = svc.ActivateFromFile(licResp, out msg);
                // This shows the outcome of activating from the file.
                MessageBox.Show("Activation result:>" + res + " msg:>" + msg);

                // This is reset before the verifier fills it again through the out parameter.
                savedlicKey = string.Empty;
                svcActivationType = svc.GetLastActivationInfo(out savedlicKey);
                MessageBox.Show("After Activation type:>" + svcActivationType + " licKey:>" + savedlicKey);

                // The count and expiry are read again after activation.
                licAllowedVUCnt = svc.GetLicenceAllowedVUCnt();
                licExpiresIn = (svc.GetLicenceExpireDate() - DateTime.Now).Days;
                MessageBox.Show("After Activation Licence expire in:>"
                    + licExpiresIn + " allowed vu cnt:>" + licAllowedVUCnt);
            }
        }
    }
}
