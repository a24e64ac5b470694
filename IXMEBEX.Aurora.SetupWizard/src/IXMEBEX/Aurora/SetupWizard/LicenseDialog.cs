/*
 * Shows the licence text read-only and answers through DialogResult: OK from I Accept, and Cancel
 * from Decline, Escape or closing the window.
 */
using System.Windows.Forms;
using IXMEBEX.Aurora.SetupWizard.Properties;

namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// The end-user licence agreement: Accept closes with OK, Decline or closing with Cancel.
    /// </summary>
    public class LicenseDialog : Form
    {
        private TextBox txtLicense;
        private Button btnAccept;
        private Button btnDecline;

        public LicenseDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            txtLicense = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Left = 12, Top = 12, Width = 460, Height = 300 };
            txtLicense.Text = "End-user licence agreement placeholder.";
            btnAccept = new Button { Text = "I Accept", DialogResult = DialogResult.OK, Left = 316, Top = 324 };
            btnDecline = new Button { Text = "Decline", DialogResult = DialogResult.Cancel, Left = 397, Top = 324 };
            Controls.AddRange(new Control[] { txtLicense, btnAccept, btnDecline });
            AcceptButton = btnAccept;
            CancelButton = btnDecline;
            ClientSize = new System.Drawing.Size(484, 359);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = Resources.ProductName + " Setup - License Agreement";
        }
    }
}
