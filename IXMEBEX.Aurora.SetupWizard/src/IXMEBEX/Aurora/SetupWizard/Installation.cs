using System.Windows.Forms;
using Microsoft.Win32;

namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// The install the wizard runs and the look-up of the installed product.
    /// </summary>
    class Installation
    {
        /// <summary>
        /// The installed programs, one subkey per product code.
        /// </summary>
        internal const string UninstallKeyName = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// True for a full install (database, master controller, templates); false updates the
        /// database of the installed version only.
        /// </summary>
        internal static bool isFull;

        /// <summary>
        /// The master controller exe; its folder holds the DataBase scripts. Joined with \ because
        /// ScriptInstall cuts the path at its last \.
        /// </summary>
        internal static string MasterControllerExe = Application.StartupPath + @"\IXMEBEX.Aurora.MasterController.Services.exe";

        /// <summary>
        /// Returns the product code of the installed program named appName, or null when it is not
        /// installed.
        /// </summary>
        internal static string GetAppNameGuid(string appName)
        {
            using (RegistryKey programs = Registry.LocalMachine.OpenSubKey(UninstallKeyName))
            {
                if (programs != null)
                {
                    foreach (string appGuid in programs.GetSubKeyNames())
                    {
                        using (RegistryKey app = programs.OpenSubKey(appGuid))
                        {
                            if (appName == app.GetValue("DisplayName") as string)
                            {
                                return appGuid;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Saves the settings to the registry, then installs (full) or updates the database; the
        /// installed version is recorded only once that succeeded.
        /// </summary>
        internal static void Run()
        {
            Settings.Save();
            if (isFull)
            {
                new DbInstaller().Install(MasterControllerExe);
            }
            else
            {
                AuroraSetup setup = new AuroraSetup(MasterControllerExe);
                setup.connectionStringPar = Settings.ConnectionString;
                while (!setup.UpdateDatabase())
                {
                }
            }
            Settings.SaveInstallationVersion();
        }
    }
}
