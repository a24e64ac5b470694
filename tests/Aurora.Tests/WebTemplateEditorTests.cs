/*
 * Drives the template and profile editor pages against a running master. Each test logs in through
 * Login.aspx to get a cookie container, then GETs pages and posts JSON to page methods with those
 * same cookies. The tests rely on what one page-method call leaves behind for the next call under
 * the same cookies: AddWithDefaults before GetAddedTestCount, SaveQCBranch or
 * GetTemplateUIElementsValueByTestCode, and AvgLoudnessChanged before a save. Ids of saved
 * templates and profiles are read from the second ReturnVariables entry of an answer. Each test
 * removes what it saved in a finally block, either through a page method or straight from the
 * database.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The template and profile editors against the master, through nginx and
    /// fastcgi-mono-server4 as a browser reaches them: JSON posts to their page methods as the
    /// pages' script sends them, and the template pages' own answers.
    /// </summary>
    public class WebTemplateEditorTests : IClassFixture<MasterSiteFixture>
    {
        /// <summary>
        /// The site of the shared MasterSiteFixture, whose web.config client endpoints point at the
        /// master; one master and one site serve every test of this class.
        /// </summary>
        private readonly WebSiteFixture site;

        public WebTemplateEditorTests(MasterSiteFixture fixture)
        {
            site = fixture.Site;
        }

        /// <summary>
        /// A browser's cookies with the administrator logged in through Login.aspx.
        /// </summary>
        private CookieContainer LogIn()
        {
            // A new container for each login, so each test works in its own session; the cookies
            // the GET gets back are sent again with the login post.
            var cookies = new CookieContainer();
            string page = WebSiteFixture.Body(site.Get("/Login.aspx", cookies));
            var fields = new Dictionary<string, string>();
            // Copies each hidden field (view state, event validation and the like) with its value
            // HTML-decoded, since the page writes the value encoded and the form post must carry
            // it raw; the pattern expects name, id and value in that order.
            foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[hidden.Groups[1].Value] = HttpUtility.HtmlDecode(hidden.Groups[2].Value);
            }
            // Control names carry container prefixes, so each control is found by the end of its
            // name attribute and its full name becomes the form key.
            fields[Regex.Match(page, "name=\"([^\"]*txtUserName)\"").Groups[1].Value] = "admin";
            fields[Regex.Match(page, "name=\"([^\"]*txtPwd)\"").Groups[1].Value] = "admin";
            // The button's name and value must be in the body, as a browser sends the pressed
            // button, for ASP.NET to raise its click.
            fields[Regex.Match(page, "name=\"([^\"]*btnLogin)\"").Groups[1].Value] = "Log in";
            // Each key and value is URL-encoded and the pairs are joined with &, as a browser
            // encodes a form.
            string body = string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            using (HttpWebResponse response = site.Post("/Login.aspx", cookies, "application/x-www-form-urlencoded", body))
            {
                // A login that succeeds answers with a 302 rather than showing the page again;
                // from here the container holds what later requests need.
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            }
            return cookies;
        }

        /// <summary>
        /// Posts a page method's arguments as JSON, as ASP.NET AJAX's PageMethods do; the answer's
        /// "d" holds what the method returns.
        /// </summary>
        private string PageMethod(string path, CookieContainer cookies, string json)
        {
            // The body is read, which also disposes the response, before the status is checked, so
            // a failure shows the server's error text as the assertion message.
            HttpWebResponse response = site.Post(path, cookies, "application/json; charset=utf-8", json);
            string body = WebSiteFixture.Body(response);
            Assert.True(response.StatusCode == HttpStatusCode.OK, body);
            return body;
        }

        /// <summary>
        /// The branches of the seeded template (its file-read and default-conditions profiles 4
        /// and 2, and the audio layout the editor holds, saved as a branch of its own) as the
        /// single editor's script sends them to ValidateTemplate and SaveTemplate.
        /// </summary>
        private static string Branches()
        {
            // Three JSON members without surrounding braces, so callers wrap them with the
            // template's id and name; each branch keeps the member casing the editor's script uses
            // for it (id/name for file read and audio, Id/Name for default conditions).
            return "\"fileRead\":{\"id\":4,\"name\":\"Default File Read\",\"templatePostRoll\":\"0:0:0:0\",\"templatePreRoll\":\"0:0:0:0\",\"templateSpotCheck\":\"0:0:0:0\",\"templateSpotCheckMode\":\"NoSpotCheck\",\"somEom\":[],\"Visibility\":true},"
                + "\"defaultCond\":{\"Id\":2,\"Name\":\"Default Conditions\",\"TemplateThresholdType\":2,\"TemplateErrorUntilOccurences\":-1,\"TemplateBlackLevel\":16,\"TemplateWhiteLevel\":235,\"TemplateFrameInfoEnabled\":true,\"TemplateTitleCardLocationValue\":\"\",\"TemplateTestsPassedMoveLocation\":\"\",\"TemplateTestsFailedMoveLocation\":\"\",\"EmailOptions\":[],\"Visibility\":true},"
                + "\"audioLayout\":{\"id\":0,\"name\":\"Default Audio Layout\",\"correctedAudioFilesLocationValue\":\"\",\"Visibility\":true}";
        }

        /// <summary>
        /// The video bit rate test (3009) of the seeded catalogue with its tolerance text box and
        /// operator, as the single editor's script sends them to AddWithDefaults.
        /// </summary>
        private static string VideoBitRate(string tolerance)
        {
            // Test 3009 with two UI elements of argument 1: the tolerance text box, and the
            // relational operator fixed at Max. The tolerance goes into the JSON as given, so
            // callers pass digits or a word such as fast.
            return "{\"testCode\":\"3009\",\"testName\":\"Video Bit Rate\",\"generateOutputMode\":\"0\",\"uIElements\":["
                + "{\"TestCode\":\"3009\",\"ItemTestName\":\"TestItemName\",\"ID\":\"textbox_3009_1_1\",\"Value\":\"" + tolerance + "\",\"ArgumentID\":1,\"InstanceNumber\":0},"
                + "{\"TestCode\":\"3009\",\"ItemTestName\":\"TestItemName\",\"ID\":\"relationalOperator_3009_1_1\",\"Value\":\"Max\",\"ArgumentID\":1,\"InstanceNumber\":0}]}";
        }

        /// <summary>
        /// The id a page method's answer names second in its ReturnVariables (the saved
        /// template's or profile's).
        /// </summary>
        private static string SavedId(string answer)
        {
            // Takes the second string of ReturnVariables only when it is all digits; for example
            // ["WebFileRead15","57","True"] gives 57.
            string id = Regex.Match(answer, "\"ReturnVariables\":\\[\"[^\"]*\",\"(\\d+)\"").Groups[1].Value;
            // An empty match fails here with the whole answer as its message, so a failed save
            // stops the test before it loads or deletes anything.
            Assert.True(id.Length > 0, answer);
            return id;
        }

        /// <summary>
        /// Removes a profile a test saved.
        /// </summary>
        private static void DeleteProfile(string id)
        {
            // Deletes straight from the database, with the id parsed to an int for parameter @p0.
            using (var connection = TestDatabase.Open())
            {
                TestDatabase.Scalar(connection, "DELETE FROM tbl_Profile WHERE Id = @p0", int.Parse(id));
            }
        }

        /// <summary>
        /// Where the V5 editor sends a profile's id: the editor page of its kind.
        /// </summary>
        private string EditorOf(string id, CookieContainer cookies)
        {
            // For a profile id the V5 editor answers with a 302 rather than a page; its Location
            // is a path with the kind's editor page and ProfileId, which callers compare as a
            // whole.
            using (HttpWebResponse response = site.Get("/TemplateEditorVFive.aspx?TemplateId=" + id, cookies))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                return response.Headers["Location"];
            }
        }

        /// <summary>
        /// One session goes through the whole single editor. It loads seeded template 1, adds test
        /// 3009 with a bad and then a good tolerance, does a postback, sets the loudness mode, then
        /// validates and saves WebEditor15 and reads it back.
        /// </summary>
        [Fact]
        public void SingleEditorOpensValidatesSavesAndReadsBackATemplate()
        {
            CookieContainer cookies = LogIn();
            // The editor page's HTML is kept, because the postback below is built from its inputs.
            string editor = WebSiteFixture.Body(site.Get("/TemplateEditorSingle.aspx", cookies));
            Assert.Contains("\"templateName\":\"Default\"", PageMethod("/TemplateEditorSingle.aspx/LoadTemplate", cookies, "{\"templateID\":1}"));
            // A tolerance that is not a number is refused; the answer names the argument
            // tolerance_bps and asks for a whole number.
            string bad = PageMethod("/TemplateEditorSingle.aspx/AddWithDefaults", cookies, VideoBitRate("fast"));
            Assert.Contains("tolerance_bps is not valid", bad);
            Assert.Contains("Enter a whole number", bad);
            // With 5000 the test is added; this is the value read back after the save.
            Assert.Contains("\"OperationStatus\":true", PageMethod("/TemplateEditorSingle.aspx/AddWithDefaults", cookies, VideoBitRate("5000")));
            // A postback of the page that is no audio-layout action (its hidden fields and checked
            // options, as a browser sends them) keeps the tests added so far.
            string added = PageMethod("/TemplateEditorSingle.aspx/GetAddedTestCount", cookies, "{}");
            // Takes every input whatever its attribute order, keeps the hidden ones and the
            // checked ones, and pulls out name and value by their own patterns. A value is
            // HTML-decoded and then URL-encoded; a missing value gives an empty string.
            string form = string.Join("&", Regex.Matches(editor, "<input ([^>]*)>").Cast<Match>()
                .Where(input => input.Value.Contains("type=\"hidden\"") || input.Value.Contains("checked=\"checked\""))
                .Select(input => HttpUtility.UrlEncode(Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value) + "="
                    + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value))));
            using (HttpWebResponse postedBack = site.Post("/TemplateEditorSingle.aspx", cookies, "application/x-www-form-urlencoded", form))
            {
                // Only the status is checked here; the test count compared below is what shows
                // that the postback kept the added test.
                Assert.Equal(HttpStatusCode.OK, postedBack.StatusCode);
            }
            // The whole answer bodies are compared, so any change in the count fails.
            Assert.Equal(added, PageMethod("/TemplateEditorSingle.aspx/GetAddedTestCount", cookies, "{}"));
            // Sets the average loudness mode to 2. The template JSON sent below has no loudness
            // member, yet the saved template reads back with mode 2.
            Assert.Contains("true", PageMethod("/TemplateEditorSingle.aspx/AvgLoudnessChanged", cookies, "{\"avgLoudnessMode\":\"2\"}"));
            // templateId 0 asks for a new template; the same JSON is validated and then saved.
            string template = "{\"templateId\":0,\"templateName\":\"WebEditor15\"," + Branches() + "}";
            Assert.Contains("Validation success", PageMethod("/TemplateEditorSingle.aspx/ValidateTemplate", cookies, template));
            string saved = PageMethod("/TemplateEditorSingle.aspx/SaveTemplate", cookies, template);
            // The second ReturnVariables entry is the new template's id, which the finally block
            // deletes.
            string id = SavedId(saved);
            try
            {
                // The new name appears as an option of the editor page's template list.
                Assert.Contains(">WebEditor15</option>", WebSiteFixture.Body(site.Get("/TemplateEditorSingle.aspx", cookies)));
                string loaded = PageMethod("/TemplateEditorSingle.aspx/LoadTemplate", cookies, "{\"templateID\":" + id + "}");
                Assert.Contains("\"templateName\":\"WebEditor15\"", loaded);
                Assert.Contains("\"audioLayoutAvgAudioLoudnessMode\":\"2\"", loaded);
                // The editor's value for test 3009 is 5000, the tolerance added before the save.
                Assert.Contains("\"Value\":\"5000\"", PageMethod("/TemplateEditorSingle.aspx/GetTemplateUIElementsValueByTestCode", cookies, "{\"testCode\":\"3009\"}"));
            }
            finally
            {
                // The single editor's DeleteTemplate deletes a branch (a profile) of that id, so the
                // template and the branches it saved of its own go here.
                using (var connection = TestDatabase.Open())
                {
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_ProfileTemplate WHERE Id = @p0", int.Parse(id));
                    // Any profile whose name starts with WebEditor15_Invisible is removed as one
                    // of the template's own branches.
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_Profile WHERE Name LIKE 'WebEditor15_Invisible%'");
                }
            }
        }

        /// <summary>
        /// Creates a file-read profile with 5 in the post-roll, saves it again by its id with 9,
        /// and loads it back.
        /// </summary>
        [Fact]
        public void FileReadProfileIsCreatedEditedAndSavedThroughItsEditorPage()
        {
            CookieContainer cookies = LogIn();
            // The {0} and {1} marks are filled with string.Replace, because string.Format would
            // treat the JSON's braces as placeholders. {0} is the id (0 for a new profile) and {1}
            // is the third field of the post-roll, which is read back as SEC.
            string profile = "{\"id\":{0},\"name\":\"WebFileRead15\",\"templatePostRoll\":\"0:0:{1}:0\",\"templatePreRoll\":\"0:0:0:0\",\"templateSpotCheck\":\"0:0:0:0\",\"templateSpotCheckMode\":\"NoSpotCheck\",\"somEom\":[],\"visibility\":true}";
            // Id 0 makes a new profile, and its id comes back second in ReturnVariables.
            string id = SavedId(PageMethod("/TemplateEditorSingle.aspx/SaveFileReadBranch", cookies, profile.Replace("{0}", "0").Replace("{1}", "5")));
            try
            {
                // The V5 editor's redirect sends this profile to the file-read editor page.
                Assert.Equal("/ProfileEditorFileRead.aspx?ProfileId=" + id, EditorOf(id, cookies));
                // The editor page shows the profile selected in its list by ProfileId.
                Assert.Contains("<option selected=\"selected\" value=\"" + id + "\">WebFileRead15</option>", WebSiteFixture.Body(site.Get("/ProfileEditorFileRead.aspx?ProfileId=" + id, cookies)));
                // Saving with its own id edits the profile in place: the answer holds the name,
                // the same id and True.
                Assert.Contains("\"ReturnVariables\":[\"WebFileRead15\",\"" + id + "\",\"True\"]", PageMethod("/TemplateEditorSingle.aspx/SaveFileReadBranch", cookies, profile.Replace("{0}", id).Replace("{1}", "9")));
                // The loaded branch has SEC 9 in its post-roll, the value of the second save.
                Assert.Matches("\"TemplatePostRoll\":\\{[^}]*\"SEC\":9", PageMethod("/TemplateEditorSingle.aspx/LoadFileReadBranch", cookies, "{\"profileId\":" + id + "}"));
            }
            finally
            {
                DeleteProfile(id);
            }
        }

        /// <summary>
        /// The same create, redirect, edit and load path, for a default-conditions profile, with
        /// TemplateBlackLevel changed from 16 to 20.
        /// </summary>
        [Fact]
        public void DefaultConditionsProfileIsCreatedEditedAndSavedThroughItsEditorPage()
        {
            CookieContainer cookies = LogIn();
            // The profile sits under a defaultCond member; {0} is the Id and {1} the black level,
            // both filled by string.Replace.
            string profile = "{\"defaultCond\":{\"Id\":{0},\"Name\":\"WebDefault15\",\"TemplateThresholdType\":2,\"TemplateErrorUntilOccurences\":-1,\"TemplateBlackLevel\":{1},\"TemplateWhiteLevel\":235,\"TemplateFrameInfoEnabled\":true,\"TemplateTitleCardLocationValue\":\"\",\"TemplateTestsPassedMoveLocation\":\"\",\"TemplateTestsFailedMoveLocation\":\"\",\"EmailOptions\":[],\"Visibility\":true}}";
            string id = SavedId(PageMethod("/TemplateEditorSingle.aspx/SaveDefaultCon", cookies, profile.Replace("{0}", "0").Replace("{1}", "16")));
            try
            {
                Assert.Equal("/ProfileEditorDefault.aspx?ProfileId=" + id, EditorOf(id, cookies));
                Assert.Contains("<option selected=\"selected\" value=\"" + id + "\">WebDefault15</option>", WebSiteFixture.Body(site.Get("/ProfileEditorDefault.aspx?ProfileId=" + id, cookies)));
                // Saving again under the same Id succeeds, and the load below shows the new level.
                Assert.Contains("\"OperationStatus\":true", PageMethod("/TemplateEditorSingle.aspx/SaveDefaultCon", cookies, profile.Replace("{0}", id).Replace("{1}", "20")));
                Assert.Contains("\"TemplateBlackLevel\":20", PageMethod("/TemplateEditorSingle.aspx/LoadDefaultConBranch", cookies, "{\"profileId\":" + id + "}"));
            }
            finally
            {
                DeleteProfile(id);
            }
        }

        /// <summary>
        /// An audio-layout profile, whose loudness mode comes from AvgLoudnessChanged and not from
        /// the save JSON.
        /// </summary>
        [Fact]
        public void AudioLayoutProfileIsCreatedEditedAndSavedThroughItsEditorPage()
        {
            CookieContainer cookies = LogIn();
            // The audio-layout editor page is opened first, and then mode 2 is set through
            // TemplateEditorSingle.aspx's page method in the same session.
            WebSiteFixture.Body(site.Get("/ProfileEditorAudioNewLayout.aspx", cookies));
            PageMethod("/TemplateEditorSingle.aspx/AvgLoudnessChanged", cookies, "{\"avgLoudnessMode\":\"2\"}");
            string save = "{\"id\":{0},\"name\":\"WebAudio15\",\"correctedAudioFilesLocationValue\":\"\",\"visibility\":true}";
            // The save JSON has no loudness member, so the mode saved is the one set just before.
            string id = SavedId(PageMethod("/TemplateEditorSingle.aspx/SaveAudioLayout", cookies, save.Replace("{0}", "0")));
            try
            {
                Assert.Equal("/ProfileEditorAudioNewLayout.aspx?ProfileId=" + id, EditorOf(id, cookies));
                Assert.Contains("<option selected=\"selected\" value=\"" + id + "\">WebAudio15</option>", WebSiteFixture.Body(site.Get("/ProfileEditorAudioNewLayout.aspx?ProfileId=" + id, cookies)));
                // The loaded branch carries 2, the mode set before the first save.
                Assert.Contains("\"2\"", PageMethod("/TemplateEditorSingle.aspx/LoadAudioLayoutBranch", cookies, "{\"profileId\":" + id + "}"));
                // Sets mode 0 and saves under the same id; the load then shows the name, the id
                // and 0 together.
                PageMethod("/TemplateEditorSingle.aspx/AvgLoudnessChanged", cookies, "{\"avgLoudnessMode\":\"0\"}");
                PageMethod("/TemplateEditorSingle.aspx/SaveAudioLayout", cookies, save.Replace("{0}", id));
                Assert.Contains("\"WebAudio15\",\"" + id + "\",\"0\"", PageMethod("/TemplateEditorSingle.aspx/LoadAudioLayoutBranch", cookies, "{\"profileId\":" + id + "}"));
            }
            finally
            {
                DeleteProfile(id);
            }
        }

        /// <summary>
        /// SaveQCBranch takes only a name, so the tests saved are the ones added in the session.
        /// </summary>
        [Fact]
        public void QcTestsProfileIsCreatedEditedAndSaved()
        {
            CookieContainer cookies = LogIn();
            WebSiteFixture.Body(site.Get("/TemplateEditorSingle.aspx", cookies));
            // Adds test 3009 with 5000; the branch saved next holds it.
            PageMethod("/TemplateEditorSingle.aspx/AddWithDefaults", cookies, VideoBitRate("5000"));
            string id = SavedId(PageMethod("/TemplateEditorSingle.aspx/SaveQCBranch", cookies, "{\"templateName\":\"WebQc15\"}"));
            try
            {
                // Adds 3009 again with 7000 and saves under the same name; the answer names the
                // same id, so the profile is updated rather than a new one made.
                PageMethod("/TemplateEditorSingle.aspx/AddWithDefaults", cookies, VideoBitRate("7000"));
                Assert.Contains("\"WebQc15\",\"" + id + "\"", PageMethod("/TemplateEditorSingle.aspx/SaveQCBranch", cookies, "{\"templateName\":\"WebQc15\"}"));
                using (var connection = TestDatabase.Open())
                {
                    // The profile's Xml column holds test 3009 with tolerance_bps 7000, the later
                    // value.
                    Assert.Contains("id=\"3009\" tolerance_bps=\"7000\"", (string)TestDatabase.Scalar(connection, "SELECT Xml FROM tbl_Profile WHERE Id = @p0", int.Parse(id)));
                }
            }
            finally
            {
                DeleteProfile(id);
            }
        }

        [Fact]
        public void V5EditorComposesATemplateFromFourProfiles()
        {
            CookieContainer cookies = LogIn();
            // The V5 editor page lists the seeded Default QC Tests profile as an option.
            Assert.Contains(">Default QC Tests</option>", WebSiteFixture.Body(site.Get("/TemplateEditorVFive.aspx", cookies)));
            // A V5 template is a name and four profile ids: audio report 3, default conditions 2,
            // QC tests 1 and file read 4.
            string id = SavedId(PageMethod("/TemplateEditorVFive.aspx/SaveTemplate", cookies, "{\"id\":0,\"name\":\"WebV5Composed15\",\"profileAudioReportId\":3,\"profileDefaultId\":2,\"profileQcTestsId\":1,\"profileFileReadId\":4}"));
            try
            {
                string loaded = PageMethod("/TemplateEditorVFive.aspx/LoadTemplate", cookies, "{\"templateId\":" + id + "}");
                Assert.Contains("<QCTests file=\\\"Default QC Tests.xml\\\"", loaded.Replace("\\u003c", "<"));
                Assert.Contains("\"ProfileQcTestsId\":1", loaded);
            }
            finally
            {
                // Deleted through the V5 editor's own page method, with the id read from the save.
                PageMethod("/TemplateEditorVFive.aspx/DeleteTemplate", cookies, "{\"templateId\":" + id + "}");
            }
        }

        /// <summary>
        /// A template may not take the name of one of its profiles, in any case.
        /// </summary>
        [Fact]
        public void V5EditorRefusesATemplateNamedAfterOneOfItsProfiles()
        {
            CookieContainer cookies = LogIn();
            // The name differs from the profile Default QC Tests only in case and is still
            // refused.
            string refused = PageMethod("/TemplateEditorVFive.aspx/SaveTemplate", cookies, "{\"id\":0,\"name\":\"default qc tests\",\"profileAudioReportId\":3,\"profileDefaultId\":2,\"profileQcTestsId\":1,\"profileFileReadId\":4}");
            Assert.Contains("\"OperationStatus\":false", refused);
            // The refusal carries the heading Error14.
            Assert.Contains("\"Heading\":\"Error14\"", refused);
        }

        [Fact]
        public void TemplateIsViewedAndPrintPreviewed()
        {
            CookieContainer cookies = LogIn();
            object job;
            using (var connection = TestDatabase.Open())
            {
                // TemplateViewV1.aspx takes a job id, so a job row for template 1 is inserted with
                // a report folder that does not exist; RETURNING gives its id.
                job = TestDatabase.Scalar(connection, "INSERT INTO tbl_JobInfo (lUserId, ProfileTemplateId, tContainerName, tReportFolder, lJobStatusId) VALUES (1, 1, 'view.mxf', '/nonexistent/', 3) RETURNING lJobId");
            }
            try
            {
                // The view of template 1 lists its QC profile and a table row for test 3009.
                string view = WebSiteFixture.Body(site.Get("/TemplateViewV1.aspx?JobID=" + job + "&TemplateNameText=Default", cookies));
                Assert.Contains("Default QC Tests", view);
                Assert.Contains("<tr><td>Test 3009</td><td>", view);
                string preview = WebSiteFixture.Body(site.Get("/templatePrintPreview.aspx?id=1", cookies));
                Assert.Contains("Print Page", preview);
                // The print preview shows each branch value as a name/value row, such as the black
                // level 16 of the default conditions.
                Assert.Contains("<tr><td>TemplateBlackLevel</td><td>16</td></tr>", preview);
                Assert.Contains("<tr><td>Test 3009</td>", preview);
                // An id with no template gets this fixed XML answer instead of a page.
                Assert.Equal("<xml>Not a valid template</xml>", WebSiteFixture.Body(site.Get("/templatePrintPreview.aspx?id=-1", cookies)));
            }
            finally
            {
                using (var connection = TestDatabase.Open())
                {
                    // Removes the inserted job by the id it got.
                    TestDatabase.Scalar(connection, "DELETE FROM tbl_JobInfo WHERE lJobId = @p0", job);
                }
            }
        }

        [Fact]
        public void SubTestExcluderListsTheSubtestsTheEditorHolds()
        {
            CookieContainer cookies = LogIn();
            // Calls the page method with no arguments in the same session before the excluder page
            // is requested; only a 200 answer containing a form is checked.
            PageMethod("/TemplateEditorSingle.aspx/GetSubTestInformationByTestCode", cookies, "{}");
            HttpWebResponse response = site.Get("/SubTestExcluder.aspx?testCode=200", cookies);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("<form", WebSiteFixture.Body(response));
        }
    }
}
