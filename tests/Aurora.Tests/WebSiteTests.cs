using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// The web site started the way the README starts it (WebUI/start.sh: nginx and
    /// fastcgi-mono-server4 on 127.0.0.1), on a free port, from a copy of WebUI/ so that a test
    /// may change its web.config as the master does. Its event log is a folder of its own.
    /// </summary>
    public sealed class WebSiteFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "aurora-web-" + Guid.NewGuid().ToString("N"));
        public readonly string EventLogFolder;
        public readonly int Port;

        public WebSiteFixture() : this(null)
        {
        }

        /// <summary>
        /// The site whose web.config client endpoints (and reports folder) are those of the given
        /// master, as the master's setup writes them; without a master, the web.config as it is.
        /// </summary>
        internal WebSiteFixture(MasterFixture master)
        {
            string root = Path.GetDirectoryName(typeof(WebSiteFixture).Assembly.Location);
            while (!File.Exists(Path.Combine(root, "Aurora.sln")))
            {
                root = Path.GetDirectoryName(root);
            }
            string site = Path.Combine(root, "WebUI");
            foreach (string file in Directory.GetFiles(site, "*", SearchOption.AllDirectories))
            {
                string relative = file.Substring(site.Length + 1);
                if (relative.StartsWith(".run") || relative.StartsWith("obj"))
                {
                    continue;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Folder, relative)));
                File.Copy(file, Path.Combine(Folder, relative));
            }

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            EventLogFolder = Folder + "-eventlog";
            if (master != null)
            {
                string config = Path.Combine(Folder, "web.config");
                var doc = new XmlDocument();
                doc.Load(config);
                foreach (XmlElement endpoint in doc.SelectNodes("/configuration/system.serviceModel/client/endpoint"))
                {
                    endpoint.SetAttribute("address", master.Addresses[endpoint.GetAttribute("name")]);
                }
                doc.SelectSingleNode("/configuration/appSettings/add[@key='ReportFolderPath']/@value").Value = Path.Combine(master.Folder, "Reports");
                doc.Save(config);
            }

            Assert.Equal(0, Run(string.Empty));
        }

        /// <summary>
        /// Runs the site's start script (or its stop) for this port; returns its exit code.
        /// </summary>
        private int Run(string argument)
        {
            var start = new ProcessStartInfo("bash", "\"" + Path.Combine(Folder, "start.sh") + "\" " + argument) { UseShellExecute = false };
            start.EnvironmentVariables["AURORA_WEB_PORT"] = Port.ToString();
            start.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + EventLogFolder;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Sends a GET as a browser does, without following a redirect; with cookies, the
        /// browser's cookies (the session and the forms ticket) go with it and come back in them.
        /// </summary>
        public HttpWebResponse Get(string path, CookieContainer cookies = null)
        {
            return Send("GET", path, cookies, null, null);
        }

        /// <summary>
        /// Sends a POST of the body in the given content type (a form, or JSON for a page method)
        /// as a browser does, without following a redirect.
        /// </summary>
        public HttpWebResponse Post(string path, CookieContainer cookies, string contentType, string body)
        {
            return Send("POST", path, cookies, contentType, body);
        }

        private HttpWebResponse Send(string method, string path, CookieContainer cookies, string contentType, string body)
        {
            var request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + Port + path);
            request.AllowAutoRedirect = false;
            request.Method = method;
            request.CookieContainer = cookies;
            try
            {
                if (body != null)
                {
                    request.ContentType = contentType;
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return (HttpWebResponse)ex.Response;
            }
        }

        public static string Body(HttpWebResponse response)
        {
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Sets the SSL appSettings of the site's web.config in one save, as the master does; the
        /// site starts again with them.
        /// </summary>
        public void SetSsl(string enabled, string port)
        {
            string config = Path.Combine(Folder, "web.config");
            var doc = new XmlDocument();
            doc.Load(config);
            doc.SelectSingleNode("/configuration/appSettings/add[@key='SSLEnabled']/@value").Value = enabled;
            doc.SelectSingleNode("/configuration/appSettings/add[@key='SSLPort']/@value").Value = port;
            doc.Save(config);
        }

        public void Dispose()
        {
            Run("stop");
            Directory.Delete(Folder, true);
            if (Directory.Exists(EventLogFolder))
            {
                Directory.Delete(EventLogFolder, true);
            }
        }
    }

    /// <summary>
    /// The master (MasterFixture, started as the README starts it) and the web site whose
    /// web.config client endpoints point at the master's 13 services, both started for the tests
    /// of pages that reach the master.
    /// </summary>
    public sealed class MasterSiteFixture : IDisposable
    {
        public readonly MasterFixture Master;
        public readonly WebSiteFixture Site;

        public MasterSiteFixture()
        {
            Master = new MasterFixture();
            try
            {
                Site = new WebSiteFixture(Master);
            }
            catch
            {
                Master.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            Site.Dispose();
            Master.Dispose();
        }
    }

    /// <summary>
    /// Pages of the site that answer without the master, through nginx, fastcgi-mono-server4 and
    /// ASP.NET as a browser reaches them, and WebUI's Global logging a failed request.
    /// </summary>
    public class WebSiteTests : IClassFixture<WebSiteFixture>
    {
        private readonly WebSiteFixture site;

        public WebSiteTests(WebSiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void ErrorPageShowsItsMessage()
        {
            HttpWebResponse response = site.Get("/Error.aspx");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("An error has occurred.", WebSiteFixture.Body(response));
        }

        [Fact]
        public void DefaultPageLeadsToLogin()
        {
            HttpWebResponse response = site.Get("/");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("href=\"Login.aspx\"", WebSiteFixture.Body(response));
        }

        [Fact]
        public void FailedRequestIsLoggedAndSentToErrorPage()
        {
            HttpWebResponse response = site.Get("/NoSuchPage.aspx");
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.EndsWith("/Error.aspx?aspxerrorpath=/NoSuchPage.aspx", response.Headers["Location"]);
            response.Close();

            // Mono keeps each entry of the log "Aurora" as a text file of that log's folder.
            Assert.Contains(Directory.GetFiles(Path.Combine(site.EventLogFolder, "Aurora"), "*.log").Select(File.ReadAllText), entry => entry.Contains("Source: Web.UI\n")
                && entry.Contains("Messge from Application: System.Web.HttpException") && entry.Contains("/NoSuchPage.aspx"));
        }
    }

    /// <summary>
    /// The SSL rules of WebUI's Global, on a site of their own: each change of web.config starts
    /// the site again.
    /// </summary>
    public class WebSiteSslTests : IClassFixture<WebSiteFixture>
    {
        private readonly WebSiteFixture site;

        public WebSiteSslTests(WebSiteFixture site)
        {
            this.site = site;
        }

        /// <summary>
        /// SSLEnabled "true" in any case sends each request to https on SSLPort (443 when SSLPort
        /// is not a number); any other value ("1") leaves http as it is.
        /// </summary>
        [Fact]
        public void SslSettingsSendRequestsToHttps()
        {
            site.SetSsl("true", "44301");
            Assert.Equal("https://127.0.0.1:44301/Error.aspx", AwaitAnswer(location => location != null));

            site.SetSsl("TRUE", "abc");
            Assert.Equal("https://127.0.0.1:443/Error.aspx", AwaitAnswer(location => location != null && location.Contains(":443/")));

            site.SetSsl("1", "44301");
            Assert.Null(AwaitAnswer(location => location == null));
        }

        /// <summary>
        /// Asks for Error.aspx until the site, started again with its new web.config, answers as
        /// expected (up to 150 s: Mono compiles the site again, about 13 s here, longer on a busy
        /// machine, and a request that comes while it starts again may wait out nginx's 60 s and
        /// end in a 504): with a redirect, whose target it returns, or with the page (null). Answers
        /// of a site still starting again (the old site's, or nginx's 502 or 504 during the switch)
        /// are passed over.
        /// </summary>
        private string AwaitAnswer(Func<string, bool> expected)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (true)
            {
                HttpWebResponse response = site.Get("/Error.aspx");
                string location = response.StatusCode == HttpStatusCode.Found ? response.Headers["Location"] : null;
                bool answered = WebSiteFixture.Body(response).Contains("An error has occurred.") || location != null;
                if ((answered && expected(location)) || waited.ElapsedMilliseconds > 150000)
                {
                    return location;
                }
                Thread.Sleep(200);
            }
        }
    }
}
