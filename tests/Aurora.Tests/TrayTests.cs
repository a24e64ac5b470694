/*
 * Tests the tray monitor form in this process against the test database. The constructor replaces
 * the units table with a single row for the fixture's verifier port and seeds three hot-folder
 * items; Dispose removes them. Call and Control reach the form's private handlers and designer
 * fields through reflection. Each test builds an AuroraTrayForm, whose grids are already filled
 * when construction ends, and either inspects them or invokes a handler directly. Only
 * ExitEndsTheApp runs a real message loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AuroraTray;
using AuroraTray.Contract;
using IXMEBEX.Aurora.Shared.Errors;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The tray monitor (AuroraTray) as Program.Main starts it: its form built in this process (on the
    /// display tests/run.sh gives the runner), driven through the form's own handlers, with one
    /// verification unit (SlaveController) listed in the database.
    /// </summary>
    public class TrayTests : IClassFixture<VerifierFixture>, IDisposable
    {
        /// <summary>
        /// The fixture's port is kept so that Dispose deletes exactly the unit row this instance
        /// inserted.
        /// </summary>
        private readonly int port;

        public TrayTests(VerifierFixture unit)
        {
            port = unit.Port;
            using (var connection = TestDatabase.Open())
            {
                // Every unit row is deleted first, so the form sees this single unit and no other.
                TestDatabase.Scalar(connection, "DELETE FROM tbl_Slave");
                TestDatabase.Scalar(connection, "INSERT INTO tbl_Slave (HostName, PortNumber, ProtocolName, ServiceName) VALUES ('127.0.0.1', @p0, 'tcp', 'AuroraVerifier')", unit.Port);
                // Clearing every hot-folder item makes the grid order and the folder filter depend
                // only on the three rows below (jobs 11 to 13). Job 14 is added later by the move
                // test, which is why Dispose covers 11 to 14.
                TestDatabase.Scalar(connection, "DELETE FROM tbl_HotFolderItem");
                TestDatabase.Scalar(connection, "INSERT INTO tbl_HotFolderItem (HotFolderPath, Container, TemplateName, JobId, JobStatus, NewLocation, Status) VALUES " +
                    "('/hot/a', '/hot/a/one.mxf', 'HD', 11, 'Completed', '', 'Done'), ('/hot/b', '/hot/b/two.mxf', 'HD', 12, 'Running', '', 'Done'), " +
                    "('/hot/a', '/hot/a/three.mxf', 'SD', 13, 'Queued', '', 'Done')");
            }
        }

        /// <summary>
        /// Removes the unit and the hot-folder items (jobs 11-14) the test listed.
        /// </summary>
        public void Dispose()
        {
            using (var connection = TestDatabase.Open())
            {
                TestDatabase.Scalar(connection, "DELETE FROM tbl_Slave WHERE PortNumber = @p0", port);
                TestDatabase.Scalar(connection, "DELETE FROM tbl_HotFolderItem WHERE JobId BETWEEN 11 AND 14");
            }
        }

        private static object Call(Form form, string handler)
        {
            try
            {
                // The handler is invoked the way a click would invoke it, with the form as sender
                // and empty event args.
                return typeof(AuroraTrayForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                // Reflection wraps whatever the handler throws in TargetInvocationException.
                // Rethrowing the inner exception lets Assert.Throws see the handler's own
                // exception type.
                throw ex.InnerException;
            }
        }

        private static T Control<T>(Form form, string name)
        {
            // The designer field is read by name. If the name does not match a field, GetField
            // returns null and the call throws NullReferenceException instead of failing an
            // assertion.
            return (T)typeof(AuroraTrayForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void HotFolderGridListsTheItemsAndFiltersByHotFolder()
        {
            using (var form = new AuroraTrayForm())
            {
                var grid = Control<DataGridView>(form, "dgvHotFolderItems");
                // The grid's source is a list of HotFolderItem in the order of the seed rows. Only
                // the file names are compared.
                Assert.Equal(new[] { "one.mxf", "two.mxf", "three.mxf" }, ((List<HotFolderItem>)grid.DataSource).Select(i => System.IO.Path.GetFileName(i.Container)));

                var folders = Control<ComboBox>(form, "cmbHotFolders");
                // Setting SelectedIndex raises the combo's change handler, which refilters the
                // grid. Only job 12 remains, so the entry at index 2 must be the /hot/b folder.
                folders.SelectedIndex = 2;
                Assert.Equal(new long[] { 12 }, ((List<HotFolderItem>)grid.DataSource).Select(i => i.JobId));
            }
        }

        [Fact]
        public void MasterAndUnitEventLogEntriesShow()
        {
            // A new GUID makes the message unique, so an entry left by an earlier run cannot
            // satisfy the assertion.
            string message = "Queue process started " + Guid.NewGuid();
            // As the master's Controller writes them (MasterController.Wcf), into the log the tray reads. In the
            // master, MasterController.Wcf registers this source first; a business test may have registered it
            // with MasterController.Business's log, so it starts over as the master does.
            if (EventLog.SourceExists("Master Controller Service") && EventLog.LogNameFromSourceName("Master Controller Service", ".") != "Aurora")
            {
                EventLog.DeleteEventSource("Master Controller Service");
            }
            // The entry is written before the form is built, because the master grid gets its rows
            // while the form is constructed. The unit grid, by contrast, needs the refresh click
            // below.
            EventLogger.WriteToEventLog(message, "Master Controller Service", EventLogEntryType.Information, "Aurora");
            using (var form = new AuroraTrayForm())
            {
                var master = (DataTable)Control<DataGridView>(form, "dgvMasterController").DataSource;
                Assert.Contains(master.Rows.Cast<DataRow>(), r => (string)r["Message"] == message && (string)r["EntryType"] == "Information");

                // The refresh handler fills the unit grid from the listed unit. The verifier's
                // start entry must appear, tagged with the unit's host address.
                Call(form, "btnSlaveRefresh_Click");
                var unit = (DataTable)Control<DataGridView>(form, "dgvSlaveController").DataSource;
                Assert.Contains(unit.Rows.Cast<DataRow>(), r => (string)r["Message"] == "Slave Verification Service Start" && (string)r["SlaveIPAddress"] == "127.0.0.1");
            }
        }

        [Fact]
        public void IconIsStdForTheUnlicensedUnit()
        {
            using (var form = new AuroraTrayForm())
            {
                // Activated is the handler that picks the icons and the banner. The assertions
                // that follow show it chose the std images for a unit that reports no licence.
                Call(form, "AuroraTrayForm_Activated");
                // The placeholders differ in size: std icon 16 px, pro 32; std banner 1 px, pro 2.
                Assert.Equal(16, Control<NotifyIcon>(form, "notifyIcon1").Icon.Width);
                Assert.Equal(16, form.Icon.Width);
                Assert.Equal(1, Control<PictureBox>(form, "pictureBox3").Image.Width);
            }
        }

        [Fact]
        public void ServiceStartStopRestartEndInTheErrorPathWithoutServiceControlManager()
        {
            using (var form = new AuroraTrayForm())
            {
                // Call unwraps reflection's wrapper, so the exception these handlers let escape is
                // seen here as NotImplementedException itself.
                Assert.Throws<NotImplementedException>(() => Call(form, "btnMasterStatus_Click"));
                Assert.Throws<NotImplementedException>(() => Call(form, "btnMasterRestart_Click"));

                var log = new EventLog("Aurora", ".");
                // The entries are counted before the call, so only entries written afterwards are
                // searched.
                int before = log.Entries.Count;
                // The timer handler takes no arguments, hence null. It is invoked without Call
                // because it does not throw; it writes its failure to the Aurora log under the
                // AuroraTray source.
                typeof(AuroraTrayForm).GetMethod("crossThreadOperation_TimerElapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Assert.Contains(log.Entries.Cast<EventLogEntry>().Skip(before), e => e.Source == "AuroraTray" && e.Message.StartsWith("crossThreadOperation_TimerElapsed() is failed"));
            }
        }

        [Fact]
        public void TimerTickMovesAWaitingContainerAfterTheMD5Check()
        {
            string folder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "aurora-tray-" + Guid.NewGuid().ToString("N"))).FullName;
            string container = System.IO.Path.Combine(folder, "clip.mxf");
            string target = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(folder, "done")).FullName;
            // The file is 250000 bytes of the repeating pattern 0 to 255. The size check after the
            // move shows the whole file arrived.
            System.IO.File.WriteAllBytes(container, Enumerable.Range(0, 250000).Select(i => (byte)i).ToArray());
            using (var connection = TestDatabase.Open())
            {
                // The Processed status with a NewLocation makes the row a container waiting to be
                // moved. Container holds only the file name, and the move shows it is resolved
                // against HotFolderPath.
                TestDatabase.Scalar(connection, "INSERT INTO tbl_HotFolderItem (HotFolderPath, Container, JobId, NewLocation, Status) VALUES (@p0, 'clip.mxf', 14, @p1, 'Processed')", folder, target);
            }
            using (var form = new AuroraTrayForm())
            {
                // A single tick runs the checksum check and the move synchronously, so the
                // assertions can follow at once.
                typeof(AuroraTrayForm).GetMethod("crossThreadOperation_TimerElapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Assert.False(System.IO.File.Exists(container));
                Assert.Equal(250000, new System.IO.FileInfo(System.IO.Path.Combine(target, "clip.mxf")).Length);
                var grid = Control<DataGridView>(form, "dgvHotFolderItems");
                // The same tick rebinds the grid, and job 14's row now reads Moved.
                Assert.Equal("Moved", ((List<HotFolderItem>)grid.DataSource).Single(i => i.JobId == 14).Status);
            }
            System.IO.Directory.Delete(folder, true);
        }

        [Fact]
        public void ExitEndsTheApp()
        {
            // The form is not wrapped in using, because Application.Run disposes the form when it
            // closes. The IsDisposed assertion checks exactly that.
            var form = new AuroraTrayForm();
            var exit = Control<ToolStripMenuItem>(form, "toolStripMenuItem2");
            // BeginInvoke posts the click once the form is shown, so the click runs inside the
            // loop that Application.Run starts.
            form.Shown += (s, e) => form.BeginInvoke(new Action(exit.PerformClick));
            // Ends the loop after 10 s should the exit not end it.
            bool timedOut = false;
            // A WinForms timer ticks on this thread's message loop. If the exit item fails to end
            // the loop, this timer ends it after 10 s and marks the test as timed out.
            var guard = new Timer { Interval = 10000 };
            guard.Tick += (s, e) => { timedOut = true; Application.ExitThread(); };
            guard.Start();
            Application.Run(form);
            guard.Dispose();
            Assert.False(timedOut);
            Assert.True(form.IsDisposed);
            // The notify icon is read after disposal. Exit must have hidden it.
            Assert.False(Control<NotifyIcon>(form, "notifyIcon1").Visible);
        }
    }
}
