using System;
using System.Windows.Forms;

namespace AuroraTray
{
    /// <summary>
    /// Entry point of the tray monitor: the form lives in the notification area.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AuroraTrayForm());
        }
    }
}
