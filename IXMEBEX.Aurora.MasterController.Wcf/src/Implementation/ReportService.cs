/*
 * Serves job reports over WCF in HTML, XML and PDF form, plus brief reports, trend charts and a
 * few report-setup calls, each handed to a business-layer singleton. Job ids that contain a hyphen
 * go to the result-comparison worker, and all other job ids go to the report logic. Most
 * operations catch exceptions, write them to the event log and return an empty string, null or a
 * default object, so callers must treat those values as failure. For HTML, the report text is
 * fetched first. Then each file in the job's "images" folder under the configured ReportPath is
 * read as base64. Finally, image paths in the HTML are replaced with inline data URIs, so the page
 * needs no separate image files. A configuration flag can make XML responses start with a
 * byte-order mark.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.ServiceModel;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// PerSession with ConcurrencyMode.Single gives each client session its own instance and
    /// handles its calls one at a time. The class has no fields, so no state carries over from one
    /// call to the next.
    /// </summary>
    [ServiceBehavior(Name = "ReportService",
    Namespace = "http://zalrotor.com/aurora/reportservice/2015/01",
    InstanceContextMode = InstanceContextMode.PerSession,
    ConcurrencyMode = ConcurrencyMode.Single)]
    public class ReportService : ServiceContracts.IReportServiceContract
    {

        #region private methods

        /// <summary>
        /// Returns a map from bare file name to base64 file contents for ReportPath\[downloads
        /// folder\]\JobId\images. ReplacePngWithBase64Cont looks up these keys against the text
        /// that follows each image path prefix in the HTML. The map comes back empty when the
        /// folder lies outside ReportPath, does not exist, or when an exception occurs before any
        /// file is read.
        /// </summary>
        private Dictionary<string, string> GetBase64Images(string JobId, string webAppDownloadsFolderName)
        {
            Dictionary<string, string> pngFileBase64Collection = new Dictionary<string, string>();
            try
            {
                string imageFullPath = null;
                string reportPath = System.Configuration.ConfigurationManager.AppSettings["ReportPath"];
                // Example: with ReportPath "D:\Reports", JobId "100800000013" and no downloads
                // folder, the path is D:\Reports\100800000013\images. With folder "dl" it becomes
                // D:\Reports\dl\100800000013\images.
                if (string.IsNullOrEmpty(webAppDownloadsFolderName))
                {
                    imageFullPath =
                        Path.Combine(reportPath, JobId);
                }
                else
                {
                    imageFullPath =
                        Path.Combine(reportPath, webAppDownloadsFolderName, JobId);
                }
                imageFullPath = Path.Combine(imageFullPath, "images");

                // A JobId or folder name containing ".." or a rooted path could point the combined
                // path outside ReportPath. In that case nothing is read and an empty map is
                // returned.
                if (!IsWithinFolder(imageFullPath, reportPath))
                {
                    return pngFileBase64Collection;
                }

                DirectoryInfo dif = new DirectoryInfo(imageFullPath);
                if (dif.Exists)
                {
                    string fileName;
                    byte[] sImageByte;
                    string sImagebase64;
                    // Every file in the folder is read, whatever its extension, and its name
                    // becomes a key.
                    foreach (var file in dif.GetFiles())
                    {
                        // Each file has its own try, so a file that cannot be read is left out and
                        // the remaining files are still collected.
                        try
                        {
                            fileName = Path.GetFileName(file.FullName);
                            sImageByte = File.ReadAllBytes(file.FullName);
                            // Base64FormattingOptions.None keeps the encoded text on one unbroken
                            // line, because it is written straight into the HTML.
                            sImagebase64 = Convert.ToBase64String(sImageByte, Base64FormattingOptions.None);
                            pngFileBase64Collection.Add(fileName, sImagebase64);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception exc)
            {
                // A missing ReportPath setting ends up here, because Path.Combine throws on null.
                // Any images collected before the failure are still returned.
                EventLogger.WriteToEventLog("GetBase64Images:> " + exc.Message, "WCF Report Service", 
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return pngFileBase64Collection;
        }

        /// <summary>
        /// Turns both paths into absolute form and checks, ignoring case, that the path starts with
        /// the base folder. The base always ends with exactly one separator, so "D:\Reports2\x" is
        /// not counted as inside "D:\Reports". The base folder itself is also not counted as
        /// inside. An empty or null base means the current directory.
        /// </summary>
        private static bool IsWithinFolder(string path, string baseFolder)
        {
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Splits the HTML on the image path prefix, for example "./VReport/100800000013/images/",
        /// or "./VReport/dl/100800000013/images/" when there is a downloads folder. Each piece
        /// after the first holds the text that followed one occurrence of the prefix. If a piece
        /// starts with a key from pngBase64, the prefix and file name are replaced by a
        /// data:image/png URI. Pieces with no matching key get the prefix back, so their links stay
        /// file paths.
        /// </summary>
        private string ReplacePngWithBase64Cont(string htmlCont, string jobId, Dictionary<string, string> pngBase64, string webAppDownloadsFolderName)
        {
            StringBuilder results = new StringBuilder();
            try
            {
                //Sample
                //"./VReport/100800000013/images/signal_x_0.png".

                string strInitialString = "./VReport/{0}/images/";
                if (!string.IsNullOrEmpty(webAppDownloadsFolderName))
                {
                    strInitialString = "./VReport/" + webAppDownloadsFolderName + "/{0}/images/";
                }
                string strToBeReplaced = string.Format(strInitialString, jobId);

                // When the HTML contains no prefix, the single piece is the whole HTML and the
                // loop below never runs. An HTML string made only of the prefix yields no pieces
                // and is returned as it came in.
                var textLines = htmlCont.Split(new string[] { strToBeReplaced }, StringSplitOptions.RemoveEmptyEntries);
                if (textLines.Length == 0)
                {
                    return htmlCont;
                }
                // The first piece is the text before the first prefix and is copied unchanged.
                results.Append(textLines[0]);

                bool isDefaulPngReplaced = false;
                for (int i = 1; i < textLines.Length; i++)
                {
                    isDefaulPngReplaced = false;
                    foreach (var kvp in pngBase64)
                    {
                        // The first key in dictionary order that the piece starts with wins.
                        // Example: for the piece `signal_x_0.png" alt="x">` and the key
                        // "signal_x_0.png", the output is `data:image/png;base64,<data>"
                        // alt="x">`.
                        if (textLines[i].StartsWith(kvp.Key))
                        {
                            results.Append(string.Format("{0}{1}", "data:image/png;base64,", kvp.Value));
                            // The first double quote is taken to close the attribute, and
                            // everything from it onward is kept. If the piece has no quote,
                            // IndexOf gives -1 and Append throws, so the catch returns the
                            // original HTML.
                            int index = textLines[i].IndexOf("\"");
                            results.Append(textLines[i], index, textLines[i].Length - index);
                            isDefaulPngReplaced = true;
                            break;
                        }
                    }
                    if (!isDefaulPngReplaced)
                    {
                        results.Append(strToBeReplaced);
                        results.Append(textLines[i]);
                    }
                }
            }
            catch (Exception exc)
            {
                EventLogger.WriteToEventLog("ReplacePngWithBase64Cont:> " + exc.Message, "WCF Report Service", 
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                // On any failure the unmodified HTML is returned, so the caller still gets a
                // report whose images are plain file links.
                return htmlCont;
            }
            return results.ToString();
        }
        #endregion private methods

#region IReportServiceContract Members
        /// <summary>
        /// A comparison job produces no downloads folder, so its images are looked up directly
        /// under ReportPath\JobId. Other jobs fill strGVReport and the folder name through
        /// ReportLogic. A null JobId throws at Contains, and like any failure before inlining, it
        /// is logged and string.Empty is returned.
        /// </summary>
        public string GetReportHtml(string JobId, ref string strGVReport)
        {
            string strReport = string.Empty; 
            try
            {
                //For Video Comparison Jobs, use ResultComparisonWorker
                string webAppDownloadsFolderName = null;
                if (JobId.Contains("-"))
                {
                   strReport = IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker.ResultComparisonWorker.Instance.GetHtmlReport(JobId);
                }
                else
                {

                    //For other jobs, use ReportLogic for HTML report
                    strReport = IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.GetCompleteReport(JobId, ref strGVReport, out webAppDownloadsFolderName);
                }

                var pngFileBase64Collection = GetBase64Images(JobId, webAppDownloadsFolderName);
                strReport = ReplacePngWithBase64Cont(strReport, JobId, pngFileBase64Collection, webAppDownloadsFolderName);
            }
            catch (Exception ex)
            {
                // The logged text is the full exception string followed by the inner exception's
                // message, when there is an inner exception.
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF Report Service",
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return strReport;
        }

        /// <summary>
        /// Uses the same hyphen routing as GetReportHtml. The BOM step runs even after a failure,
        /// so an empty report can come back as a single U+FEFF character.
        /// </summary>
        public string GetReportXml(string JobId, ref string strGVReport)
        {
            string strReport = string.Empty;
            try
            {
                if (!JobId.Contains("-"))
                {
                    strReport = IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.GetXMLReport(JobId, ref strGVReport);
                }
                else
                {
                    //46403
                    strReport = IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker.ResultComparisonWorker.Instance.GetXmlReport(JobId); 
                }
            }
            catch(Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF Report Service",
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            //Add BOM to xml
            string flagAddBomInXmlApiResponse = System.Configuration.ConfigurationManager.AppSettings["IncludeBOMInReportXMLAPIResponse"];
            // The flag is trimmed and compared without regard to case, so " true " turns the mark
            // on. The encoding setting is uppercased but not trimmed.
            if (!string.IsNullOrEmpty(flagAddBomInXmlApiResponse) && "TRUE".Equals(flagAddBomInXmlApiResponse.Trim().ToUpper()))
            {
                string encodingType = System.Configuration.ConfigurationManager.AppSettings["ReportXMLEncodingType"];
                // Both branches add the same U+FEFF character. Being a .NET string, it turns into
                // EF BB BF or FF FE only when the response is encoded for sending.
                if (!string.IsNullOrEmpty(encodingType) && encodingType.ToUpper().CompareTo("UTF-8") == 0)
                {
                    //UTF-8 BOM: EF BB BF
                    strReport = "\uFEFF" + strReport;
                }
                else
                {
                    //UFT-16: FF FE
                    strReport = "\uFEFF" + strReport;
                }
            }

            return strReport;
        }

        /// <summary>
        /// Non-comparison jobs first fetch the PDF file-name format from CommonLogic and pass it to
        /// the report logic. The result is null whenever an exception was caught.
        /// </summary>
        public byte[] GetReportPDF(string JobId, ref string strGVReport)
        {
            byte[] byteReport = null;
            try
            {
                if (!JobId.Contains("-"))
                {
                    string reportPDFFileNameFormat = 
                        IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.Instance.GetPdfFileNameFormat();
                    byteReport =
                        IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.GetCompleteReportPDF(
                        JobId, reportPDFFileNameFormat, ref strGVReport);
                }
                else
                {
                   // 44903
				   byteReport =
                        IXMEBEX.Aurora.MasterController.Business.ResultComparisonWorker.ResultComparisonWorker.Instance.GetPdfReport(JobId);
                }
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF Report Service", 
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return byteReport;
        }

        //Request for new JS-PSE Certificate report
        public byte[] GetPSECertificatePDF(string JobId, ref string strGVReport)
        {
            // Unlike the other report methods, a failure here also puts "Error " plus the
            // exception text into strGVReport. The caller thus gets the reason through the ref
            // parameter along with a null array.
            byte[] byteReport = null;
            try
            {
                byteReport =
                IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.GetPSECertificatePDF(JobId, ref strGVReport);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                strGVReport = "Error " + strExceptionMessage;
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF Report Service", System.Diagnostics.EventLogEntryType.Error, 
                    Resource.EventViewerFolder);
            }

            return byteReport;
        }

        public string GetReportXmlPath(string JobId)
        {
            // Stays empty when the lookup throws, so an empty path means failure.
            string sPath = string.Empty;            
            try
            {
                sPath = IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.GetReportXmlPathForJob(JobId);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF Report Service",
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return sPath;
        }

        public string GetReportFragement(int jobId, int pageIndex, int pageLength)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public BriefReport GetBriefReport(string jobId)
        {
            // Starts as an empty BriefReport, so a failed lookup returns that default object
            // rather than null.
            BriefReport output = new BriefReport();
            try
            {
                output = IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.GetBriefReport(jobId);
            }
            catch(Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF Report Service",
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }            
            return output;
        }

        public byte[] GetErrorImage(string jobId, string imageId)
        {
            // There is no try/catch here, so exceptions go out to WCF and reach the client as
            // faults.
            return IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.GetErrorImage(jobId, imageId);
        }

        public List<IXMEBEX.Aurora.MasterController.Business.DataContracts.TrendChartContract> GetTrendChartsReport(DateTime startDate, DateTime endDate)
        {
            // Stays null when the query throws. This is logged under the source "WCF Service"
            // rather than "WCF Report Service".
            List<IXMEBEX.Aurora.MasterController.Business.DataContracts.TrendChartContract> trentCharts = null;
            try
            {
                trentCharts = IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.GetTrendChartsReport(startDate, endDate);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF Service",
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return trentCharts;
        }

        /// <summary>
        /// To trigger Trendchart calculation for current date
        /// </summary>
        /// <returns></returns>
        public string CalculateReportForToday()
        {
            try
            {
                // DateTime.Now is the server's local time. The method returns string.Empty on both
                // success and failure, so only the event log shows whether the calculation ran.
                IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.CalculateReportForDate(DateTime.Now);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF Service", 
                    System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return string.Empty;
        }

        public string ConfigureReportDirectory(string reportFolderPath)
        {
            // Passed straight through with no exception handling, as are DownloadTemplateXmlFromS3
            // and GetErrorImage.
            return IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.ConfigureReportDirectory(reportFolderPath);
        }

        public bool DownloadTemplateXmlFromS3(string reportFolderS3Location, string downloadLoc, string jobId)
        {
            return IXMEBEX.Aurora.MasterController.Business.ReportWorker.ReportLogic.Instance.DownloadTemplateXmlFromS3(reportFolderS3Location, downloadLoc, jobId);
        }

#endregion
    }
}
