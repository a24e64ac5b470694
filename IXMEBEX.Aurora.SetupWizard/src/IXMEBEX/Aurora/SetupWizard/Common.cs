/*
 * Shared helpers for the wizard's forms: switching pages in place, filling a text box from a
 * folder picker, and deciding whether an update may proceed by running an external checker.
 */
using System.Windows.Forms;
using IXMEBEX.Aurora.SetupWizard.Properties;

namespace IXMEBEX.Aurora.SetupWizard
{
    internal class Common
    {
        public static void SwitchPage(Form from, Form to)
        {
            // Copying bounds before Show makes the new page appear exactly where the old one was.
            to.Location = from.Location;
            to.Size = from.Size;
            to.Show();
            from.Hide();
        }

        public static void SelectFolder(FolderBrowserDialog dlg, TextBox textBox)
        {
            dlg.SelectedPath = textBox.Text;

            // On cancel the text box keeps its previous text.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                textBox.Text = dlg.SelectedPath;
            }
        }

        public static bool CheckForAllowedUpdated()
        {
            bool success = true;

            string appGuid = Installation.GetAppNameGuid(Resources.ServerControllerName);

            // With no GUID found, no check runs and the update counts as allowed.
            if (!string.IsNullOrEmpty(appGuid))
            {

                var serviceOperations = new System.Diagnostics.Process();
                serviceOperations.StartInfo.UseShellExecute = false;
                serviceOperations.StartInfo.CreateNoWindow = true;
                // Beside this exe, where Windows looks first; Mono looks only on the PATH.
                serviceOperations.StartInfo.FileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Common).Assembly.Location), "CheckForUpdate.exe");

                serviceOperations.Start();
                // Blocks until the checker ends, and only exit code 0 allows the update.
                serviceOperations.WaitForExit();
                success = serviceOperations.ExitCode == 0; 
            }

            return success;
        }
    }
}
