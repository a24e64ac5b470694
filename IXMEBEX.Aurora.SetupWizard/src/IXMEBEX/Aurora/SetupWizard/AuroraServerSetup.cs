using System;
using System.Configuration.Install;
using System.Diagnostics;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.SetupWizard.Properties;
using Microsoft.Win32;

namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// Installs the master controller: its Windows service and its entry among the installed
    /// programs, which the next setup finds through Installation.GetAppNameGuid.
    /// </summary>
    class AuroraServerSetup
    {
        private readonly string masterControllerExe;

        public AuroraServerSetup(string masterControllerExe)
        {
            this.masterControllerExe = masterControllerExe;
        }

        /// <summary>
        /// Installs the service with the report folder as its installer parameter, then registers
        /// the product under its name and this setup's version.
        /// </summary>
        public void Install(string reportFolder)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                ManagedInstallerClass.InstallHelper(new string[] { "/ReportPath=" + reportFolder, masterControllerExe });
            }
            else
            {
                EventLogger.WriteToEventLog("Service install skipped: the Windows service installer is not on this platform", "Controller Installer", EventLogEntryType.Information, Resources.EventViewerFolder);
            }

            string appGuid = Installation.GetAppNameGuid(Resources.ServerControllerName) ?? Guid.NewGuid().ToString("B").ToUpper();
            using (RegistryKey app = Registry.LocalMachine.CreateSubKey(Installation.UninstallKeyName + "\\" + appGuid))
            {
                app.SetValue("DisplayName", Resources.ServerControllerName);
                app.SetValue("DisplayVersion", Settings.CurrentVersion);
                app.SetValue("Publisher", Resources.Publisher);
            }
        }
    }
}
