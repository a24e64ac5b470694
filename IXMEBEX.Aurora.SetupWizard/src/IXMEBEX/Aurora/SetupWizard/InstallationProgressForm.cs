/*
 * Shows a status label and, once the form is shown, runs Installation.Run on the UI thread. Any
 * exception it throws is written to the event log and shown in a message box. The page that opened
 * this form and the form itself then close, whether the install worked or not.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.SetupWizard.Properties;

namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// Runs the installation once shown and then closes, with the page that opened it.
    /// </summary>
    public class InstallationProgressForm : Form
    {
        private readonly Form previousPage;
        private Label lblStatus;

        public InstallationProgressForm(Form previousPage)
        {
            this.previousPage = previousPage;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblStatus = new Label { Left = 24, Top = 24, Width = 360 };
            Controls.Add(lblStatus);
            ClientSize = new System.Drawing.Size(404, 80);
            StartPosition = FormStartPosition.CenterScreen;
            Text = Resources.ProductName + " Setup";
            Shown += InstallationProgressForm_Shown;
        }

        private void InstallationProgressForm_Shown(object sender, EventArgs e)
        {
            lblStatus.Text = "Installing " + Resources.ProductName + "...";
            // Paints the status text now, since Installation.Run blocks the UI thread until it
            // returns.
            Refresh();
            try
            {
                Installation.Run();
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog(ex.Message, "Controller Installer", EventLogEntryType.Error, Resources.EventViewerFolder);
                MessageBox.Show(ex.Message, Resources.ProductName + " Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after success and after a failure alike, so the wizard ends after a single
            // attempt.
            previousPage.Close();
            Close();
        }
    }
}
