// Stand-in for the verification engine (the "VU"): the analysis program a verification unit
// (SlaveController's Verifier) starts for each job cannot be had. This plain stand-in analyses nothing. It
// reads the parameters the Verifier wrote into the job folder, opens the media file (waiting first
// for a growing file to stop growing when the job asks for that), and writes what the slave code
// reads: the job's status entries (running, then completed, or aborted when the file cannot be
// opened), a Report.xml naming the file, its size and the template, with no findings, and the
// report's Common folder (its stylesheets and images, shipped beside this exe).
//
//     VerificationEngine.exe <job folder> <status file>
using System;
using System.IO;
using System.Threading;
using System.Xml;

namespace VerificationEngine
{
    static class Program
    {
        private const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

        static int Main(string[] args)
        {
            string jobFolder = args[0];
            string statusFile = args[1];
            XmlDocument parameters = new XmlDocument();
            parameters.Load(Path.Combine(jobFolder, "JobParameters.xml"));
            string jobId = Parameter(parameters, "JobID");
            string filePath = Parameter(parameters, "FilePath");
            string templateName = TemplateName(Parameter(parameters, "TemplateXML"));
            DateTime start = DateTime.Now;

            string common = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Common");
            Directory.CreateDirectory(Path.Combine(jobFolder, "Common"));
            foreach (string file in Directory.GetFiles(common))
            {
                File.Copy(file, Path.Combine(jobFolder, "Common", Path.GetFileName(file)), true);
            }
            WriteReport(jobFolder, jobId, "Currently In Process", filePath, null, templateName, start, null);
            WriteStatus(statusFile, "Status=CurrentlyInProcess", "StartTime=" + start.ToString(TimeFormat), "Completed=0",
                "Errors=0", "Warnings=0", "LastUpdate=" + start.ToString(TimeFormat));

            long size;
            try
            {
                if (Parameter(parameters, "GrowingFileEnabled") == "1")
                {
                    WaitWhileGrowing(filePath, Convert.ToInt32(Parameter(parameters, "GrowingFileStabilizationInterval")));
                }
                using (FileStream media = File.OpenRead(filePath))
                {
                    size = media.Length;
                }
            }
            catch (Exception)
            {
                // The message the master looks for to queue the job again.
                DateTime failed = DateTime.Now;
                WriteReport(jobFolder, jobId, "Aborted, Application", filePath, null, templateName, start, failed);
                WriteStatus(statusFile, "Status=AbortedApplication", "StartTime=" + start.ToString(TimeFormat), "Completed=0",
                    "Errors=0", "Warnings=0", "ErrorMessages=\"CMediaInfo::FirstPass() failed to open container\",",
                    "LastUpdate=" + failed.ToString(TimeFormat));
                return 1;
            }

            DateTime end = DateTime.Now;
            WriteReport(jobFolder, jobId, "Completed", filePath, size, templateName, start, end);
            WriteStatus(statusFile, "Status=CompleteNoErrorsOrWarnings", "StartTime=" + start.ToString(TimeFormat), "Completed=100",
                "TimeToComplete=" + (end - start).ToString(@"hh\:mm\:ss"), "Errors=0", "Warnings=0", "FileSize=" + size,
                "LastUpdate=" + end.ToString(TimeFormat));
            return 0;
        }

        private static string Parameter(XmlDocument parameters, string name)
        {
            XmlNode node = parameters.SelectSingleNode("/JobParameters/Parameter[@Name='" + name + "']");
            return node == null ? string.Empty : node.InnerText;
        }

        /// <summary>
        /// The name attribute of the job's template XML, empty when it has none.
        /// </summary>
        private static string TemplateName(string templateXml)
        {
            try
            {
                XmlDocument template = new XmlDocument();
                template.LoadXml(templateXml);
                XmlAttribute name = template.DocumentElement.Attributes["name"];
                return name == null ? string.Empty : name.Value;
            }
            catch (XmlException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns once the file's size has not changed for the given number of seconds.
        /// </summary>
        private static void WaitWhileGrowing(string filePath, int seconds)
        {
            long size = new FileInfo(filePath).Length;
            DateTime stableSince = DateTime.Now;
            while ((DateTime.Now - stableSince).TotalSeconds < seconds)
            {
                Thread.Sleep(1000);
                long now = new FileInfo(filePath).Length;
                if (now != size)
                {
                    size = now;
                    stableSince = DateTime.Now;
                }
            }
        }

        private static void WriteReport(string jobFolder, string jobId, string status, string filePath, long? size,
            string templateName, DateTime start, DateTime? end)
        {
            XmlDocument report = new XmlDocument();
            XmlElement root = report.CreateElement("AuroraReport");
            // The folder the report's links start from; the master rewrites it for the web site.
            root.SetAttribute("Path", jobFolder);
            report.AppendChild(root);
            XmlElement jobInfo = report.CreateElement("JobInfo");
            jobInfo.SetAttribute("JobId", jobId);
            jobInfo.SetAttribute("Status", status);
            jobInfo.SetAttribute("Filepath", filePath);
            jobInfo.SetAttribute("FileSize", size.HasValue ? size.Value.ToString() : string.Empty);
            jobInfo.SetAttribute("TemplateName", templateName);
            jobInfo.SetAttribute("Start", start.ToString(TimeFormat));
            jobInfo.SetAttribute("End", end.HasValue ? end.Value.ToString(TimeFormat) : string.Empty);
            root.AppendChild(jobInfo);
            XmlElement summary = report.CreateElement("SummaryReport");
            foreach (string level in new string[] { "Errors", "Warnings", "Infos" })
            {
                XmlElement count = report.CreateElement(level);
                count.SetAttribute("UniqueCount", "0");
                summary.AppendChild(count);
            }
            root.AppendChild(summary);
            string reportFile = Path.Combine(jobFolder, "Report.xml");
            report.Save(reportFile + ".tmp");
            Replace(reportFile);
        }

        /// <summary>
        /// Replaces the job's status entries, one a line, the way the slave's FileBasedAccess keeps
        /// them.
        /// </summary>
        private static void WriteStatus(string statusFile, params string[] entries)
        {
            File.WriteAllLines(statusFile + ".tmp", entries);
            Replace(statusFile);
        }

        /// <summary>
        /// Puts the file written beside it as "&lt;file&gt;.tmp" in its place, so a reader sees the
        /// old or the new file, never a part.
        /// </summary>
        private static void Replace(string file)
        {
            if (File.Exists(file))
            {
                File.Replace(file + ".tmp", file, null);
            }
            else
            {
                File.Move(file + ".tmp", file);
            }
        }
    }
}
