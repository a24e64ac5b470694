/*
 * Runs a tray status window with three tabs: hot-folder items waiting to be moved, master event
 * logs, and slave event logs with controls for two Windows services. The constructor enforces a
 * single instance, builds the controls, binds all three data sources, wires the timer wrapper and
 * sets the service buttons. Form1_Load starts the timer and hides the form. From then on, each
 * tick moves at most one pending container and starts again any service whose auto-restart flag is
 * set. Those static flags are shared between the tick handler and the status and restart button
 * handlers. Both event-log grids share one sort helper and one cell-formatting helper.
 */
#region Using Directives

using AuroraTray.Business;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AuroraTray.Contract;
using System.Data;
using System.ComponentModel;
using System.Collections;
using AuroraTray.Properties;
using AuroraTray.source;
using AuroraTray.MD5Hash;
using System.ServiceProcess;
using IXMEBEX.Aurora.Shared.Errors;
using System.Reflection;
using System.Diagnostics;
using System.Linq;
using System.Drawing;

#endregion Using Directives

namespace AuroraTray
{
    #region AuroraTrayForm Class

    /// <summary>
    /// The form lasts for the whole tray session. A user close only hides it, so its controls, its
    /// timer and the static flags below persist across every hide and show.
    /// </summary>
    public class AuroraTrayForm : Form
    {
        #region Constructors

        /// <summary>
        /// Counts processes whose name equals the tray name. When there is more than one, matching
        /// processes are killed one at a time, each after a message box, until the count reaches
        /// one. Processes are matched here by exact name, as in the count.
        /// </summary>
        public AuroraTrayForm()
        {
            // Includes the current process, since it carries the same name. Two running instances
            // give a count of 2.
            int processCount = 0;
            foreach (Process process in Process.GetProcessesByName(Resources.TrayAppName))
            {
                if (process.ProcessName == Resources.TrayAppName)
                {
                    processCount++;
                }
            }


            // With a count of 1 (only this instance) nothing is killed.
            if (processCount > 1)
            {
                foreach (Process process in Process.GetProcesses())
                {
                    // The count check stops the kills once one match is left. With three instances
                    // running, two message boxes appear and two processes are killed. Enumeration
                    // order decides which matches are killed, and the current process is one of
                    // the candidates.
                    if (process.ProcessName == Resources.TrayAppName && processCount != 1)
                    {
                        // The message box is modal, so each kill waits until the user dismisses
                        // it.
                        System.Windows.Forms.MessageBox.Show("Already another " + Resources.TrayAppName + " application is running");
                        process.Kill();
                        processCount--;
                    }
                }
            }

            // Controls must exist before the texts, icon and bindings below touch them. The timer
            // object is only created here and is started in Form1_Load.
            InitializeComponent();
            // Replaces the designer's fixed tooltip and menu texts with ones built from the
            // resource name.
            notifyIcon1.Text = Resources.PublisherProgramName + " Status";
            // The icon comes from the version reported by the business layer, and it is set before
            // the form is ever shown.
            SetNotifIcon();
            toolStripMenuItem1.Text = "Check " + Resources.PublisherProgramName + " Status";

            this.Name = Resources.TrayAppName + " Form";
            this.Text = Resources.PublisherProgramName + " Status" + " (" + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ")";
            // Of the three bindings, only GetSlaves rethrows. A failure in BindHotFolders or
            // GetMasterEventLogs is swallowed, and the constructor goes on.
            BindHotFolders();
            GetSlaves();
            GetMasterEventLogs();
            // The TimerElapsed handler is attached here, before Go is called in Form1_Load, so the
            // first tick already reaches crossThreadOperation_TimerElapsed.
            crossThreadOperation = new CrossThreadOperation(this);
            crossThreadOperation.TimerElapsed += crossThreadOperation_TimerElapsed;
            // Replaces the designer text "Service" on both status buttons with the next action,
            // based on the real service state.
            SetButtonStatus();
        }


        #endregion Constructors

        #region Methods

        /// <summary>
        /// Runs on each tick of crossThreadOperation. A service is started again only while its
        /// auto-restart flag is set. The flag is set whenever the service is seen Running and
        /// cleared when an operator stops it through the status button, so an operator stop stays
        /// in effect until the service is seen running again. Errors are written to the event log
        /// and never rethrown, so the next tick still runs.
        /// </summary>
        private void crossThreadOperation_TimerElapsed()
        {
            // Runs outside the try below and has its own catch, so a failed move never prevents
            // the service checks on the same tick.
            MoveConatiner();
            try
            {

                ServiceController masterController = null;
                ServiceController slaveController = null;
                // Both controllers point at the loopback address, and the service names come from
                // resources.
                masterController = new ServiceController(Resources.ServiceControllerName, "127.0.0.1");
                slaveController = new ServiceController(Resources.ServiceVerifierName, "127.0.0.1");

                // Each tick builds new controllers, so each tick reads a fresh status. Status is
                // cached on an instance until Refresh, so the Running check and the Stopped check
                // below see the same value.
                if (masterController.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    // The label is rewritten on every tick while the service runs. Messages such
                    // as "Restarted" or "Refreshed" therefore last only until the next tick.
                    masterAutoRestartEnabled = true;
                    lblRestartMasterService.Text = "Master Controller Service is Running";
                }
                if (masterAutoRestartEnabled && masterController.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    masterController.Start();
                    // The wait ends after ten seconds (a TimeoutException, logged below), so a
                    // service that falls back to Stopped does not hold this tick.
                    masterController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                }

                // Mirrors the master block for the verifier service, with the same ten-second wait
                // on restart.
                if (slaveController.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    slaveAutoRestartEnabled = true;
                    lblSlaveService.Text = "Slave Controller Service is Running";
                }
                if (slaveAutoRestartEnabled && slaveController.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    slaveController.Start();
                    slaveController.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
                }

                // Refreshes button texts and visibility after any restart this tick. Off Windows
                // it returns early.
                SetButtonStatus();
            }
            catch (Exception ex)
            {
                // Only ex.Message is logged, not the stack trace.
                EventLogger.WriteToEventLog("crossThreadOperation_TimerElapsed() is failed: " + ex.Message
                                                , Resources.TrayAppName, EventLogEntryType.Error,
                                                Resources.EventViewerFolder);
            }
        }

