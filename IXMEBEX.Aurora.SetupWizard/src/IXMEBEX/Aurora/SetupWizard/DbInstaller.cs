/*
 * Installs the controller's database side from settings stored in the registry. Install reads the
 * service user, report path, connection string and template flag, creates the database, then
 * applies upgrades until they report success. It then runs the server setup with the report path
 * and, if the flag allows, installs templates.
 */
using System;
using System.Diagnostics;
using IXMEBEX.Aurora.Shared.Errors;
using Microsoft.Win32;
using IXMEBEX.Aurora.SetupWizard.Properties;

namespace IXMEBEX.Aurora.SetupWizard
{
    class DbInstaller
    {
        public bool Install(string masterControllerExe)
        {

            EventLogger.WriteToEventLog("Install", "Controller Installer", EventLogEntryType.Information, Resources.EventViewerFolder);

            // registry variables
            string connectionString = string.Empty;
            string ReportingWebsiteAppFolder = string.Empty;
            bool installTemplates = true;

            RegistryKey key;
            string serviceUsername;
            // If the settings key is missing, OpenSubKey returns null and the first GetValue
            // throws, as does reading a missing ServiceUserName; each error is logged and
            // rethrown.
            try
            {
                key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Obratia\Aurora\Settings");

                serviceUsername = key.GetValue("ServiceUserName").ToString();
                ReportingWebsiteAppFolder = (string)key.GetValue("ReportPath");
                connectionString = (string)key.GetValue("ConnectionString");
                // bool.Parse throws when the value is absent or is not "True" or "False", ignoring
                // case.
                installTemplates = bool.Parse((string)key.GetValue("InstallTemplates"));
                EventLogger.WriteToEventLog("SERVICE_USERNAME=" + serviceUsername, "Controller Installer", EventLogEntryType.Information, Resources.EventViewerFolder);
            }
            catch (Exception exc)
            {
                EventLogger.WriteToEventLog(exc.Message, "Controller Installer", EventLogEntryType.Error, "Obratia");
                throw exc;
            }

            AuroraSetup setup = new AuroraSetup(masterControllerExe);
            // Only whether the connection string is empty is logged, never its value.
            EventLogger.WriteToEventLog("CONNECTION_STRING=" + (string.IsNullOrEmpty(connectionString) ? "<empty>" : "<set>"), "Controller Installer", EventLogEntryType.Information, Resources.EventViewerFolder);
            setup.connectionStringPar = connectionString;

            setup.CreateDatabase();

            // upgrade database if needed
            bool retval;
            // UpdateDatabase is called again until it returns true, with no attempt limit.
            do
            {
                retval = setup.UpdateDatabase();
            } while (!retval);

            AuroraServerSetup serverSetup = new AuroraServerSetup(masterControllerExe);
            serverSetup.Install(ReportingWebsiteAppFolder);

            EventLogger.WriteToEventLog(installTemplates.ToString(), "Controller Installer INSTALL_TEMPLATES", EventLogEntryType.Information, Resources.EventViewerFolder);
            if (installTemplates == true)
            {
                setup.InstallTemplates();
            }

            // The method only returns true; any failure surfaces as an exception.
            return true;
        }
    }
}
