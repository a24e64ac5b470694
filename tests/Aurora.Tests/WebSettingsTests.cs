using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using MySqlConnector;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The settings and administration pages (Settings, SetupVerificationUnits, SaveLicenseRequest,
    /// MultiLanguageUIDTO) through the site started against the master, as a browser reaches them.
    /// </summary>
    public class WebSettingsTests : IClassFixture<MasterSiteFixture>
    {
        private readonly WebSiteFixture site;

        public WebSettingsTests(MasterSiteFixture fixture)
        {
            site = fixture.Site;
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
    }
}