        /// <summary>
        /// Moves the next container that waits for its new location, one at a time: the copy is
        /// checked against the original by MD5 before the original goes and the item is Moved.
        /// </summary>
        private void MoveConatiner()
        {
            // While a move is in progress, further calls return at once. The flag is cleared in
            // finally, so a failed move never blocks later ones.
            if (isMovingConatier)
            {
                return;
            }
            isMovingConatier = true;
            try
            {
                // Returns one pending item or null. With null the method does nothing.
                HotFolderItem item = HotFolderProcessBL.Instance.GetToBeMovedConatiner();
                if (item != null)
                {
                    // The master keeps the container's folder and file name apart.
                    string container = System.IO.Path.Combine(item.HotFolderPath, item.Container);
                    // For HotFolderPath C:\hot, Container a.zip and NewLocation D:\new, the two
                    // paths compared are C:\hot\a.zip and D:\new\a.zip.
                    string newPath = System.IO.Path.Combine(item.NewLocation, item.Container);
                    // When the check returns false, nothing changes here: the original stays and
                    // the item keeps its status.
                    if (MD5HashUtility.DOMD5Hash(container, newPath))
                    {
                        // The delete comes before the status update, so an exception from Delete
                        // leaves the status untouched and is logged below.
                        System.IO.File.Delete(container);
                        string errorMessage = string.Empty;
                        // "Moved" is the status text written for the item.
                        HotFolderProcessBL.Instance.UpdateHotFolderItem(item.Id, "Moved", ref errorMessage);
                        // Rebinds the grid and combo so that the moved item's new status shows.
                        BindHotFolders();
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("MoveConatiner() is failed: " + ex.Message, Resources.TrayAppName,
                                                EventLogEntryType.Error, Resources.EventViewerFolder);
            }
            finally
            {
                isMovingConatier = false;
            }
        }

        /// <summary>
        /// The grid is bound to its own fetch. The "ALL" entry is added to the list from the first
        /// fetch, which feeds only the combo. Column names must match HotFolderItem property names.
        /// Any failure is swallowed so the form still opens.
        /// </summary>
        public void BindHotFolders()
        {
            try
            {
                List<HotFolderItem> hotFolderItems = HotFolderProcessBL.Instance.GetHotFolderItems();

                dgvMasterController.DataSource = null;
                dgvHotFolderItems.DataSource = HotFolderProcessBL.Instance.GetHotFolderItems();

                // A failed column lookup throws here. The widths and the combo binding further
                // down are then skipped as well, because the whole block shares one catch.
                dgvHotFolderItems.Columns["Id"].HeaderText = "Id";
                dgvHotFolderItems.Columns["Id"].Visible = false;
                dgvHotFolderItems.Columns["HotFolderPath"].HeaderText = "HotFolder Path";
                dgvHotFolderItems.Columns["JobId"].HeaderText = "Job Id";
                dgvHotFolderItems.Columns["JobStatus"].HeaderText = "Job Status";
                dgvHotFolderItems.Columns["NewLocation"].HeaderText = "New Location";

                // Widths are in pixels: 115 + 70 + 150 + 122 = 457 of the grid's 800. Id takes no
                // room because it is hidden.
                dgvHotFolderItems.Columns["HotFolderPath"].Width = 115;
                dgvHotFolderItems.Columns["JobId"].Width = 70;
                dgvHotFolderItems.Columns["JobStatus"].Width = 150;
                dgvHotFolderItems.Columns["NewLocation"].Width = 122;

               


                // "ALL" must stay at index 0. cmbHotFolders_SelectedIndexChanged compares against
                // this exact string.
                hotFolderItems.Insert(0, new HotFolderItem()
                {
                    HotFolderPath = "ALL"
                });

                // Setting a combo's DataSource normally selects its first item and raises
                // SelectedIndexChanged. The handler then fetches the items again and rebinds the
                // grid.
                cmbHotFolders.DataSource = hotFolderItems;
                cmbHotFolders.DisplayMember = "hotFolderPath";



            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same "ALL" sentinel at the top. GetSlaveEventlogs skips it when building the host list.
        /// Errors are rethrown, so a failure during construction stops the form from being created.
        /// </summary>
        public void GetSlaves()
        {
            try
            {

                // Inserting at 0 shifts the real hosts to indexes 1..n.
                List<SlaveController> slaveControllerList = SlaveControllerProcessBL.Instance.GetSlaves();

                slaveControllerList.Insert(0, new SlaveController()
                {
                    HostName = "ALL"
                });

                // Binding can raise cmbIPaddress_SelectedIndexChanged, which loads slave logs and
                // may query the local verifier service.
                cmbIPaddress.DataSource = slaveControllerList;
                cmbIPaddress.DisplayMember = "HostName";

            }
            catch
            {
                // The bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// A non-empty errMsg leaves the grid unbound and returns before any column setup. The
        /// table must contain SlaveIPAddress, Message and Date columns. Otherwise the lookup throws
        /// and the catch below drops it, leaving the grid bound but unformatted.
        /// </summary>
        public void GetMasterEventLogs()
        {
            try
            {
                // The resource folder name is passed to the business layer as the log path.
                string path = Resources.EventViewerFolder;
                string errMsg = string.Empty;

                //here we will pass the ArrayList with the values of the remote system
                //if the value of to ArrayList is "." then we are giving for Local System
                DataTable dtUser = new DataTable();
                // The role string "Master" is passed through as given. GetSlaveEventlogs passes
                // "Slave" instead.
                dtUser = EventResultBL.Instance.GetEventLogs(path, new ArrayList { "." }, "Master", ref errMsg);

                if (errMsg == string.Empty)
                {
                    dgvMasterController.DataSource = dtUser;
                }
                else
                {
                    string sCaption = "Error";
                    // The business layer's own error text is replaced with a fixed message before
                    // it is shown.
                    errMsg = "Failed to access the remote system.";
                    MessageBox.Show(this, errMsg, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                // The master grid hides the host column. The slave grid keeps it visible.
                dgvMasterController.Columns["SlaveIPAddress"].Visible = false;
                // Each pass sorts ascending on one more column, so only the last pass counts. With
                // columns 0..4 the grid ends sorted ascending on column 4. Programmatic sort mode
                // leaves header clicks to SortGrid.
                for (int i = 1; i < dgvMasterController.Columns.Count; i++)
                {
                    dgvMasterController.ReadOnly = false;
                    dgvMasterController.RowHeadersVisible = false;
                    dgvMasterController.ColumnHeadersVisible = true;
                    // The loop starts at 1, so column 0 keeps whatever sort mode it had.
                    dgvMasterController.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                    dgvMasterController.Sort(dgvMasterController.Columns[i], ListSortDirection.Ascending);
                }
                // Widths in pixels. The grid itself is 880 wide.
                dgvMasterController.Columns["Message"].Width = 641;
                dgvMasterController.Columns["Date"].Width = 135;


            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// "ALL" gathers every host except the sentinel entry. Otherwise only the selected host is
        /// queried. There is no catch here, so failures surface in the calling event handler.
        /// </summary>
        private void GetSlaveEventlogs()
        {
            string path = Resources.EventViewerFolder;
            // Needs a selected item. With an empty combo, SelectedItem is null and reading
            // HostName throws to the caller.
            string selectedIPaddress = ((SlaveController)cmbIPaddress.SelectedItem).HostName;
            ArrayList IPaddresses = new ArrayList();
            string errMsg = string.Empty;
            DataTable dtUser = new DataTable();

            if (selectedIPaddress == "ALL")
            {
                // With items ALL, hostA and hostB, the list built is [hostA, hostB].
                for (int i = 0; i < cmbIPaddress.Items.Count; i++)
                {
                    string hostName = ((SlaveController)cmbIPaddress.Items[i]).HostName;
                    if (hostName != "ALL")
                    {
                        IPaddresses.Add(hostName);
                    }
                }
                // Every host's logs come back in one table, with SlaveIPAddress telling the rows
                // apart.
                dtUser = EventResultBL.Instance.GetEventLogs(path, IPaddresses, "Slave", ref errMsg);
            }
            else
            {
                // With no ValueMember set, SelectedValue is the SlaveController item itself.
                IPaddresses.Add(((SlaveController)cmbIPaddress.SelectedValue).HostName);
                dtUser = EventResultBL.Instance.GetEventLogs(path, IPaddresses, "Slave", ref errMsg);
            }

            // A non-empty errMsg leaves the previous binding in place and skips the column setup.
            if (errMsg == string.Empty)
            {
                dgvSlaveController.DataSource = dtUser;
            }
            else
            {
                string sCaption = "Error";
                errMsg = "Failed to access the remote system.";
                MessageBox.Show(this, errMsg, sCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // Same sort loop as the master grid, so the grid ends up sorted ascending on its last
            // column.
            for (int i = 1; i < dgvSlaveController.Columns.Count; i++)
            {
                dgvSlaveController.ReadOnly = false;
                dgvSlaveController.RowHeadersVisible = false;
                dgvSlaveController.ColumnHeadersVisible = true;
                dgvSlaveController.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                dgvSlaveController.Sort(dgvSlaveController.Columns[i], ListSortDirection.Ascending);
            }
            // Narrower than the master widths, since the host column stays visible here.
            dgvSlaveController.Columns["Message"].Width = 543;
            dgvSlaveController.Columns["Date"].Width = 125;

        }

        /// <summary>
        /// Undoes Form1_Load's hidden state: the form is shown, restored from minimized and put
        /// back in the taskbar.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            Show();
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
        }

        /// <summary>
        /// The grid is in programmatic edit mode, so a click on column index 7 toggles the cell
        /// value between true and false here instead of editing it.
        /// </summary>
        private void dgvHotFolderItems_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            dgvHotFolderItems = (DataGridView)sender;
            // ColumnIndex is the index in the column collection, not the display position, so user
            // column reordering does not change which column toggles.
            if (e.ColumnIndex == 7)
            {
                // A value of "True" or "TRUE" lowers to "true" and becomes false. Any other text
                // becomes true.
                if (dgvHotFolderItems.CurrentCell.Value.ToString().ToLower().Equals("true"))
                {
                    dgvHotFolderItems.CurrentCell.Value = false;

                }
                else
                {
                    dgvHotFolderItems.CurrentCell.Value = true;
                }
            }

        }

        /// <summary>
        /// Hooked to the whole context strip's Click in InitializeComponent. Unlike the
        /// double-click handler, it leaves ShowInTaskbar as it is.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Show();
            this.WindowState = FormWindowState.Normal;

        }

        private void cmbIPaddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears both status labels so that old messages do not stay beside the new host's
            // logs.
            lblSlaveService.Text = "";
            lblRestartMasterService.Text = "";
            GetSlaveEventlogs();

            string ipaddress = ((SlaveController)cmbIPaddress.SelectedItem).HostName;
            if (ipaddress.Equals("127.0.0.1"))
            {
                // flag false: this only reads the local verifier's status and sets the button's
                // next-action text.
                this.ServiceControllerStatus(Resources.ServiceVerifierName, ".", btnSlaveStatus, false);
                btnSlaveStatus.Visible = true;
                // The restart button appears only when the local verifier was found running.
                if (btnSlaveStatus.Text == "Stop Service")
                    btnSlaveRestart.Visible = true;
            }
            else
            {
                // For other hosts, both buttons are shown without any status being read.
                btnSlaveStatus.Visible = true;
                btnSlaveRestart.Visible = true;
            }

        }

        /// <summary>
        /// Refetches the items on every selection, so the grid reflects the current data rather
        /// than the list bound at startup.
        /// </summary>
        private void cmbHotFolders_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<HotFolderItem> hotFolderItems = HotFolderProcessBL.Instance.GetHotFolderItems();
            string hotFolderPath = ((HotFolderItem)cmbHotFolders.SelectedItem).HotFolderPath;

            // The filter uses exact string equality. Selecting C:\hot keeps only items whose path
            // is exactly C:\hot.
            if (hotFolderPath != "ALL")
            {
                hotFolderItems = hotFolderItems.Where(
                    (h) => h.HotFolderPath == hotFolderPath).ToList();

                dgvHotFolderItems.DataSource = hotFolderItems;
            }
            else
            {
                dgvHotFolderItems.DataSource = hotFolderItems;
            }
        }

        /// <summary>
        /// The timer starts only once the form is loaded. The form then starts hidden, reachable
        /// only from the tray icon. The Copy items are added here, once per form.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Starts the ticks that drive container moves and service auto-restart.
            crossThreadOperation.Go();
            // Load runs once per form, so each context menu gets a single Copy item.
            contextMenuForMasterColumn.MenuItems.Add("Copy", new EventHandler(this.MasterCopy));
            contextMenuForSlaveColumn.MenuItems.Add("Copy", new EventHandler(this.SlaveCopy));
            // ShowInTaskbar recreates the window; Mono waits for a minimized one to be mapped,
            // which never happens, so it is set before the form is minimized.
            this.ShowInTaskbar = false;
            this.WindowState = FormWindowState.Minimized;
            this.Visible = false;
        }

        private void MasterCopy(System.Object sender, System.EventArgs e)
        {
            // MultiSelect is off, so the content is the one cell that the right click selected.
            Clipboard.SetDataObject(this.dgvMasterController.GetClipboardContent());
        }

        private void SlaveCopy(System.Object sender, System.EventArgs e)
        {
            Clipboard.SetDataObject(this.dgvSlaveController.GetClipboardContent());
        }

        private void dgvMasterController_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SortGrid(e, dgvMasterController);
        }

        private void dgvSlaveController_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            SortGrid(e, dgvSlaveController);
        }

        /// <summary>
        /// Clicking the column already sorted ascending flips it to descending. Any other click
        /// sorts ascending and clears the glyph on the previously sorted column.
        /// </summary>
        private static void SortGrid(DataGridViewCellMouseEventArgs e, DataGridView dgv)
        {
            var newColumn = dgv.Columns[e.ColumnIndex];
            // SortedColumn is null until the grid has been sorted once.
            var oldColumn = dgv.SortedColumn;

            ListSortDirection direction;

            // If oldColumn is null, then the DataGridView is not sorted.
            if (oldColumn != null)
            {
                // Sort the same column just reversed, otherwise sort the new column.
                if (oldColumn == newColumn && dgv.SortOrder == SortOrder.Ascending)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }

            // Sort the selected column.
            dgv.Sort(newColumn, direction);
            newColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ?
                SortOrder.Ascending : SortOrder.Descending;
        }

        /// <summary>
        /// The button is disabled while the service call blocks. Clearing the flag after a start is
        /// temporary, since the timer sets it again once it sees Running.
        /// </summary>
        private void btnMasterStatus_Click(object sender, EventArgs e)
        {
            // Disabling the button blocks repeat clicks while the service call runs.
            btnMasterStatus.Enabled = false;
            ServiceControllerStatus(Resources.ServiceControllerName, "127.0.0.1", btnMasterStatus, true);

            // After a toggle, "Stop Service" means the service was just started.
            if (btnMasterStatus.Text == "Stop Service")
            {
                btnMasterRestart.Visible = true;
                masterAutoRestartEnabled = false;
            }

            else
                btnMasterRestart.Visible = false;

            lblRestartMasterService.Text = "";
            lblSlaveService.Text = "";
            btnMasterStatus.Enabled = true;
        }

        private void btnSlaveStatus_Click(object sender, System.EventArgs e)
        {
            btnSlaveStatus.Enabled = false;
            string ipAddress = ((SlaveController)cmbIPaddress.SelectedItem).HostName;

            // Always acts on the verifier on the local machine ("."), whichever host is selected.
            this.ServiceControllerStatus(Resources.ServiceVerifierName, ".", btnSlaveStatus, true);

            // Same outcome handling as the master status button.
            if (btnSlaveStatus.Text == "Stop Service")
            {
                btnSlaveRestart.Visible = true;
                slaveAutoRestartEnabled = false;
            }
            else
                btnSlaveRestart.Visible = false;


            lblSlaveService.Text = "";
            lblRestartMasterService.Text = "";
            btnSlaveStatus.Enabled = true;
        }

        /// <summary>
        /// With flag false this only reads the status and labels the button with the next action:
        /// "Start Service" when Stopped, otherwise "Stop Service". With flag true it toggles the
        /// service. Any status other than Stopped, pending states included, is treated as running
        /// and stopped.
        /// </summary>
        private void ServiceControllerStatus(string serviceName, string machineName, System.Windows.Forms.Button btnStatus, bool flag)
        {
            ServiceController sc = null;

            sc = new ServiceController(serviceName, machineName);
            if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
            {
                if (flag == true)
                {
                    sc.Start();
                    // No timeout is given, so the call returns only once the service reports
                    // Running. The UI thread waits until then.
                    sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running);

                    btnStatus.Text = "Stop Service";
                }
                else
                {
                    btnStatus.Text = "Start Service";
                }
            }
            else
            {
                if (flag == true)
                {
                    sc.Stop();
                    // Also waits without a timeout, here until Stopped.
                    sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped);
                    btnStatus.Text = "Start Service";
                    // The master flag is chosen by an exact name match. Every other service name
                    // clears the slave flag.
                    if (serviceName.Equals(Resources.ServiceControllerName))
                        masterAutoRestartEnabled = false;
                    else
                        slaveAutoRestartEnabled = false;
                }
                else
                    btnStatus.Text = "Stop Service";
            }
        }

        /// <summary>
        /// A controller with no machine name targets the local computer. Only Stopped and Running
        /// are handled, so a pending state leaves the buttons and labels as they were.
        /// </summary>
        private void SetButtonStatus()
        {
            // Called from the constructor and on every tick, so off Windows a warning is logged on
            // every tick.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                EventLogger.WriteToEventLog("SetButtonStatus() skipped: no Service Control Manager on this platform", Resources.TrayAppName,
                                                EventLogEntryType.Warning, Resources.EventViewerFolder);
                return;
            }
            ServiceController sc = null;

            sc = new ServiceController(Resources.ServiceControllerName);
            if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
            {
                btnMasterStatus.Text = "Start Service";
                btnMasterRestart.Visible = false;
                lblRestartMasterService.Text = "Master Controller Service is Stopped";
            }

            // This reads the same instance as the Stopped check above, so at most one of the two
            // branches runs.
            if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                btnMasterStatus.Text = "Stop Service";
                btnMasterRestart.Visible = true;
            }

