using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using Xunit;
using ProfileTemplateLogic = IXMEBEX.Aurora.MasterController.Business.ProfileWorker.TemplateLogic;

namespace Aurora.Tests
{
    /// <summary>
    /// The site's log-in, navigation guard, dashboard and sign-out against the master, through
    /// nginx and fastcgi-mono-server4 as a browser reaches them (a form post for the log-in, a JSON
    /// post for a page method).
    /// </summary>
    public class WebPageTests : IClassFixture<MasterSiteFixture>, IDisposable
    {
        private readonly MasterSiteFixture fixture;
        private readonly WebSiteFixture site;
        private readonly List<long> jobs = new List<long>();
        private readonly List<string> templates = new List<string>();

        public WebPageTests(MasterSiteFixture fixture)
        {
            this.fixture = fixture;
            site = fixture.Site;
        }

        /// <summary>
        /// Removes the test's jobs, templates and their profiles (a later template upgrade meets
        /// the same database).
        /// </summary>
        public void Dispose()
        {
            string error = string.Empty;
            jobs.ForEach(id => JobLogic.Instance.DeleteJob(id, ref error));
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
        /// Fills in Login.aspx as a browser does (its hidden fields from a GET first) and presses
        /// its button; the answer to the post.
        /// </summary>
        private HttpWebResponse LogIn(CookieContainer cookies, string userName, string password)
        {
            string page = WebSiteFixture.Body(site.Get("/Login.aspx", cookies));
            var fields = new Dictionary<string, string>();
            foreach (Match hidden in Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[hidden.Groups[1].Value] = HttpUtility.HtmlDecode(hidden.Groups[2].Value);
            }
            fields[Regex.Match(page, "name=\"([^\"]*txtUserName)\"").Groups[1].Value] = userName;
            fields[Regex.Match(page, "name=\"([^\"]*txtPwd)\"").Groups[1].Value] = password;
            fields[Regex.Match(page, "name=\"([^\"]*btnLogin)\"").Groups[1].Value] = "Log in";
            string body = string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            return site.Post("/Login.aspx", cookies, "application/x-www-form-urlencoded", body);
        }

        /// <summary>
        /// A browser's cookies with the administrator logged in.
        /// </summary>
        private CookieContainer Administrator()
        {
            var cookies = new CookieContainer();
            using (HttpWebResponse response = LogIn(cookies, "admin", "admin"))
            {
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            }
            return cookies;
        }

        /// <summary>
        /// A queued job of a new template on a new media file, added through the master's
        /// JobService as the add-job page does; its id.
        /// </summary>
        private long AddJob(string media)
        {
            string template = "Web dashboard " + Guid.NewGuid().ToString("N").Substring(0, 8);
            int templateId = BusinessJobTests.SaveTemplate(template);
            templates.Add(template);
            var job = new JobContract
            {
                UserId = 1, ProfileTemplateId = templateId, ContainerPath = Path.GetDirectoryName(media), ContainerName = Path.GetFileName(media),
                JobStreams = new List<StreamContract>()
            };
            long id = 0;
            string error = string.Empty;
            Assert.True(fixture.Master.Client<IJobServiceContract>("JobService").SaveJob(job, ref id, ref error), error);
            jobs.Add(id);
            return id;
        }

        /// <summary>
        /// The log-in keeps the user in the browser's session: the dashboard, which sends a
        /// visitor without one to Login.aspx, answers.
        /// </summary>
        [Fact]
        public void LogInOpensTheDashboard()
        {
            using (HttpWebResponse response = site.Get("/Dashboard.aspx", Administrator()))
            {
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // The site says what it sends (the footer's copyright sign reads as UTF-8).
                Assert.Equal("text/html; charset=utf-8", response.ContentType);
            }
        }

        /// <summary>
        /// The page's own checks and the master's answer each end in the page's message.
        /// </summary>
        [Fact]
        public void LogInRefusalsShowThePagesMessage()
        {
            Assert.Contains("Invalid user name or password!", WebSiteFixture.Body(LogIn(new CookieContainer(), "admin", "wrong")));
            Assert.Contains("Please enter user name and password.", WebSiteFixture.Body(LogIn(new CookieContainer(), "", "")));
            Assert.Contains("Password can not blank.", WebSiteFixture.Body(LogIn(new CookieContainer(), "admin", "")));
            Assert.Contains("User Name cannot contain characters", WebSiteFixture.Body(LogIn(new CookieContainer(), "ad'min", "admin")));
        }

        /// <summary>
        /// Each user's pages show the tabs of that user's own role, on a postback too, whoever
        /// loaded a page in between.
        /// </summary>
        [Fact]
        public void NavigationShowsEachUserTheTabsOfTheirOwnRole()
        {
            string name = "web.general." + Guid.NewGuid().ToString("N").Substring(0, 6);
            string error = string.Empty;
            long userId;
            Assert.True(IXMEBEX.Aurora.MasterController.Business.UserWorker.UserLogic.Instance.SaveUpdateUser(0, name, "pw", "Web", "General", "general@aurora.test", true, "2", "1", true, ref error, out userId), error);
            try
            {
                var general = new CookieContainer();
                LogIn(general, name, "pw").Close();
                string page = WebSiteFixture.Body(site.Get("/Dashboard.aspx", general));
                Assert.DoesNotContain("href=\"Settings.aspx\"", page);
                CookieContainer admin = Administrator();
                Assert.Contains("href=\"Settings.aspx\"", WebSiteFixture.Body(site.Get("/Dashboard.aspx", admin)));
                string body = string.Join("&", Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"").Cast<Match>()
                    .Select(m => HttpUtility.UrlEncode(m.Groups[1].Value) + "=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(m.Groups[2].Value))));
                Assert.DoesNotContain("href=\"Settings.aspx\"", WebSiteFixture.Body(site.Post("/Dashboard.aspx", general, "application/x-www-form-urlencoded", body)));
            }
            finally
            {
                IXMEBEX.Aurora.MasterController.Business.UserWorker.UserLogic.Instance.DeleteUser(userId, ref error);
            }
        }

        [Fact]
        public void NavigationSendsAnAnonymousVisitorToLogin()
        {
            HttpWebResponse response = site.Get("/Dashboard.aspx", new CookieContainer());
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/Login.aspx", response.Headers["Location"]);
            response.Close();
        }

        [Fact]
        public void DashboardShowsAQueuedJob()
        {
            string media = BusinessJobTests.MediaFile("web_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".wav");
            long id = AddJob(media);
            string page = WebSiteFixture.Body(site.Get("/Dashboard.aspx", Administrator()));
            string queue = page.Substring(page.IndexOf("In Queue"));
            Assert.Contains(id + " " + Path.GetFileName(media), queue);
        }

        [Fact]
        public void DashboardPageMethodAnswersWithTheJobsStreams()
        {
            string media = BusinessJobTests.MediaFile("web_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".wav");
            long id = AddJob(media);
            HttpWebResponse response = site.Post("/Dashboard.aspx/GetContainerInfo", Administrator(), "application/json; charset=utf-8", "{\"filePathOrJobID\":\"" + id + "\"}");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // {"d":"<StreamInfo>..."}: the stream list of the job's wave file, JSON-escaped.
            string answer = Regex.Unescape(WebSiteFixture.Body(response));
            Assert.StartsWith("{\"d\":\"<StreamInfo><Streams><Stream Number=\"1\">", answer);
            Assert.Contains("<StreamType>Audio</StreamType>", answer);
        }

        [Fact]
        public void SignOutEndsTheSession()
        {
            CookieContainer cookies = Administrator();
            HttpWebResponse response = site.Get("/SignOut.aspx", cookies);
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Equal("/Login.aspx?m=0", response.Headers["Location"]);
            response.Close();
            response = site.Get("/Dashboard.aspx", cookies);
            Assert.Equal("/Login.aspx", response.Headers["Location"]);
            response.Close();
        }
    }
}
