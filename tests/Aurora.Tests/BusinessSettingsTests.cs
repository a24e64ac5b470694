/*
 * Checks master settings kept by CommonLogic, CustomResourceLogic, MultiLanguagueUILogic, JobLogic
 * and SlaveConnection by writing each value through the logic layer and reading it back from the
 * same layer. Tests that change shared settings restore them in finally blocks, because the other
 * tests use the same database. Two tests open loopback endpoints of their own. One is a port
 * opened and closed again, so a registered unit does not answer. The other is TestSmtpServer, a
 * one-message SMTP server whose transcript the email test searches. UI texts are inserted and
 * removed with direct SQL through TestDatabase.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.CustomResourceWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.MultiLanguagueUIWorker;
using IXMEBEX.Aurora.MasterController.Data.CommonProvider;
using IXMEBEX.Aurora.Shared;
using MySqlConnector;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// MasterController.Business master settings, custom resources and UI texts, as MasterController.Wcf's services call them.
    /// </summary>
    public class BusinessSettingsTests
    {
        public BusinessSettingsTests()
        {
            TestDatabase.Use();
        }

        [Fact]
        public void PathQuarantineAndOutputSettingsAreSavedAndReadBack()
        {
            // The file selector location is a plain string setting, and the getter must return
            // exactly what was set.
            Assert.True(CommonLogic.Instance.SetServerFileSelectorDefaultLocation("/srv/media"));
            Assert.Equal("/srv/media", CommonLogic.Instance.GetServerFileSelectorDefaultLocation());

            string location;
            // The quarantine setting pairs an enabled flag with a path. GetQuarantineLocation
            // returns the flag and hands back the path through out.
            Assert.True(CommonLogic.Instance.SetQuarantineLocation(true, "/srv/quarantine"));
            Assert.True(CommonLogic.Instance.GetQuarantineLocation(out location));
            Assert.Equal("/srv/quarantine", location);
            Assert.True(CommonLogic.Instance.SetQuarantineLocation(false, string.Empty));
            // Once quarantine is disabled, the getter's return value must be false; the path out
            // value is not checked in that case.
            Assert.False(CommonLogic.Instance.GetQuarantineLocation(out location));

            try
            {
                // The fourteen arguments are positional, and only some are checked below. Booleans
                // come back as the strings "True" and "False", and paths and name formats come
                // back unchanged.
                Assert.True(CommonLogic.Instance.SaveXMLOutputCompatibilityInfo(true, "/srv/reports", false, "2", "/srv/ixtavik",
                    true, false, "/srv/dolby", false, "/srv/pse", "{JobId}", true, "/srv/pdf", "{JobId}_{FileName}"));
                Dictionary<string, string> output = CommonLogic.Instance.GetXMLOutputCompatibilityInfo();
                Assert.Equal("True", output["AuroraReportEnabled"]);
                Assert.Equal("/srv/reports", output["AuroraReportFolderPath"]);
                Assert.Equal("False", output["IxtavikReportEnabled"]);
                Assert.Equal("2", output["IxtavikReportType"]);
                Assert.Equal("True", output["FimsEbuReportEnabled"]);
                Assert.Equal("/srv/pdf", output["AuroraPDFReportFolderPath"]);
                Assert.Equal("{JobId}_{FileName}", output["PDFFileNameFormat"]);
                // GetPdfFileNameFormat must return the same format string as the dictionary entry,
                // so both readers see the one stored value.
                Assert.Equal("{JobId}_{FileName}", CommonLogic.Instance.GetPdfFileNameFormat());
            }
            finally
            {
                // Back to no report copies and the default PDF name, which the unit's jobs use.
                CommonLogic.Instance.SaveXMLOutputCompatibilityInfo(false, "", false, "0", "", false, false, "", false, "", "", false, "", "");
            }
        }

        [Fact]
        public void CustomResourcesAreSavedAndRead()
        {
            string message = string.Empty;
            // AddCustomResourceType reports problems only through its ref message, so the message
            // staying empty is the success check here.
            CustomResourceLogic.Instance.AddCustomResourceType("Custom.css", "dark", "/srv/css/dark.css", true, ref message);
            Assert.Equal(string.Empty, message);
            // SetCustomCSSName returns the name it stored, and the getter must then return that
            // same name.
            Assert.Equal("dark", CustomResourceLogic.Instance.SetCustomCSSName("dark"));
            Assert.Equal("dark", CustomResourceLogic.Instance.GetCustomCSSName());

            // Assert.Single also proves that exactly one resource of type Custom.css exists, so a
            // leftover resource of that type would fail the test here.
            CustomResourceContract resource = Assert.Single(CustomResourceLogic.Instance.GetAllCustomReoucesByType("Custom.css"));
            Assert.Equal("dark", resource.Name);
            Assert.True(resource.IsActive);
            // The results XSL is stored compressed, as Developer.aspx sends it, and read back as text; the
            // seeded one goes back after the test (the template view and print preview read it).
            string seeded = CommonProcess.Instance.GetCustomResourceFilesContent();
            // On the way in, the stylesheet passes through ZipString and then Base64.
            // GetDefaultResultsXSL must return the original text, so the read path undoes both
            // steps.
            Assert.True(CustomResourceLogic.Instance.UpdateCustomResourceFilesContent(Convert.ToBase64String("<xsl:stylesheet/>".ZipString())));
            Assert.Equal("<xsl:stylesheet/>", CommonLogic.Instance.GetDefaultResultsXSL());
            CustomResourceLogic.Instance.UpdateCustomResourceFilesContent(seeded);

            // The type is deleted by the id taken from the listed resource, and the list for
            // Custom.css must then be empty.
            CustomResourceLogic.Instance.DeleteCustomResourceType(resource.Id, ref message);
            Assert.Empty(CustomResourceLogic.Instance.GetAllCustomReoucesByType("Custom.css"));
            // An empty name clears the CSS selection made earlier in the test.
            CustomResourceLogic.Instance.SetCustomCSSName(string.Empty);
        }

        [Fact]
        public void ReportBrandingKeepsTheLogoFileAsBase64()
        {
            // The logo is a temporary file holding four bytes. The save reads the file's content,
            // not just its path.
            string logo = Path.GetTempFileName();
            File.WriteAllBytes(logo, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
            try
            {
                Assert.True(CommonLogic.Instance.SaveCustomReportInfomration(true, logo, "Aurora", "http://127.0.0.1/", "Support", "support@aurora.test"));
                // This second save passes an empty logo path. The stored logo must still be the
                // Base64 of the first file's bytes, while the website text is replaced. So an
                // empty path keeps the earlier logo.
                Assert.True(CommonLogic.Instance.SaveCustomReportInfomration(true, "", "Aurora QC", "http://127.0.0.1/", "Support", "support@aurora.test"));
                Dictionary<string, string> branding = CommonLogic.Instance.GetCustomReportInformation();
                Assert.Equal("iVBORw==", branding["CustomReportLogo"]);
                Assert.Equal("True", branding["CustomReportStatus"]);
                Assert.Equal("Aurora QC", branding["ReportWebsiteText"]);
                // A logo path that does not exist makes the save throw FileNotFoundException
                // instead of returning false.
                Assert.Throws<FileNotFoundException>(() => CommonLogic.Instance.SaveCustomReportInfomration(true, logo + ".missing", "", "", "", ""));
            }
            finally
            {
                File.Delete(logo);
                // Branding off again: the unit's jobs print the plain report.
                CommonLogic.Instance.SaveCustomReportInfomration(false, "", "", "", "", "");
            }
        }

        [Fact]
        public void UiTextsOfAModuleInTheChosenLanguage()
        {
            // One open connection serves both the row set-up and the cleanup in finally.
            using (MySqlConnection connection = TestDatabase.Open())
            {
                // Deleting first removes any Dashboard rows left behind, so the check below sees
                // exactly the two rows inserted next.
                TestDatabase.Scalar(connection, "DELETE FROM tbl_MultiLanguageUI WHERE ModuleName = 'Dashboard'");
                TestDatabase.Scalar(connection, "INSERT INTO tbl_MultiLanguageUI (ModuleName, Name, Value) VALUES ('Dashboard', 'lblTitle', 'Tableau de bord'), ('Dashboard', 'btnAdd', 'Ajouter')");
                try
                {
                    Assert.True(MultiLanguagueUILogic.Instance.SetUILanguageOptionData("fr"));
                    Assert.Equal("fr", MultiLanguagueUILogic.Instance.GetUILanguageOptionData());
                    List<MultiLanguageUIContract> texts = MultiLanguagueUILogic.Instance.GetDataItems("Dashboard");
                    // Assert.Equal on sequences also compares order, so GetDataItems must return
                    // lblTitle before btnAdd, as inserted.
                    Assert.Equal(new[] { "lblTitle=Tableau de bord", "btnAdd=Ajouter" }, texts.Select(t => t.Name + "=" + t.Value));
                    // An unknown module yields an empty list, not null.
                    Assert.Empty(MultiLanguagueUILogic.Instance.GetDataItems("NoSuchModule"));
                }
                finally
                {
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_MultiLanguageUI WHERE ModuleName = 'Dashboard'");
                    MultiLanguagueUILogic.Instance.SetUILanguageOptionData("en");
                }
            }
        }

        [Fact]
        public void AUnitAddedThroughSlaveConnectionThatDoesNotAnswerIsUnavailable()
        {
            // Port 0 lets the OS pick a free loopback port. Stopping the listener at once leaves
            // that port with nothing listening, so the unit added below cannot be reached.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var connection = new SlaveConnection();
            string error = string.Empty;
            // AddSlave returns the new unit's id, which is positive on success, and otherwise
            // fills the error text.
            int id = connection.AddSlave(new SlaveContract { HostName = "127.0.0.1", PortNumber = closedPort, ProtocolName = "tcp", ServiceName = "AuroraVerifier", IsActive = true }, ref error);
            Assert.True(id > 0, error);
            try
            {
                // SlaveConnection's timer: a pass of TryConnect over the unit.
                SlaveConnection.slaveDictionary[id].TryConnect();
                // After the failed connect, the grid list still shows the unit with status
                // Unavailable, while GetSlaves leaves it out. The two lists therefore differ for
                // units that do not answer.
                Assert.Equal("Unavailable", SlaveConnection.GetSlavesForGrid(ref error)[id].Status);
                Assert.False(SlaveConnection.GetSlaves(ref error).ContainsKey(id));
                string again = string.Empty;
                // A second add with the same host, port and protocol but no service name returns 0
                // and the message Slave already exist. So the service name does not keep an entry
                // from counting as a duplicate.
                Assert.Equal(0, connection.AddSlave(new SlaveContract { HostName = "127.0.0.1", PortNumber = closedPort, ProtocolName = "tcp", IsActive = true }, ref again));
                Assert.Equal("Slave already exist", again);
            }
            finally
            {
                // Remove runs in finally, so the registered unit is dropped even when an assertion
                // above fails.
                Assert.True(connection.Remove(id, ref error), error);
            }
        }

        [Fact]
        public void SmtpSettingsAreSavedAndATestEmailReachesTheServer()
        {
            // Disposing the server at the end of the block stops its listener and waits for its
            // thread.
            using (var server = new TestSmtpServer())
            {
                // Authentication 1 (user name and password, none given here): Mono's SmtpClient has
                // no default (Windows) credentials, type 0.
                string error = string.Empty;
                // The port saved is the test server's own, so the test email sent below goes to
                // it.
                Assert.True(IXMEBEX.Aurora.MasterController.Business.JobWorker.JobLogic.Instance.SaveSMTPInfo("127.0.0.1", "aurora@aurora.test", server.Port.ToString(), 1, "", "", 0, "%JOB_ID%", ref error), error);
                string host = null, from = null, port = null, user = null, password = null, subject = null;
                // The ref outputs start at 9, so the assertions below can pass only if GetSMTPInfo
                // overwrote them.
                byte authentication = 9, connectionType = 9;
                Assert.True(IXMEBEX.Aurora.MasterController.Business.JobWorker.JobLogic.Instance.GetSMTPInfo(ref host, ref from, ref port, ref authentication, ref user, ref password, ref connectionType, ref subject));
                Assert.Equal("aurora@aurora.test", from);
                Assert.Equal(server.Port.ToString(), port);
                Assert.Equal(1, authentication);
                Assert.Equal(0, connectionType);

                // SendTestEmail uses the stored SMTP settings. The transcript then shows the
                // recipient command and a line containing the body text.
                Assert.True(CommonLogic.Instance.SendTestEmail("qa@aurora.test"));
                Assert.Contains("RCPT TO:<qa@aurora.test>", server.Transcript);
                Assert.Contains("test e-mail", server.Transcript);
            }
        }

        /// <summary>
        /// An SMTP server of the test's own on 127.0.0.1 that accepts one message and keeps what
        /// the client sent.
        /// </summary>
        internal sealed class TestSmtpServer : System.IDisposable
        {
            /// <summary>
            /// Port 0 lets the OS pick a free loopback port, which the Port property reads back
            /// after Start.
            /// </summary>
            private readonly System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            /// <summary>
            /// Every line the client sends is appended here. It is locked because Serve writes from
            /// its own thread while the test reads Transcript.
            /// </summary>
            private readonly System.Text.StringBuilder transcript = new System.Text.StringBuilder();
            private readonly System.Threading.Thread thread;

            /// <summary>
            /// The listener starts before the thread, so Port is valid and a client can connect as
            /// soon as the constructor returns.
            /// </summary>
            public TestSmtpServer()
            {
                listener.Start();
                // The thread is a background thread, so a client that never connects cannot keep
                // the process alive.
                thread = new System.Threading.Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            public int Port
            {
                get { return ((System.Net.IPEndPoint)listener.LocalEndpoint).Port; }
            }

            public string Transcript
            {
                get { lock (transcript) { return transcript.ToString(); } }
            }

            /// <summary>
            /// Serves a single client. It greets with 220 and answers each command with 250, except
            /// DATA with 354 and QUIT with 221, after which it stops. Inside DATA it only
            /// acknowledges the lone dot line.
            /// </summary>
            private void Serve()
            {
                // Any failure is swallowed so the thread just ends. That includes AcceptTcpClient
                // throwing once Dispose stops the listener.
                try
                {
                    using (var client = listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    using (var reader = new StreamReader(stream))
                    using (var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        // The greeting must come first, because an SMTP client waits for it before
                        // sending any command.
                        writer.WriteLine("220 test ESMTP");
                        bool data = false;
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            lock (transcript)
                            {
                                transcript.AppendLine(line);
                            }
                            // While in DATA, every line is message body. It goes into the
                            // transcript unparsed, and a line of just a dot ends the message.
                            if (data)
                            {
                                if (line == ".")
                                {
                                    data = false;
                                    writer.WriteLine("250 queued");
                                }
                                continue;
                            }
                            // Commands are matched on their first four characters, upper-cased, so
                            // "quit" also matches QUIT. For example, "EHLO test" becomes EHLO and
                            // gets 250 OK. Lines shorter than four characters are compared whole.
                            string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                            if (command == "DATA")
                            {
                                data = true;
                                writer.WriteLine("354 go on");
                            }
                            else if (command == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else
                            {
                                writer.WriteLine("250 OK");
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }

            /// <summary>
            /// Stopping the listener releases a thread still waiting in AcceptTcpClient. Join then
            /// waits up to five seconds for it to finish.
            /// </summary>
            public void Dispose()
            {
                listener.Stop();
                thread.Join(5000);
            }
        }
    }
}
