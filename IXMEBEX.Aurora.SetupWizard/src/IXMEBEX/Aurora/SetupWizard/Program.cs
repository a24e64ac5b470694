/*
 * Starts the setup wizard. It first checks whether an upgrade is allowed and stops with an error
 * box if it is not. When silent mode is set in the registry, it runs the progress form at once as
 * a full install. Otherwise it shows the license dialog, if enabled, and then the mode selection
 * form.
 */
using System;
using System.Windows.Forms;
using IXMEBEX.Aurora.SetupWizard.Properties;

namespace IXMEBEX.Aurora.SetupWizard
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The license step is on only when the resource text equals "yes", in any letter case.
            bool bIsEULAEnabled = Resources.EULA_Enabled.Equals("yes", StringComparison.OrdinalIgnoreCase);

            if (!Common.CheckForAllowedUpdated())
            {
                MessageBox.Show("Upgrades Are Not Allowed. A new support & maintenance agreement is needed. Contact your sales representative.",
                Resources.ProductName + " Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            if (Settings.IsSlientModeEnabled())
            {
                Installation.isFull = true;
                Application.Run(new InstallationProgressForm(new Form()));
            }
            else
            {
                if (bIsEULAEnabled)
                {
                    LicenseDialog licForm = new LicenseDialog();
                    // Closing or cancelling the license dialog ends the program before any form is
                    // run.
                    if (licForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                Application.Run(new InstallerModeForm());
            }
        }
    }
}
