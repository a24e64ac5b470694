/*
 * Tracks result-comparison jobs, each pairing a reference job with a downstream job, by handing
 * them to a CompareScheduler and keeping their progress in an in-memory list. One instance is
 * created at type initialization. It subscribes to the scheduler's update and complete events and
 * starts a background loop that purges old failed jobs and supplies the finished job reports the
 * scheduler is waiting for. On completion, the downstream job's report folder is copied to a
 * folder named after the comparison, the comparison XML is written into it, and the final status
 * is stored through the data provider. Read methods merge stored rows with the live in-memory
 * state, and the report getters serve the saved XML, an XSL-transformed HTML or a generated PDF.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Configuration;
using System.Diagnostics;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.ResultComparison;
using ResultAnalytics.ResultComparison;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Data.ResultComparisonProvired;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using System.IO;
using IXMEBEX.Aurora.Shared.Reports;
using System.Xml;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using PDFGenerator;

namespace IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker
{
    public class ResultComparisonWorker
    {
        /// <summary>
        /// Live jobs are matched by their ToString() text, which GetStatus splits on '-' into three
        /// integers for the store lookup. A job stays here from Add or restart until its completion
        /// is stored; if storing fails, it stays until the two-day purge of failed jobs.
        /// </summary>
        private ConcurentCollection.ConcurentList<ResultComparisonJob> jobs = new ConcurentCollection.ConcurentList<ResultComparisonJob>();
        private CompareScheduler executor = new CompareScheduler();
        private ComparisonJobProvider dataProvider = new ComparisonJobProvider();

        /// <summary>
        /// Guards only modified and lastCheck; the job list relies on its own concurrent
        /// collection.
        /// </summary>
        private object syncObj = new object();
        /// <summary>
        /// lastCheck holds the modified stamp seen by the previous RecentlyModified call. Both
        /// stamps start at construction time, so the first poll returns false unless an event has
        /// fired since then.
        /// </summary>
        private DateTime lastCheck = DateTime.Now;
        private DateTime modified = DateTime.Now;

        /// <summary>
        /// Built eagerly when the type initializes, so event wiring and the background loop start
        /// on first use of the class.
        /// </summary>
        private static ResultComparisonWorker inst = new ResultComparisonWorker();
        public static ResultComparisonWorker Instance
        {
            get
            {
                if (inst == null)
                {
                    inst = new ResultComparisonWorker();
                }
                return inst;
            }
        }

        /// <summary>
        /// Field initializers have run before this body, so the scheduler and provider exist when
        /// their events are attached here.
        /// </summary>
        private ResultComparisonWorker()
        {
            if (jobs == null || executor == null || dataProvider == null)
            {
                throw new TypeInitializationException("IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker", new Exception("Members allocation error"));
            }

            // Handlers are attached before the loop starts, so no scheduler callback raised after
            // that point is missed.
            executor.UpdateHandler += new CompareScheduler.OnUpdate(OnUpdate);
            executor.CompleteHandler += new CompareScheduler.OnComplete(OnComplete);
            ThreadPool.QueueUserWorkItem(new WaitCallback(JobListProcessor));
        }

        /// <summary>
        /// Called after every scheduler event, even when no in-memory job matched the id.
        /// </summary>
        private void setModified()
        {
            lock (syncObj)
            {
                modified = DateTime.Now;
            }
        }

        /// <summary>
        /// Compares and advances lastCheck under one lock, so each change is reported once across
        /// all callers. For example, with modified at 10:00:05 and lastCheck at 10:00:00, the call
        /// returns true and sets lastCheck to 10:00:05; the next call returns false until another
        /// event arrives.
        /// </summary>
        public bool RecentlyModified()
        {
            bool res = false;
            
            lock (syncObj)
            {
                res = (modified > lastCheck);
                lastCheck = modified;
            }

            return res;
        }

        /// <summary>
        /// Returns an empty string when comparison is disabled or the store gives a non-positive
        /// use count; otherwise it returns the id produced by the scheduler. The job is listed
        /// before the scheduler gets it, so early update events can find it.
        /// </summary>
        public string Add(int referenceJobId, int downstreamJobId)
        {
            if (!CommonLogic.Instance.GetResultComparisonEnabled())
            {
                return "";
            }

            // The positive count becomes the job's third id component and is passed to the
            // scheduler with both job ids.
            int usedCnt = dataProvider.CreateJob(referenceJobId, downstreamJobId);
            if (usedCnt <= 0)
            {
                return String.Empty;
            }

            ResultComparisonJob job = new ResultComparisonJob();
            job.refId = referenceJobId; job.dwnsId = downstreamJobId; job.usedCnt = usedCnt;
            job.status = ComparisonJobStatus.WAITING;

            jobs.Add(job);

            return executor.Add(job.refId, job.dwnsId, job.usedCnt);
        }

        /// <summary>
        /// Looks in memory first, then in the store by parsing the id as three '-'-separated
        /// integers; for example, "12-34-1" calls GetJob(12, 34, 1). A missing job, an id with too
        /// few parts, a parse error or a store exception all yield a blank job, never null.
        /// </summary>
        public ResultComparisonJob GetStatus(string comparisonId)
        {
            ResultComparisonJob rj = null;
            try
            {
                rj = jobs.Find(delegate(ResultComparisonJob rcj) { return rcj.ToString() == comparisonId; });

                if (rj != null)
                {
                    return rj;
                }

                string[] ids = comparisonId.Split('-');
                rj = dataProvider.GetJob(Int32.Parse(ids[0]), Int32.Parse(ids[1]), Int32.Parse(ids[2]));
                if (rj != null)
                {
                    return rj;
                }

                return new ResultComparisonJob();
            }
            catch
            {
                return new ResultComparisonJob();
            }
        }

        /// <summary>
        /// This runs on a thread-pool thread started by the constructor until the process shuts
        /// down (under Mono the runtime waits at exit for its pool threads, and the swallowing
        /// catches below would keep this loop from ever ending). Each pass purges old failed jobs,
        /// feeds finished QC reports to the scheduler, then sleeps 7 seconds. Exceptions in each
        /// stage are swallowed so the loop keeps running.
        /// </summary>
        private void JobListProcessor(object state)
        {
            while (!Environment.HasShutdownStarted)
            {
                try
                {
                    // Victims are collected first and removed afterwards, so the list is not
                    // changed while ForEach walks it.
                    List<ResultComparisonJob> toDel = new List<ResultComparisonJob>();
                    jobs.ForEach(delegate(ResultComparisonJob rcj)
                        {
                            if (rcj.status == ComparisonJobStatus.ERROR && rcj.completeDate.HasValue)
                            {
                                // Only ERROR jobs with a completion time more than two days old
                                // are purged; an ERROR job without a completion time is kept.
                                if ((DateTime.Now - rcj.completeDate.Value).TotalDays > 2.0)
                                {
                                    toDel.Add(rcj);
                                }
                            }
                        });

                    foreach (ResultComparisonJob job in toDel)
                    {
                        jobs.Remove(job);
                    }
                }
                catch
                {
                }

                List<int> completedJobs;
                try
                {
                    // Each returned job id is looked up in JobLogic, and the action depends on
                    // that job's current status.
                    completedJobs = executor.GetNeeds();

                    foreach (int jobId in completedJobs)
                    {
                        DataContracts.JobContract jc = JobLogic.Instance.GetJobInfo(jobId);

                        JobStatus js;
                        try
                        {
                            // A null job contract or a status string that Enum.Parse rejects
                            // throws here and skips that job for this pass.
                            js = (JobStatus)Enum.Parse(typeof(JobStatus), jc.JobStatusId.ToString());
                        }
                        catch
                        {
                            continue;
                        }

                        switch (js)
                        {
                            case JobStatus.AbortedUser:
                            case JobStatus.AbortedApplication:
                            case JobStatus.AbortedTemplate:
                                // An aborted source job cancels whatever comparison is waiting on
                                // it.
                                executor.Cancel(jobId);
                                break;
                            case JobStatus.CompleteNoErrorsOrWarnings:
                            case JobStatus.CompleteWithErrors:
                            case JobStatus.CompleteWithWarnings:
                                string errors = "";
                                // The errors output is not inspected; whatever XML comes back,
                                // even empty, is handed to the scheduler.
                                string xml = ReportWorker.ReportLogic.Instance.GetXMLReport(jobId.ToString(), ref errors);

                                executor.SetNeeds(jobId, xml);
                                break;
                            // Queued or running jobs are left alone and retried on the next pass,
                            // seven seconds later.
                            case JobStatus.NextInQueue:
                            case JobStatus.CurrentlyInProcess:
                            case JobStatus.None:
                            default:
                                break;
                        }

                    }
                }
                catch
                {
                }

                try
                {
                    Thread.Sleep(7 * 1000);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Find is used for its side effect: the predicate updates the first matching job to
        /// RUNNING with the new percentage, then stops the search.
        /// </summary>
        private void OnUpdate(string compareId, int percentage)
        {
            try
            {
                jobs.Find(delegate (ResultComparisonJob rcj) 
                {
                    if (rcj.ToString() == compareId)
                    {
                        rcj.status = ComparisonJobStatus.RUNNING;
                        rcj.percentageComplete = percentage;
                        return true;
                    }

                    return false;
                });
            }
            catch
            {
            }

            setModified();
        }

        /// <summary>
        /// The predicate stamps the final status, 100% and the completion time on the matching job.
        /// If no job matches, complJob is null and the next use throws into the outer catch, so
        /// nothing is stored, though setModified still runs.
        /// </summary>
        private void OnComplete(string compareId, ComparisonJobStatus status, string xmlResult)
        {
            try
            {
                ResultComparisonJob complJob = jobs.Find(delegate (ResultComparisonJob rcj)
                {
                    if (rcj.ToString() == compareId)
                    {
                        rcj.status = status;
                        rcj.percentageComplete = 100;
                        rcj.completeDate = DateTime.Now;

                        return true;
                    }

                    return false;
                });

                if (status == ComparisonJobStatus.COMPLETED)
                {
                    // The comparison folder starts as a copy of the downstream job's report
                    // folder; only its Report.xml is then replaced with the comparison result.
                    string refPath = Path.Combine(ConfigurationManager.AppSettings["ReportPath"], complJob.dwnsId.ToString());
                    string compPath = Path.Combine(ConfigurationManager.AppSettings["ReportPath"], complJob.ToString());
                    try
                    {
                        AuroraPath.CopyFolder(refPath, compPath);

                        // FileMode.Create truncates the Report.xml that was copied from the
                        // downstream folder before the new XML is saved.
                        using (FileStream fs = System.IO.File.Open(Path.Combine(compPath, "Report.xml"), FileMode.Create, FileAccess.Write))
                        {
                            XmlDocument xmlComDoc = new XmlDocument();
                            xmlComDoc.LoadXml(xmlResult);
                            xmlComDoc.Save(fs);
                        }
                    }
                    catch (Exception e)
                    {
                        EventLogger.WriteToEventLog("Cannot save Compare Report JobID " + complJob.ToString() + " ex " + e.Message + " inner " + (e.InnerException != null ? e.InnerException.Message : ""),
                                                    "IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker", EventLogEntryType.Error, Resource.EventViewerFolder);
                        // A failed copy or save turns a COMPLETED result into ERROR before it
                        // reaches the store.
                        status = ComparisonJobStatus.ERROR;
                    }
                }
                // If the store rejects the completion, the job stays in memory as ERROR with its
                // completion time, so the background loop purges it after two days. If the store
                // accepts it, the job leaves memory because the store now holds it.
                if (!dataProvider.CompleteJob(complJob, status))
                {
                    EventLogger.WriteToEventLog("Cannot complete JobID " + complJob.ToString(), "IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker",
                                                EventLogEntryType.Error, Resource.EventViewerFolder);
                    jobs.Find(delegate (ResultComparisonJob rcj)
                    {
                        // Matches by reference, so only the object found above is marked.
                        if (rcj == complJob)
                        {
                            rcj.status = ComparisonJobStatus.ERROR;
                            return true;
                        }

                        return false;
                    });
                }
                else
                {
                    jobs.Remove(complJob);
                }
            }
            catch
            {
            }

            setModified();
        }

        /// <summary>
        /// Reloads jobs the store lists as uncompleted and re-queues them. Each is reset to
        /// WAITING, and its completion time is cleared so the purge cannot remove it.
        /// </summary>
        public void RestartUnCompletedJobs()
        {
            if (!CommonLogic.Instance.GetResultComparisonEnabled())
            {
                return;
            }

            List<ResultComparisonJob> restartList = dataProvider.GetUnCompletedJobs();

            foreach (ResultComparisonJob rcj in restartList)
            {
                rcj.status = ComparisonJobStatus.WAITING;
                rcj.completeDate = null;
                jobs.Add(rcj);
                executor.Add(rcj.refId, rcj.dwnsId, rcj.usedCnt);
            }
        }

        /// <summary>
        /// Changes the given list in place and returns it. Rows with a final status get 100%; other
        /// rows copy status, progress and completion time from the in-memory job with the same id
        /// text, when one exists.
        /// </summary>
        private List<ResultComparisonJob> UpdateWithCurrent(List<ResultComparisonJob> jobList)
        {
            foreach (ResultComparisonJob rcj in jobList)
            {
                switch (rcj.status)
                {
                    case ComparisonJobStatus.COMPLETED:
                    case ComparisonJobStatus.ERROR:
                    case ComparisonJobStatus.CANCELED:
                        rcj.percentageComplete = 100;
                        break;
                    default:
                        ResultComparisonJob current = jobs.Find(delegate(ResultComparisonJob rcj2) { return rcj2.ToString() == rcj.ToString(); });
                        if (current != null)
                        {
                            rcj.status = current.status;

                            rcj.percentageComplete = current.percentageComplete;
                            rcj.completeDate = current.completeDate;
                        }
                        break;
                }
            }
            return jobList;
        }

        public List<ResultComparisonJob> GetReferenceJobs(Int32 jobId)
        {
            return UpdateWithCurrent(dataProvider.GetReferenceJobs(jobId));
        }

        public List<ResultComparisonJob> GetDownstreamJobs(Int32 jobId)
        {
            return UpdateWithCurrent(dataProvider.GetDownstreamJobs(jobId));
        }

        public List<ResultComparisonJob> GetAllJobs()
        {
            return UpdateWithCurrent(dataProvider.GetAllJobs());
        }

        public string GetXmlReport(string compareId)
        {
            // The id is joined to ReportPath, and an empty string is returned if the result
            // resolves outside that root; for example, an id of "..\x" is rejected. A missing or
            // unreadable file also yields an empty string.
            string path = Path.Combine(ConfigurationManager.AppSettings["ReportPath"], compareId);
            if (!IsWithinReportPath(path))
            {
                return string.Empty;
            }
            path = Path.Combine(path, "Report.xml");

            string res = string.Empty;

            try
            {
                if (File.Exists(path))
                {
                    res = File.ReadAllText(path);
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Cannot read xml Report JobID " + compareId + " ex " + e.Message + " inner " + (e.InnerException != null ? e.InnerException.Message : ""),
                                            "IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker.GetXmlReport", EventLogEntryType.Error, Resource.EventViewerFolder);
                res = string.Empty;
            }

            return res;
        }

        public string GetHtmlReport(string compareId)
        {
            string x = GetXmlReport(compareId);

            if (string.IsNullOrEmpty(x))
            {
                return x;
            }

            string xslPath = Path.Combine(ConfigurationManager.AppSettings["ReportPath"], compareId);
            if (!IsWithinReportPath(xslPath))
            {
                return string.Empty;
            }
            // The stylesheet is read from the Common subfolder that was copied in from the
            // downstream report folder at completion.
            xslPath = Path.Combine(xslPath, "Common/AuroraReport.xsl");
            if (File.Exists(xslPath))
            {
                try
                {
                    XmlDocument loadData = new XmlDocument();
                    loadData.LoadXml(x);

                    // Before transforming, the root AuroraReport element's Path attribute is set
                    // to a relative "./VReport/<id>". A missing element or attribute throws, is
                    // logged, and the method returns empty.
                    XmlNode auroraReportPathAttr = loadData.SelectSingleNode("//AuroraReport").Attributes["Path"];
                    auroraReportPathAttr.Value = "./VReport/" + compareId;
                    return CompleteReport.Transform(new StringReader(loadData.OuterXml), xslPath);
                }
                catch (Exception e)
                {
                    EventLogger.WriteToEventLog("Cannot create htlm from xml JobID " + compareId + " ex " + e.Message + " inner " + (e.InnerException != null ? e.InnerException.Message : ""),
                                                "IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker.GetHtmlReport", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// Unhides content hidden with display:none and wraps the first container name that follows
        /// the marker. While more than 55 characters remain, text up to a space or dash within the
        /// first 55 is moved as is; otherwise the text is broken after the last backslash in those
        /// 55 with a &lt;br /&gt;, or cut at 55 when there is none. For example, a 70-character
        /// path with no spaces or dashes and its last backslash at index 40 becomes 41 characters,
        /// a &lt;br /&gt;, then the remaining 29.
        /// </summary>
        private static string GetPdfCompatibleHtml(StringWriter sw)
        {
            string htmlText = sw.ToString();

            htmlText = htmlText.Replace("display:none", "display:block");

            // The marker must match exactly, including the CRLF and the 32 spaces of indentation
            // that follow "Container :".
            string containerMark = "Container :" + "\r\n                                ";
            int indexOfContainerMark = htmlText.IndexOf(containerMark);
            if (indexOfContainerMark >= 0)
            {
                int indexOfContainerName = indexOfContainerMark + containerMark.Length;
                int indexOfTableEnd = htmlText.IndexOf("</TD>", indexOfContainerName);
                string DataContainerName = htmlText.Substring(indexOfContainerName, indexOfTableEnd - indexOfContainerName);
                string DataContainerOriginalName = DataContainerName;
                string modifiedDataContainerName = string.Empty;

                while (DataContainerName.Length > 55)
                {
                    try
                    {
                        int indexOfSlashOrDash = DataContainerName.IndexOfAny(new char[] { ' ', '-' });
                        if (indexOfSlashOrDash >= 0 && indexOfSlashOrDash < 55)
                        {
                            modifiedDataContainerName += DataContainerName.Substring(0, indexOfSlashOrDash + 1);
                            DataContainerName = DataContainerName.Substring(indexOfSlashOrDash + 1);
                        }
                        else
                        {
                            string first55char = DataContainerName.Substring(0, 55);
                            int indexOfLastSlash = first55char.LastIndexOf('\\');
                            if (indexOfLastSlash >= 0)
                            {
                                //include Slash and put break after that
                                modifiedDataContainerName += DataContainerName.Substring(0, indexOfLastSlash + 1);
                                modifiedDataContainerName += "<br />";
                                DataContainerName = DataContainerName.Substring(indexOfLastSlash + 1);
                            }
                            else
                            {
                                //move forward first 55 chars as it is
                                modifiedDataContainerName += first55char;
                                DataContainerName = DataContainerName.Substring(55);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        DataContainerName = string.Empty;
                    }
                }

                modifiedDataContainerName += DataContainerName;

                // Replace rewrites every occurrence of the marker followed by the original name,
                // not only the first.
                htmlText = htmlText.Replace(containerMark + DataContainerOriginalName, containerMark + modifiedDataContainerName);
            }
            return htmlText;
        }

        /// <summary>
        /// Builds the PDF name from the source file named in the report's JobInfo and the
        /// configured name format. It returns the PDF bytes only when the generator's status is
        /// none of the three error statuses, and null otherwise or when the id escapes ReportPath.
        /// </summary>
        public byte[] GetPdfReport(string compareId)
        {
            string reportRootPath = ConfigurationManager.AppSettings["ReportPath"];
            string reportFolderPath = Path.Combine(ConfigurationManager.AppSettings["ReportPath"], compareId);
            if (!IsWithinReportPath(reportFolderPath))
            {
                return null;
            }
            string tempReportOutputPath = Path.Combine(reportFolderPath, "report.xml");
            string pdfFileName = GetFileNameFromReport(tempReportOutputPath);


            string fileNameFormat = CommonLogic.Instance.GetPdfFileNameFormat();

            string wellFormedPDFFileNameWithoutExtension = CommonLogic.Instance.GetWellFormedPDFFileName(compareId,
                        pdfFileName, Resource.Product, fileNameFormat, false, reportRootPath);
            
            string wellFormedPDFFileNameWithExtension = wellFormedPDFFileNameWithoutExtension + ".pdf";
            string completeFileName = Path.Combine(reportFolderPath, wellFormedPDFFileNameWithExtension);

            // Starts as PDF_ERROR, so when the generator throws, the failure is logged twice: once
            // with the exception and once as an internal error. The method then returns null.
            PDFStatus status = PDFStatus.PDF_ERROR;
            try
            {
                status = PDFGenerator.PDFGenerator.GeneratePdfReport(reportFolderPath, wellFormedPDFFileNameWithExtension);
            }
            catch (Exception Ex)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF  : " + Ex.Message + "  " + Ex.StackTrace,
                    "GeneratePDFDocument.", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            if (status == PDFStatus.SOURCE_PATH_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> Invalid path provided:> " + reportFolderPath, "ResultComparison"
                    , EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            else if (status == PDFStatus.HTML_XML_XSLT_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> Cannot generate htmlDump.html in report folder:> " + reportFolderPath, "ResultComparison"
                    , EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            else if (status == PDFStatus.PDF_ERROR)
            {
                EventLogger.WriteToEventLog("Cannot generate PDF:> pdf generator internal error:> " + reportFolderPath, "ResultComparison"
                    , EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            else
            {
                return File.ReadAllBytes(completeFileName);
            }

            return null;
        }

        private static bool IsWithinReportPath(string folderPath)
        {
            string root = ConfigurationManager.AppSettings["ReportPath"];
            // An empty setting resolves to the current directory. The trailing separator stops a
            // sibling folder such as "Reports2" from matching a root of "Reports". The check
            // ignores case, and ".." segments are resolved first, so "C:\R\..\x" becomes "C:\x"
            // and is rejected.
            string rootFull = Path.GetFullPath(string.IsNullOrEmpty(root) ? "." : root)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(folderPath).StartsWith(rootFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns only the file-name part of JobInfo's Filepath attribute. The result is empty
        /// when the element is missing; GetAttribute also gives an empty string when the attribute
        /// is absent.
        /// </summary>
        private string GetFileNameFromReport(string reportXMLPath)
        {
            string FileName = string.Empty;
            string FilePath = null;

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(reportXMLPath);

            XmlElement fileNameElement = ((XmlElement)xmlDoc.SelectSingleNode("/AuroraReport/JobInfo"));
            if (fileNameElement != null)
            {
                FilePath = fileNameElement.GetAttribute("Filepath");
                FileName = Path.GetFileName(FilePath);
            }
            return FileName;
        }

    }
}