            sc = null;
            // A separate controller is needed for the verifier, because each instance is bound to
            // one service name.
            sc = new ServiceController(Resources.ServiceVerifierName);
            if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
            {
                btnSlaveStatus.Text = "Start Service";
                btnSlaveRestart.Visible = false;
                lblSlaveService.Text = "Slave Controller Service is Stopped";
            }

            if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                btnSlaveStatus.Text = "Stop Service";
                // Only the slave branch also forces the status button visible, which covers hosts
                // for which it was never shown.
                btnSlaveStatus.Visible = true;
                btnSlaveRestart.Visible = true;
            }
        }

        private void dgvMasterController_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridCellFormatting(e, dgvMasterController);
        }

        /// <summary>
        /// Any EntryType other than Information or Warning is shown red. Widths and headers are
        /// reapplied on every formatting call. The EntryType and SlaveIPAddress columns must exist,
        /// or this throws for every cell.
        /// </summary>
        private void DataGridCellFormatting(DataGridViewCellFormattingEventArgs e, DataGridView dataGrid)
        {
            // "Error", or any other text apart from the two named ones, gives a red cell.
            if (dataGrid.Columns[e.ColumnIndex].Name == "EntryType" && e.Value != null)
            {
                if (e.Value.ToString() == "Information")
                {
                    e.CellStyle.BackColor = Color.Green;
                }
                else if (e.Value.ToString() == "Warning")
                {
                    e.CellStyle.BackColor = Color.Yellow;
                }
                else
                {
                    e.CellStyle.BackColor = Color.Red;
                }
            }
            if (e.Value != null)
            {
                // Lets long messages wrap instead of being clipped.
                e.CellStyle.WrapMode = DataGridViewTriState.True;
            }
            dataGrid.Columns["EntryType"].Width = 84;
            dataGrid.Columns["SlaveIPAddress"].Width = 108;
            dataGrid.Columns["SlaveIPAddress"].HeaderText = "Slave IPAddress";
            dataGrid.Columns["EntryType"].HeaderText = "Entry Type";
            // Together with wrapping, this makes the displayed rows grow to fit their text.
            dataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;

        }

        private void dgvSlaveController_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataGridCellFormatting(e, dgvSlaveController);
        }

        /// <summary>
        /// A right click first selects the cell under the pointer so that Copy has content. The
        /// menu is offered only on column index 3.
        /// </summary>
        private void dgvMasterController_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTest = dgvMasterController.HitTest(e.X, e.Y);

                // Header hits have a negative row or column index and select nothing.
                if (hitTest.RowIndex >= 0 && hitTest.ColumnIndex >= 0)
                    dgvMasterController.Rows[hitTest.RowIndex].Cells[hitTest.ColumnIndex].Selected = true;

                if (hitTest.Type == DataGridViewHitTestType.Cell)
                {
                    // Index 3 is the collection index, so it is the same column after the user
                    // reorders columns.
                    if (hitTest.ColumnIndex == 3)
                    {
                        contextMenuForMasterColumn.Show(dgvMasterController, new Point(e.X, e.Y));

                    }
                }
            }
        }

        private void dgvSlaveController_MouseUp(object sender, MouseEventArgs e)
        {
            // Same steps as the master grid's MouseUp, but it shows the slave menu.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTest = dgvSlaveController.HitTest(e.X, e.Y);

                if (hitTest.RowIndex >= 0 && hitTest.ColumnIndex >= 0)
                    dgvSlaveController.Rows[hitTest.RowIndex].Cells[hitTest.ColumnIndex].Selected = true;

                if (hitTest.Type == DataGridViewHitTestType.Cell)
                {
                    if (hitTest.ColumnIndex == 3)
                    {
                        contextMenuForSlaveColumn.Show(dgvSlaveController, new Point(e.X, e.Y));

                    }
                }
            }
        }

        /// <summary>
        /// A user close only hides the form and cancels, keeping the tray icon alive. Every other
        /// close reason ends all tray processes.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // WindowsShutDown already differs from UserClosing, so only UserClosing reaches the
            // else branch. TaskManagerClosing or ApplicationExitCall, for example, kill the
            // processes.
            if (e.CloseReason == CloseReason.WindowsShutDown || e.CloseReason != CloseReason.UserClosing)
            {
                KillAuroraTrayProcess();
            }
            else
            {
                this.Hide();
                // Cancelling keeps the form and its timer alive behind the tray icon.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Auto-restart is off during the stop/start so the timer does not start the service while
        /// this handler is stopping it. Nothing happens unless the service is Running. A new
        /// controller with Refresh is used after the stop because Status is cached on the old one.
        /// </summary>
        private void btnMasterRestart_Click(object sender, EventArgs e)
        {
            btnMasterRestart.Enabled = false;
            masterAutoRestartEnabled = false;
            ServiceController sc = null;

            sc = new ServiceController(Resources.ServiceControllerName, "127.0.0.1");
            // Refresh makes sure the status read is current, not cached.
            sc.Refresh();
            if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                sc.Stop();
                // Waits with no timeout, so the UI thread blocks until the service has stopped.
                sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped);
                sc = new ServiceController(Resources.ServiceControllerName, "127.0.0.1");
                sc.Refresh();
                if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    sc.Start();
                    sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running);
                    // The next tick overwrites this with "Master Controller Service is Running".
                    lblRestartMasterService.Text = "Master Controller Service is Restarted";
                    lblRestartMasterService.Visible = true;

                }

            }
            btnMasterRestart.Enabled = true;
            // Auto-restart is switched back on even when no restart took place.
            masterAutoRestartEnabled = true;

        }

        /// <summary>
        /// Only the local verifier is restarted, and only for host 127.0.0.1. For any other host
        /// only the flag is cleared and set back.
        /// </summary>
        private void btnSlaveRestart_Click(object sender, EventArgs e)
        {
            btnSlaveRestart.Enabled = false;

            slaveAutoRestartEnabled = false;
            string ipAddress = ((SlaveController)cmbIPaddress.SelectedItem).HostName;
            ServiceController sc = null;
            // The restart only happens when the selected host is exactly 127.0.0.1.
            if (ipAddress.Equals("127.0.0.1"))
            {
                // "." names the local machine, the same one as the loopback address used for the
                // master.
                sc = new ServiceController(Resources.ServiceVerifierName, ".");
                sc.Refresh();
                if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    sc.Stop();
                    sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped);

                    sc = new ServiceController(Resources.ServiceVerifierName, ".");
                    sc.Refresh();
                    if (sc.Status == System.ServiceProcess.ServiceControllerStatus.Stopped)
                    {
                        sc.Start();
                        sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running);
                        // Like the master message, it is overwritten by the next tick's "Running"
                        // text.
                        lblSlaveService.Text = "Slave Controller Service Restarted";


                    }
                }
            }
            btnSlaveRestart.Enabled = true;
            slaveAutoRestartEnabled = true;
        }

        private void btnSlaveRefresh_Click(object sender, EventArgs e)
        {
            btnSlaveRefresh.Enabled = false;
            lblSlaveService.Text = "";
            // Rebinding the combo rebuilds the list with ALL first. The logs then load for
            // whichever host is selected after the rebinding.
            GetSlaves();
            GetSlaveEventlogs();
            lblSlaveService.Text = "Slave Controller Event Log Refreshed";
            btnSlaveRefresh.Enabled = true;
        }

        private void btnMasterRefresh_Click(object sender, EventArgs e)
        {
            btnMasterRefresh.Enabled = false;
            lblRestartMasterService.Text = "";
            lblSlaveService.Text = "";
            // Reloads and reformats the master grid. A failure there is swallowed, so the
            // "Refreshed" text still appears.
            GetMasterEventLogs();
            lblRestartMasterService.Text = "Master Controller Event Log Refreshed";
            btnMasterRefresh.Enabled = true;
        }

        /// <summary>
        /// The icon is hidden before the kill because a killed process never removes its own tray
        /// icon.
        /// </summary>
        private void toolStripExitMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
            notifyIcon1.Visible = false;
            // Hiding the icon first keeps it from lingering once the process is gone.
            KillAuroraTrayProcess();
            // Under Mono the tray's process is named after the runtime (mono-sgen), so the kill
            // above finds none; ending the message loop ends the app.
            Application.Exit();
        }

        /// <summary>
        /// Ends every process with exactly this name, including the current one.
        /// </summary>
        private static void KillAuroraTrayProcess()
        {
            // Each match is killed in turn. When the current process is reached, the loop ends
            // with it.
            foreach (Process process in Process.GetProcessesByName(Resources.TrayAppName))
            {
                if (process.ProcessName.Equals(Resources.TrayAppName))
                {
                    process.Kill();
                }
            }
        }


        private void notifyIcon1_BalloonTipShown(object sender, EventArgs e)
        {
            // Refreshes the tray icon whenever a balloon tip is shown, so it follows the reported
            // version.
            SetNotifIcon();
        }

        /// <summary>
        /// A version equal to "Pro" in any letter case selects the pro icon. Every other value
        /// selects the standard one.
        /// </summary>
        private void SetNotifIcon()
        {
            string version = SlaveControllerProcessBL.Instance.GetVersion();
            // "PRO" and "pro" both select the pro icon.
            if (version.Equals("Pro", StringComparison.OrdinalIgnoreCase))
            {
                notifyIcon1.Icon = Resources.ApplicationIco_pro;
            }
            else
            {
                notifyIcon1.Icon = Resources.ApplicationIco_std;
            }
        }

        /// <summary>
        /// Reapplied on each activation so the icon and banner follow the currently reported
        /// version.
        /// </summary>
        private void AuroraTrayForm_Activated(object sender, EventArgs e)
        {
            // Same version test as SetNotifIcon, applied to the window icon and the header image.
            string version = SlaveControllerProcessBL.Instance.GetVersion();
            if (version.Equals("Pro", StringComparison.OrdinalIgnoreCase))
            {
                this.Icon = Resources.ApplicationIco_pro;
                this.pictureBox3.Image = Resources.header_pro;
            }
            else
            {
                this.Icon = Resources.ApplicationIco_std;
                this.pictureBox3.Image = Resources.header_std;
            }
        }
        #endregion Methods

        #region Fields

        /// <summary>
        /// Set once in the constructor. Its Go call in Form1_Load starts the ticks.
        /// </summary>
        private CrossThreadOperation crossThreadOperation;
        /// <summary>
        /// Static, so it is shared by every instance of the form.
        /// </summary>
        private static bool isMovingConatier = false;
        /// <summary>
        /// Both flags start true, so a service that is already stopped when the tray starts is
        /// started by the first tick.
        /// </summary>
        private static bool masterAutoRestartEnabled = true;
        private static bool slaveAutoRestartEnabled = true;
        private static int count = 0;
        /// <summary>
        /// Context menus shown by the MouseUp handlers on column index 3. Each gets its single Copy
        /// item in Form1_Load.
        /// </summary>
        private ContextMenu contextMenuForMasterColumn = new ContextMenu();
        private ContextMenu contextMenuForSlaveColumn = new ContextMenu();

        #endregion Fields

        #region Controls

        /// <summary>
        /// Holds the components created with it, such as the tray icon and its context strip, and
        /// Dispose disposes them with the form.
        /// </summary>
        private IContainer components;
        private NotifyIcon notifyIcon1;
        private DataGridView dgvHotFolderItems;
        private PictureBox pictureBox3;
        private Label lblHotFolder;
        private ComboBox cmbHotFolders;
        private Label label1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private Label label2;
        private DataGridView dgvMasterController;
        private ComboBox cmbIPaddress;
        private Label lblIPaddress;
        private DataGridView dgvSlaveController;
        private Label lblSlaveController;
        private Button btnMasterStatus;
        private Button btnSlaveStatus;
        private Button btnMasterRestart;
        private Button btnSlaveRestart;
        private Label lblRestartMasterService;
        private Label lblSlaveService;
        private Button btnMasterRefresh;
        private Button btnSlaveRefresh;
        private ToolStripMenuItem toolStripMenuItem2;

        #endregion Controls

        #region Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released, and only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// builds the contents of the GUI
        /// </summary>
        /// <remarks>Designer generated segment of code</remarks>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dgvHotFolderItems = new System.Windows.Forms.DataGridView();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblHotFolder = new System.Windows.Forms.Label();
            this.cmbHotFolders = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnMasterRefresh = new System.Windows.Forms.Button();
            this.lblRestartMasterService = new System.Windows.Forms.Label();
            this.btnMasterRestart = new System.Windows.Forms.Button();
            this.btnMasterStatus = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.dgvMasterController = new System.Windows.Forms.DataGridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.btnSlaveRefresh = new System.Windows.Forms.Button();
            this.lblSlaveService = new System.Windows.Forms.Label();
            this.btnSlaveRestart = new System.Windows.Forms.Button();
            this.btnSlaveStatus = new System.Windows.Forms.Button();
            this.lblSlaveController = new System.Windows.Forms.Label();
            this.cmbIPaddress = new System.Windows.Forms.ComboBox();
            this.lblIPaddress = new System.Windows.Forms.Label();
            this.dgvSlaveController = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvHotFolderItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMasterController)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSlaveController)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Text = "Obratia Aurora Status";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.BalloonTipShown += new System.EventHandler(this.notifyIcon1_BalloonTipShown);
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(239, 70);
            this.contextMenuStrip1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(238, 22);
            this.toolStripMenuItem1.Text = "Check Obratia Aurora Status";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(238, 22);
            this.toolStripMenuItem2.Text = "Exit";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripExitMenuItem_Click);
            // 
            // dgvHotFolderItems
            // 
            this.dgvHotFolderItems.AllowUserToAddRows = false;
            this.dgvHotFolderItems.AllowUserToDeleteRows = false;
            this.dgvHotFolderItems.AllowUserToOrderColumns = true;
            this.dgvHotFolderItems.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvHotFolderItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvHotFolderItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvHotFolderItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvHotFolderItems.Location = new System.Drawing.Point(21, 96);
            this.dgvHotFolderItems.MultiSelect = false;
            this.dgvHotFolderItems.Name = "dgvHotFolderItems";
            this.dgvHotFolderItems.Size = new System.Drawing.Size(800, 250);
            this.dgvHotFolderItems.TabIndex = 2;
            this.dgvHotFolderItems.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvHotFolderItems_CellContentClick);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(1, 0);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(971, 126);
            this.pictureBox3.TabIndex = 3;
            this.pictureBox3.TabStop = false;
            // 
            // lblHotFolder
            // 
            this.lblHotFolder.AutoSize = true;
            this.lblHotFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHotFolder.Location = new System.Drawing.Point(17, 54);
            this.lblHotFolder.Name = "lblHotFolder";
            this.lblHotFolder.Size = new System.Drawing.Size(98, 20);
            this.lblHotFolder.TabIndex = 4;
            this.lblHotFolder.Text = "HotFolders";
            // 
            // cmbHotFolders
            // 
            this.cmbHotFolders.FormattingEnabled = true;
            this.cmbHotFolders.Location = new System.Drawing.Point(138, 53);
            this.cmbHotFolders.Name = "cmbHotFolders";
            this.cmbHotFolders.Size = new System.Drawing.Size(196, 21);
            this.cmbHotFolders.TabIndex = 5;
            this.cmbHotFolders.SelectedIndexChanged += new System.EventHandler(this.cmbHotFolders_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Maroon;
            this.label1.Location = new System.Drawing.Point(6, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(280, 24);
            this.label1.TabIndex = 6;
            this.label1.Text = "Move containers to new location";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(19, 145);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(923, 380);
            this.tabControl1.TabIndex = 7;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lblHotFolder);
            this.tabPage1.Controls.Add(this.cmbHotFolders);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.dgvHotFolderItems);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(915, 354);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "HotFolder";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.btnMasterRefresh);
            this.tabPage2.Controls.Add(this.lblRestartMasterService);
            this.tabPage2.Controls.Add(this.btnMasterRestart);
            this.tabPage2.Controls.Add(this.btnMasterStatus);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.dgvMasterController);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(915, 354);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Master Controller";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // btnMasterRefresh
            // 
            this.btnMasterRefresh.Location = new System.Drawing.Point(249, 56);
            this.btnMasterRefresh.Name = "btnMasterRefresh";
            this.btnMasterRefresh.Size = new System.Drawing.Size(104, 28);
            this.btnMasterRefresh.TabIndex = 12;
            this.btnMasterRefresh.Text = "Refresh Event Log";
            this.btnMasterRefresh.UseVisualStyleBackColor = true;
            this.btnMasterRefresh.Click += new System.EventHandler(this.btnMasterRefresh_Click);
            // 
            // lblRestartMasterService
            // 
            this.lblRestartMasterService.AutoSize = true;
            this.lblRestartMasterService.ForeColor = System.Drawing.Color.Green;
            this.lblRestartMasterService.Location = new System.Drawing.Point(370, 71);
            this.lblRestartMasterService.Name = "lblRestartMasterService";
            this.lblRestartMasterService.Size = new System.Drawing.Size(0, 13);
            this.lblRestartMasterService.TabIndex = 11;
            // 
            // btnMasterRestart
            // 
            this.btnMasterRestart.Location = new System.Drawing.Point(130, 56);
            this.btnMasterRestart.Name = "btnMasterRestart";
            this.btnMasterRestart.Size = new System.Drawing.Size(100, 28);
            this.btnMasterRestart.TabIndex = 10;
            this.btnMasterRestart.Text = "Restart Service";
            this.btnMasterRestart.UseVisualStyleBackColor = true;
            this.btnMasterRestart.Visible = false;
            this.btnMasterRestart.Click += new System.EventHandler(this.btnMasterRestart_Click);
            // 
            // btnMasterStatus
            // 
            this.btnMasterStatus.Location = new System.Drawing.Point(28, 56);
            this.btnMasterStatus.Name = "btnMasterStatus";
            this.btnMasterStatus.Size = new System.Drawing.Size(80, 28);
            this.btnMasterStatus.TabIndex = 9;
            this.btnMasterStatus.Text = "Service";
            this.btnMasterStatus.UseCompatibleTextRendering = true;
            this.btnMasterStatus.UseVisualStyleBackColor = true;
            this.btnMasterStatus.Click += new System.EventHandler(this.btnMasterStatus_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Maroon;
            this.label2.Location = new System.Drawing.Point(6, 3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(214, 24);
            this.label2.TabIndex = 7;
            this.label2.Text = "Master Controller Events";
            // 
            // dgvMasterController
            // 
            this.dgvMasterController.AllowUserToAddRows = false;
            this.dgvMasterController.AllowUserToDeleteRows = false;
            this.dgvMasterController.AllowUserToOrderColumns = true;
            this.dgvMasterController.AllowUserToResizeRows = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMasterController.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMasterController.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMasterController.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvMasterController.Location = new System.Drawing.Point(29, 97);
            this.dgvMasterController.MultiSelect = false;
            this.dgvMasterController.Name = "dgvMasterController";
            this.dgvMasterController.Size = new System.Drawing.Size(880, 240);
            this.dgvMasterController.TabIndex = 3;
            this.dgvMasterController.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvMasterController_CellFormatting);
            this.dgvMasterController.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvMasterController_ColumnHeaderMouseClick);
            this.dgvMasterController.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvMasterController_MouseUp);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.btnSlaveRefresh);
            this.tabPage3.Controls.Add(this.lblSlaveService);
            this.tabPage3.Controls.Add(this.btnSlaveRestart);
            this.tabPage3.Controls.Add(this.btnSlaveStatus);
            this.tabPage3.Controls.Add(this.lblSlaveController);
            this.tabPage3.Controls.Add(this.cmbIPaddress);
            this.tabPage3.Controls.Add(this.lblIPaddress);
            this.tabPage3.Controls.Add(this.dgvSlaveController);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(915, 354);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Slave Controller";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // btnSlaveRefresh
            // 
            this.btnSlaveRefresh.Location = new System.Drawing.Point(558, 51);
            this.btnSlaveRefresh.Name = "btnSlaveRefresh";
            this.btnSlaveRefresh.Size = new System.Drawing.Size(107, 28);
            this.btnSlaveRefresh.TabIndex = 13;
            this.btnSlaveRefresh.Text = "Refresh Event Log";
            this.btnSlaveRefresh.UseVisualStyleBackColor = true;
            this.btnSlaveRefresh.Click += new System.EventHandler(this.btnSlaveRefresh_Click);
            // 
            // lblSlaveService
            // 
            this.lblSlaveService.AutoSize = true;
            this.lblSlaveService.ForeColor = System.Drawing.Color.Green;
            this.lblSlaveService.Location = new System.Drawing.Point(681, 62);
            this.lblSlaveService.Name = "lblSlaveService";
            this.lblSlaveService.Size = new System.Drawing.Size(0, 13);
            this.lblSlaveService.TabIndex = 12;
            // 
            // btnSlaveRestart
            // 
            this.btnSlaveRestart.Location = new System.Drawing.Point(441, 51);
            this.btnSlaveRestart.Name = "btnSlaveRestart";
            this.btnSlaveRestart.Size = new System.Drawing.Size(100, 28);
            this.btnSlaveRestart.TabIndex = 11;
            this.btnSlaveRestart.Text = "Restart Service";
            this.btnSlaveRestart.UseVisualStyleBackColor = true;
            this.btnSlaveRestart.Visible = false;
            this.btnSlaveRestart.Click += new System.EventHandler(this.btnSlaveRestart_Click);
            // 
            // btnSlaveStatus
            // 
            this.btnSlaveStatus.Location = new System.Drawing.Point(341, 51);
            this.btnSlaveStatus.Name = "btnSlaveStatus";
            this.btnSlaveStatus.Size = new System.Drawing.Size(80, 28);
            this.btnSlaveStatus.TabIndex = 10;
            this.btnSlaveStatus.Text = "Service";
            this.btnSlaveStatus.UseCompatibleTextRendering = true;
            this.btnSlaveStatus.UseVisualStyleBackColor = true;
            this.btnSlaveStatus.Click += new System.EventHandler(this.btnSlaveStatus_Click);
            // 
            // lblSlaveController
            // 
            this.lblSlaveController.AutoSize = true;
            this.lblSlaveController.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSlaveController.ForeColor = System.Drawing.Color.Maroon;
            this.lblSlaveController.Location = new System.Drawing.Point(9, 5);
            this.lblSlaveController.Name = "lblSlaveController";
            this.lblSlaveController.Size = new System.Drawing.Size(204, 24);
            this.lblSlaveController.TabIndex = 8;
            this.lblSlaveController.Text = "Slave Controller Events";
            // 
            // cmbIPaddress
            // 
            this.cmbIPaddress.FormattingEnabled = true;
            this.cmbIPaddress.Location = new System.Drawing.Point(131, 56);
            this.cmbIPaddress.Name = "cmbIPaddress";
            this.cmbIPaddress.Size = new System.Drawing.Size(196, 21);
            this.cmbIPaddress.TabIndex = 6;
            this.cmbIPaddress.SelectedIndexChanged += new System.EventHandler(this.cmbIPaddress_SelectedIndexChanged);
            // 
            // lblIPaddress
            // 
            this.lblIPaddress.AutoSize = true;
            this.lblIPaddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIPaddress.Location = new System.Drawing.Point(15, 57);
            this.lblIPaddress.Name = "lblIPaddress";
            this.lblIPaddress.Size = new System.Drawing.Size(95, 20);
            this.lblIPaddress.TabIndex = 5;
            this.lblIPaddress.Text = "IP address";
            // 
            // dgvSlaveController
            // 
            this.dgvSlaveController.AllowUserToAddRows = false;
            this.dgvSlaveController.AllowUserToDeleteRows = false;
            this.dgvSlaveController.AllowUserToOrderColumns = true;
            this.dgvSlaveController.AllowUserToResizeRows = false;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSlaveController.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvSlaveController.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSlaveController.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvSlaveController.Location = new System.Drawing.Point(19, 98);
            this.dgvSlaveController.MultiSelect = false;
            this.dgvSlaveController.Name = "dgvSlaveController";
            this.dgvSlaveController.Size = new System.Drawing.Size(880, 240);
            this.dgvSlaveController.TabIndex = 4;
            this.dgvSlaveController.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvSlaveController_CellFormatting);
            this.dgvSlaveController.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSlaveController_ColumnHeaderMouseClick);
            this.dgvSlaveController.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgvSlaveController_MouseUp);
            // 
            // AuroraTrayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(950, 524);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pictureBox3);
            this.MaximizeBox = false;
            this.Name = "AuroraTrayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Obratia Aurora Status (6.8.9.186)";
            this.Activated += new System.EventHandler(this.AuroraTrayForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvHotFolderItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMasterController)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSlaveController)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion AuroraTrayForm Class
}
