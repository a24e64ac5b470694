using System;
using System.Windows.Forms;
using IXMEBEX.Aurora.SetupWizard.Properties;

namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// The database steps of the install, run through the scripts beside the master controller exe.
    /// </summary>
    class AuroraSetup
    {
        private readonly ScriptInstall scriptInstall;

        /// <summary>
        /// The connection string of the database to install (its "database" part names it).
        /// </summary>
        internal string connectionStringPar;

        public AuroraSetup(string masterControllerExe)
        {
            scriptInstall = new ScriptInstall(masterControllerExe);
        }

        /// <summary>
        /// Creates the database from Install.txt on a first install; the database of an installed
        /// version is kept for UpdateDatabase.
        /// </summary>
        public void CreateDatabase()
        {
            if (string.IsNullOrEmpty(Settings.installed_prevVersion))
            {
                Run("Create", string.Empty, string.Empty);
            }
        }

        /// <summary>
        /// Runs the update script from the installed version to this one. Returns false when it
        /// failed and the user asked to retry; throws when the user cancels.
        /// </summary>
        public bool UpdateDatabase()
        {
            if (string.IsNullOrEmpty(Settings.installed_prevVersion))
            {
                return true;
            }

            string errMsg = string.Empty;
            if (scriptInstall.Install(connectionStringPar, ScriptInstall.UPDATE_OPTION, Settings.installed_prevVersion, Settings.CurrentVersion, ref errMsg))
            {
                return true;
            }

            if (MessageBox.Show(errMsg, Resources.ProductName + " Setup", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
            {
                return false;
            }
            throw new Exception(errMsg);
        }

        /// <summary>
        /// Installs the default templates.
        /// </summary>
        public void InstallTemplates()
        {
            Run(ScriptInstall.INSTALL_TEMPLATES, string.Empty, string.Empty);
        }

        private void Run(string option, string oldVersion, string currentVersion)
        {
            string errMsg = string.Empty;
            if (!scriptInstall.Install(connectionStringPar, option, oldVersion, currentVersion, ref errMsg))
            {
                throw new Exception(errMsg);
            }
        }
    }
}
