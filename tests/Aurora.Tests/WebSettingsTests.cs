using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Web;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using MySqlConnector;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The settings and administration pages (Settings, SetupVerificationUnits, SaveLicenseRequest,
    /// MultiLanguageUIDTO) through the site started against the master, as a browser reaches them;
    /// a unit of their own for the licence grid.
    /// </summary>
    public class WebSettingsTests : IClassFixture<MasterSiteFixture>, IClassFixture<VerifierFixture>
    {
        private const string Units = "/SetupVerificationUnits.aspx";

        /// <summary>
        /// The settings the output block saves, all at once.
        /// </summary>
        private static readonly string[] OutputSettings = new string[] { "AuroraReportEnabled", "AuroraReportFolderPath",
            "IxtavikReportEnabled", "IxtavikReportType", "IxtavikReportFolderPath", "FimsEbuReportEnabled",
            "AudioLoudnessCorrectionCSVLogEnabled", "DolbyLoudnessFolderPath", "PseCertificatePdfEnabled", "PseCertificateFolderPath",
            "PseCertificatePdfFileNameFormat", "AuroraPdfReportEnabled", "AuroraPDFReportFolderPath", "PDFFileNameFormat" };

        private readonly MasterFixture master;
        private readonly WebSiteFixture site;
        private readonly VerifierFixture unit;

        public WebSettingsTests(MasterSiteFixture fixture, VerifierFixture unit)
        {
            master = fixture.Master;
            site = fixture.Site;
            this.unit = unit;
        }

        /// <summary>
        /// Calls a page method as the page's script does; returns the JSON answer.
        /// </summary>
        private string PageMethod(string page, string method, string arguments, CookieContainer cookies = null)
        {
            HttpWebResponse response = site.Post("/" + page + "/" + method, cookies ?? new CookieContainer(), "application/json; charset=utf-8", arguments);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return WebSiteFixture.Body(response);
        }

        /// <summary>
        /// A browser's cookies with the administrator logged in through Login.aspx.
        /// </summary>
        private CookieContainer Administrator()
        {
            var cookies = new CookieContainer();
            string page = WebSiteFixture.Body(site.Get("/Login.aspx", cookies));
            HttpWebResponse response = PostBack("/Login.aspx", cookies, page, new Dictionary<string, string> { { "txtUserName", "admin" }, { "txtPwd", "admin" }, { "btnLogin", "Log in" } }, null);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            response.Close();
            return cookies;
        }

        /// <summary>
        /// Posts the page back as a browser does: its own fields (hidden and text fields, checked
        /// boxes, selected options) with the given values set by the end of their names (null
        /// clears a box), and, for a link button, its name as the event target; the answer.
        /// </summary>
        private HttpWebResponse PostBack(string path, CookieContainer cookies, string page, IDictionary<string, string> values, string eventTarget)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
            {
                string type = Attribute(input.Value, "type") ?? "text";
                string name = Attribute(input.Value, "name");
                bool box = type == "checkbox" || type == "radio";
                if (name != null && type != "submit" && type != "image" && type != "button" && type != "file" && (!box || input.Value.Contains("checked")))
                {
                    fields[name] = Attribute(input.Value, "value") ?? (box ? "on" : string.Empty);
                }
            }
            foreach (Match select in Regex.Matches(page, "<select ([^>]*)name=\"([^\"]+)\"([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                // A list box (with a size) without a selection sends nothing; a drop-down its first option.
                Match option = Regex.Match(select.Groups[4].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                bool listBox = (select.Groups[1].Value + select.Groups[3].Value).Contains("size=");
                option = option.Success || listBox ? option : Regex.Match(select.Groups[4].Value, "<option[^>]* value=\"([^\"]*)\"");
                if (option.Success)
                {
                    fields[select.Groups[2].Value] = HttpUtility.HtmlDecode(option.Groups[1].Value);
                }
            }
            foreach (KeyValuePair<string, string> value in values)
            {
                string name = Name(page, value.Key);
                if (value.Value == null)
                {
                    fields.Remove(name);
                }
                else
                {
                    fields[name] = value.Value;
                }
            }
            if (eventTarget != null)
            {
                fields["__EVENTTARGET"] = Name(page, eventTarget);
            }
            string body = string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            return site.Post(path, cookies, "application/x-www-form-urlencoded", body);
        }

        private static string Attribute(string tag, string name)
        {
            Match match = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        /// <summary>
        /// The form name of the page's control whose name ends with the given id (a match starts
        /// only where a name starts: tried from inside every run of word characters of the view
        /// state, the search took half a minute a page).
        /// </summary>
        private static string Name(string page, string id)
        {
            Match match = Regex.Match(page, "(?<![\\w$])[\\w$]*\\$" + Regex.Escape(id) + "(?![\\w$])");
            return match.Success ? match.Value : id;
        }

        private static object Query(string sql, string name)
        {
            using (var connection = new MySqlConnection(TestDatabase.ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@name", name);
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Puts a setting back as it was before a test (null: it was not stored).
        /// </summary>
        private static void Restore(string name, object value)
        {
            Query(value == null ? "DELETE FROM tbl_Settings WHERE Name = @name"
                : "UPDATE tbl_Settings SET Value = '" + ((string)value).Replace("'", "''") + "' WHERE Name = @name", name);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Adds a unit on 127.0.0.1 through SetupVerificationUnits as a browser does: the grid's
        /// footer, or its empty-data row when there is no unit yet; the page that answers.
        /// </summary>
        private string AddUnit(CookieContainer cookies, string port)
        {
            string page = WebSiteFixture.Body(site.Get(Units, cookies));
            bool empty = page.Contains("txtEmptyHostName");
            string button = Name(page, empty ? "btnAddInner" : "btnAdd");
            return WebSiteFixture.Body(PostBack(Units, cookies, page, new Dictionary<string, string>
            {
                { empty ? "txtEmptyHostName" : "txtServer", "127.0.0.1" }, { empty ? "txtEmptyPortNumber" : "txtPortNumber", port },
                { button + ".x", "1" }, { button + ".y", "1" }
            }, null));
        }

        /// <summary>
        /// The naming container (ctlNN) of the unit grid's row of the port.
        /// </summary>
        private static string UnitRow(string page, int port)
        {
            Match row = Regex.Match(page, "grdVerificationUnit_(ctl\\d+)_lblProtocol\">tcp</span></td><td>127.0.0.1</td><td>" + port + "</td>");
            Assert.True(row.Success, "no row of port " + port);
            return row.Groups[1].Value;
        }

        /// <summary>
        /// Removes the unit of the port through its Delete button.
        /// </summary>
        private string RemoveUnit(CookieContainer cookies, int port)
        {
            string page = WebSiteFixture.Body(site.Get(Units, cookies));
            return WebSiteFixture.Body(PostBack(Units, cookies, page, new Dictionary<string, string> { { UnitRow(page, port) + "$lnkDelete", "Delete" } }, null));
        }

        private static long UnitCount(int port)
        {
            return (long)Query("SELECT COUNT(*) FROM tbl_Slave WHERE PortNumber = " + port + " AND HostName = @name", "127.0.0.1");
        }

        private string SettingsPage(CookieContainer cookies)
        {
            HttpWebResponse response = site.Get("/Settings.aspx", cookies);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return WebSiteFixture.Body(response);
        }

        /// <summary>
        /// Whether the page shows the validator's message (Mono hides a valid validator's text).
        /// </summary>
        private static bool Shows(string page, string validator)
        {
            Match span = Regex.Match(page, "<span id=\"[\\w]*" + validator + "\"[^>]*>");
            Assert.True(span.Success, validator);
            return !span.Value.Contains("visibility:hidden") && !span.Value.Contains("display:none");
        }

        /// <summary>
        /// The e-mail block: a from address that is no e-mail address gets the page's message; the
        /// SMTP server, port and sender saved come back on the next visit.
        /// </summary>
        [Fact]
        public void EmailSettingsAreSavedAndReadBack()
        {
            CookieContainer admin = Administrator();
            var values = new Dictionary<string, string>
            {
                { "txtSMTPServerIPAddress", "127.0.0.1" }, { "txtSMTPPortNumber", "2525" }, { "txtFromEmailId", "no address" },
                { "Authentication", "sendAnonymously" }, { "ConnectionType", "connectionTypeNone" }, { "emailSubjectFormatText", "%JOB_ID%" }
            };
            string page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, SettingsPage(admin), values, "btnEmailSave"));
            Assert.True(Shows(page, "regEmail"));

            values["txtFromEmailId"] = "aurora@aurora.test";
            page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, page, values, "btnEmailSave"));
            Assert.Contains("Successfully saved", page);

            page = SettingsPage(admin);
            Assert.Equal("aurora@aurora.test", Attribute(Regex.Match(page, "<input [^>]*txtFromEmailId[^>]*>").Value, "value"));
            Assert.Equal("2525", Attribute(Regex.Match(page, "<input [^>]*txtSMTPPortNumber[^>]*>").Value, "value"));
        }

        /// <summary>
        /// A test e-mail goes through the saved SMTP settings to a server of the test's own.
        /// </summary>
        [Fact]
        public void TestEmailReachesTheSmtpServer()
        {
            CookieContainer admin = Administrator();
            using (var smtp = new BusinessSettingsTests.TestSmtpServer())
            {
                var values = new Dictionary<string, string>
                {
                    { "txtSMTPServerIPAddress", "127.0.0.1" }, { "txtSMTPPortNumber", smtp.Port.ToString() }, { "txtFromEmailId", "aurora@aurora.test" },
                    { "Authentication", "sendAnonymously" }, { "ConnectionType", "connectionTypeNone" }, { "emailSubjectFormatText", "%JOB_ID%" }
                };
                string page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, SettingsPage(admin), values, "btnEmailSave"));
                page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, page, new Dictionary<string, string> { { "txtToEmailId", "qa@aurora.test" } }, "btnSendTestEmail"));
                Assert.Contains("Test email sent successfully.", page);
                Assert.Contains("RCPT TO:<qa@aurora.test>", smtp.Transcript);
            }
        }

        /// <summary>
        /// The LDAP server block: a port out of range is refused with the page's message; server,
        /// port and SSL saved come back.
        /// </summary>
        [Fact]
        public void LdapServerIsSavedAndReadBack()
        {
            object saved = Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "LDAPServer");
            CookieContainer admin = Administrator();
            try
            {
                string page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, SettingsPage(admin), new Dictionary<string, string>
                {
                    { "ldapServer", "127.0.0.1" }, { "ldapPort", "70000" }, { "ldapSaveServer", "Save" }
                }, null));
                Assert.Contains("Enter a valid port", page);

                PostBack("/Settings.aspx", admin, page, new Dictionary<string, string>
                {
                    { "ldapServer", "127.0.0.1" }, { "ldapPort", "3389" }, { "ldapUseSSl", "on" }, { "ldapSaveServer", "Save" }
                }, null).Close();
                page = SettingsPage(admin);
                Assert.Equal("127.0.0.1", Attribute(Regex.Match(page, "<input [^>]*\\$ldapServer\"[^>]*>").Value, "value"));
                Assert.Equal("3389", Attribute(Regex.Match(page, "<input [^>]*\\$ldapPort\"[^>]*>").Value, "value"));
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*ldapUseSSl[^>]*>").Value);
            }
            finally
            {
                Query("UPDATE tbl_Settings SET Value = '" + ((string)saved).Replace("'", "''") + "' WHERE Name = @name", "LDAPServer");
            }
        }

        /// <summary>
        /// LDAP import with the "choose" policy: the directory's new user is listed for a decision,
        /// and the list still stands when the choice is saved.
        /// </summary>
        [Fact]
        public void LdapImportListsTheNewUsersToChooseAndSavesTheChoice()
        {
            var users = IXMEBEX.Aurora.MasterController.Business.UserWorker.UserLogic.Instance;
            var server = users.GetLDAPServer();
            var search = users.GetLDAPSearchSettings();
            string error = string.Empty;
            using (var directory = new TestDirectory())
            {
                try
                {
                    users.SetLDAPServer(new LDAPServerSettings { Server = "127.0.0.1", Port = directory.Port, UseSSL = false });
                    users.SetLDAPSearchSettings(new LDAPSearchSettings
                    {
                        SearchDN = TestDirectory.People, SearchTemplate = "objectClass=inetOrgPerson", UserName = "uid",
                        FirstName = "givenName", LastName = "sn", Email = "mail", ImportPolicy = LDAPImportType.Choose
                    });
                    CookieContainer admin = Administrator();
                    string page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, SettingsPage(admin), new Dictionary<string, string>
                    {
                        { "ldapLoginDN", TestDirectory.AdminDN }, { "ldapPassword", TestDirectory.AdminPassword }, { "ldapImport", "Import" }
                    }, null));
                    Assert.Contains("uid=jdoe," + TestDirectory.People, page);
                    Assert.Contains("New User", page);

                    PostBack("/Settings.aspx", admin, page, new Dictionary<string, string>
                    {
                        { "SelectAllLDAPUsersCheck", "on" }, { "ldapImportSave", "Save import" }
                    }, null).Close();
                    Assert.Contains(users.GetAllUsers(ref error), u => u.UserName == "jdoe");
                }
                finally
                {
                    var stored = users.GetAllUsers(ref error).FirstOrDefault(u => u.UserName == "jdoe");
                    if (stored != null)
                    {
                        users.DeleteUser(stored.Id, ref error);
                    }
                    users.SetLDAPServer(server);
                    users.SetLDAPSearchSettings(search);
                }
            }
        }

        /// <summary>
        /// A custom results XSL added in the client file browser's mode keeps the path typed in
        /// that browser's box.
        /// </summary>
        [Fact]
        public void CustomXslIsAddedWithTheClientFileBrowsersPath()
        {
            string name = "xsl" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var common = IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.Instance;
            string mode = common.GetBrowserControlMode();
            try
            {
                common.SetBrowserControlMode(1);
                CookieContainer admin = Administrator();
                PostBack("/Settings.aspx", admin, SettingsPage(admin), new Dictionary<string, string>
                {
                    { "txtCustomXSLName", name }, { "c_customResutlsXSLFilePath$tbPath", "/srv/xsl/" + name + ".xsl" }
                }, "btnCustomXSLAdd").Close();
                Assert.Equal("/srv/xsl/" + name + ".xsl", Query("SELECT FilePath FROM tbl_CustomResourceFiles WHERE Name = @name", name));
            }
            finally
            {
                Query("DELETE FROM tbl_CustomResourceFiles WHERE Name = @name", name);
                common.SetBrowserControlMode(int.Parse(mode));
            }
        }

        /// <summary>
        /// The server file browser's default path: saved through its block, it comes back.
        /// </summary>
        [Fact]
        public void DefaultPathIsSavedAndReadBack()
        {
            CookieContainer admin = Administrator();
            string page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, SettingsPage(admin), new Dictionary<string, string>
            {
                { "ServerFileSelectorDefaultPathSelector$textBox", "/tmp" }
            }, "btnDefaultLocationSave"));
            Assert.Contains("Successfully saved", page);
            Assert.Equal("/tmp", Attribute(Regex.Match(SettingsPage(admin), "<input [^>]*ServerFileSelectorDefaultPathSelector[^>]*>").Value, "value"));
        }

        [Fact]
        public void TemplateCompatibilityListOpensFromSettings()
        {
            string name = "Settings legacy " + Guid.NewGuid().ToString("N").Substring(0, 8);
            INewTemplateDataContract templates = master.Client<INewTemplateDataContract>("NewTemplateData");
            templates.SaveXmlTemplateGetNewTID(name, 1, DateTime.Now, string.Empty, string.Empty, "<Template name=\"" + name + "\"><Test type=\"video\"><Setup id=\"3009\" /></Test></Template>", 1);
            try
            {
                CookieContainer admin = Administrator();
                string page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, SettingsPage(admin), new Dictionary<string, string>
                {
                    { "btnCheckTemplateCC", "Check template compatibility" }
                }, null));
                Assert.Contains("ContentPlaceHolderMain_gvTemplateInfo", page);
                Assert.Contains("<td>" + name + "</td>", page);
            }
            finally
            {
                templates.DeleteTemplateByName(name);
            }
        }

        /// <summary>
        /// A UI string edited for another language: the language option is set through the page,
        /// and the page's strings (one edited in the UI string table) come back as the JSON the
        /// page keeps in its cookie.
        /// </summary>
        [Fact]
        public void UiStringInAnotherLanguage()
        {
            string language = (string)Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "UILanguageOption");
            Query("INSERT INTO tbl_MultiLanguageUI (ModuleName, Name, Value) VALUES ('WebSettingsTests', @name, 'Einstellungen')", "lblTitle");
            try
            {
                Assert.Equal("{\"d\":true}", PageMethod("MultiLanguageUIDTO.aspx", "SetLanguage", "{\"langID\":\"de\"}"));
                Assert.Equal("{\"d\":\"de\"}", PageMethod("MultiLanguageUIDTO.aspx", "GetLanguage", "{}"));
                Assert.Contains("Einstellungen", PageMethod("MultiLanguageUIDTO.aspx", "SaveMUIDataToCookie", "{\"pageName\":\"WebSettingsTests\"}"));
            }
            finally
            {
                Query("DELETE FROM tbl_MultiLanguageUI WHERE ModuleName = 'WebSettingsTests' AND Name = @name", "lblTitle");
                Query("UPDATE tbl_Settings SET Value = '" + language + "' WHERE Name = @name", "UILanguageOption");
            }
        }

        /// <summary>
        /// A unit added through SetupVerificationUnits gets the grid's message; edited, its port
        /// and active flag change; deleted, it is gone from the database.
        /// </summary>
        [Fact]
        public void VerificationUnitIsAddedEditedAndRemoved()
        {
            CookieContainer admin = Administrator();
            int port = FreePort();
            try
            {
                string page = AddUnit(admin, port.ToString());
                Assert.Contains("<font color=Green>Data Added Successfully</font>", page);
                Assert.Equal(1L, UnitCount(port));

                string row = UnitRow(page, port);
                page = WebSiteFixture.Body(PostBack(Units, admin, page, new Dictionary<string, string> { { "__EVENTARGUMENT", "Edit$" + (int.Parse(row.Substring(3)) - 2) } }, "grdVerificationUnit"));
                page = WebSiteFixture.Body(PostBack(Units, admin, page, new Dictionary<string, string>
                {
                    { row + "$txtPortNumber", (port + 1).ToString() }, { row + "$Ischeck", null }
                }, "grdVerificationUnit$" + row + "$ctl00"));
                Assert.Equal(1L, UnitCount(port + 1));
                Assert.False(Convert.ToBoolean(Query("SELECT Active FROM tbl_Slave WHERE PortNumber = " + (port + 1) + " AND HostName = @name", "127.0.0.1")));

                page = WebSiteFixture.Body(PostBack(Units, admin, page, new Dictionary<string, string> { { UnitRow(page, port + 1) + "$lnkDelete", "Delete" } }, null));
                Assert.Equal(0L, UnitCount(port + 1));
                Assert.DoesNotContain("<td>" + (port + 1) + "</td>", page);
            }
            finally
            {
                Query("DELETE FROM tbl_Slave WHERE PortNumber IN (" + port + ", " + (port + 1) + ") AND HostName = @name", "127.0.0.1");
            }
        }

        /// <summary>
        /// The master refuses a second unit of the same address, with its message in the grid; a
        /// port that is no number ends in the page's message; neither adds a row.
        /// </summary>
        [Fact]
        public void UnitOfTheSameAddressOrWithoutPortIsNotAdded()
        {
            CookieContainer admin = Administrator();
            int port = FreePort();
            AddUnit(admin, port.ToString());
            try
            {
                Assert.Contains("<font color=Green>Slave already exist</font>", AddUnit(admin, port.ToString()));
                Assert.Contains("Input string was not in a correct format.", AddUnit(admin, "no port"));
                Assert.Equal(1L, UnitCount(port));
            }
            finally
            {
                RemoveUnit(admin, port);
            }
        }

        /// <summary>
        /// The output block: the XML report folder, the report forms and the PDF name format saved
        /// come back on the next visit; the folder is made.
        /// </summary>
        [Fact]
        public void OutputsAreSavedAndReadBack()
        {
            Dictionary<string, object> saved = OutputSettings.ToDictionary(n => n, n => Query("SELECT Value FROM tbl_Settings WHERE Name = @name", n));
            string folder = Path.Combine(Path.GetTempPath(), "aurora-outputs-" + Guid.NewGuid().ToString("N"));
            CookieContainer admin = Administrator();
            try
            {
                PostBack("/Settings.aspx", admin, SettingsPage(admin), new Dictionary<string, string>
                {
                    { "chkAuroraReport", "on" }, { "sfsAuroraReportPathSelector$textBox", folder }, { "chkFIMSEBUReport", "on" },
                    { "ddlIxtavikReportType", "1" }, { "pdfFormatInput", "%JOB_ID%.pdf" }
                }, "LinkButton1").Close();

                string page = SettingsPage(admin);
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*chkAuroraReport\"[^>]*>").Value);
                Assert.Equal(folder, Attribute(Regex.Match(page, "<input [^>]*sfsAuroraReportPathSelector\\$textBox[^>]*>").Value, "value"));
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*chkFIMSEBUReport\"[^>]*>").Value);
                Assert.Matches("ddlIxtavikReportType\"[^>]*>\\s*<option value=\"0\">[^<]*</option>\\s*<option selected=\"selected\" value=\"1\"", page);
                Assert.Equal("%JOB_ID%.pdf", Attribute(Regex.Match(page, "<input [^>]*pdfFormatInput\"[^>]*>").Value, "value"));
                Assert.True(Directory.Exists(folder));
            }
            finally
            {
                foreach (KeyValuePair<string, object> setting in saved)
                {
                    Restore(setting.Key, setting.Value);
                }
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>
        /// The output block refuses a report folder that cannot be made and an FTP folder, each with
        /// the page's message, and saves nothing.
        /// </summary>
        [Fact]
        public void OutputFolderMustBeALocalFolderThatCanBeMade()
        {
            object saved = Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "AuroraReportFolderPath");
            string file = Path.GetTempFileName();
            CookieContainer admin = Administrator();
            try
            {
                string page = SettingsPage(admin);
                page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, page, new Dictionary<string, string>
                {
                    { "chkAuroraReport", "on" }, { "sfsAuroraReportPathSelector$textBox", Path.Combine(file, "reports") }
                }, "LinkButton1"));
                Assert.True(Shows(page, "auroraReportPathValidator"));
                Assert.Contains("Aurora Report Folder Path is empty. please provide valid folder path.", page);

                page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, page, new Dictionary<string, string>
                {
                    { "chkAuroraReport", "on" }, { "sfsAuroraReportPathSelector$textBox", "ftp://127.0.0.1/reports" }
                }, "LinkButton1"));
                Assert.Contains("Ftp path is not supported. Please enter a valid path.", page);
                Assert.Equal(saved, Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "AuroraReportFolderPath"));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The scheduled job deletion block: a backup folder that does not exist gets the page's
        /// message; days, time, report deletion and an existing backup folder saved come back.
        /// </summary>
        [Fact]
        public void ScheduledJobDeletionIsSavedAndReadBack()
        {
            string[] names = { "EnableScheduledJobDeletion", "NoOfDaysOlderJobs", "ScheduledDeletionTime", "DeleteJobReport", "BackupDeletedJobsReport", "BackupReportLocation" };
            Dictionary<string, object> saved = names.ToDictionary(n => n, n => Query("SELECT Value FROM tbl_Settings WHERE Name = @name", n));
            string folder = Path.Combine(Path.GetTempPath(), "aurora-backup-" + Guid.NewGuid().ToString("N"));
            CookieContainer admin = Administrator();
            try
            {
                var values = new Dictionary<string, string>
                {
                    { "EnableJobDeletionCheck", "on" }, { "noOfDaysOlder", "999" }, { "deletionTime", "23:59" }, { "DeleteJobReportCheck", "on" },
                    { "BackupDeletedJobsCheck", "on" }, { "ScheduledDeleteServerFileSelector$textBox", folder }
                };
                string page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, SettingsPage(admin), values, "ScheduleJobDelSaveButton"));
                Assert.True(Shows(page, "schJobsBackupPathValidator"));
                Assert.Contains("Backup file location does not exist. Please provide an existing folder location", page);
                Assert.Equal(saved["EnableScheduledJobDeletion"], Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "EnableScheduledJobDeletion"));

                Directory.CreateDirectory(folder);
                PostBack("/Settings.aspx", admin, page, values, "ScheduleJobDelSaveButton").Close();
                page = SettingsPage(admin);
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*EnableJobDeletionCheck\"[^>]*>").Value);
                Assert.Equal("999", Attribute(Regex.Match(page, "<input [^>]*noOfDaysOlder\"[^>]*>").Value, "value"));
                Assert.Equal("23:59", Attribute(Regex.Match(page, "<input [^>]*deletionTime\"[^>]*>").Value, "value"));
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*BackupDeletedJobsCheck\"[^>]*>").Value);
                Assert.Equal(folder, Attribute(Regex.Match(page, "<input [^>]*ScheduledDeleteServerFileSelector\\$textBox[^>]*>").Value, "value"));
            }
            finally
            {
                foreach (KeyValuePair<string, object> setting in saved)
                {
                    Restore(setting.Key, setting.Value);
                }
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        /// <summary>
        /// The sequence file block: a wait that is no number is not saved, with the page's message;
        /// the wait, frame rate and skipped frames saved come back.
        /// </summary>
        [Fact]
        public void SequenceFileSettingsAreSavedAndReadBack()
        {
            string[] names = { "SequenceFileReadWaitDuration", "SequenceFileFrameRate", "SequenceFileSkipFrames" };
            Dictionary<string, object> saved = names.ToDictionary(n => n, n => Query("SELECT Value FROM tbl_Settings WHERE Name = @name", n));
            CookieContainer admin = Administrator();
            try
            {
                var values = new Dictionary<string, string> { { "txtSequenceFileReadWaitDuration", "soon" }, { "ddlFrameRateSequenceWait", "25" }, { "txtSequenceFileSkipFrames", "2" } };
                string page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, SettingsPage(admin), values, "btnSequenceFileReadWaitDuration"));
                Assert.Contains("Saving the setting failed", page);

                values["txtSequenceFileReadWaitDuration"] = "5";
                page = WebSiteFixture.Body(PostBack("/Settings.aspx", admin, page, values, "btnSequenceFileReadWaitDuration"));
                Assert.Contains("Setting has been saved successfully", page);

                page = SettingsPage(admin);
                Assert.Equal("5", Attribute(Regex.Match(page, "<input [^>]*txtSequenceFileReadWaitDuration\"[^>]*>").Value, "value"));
                Assert.Contains("<option selected=\"selected\" value=\"25\">", page);
                Assert.Equal("2", Attribute(Regex.Match(page, "<input [^>]*txtSequenceFileSkipFrames\"[^>]*>").Value, "value"));
            }
            finally
            {
                foreach (KeyValuePair<string, object> setting in saved)
                {
                    Restore(setting.Key, setting.Value);
                }
            }
        }

        /// <summary>
        /// The QC event location block: the positions chosen for the report's events come back.
        /// </summary>
        [Fact]
        public void QcEventLocationsAreSavedAndReadBack()
        {
            string[] names = { "QCELIFrameCount", "QCELIGOP", "QCELIMSRuntime", "QCELIFrameTimecodeRelToStartTimeCode", "QCELIFrameTimecodeRelFromStartTimeCode" };
            Dictionary<string, object> saved = names.ToDictionary(n => n, n => Query("SELECT Value FROM tbl_Settings WHERE Name = @name", n));
            CookieContainer admin = Administrator();
            try
            {
                PostBack("/Settings.aspx", admin, SettingsPage(admin), new Dictionary<string, string>
                {
                    { "chkboxQCEventsFrameCount", "on" }, { "chkboxQCEventsMSRuntime", null }, { "chkboxQCEventsFrameTimecodeRelativeToStart", "on" },
                    { "chkboxQCEventsFrameTimecodeRelativeFromStart", null }
                }, "btnQCEventLocationInfo").Close();

                string page = SettingsPage(admin);
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*chkboxQCEventsFrameCount\"[^>]*>").Value);
                Assert.DoesNotContain("checked", Regex.Match(page, "<input [^>]*chkboxQCEventsMSRuntime\"[^>]*>").Value);
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*chkboxQCEventsFrameTimecodeRelativeToStart\"[^>]*>").Value);
                Assert.DoesNotContain("checked", Regex.Match(page, "<input [^>]*chkboxQCEventsFrameTimecodeRelativeFromStart\"[^>]*>").Value);
            }
            finally
            {
                foreach (KeyValuePair<string, object> setting in saved)
                {
                    Restore(setting.Key, setting.Value);
                }
            }
        }

        /// <summary>
        /// The growing file block: the stabilization interval saved comes back, and the page method
        /// that saves the option answers true.
        /// </summary>
        [Fact]
        public void GrowingFileIntervalIsSavedAndReadBack()
        {
            object saved = Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "GrowingFileStabilizationInterval");
            object enabled = Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "GrowingFileEnabled");
            CookieContainer admin = Administrator();
            try
            {
                PostBack("/Settings.aspx", admin, SettingsPage(admin), new Dictionary<string, string> { { "growingfileinterval", "45" } }, "LinkButton2").Close();
                Assert.Equal("45", Attribute(Regex.Match(SettingsPage(admin), "<input [^>]*growingfileinterval\"[^>]*>").Value, "value"));
                Assert.Equal("{\"d\":true}", PageMethod("Settings.aspx", "SaveGrowingFileOptions", "{\"val\":\"true\"}", admin));
                Assert.Equal("True", Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "GrowingFileEnabled"));
            }
            finally
            {
                Restore("GrowingFileStabilizationInterval", saved);
                Restore("GrowingFileEnabled", enabled);
            }
        }

        /// <summary>
        /// FTP credentials are saved, read and deleted through the page's methods by the
        /// administrator; a caller who is not logged in is answered nothing and changes nothing.
        /// </summary>
        [Fact]
        public void FtpCredentialsAreSavedReadAndDeletedByTheAdministratorOnly()
        {
            CookieContainer admin = Administrator();
            string credential = "{\"id\":0,\"path\":\"ftp://127.0.0.1/web-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "/\",\"userName\":\"qc\",\"password\":\"secret\"}";
            Assert.Equal("{\"d\":null}", PageMethod("Settings.aspx", "SaveFtpFilePathCredentials", credential));
            string id = Regex.Match(PageMethod("Settings.aspx", "SaveFtpFilePathCredentials", credential, admin), "\"d\":\"(\\d+)\"").Groups[1].Value;
            try
            {
                Assert.Equal("{\"d\":null}", PageMethod("Settings.aspx", "GetFtpFilePathCredentials", "{\"id\":" + id + "}"));
                Assert.Equal("{\"d\":null}", PageMethod("Settings.aspx", "DeleteFtpFilePathCredential", "{\"id\":" + id + "}"));
                Assert.Contains("\"Password\":\"secret\"", PageMethod("Settings.aspx", "GetFtpFilePathCredentials", "{\"id\":" + id + "}", admin));
            }
            finally
            {
                PageMethod("Settings.aspx", "DeleteFtpFilePathCredential", "{\"id\":" + id + "}", admin);
            }
            Assert.DoesNotContain("\"Password\":\"secret\"", PageMethod("Settings.aspx", "GetFtpFilePathCredentials", "{\"id\":" + id + "}", admin));
        }

        /// <summary>
        /// The licence grid lists the unit the master is connected to with the licence it reports;
        /// an offline activation request for a key is refused by the licence (no key passes it), so
        /// SaveLicenseRequest has no request file to give and shows its page.
        /// </summary>
        [Fact]
        public void LicenceGridAndRefusedOfflineActivationRequest()
        {
            CookieContainer admin = Administrator();
            AddUnit(admin, unit.Port.ToString());
            try
            {
                // The master lists a unit in the licence grid once its unit check has connected to it.
                string page;
                Match row;
                Stopwatch waited = Stopwatch.StartNew();
                do
                {
                    page = SettingsPage(admin);
                    row = Regex.Match(page, "<td>127.0.0.1</td><td>" + unit.Port + "</td><td>([^<]*)</td>.*?grdViewLicenses_(ctl\\d+)_txtLicense", RegexOptions.Singleline);
                }
                while (!row.Success && waited.ElapsedMilliseconds < 60000);
                Assert.Equal("Not licensed", row.Groups[1].Value);

                string grid = "grdViewLicenses$" + row.Groups[2].Value;
                HttpWebResponse response = PostBack("/Settings.aspx", admin, page, new Dictionary<string, string>
                {
                    { grid + "$txtLicense", "AAAAA-BBBBB-CCCCC-DDDDD" }, { grid + "$btnOfflineRequest", "Offline request" }
                }, null);
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("Licence Key is not valid.", WebSiteFixture.Body(response));

                response = site.Get("/SaveLicenseRequest.aspx", admin);
                Assert.Null(response.Headers["Content-Disposition"]);
                Assert.Contains("Aurora - Licence request", WebSiteFixture.Body(response));
            }
            finally
            {
                RemoveUnit(admin, unit.Port);
            }
        }

        /// <summary>
        /// An audio service map set through the page's method for a track count's layout (its
        /// radio button's script) is stored and checked on the next visit.
        /// </summary>
        [Fact]
        public void AudioServiceMapIsSetAndReadBack()
        {
            object map = Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "GlobalAudioServiceMap");
            object stereo = Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "GlobalAudioServiceMapForceStereoPair");
            CookieContainer admin = Administrator();
            try
            {
                string page = SettingsPage(admin);
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*asmrb_2_1\"[^>]*>").Value);
                Assert.Contains("onclick=\"ServiceItemClick(2, 2)\"", page);

                Assert.Equal("{\"d\":true}", PageMethod("Settings.aspx", "SelectItem", "{\"tracks\":2,\"item\":2}", admin));
                Assert.Contains("T2=M,M;", (string)Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "GlobalAudioServiceMap"));
                page = SettingsPage(admin);
                Assert.Contains("checked", Regex.Match(page, "<input [^>]*asmrb_2_2\"[^>]*>").Value);
                Assert.DoesNotContain("checked", Regex.Match(page, "<input [^>]*asmrb_2_1\"[^>]*>").Value);
            }
            finally
            {
                Restore("GlobalAudioServiceMap", map);
                Restore("GlobalAudioServiceMapForceStereoPair", stereo);
            }
        }

        /// <summary>
        /// The map's methods refuse a track count the table lacks, a layout of another track count
        /// and a service of a layout that is not selected, and store nothing.
        /// </summary>
        [Fact]
        public void AudioServiceMapRefusesWhatTheTableLacks()
        {
            object map = Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "GlobalAudioServiceMap");
            CookieContainer admin = Administrator();
            SettingsPage(admin);
            Assert.Equal("{\"d\":false}", PageMethod("Settings.aspx", "SelectItem", "{\"tracks\":3,\"item\":1}", admin));
            Assert.Equal("{\"d\":false}", PageMethod("Settings.aspx", "SelectItem", "{\"tracks\":2,\"item\":3}", admin));
            Assert.Equal("{\"d\":false}", PageMethod("Settings.aspx", "ChangeServiceSelection", "{\"tracks\":2,\"item\":2,\"idx\":0,\"val\":false}", admin));
            Assert.Equal(map, Query("SELECT Value FROM tbl_Settings WHERE Name = @name", "GlobalAudioServiceMap"));
        }
    }
}
