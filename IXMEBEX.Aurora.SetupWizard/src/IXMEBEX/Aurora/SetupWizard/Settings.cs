/*
 * Holds the installer settings in static fields shared by the whole wizard. The static constructor
 * fills them once, on first use of the class, from a settings key under HKEY_LOCAL_MACHINE, using
 * built-in defaults for any missing value. For the service account name and password it falls back
 * to a second key under Wow6432Node. Save writes the fields back and removes an older settings
 * tree if one exists. SaveInstallationVersion records this setup's version, while
 * installed_prevVersion keeps the value read before that.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using IXMEBEX.Aurora.SetupWizard.Properties;
namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// This class gets and save setting values to registry.
    /// </summary>
    public class Settings
    {
        #region RegValues
        private const string INSTALLATION_PATH = "InstallationPath";
        private const string REPORT_PATH = "ReportPath";
        private const string TEMP_PATH = "TempPath";
        private const string CONNECTION_STRING = "ConnectionString";
        private const string SERVICE_USER_NAME = "ServiceUserName";
        private const string SERVICE_PASSWORD = "ServicePassword";
        private const string INSTALL_TEMPLATES = "InstallTemplates";
        private const string INSTALLATION_VERSION = "InstallationVersion";
        private const string SERVER_PORT = "ServerPort";
        private const string SERVER_ACCESS = "ServerAcess";
        #endregion

        #region Variables
        /// <summary>
        /// Relative to HKEY_LOCAL_MACHINE; the static constructor sets the same value again before
        /// reading.
        /// </summary>
        internal static string settingsKeyName = @"SOFTWARE\Obratia\Aurora" + @"\Settings";
        internal static string InstallationPath;
        internal static string ReportPath;
        internal static string TempPath;
        internal static string ConnectionString;
        internal static string ServiceUserName = string.Empty;
        internal static string ServicePassword = string.Empty;
        internal static bool InstallTemplates = true;
        /// <summary>
        /// SaveInstallationVersion writes this value, so the next run reads it back into
        /// installed_prevVersion.
        /// </summary>
        public static string CurrentVersion = Application.ProductVersion;
        internal static string ServerPort = "80";
        internal static string ServerAccessType = "http";
        #endregion
        internal static bool UpdateTemplateStatus = false;
        #region DBBkup
        internal static bool dbbkup_status = false;
        internal static string dbbkup_path = @"C:\Temp";
        #endregion
        /// <summary>
        /// The version recorded by an earlier install, read once in the static constructor. It is
        /// empty when none was saved.
        /// </summary>
        internal static string installed_prevVersion = "";
        /// <summary>
        /// Gets the values from registry.
        /// </summary>
        static Settings()
        {
            settingsKeyName = @"SOFTWARE\Obratia\Aurora" + @"\Settings";
            // CreateSubKey opens the key or creates it, so a fresh machine gets the defaults
            // below. This needs write access to HKLM. An exception here fails the type
            // initializer, and every later use of Settings in the process throws.
            RegistryKey settingsKey = Registry.LocalMachine.CreateSubKey(settingsKeyName);

            InstallationPath = settingsKey.GetValue(INSTALLATION_PATH, Environment.GetEnvironmentVariable("ProgramFiles") + @"\" + Resources.Publisher + @"\" + Resources.ProductName).ToString();

            ReportPath = settingsKey.GetValue(REPORT_PATH, @"C:\inetpub\wwwroot\" + Resources.ProductName + @"\Report").ToString();

            TempPath = settingsKey.GetValue(TEMP_PATH,
                Environment.GetEnvironmentVariable("ProgramFiles") + @"\" + Resources.Publisher + @"\" + Resources.ProductName + @"Common\Temp").ToString();

            ConnectionString = settingsKey.GetValue(CONNECTION_STRING, "server=(local)\\SQLEXPRESS; database=Aurora; User ID=sa; Password=<password>; INTEGRATED SECURITY=TRUE;").ToString();
            ServiceUserName = settingsKey.GetValue(SERVICE_USER_NAME, string.Empty).ToString();
            ServicePassword = settingsKey.GetValue(SERVICE_PASSWORD, string.Empty).ToString();
            // The stored value must be text that bool.Parse accepts, "True" or "False" in any
            // case. Save stores the bool through SetValue, which writes it as that text.
            InstallTemplates = bool.Parse((string)settingsKey.GetValue(INSTALL_TEMPLATES, "True"));
            ServerPort = settingsKey.GetValue(SERVER_PORT, "80").ToString();
            ServerAccessType = settingsKey.GetValue(SERVER_ACCESS, "http").ToString();

            // Only the service name and password read this key, and only when the main key left
            // them empty.
            RegistryKey settingsKey1 = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Obratia\Aurora" + @"\Settings");

            if (ServiceUserName == string.Empty)
            {
                ServiceUserName = settingsKey1.GetValue(SERVICE_USER_NAME, string.Empty).ToString();
            }

            if (ServicePassword == string.Empty)
            {
                ServicePassword = settingsKey1.GetValue(SERVICE_PASSWORD, string.Empty).ToString();
            }


			installed_prevVersion = settingsKey.GetValue(INSTALLATION_VERSION, "").ToString();
        }

        /// <summary>
        /// Saves the values to registry.
        /// </summary>
        internal static void Save()
        {
            RegistryKey settingsKey = Registry.LocalMachine.CreateSubKey(settingsKeyName);
            // Save writes every field except the installed version, which only
            // SaveInstallationVersion writes.
            settingsKey.SetValue(INSTALLATION_PATH, InstallationPath);
            settingsKey.SetValue(REPORT_PATH, ReportPath);
            settingsKey.SetValue(TEMP_PATH, TempPath);
            settingsKey.SetValue(CONNECTION_STRING, ConnectionString);
            settingsKey.SetValue(SERVICE_USER_NAME, ServiceUserName);
            settingsKey.SetValue(SERVICE_PASSWORD, ServicePassword);
            settingsKey.SetValue(INSTALL_TEMPLATES, InstallTemplates);
            settingsKey.SetValue(SERVER_PORT, ServerPort);
            settingsKey.SetValue(SERVER_ACCESS, ServerAccessType);

            // If this other settings key can be opened, its whole parent tree is deleted after the
            // new values have been saved.
            string keyPath = "SOFTWARE\\\\Zalrotor\\\\Aurora\\\\Settings";
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath, true))
            {
                if (key != null)
                {
                    string parentKey = "SOFTWARE\\\\Zalrotor\\\\Aurora";
                    Registry.LocalMachine.DeleteSubKeyTree(parentKey);
                }
            }
        }


        /// <summary>
        /// Records this setup's version as the installed one; called once the install succeeded.
        /// </summary>
        internal static void SaveInstallationVersion()
        {
            RegistryKey settingsKey = Registry.LocalMachine.CreateSubKey(settingsKeyName);
            settingsKey.SetValue(INSTALLATION_VERSION, CurrentVersion);
        }

        /// <summary>
        /// Reads SlientModeEnabled and returns true only for the text yes, in any case. A missing
        /// value makes ToString throw on null, and the empty catch turns that, like any registry
        /// error, into false.
        /// </summary>
        internal static bool IsSlientModeEnabled()
        {
            bool bIsSilentModeEnabled = false;
            try
            {
                RegistryKey settingsKey = Registry.LocalMachine.CreateSubKey(settingsKeyName);
                string silentMode= settingsKey.GetValue("SlientModeEnabled").ToString();
                if (silentMode.ToLower() == "yes")
                {
                    bIsSilentModeEnabled = true;
                }
            }
            catch
            {
            }
            return bIsSilentModeEnabled;
        }
    }
}
