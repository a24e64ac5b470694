/*
 * Runs the update-check program's entry point inside this process. The program is pointed at the
 * test database through a registry value, and its console output is captured. One unit is listed
 * on a port that nothing listens on. While the unit is inactive, the program returns 1 and prints
 * nothing; once it is active, the program still returns 1 but first reports the licence as not
 * valid. The units table is emptied afterwards.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Microsoft.Win32;
using MySqlConnector;
using Xunit;

namespace Aurora.Tests
{
    public class UpdateCheckTests
    {
        private static int RunUpdateCheck(out string output)
        {
            // CreateSubKey opens the key, or creates it if it is absent, and the program reads its
            // connection string from this key.
            using (RegistryKey settings = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Obratia\Aurora\Settings"))
            {
                settings.SetValue("ConnectionString", TestDatabase.ConnectionString);
            }
            TextWriter original = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                // The entry point takes a string array and returns the exit code. Running it in
                // this process keeps the Console redirection above in effect.
                return (int)typeof(CheckForUpdate.Program).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                Console.SetOut(original);
                output = writer.ToString();
            }
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void NoUnitThatAnswersAllowsNoUpdate()
        {
            using (MySqlConnection connection = TestDatabase.Open())
            {
                TestDatabase.Scalar(connection, "DELETE FROM tbl_Slave");
                // FreePort gives a port that no process listens on, so this unit never answers.
                TestDatabase.Scalar(connection, "INSERT INTO tbl_Slave (HostName, PortNumber, ProtocolName, ServiceName, Active) VALUES ('127.0.0.1', @p0, 'TCP', 'AuroraVerifier', FALSE)", FreePort());
                string output;
                Assert.Equal(1, RunUpdateCheck(out output));
                Assert.Equal("", output);

                TestDatabase.Scalar(connection, "UPDATE tbl_Slave SET Active = TRUE");
                try
                {
                    Assert.Equal(1, RunUpdateCheck(out output));
                    Assert.StartsWith("License is valid? False", output);
                }
                finally
                {
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_Slave");
                }
            }
        }
    }
}
