/*
 * Runs a private LDAP server for the tests. The constructor writes a slapd.conf and a seed LDIF
 * into a new temporary folder, loads the seed offline with slapadd, starts slapd on a free
 * loopback port, and then polls that port until a TCP connect succeeds. Run turns a tool that
 * fails or hangs into an xUnit assertion failure whose message carries the tool's standard error.
 * Dispose uses the pid file that slapd writes into the same folder to kill the server, and only
 * then deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// A slapd (Debian's OpenLDAP server) of its own on 127.0.0.1 and a free port, with its
    /// configuration and data in a temporary folder, seeded with one person.
    /// </summary>
    public sealed class TestDirectory : IDisposable
    {
        public const string Suffix = "dc=aurora,dc=test";
        public const string People = "ou=people," + Suffix;
        public const string AdminDN = "cn=admin," + Suffix;
        public const string AdminPassword = "secret";

        /// <summary>
        /// Each instance gets its own folder, named by a new GUID, so the data, config and pid file
        /// of one server stay apart from any other instance.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "aurora-slapd-" + Guid.NewGuid().ToString("N"));

        public int Port { get; private set; }

        public TestDirectory()
        {
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            string config = Path.Combine(folder, "slapd.conf");
            // The empty string at the end makes the joined config end with a newline. The mdb
            // backend is loaded as a module from the given path, and rootdn/rootpw make AdminDN
            // with AdminPassword the directory's administrator.
            File.WriteAllText(config, string.Join("\n",
                "include /etc/ldap/schema/core.schema", "include /etc/ldap/schema/cosine.schema",
                "include /etc/ldap/schema/inetorgperson.schema", "pidfile " + Path.Combine(folder, "slapd.pid"),
                "modulepath /usr/lib/ldap", "moduleload back_mdb", "database mdb", "suffix \"" + Suffix + "\"",
                "rootdn \"" + AdminDN + "\"", "rootpw " + AdminPassword, "directory " + Path.Combine(folder, "data"), ""));
            string seed = Path.Combine(folder, "seed.ldif");
            // The empty strings become the blank lines LDIF needs between entries. The entries run
            // from the suffix down to the ou and then the person, because each entry's parent has
            // to exist before slapadd adds the entry.
            File.WriteAllText(seed, string.Join("\n",
                "dn: " + Suffix, "objectClass: dcObject", "objectClass: organization", "o: Aurora", "dc: aurora", "",
                "dn: " + People, "objectClass: organizationalUnit", "ou: people", "",
                "dn: uid=jdoe," + People, "objectClass: inetOrgPerson", "uid: jdoe", "cn: jdoe", "sn: Doe",
                "givenName: John", "mail: jdoe@aurora.test", "userPassword: jdoe-secret", ""));
            // slapadd is the offline loader, so the seed goes into the data folder before slapd
            // opens that folder.
            Run("/usr/sbin/slapadd", "-f \"" + config + "\" -l \"" + seed + "\"");
            Port = FreePort();
            // slapd is given no -d flag, so it detaches and Run returns once the parent process
            // exits. At that point the server is not yet known to be listening, which is why the
            // loop below polls.
            Run("/usr/sbin/slapd", "-f \"" + config + "\" -h ldap://127.0.0.1:" + Port + "/");
            // The loop tries up to 100 times, 100 ms apart, which is about 10 s, before the
            // assertion fails with the port in its message.
            for (int attempt = 0; !Answers(); attempt++)
            {
                Assert.True(attempt < 100, "slapd did not answer on port " + Port);
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            string pidFile = Path.Combine(folder, "slapd.pid");
            // The pid file exists only if slapd got far enough to write it. Without the file, only
            // the folder is removed.
            if (File.Exists(pidFile))
            {
                // The file holds the decimal pid, possibly followed by a newline, so the text is
                // trimmed before parsing.
                using (Process slapd = Process.GetProcessById(int.Parse(File.ReadAllText(pidFile).Trim())))
                {
                    slapd.Kill();
                    // Waiting up to 10 s for the process to end keeps the recursive delete below
                    // from running while the server may still hold files in the folder.
                    slapd.WaitForExit(10000);
                }
            }
            Directory.Delete(folder, true);
        }

        private bool Answers()
        {
            // A refused connection raises SocketException, which counts as not answering yet. Any
            // successful connect counts as ready, and the connection is closed straight away.
            try
            {
                using (var client = new TcpClient())
                {
                    client.Connect(IPAddress.Loopback, Port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static void Run(string program, string arguments)
        {
            var start = new ProcessStartInfo(program, arguments) { UseShellExecute = false, RedirectStandardError = true };
            using (Process process = Process.Start(start))
            {
                // Standard error is read to the end before waiting, so a tool that fills the
                // redirected pipe is not blocked waiting for a reader.
                string errors = process.StandardError.ReadToEnd();
                // The test fails if the tool has not ended within 30 s. A non-zero exit then fails
                // with the collected error text.
                Assert.True(process.WaitForExit(30000), program + " did not finish");
                Assert.True(process.ExitCode == 0, program + ": " + errors);
            }
        }

        internal static int FreePort()
        {
            // Binding port 0 makes the OS assign a free ephemeral loopback port. Its number is
            // read from the endpoint and the listener is released so slapd can bind the port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
