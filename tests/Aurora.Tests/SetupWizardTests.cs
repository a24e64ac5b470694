/*
 * Drives the setup wizard end to end against a database of its own and the machine registry,
 * checking what each install, update and uninstall path leaves behind. Every test first calls
 * Settle, which sets the wizard's static Settings and removes earlier uninstall entries. Most
 * tests then drop the database, so each run starts from a known state. Main and the mode form run
 * on a separate STA thread, and a WinForms timer on that same thread closes the wizard's modal
 * message boxes and records their caption. Afterwards the tests read the database and registry
 * directly to confirm the results.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using IXMEBEX.Aurora.SetupWizard;
using Microsoft.Win32;
using MySqlConnector;
using Xunit;

namespace Aurora.Tests
{
    // The wizard's Settings, not the web site's settings page (a class of the global namespace).
    using Settings = IXMEBEX.Aurora.SetupWizard.Settings;

    /// <summary>
    /// The setup wizard (SetupWizard) as Program.Main and its pages run it, on the display tests/run.sh
    /// gives the runner, installing the database aurora_setup (the other tests' dbo is untouched)
    /// from the scripts the build places beside the wizard's exe.
    /// </summary>
    public class SetupWizardTests
    {
        private const string DatabaseName = "aurora_setup";

        /// <summary>
        /// The silent-mode test expects the registry to hold exactly this text, so changing it
        /// changes what that test compares.
        /// </summary>
        private static readonly string ConnectionString = "server=" + TestDatabase.Host + ";database=" + DatabaseName + ";User ID=aurora;Password=aurora";

        /// <summary>
        /// Static initializers run in textual order, so WizardDir must stay above WizardExe, or
        /// Path.Combine would get null and throw; this also runs Grant once, before any test in the
        /// class.
        /// </summary>
        private static readonly string WizardDir = Grant();

        private static readonly string WizardExe = Path.Combine(WizardDir, "IXMEBEX.Aurora.SetupWizard.exe");

        /// <summary>
        /// Lets the user aurora create and drop the wizard's database (through the server's socket,
        /// as start.sh grants dbo) and returns the wizard's build folder.
        /// </summary>
        private static string Grant()
        {
            // Makes sure start.sh has run, so the server and its socket exist before the grant
            // below.
            TestDatabase.Use();
            string dir = Path.GetDirectoryName(typeof(SetupWizardTests).Assembly.Location);
            // Walks up from the test assembly's folder until it reaches the folder holding
            // database/start.sh; if none exists, dir becomes null and Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "database", "start.sh")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            // Grants to both host forms, because aurora may connect as '%' or as 'localhost'.
            string sql = "GRANT ALL PRIVILEGES ON " + DatabaseName + ".* TO 'aurora'@'%'; GRANT ALL PRIVILEGES ON " + DatabaseName + ".* TO 'aurora'@'localhost';";
            // Connects as the current OS user over the server's socket; --no-defaults keeps option
            // files from changing the login.
            var start = new ProcessStartInfo("mariadb", "--no-defaults --socket=\"" + Path.Combine(dir, "database", ".data", "mariadb.sock") + "\" -u" + Environment.UserName + " -e \"" + sql + "\"") { UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                // This runs inside a static initializer, so a failure here surfaces as a
                // TypeInitializationException in every test of the class.
                Assert.Equal(0, process.ExitCode);
            }
            return Path.Combine(dir, "IXMEBEX.Aurora.SetupWizard", "bin", "Debug", "net48");
        }

        /// <summary>
        /// The settings a wizard run starts from (as its Settings reads them from the registry),
        /// with no product installed.
        /// </summary>
        private static void Settle(string installedVersion)
        {
            // Sets the wizard's static settings directly; Main and the forms read these fields.
            Settings.ConnectionString = ConnectionString;
            Settings.ServiceUserName = "aurora";
            Settings.ReportPath = Path.Combine(Path.GetTempPath(), "aurora-setup-report");
            Settings.InstallTemplates = true;
            // An empty version stands for no installed product; "0.9.0" makes the wizard update
            // from that version.
            Settings.installed_prevVersion = installedVersion;
            Settings.CurrentVersion = FileVersionInfo.GetVersionInfo(WizardExe).ProductVersion;
            Installation.MasterControllerExe = WizardDir + @"\IXMEBEX.Aurora.MasterController.Services.exe";
            string appGuid;
            // Deletes every uninstall entry under this display name, one per pass, until the
            // lookup returns null; AssertInstalled's check can then only pass for an entry this
            // run created.
            while ((appGuid = Installation.GetAppNameGuid("Aurora Server Controller")) != null)
            {
                Registry.LocalMachine.DeleteSubKeyTree(Installation.UninstallKeyName + "\\" + appGuid);
            }
        }

        private static void SetSilentMode(string value)
        {
            // The value stays in the registry after the test, because no test here removes it.
            using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(Settings.settingsKeyName))
            {
                settings.SetValue("SlientModeEnabled", value);
            }
        }

        /// <summary>
        /// Opens a connection to the wizard's database as aurora, unlike TestDatabase.Open, which
        /// opens dbo; the caller disposes it.
        /// </summary>
        private static MySqlConnection Open()
        {
            var connection = new MySqlConnection(ConnectionString.Replace("database=", "Database="));
            connection.Open();
            return connection;
        }

        private static bool DatabaseExists()
        {
            // Queries through dbo, because aurora_setup may not exist; COUNT(*) is compared as the
            // string "1".
            using (var connection = TestDatabase.Open())
            {
                return TestDatabase.Scalar(connection, "SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @p0", DatabaseName).ToString() == "1";
            }
        }

        private static void DropDatabase()
        {
            using (var connection = TestDatabase.Open())
            {
                // The name is concatenated because an identifier can't be a parameter; IF EXISTS
                // makes this a no-op when the database is absent.
                TestDatabase.Scalar(connection, "DROP DATABASE IF EXISTS " + DatabaseName);
            }
        }

        /// <summary>
        /// The database is the one start.sh loads: its administrator, its stored procedures.
        /// </summary>
        private static void AssertInstalled()
        {
            using (MySqlConnection connection = Open())
            {
                Assert.Equal("admin", TestDatabase.Scalar(connection, "SELECT tUserName FROM tbl_User WHERE lUserId = 1"));
                Assert.Equal("Video bit rate", TestDatabase.Scalar(connection, "SELECT Name FROM tbl_ItemTest WHERE Id = 1"));
                // A fresh install holds no slaves, so the stored procedure must exist but return
                // no rows.
                using (var command = new MySqlCommand("GetSlaves", connection) { CommandType = System.Data.CommandType.StoredProcedure })
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    Assert.False(reader.Read());
                }
            }
            Assert.NotNull(Installation.GetAppNameGuid("Aurora Server Controller"));
        }

        /// <summary>
        /// Runs the wizard's Main on a thread of its own (see OnThreadOfItsOwn); onThread runs there
        /// first.
        /// </summary>
        private static void RunMain(Action onThread = null)
        {
            OnThreadOfItsOwn(() =>
            {
                if (onThread != null)
                {
                    onThread();
                }
                // Main is non-public and takes no arguments, so it is found and invoked through
                // reflection with null; anything it throws arrives wrapped in a
                // TargetInvocationException.
                typeof(Installation).Assembly.GetType("IXMEBEX.Aurora.SetupWizard.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            });
        }

        /// <summary>
        /// Runs the wizard's pages on a thread of their own, as a program's main thread, so their
        /// message loops see no window an earlier test left on the runner's thread.
        /// </summary>
        private static void OnThreadOfItsOwn(Action run)
        {
            Exception failure = null;
            var main = new System.Threading.Thread(() =>
            {
                try
                {
                    run();
                }
                catch (Exception ex)
                {
                    // Caught here because an exception on a worker thread would otherwise end the
                    // process rather than fail the test.
                    failure = ex;
                }
            });
            // WinForms windows and modal dialogs need a single-threaded apartment.
            main.SetApartmentState(System.Threading.ApartmentState.STA);
            main.Start();
            main.Join();
            if (failure != null)
            {
                // Rethrown on the test's thread after Join, so the test fails with the wizard's
                // exception.
                throw failure;
            }
        }

        /// <summary>
        /// Picks a mode on the wizard's first page and presses Next; returns when setup has closed it.
        /// </summary>
        private static void RunModeForm(string mode)
        {
            var form = new InstallerModeForm();
            form.Show();
            ((RadioButton)typeof(InstallerModeForm).GetField(mode, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).Checked = true;
            // Calls the Next handler directly, as a click would, without needing the form to have
            // focus.
            typeof(InstallerModeForm).GetMethod("btnNext_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
            // Pumps messages for at most 600 × 50 ms = 30 s, until the wizard's work closes the
            // form.
            for (int i = 0; i < 600 && !form.IsDisposed; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            Assert.True(form.IsDisposed);
        }

        /// <summary>
        /// A timer on the calling thread that closes the wizard's message box (a modal form of the
        /// setup's caption) and hands its caption on.
        /// </summary>
        private static Timer MessageCloser(Action<string> shown)
        {
            // A WinForms timer only ticks while the thread that created it pumps messages, so
            // callers create it on the wizard's own thread; the caller disposes it.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // The box is recognised by the setup's caption together with Modal, which leaves
                // the wizard's non-modal forms alone.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Aurora Setup" && f.Modal);
                if (box != null)
                {
                    shown(box.Text);
                    // Closing ends the modal loop, so the wizard carries on past its message.
                    box.Close();
                }
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void SilentModeInstallsAFreshDatabaseAndSavesItsSettings()
        {
            Settle(string.Empty);
            DropDatabase();
            // Makes Main skip the pages and install with the settings set above.
            SetSilentMode("Yes");

            RunMain();

            AssertInstalled();
            using (RegistryKey settings = Registry.LocalMachine.OpenSubKey(Settings.settingsKeyName))
            {
                Assert.Equal(ConnectionString, settings.GetValue("ConnectionString"));
                Assert.Equal("1.0.0", settings.GetValue("InstallationVersion"));
                Assert.Equal("True", settings.GetValue("InstallTemplates"));
            }
        }

        [Fact]
        public void ModeFormFullInstallInstallsAFreshDatabase()
        {
            Settle(string.Empty);
            DropDatabase();

            RunModeForm("rbFull");

            Assert.True(Installation.isFull);
            AssertInstalled();
        }

        [Fact]
        public void AFailedFullInstallRecordsNoVersionAndTheNextFullInstallSucceeds()
        {
            Settle(string.Empty);
            DropDatabase();
            using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(Settings.settingsKeyName))
            {
                // The false argument means no exception if the value is already absent, so setup
                // starts with no version recorded.
                settings.DeleteValue("InstallationVersion", false);
            }
            // The wrong password makes the wizard's database connection fail, so the install stops
            // at its message.
            Settings.ConnectionString = ConnectionString.Replace("Password=aurora", "Password=wrong");

            // The wizard shows the database's refusal; the test closes the message.
            string caption = null;
            // The timer and the form share one thread, so the timer's ticks run inside
            // RunModeForm's message pump.
            OnThreadOfItsOwn(() =>
            {
                using (MessageCloser(text => caption = text))
                {
                    RunModeForm("rbFull");
                }
            });
            Assert.Equal("Aurora Setup", caption);
            // The failed run left no database behind.
            Assert.False(DatabaseExists());

            // The next setup reads the settings back: no installed version, so a full install.
            using (RegistryKey settings = Registry.LocalMachine.OpenSubKey(Settings.settingsKeyName))
            {
                Assert.Null(settings.GetValue("InstallationVersion"));
            }
            // Restores the correct connection string before the second run.
            Settle(string.Empty);
            RunModeForm("rbFull");
            AssertInstalled();
            using (RegistryKey settings = Registry.LocalMachine.OpenSubKey(Settings.settingsKeyName))
            {
                Assert.Equal("1.0.0", settings.GetValue("InstallationVersion"));
            }
        }

        [Fact]
        public void UpdateRunsTheUpdateScriptFromTheInstalledVersion()
        {
            Settle(string.Empty);
            DropDatabase();
            // Builds the current schema directly, without the wizard.
            new AuroraSetup(Installation.MasterControllerExe) { connectionStringPar = ConnectionString }.CreateDatabase();
            using (MySqlConnection connection = Open())
            {
                // A database as version 0.9.0 left it.
                TestDatabase.Scalar(connection, "ALTER TABLE tbl_HotFolderItem DROP COLUMN NewLocation, DROP COLUMN Status");
            }
            // The wizard now treats the database as version 0.9.0.
            Settle("0.9.0");

            RunModeForm("rbUpdate");

            Assert.False(Installation.isFull);
            using (MySqlConnection connection = Open())
            {
                // Both dropped columns are back, so the update script ran from 0.9.0.
                Assert.Equal("2", TestDatabase.Scalar(connection, "SELECT COUNT(*) FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @p0 AND TABLE_NAME = 'tbl_HotFolderItem' AND COLUMN_NAME IN ('NewLocation', 'Status')", DatabaseName).ToString());
            }
        }

        [Fact]
        public void UpdateFromAnUnknownVersionFails()
        {
            Settle("0.1.0");
            string errMsg = string.Empty;

            // Calls the script installer without any UI: an unknown starting version returns false
            // and fills errMsg.
            Assert.False(new ScriptInstall(Installation.MasterControllerExe).Install(ConnectionString, ScriptInstall.UPDATE_OPTION, "0.1.0", "1.0.0", ref errMsg));
            Assert.Equal("Cannot update Database from version 0.1.0", errMsg);
        }

        [Fact]
        public void UpgradeRefusedByTheUpdateCheckEndsSetupWithItsMessage()
        {
            Settle(string.Empty);
            DropDatabase();
            // Turns on silent mode in lowercase; the install below still runs and registers its
            // entry.
            SetSilentMode("yes");
            RunMain();
            // Installed, with no verification unit whose updates are still covered.
            Assert.NotNull(Installation.GetAppNameGuid("Aurora Server Controller"));
            using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(Settings.settingsKeyName))
            {
                // Records an older installed version after the first run, so the next Main goes
                // down the upgrade path.
                settings.SetValue("InstallationVersion", "0.9.0");
            }

            string caption = null;
            Timer timer = null;
            try
            {
                // The timer is created on Main's thread before Main starts, so it can close the
                // box that ends setup.
                RunMain(() => timer = MessageCloser(text => caption = text));
            }
            finally
            {
                timer.Dispose();
            }

            Assert.Equal("Aurora Setup", caption);
            // Setup ended before saving its settings.
            using (RegistryKey settings = Registry.LocalMachine.OpenSubKey(Settings.settingsKeyName))
            {
                // The version is still 0.9.0, so setup ended before saving its settings.
                Assert.Equal("0.9.0", settings.GetValue("InstallationVersion"));
            }
        }

        [Fact]
        public void UninstallDropsTheDatabaseOfTheSavedConnection()
        {
            Settle(string.Empty);
            new AuroraSetup(Installation.MasterControllerExe) { connectionStringPar = ConnectionString }.CreateDatabase();
            Assert.True(DatabaseExists());

            // Builds the state Uninstall reads: the connection string's login, encrypted with a
            // fresh Rijndael key and IV that are stored beside it under "key" and "IV".
            var savedState = new Hashtable();
            using (var rijndael = new RijndaelManaged())
            using (ICryptoTransform encryptor = rijndael.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(ScriptInstall.GetLogin(ConnectionString));
                savedState["conStr"] = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                savedState["key"] = rijndael.Key;
                savedState["IV"] = rijndael.IV;
            }
            // Uninstall drops the database named in that decrypted login.
            new ScriptInstall(Installation.MasterControllerExe).Uninstall(savedState);

            Assert.False(DatabaseExists());
        }
    }
}
