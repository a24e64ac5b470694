using System;
using System.Diagnostics;
using System.IO;
using PDFGenerator;
using Xunit;

namespace Aurora.Tests
{
    /// <summary>
    /// PDFGenerator's job report and PSE certificate, printed by the HiQPdf replacement through chromium and
    /// read back with poppler's tools.
    /// </summary>
    public class PdfReportTests : IDisposable
    {
        private readonly string job = Path.Combine(Path.GetTempPath(), "aurora-pdf-" + Guid.NewGuid().ToString("N"));

        public PdfReportTests()
        {
            // The job folder as the engine leaves it: Report.xml, the Common folder shipped with
            // the master, and the thumbnails.
            Directory.CreateDirectory(Path.Combine(job, "Common"));
            foreach (string file in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(PdfReportTests).Assembly.Location), "Common")))
            {
                File.Copy(file, Path.Combine(job, "Common", Path.GetFileName(file)));
            }
            Directory.CreateDirectory(Path.Combine(job, "images"));
            File.Copy(Path.Combine(job, "Common", "Aurora.png"), Path.Combine(job, "images", "video_s1_f250.png"));
        }

        public void Dispose()
        {
            Directory.Delete(job, true);
        }

        private void WriteReport(string certificate, string ranges)
        {
            File.WriteAllText(Path.Combine(job, "Report.xml"),
                "<AuroraReport><JobInfo JobId='1001' ProductVersion='7.1' Start='2024-03-01 10:00:00' End='2024-03-01 10:05:00'" +
                " Status='Completed With Errors' Filepath='/media/clipA.mxf'/>" +
                "<SummaryReport><Container Name='clipA.mxf'/>" + certificate +
                "<Errors UniqueCount='1' InstanceCount='3'><Error Id='E17' Name='Freeze' Count='3'/></Errors>" +
                "<Warnings UniqueCount='0' InstanceCount='0'/><Infos UniqueCount='0' InstanceCount='0'/></SummaryReport>" +
                "<Streams><StreamInfo StreamCode='1' StreamType='Video' Co='HD' InterlacedMode='Progressive' FWidth='1920' FHeight='1080'" +
                " FrameRate='25.000' RunTime='00:01:00:00'><ComplianceCheck><Im Rn='4003.001' T='Error'><Ranges>" + ranges +
                "</Ranges></Im></ComplianceCheck></StreamInfo></Streams></AuroraReport>");
        }

        private static string Run(string tool, string arguments)
        {
            ProcessStartInfo start = new ProcessStartInfo(tool, arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private string Text(string pdf)
        {
            return Run("pdftotext", "\"" + Path.Combine(job, pdf) + "\" -");
        }

        private int Pages(string pdf)
        {
            foreach (string line in Run("pdfinfo", "\"" + Path.Combine(job, pdf) + "\"").Split('\n'))
            {
                if (line.StartsWith("Pages:"))
                {
                    return int.Parse(line.Substring(6).Trim());
                }
            }
            return 0;
        }

        private const string Range = "<Range Message='Luminance flash'><StartsAt TCR='00:00:10:00' Fr='250'/><EndsAt TCR='00:00:11:00'/></Range>";

        [Fact]
        public void ReportXmlBecomesAPdfReport()
        {
            WriteReport("", "");

            Assert.Equal(PDFStatus.OK, PDFGenerator.PDFGenerator.GeneratePdfReport(job + "/", "Job-1001.pdf"));

            Assert.Equal(1, Pages("Job-1001.pdf"));
            string text = Text("Job-1001.pdf");
            Assert.Contains("Job", text);
            Assert.Contains("Freeze", text);
            Assert.Contains("/media/clipA.mxf", text);
            Assert.False(File.Exists(Path.Combine(job, "htmlDump.htm")));
        }

        [Fact]
        public void ReportXmlBecomesAPseCertificateWithHeaderAndFooter()
        {
            WriteReport("<HardingFPACertificate certificateMessage='PASS' Manufacturer='Whitedot Scientific Ltd.' analyzerVersion='2.6.1.26 (x64)' libraryVersion='3.1'/>",
                string.Concat(System.Linq.Enumerable.Repeat(Range, 12)));

            Assert.Equal(PDFStatus.OK, PsePdfGenerator.Instance.GeneratePsePdfReport(job, "unit-7", false, "PSE-1001.pdf"));

            int pages = Pages("PSE-1001.pdf");
            Assert.True(pages > 1);
            string text = Text("PSE-1001.pdf");
            Assert.Contains("PSE TEST CERTIFICATE", text);
            Assert.Contains("PASSED", text);
            Assert.Contains("FPA v2.6.1.26", text);
            Assert.Contains("12 incidents", text);
            Assert.Contains("1 of " + pages, text);
            Assert.Contains(pages + " of " + pages, text);
            // The header's two logos and the footer's two are drawn on every page.
            string[] images = Run("pdfimages", "-list \"" + Path.Combine(job, "PSE-1001.pdf") + "\"").Split('\n');
            Assert.True(Array.FindAll(images, l => l.TrimStart().StartsWith(pages + " ")).Length >= 4);
        }

        [Fact]
        public void AbortedJobCertificateSaysProcessingAborted()
        {
            WriteReport("<HardingFPACertificate certificateMessage='PASS'/>", "");
            File.WriteAllText(Path.Combine(job, "Report.xml"), File.ReadAllText(Path.Combine(job, "Report.xml")).Replace("Completed With Errors", "Aborted, User"));

            Assert.Equal(PDFStatus.OK, PsePdfGenerator.Instance.GeneratePsePdfReport(job, "unit-7", false, "PSE-1001.pdf"));

            Assert.Contains("PROCESSING ABORTED", Text("PSE-1001.pdf"));
        }

        [Fact]
        public void MissingSourcePathIsASourcePathError()
        {
            Assert.Equal(PDFStatus.SOURCE_PATH_ERROR, PDFGenerator.PDFGenerator.GeneratePdfReport(null, "Job-1001.pdf"));
            Assert.Equal(PDFStatus.SOURCE_PATH_ERROR, PsePdfGenerator.Instance.GeneratePsePdfReport(null, "unit-7", false, "PSE-1001.pdf"));
        }

        [Fact]
        public void BadXslIsAnHtmlError()
        {
            WriteReport("", "");
            File.WriteAllText(Path.Combine(job, "Common", "AuroraReport.xsl"), "<xsl:stylesheet");

            Assert.Equal(PDFStatus.HTML_XML_XSLT_ERROR, PDFGenerator.PDFGenerator.GeneratePdfReport(job, "Job-1001.pdf"));
            Assert.False(File.Exists(Path.Combine(job, "Job-1001.pdf")));
        }
    }
}
