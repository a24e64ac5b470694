using System;
using System.Timers;
using System.ServiceProcess;
using System.Windows.Forms;
using AuroraTray.Properties;

namespace AuroraTray.source
{
    /* Class to monitor the master controller service */
    public class MasterControllServiceMonitor
    {
        private System.Timers.Timer _MasterControllerTimer;
        private Label _masterStatus;
        private bool masterControllerStatus;

        /// <summary>
        /// The monitor shows the master's status in the given label.
        /// </summary>
        public MasterControllServiceMonitor(Label masterStatus)
        {
            _masterStatus = masterStatus;
        }

        public bool MasterControllerStatus
        {
            get { return masterControllerStatus; }
            set { masterControllerStatus = value; }
        }



        /* This timer is for monitoring master controller service, {AuroraMasterControllerService}
         * is exist and its status and accordingly update the traystatus to the user.
         */
        public System.Timers.Timer MasterControllerTimer
        {
            get
            {
                // Created lazily on first access, so the Elapsed handler is attached exactly once
                // however often the property is read.
                if (_MasterControllerTimer == null)
                {
                    _MasterControllerTimer = new System.Timers.Timer();
                    _MasterControllerTimer.Interval = 5000; //5 second change...
                    _MasterControllerTimer.Elapsed += new ElapsedEventHandler(_MasterControllerTimer_Elapsed);
                }
                return _MasterControllerTimer;
            }
        }

        public void _MasterControllerTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabled while the service is checked so a slow Start cannot overlap the next 5
            // second tick; it is re-enabled whether or not an exception escapes.
            this.MasterControllerTimer.Enabled = false;
                ServiceController oServiceController = new ServiceController(Resources.ServiceControllerName);
                try
                {
                    if (oServiceController.Status == ServiceControllerStatus.Stopped)
                    {
                        oServiceController.Start();
                        // _masterStatus is a Label updated through its UI thread, since
                        // System.Timers.Timer does not marshal to the UI thread.
                        SetMasterStatus("Master has Stared");
                    }
                    else
                    {
                        SetMasterStatus("Master has Stopped");
                    }
                }
                catch (Exception)
                {
                    // Rethrows the original exception after re-enabling the timer.
                    this.MasterControllerTimer.Enabled = true;
                    throw;
                }
            this.MasterControllerTimer.Enabled = true;
        }

        private void SetMasterStatus(string text)
        {
            if (_masterStatus.InvokeRequired)
                _masterStatus.BeginInvoke((MethodInvoker)delegate { _masterStatus.Text = text; });
            else
                _masterStatus.Text = text;
        }
    }
}
