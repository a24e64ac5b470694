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
            var cookies = new CookieContainer();
            string page = WebSiteFixture.Body(site.Get("/Login.aspx", cookies));
            var fields = new Dictionary<string, string>();
            foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[hidden.Groups[1].Value] = HttpUtility.HtmlDecode(hidden.Groups[2].Value);
            }
            fields[Regex.Match(page, "name=\"([^\"]*txtUserName)\"").Groups[1].Value] = "admin";
            fields[Regex.Match(page, "name=\"([^\"]*txtPwd)\"").Groups[1].Value] = "admin";
            fields[Regex.Match(page, "name=\"([^\"]*btnLogin)\"").Groups[1].Value] = "Log in";
            string body = string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            Assert.Equal(HttpStatusCode.Found, site.Post("/Login.aspx", cookies, "application/x-www-form-urlencoded", body).StatusCode);
            return cookies;
        }

        /// <summary>
        /// Posts a page method's arguments as JSON, as ASP.NET AJAX's PageMethods do; the answer's
        /// "d" holds what the method returns.
        /// </summary>
        private string PageMethod(string path, CookieContainer cookies, string json)
        {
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
            return "\"fileRead\":{\"id\":4,\"name\":\"Default File Read\",\"templatePostRoll\":\"0:0:0:0\",\"templatePreRoll\":\"0:0:0:0\",\"templateSpotCheck\":\"0:0:0:0\",\"templateSpotCheckMode\":\"NoSpotCheck\",\"somEom\":[],\"Visibility\":true},"
                + "\"defaultCond\":{\"Id\":2,\"Name\":\"Default Conditions\",\"TemplateThresholdType\":2,\"TemplateErrorUntilOccurences\":-1,\"TemplateBlackLevel\":16,\"TemplateWhiteLevel\":235,\"TemplateFrameInfoEnabled\":true,\"TemplateTitleCardLocationValue\":\"\",\"TemplateTestsPassedMoveLocation\":\"\",\"TemplateTestsFailedMoveLocation\":\"\",\"EmailOptions\":[],\"Visibility\":true},"
                + "\"audioLayout\":{\"id\":0,\"name\":\"Default Audio Layout\",\"correctedAudioFilesLocationValue\":\"\",\"Visibility\":true}";
        }

        [Fact]
        public void SingleEditorOpensValidatesSavesAndReadsBackATemplate()
        {
            CookieContainer cookies = LogIn();
            WebSiteFixture.Body(site.Get("/TemplateEditorSingle.aspx", cookies));
            Assert.Contains("\"templateName\":\"Default\"", PageMethod("/TemplateEditorSingle.aspx/LoadTemplate", cookies, "{\"templateID\":1}"));
            Assert.Contains("true", PageMethod("/TemplateEditorSingle.aspx/AvgLoudnessChanged", cookies, "{\"avgLoudnessMode\":\"2\"}"));
            string template = "{\"templateId\":0,\"templateName\":\"WebEditor15\"," + Branches() + "}";
            Assert.Contains("Validation success", PageMethod("/TemplateEditorSingle.aspx/ValidateTemplate", cookies, template));
            string saved = PageMethod("/TemplateEditorSingle.aspx/SaveTemplate", cookies, template);
            string id = Regex.Match(saved, "\"ReturnVariables\":\\[\"WebEditor15\",\"(\\d+)\"").Groups[1].Value;
            Assert.True(id.Length > 0, saved);
            try
            {
                Assert.Contains(">WebEditor15</option>", WebSiteFixture.Body(site.Get("/TemplateEditorSingle.aspx", cookies)));
                string loaded = PageMethod("/TemplateEditorSingle.aspx/LoadTemplate", cookies, "{\"templateID\":" + id + "}");
                Assert.Contains("\"templateName\":\"WebEditor15\"", loaded);
                Assert.Contains("\"audioLayoutAvgAudioLoudnessMode\":\"2\"", loaded);
            }
            finally
            {
                PageMethod("/TemplateEditorSingle.aspx/DeleteTemplate", cookies, "{\"templateID\":" + id + "}");
            }
        }
    }
}
