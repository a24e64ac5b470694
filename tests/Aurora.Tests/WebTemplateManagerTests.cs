/*
 * Drives the template pages against a running master. The smart-template builder goes through full
 * form postbacks, the template manager through JSON page methods, and the import and transfer
 * dialogs through form downloads and multipart uploads. Fields builds each postback from the last
 * page's HTML: hidden and text inputs, each select's chosen option, the requested changes and
 * __EVENTTARGET, so every postback must start from the page the previous one returned. Row finds a
 * template's id and type by name in the manager's list, and tests pass that row to DeleteTemplate
 * in finally blocks. Names get a random suffix so that runs do not clash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The template pages against the master, through nginx and fastcgi-mono-server4 as a browser
    /// reaches them: the smart-template builder's postbacks, the template manager's page methods,
    /// the transfer and import dialogs' downloads and uploads, the compatibility check and the
    /// caption table.
    /// </summary>
    public class WebTemplateManagerTests : IClassFixture<MasterSiteFixture>
    {
        private readonly WebSiteFixture site;

        public WebTemplateManagerTests(MasterSiteFixture fixture)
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
            // Login uses the same PostBack builder as the other forms: the page's fields with user
            // name, password and button set, and no __EVENTTARGET.
            HttpWebResponse response = PostBack("/Login.aspx", cookies, page, null, "txtUserName=admin", "txtPwd=admin", "btnLogin=Log in");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // Closed without reading the body; only the 302 and the cookies it sets matter.
            response.Close();
            return cookies;
        }

        /// <summary>
        /// The form fields a page holds (hidden, text, selected options), with the given changes
        /// ("name=value", the name matched by its end) and the control whose postback it is.
        /// </summary>
        private static Dictionary<string, string> Fields(string page, string target, params string[] changes)
        {
            var fields = new Dictionary<string, string>();
            // Hidden and text inputs are read by their attributes in any order. Other input types,
            // such as buttons and check boxes, are left out, so a button is sent only when it is
            // passed as a change.
            foreach (Match input in Regex.Matches(page, "<input ([^>]*)>"))
            {
                string name = Attribute(input.Value, "name"), type = Attribute(input.Value, "type");
                if (name != null && (type == "hidden" || type == "text"))
                {
                    // An input without a value attribute is sent with an empty value.
                    fields[name] = HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? string.Empty);
                }
            }
            // Singleline lets the pattern run across line breaks inside a select, and the lazy .*?
            // stops at the first </select>, so each select is matched alone.
            foreach (Match select in Regex.Matches(page, "<select name=\"([^\"]+)\"(.*?)</select>", RegexOptions.Singleline))
            {
                Match selected = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                // With no selected option the first option's value is sent, as a browser does; a
                // select with no options gives an empty value.
                fields[select.Groups[1].Value] = HttpUtility.HtmlDecode(selected.Success ? selected.Groups[1].Value : Regex.Match(select.Groups[2].Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            foreach (string change in changes)
            {
                // Only the first = splits a change, so the value may itself hold =; for example
                // txtVal_0=0 sets the field whose name ends in txtVal_0 to 0.
                string name = change.Substring(0, change.IndexOf('='));
                // The short name is matched against the end of a name attribute on the page, so
                // container prefixes need not be known. The first match wins, and a change may add
                // a field that no input above supplied, such as a button.
                fields[Regex.Match(page, "name=\"([^\"]*" + Regex.Escape(name) + ")\"").Groups[1].Value] = change.Substring(name.Length + 1);
            }
            if (target != null)
            {
                // __EVENTTARGET gets the full name of the control whose change the postback
                // reports, as the page's script sets it for an auto-postback control.
                fields["__EVENTTARGET"] = Regex.Match(page, "name=\"([^\"]*" + Regex.Escape(target) + ")\"").Groups[1].Value;
            }
            return fields;
        }

        private HttpWebResponse PostBack(string path, CookieContainer cookies, string page, string target, params string[] changes)
        {
            string body = string.Join("&", Fields(page, target, changes).Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            return site.Post(path, cookies, "application/x-www-form-urlencoded", body);
        }

        private static string Attribute(string tag, string name)
        {
            // The word boundary keeps the name from matching the tail of a longer attribute name.
            // The value comes back raw, not HTML-decoded, and is null when the attribute is
            // missing.
            Match value = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return value.Success ? value.Groups[1].Value : null;
        }

        /// <summary>
        /// Posts the page's form as multipart/form-data with the given file in its FileUpload and
        /// its Import button pressed, as a browser uploads; the page's answer.
        /// </summary>
        private string Upload(string path, CookieContainer cookies, string fileName, byte[] content)
        {
            // The page is fetched first so that its hidden fields for this session go with the
            // upload.
            string page = WebSiteFixture.Body(site.Get(path, cookies));
            // The Import button is added as a change, which tells the page which button was
            // pressed.
            Dictionary<string, string> fields = Fields(page, null, "btnImport=Import");
            // A fresh boundary for each upload, long and random so that it is unlikely to occur in
            // the fields or the file.
            string boundary = "----aurora" + Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            // Text parts are written as UTF-8 into the same stream that later takes the raw file
            // bytes.
            Action<string> write = text => { byte[] bytes = Encoding.UTF8.GetBytes(text); body.Write(bytes, 0, bytes.Length); };
            foreach (KeyValuePair<string, string> field in fields)
            {
                // Each field is a part of its own: a boundary line, a Content-Disposition with the
                // name, a blank line, and the value written as it is.
                write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + field.Key + "\"\r\n\r\n" + field.Value + "\r\n");
            }
            // The file part names the page's FileUpload by the end of its name, carries the given
            // file name, and is sent as application/octet-stream.
            write("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + Regex.Match(page, "name=\"([^\"]*fileUpload)\"").Groups[1].Value + "\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            body.Write(content, 0, content.Length);
            // A CRLF ends the file's bytes, and the closing boundary ends with --.
            write("\r\n--" + boundary + "--\r\n");
            // Built here rather than through site.Post because the body is binary; this request
            // keeps HttpWebRequest's defaults, so it follows redirects and throws on an error
            // status.
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + site.Port + path);
            request.Method = "POST";
            request.CookieContainer = cookies;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (Stream stream = request.GetRequestStream())
            {
                body.WriteTo(stream);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                // The answer is HTML-decoded so tests can search for messages with quotes and
                // apostrophes as plain text.
                return HttpUtility.HtmlDecode(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Posts the download form's data (the dialogs' "data" field) and returns the attachment's
        /// file name and bytes.
        /// </summary>
        private byte[] Download(string path, CookieContainer cookies, string data, out string fileName)
        {
            // The dialogs take their input in one form field named data; what it holds depends on
            // the dialog, such as a template id, or base64 of a name or of XML.
            HttpWebResponse response = site.Post(path, cookies, "application/x-www-form-urlencoded", "data=" + HttpUtility.UrlEncode(data));
            using (response)
            using (var copy = new MemoryStream())
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // The file name comes from the attachment's Content-Disposition; without that
                // header it is empty.
                fileName = Regex.Match(response.Headers["Content-Disposition"] ?? string.Empty, "filename=\"([^\"]*)\"").Groups[1].Value;
                // The body is copied whole before the response is disposed.
                response.GetResponseStream().CopyTo(copy);
                return copy.ToArray();
            }
        }

        /// <summary>
        /// Posts a page method's arguments as JSON, as ASP.NET AJAX's PageMethods do.
        /// </summary>
        private string PageMethod(string path, CookieContainer cookies, string json)
        {
            HttpWebResponse response = site.Post(path, cookies, "application/json; charset=utf-8", json);
            string body = WebSiteFixture.Body(response);
            // The body is read before the status is checked, so a failing call shows the server's
            // answer as the message.
            Assert.True(response.StatusCode == HttpStatusCode.OK, body);
            return body;
        }

        /// <summary>
        /// The template manager's table row of the named template ("{templateId, templateType,
        /// templateName}" as its script sends it back), or null.
        /// </summary>
        private string Row(CookieContainer cookies, string name)
        {
            // The manager's whole template list is fetched on each call, so a row reflects renames
            // and deletes made just before.
            string data = PageMethod("/MasterDataManager.aspx/GetAllTemplatesData", cookies, "{}");
            // The row is found by its exact name, with templateId and a one-digit templateType
            // just before it inside one brace pair; for example
            // {"templateId":12,"templateType":1,"templateName":"Smart_ab12cd34"} gives 12 and 1.
            Match row = Regex.Match(data, "\\{[^{}]*\"templateId\":(\\d+),\"templateType\":(\\d),\"templateName\":\"" + Regex.Escape(name) + "\"\\}");
            // Rebuilt with these three members only, the shape that DeleteTemplate and
            // CheckTemplatesExists are sent in the tests.
            return row.Success ? "{\"templateId\":" + row.Groups[1].Value + ",\"templateType\":" + row.Groups[2].Value + ",\"templateName\":\"" + name + "\"}" : null;
        }

        private static string NewName(string prefix)
        {
            // An underscore and the first eight hex digits of a new GUID follow the prefix, for
            // example Smart_3f9a0c1e, so each run makes new names.
            return prefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// The smart-template builder as a browser drives it: each choice posts the page back
        /// (rows are built on the server), then Save As names it and Save stores it.
        /// </summary>
        [Fact]
        public void SmartTemplateWithTwoConditionsIsBuiltAndSaved()
        {
            CookieContainer cookies = LogIn();
            string name = NewName("Smart");
            // The builder's first page groups its test parameters as optgroups, Container among
            // them.
            string page = WebSiteFixture.Body(site.Get("/SmartTemplates.aspx", cookies));
            Assert.Contains("<optgroup label=\"Container\">", page);
            // Each call posts the current page back and replaces page with the answer, so the next
            // postback carries the view state and rows of the one before.
            Func<string, string[], string> post = (target, changes) => page = WebSiteFixture.Body(PostBack("/SmartTemplates.aspx", cookies, page, target, changes));
            // Each control is chosen in its own postback with that control as __EVENTTARGET,
            // because the controls set next are matched in the page this postback returns.
            post("ddlTest_0", new[] { "ddlTest_0=File Size" });
            // With AND IF as row 0's group action the builder adds row 1, which is checked next.
            post("ddlGroupAction_0", new[] { "ddlOperator_0=GT", "txtVal_0=0", "ddlStreamPIDScope_0=ANY", "ddlGroupAction_0=AND IF" });
            Assert.Contains("ddlTest_1", page);
            post("ddlTest_1", new[] { "ddlTest_1=Audio Channel Count" });
            // Row 1 ends the chain with USE TEMPLATE; the following postbacks pick Default, then
            // OTHERWISE, then DO NOTHING.
            post("ddlGroupAction_1", new[] { "ddlOperator_1=GE", "txtVal_1=1", "ddlStreamPIDScope_1=ALL", "ddlGroupAction_1=USE TEMPLATE" });
            post("ddlTemplate_1", new[] { "ddlTemplate_1=Default" });
            post("ddlPostAction_1", new[] { "ddlPostAction_1=OTHERWISE" });
            post("ddlOtherwiseTemplate_1", new[] { "ddlOtherwiseTemplate_1=DO NOTHING" });
            // Save As with no event target returns the page with the name box that the next post
            // fills.
            post(null, new[] { "btnSaveAs=Save As" });
            // Posted directly rather than through post, because the answer is a redirect whose
            // Location is needed.
            HttpWebResponse saved = PostBack("/SmartTemplates.aspx", cookies, page, null, "txtSmartTemplateName=" + name, "btnSave=Save");
            string location = saved.Headers["Location"];
            saved.Close();
            // The redirect's query carries isNew=True for this first save.
            Assert.Contains("isNew=True", location);
            string row = Row(cookies, name);
            try
            {
                // The Location may be absolute, so it is cut down to the page's path before it is
                // fetched.
                Assert.Contains(name + " has been saved", WebSiteFixture.Body(site.Get(location.Substring(location.IndexOf("/SmartTemplates.aspx")), cookies)));
                // In the manager's list, type 1 is the type the smart templates of these tests
                // get; copied templates are sent as type 0.
                Assert.Contains("\"templateType\":1", row);
                // The smart-template download takes the template id in data and returns the XML as
                // the template's name plus .xml, holding both conditions.
                string xml = Encoding.UTF8.GetString(Download("/ImportTemplateDialog.aspx?mode=download&type=smarttemplate&base64string=true", cookies, Regex.Match(row, "\"templateId\":(\\d+)").Groups[1].Value, out string file));
                Assert.Equal(name + ".xml", file);
                Assert.Contains("parameter=\"File Size\"", xml);
                Assert.Contains("parameter=\"Audio Channel Count\"", xml);
            }
            finally
            {
                // Deleted through the manager even when an assertion above fails.
                PageMethod("/MasterDataManager.aspx/DeleteTemplate", cookies, "{\"templateTable\":[" + row + "],\"isDeleteUnusedBranch\":false}");
            }
        }

        /// <summary>
        /// A template exported from the import dialog as its zip comes back by the dialog's upload
        /// once deleted; a zip whose branch breaks the branch schema is imported too, and the
        /// compatibility check offers to fix it.
        /// </summary>
        [Fact]
        public void TemplateIsExportedAndImportedBack()
        {
            CookieContainer cookies = LogIn();
            string name = NewName("Export");
            // The copy of template 1 gets the name sent plus " Copy", so the test's name is
            // extended to match.
            PageMethod("/MasterDataManager.aspx/CopyTemplates", cookies, "{\"templateTable\":[{\"templateId\":1,\"templateType\":0,\"templateName\":\"" + name + "\"}]}");
            name += " Copy";
            // The template download takes base64 of the name's UTF-8 and returns a zip named after
            // the template.
            byte[] zip = Download("/ImportTemplateDialog.aspx?mode=download&type=template", cookies, Convert.ToBase64String(Encoding.UTF8.GetBytes(name)), out string file);
            Assert.Equal(name + ".zip", file);
            // The template is deleted so that the upload below brings it back rather than clashing
            // with it.
            PageMethod("/MasterDataManager.aspx/DeleteTemplate", cookies, "{\"templateTable\":[" + Row(cookies, name) + "],\"isDeleteUnusedBranch\":false}");
            Assert.Null(Row(cookies, name));

            // Uploading the zip under its download name restores the template.
            Assert.Contains("Template(s) imported successfully.", Upload("/ImportTemplateDialog.aspx?mode=import", cookies, file, zip));
            string row = Row(cookies, name);
            Assert.NotNull(row);
            // A second upload of the same zip is refused, naming the file and the template that
            // already exists.
            string again = Upload("/ImportTemplateDialog.aspx?mode=import", cookies, file, zip);
            Assert.Contains("Files failed to import is " + file + ".", again);
            Assert.Contains(file + " : A template named " + name + " exists already", again);
            // A bare Template element sent as an .xml file is refused with the dialog's
            // invalid-file message.
            Assert.Contains("plain.xml : The File plain.xml is not a valid xml file.", Upload("/ImportTemplateDialog.aspx?mode=import", cookies, "plain.xml", Encoding.UTF8.GetBytes("<Template name=\"plain\"/>")));

            string bad = NewName("Bad");
            var broken = new MemoryStream();
            // Builds a zip in memory whose Template.xml names a DefaultConditions branch file, and
            // that branch's TemplateBlackLevel is a word where a number belongs.
            using (var archive = new Ionic.Zip.ZipFile())
            {
                archive.AddEntry("Template.xml", "<Template name=\"" + bad + "\"><Branches><DefaultConditions file=\"DefaultConditions.xml\">" + bad + " branch</DefaultConditions></Branches></Template>");
                archive.AddEntry("DefaultConditions.xml", "<Template name=\"" + bad + " branch\"><Default><TemplateBlackLevel>dark</TemplateBlackLevel></Default></Template>");
                // Saved into the MemoryStream, whose bytes are uploaded as the .zip.
                archive.Save(broken);
            }
            Assert.Contains("Template(s) imported successfully.", Upload("/ImportTemplateDialog.aspx?mode=import", cookies, bad + ".zip", broken.ToArray()));
            try
            {
                // The check page lists templates and branches with a compatibility flag: the
                // broken branch shows False with a Fix button, and the restored template shows
                // True with a link to the editor.
                string check = WebSiteFixture.Body(site.Get("/TemplateCompatibiltyCheck.aspx", cookies));
                Assert.Contains("<td>DefaultConditions</td><td>" + bad + " branch</td><td>False</td><td><span class=\"btn btn-sm btn-danger\" title=\"Click to Fix\" >Fix? </span>", check);
                Assert.Contains("<td>" + name + "</td><td>True</td><td><span class=\" btn-sm btn-success\"> Open in Template Editor </span>", check);
            }
            finally
            {
                // Deletes the restored and the broken template in one call, the latter found by
                // Row now; isDeleteUnusedBranch is true here, unlike the other deletions in this
                // class.
                PageMethod("/MasterDataManager.aspx/DeleteTemplate", cookies, "{\"templateTable\":[" + row + "," + Row(cookies, bad) + "],\"isDeleteUnusedBranch\":true}");
            }
        }

        /// <summary>
        /// The branch transfer dialog hands a branch's XML back as its file and imports a branch
        /// file; the legacy transfer dialog does the same for a template file and imports a smart
        /// template file.
        /// </summary>
        [Fact]
        public void ProfileAndTemplateAreTransferred()
        {
            CookieContainer cookies = LogIn();
            string profile = NewName("Branch"), smart = NewName("Legacy");
            // A file-read branch whose root names the profile; the download must hand back these
            // exact bytes.
            string xml = "<Template name=\"" + profile + "\"><Default><TemplatePreRoll SEC=\"0\" MSC=\"0\" MIN=\"0\" HRS=\"0\">00</TemplatePreRoll><TemplatePostRoll SEC=\"0\" MSC=\"0\" MIN=\"0\" HRS=\"0\">00</TemplatePostRoll><TemplateSpotCheck SEC=\"0\" MSC=\"0\" MODE=\"NoSpotCheck\" MIN=\"0\" HRS=\"0\">00</TemplateSpotCheck></Default></Template>";
            // data is base64 of the XML's UTF-8, and the query's type picks the branch kind.
            byte[] branch = Download("/TransferProfile.aspx?mode=download&type=fileread", cookies, Convert.ToBase64String(Encoding.UTF8.GetBytes(xml)), out string file);
            Assert.Equal(profile + ".xml", file);
            Assert.Equal(xml, Encoding.UTF8.GetString(branch));
            // The branch file is imported once, then refused on a second import because the
            // profile exists.
            Assert.Contains("Profile has been imported successfully.", Upload("/TransferProfile.aspx?mode=import&type=fileread", cookies, file, branch));
            Assert.Contains("Profile '" + profile + "' is already exist.", Upload("/TransferProfile.aspx?mode=import&type=fileread", cookies, file, branch));

            string template = "<Template name=\"" + smart + "\" />";
            // The legacy dialog downloads the template XML unchanged and names the file after its
            // name attribute.
            Assert.Equal(template, Encoding.UTF8.GetString(Download("/TransferTemplate.aspx?mode=download", cookies, Convert.ToBase64String(Encoding.UTF8.GetBytes(template)), out file)));
            Assert.Equal(smart + ".xml", file);
            // The smart template has two conditions under And, so it passes the import's check.
            string smartXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><SmartTemplate name=\"" + smart + "\"><UseTemplate name=\"Default\"><And>" +
                "<Condition parameter=\"File Size\" operator=\"GT\" value=\"0\" streamPID=\"ANY\"/><Condition parameter=\"File Extension\" operator=\"EQ\" value=\"mxf\" streamPID=\"ANY\"/>" +
                "</And></UseTemplate><OtherwizeUseTemplate name=\"Default\"/></SmartTemplate>";
            // Stays null until an import makes a row, so the finally block deletes only rows that
            // exist.
            string row = null, orphanRow = null;
            try
            {
                Assert.Contains("Template has been imported successfully.", Upload("/TransferTemplate.aspx?mode=import", cookies, smart + ".xml", Encoding.UTF8.GetBytes(smartXml)));
                row = Row(cookies, smart);
                Assert.Contains("\"templateType\":1", row);

                // A smart template whose otherwise template is gone still loads in the builder.
                string orphan = NewName("Orphan");
                // The same smart template under a new name, with its otherwise template set to a
                // name that was never created.
                string orphanXml = smartXml.Replace(smart, orphan).Replace("<OtherwizeUseTemplate name=\"Default\"/>", "<OtherwizeUseTemplate name=\"" + NewName("Gone") + "\"/>");
                Assert.Contains("Template has been imported successfully.", Upload("/TransferTemplate.aspx?mode=import", cookies, orphan + ".xml", Encoding.UTF8.GetBytes(orphanXml)));
                orphanRow = Row(cookies, orphan);
                // loadST takes the smart template's name, escaped for the query.
                using (HttpWebResponse loaded = site.Get("/SmartTemplates.aspx?loadST=" + Uri.EscapeDataString(orphan), cookies))
                {
                    Assert.Equal(HttpStatusCode.OK, loaded.StatusCode);
                    Assert.Contains(orphan + " has been loaded", WebSiteFixture.Body(loaded));
                }
            }
            finally
            {
                string error = string.Empty;
                // The imported branch has no manager row, so it is removed through ProfileLogic in
                // this process, found by its unique name; Single throws if it is missing or
                // present twice.
                IXMEBEX.Aurora.MasterController.Business.ProfileWorker.ProfileLogic.Instance.DeleteProfile(IXMEBEX.Aurora.MasterController.Business.ProfileWorker.ProfileLogic.Instance.GetProfiles().Single(p => p.Name == profile).Id, ref error);
                // Each smart template that got a row is deleted through the manager.
                foreach (string imported in new[] { row, orphanRow }.Where(r => r != null))
                {
                    PageMethod("/MasterDataManager.aspx/DeleteTemplate", cookies, "{\"templateTable\":[" + imported + "],\"isDeleteUnusedBranch\":false}");
                }
            }
        }

        /// <summary>
        /// The caption table of a job's caption file beside its Report.xml.
        /// </summary>
        [Fact]
        public void CaptionFileIsShownAsATable()
        {
            CookieContainer cookies = LogIn();
            // CompletedJob makes a completed job whose folder under TestDatabase.ReportPath is
            // named by its id.
            long job = BusinessJobTests.CompletedJob("captions.mxf", DateTime.Now, DateTime.Now, string.Empty);
            try
            {
                // The caption file is CaptionFile_ plus the id, as CSV, in the job's folder.
                // Fields are split by |, the fourth becomes PTS and the sixth the caption, and a
                // line without those fields adds no row.
                File.WriteAllLines(Path.Combine(TestDatabase.ReportPath, job.ToString(), "CaptionFile_7.csv"), new[] { "0|1|2|00:00:01:00|4|Hello <there>", "a short line" });
                string table = WebSiteFixture.Body(site.Get("/ParseCaptionCSV.aspx?jobid=" + job + "&id=7", cookies));
                // The caption text is HTML-encoded in the table, so <there> comes out as
                // &lt;there&gt;.
                Assert.Contains("<TR><TD>PTS</TD><TD>Caption</TD></TR><TR><TD>00:00:01:00</TD><TD>Hello &lt;there&gt;</TD></TR></TABLE>", table);
            }
            finally
            {
                string error = string.Empty;
                // The job is deleted through JobLogic, passing its current status id as a string.
                JobLogic.Instance.DeleteCompletedJob(job, ref error, JobLogic.Instance.GetJobInfo(job).JobStatusId.ToString());
            }
        }

        [Fact]
        public void TemplatePagesNeedAnAdministratorSession()
        {
            // Without a session each template page redirects to the login page.
            foreach (string page in new[] { "/SmartTemplates.aspx", "/MasterDataManager.aspx", "/TemplateCompatibiltyCheck.aspx" })
            {
                HttpWebResponse response = site.Get(page, new CookieContainer());
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                Assert.Contains("Login.aspx", response.Headers["Location"]);
                response.Close();
            }
            // The transfer dialogs throw on a request without a session; Global sends it to the
            // error page.
            HttpWebResponse dialog = site.Get("/TransferProfile.aspx?mode=import&type=default", new CookieContainer());
            // A missing Location is read as empty, so the check fails as an assertion rather than
            // with a null argument.
            Assert.Contains("Error.aspx", dialog.Headers["Location"] ?? string.Empty);
            dialog.Close();
        }

        [Fact]
        public void ManagerAnswersUnknownTypesAndMissingTemplates()
        {
            CookieContainer cookies = LogIn();
            // A templateType that names no type is answered as unknown.
            Assert.Contains("\"Heading\":\"Template type unknown\"", PageMethod("/MasterDataManager.aspx/CheckTemplateNameExists", cookies, "{\"templateName\":\"Default\",\"templateType\":\"x\"}"));
            // Type 1 with the name Default reports that the name already exists.
            Assert.Contains("\"Heading\":\"Template name already exists\"", PageMethod("/MasterDataManager.aspx/CheckTemplateNameExists", cookies, "{\"templateName\":\"Default\",\"templateType\":\"1\"}"));
            // A templateId that is not a number makes the rename fail with that heading.
            Assert.Contains("\"Heading\":\"Failed to rename the template.\"", PageMethod("/MasterDataManager.aspx/RenameTemplate", cookies, "{\"templateId\":\"one\",\"templateType\":\"0\",\"templateName\":\"x\"}"));
            // Id 99999 matches no template, so the answer says NotAvailable.
            Assert.Contains("\"ReturnVariables\":[\"NotAvailable\"]", PageMethod("/MasterDataManager.aspx/CheckTemplatesExists", cookies, "{\"templateTable\":[{\"templateId\":99999,\"templateType\":1,\"templateName\":\"gone\"}]}"));
        }

        [Fact]
        public void ImportsRefuseFilesOfTheWrongKind()
        {
            CookieContainer cookies = LogIn();
            // A .txt file is refused with the format message, though its content is a Template
            // element.
            Assert.Contains("File has incorrect format.", Upload("/TransferProfile.aspx?mode=import&type=default", cookies, "branch.txt", Encoding.UTF8.GetBytes("<Template/>")));
            // A root in the EBU namespace is recognised, and the answer points to the QC Tests
            // page instead.
            Assert.Contains("EBU templates can be imported only from QC Tests page.", Upload("/TransferProfile.aspx?mode=import&type=default", cookies, "ebu.xml", Encoding.UTF8.GetBytes("<qat:qaTemplate xmlns:qat=\"urn:ebu\" qaTemplateName=\"ebu\"/>")));
            // A smart template needs two conditions in each And or Or.
            string single = "<SmartTemplate name=\"single\"><UseTemplate name=\"Default\"><And><Condition parameter=\"File Size\" operator=\"GT\" value=\"0\"/></And></UseTemplate></SmartTemplate>";
            // The one-condition smart template is refused with the import dialog's invalid-file
            // message.
            Assert.Contains("single.xml : The File single.xml is not a valid xml file.", Upload("/ImportTemplateDialog.aspx?mode=import", cookies, "single.xml", Encoding.UTF8.GetBytes(single)));
            // The legacy dialog refuses an empty SmartTemplate root as not valid.
            Assert.Contains("Template is not valid", Upload("/TransferTemplate.aspx?mode=import", cookies, "single.xml", Encoding.UTF8.GetBytes("<?xml version=\"1.0\"?><SmartTemplate/>")));
        }

        [Fact]
        public void CaptionPageSaysWhyItShowsNoTable()
        {
            CookieContainer cookies = LogIn();
            // With a job id and no caption id, the page says it found no parameters.
            Assert.Contains("Unable to open file: due to no parameters found", WebSiteFixture.Body(site.Get("/ParseCaptionCSV.aspx?jobid=1", cookies)));
            long job = BusinessJobTests.CompletedJob("nocaptions.mxf", DateTime.Now, DateTime.Now, string.Empty);
            try
            {
                // The id ../x ends up in the file name that the page reports, URL-escaped or not;
                // the pattern accepts both spellings.
                Assert.Matches("Unable to open file: .*CaptionFile_\\.\\.%2fx\\.csv|Unable to open file: .*CaptionFile_\\.\\./x\\.csv", WebSiteFixture.Body(site.Get("/ParseCaptionCSV.aspx?jobid=" + job + "&id=../x", cookies)));
                // Id 8 names a caption file that the job's folder lacks, so the page reports that
                // it cannot open it.
                Assert.Contains("Unable to open file: ", WebSiteFixture.Body(site.Get("/ParseCaptionCSV.aspx?jobid=" + job + "&id=8", cookies)));
            }
            finally
            {
                string error = string.Empty;
                JobLogic.Instance.DeleteCompletedJob(job, ref error, JobLogic.Instance.GetJobInfo(job).JobStatusId.ToString());
            }
        }

        [Fact]
        public void SmartTemplateIsSavedOnlyWithANameAndEveryChoiceMade()
        {
            CookieContainer cookies = LogIn();
            string page = WebSiteFixture.Body(site.Get("/SmartTemplates.aspx", cookies));
            // Save with no name asks for Save As; the answer is HTML-decoded so that the quotes in
            // the message match.
            Assert.Contains("Please enter a name for the Smart Test Plan, use 'Save As'", HttpUtility.HtmlDecode(WebSiteFixture.Body(PostBack("/SmartTemplates.aspx", cookies, page, null, "btnSave=Save"))));
            page = WebSiteFixture.Body(PostBack("/SmartTemplates.aspx", cookies, page, null, "btnSaveAs=Save As"));
            // After Save As, saving with a name but no row choices is refused with both messages.
            string answer = WebSiteFixture.Body(PostBack("/SmartTemplates.aspx", cookies, page, null, "txtSmartTemplateName=" + NewName("Unfinished"), "btnSave=Save"));
            Assert.Contains("Please correct the highlighted errors", answer);
            Assert.Contains("One or more dropdowns are not selected with valid values", answer);
        }

        [Fact]
        public void ManagerCopiesRenamesAndDeletesATemplate()
        {
            CookieContainer cookies = LogIn();
            // The manager page is checked by its title.
            Assert.Contains("Aurora - Template Manager", WebSiteFixture.Body(site.Get("/MasterDataManager.aspx", cookies)));
            string copy = NewName("Copy"), renamed = NewName("Renamed");
            // The copy is named after the name sent, as "<name> Copy".
            string copied = PageMethod("/MasterDataManager.aspx/CopyTemplates", cookies, "{\"templateTable\":[{\"templateId\":1,\"templateType\":0,\"templateName\":\"" + copy + "\"}]}");
            copy += " Copy";
            Assert.Contains("\"" + copy + "\"", copied);
            Assert.Contains("\"OperationStatus\":true", copied);
            string row = Row(cookies, copy);
            Assert.NotNull(row);
            // CheckTemplateNameExists ends its ReturnVariables with True for the copy's name.
            Assert.Contains("\"True\"]", PageMethod("/MasterDataManager.aspx/CheckTemplateNameExists", cookies, "{\"templateName\":\"" + copy + "\",\"templateType\":\"0\"}"));
            string id = Regex.Match(row, "\"templateId\":(\\d+)").Groups[1].Value;
            // The rename takes the id and the type as strings; afterwards the copy's old name has
            // no row.
            Assert.Contains("Template renamed successfully.", PageMethod("/MasterDataManager.aspx/RenameTemplate", cookies, "{\"templateId\":\"" + id + "\",\"templateType\":\"0\",\"templateName\":\"" + renamed + "\"}"));
            Assert.Null(Row(cookies, copy));
            // The row is looked up under the new name, so the delete acts on the renamed template.
            string deleted = PageMethod("/MasterDataManager.aspx/DeleteTemplate", cookies, "{\"templateTable\":[" + Row(cookies, renamed) + "],\"isDeleteUnusedBranch\":false}");
            Assert.Contains("\"ReturnVariables\":[\"0\"]", deleted);
            Assert.Null(Row(cookies, renamed));
        }
    }
}
