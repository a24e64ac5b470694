using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Jobs;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.Zip;
using Xunit;

namespace Aurora.Tests
{
    public class SharedTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "aurora-shared-" + Guid.NewGuid().ToString("N"));

        public SharedTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Whether an entry holding the text was logged: in any log, as a source writes to the log
        /// it was first registered with (MasterController.Business registers "Master Controller Business" with its own
        /// log, Server, when its code logs first).
        /// </summary>
        private static bool Logged(string text)
        {
            return EventLog.GetEventLogs().Any(log => log.Entries.Cast<EventLogEntry>().Any(e => e.Message.Contains(text)));
        }

        [Fact]
        public void CompleteReportTransformsTheReportWithItsXsl()
        {
            string xsl = Path.Combine(folder, "report.xsl");
            File.WriteAllText(xsl,
                "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'>" +
                "<xsl:output method='html'/>" +
                "<xsl:template match='/'><p><img src='common/ok.png'/>Job <xsl:value-of select='//JobInfo/@JobId'/>: " +
                "<xsl:value-of select='count(//Im)'/> images</p></xsl:template></xsl:stylesheet>");
            var report = new StringReader("<Report><JobInfo JobId='17'/><Im/><Im/></Report>");

            string html = CompleteReport.Transform(report, xsl);

            Assert.Equal("<p><img src=\"ok.png\">Job 17: 2 images</p>", html);
        }

        [Fact]
        public void CompleteReportWithoutJobInfoGivesNothingAndLogsTheError()
        {
            string html = CompleteReport.Transform(new StringReader("<Report><Broken17/></Report>"), Path.Combine(folder, "none.xsl"));

            Assert.Equal("", html);
            Assert.True(Logged("Object reference not set"));
        }

        [Fact]
        public void RenamedPathIsUniqueAndUncPathsStayAsTheyAre()
        {
            string clip = Path.Combine(folder, "clip.mxf");
            Assert.Equal(clip, UNCPath.GetRenamedPath(clip));

            File.WriteAllText(clip, "");
            string first = UNCPath.GetRenamedPath(clip);
            File.WriteAllText(first, "");
            string second = UNCPath.GetRenamedPath(clip);

            Assert.Equal(Path.Combine(folder, "clip_1.mxf"), first);
            Assert.NotEqual(first, second);
            Assert.False(File.Exists(second));
            Assert.EndsWith(".mxf", second);
            Assert.Equal(@"\\host\share\clip.mxf", UNCPath.GetUncFromLocal(@"\\host\share\clip.mxf"));
            Assert.Equal("", UNCPath.GetUncFromLocal(folder));
            Assert.True(Logged("Share look-up for " + folder + " skipped"));
        }

        [Fact]
        public void XmlFilesSurviveTheZipRoundTrip()
        {
            var files = new List<ZipFileInfo> { new ZipFileInfo("first", "<a x=\"1\">one</a>"), new ZipFileInfo("second", "<b />") };

            byte[] zip = ZipUnzip.GetZipFilesBytes(files, "Export");
            List<ZipFileInfo> back = ZipUnzip.GetUnzipFiles(zip, "Export.zip").OrderBy(f => f.Name).ToList();

            Assert.Equal(new[] { "first.xml", "second.xml" }, back.Select(f => f.Name));
            var doc = new XmlDocument();
            doc.LoadXml(back[0].Content);
            Assert.Equal("one", doc.SelectSingleNode("/a[@x='1']").InnerText);
            Assert.Throws<XmlException>(() => ZipUnzip.GetZipFilesBytes(new List<ZipFileInfo> { new ZipFileInfo("bad", "<a>") }, "Bad"));
        }

        [Fact]
        public void EditionOffAwsIsTheNormalOne()
        {
            ProductInfo product = ProductInfo.Instance;

            Assert.Equal(ProductType.AuroraNormal, product.CurrentProductType);
            Assert.True(product.IsProductTypeAuroraNormal());
            Assert.False(product.IsProductTypeAuroraFileQCPro());
            Assert.True(Logged("Product details set for regular license"));
        }

        [Fact]
        public void VerificationUnitUrlComesFromItsSettings()
        {
            var unit = new LicenseVerificationUnit();
            Assert.Equal("TCP://127.0.0.1:9002/AuroraVerifier", unit.GetURL());

            unit.HostIP = "localhost";
            unit.PortNumber = 9100;
            Assert.Equal("TCP://localhost:9100/AuroraVerifier", unit.GetURL());
            Assert.NotNull(unit.GetRemoteReference(typeof(MarshalByRefObject)));

            unit.Protocol = "none";
            Assert.Null(unit.GetRemoteReference(typeof(MarshalByRefObject)));
        }
        [Fact]
        public void PathRulesTellSourcesApartAndHideCredentials()
        {
            Assert.True("ftp://user:pw@host/media/clip.mxf".IsFtp());
            Assert.True("https://bucket.s3.amazonaws.com/clip.mxf?X-Amz-Signature=abc".IsPresignedUrl());
            Assert.False("https://bucket.s3.amazonaws.com/clip.mxf".IsPresignedUrl());
            Assert.False(@"\\host\share\clip.mxf".IsHttp());
            Assert.Equal("ftp://host/media/clip.mxf", "ftp://user:pw@host/media/clip.mxf".GetPathWithoutCredentials());
            Assert.Equal("ftp://host/media/clip.mxf", "ftp://host/media/clip.mxf".GetPathWithoutCredentials());
            // A password with reserved characters travels escaped in the path and reaches the request as it is stored.
            Assert.Equal("p@ss", ((System.Net.NetworkCredential)Ftp.CreateFtpRequest(new Uri("ftp://user:p%40ss@host/media/clip.mxf")).Credentials).Password);
        }

        [Fact]
        public void JobControlFileReadsBackWhatWasWritten()
        {
            string path = Path.Combine(folder, "clip.xjcf");
            new xJCF { Username = "admin", SourcePath = @"\\host\share", FileName = "clip.mxf", Template = "Default", CreateDate = new DateTime(2026, 12, 1) }.Write(path);

            xJCF job = xJCF.Read(path);

            Assert.Equal("admin", job.Username);
            Assert.Equal(@"\\host\share", job.SourcePath);
            Assert.Equal("clip.mxf", job.FileName);
            Assert.Equal("Default", job.Template);
            Assert.Equal(new DateTime(2026, 12, 1), job.CreateDate);
        }
    }
}
