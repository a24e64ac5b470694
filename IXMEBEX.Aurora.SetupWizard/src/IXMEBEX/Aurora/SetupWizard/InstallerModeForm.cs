/*
 * Offers a full install or a database-only update. Next stores the choice in Installation.isFull
 * and then switches to the progress form, which reads it when it runs.
 */
using System;
using System.Windows.Forms;
using IXMEBEX.Aurora.SetupWizard.Properties;

namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// The first page: a full install or an update of the installed database.
    /// </summary>
    public class InstallerModeForm : Form
    {
        private RadioButton rbFull;
        private RadioButton rbUpdate;
        private Button btnNext;
        private Button btnCancel;

        public InstallerModeForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            rbFull = new RadioButton { Text = "Full installation", Checked = true, Left = 24, Top = 24, Width = 300 };
            rbUpdate = new RadioButton { Text = "Update the database only", Left = 24, Top = 54, Width = 300 };
            btnNext = new Button { Text = "Next", Left = 236, Top = 110 };
            btnCancel = new Button { Text = "Cancel", Left = 317, Top = 110 };
            btnNext.Click += btnNext_Click;
            btnCancel.Click += btnCancel_Click;
            Controls.AddRange(new Control[] { rbFull, rbUpdate, btnNext, btnCancel });
            ClientSize = new System.Drawing.Size(404, 145);
            StartPosition = FormStartPosition.CenterScreen;
            Text = Resources.ProductName + " Setup";
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // This has to be set before the progress form is shown, because Installation.Run reads
            // isFull at that point.
            Installation.isFull = rbFull.Checked;
            Common.SwitchPage(this, new InstallationProgressForm(this));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
