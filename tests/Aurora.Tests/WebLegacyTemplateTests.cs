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
    /// The legacy template pages (NewTemplate, TemplateLegacyImport, SaveConfirmPopup) through the
    /// site started against the master, as a browser reaches them.
    /// </summary>
    public class WebLegacyTemplateTests : IClassFixture<MasterSiteFixture>
    {
        private readonly WebSiteFixture site;

        public WebLegacyTemplateTests(MasterSiteFixture fixture)
        {
            site = fixture.Site;
        }

        /// <summary>
        /// A browser's cookies with the administrator logged in through Login.aspx.
        /// </summary>
        private CookieContainer LogIn()
        {
            var cookies = new CookieContainer();
            string page = WebSiteFixture.Body(site.Get("/Login.aspx", cookies));
            HttpWebResponse response = PostBack("/Login.aspx", cookies, page, new Dictionary<string, string> { { "txtUserName", "admin" }, { "txtPwd", "admin" }, { "btnLogin", "Log in" } });
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            response.Close();
            return cookies;
        }

        /// <summary>
        /// Posts the page back as a browser does: its hidden and text fields and selected options,
        /// with the given values set by the end of their names.
        /// </summary>
        private HttpWebResponse PostBack(string path, CookieContainer cookies, string page, IDictionary<string, string> values)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
            {
                string type = Attribute(input.Value, "type") ?? "text";
                string name = Attribute(input.Value, "name");
                if (name != null && (type == "hidden" || type == "text"))
                {
                    fields[name] = Attribute(input.Value, "value") ?? string.Empty;
                }
            }
            foreach (Match select in Regex.Matches(page, "<select [^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                option = option.Success ? option : Regex.Match(select.Groups[2].Value, "<option[^>]* value=\"([^\"]*)\"");
                if (option.Success)
                {
                    fields[select.Groups[1].Value] = HttpUtility.HtmlDecode(option.Groups[1].Value);
                }
            }
            foreach (KeyValuePair<string, string> value in values)
            {
                Match name = Regex.Match(page, "name=\"([\\w$]*" + Regex.Escape(value.Key) + ")\"");
                fields[name.Success ? name.Groups[1].Value : value.Key] = value.Value;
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
        /// The hidden field of the wizard's item row whose id field holds the given item id.
        /// </summary>
        private static string ItemField(string page, int itemId, string field)
        {
            Match row = Regex.Match(page, "name=\"([\\w$]*)hfItemId\"[^>]* value=\"" + itemId + "\"");
            Assert.True(row.Success, "item " + itemId);
            return row.Groups[1].Value + field;
        }

        /// <summary>
        /// The XML of the active templates of that name, as the master stores them.
        /// </summary>
        private static string TemplateXml(string name)
        {
            using (var connection = new MySqlConnection(TestDatabase.ConnectionString))
            using (var command = new MySqlCommand("SELECT GROUP_CONCAT(Xml) FROM tbl_Template WHERE tTemplateName = @name AND bIsActive = 'True'", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@name", name);
                return command.ExecuteScalar() as string;
            }
        }

        private static void DeleteTemplate(string name)
        {
            using (var connection = new MySqlConnection(TestDatabase.ConnectionString))
            using (var command = new MySqlCommand("DELETE FROM tbl_Template WHERE tTemplateName = @name", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@name", name);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Posts the wizard with a new name and the given items added (with the defaults) on Save;
        /// the page's answer.
        /// </summary>
        private string SaveNew(CookieContainer cookies, string name, params int[] itemIds)
        {
            string page = WebSiteFixture.Body(site.Get("/NewTemplate.aspx", cookies));
            var values = new Dictionary<string, string> { { "txtTemplateName", name }, { "hfIsNewTemplate", "New" }, { "btnSave", "Save" } };
            foreach (int itemId in itemIds)
            {
                values[ItemField(page, itemId, "hfTestAdded")] = "true";
            }
            HttpWebResponse saved = PostBack("/NewTemplate.aspx", cookies, page, values);
            string answer = WebSiteFixture.Body(saved);
            Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
            return answer;
        }

        private static string Name()
        {
            return "Legacy " + System.Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// The wizard creates a legacy template: a new name, the video bit rate item added with
        /// the defaults, Save; the master stores it, and the page opened on that name reads it back
        /// from the master with the item selected.
        /// </summary>
        [Fact]
        public void NewTemplateSavesALegacyTemplateThatReadsBack()
        {
            string name = Name();
            var cookies = LogIn();
            try
            {
                string answer = SaveNew(cookies, name, 1);
                Assert.Matches("<option selected=\"selected\" value=\"\\d+\">" + name + "</option>", answer);

                string reread = WebSiteFixture.Body(site.Get("/NewTemplate.aspx?TemplateNameText=" + HttpUtility.UrlEncode(name), cookies));
                Assert.Contains("value=\"true\"", Regex.Match(reread, "<input [^>]*" + Regex.Escape(ItemField(reread, 1, "hfTestAdded")) + "\"[^>]*>").Value);
                Assert.Matches(",0,1;", Regex.Match(reread, "<input [^>]*hfSelectedTests\"[^>]*>").Value);
            }
            finally
            {
                DeleteTemplate(name);
            }
        }

        /// <summary>
        /// Save without the new-template mark updates the selected template in place (one row, now
        /// with both items' Setups); Delete deactivates it (the master keeps it as an inactive
        /// template) and opens the wizard on no template.
        /// </summary>
        [Fact]
        public void NewTemplateUpdatesThenDeletesTheSelectedTemplate()
        {
            string name = Name();
            var cookies = LogIn();
            try
            {
                string answer = SaveNew(cookies, name, 1);
                Assert.Contains("<Setup id=\"3009\"", TemplateXml(name));

                var values = new Dictionary<string, string> { { "btnSave", "Save" }, { ItemField(answer, 2, "hfTestAdded"), "true" } };
                answer = WebSiteFixture.Body(PostBack("/NewTemplate.aspx", cookies, answer, values));
                string xml = TemplateXml(name);
                Assert.Contains("<Setup id=\"3009\"", xml);
                Assert.Contains("<Setup id=\"4026\"", xml);
                Assert.Equal(1, Regex.Matches(xml, "<Template ").Count);

                HttpWebResponse deleted = PostBack("/NewTemplate.aspx", cookies, answer, new Dictionary<string, string> { { "btnDelete", "Delete" } });
                deleted.Close();
                Assert.Equal(HttpStatusCode.Found, deleted.StatusCode);
                Assert.EndsWith("/NewTemplate.aspx?TemplateName=0", deleted.Headers["Location"]);
                Assert.Null(TemplateXml(name));
            }
            finally
            {
                DeleteTemplate(name);
            }
        }

        /// <summary>
        /// A stored template the master's schema refuses (a tolerance that is no number) is not
        /// loaded but alerted; with fixTemplate=Y the page drops the refused test, says so, and
        /// loads the rest.
        /// </summary>
        [Fact]
        public void NewTemplateRefusesOrFixesATemplateTheSchemaRefuses()
        {
            string name = Name();
            var cookies = LogIn();
            try
            {
                SaveNew(cookies, name, 1, 2);
                using (var connection = new MySqlConnection(TestDatabase.ConnectionString))
                using (var command = new MySqlCommand("UPDATE tbl_Template SET Xml = REPLACE(Xml, '<Setup id=\"3009\"', '<Setup id=\"3009\" tolerance_bps=\"abc\"') WHERE tTemplateName = @name", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@name", name);
                    Assert.Equal(1, command.ExecuteNonQuery());
                }

                string refused = WebSiteFixture.Body(site.Get("/NewTemplate.aspx?TemplateNameText=" + HttpUtility.UrlEncode(name), cookies));
                Assert.Contains("alert(\"Template doesn't satisfy the schema\")", refused);
                Assert.Contains("value=\"false\"", Regex.Match(refused, "<input [^>]*ValidationPassed\"[^>]*>").Value);

                string page = WebSiteFixture.Body(site.Get("/NewTemplate.aspx?fixTemplate=Y&TemplateNameText=" + HttpUtility.UrlEncode(name), cookies));
                Assert.Contains("<li>Removed Test : 3009, Error attribute : tolerance_bps", page);
                Assert.Contains("value=\"false\"", Regex.Match(page, "<input [^>]*" + Regex.Escape(ItemField(page, 1, "hfTestAdded")) + "\"[^>]*>").Value);
                Assert.Contains("value=\"true\"", Regex.Match(page, "<input [^>]*" + Regex.Escape(ItemField(page, 2, "hfTestAdded")) + "\"[^>]*>").Value);
            }
            finally
            {
                DeleteTemplate(name);
            }
        }

        /// <summary>
        /// Export answers the form as an XML file named after the name box: the template's
        /// defaults and a Setup for each added item only. The form's category menu links each
        /// category.
        /// </summary>
        [Fact]
        public void NewTemplateExportsTheFormAsAnXmlFile()
        {
            var cookies = LogIn();
            string page = WebSiteFixture.Body(site.Get("/NewTemplate.aspx", cookies));
            Assert.Matches("href=\"javascript:CategoryMenuitemClicked\\(&#39;1&#39;\\);\">Video", page);
            var values = new Dictionary<string, string> { { "txtTemplateName", "Exported" }, { "btnExport", "Export" }, { ItemField(page, 3, "hfTestAdded"), "true" } };
            HttpWebResponse response = PostBack("/NewTemplate.aspx", cookies, page, values);
            string disposition = response.Headers["Content-Disposition"];
            string xml = WebSiteFixture.Body(response);
            Assert.Equal("attachment; filename=\"Exported.xml\"", disposition);
            Assert.Contains("name=\"Exported\"", xml);
            Assert.Contains("<Default><TemplatePreRoll>No</TemplatePreRoll>", xml);
            Assert.Contains("<Setup id=\"5006\"", xml);
            Assert.DoesNotContain("<Setup id=\"3009\"", xml);
        }

        /// <summary>
        /// TemplateLegacyImport keeps its licence key check: the administrator is sent on to
        /// AuroraVerifier.aspx, as the master grants no licence client services.
        /// </summary>
        [Fact]
        public void TemplateLegacyImportAnswersWithItsLicenceRedirect()
        {
            HttpWebResponse response = site.Get("/TemplateLegacyImport.aspx", LogIn());
            response.Close();
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/AuroraVerifier.aspx", response.Headers["Location"]);
        }

        /// <summary>
        /// TemplateLegacyImport is for the administrator: a visitor without that session goes to
        /// Login.aspx.
        /// </summary>
        [Fact]
        public void TemplateLegacyImportSendsAVisitorWhoIsNotAdministratorToLogin()
        {
            HttpWebResponse response = site.Get("/TemplateLegacyImport.aspx", new CookieContainer());
            response.Close();
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Contains("Login.aspx", response.Headers["Location"]);
        }

        /// <summary>
        /// The save-as popup opens its name box on Save As (its code saves nothing itself) and
        /// keeps the destination page it was opened for.
        /// </summary>
        [Fact]
        public void SaveAsPopupOpensItsNameBox()
        {
            var cookies = LogIn();
            string page = WebSiteFixture.Body(site.Get("/SaveConfirmPopup.aspx?source=Template.aspx&dest=NewTemplate.aspx", cookies));
            Assert.DoesNotContain("txtTemplateName", page);
            Assert.Contains("value=\"NewTemplate.aspx\"", page);
            var values = new Dictionary<string, string> { { "btnSaveAs.x", "1" }, { "btnSaveAs.y", "1" } };
            string answer = WebSiteFixture.Body(PostBack("/SaveConfirmPopup.aspx", cookies, page, values));
            Assert.Contains("txtTemplateName", answer);
            Assert.DoesNotContain("btnSaveAs", answer);
        }
    }
}
