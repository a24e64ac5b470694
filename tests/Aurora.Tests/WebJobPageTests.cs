/*
 * End-to-end tests that drive the master's web pages over HTTP and check the outcome in pages,
 * response headers and the business layer. Most tests log in first with Administrator, fetch a
 * page, then post it back with PostBack, which rebuilds the browser's form from the returned HTML,
 * or call a page method with PageMethod. Jobs and templates a test creates are recorded in the
 * jobs and templates lists, and Dispose deletes them. xUnit builds a new instance for each test,
 * so that cleanup runs after every test. Report folders are written by CompletedJob before the
 * pages read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using PDFGenerator;
using Xunit;
using ProfileTemplateLogic = IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic;

namespace Aurora.Tests
{
    /// <summary>
    /// The job, report, hot-folder, file-browser and analytics pages against the master, through
    /// nginx and fastcgi-mono-server4 as a browser reaches them: form posts back to the page and
    /// JSON posts to its page methods.
    /// </summary>
    public class WebJobPageTests : IClassFixture<MasterSiteFixture>, IDisposable
    {
        /// <summary>
        /// Shared by all tests of the class; gives the site and the master's folder, which holds
        /// the hot-folder, container and report paths used below.
        /// </summary>
        private readonly MasterSiteFixture fixture;
        private readonly WebSiteFixture site;
        /// <summary>
        /// Ids of jobs made by the running test; Dispose deletes each, so every job a test creates
        /// must be added here.
        /// </summary>
        private readonly List<long> jobs = new List<long>();
        /// <summary>
        /// Names of templates made by the running test; Dispose deletes each template and any
        /// profile whose name starts with the name and a space.
        /// </summary>
        private readonly List<string> templates = new List<string>();

        public WebJobPageTests(MasterSiteFixture fixture)
        {
            this.fixture = fixture;
            site = fixture.Site;
        }

        public void Dispose()
        {
            string error = string.Empty;
            // The current status id goes with the delete as a string; a job the logic no longer
            // finds is passed as "0".
            jobs.ForEach(id => JobLogic.Instance.DeleteCompletedJob(id, ref error, JobLogic.Instance.GetJobInfo(id) == null ? "0" : JobLogic.Instance.GetJobInfo(id).JobStatusId.ToString()));
            foreach (string name in templates)
            {
                ProfileTemplateLogic.Instance.DeleteTemplateAndTemplateBranches(ProfileTemplateLogic.Instance.GetTemplateByName(name).Id, ref error);
                foreach (ProfileContract profile in ProfileLogic.Instance.GetProfiles().Where(p => p.Name.StartsWith(name + " ")))
                {
                    ProfileLogic.Instance.DeleteProfile(profile.Id, ref error);
                }
            }
        }

        /// <summary>
        /// Posts a page's form back as a browser does: the fields the page holds (hidden, text,
        /// selected options), the given changes ("name=value", the name matched by its end; a
        /// button's own name and text press it) and, for a link or a list, the control whose
        /// postback it is.
        /// </summary>
        private HttpWebResponse PostBack(string path, CookieContainer cookies, string page, string target, params string[] changes)
        {
            // Keyed by the control's full name, so a later entry, such as a change, replaces what
            // the page held.
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page, "<input ([^>]*)>"))
            {
                string name = Attribute(input.Value, "name"), type = Attribute(input.Value, "type");
                // Only hidden fields, text boxes and checked check boxes are sent, as a browser
                // sends them; password boxes are not collected, so a password must come from a
                // change.
                if (name != null && (type == "hidden" || type == "text" || (type == "checkbox" && input.Value.Contains("checked=\"checked\""))))
                {
                    // A checked box without a value posts "on", the browser default; values are
                    // HTML-decoded because the page holds them encoded.
                    fields[name] = HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? (type == "checkbox" ? "on" : string.Empty));
                }
            }
            // Matches only selects whose name is the first attribute; Singleline lets the lazy
            // body span lines up to the first closing tag.
            foreach (Match select in Regex.Matches(page, "<select name=\"([^\"]+)\"(.*?)</select>", RegexOptions.Singleline))
            {
                // A selected option is recognised only when its selected attribute comes before
                // its value.
                Match selected = Regex.Match(select.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                // Without a selected option, the first value in the list is taken, as a browser
                // does; a list with no option yields an empty string.
                fields[select.Groups[1].Value] = HttpUtility.HtmlDecode(selected.Success ? selected.Groups[1].Value : Regex.Match(select.Groups[2].Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            foreach (string change in changes)
            {
                // An image button's click (name.x, name.y) goes under the button's name.
                string suffix = change.Substring(0, change.IndexOf('=')), name = suffix.Split('.')[0];
                // The first name attribute in the page that ends with the short name gives the
                // full key, for example "ctl00$Main$imgBtnNext" plus ".x". The value is everything
                // after the first '=', so it may itself hold '='.
                fields[Regex.Match(page, "name=\"([^\"]*" + Regex.Escape(name) + ")\"").Groups[1].Value + suffix.Substring(name.Length)] = change.Substring(suffix.Length + 1);
            }
            // With no target, any __EVENTTARGET hidden field keeps the value the page gave it.
            if (target != null)
            {
                // The target is found either as a control's name or as the first argument of a
                // __doPostBack call, whose quote may be written as ' or &#39;; the full id ending
                // with the target is sent.
                fields["__EVENTTARGET"] = Regex.Match(page, "(?:name=\"|__doPostBack\\((?:'|&#39;))([^\"'&]*" + Regex.Escape(target) + ")[\"'&]").Groups[1].Value;
            }
            // Keys and values are URL-encoded separately, so '$' in control names and '&' or '='
            // in values survive.
            string body = string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            return site.Post(path, cookies, "application/x-www-form-urlencoded", body);
        }

        private static string Attribute(string tag, string name)
        {
            // Takes the first occurrence of the attribute; the word boundary keeps a longer
            // attribute name ending in the same letters from matching. The value is returned raw
            // and undecoded, or null when the attribute is absent.
            Match value = Regex.Match(tag, "\\b" + name + "=\"([^\"]*)\"");
            return value.Success ? value.Groups[1].Value : null;
        }

        /// <summary>
        /// A browser's cookies with the administrator logged in through Login.aspx.
        /// </summary>
        private CookieContainer Administrator()
        {
            var cookies = new CookieContainer();
            // The login page is fetched first so its hidden fields go back with the post.
            string page = WebSiteFixture.Body(site.Get("/Login.aspx", cookies));
            HttpWebResponse response = PostBack("/Login.aspx", cookies, page, null, "txtUserName=admin", "txtPwd=admin", "btnLogin=Log in");
            // A redirect (302) is how the login page answers accepted credentials; the session
            // cookie is then held in the container.
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            // Closed because only the cookies are needed, which frees the connection.
            response.Close();
            return cookies;
        }

        /// <summary>
        /// A job completed (with errors) at the given time, its folder in the tests' report folder
        /// as the master keeps it: Report.xml with its end and the given findings beside the job report's
        /// stylesheets; its id.
        /// </summary>
        private long CompletedJob(string name, DateTime ended, string errors)
        {
            // Start and end are both set to the given time; the id is registered at once so
            // cleanup runs even if a later step throws.
            long id = BusinessJobTests.CompletedJob(name, ended, ended, string.Empty);
            jobs.Add(id);
            string folder = Path.Combine(TestDatabase.ReportPath, id.ToString());
            // The error counts are fixed at one whatever findings are passed; the findings text is
            // inserted verbatim inside the Errors element.
            File.WriteAllText(Path.Combine(folder, "Report.xml"),
                "<AuroraReport Path=''><JobInfo JobId='" + id + "' End='" + ended.ToString("yyyy-MM-dd HH:mm:ss") + "' Status='Completed With Errors' Filepath='/media/" + name + "'/>" +
                "<SummaryReport><Container Name='" + name + "'/><Errors UniqueCount='1' InstanceCount='1'>" + errors + "</Errors>" +
                "<Warnings UniqueCount='0' InstanceCount='0'/><Infos UniqueCount='0' InstanceCount='0'/></SummaryReport></AuroraReport>");
            Directory.CreateDirectory(Path.Combine(folder, "Common"));
            // The Common files are copied from the folder beside the test assembly, so they must
            // be deployed with it.
            foreach (string file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(WebJobPageTests).Assembly.Location), "Common")))
            {
                File.Copy(file, Path.Combine(folder, "Common", Path.GetFileName(file)));
            }
            return id;
        }

        private static string NewName(string prefix)
        {
            // Eight hex digits of a new GUID keep names apart across tests and runs.
            return prefix + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// The add-job page with a template picked and the file's streams read (Proceed); the page.
        /// </summary>
        private string ProceedWithFile(CookieContainer cookies, string file)
        {
            string template = NewName("Web add");
            // The template must exist before the page is fetched so it appears in the select list.
            int templateId = BusinessJobTests.SaveTemplate(template);
            templates.Add(template);
            string page = WebSiteFixture.Body(site.Get("/AddJob.aspx", cookies));
            // Selecting the template is a postback of ddlSelect; Proceed then posts the page that
            // selection returned, so its hidden fields come along.
            page = WebSiteFixture.Body(PostBack("/AddJob.aspx", cookies, page, "ddlSelect", "ddlSelect=" + templateId));
            return WebSiteFixture.Body(PostBack("/AddJob.aspx", cookies, page, "btnProceed", "fileSelector$textBox=" + file));
        }

        [Fact]
        public void AddJobPageAddsAJobForAFileWithATemplate()
        {
            CookieContainer cookies = Administrator();
            string media = BusinessJobTests.MediaFile(NewName("webadd") + ".wav");
            string page = ProceedWithFile(cookies, media);
            Assert.Contains(Path.GetFileName(media), page);

            // btnAdd as target fills __EVENTTARGET with the button's full name; no other changes
            // are made.
            HttpWebResponse response = PostBack("/AddJob.aspx", cookies, page, "btnAdd");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/AuroraVerifier.aspx", response.Headers["Location"]);
            response.Close();
            // Single fails on zero or several jobs, which proves exactly one job was added for the
            // path.
            long id = Assert.Single(JobLogic.Instance.GetIDsByPath(media));
            jobs.Add(id);
            Assert.Equal(Path.GetFileName(media), JobLogic.Instance.GetJobInfo(id).ContainerName);
        }

        [Fact]
        public void AddJobPageSaysSoForAMissingFile()
        {
            // The master's stream look-up fails; the page shows its error alert with the master's
            // message and no streams to add.
            string page = ProceedWithFile(Administrator(), Path.Combine(Path.GetTempPath(), NewName("missing") + ".wav"));
            Assert.Contains("<span class=\"alert alert-danger", page);
            Assert.Contains("Cannot open media file", page);
            Assert.DoesNotContain("btnAdd", page);
        }

        [Fact]
        public void CompletedJobsAreListedPageByPage()
        {
            // Twenty jobs ended in an hour fill the first page (latest first); one ended a minute
            // before them is on the next.
            DateTime ended = DateTime.Now.AddHours(1);
            // Twenty jobs with the same end form one full page, as the "1 - 20" range below
            // checks.
            List<long> latest = Enumerable.Range(0, 20).Select(i => CompletedJob(NewName("weblatest") + ".mxf", ended, string.Empty)).ToList();
            string earlier = NewName("webearlier") + ".mxf";
            long earlierId = CompletedJob(earlier, ended.AddMinutes(-1), string.Empty);
            // A job of state 0, ended last, is no completed job.
            string stateless = NewName("webstateless") + ".mxf";
            long statelessId = CompletedJob(stateless, ended.AddMinutes(1), string.Empty);
            using (var connection = TestDatabase.Open())
            {
                // The status is changed in the database directly; the job stays in jobs, and
                // Dispose passes its status as "0".
                TestDatabase.Scalar(connection, "UPDATE tbl_JobInfo SET lJobStatusId = 0 WHERE lJobId = @p0", statelessId);
            }
            CookieContainer cookies = Administrator();

            string page = WebSiteFixture.Body(site.Get("/AllCompletedJobs.aspx", cookies));
            Assert.All(latest, id => Assert.Contains(">" + id + "<", page));
            Assert.DoesNotContain(earlier, page);
            Assert.DoesNotContain(stateless, page);
            Assert.Contains("CompleteWithErrors", page);
            Assert.Matches(@"\[1 - 20 of \d+\]", page);
            // An image button is pressed by its click coordinates; both resolve to the button's
            // full name.
            page = WebSiteFixture.Body(PostBack("/AllCompletedJobs.aspx", cookies, page, null, "imgBtnNext.x=1", "imgBtnNext.y=1"));
            Assert.Contains(earlier, page);
            Assert.Matches(@"\[21 - \d+ of \d+\]", page);
        }

        [Fact]
        public void OlderJobsAreListedByStatePageByPage()
        {
            string name = NewName("webolder") + ".mxf";
            long id = CompletedJob(name, DateTime.Now.AddHours(1), string.Empty);
            var cookies = new CookieContainer();

            string page = WebSiteFixture.Body(site.Get("/OlderJobs.aspx?StatusId=5", cookies));
            Assert.Contains(">" + id + "<", page);
            Assert.Contains(name, page);
            // The same job is looked for under another status id, where it must not appear.
            Assert.DoesNotContain(name, WebSiteFixture.Body(site.Get("/OlderJobs.aspx?StatusId=3", cookies)));

            // Next asks for the next page (a thousand jobs a page), which the job is not on.
            HttpWebResponse response = PostBack("/OlderJobs.aspx?StatusId=5", cookies, page, "lbNext");
            Assert.Equal("/OlderJobs.aspx?StatusId=5&PageNum=1", response.Headers["Location"]);
            response.Close();
            Assert.DoesNotContain(name, WebSiteFixture.Body(site.Get("/OlderJobs.aspx?StatusId=5&PageNum=2", cookies)));
        }

        [Fact]
        public void CompleteReportOpensAsHtmlAndPdfWithItsErrorImage()
        {
            string name = NewName("webreport") + ".mxf";
            long id = CompletedJob(name, DateTime.Now, "<Error Id='E17' Name='Freeze' Count='1'/>");

            string html = WebSiteFixture.Body(site.Get("/ViewCompleteReport.aspx?jobId=" + id));
            Assert.Contains("Freeze", html);
            Assert.Contains("/media/" + name, html);

            // The PDF the master prints into the job folder when the job completes, under the name
            // its settings give.
            string product = (string)typeof(CommonLogic).Assembly.GetType("IXMEBEX.Aurora.MasterController.Business.Properties.Resource")
                .GetProperty("Product", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null, null);
            string pdfName = CommonLogic.Instance.GetWellFormedPDFFileName(id.ToString(), name, product, CommonLogic.Instance.GetPdfFileNameFormat(), false, null) + ".pdf";
            // The report folder path is given with a trailing slash; the PDF is written into it
            // under the name built above.
            Assert.Equal(PDFStatus.OK, PDFGenerator.PDFGenerator.GeneratePdfReport(Path.Combine(TestDatabase.ReportPath, id.ToString()) + "/", pdfName));
            HttpWebResponse response = site.Get("/IXMEBEX/Aurora/Web/ViewCompleteReportPDF.aspx?jobId=" + id);
            Assert.StartsWith("attachment; filename=\"", response.Headers["Content-Disposition"]);
            using (var pdf = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(pdf);
                response.Close();
                // PDF files begin with the bytes "%PDF", so the first four bytes show a PDF was
                // served.
                Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(pdf.ToArray(), 0, 4));
            }

            // An error frame the unit left in the master's copy of the job folder.
            string frames = Path.Combine(fixture.Master.Folder, "Reports", id.ToString());
            Directory.CreateDirectory(frames);
            byte[] frame = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 };
            // The bytes are arbitrary; the test only checks that the page returns them unchanged.
            File.WriteAllBytes(Path.Combine(frames, "frame_250.jpg"), frame);
            response = site.Get("/GetErrImage.aspx?jobId=" + id + "&imageId=frame_250.jpg");
            Assert.Equal("image/JPEG", response.ContentType);
            using (var image = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(image);
                response.Close();
                Assert.Equal(frame, image.ToArray());
            }
        }
        /// <summary>
        /// A JSON post to a page method; the answer's body.
        /// </summary>
        private string PageMethod(string path, CookieContainer cookies, string json)
        {
            HttpWebResponse response = site.Post(path, cookies, "application/json; charset=utf-8", json);
            // On a failure the Location header is the message, which shows where a redirect, such
            // as to the login page, would have gone.
            Assert.True(HttpStatusCode.OK == response.StatusCode, response.Headers["Location"]);
            return WebSiteFixture.Body(response);
        }

        [Fact]
        public void CompareResultsStartsOnlyWhatTheLicenceAllows()
        {
            long reference = CompletedJob(NewName("webref") + ".mxf", DateTime.Now, string.Empty);
            string downstream = NewName("webdwn") + ".mxf";
            long downstreamId = CompletedJob(downstream, DateTime.Now, string.Empty);
            CookieContainer cookies = Administrator();
            string page = WebSiteFixture.Body(site.Get("/CompareResults.aspx", cookies));

            // The jobs picked from the lists as the page's script does ("id (path)").
            PageMethod("/CompareResults.aspx/RefSelected", cookies, "{\"nval\":\"" + reference + " (x)\"}");
            PageMethod("/CompareResults.aspx/DwnSelected", cookies, "{\"nval\":\"" + downstreamId + " (x)\"}");
            page = WebSiteFixture.Body(PostBack("/CompareResults.aspx", cookies, page, "StartAndNew"));

            // The page shows both jobs; result comparison is a licensed feature the licence
            // stand-in refuses, so no comparison job starts and the page says so.
            Assert.Contains("value=\"" + downstream + "\"", page);
            // The status field's full name ends with jobstatus; the Error value is checked on that
            // field alone.
            Assert.Matches("name=\"[^\"]*jobstatus\"[^>]*value=\"Error\"", page);
        }

        [Fact]
        public void HotFolderIsAddedOpenedForEditingAndSaved()
        {
            CookieContainer cookies = Administrator();
            string page = WebSiteFixture.Body(site.Get("/HotFolderInsertEdit.aspx?mode=1", cookies));
            Assert.Contains("Add New Hot-Folder", page);
            // Takes the first option value after the list's name attribute; the lambda reads the
            // page variable, so it is only used before page is reassigned.
            Func<string, string> firstOption = list => Regex.Match(page, "name=\"" + list + "\".*?<option[^>]*value=\"([^\"]+)\"", RegexOptions.Singleline).Groups[1].Value;
            string template = firstOption("ddlTemplate"), sort = firstOption("ddlSort"), priority = firstOption("ddlPriority");

            // The page's script checks the filters first, then saves the hot folder.
            Assert.Contains("Include Filter is configured with invalid regular expression",
                PageMethod("/HotFolderInsertEdit.aspx/ValidateHotFolder", cookies, "{\"includeFilters\":\"%5B\",\"excludeFilters\":\"\"}"));
            string folder = Path.Combine(fixture.Master.Folder, NewName("hot"));
            // Only the success path and the subfolder flag vary between calls; the hot-folder path
            // stays the same, so the second call edits rather than adds.
            Func<string, bool, string> save = (success, subfolders) => PageMethod("/HotFolderInsertEdit.aspx/AddNewHotFolder", cookies,
                "{\"hfPath\":\"" + HttpUtility.UrlEncode(folder) + "\",\"templateID\":" + template + ",\"successhfPath\":\"" + HttpUtility.UrlEncode(success) +
                "\",\"errorPath\":\"" + HttpUtility.UrlEncode(folder + "-err") + "\",\"useTemplateLocation\":false,\"moveFileInfo\":1,\"subfolders\":" + subfolders.ToString().ToLower() +
                ",\"sort\":" + sort + ",\"priority\":" + priority + ",\"leaveInPlace\":false,\"foreignKeyApplied\":true,\"includeFilters\":\"\\\\.mxf%24\",\"excludeFilters\":\"\",\"moveSidecarFiles\":false}");
            Assert.Contains("true", save(folder + "-ok", true));
            // Single fails unless exactly one hot folder has this path.
            var hotFolder = JobLogic.Instance.GetHotFolders().Single(h => h.HotFolderPath == folder);
            string error = string.Empty;
            // The finally deletes the hot folder even when an assertion fails.
            try
            {
                page = WebSiteFixture.Body(site.Get("/HotFolderInsertEdit.aspx?mode=2&id=" + hotFolder.Id, cookies));
                Assert.Contains("Edit Hot-Folder Settings", page);
                Assert.Contains("value=\"" + folder + "-ok\"", page);
                Assert.Contains("value=\"\\.mxf$\"", page);
                Assert.Matches("SubfoldersEditCheck\" checked=\"checked\"", page);

                // The edited settings are saved under the hot folder's path, which the edit page
                // keeps: the same hot folder now has them.
                Assert.Contains("true", save(folder + "-passed", false));
                // The same id after the second save shows the settings replaced the existing hot
                // folder instead of adding another.
                Assert.Equal(hotFolder.Id, JobLogic.Instance.GetHotFolders().Single(h => h.HotFolderPath == folder).Id);
                page = WebSiteFixture.Body(site.Get("/HotFolderInsertEdit.aspx?mode=2&id=" + hotFolder.Id, cookies));
                Assert.Contains("value=\"" + folder + "-passed\"", page);
                Assert.DoesNotMatch("SubfoldersEditCheck\" checked=\"checked\"", page);
            }
            finally
            {
                JobLogic.Instance.DeleteHotFolder(hotFolder.Id, ref error);
            }
        }

        [Fact]
        public void BrowsePopUpShowsTheServersFoldersAndPicksAFile()
        {
            string containers = Path.Combine(fixture.Master.Folder, "Containers");
            Directory.CreateDirectory(Path.Combine(containers, "incoming"));
            string clip = Path.Combine(containers, NewName("clip") + ".mxf");
            File.WriteAllText(clip, "media");
            var cookies = new CookieContainer();

            string page = WebSiteFixture.Body(site.Get("/BrowsePopUp.aspx", cookies));
            Assert.Contains(">incoming<", page);
            Assert.Contains(">" + Path.GetFileName(clip) + "<", page);

            // A click on the file's node: the page hands its path to the window that opened it.
            string argument = Regex.Match(page, "trvFolderExplorer&#39;,&#39;(sel\\|[0-9_]+)&#39;\\)\">" + Regex.Escape(Path.GetFileName(clip)) + "<").Groups[1].Value;
            // __EVENTARGUMENT is set as a change, matched to the page's hidden field of that name.
            page = WebSiteFixture.Body(PostBack("/BrowsePopUp.aspx", cookies, page, "trvFolderExplorer", "__EVENTARGUMENT=" + argument));
            // The answer carries script that writes the picked path into the opener's text box.
            Assert.Contains("ctl00_ContentPlaceHolderMain_txtFilePath').value = '" + clip + "'", page);
        }

        [Fact]
        public void GenerateOutputTemplateAddsItsJob()
        {
            string media = BusinessJobTests.MediaFile(NewName("webgen") + ".wav");
            CookieContainer cookies = Administrator();
            Assert.Contains("Generate template operation added successfully.",
                PageMethod("/GenerateOutputTemplate.aspx/GenOutputTemplate", cookies, "{\"pathString\":\"" + HttpUtility.UrlEncode(media) + "\"}"));
            long id = Assert.Single(JobLogic.Instance.GetIDsByPath(media));
            jobs.Add(id);
            // The job for this path is stored with template id 0.
            Assert.Equal(0, JobLogic.Instance.GetJobInfo(id).ProfileTemplateId);
        }

        [Fact]
        public void TrendPageDrawsTodaysFindings()
        {
            string test = NewName("T");
            CompletedJob(NewName("webtrend") + ".mxf", DateTime.Now, "<Error Id='" + test + "' Count='3'/>");
            CookieContainer cookies = Administrator();
            string page = WebSiteFixture.Body(site.Get("/ReportAnalyticsTrends.aspx", cookies));

            // Recalculate counts today's jobs, then the report is drawn for the last 30 days.
            page = WebSiteFixture.Body(PostBack("/ReportAnalyticsTrends.aspx", cookies, page, null, "TestCountField=0", "RecalculateDataButton=Recalculate"));
            // The row pairs the finding's id with its count of 3 and zeros in the two columns
            // after it.
            Assert.Matches("<tr><td>[^<]* - " + test + "</td><td>3</td><td>0</td><td>0</td></tr>", page);
            Assert.Contains("ShowErrors=True", page);
        }
        [Fact]
        public void ResultAnalyticsSearchFindsAnIndexedJobThroughThePage()
        {
            string finding = "Drop" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = CompletedJob(NewName("websearch") + ".mxf", DateTime.Now, "<Error Id='E4' Name='" + finding + "' Count='1'/>");
            // The job's report in the master's report folder, which the indexing run scans.
            string folder = Path.Combine(fixture.Master.Folder, "Reports", id.ToString());
            Directory.CreateDirectory(Path.Combine(folder, "Common"));
            File.Copy(Path.Combine(TestDatabase.ReportPath, id.ToString(), "Report.xml"), Path.Combine(folder, "Report.xml"));
            CookieContainer cookies = Administrator();
            // The current index location is kept so the finally can restore it for other tests.
            string previous = CommonLogic.Instance.GetResultAnalyticsIndexLocation();
            try
            {
                // The index location and the run that indexes the master's reports, as the
                // settings page sets and starts them; the page polls the run's state until done.
                PageMethod("/Settings.aspx/SaveIndexLocation", cookies, "{\"location\":\"" + HttpUtility.UrlEncode(Path.Combine(fixture.Master.Folder, "index")) + "\"}");
                Assert.Contains("true", PageMethod("/Settings.aspx/ExecuteLuceneIndex", cookies, "{}"));
                // The status value is written as an integer, so the JSON answer is matched on that
                // number.
                string done = "\"IndexStatus\":" + (int)IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteNoErrorsOrWarnings + "}";
                var waited = System.Diagnostics.Stopwatch.StartNew();
                // Polls every half second for up to a minute; a timeout ends the loop without
                // failing, and the search assertions below then fail.
                while (!PageMethod("/Settings.aspx/GetProgressStatus", cookies, "{}").Contains(done) && waited.ElapsedMilliseconds < 60000)
                {
                    System.Threading.Thread.Sleep(500);
                }

                Assert.Contains("Results Analytics", WebSiteFixture.Body(site.Get("/ReportAnalyticsAdvancedSearch.aspx", cookies)));
                Func<string, string> search = query => PageMethod("/ReportAnalyticsAdvancedSearch.aspx/GetResultAnalyticsSearchResults", cookies,
                    "{\"query\":\"" + HttpUtility.UrlEncode(query) + "\"}");
                string answer = search("Error_Name:" + finding);
                Assert.Contains("\"Jobs found 1\"", answer);
                Assert.Contains("\"JobID\":\"" + id + "\"", answer);
                // An empty search answers with a null and an empty list inside the "d" wrapper of
                // the page method's JSON.
                Assert.Equal("{\"d\":[null,[]]}", search("Error_Name:" + NewName("none")));
            }
            finally
            {
                CommonLogic.Instance.SetResultAnalyticsIndexLocation(previous);
            }
        }
    }
}
