using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using MySqlConnector;
using Xunit;

// The tests share one database, the console, the registry and process-wide singletons such as
// ProductInfo, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Aurora.Tests
{
    /// <summary>
    /// The database of the tests, started once through the script the README names (a running one
    /// only gets its schema loaded again).
    /// </summary>
    public static class TestDatabase
    {
        /// <summary>
        /// The server start.sh starts: 127.0.0.1, port AURORA_DB_PORT (default 3306).
        /// </summary>
        public static readonly string Host = "127.0.0.1;Port=" + (Environment.GetEnvironmentVariable("AURORA_DB_PORT") ?? "3306");

        public static readonly string ConnectionString = "Server=" + Host + ";Database=dbo;User ID=aurora;Password=aurora";

        /// <summary>
        /// The master's report folder (appSetting ReportPath) for the whole run: jobs' reports
        /// land there and the result analytics index reads them from there, also after the test
        /// that made a job has ended.
        /// </summary>
        public static readonly string ReportPath = Path.Combine(Path.GetTempPath(), "aurora-reports-" + Guid.NewGuid().ToString("N"));

        private static readonly object started = Start();

        private static object Start()
        {
            string dir = Path.GetDirectoryName(typeof(TestDatabase).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "database", "start.sh")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            var start = new ProcessStartInfo("bash", "\"" + Path.Combine(dir, "database", "start.sh") + "\"") { UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            SetAppSetting("ConnectionString", ConnectionString);
            Directory.CreateDirectory(ReportPath);
            SetAppSetting("ReportPath", ReportPath + "/");
            return dir;
        }

        /// <summary>
        /// Sets an appSetting of this (the runner's) process, as a program's exe.config would give
        /// it: the runner runs without an app domain, so the test assembly's config is not read.
        /// The first HTML or URL encoding of System.Web (which the report and web code use) swaps
        /// the process's config system for System.Web's, dropping settings set before; so that
        /// swap is made first, and the setting goes into the appSettings collection both systems
        /// keep in memory (writable once its read-only flag is cleared; nothing is saved).
        /// </summary>
        public static void SetAppSetting(string name, string value)
        {
            System.Web.HttpUtility.HtmlEncode(string.Empty);
            NameValueCollection settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false, null);
            if (value == null)
            {
                settings.Remove(name);
            }
            else
            {
                settings[name] = value;
            }
        }

        /// <summary>
        /// Starts the database (once) and gives the business classes its connection string.
        /// </summary>
        public static void Use()
        {
            Assert.NotNull(started);
        }

        /// <summary>
        /// An open connection to the started database.
        /// </summary>
        public static MySqlConnection Open()
        {
            Assert.NotNull(started);
            var connection = new MySqlConnection(ConnectionString);
            connection.Open();
            return connection;
        }

        public static object Scalar(MySqlConnection connection, string sql, params object[] values)
        {
            using (var command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
