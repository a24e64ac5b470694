using System;
using System.Diagnostics;
using System.IO;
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
            return dir;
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
