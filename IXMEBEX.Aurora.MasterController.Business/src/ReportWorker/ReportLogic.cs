/*
 * Serves job QC reports to the master controller: an in-process report is first requested from
 * whichever connected slave is running the job, and otherwise the finished report is read from the
 * job's report folder. That folder may be a local or UNC path, or an HTTP (S3) location that is
 * first mirrored into a WebAppDownloads folder under the configured ReportPath. HTML views come
 * from transforming Report.xml with the job's Common\AuroraReport.xsl, after the root Path
 * attribute is rewritten to a ./VReport/ relative URL. The PDF and certificate readers use the
 * same local-or-download steps, and every S3 call picks its signature version and session token
 * from the stored S3 credential entries that match the path's bucket and endpoint. Trend-chart
 * totals are built per day by summing each completed job's Error, Warning and Info counts per test
 * id, and are later read back labelled with test names from a slave.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Diagnostics;
using System.Data;
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.WebAdmin;
using System.Configuration;

namespace IXMEBEX.Aurora.MasterController.Business.ReportWorker
{
    /// <summary>
    /// Has no instance fields, so all state it works on lives in the app configuration, the job
    /// store, the job queue and SlaveConnection.slaveDictionary.
    /// </summary>
    public class ReportLogic
    {

        #region Variables

        //Constant element label for Errors/Warning/Info in xml
        private const string ErrorXmlElementName = "Error";
        private const string WarningXmlElementName = "Warning";
        private const string InfoXmlElementName = "Info";

        /// <summary>
        /// Prefix that GetResources matches against embedded resource names; the part after it is
        /// turned into a folder path by CreateDirectoryPath.
        /// </summary>
        const string resourceName = "IXMEBEX.Aurora.MasterController.Business.Resources";
        const string ImagePath = "";

        /// <summary>
        /// Backing field for Instance; stays null until the first call to Instance.
        /// </summary>
        private static ReportLogic instance;

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that callers can only reach the shared object through Instance.
        /// </summary>
        private ReportLogic() { }

        #endregion

        #region Properties

        /// <summary>
        /// Singleton
        /// </summary>
        public static ReportLogic Instance
        {
            get
            {
                // Created on first access without any locking.
                if (ReportLogic.instance == null)
                {
                    ReportLogic.instance = new ReportLogic();
                }
                return ReportLogic.instance;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Writes every embedded resource whose name starts with resourceName to disk below
        /// filePath and returns the path of the AuroraReport.xsl copy, or an empty string if no
        /// such resource matched.
        /// </summary>
        private string GetResources(string filePath)
        {
            string[] resourceNames = GetType().Assembly.GetManifestResourceNames();
            string name = string.Empty;
            foreach (string file in resourceNames)
            {
                if (file.StartsWith(resourceName))
                {
                    string path = filePath;
                    // Turns the dotted resource name into folders under filePath and creates the
                    // last folder, so path ends up as the full target file path.
                    CreateDirectoryPath(file, resourceName, ref path);
                    // Files already on disk are kept, so a changed embedded resource does not
                    // replace a copy written earlier.
                    if (!File.Exists(path))
                    {
                        Stream stream = GetType().Assembly.GetManifestResourceStream(file);
                        FileStream WriteStream = File.Open(path, FileMode.Create, FileAccess.Write);
                        // The whole resource is buffered in one array sized from the stream
                        // length; int.Parse of that length throws for resources beyond int range.
                        byte[] bytes = new byte[stream.Length];
                        stream.Read(bytes, 0, int.Parse(stream.Length.ToString()));
                        WriteStream.Write(bytes, 0, int.Parse(stream.Length.ToString()));
                        WriteStream.Close();
                        stream.Close();
                    }
                    // Only the stylesheet path is returned, but the loop still goes on to extract
                    // all other matching resources.
                    if (file.EndsWith("AuroraReport.xsl"))
                    {
                        name = path;
                    }

                }
            }
            return name;
        }

        //converts embedded resource name to actual directory path
        private void CreateDirectoryPath(string filename, string resourceName, ref string path)
        {
            // e.g EmbededResources.Logos.Objective.ico
            string strPath = filename.Substring(resourceName.Length + 1, filename.Length - resourceName.Length - 1);
            // Logos.Objective.ico
            string[] arryPath = strPath.Split('.'); // an array is made from file name to have 
            // directory path. "Logos","Objective","ico"
            if (arryPath.Length > 2)
            {
                // Every dot-separated segment except the last two becomes a folder. Example: for
                // the rest "Common.Images.x.png", the first pass appends Common and recurses on
                // "Common.Images.x.png" with prefix Common, the next appends Images, and the last
                // pass sees "x.png", creates the folder and appends the file name.
                path = Path.Combine(path, arryPath[0]);
                // Passing the first segment as the new prefix works because strPath always begins
                // with that segment, so the Substring in the next pass drops it and its dot.
                CreateDirectoryPath(strPath, arryPath[0], ref path);
            }
            else
            {
                // Reached when two segments remain, taken as file name and extension; a file name
                // that itself holds a dot is split into an extra folder.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path = Path.Combine(path, strPath);
            }
        }

        //gets Error image from master
        private byte[] GetImageFromMaster(string jobId, string imageId)
        {
            // The job folder is ReportPath\jobId; imageId is taken relative to it.
            string jobFolder = Path.Combine(ConfigurationSettings.AppSettings["ReportPath"].ToString(), jobId);
            // Combining with an empty string leaves jobFolder unchanged; an absolute imageId
            // replaces the folder entirely, which the check below then judges.
            string fileName = Path.Combine(Path.Combine(jobFolder, ""), imageId);
            // An imageId such as ..\other\x.png resolves outside the job folder and yields an
            // empty array instead of a read.
            if (!IsPathInsideFolder(jobFolder, fileName))
            {
                return new byte[0];
            }
            // The path is converted with GetUNCPath before the existence check, so the file is
            // looked up at the converted location.
            fileName = CommonLogic.Instance.GetUNCPath(fileName);
            if (File.Exists(fileName))
            {
                try
                {
                    // Any read failure, including a locked or vanished file, is turned into an
                    // empty array by the catch below.
                    FileStream fs = File.OpenRead(fileName);
                    return IXMEBEX.Aurora.Shared.Reports.CompleteReport.ConvertStreamToByteBuffer(fs);
                }
                catch (Exception)
                {
                    return new byte[0];
                }
            }
            else
            {
                // A missing file also gives an empty array, so callers cannot tell missing from
                // unreadable.
                return new byte[0];
            }
        }

        //checks that a path resolves to a location below the given folder
        private static bool IsPathInsideFolder(string baseFolder, string path)
        {
            try
            {
                // A trailing separator is forced onto the base so a sibling with a longer name
                // does not match. Example: base C:\R\12 becomes C:\R\12\, and C:\R\123\a.png does
                // not start with it. An empty base means the current directory.
                string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                    .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                // Comparison ignores case, as Windows paths do; the base folder itself, lacking
                // the trailing separator, does not count as inside.
                return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Invalid characters, a null path or any other error from GetFullPath count as
                // outside.
                return false;
            }
        }

        //get Errors,Warnings and Info lists from s3 xml
        private Dictionary<string, int> GetXDocElements(XDocument xDoc, string elementName, string jobId)
        {
            // Maps test id to the summed Count of all elements with the given name in the
            // document.
            Dictionary<string, int> dctList = new Dictionary<string, int>();
            string testId;
            int count;
            foreach (XElement item in xDoc.Descendants(elementName))
            {
                // Reset for each element so a log entry shows the id of the element that failed,
                // or nothing if its Id attribute was missing.
                testId = string.Empty;
                try
                {
                    testId = item.Attribute("Id").Value;
                    // A missing Id or Count attribute or a non-numeric Count throws here; the
                    // element is logged and skipped while the rest are still counted.
                    count = Convert.ToInt32(item.Attribute("Count").Value);
                    if (dctList.ContainsKey(testId))
                    {
                        // Repeated ids add up. Example: Error Id=T1 Count=2 and Error Id=T1
                        // Count=3 give T1 = 5.
                        dctList[testId] = dctList[testId] + count;
                    }
                    else
                    {
                        dctList.Add(testId, count);
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("ReportLogic error:> JobId: " + jobId + ";Element: " + elementName + ";TestId: " + testId + " :: " + ex.Message, "Trend Chart Report", EventLogEntryType.Error, Business.Properties.Resource.EventViewerFolder);
                }
            }
            return dctList;
        }

        //Combine Errors/Warnings/Infos lists 
        private void CombineJobReportData(List<DataContracts.TrendChartContract> resultList, Dictionary<string, int> errors, Dictionary<string, int> warnings, Dictionary<string, int> infos)
        {
            // Merges the three per-test maps into resultList, which carries totals across all jobs
            // of a day; each key is found by a linear search.
            int index;
            //combining errors
            foreach (var error in errors)
            {
                index = resultList.FindIndex(tc => tc.TestId == error.Key);
                if (index == -1)
                {
                    // A new entry sets only this counter, leaving the other two at their defaults
                    // until a later loop adds to them.
                    resultList.Add(new DataContracts.TrendChartContract() { TestId = error.Key, Errors = error.Value });
                }
                else
                {
                    // Example: resultList holds T1 with Errors 4 and errors has T1 = 5, so T1 ends
                    // with Errors 9.
                    resultList[index].Errors = resultList[index].Errors + error.Value;
                }
            }
            //combining warnings
            foreach (var warning in warnings)
            {
                index = resultList.FindIndex(tc => tc.TestId == warning.Key);
                if (index == -1)
                {
                    resultList.Add(new DataContracts.TrendChartContract() { TestId = warning.Key, Warnings = warning.Value });
                }
                else
                {
                    resultList[index].Warnings = resultList[index].Warnings + warning.Value;
                }
            }
            //combining infos
            foreach (var info in infos)
            {
                index = resultList.FindIndex(tc => tc.TestId == info.Key);
                if (index == -1)
                {
                    resultList.Add(new DataContracts.TrendChartContract() { TestId = info.Key, Infos = info.Value });
                }
                else
                {
                    resultList[index].Infos = resultList[index].Infos + info.Value;
                }
            }
        }

        #endregion Private Methods

        #region Public Methods

        #region GetCompleteReport

        protected void GetInProcessCompleteReport(string jobId, ref bool isExist, ref string strReport)
        {
            // Only jobs still in the queue are asked of a slave; long.Parse throws on a
            // non-numeric id before any lookup.
            var job = Business.JobWorker.JobQueueProcess.Instance.GetQueueJobContract(long.Parse(jobId));

            if (job != null)
            {
                IVerifier slaveObject = null;
                // The first connected slave whose running-job list holds this id is used;
                // enumeration order of the dictionary decides if several do.
                foreach (var slaveEntity in SlaveConnection.slaveDictionary.Values)
                {
                    if (slaveEntity.Status == ConnectionStatus.Connected && slaveEntity.RemoteSlaveObject != null && slaveEntity.RemoteSlaveObject.RunningJobList.ContainsKey(jobId.ToString()))
                    {
                        slaveObject = slaveEntity.RemoteSlaveObject;
                        break;
                    }
                }

                if (slaveObject != null)
                {
                    // The slave sets isExist and strReport; when no slave runs the job both keep
                    // the values the caller passed in.
                    slaveObject.CheckInProcessCompleteReport(jobId, ref isExist, ref strReport);
                }
            }
        }

        protected void GetXMLReport(string jobId, ref bool isExist, ref string strReport)
        {
            var job = Business.JobWorker.JobQueueProcess.Instance.GetQueueJobContract(long.Parse(jobId));

            if (job != null)
            {
                IVerifier slaveObject = null;
                foreach (var slaveEntity in SlaveConnection.slaveDictionary.Values)
                {
                    if (slaveEntity.Status == ConnectionStatus.Connected && slaveEntity.RemoteSlaveObject != null && slaveEntity.RemoteSlaveObject.RunningJobList.ContainsKey(jobId.ToString()))
                    {
                        slaveObject = slaveEntity.RemoteSlaveObject;
                        break;
                    }
                }

                if (slaveObject != null)
                {
                    // Same slave search as GetInProcessCompleteReport, but asks for the raw report
                    // XML instead of the in-process report.
                    slaveObject.GetXMLReport(jobId, ref isExist, ref strReport);
                }
            }
        }

        /// <summary>
        /// To get the job report
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public string GetCompleteReport(string jobId, ref string strReport, out string webAppDownloadsFolderName)
        {
            // Returns transformed HTML or an empty string, leaves the report XML in strReport, and
            // sets webAppDownloadsFolderName only when the report was served from the downloads
            // folder.
            bool isExist = false;
            webAppDownloadsFolderName = string.Empty;

            GetInProcessCompleteReport(jobId, ref isExist, ref strReport);
            if (isExist)
            {
                // A running job's report comes straight from the slave with no transform or Path
                // rewrite here.
                return strReport;
            }

            // GetJobInfo result is used without a null check, so an unknown id fails here.
            var job = IXMEBEX.Aurora.MasterController.Business.JobWorker.JobLogic.Instance.GetJobInfo(long.Parse(jobId));

            // Aborted-application jobs are served from the configured ReportPath even when they
            // have no report folder of their own; any other job without a folder gives an empty
            // string.
            if (job.ReportFolder != null || job.JobStatusId == (int)JobStatus.AbortedApplication)
            {
                //Created report folder path for report viewer
                string strReportFolder = job.JobStatusId == (int)JobStatus.AbortedApplication ? ConfigurationManager.AppSettings["ReportPath"].ToString() : job.ReportFolder;
                if (strReportFolder != null && strReportFolder.IsHttp())
                {
                    webAppDownloadsFolderName = "WebAppDownloads";
                    string strBaseWebAppDownloadsFolder = ConfigurationManager.AppSettings["ReportPath"];
                    // Downloads go to ReportPath plus separator plus WebAppDownloads, with the
                    // separator chosen to suit that path.
                    string strWebReportFolder = strBaseWebAppDownloadsFolder + strBaseWebAppDownloadsFolder.GetDirectorySeparatorForPath() + webAppDownloadsFolderName;

                    if (!LongPathDirectory.Exists(strWebReportFolder))
                    {
                        LongPathDirectory.Create(strWebReportFolder);
                    }

                    // The whole job folder is fetched from S3 into WebAppDownloads\jobId on every
                    // call, and only a successful download lets the report be read.
                    bool downloadReport = DownloadReportFolderFromS3(strReportFolder, strWebReportFolder, jobId);

                    if (downloadReport)
                    {
                        strReportFolder = strWebReportFolder;
                    }
                    else
                    {
                        return "";
                    }

                    string strReportRootFolder = Path.Combine(strReportFolder, jobId);
                    string strReportFile = Path.Combine(strReportRootFolder, "Report.xml");
                    // The stylesheet sits in the job's Common subfolder; the separator is picked
                    // from the report path so it matches that path's style.
                    string xslFile = @"Common" + strReportRootFolder.GetDirectorySeparatorForPath() + "AuroraReport.xsl";
                    string route = Path.Combine(strReportRootFolder, xslFile);
                    //Read the report.xml file
                    XmlDocument doc = new XmlDocument();

                    DirectoryInfo dirReports = new DirectoryInfo(strReportRootFolder);
                    if (dirReports.Exists)
                    {
                        if (File.Exists(strReportFile))
                        {
                            doc.Load(strReportFile);
                            // Report.xml must have an AuroraReport element with a Path attribute,
                            // otherwise this throws and the exception reaches the caller.
                            XmlNode attr = doc.SelectSingleNode("//AuroraReport").Attributes["Path"];
                            // Example: for job 42 the attribute becomes
                            // ./VReport/WebAppDownloads/42, so links in the HTML resolve under the
                            // web app's report virtual folder.
                            attr.Value = "./VReport/" + webAppDownloadsFolderName + "/" + jobId;
                            strReport = doc.OuterXml;
                            StringReader srdr = new StringReader(strReport);
                            // The rewritten XML, not the file on disk, is what gets transformed.
                            return IXMEBEX.Aurora.Shared.Reports.CompleteReport.Transform(srdr, route);
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    string reportPath = "./VReport/";
                    // The local or share job folder is ReportFolder\jobId.
                    string strReportFolderFileName = strReportFolder.CombinePath(jobId);
                    string strReportFolderxslName = CommonLogic.Instance.GetUNCPath(strReportFolderFileName);

                    // When GetUNCPath yields nothing for the job folder, the folder is copied into
                    // ReportPath\WebAppDownloads\jobId and served from there instead.
                    if (string.IsNullOrWhiteSpace(strReportFolderxslName) == true)
                    {
                        webAppDownloadsFolderName = "WebAppDownloads";
                        string strBaseWebAppDownloadsFolder = ConfigurationManager.AppSettings["ReportPath"];
                        string strWebReportFolder = strBaseWebAppDownloadsFolder.CombinePath(webAppDownloadsFolderName);

                        if (!LongPathDirectory.Exists(strWebReportFolder))
                        {
                            LongPathDirectory.Create(strWebReportFolder);
                        }

                        string webReportFolderJobId = strWebReportFolder.CombinePath(jobId);

                        if(!LongPathDirectory.Exists(webReportFolderJobId))
                        {
                            LongPathDirectory.Create(webReportFolderJobId);
                        }

                        AuroraPath.CopyDirectory(strReportFolderFileName, webReportFolderJobId);

                        strReportFolderxslName = webReportFolderJobId;
                        // Only in this copied case does the Path attribute get the WebAppDownloads
                        // prefix; otherwise it stays ./VReport/jobId.
                        reportPath = "./VReport/" + webAppDownloadsFolderName + "/" ; 
                    }
                    
                    string strReportFile = strReportFolderxslName.CombinePath("Report.xml");
                    // Unlike the HTTP branch, the stylesheet path here is built by chaining
                    // CombinePath.
                    string route = strReportFolderxslName.CombinePath("Common").CombinePath("AuroraReport.xsl");
                    //Read the report.xml file
                    XmlDocument doc = new XmlDocument();
                    // Load runs before the directory and file checks below, so a Report.xml that
                    // cannot be read surfaces as an exception from Load.
                    doc.Load(strReportFile);

                    DirectoryInfo dirReports = new DirectoryInfo(strReportFolderFileName);
                    if (dirReports.Exists)
                    {
                        if (File.Exists(strReportFile))
                        {
                            StreamReader srdr = new StreamReader(strReportFile);
                            strReport = srdr.ReadToEnd();
                            XmlNode attr = doc.SelectSingleNode("//AuroraReport").Attributes["Path"];
                            // Example: job 42 on a UNC folder gets ./VReport/42; the copied case
                            // gets ./VReport/WebAppDownloads/42.
                            attr.Value = reportPath + jobId;
                            strReport = doc.OuterXml;
                            StringReader s = new StringReader(strReport);
                            return IXMEBEX.Aurora.Shared.Reports.CompleteReport.Transform(s, route);
                        }
                        else
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            else
            {
                return "";
            }
        }

        public bool DownloadReportFolderFromS3(string reportFolderS3Location, string downloadLoc, string jobId)
        {
            bool success = false;

            // The folder is mirrored to downloadLoc\jobId from the remote folder plus separator
            // plus jobId.
            string localFile = Path.Combine(downloadLoc, jobId);
            string sourceUploadPath = reportFolderS3Location + reportFolderS3Location.GetDirectorySeparatorForPath() + jobId;
            string s3Path = sourceUploadPath;

            // Version path calculation example
            string signatureVersion = "V4";
            string sessionToken = "";
            // The credential match is made on the path with any embedded credentials removed.
            string pathWithoutCred = sourceUploadPath.GetPathWithoutCredentials();

            // The first stored entry whose bucket name occurs in the path and whose endpoint URL
            // begins it supplies signature version and session token; with no match, V4 and an
            // empty token are used.
            var s3ObjOpts = JobLogic.Instance.GetS3FilePathCredentials().Where(
                x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl))
                .FirstOrDefault<DataContracts.Settings.S3FilePathCredentialContract>();

            if (s3ObjOpts != null)
            {
                signatureVersion = s3ObjOpts.SignatureVersion;
                sessionToken = s3ObjOpts.SessionTokens;
            }

            // Paths that need credentials get them embedded before the download; otherwise the
            // plain path is used.
            if (JobLogic.Instance.IsFileNeedsCredentials(sourceUploadPath))
            {
                s3Path = JobLogic.Instance.GetS3PathWithCredential(sourceUploadPath);
            }

            success = AuroraPath.DownloadS3Folder(s3Path, localFile, signatureVersion, sessionToken);
            return success;
        }

        /// <summary>
        /// Deletes the given S3 folder as passed, with no job id appended, using the same
        /// credential lookup as the download methods.
        /// </summary>
        public bool DeleteCompleteFolder(string s3LocationPath)
        {
            bool success = false;
            string s3Path = s3LocationPath;

            string signatureVersion = "V4";
            string sessionToken = "";
            string pathWithoutCred = s3LocationPath.GetPathWithoutCredentials();

            var s3ObjOpts = JobLogic.Instance.GetS3FilePathCredentials().Where(
               x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl))
               .FirstOrDefault<DataContracts.Settings.S3FilePathCredentialContract>();

            if (s3ObjOpts != null)
            {
                signatureVersion = s3ObjOpts.SignatureVersion;
                sessionToken = s3ObjOpts.SessionTokens;
            }
            if (JobLogic.Instance.IsFileNeedsCredentials(s3LocationPath))
            {
                s3Path = JobLogic.Instance.GetS3PathWithCredential(s3LocationPath);
            }

            success = AuroraPath.DeleteCompleteFolder(s3Path, signatureVersion, sessionToken);
            return success;
        }

        /// <summary>
        /// Downloads one file from remoteFolder/jobId/name to downloadLoc\jobId\name, creating both
        /// local folders first, and returns the result of DownloadS3File.
        /// </summary>
        private bool DownloadFileFromS3(string reportFolderS3Location, string downloadLoc, string jobId, string fileNameWithExt)
        {
            bool success = false;

            string jobFileLocPath = downloadLoc.CombinePath(jobId);
            string localFile = jobFileLocPath.CombinePath(fileNameWithExt);

            string jobPath = reportFolderS3Location.CombinePath(jobId);
            string sourceDownloadPath = jobPath.CombinePath(fileNameWithExt);

            string downloadPath = sourceDownloadPath;

            // Version path calculation example
            string signatureVersion = "V4";
            string sessionToken = "";
            string pathWithoutCred = sourceDownloadPath.GetPathWithoutCredentials();

            var s3ObjOpts = JobLogic.Instance.GetS3FilePathCredentials().Where(
                x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl))
                .FirstOrDefault<DataContracts.Settings.S3FilePathCredentialContract>();

            if (s3ObjOpts != null)
            {
                signatureVersion = s3ObjOpts.SignatureVersion;
                sessionToken = s3ObjOpts.SessionTokens;
            }

            if (JobLogic.Instance.IsFileNeedsCredentials(sourceDownloadPath))
            {
                downloadPath = JobLogic.Instance.GetS3PathWithCredential(sourceDownloadPath);
            }

            if (!LongPathDirectory.Exists(downloadLoc))
            {
                LongPathDirectory.Create(downloadLoc);
            }

            if (!LongPathDirectory.Exists(jobFileLocPath))
            {
                LongPathDirectory.Create(jobFileLocPath);
            }

            success = AuroraPath.DownloadS3File(downloadPath, localFile, signatureVersion, sessionToken);
            return success;
        }

        /// <summary>
        /// To get the Job report Xml
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public string GetXMLReport(string jobId, ref string strReport)
        {
            // Returns the raw Report.xml text with no Path rewrite, or an empty string when there
            // is no report or any step throws.
            bool isExist = false;
            // Cleared first so a value passed in by the caller never comes back as a report.
            strReport = "";

            try
            {
                GetXMLReport(jobId, ref isExist, ref strReport);
                if (isExist)
                {
                    // A running job's XML comes from its slave.
                    return strReport;
                }

                string location = ConfigurationManager.AppSettings["ReportPath"];
                var job = IXMEBEX.Aurora.MasterController.Business.JobWorker.JobLogic.Instance.GetJobInfo(long.Parse(jobId));
                // Aborted-application jobs read from the configured ReportPath; other jobs use
                // their own folder, and a null folder leaves the result empty.
                string strReportFolder = job.JobStatusId == (int)JobStatus.AbortedApplication ? ConfigurationManager.AppSettings["ReportPath"].ToString() : job.ReportFolder;

                if (strReportFolder != null)
                {
                    if (strReportFolder.IsHttp())
                    {
                        string webReportFolder = "WebAppDownloads";
                        string strWebReportFolder = location.CombinePath(webReportFolder);

                        string jobReportFolder = strWebReportFolder.CombinePath(jobId);

                        // Report.xml is only downloaded when no local copy exists yet, so an
                        // earlier copy under WebAppDownloads\jobId is reused as is.
                        bool downloadReport = DownloadReportXmlIfNotExists(strReportFolder, strWebReportFolder, jobId);
                        if (downloadReport)
                        {
                            StreamReader srdr = new StreamReader(jobReportFolder.CombinePath("Report.xml"));
                            strReport = srdr.ReadToEnd();
                            srdr.Close();
                        }
                        else
                        {
                            strReport = "";
                        }
                    }
                    else
                    {
                        string jobReportFolder = strReportFolder.CombinePath(jobId);
                        // Local and share folders are read in place from
                        // ReportFolder\jobId\Report.xml.
                        StreamReader srdr = new StreamReader(Path.Combine(jobReportFolder, "Report.xml"));
                        strReport = srdr.ReadToEnd();
                        srdr.Close();
                    }
                }
            }
            catch
            {
                // An unknown job, a missing file or a failed download all end up as an empty
                // string here.
                strReport = "";
            }
            return strReport;
        }



        #endregion GetCompleteReport

        #region GetCompleteReportPDF

        /// <summary>
        /// To get the Job report file
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public byte[] GetCompleteReportPDF(string jobId, string pdfNameFormat, ref string strReport)
        {
            // Stays null when the job has no report folder or no PDF could be found or downloaded.
            byte[] buffer = null;
            string location = ConfigurationManager.AppSettings["ReportPath"];

            var job = IXMEBEX.Aurora.MasterController.Business.JobWorker.JobLogic.Instance.GetJobInfo(long.Parse(jobId));

            // A job without a report folder returns null at once.
            if (job.ReportFolder != null)
            {
                //Created report folder path for report viewer
                string strReportFolder = job.JobStatusId == (int)JobStatus.AbortedApplication ? ConfigurationManager.AppSettings["ReportPath"].ToString() : job.ReportFolder;
                strReportFolder = job.ReportFolder;

                if (strReportFolder != null && strReportFolder.IsHttp())
                {
                    string webReportFolder = "WebAppDownloads";

                    string strWebReportFolder = location.CombinePath(webReportFolder);
                    string jobReportFolder = strWebReportFolder.CombinePath(jobId);

                    // Report.xml must be present locally before the PDF name is built; if it
                    // cannot be obtained the method returns null.
                    bool downloadReport = DownloadReportXmlIfNotExists(strReportFolder, strWebReportFolder, jobId);
                    if (!downloadReport)
                    {
                        return buffer;
                    }

                    // The PDF name is derived from job id, container name, product name and the
                    // requested format, using the downloads folder.
                    string pdfFileName = CommonLogic.Instance.GetWellFormedPDFFileName(job.JobId.ToString(), job.ContainerName, Business.Properties.Resource.Product, pdfNameFormat, false, strWebReportFolder);

                    string fileNameWithExt = pdfFileName + ".pdf";
                    string localFile = jobReportFolder.CombinePath(fileNameWithExt);

                    // A PDF already in WebAppDownloads\jobId is returned without contacting S3;
                    // otherwise it is downloaded there and kept for later calls.
                    bool fileExist = LongPathFile.Exists(localFile);
                    if (fileExist == true)
                    {
                        buffer = ReadByteArrayFromFile(localFile);
                    }
                    else
                    {
                        if (!LongPathDirectory.Exists(strWebReportFolder))
                        {
                            LongPathDirectory.Create(strWebReportFolder);
                        }

                        bool downloadSuccess = DownloadFileFromS3(strReportFolder, strWebReportFolder, jobId, fileNameWithExt);
                        if (downloadSuccess == true && LongPathFile.Exists(localFile) == true)
                        {
                            buffer = ReadByteArrayFromFile(localFile);
                        }
                    }
                }
                else
                {
                    // For local and share folders the PDF must already exist in
                    // ReportFolder\jobId; nothing is downloaded.
                    string pdfFileName = CommonLogic.Instance.GetWellFormedPDFFileName(job.JobId.ToString(), job.ContainerName, Business.Properties.Resource.Product, pdfNameFormat, false, strReportFolder);

                    string fileNameWithExt = pdfFileName + ".pdf";
                    string jobReportFolder = strReportFolder.CombinePath(jobId);
                    string localFile = jobReportFolder.CombinePath(fileNameWithExt);

                    bool fileExist = LongPathFile.Exists(localFile);
                    if (fileExist == true)
                    {
                        buffer = ReadByteArrayFromFile(localFile);
                    }
                }
            }
            return buffer;
        }

        /// <summary>
        /// Returns true when downloadLoc\jobId\Report.xml exists, either from before or after a
        /// download; an existing copy is never refreshed.
        /// </summary>
        public bool DownloadReportXmlIfNotExists(string jobReportFolder, string downloadLoc, string jobId)
        {
            bool success = false;

            string jobFileLocPath = downloadLoc.CombinePath(jobId);
            string fileName = "Report.xml";
            string localFile = jobFileLocPath.CombinePath(fileName);

            if(LongPathFile.Exists(localFile) == true)
            {
                success = true;
            }
            else
            {
                bool downloadSuccess = DownloadFileFromS3(jobReportFolder, downloadLoc, jobId, fileName);
                // A download reported as successful still counts only if the file is then on disk.
                if (downloadSuccess && LongPathFile.Exists(localFile) == true)
                {
                    success = true;
                }
            }
           
            return success;
        }

        /// <summary>
        /// Fetches template.xml and the four branch XML files of a job into downloadLoc\jobId.
        /// </summary>
        public bool DownloadTemplateXmlFromS3(string reportFolderS3Location, string downloadLoc, string jobId)
        {
            bool success = false;

            string jobFileLocPath = downloadLoc.CombinePath(jobId);
            string jobPath = reportFolderS3Location.CombinePath(jobId);
            // Credentials are resolved once for the job folder and the file names are then
            // appended to that path.
            string s3JobPath = jobPath;

            // Version path calculation example
            string signatureVersion = "V4";
            string sessionToken = "";
            string pathWithoutCred = jobPath.GetPathWithoutCredentials();

            var s3ObjOpts = JobLogic.Instance.GetS3FilePathCredentials().Where(
                x => pathWithoutCred.Contains(x.BucketName) && pathWithoutCred.StartsWith(x.EndpointUrl))
                .FirstOrDefault<DataContracts.Settings.S3FilePathCredentialContract>();

            if (s3ObjOpts != null)
            {
                signatureVersion = s3ObjOpts.SignatureVersion;
                sessionToken = s3ObjOpts.SessionTokens;
            }

            if (JobLogic.Instance.IsFileNeedsCredentials(jobPath))
            {
                s3JobPath = JobLogic.Instance.GetS3PathWithCredential(jobPath);
            }

            if (!LongPathDirectory.Exists(downloadLoc))
            {
                LongPathDirectory.Create(downloadLoc);
            }

            if (!LongPathDirectory.Exists(jobFileLocPath))
            {
                LongPathDirectory.Create(jobFileLocPath);
            }

            string localFile = jobFileLocPath.CombinePath("template.xml");
            string localTemplateFileReadConditionsXml = jobFileLocPath.CombinePath("branch.FileReadConditions.xml");
            string localTemplateDefaultConditionsXml = jobFileLocPath.CombinePath("branch.DefaultConditions.xml");
            string localTemplateAudioLayoutAndReportingXml = jobFileLocPath.CombinePath("branch.AudioLayoutAndReporting.xml");
            string localTemplateQCTestsXml = jobFileLocPath.CombinePath("branch.QCTests.xml");

            string templateXml = s3JobPath.CombinePath("template.xml");
            string templateFileReadConditionsXml = s3JobPath.CombinePath("branch.FileReadConditions.xml");
            string templateDefaultConditionsXml = s3JobPath.CombinePath("branch.DefaultConditions.xml");
            string templateAudioLayoutAndReportingXml = s3JobPath.CombinePath("branch.AudioLayoutAndReporting.xml");
            string templateQCTestsXml = s3JobPath.CombinePath("branch.QCTests.xml");

            // All five downloads are attempted even after one fails, so some files may be present
            // when the result is false.
            bool downloadTemplateXml = AuroraPath.DownloadS3File(templateXml, localFile, signatureVersion, sessionToken);
            bool downloadReadConditionXml = AuroraPath.DownloadS3File(templateFileReadConditionsXml, localTemplateFileReadConditionsXml, signatureVersion, sessionToken);
            bool downloadDefaultConditionXml = AuroraPath.DownloadS3File(templateDefaultConditionsXml, localTemplateDefaultConditionsXml, signatureVersion, sessionToken);
            bool downloadAudioLayoutAndReportingXml = AuroraPath.DownloadS3File(templateAudioLayoutAndReportingXml, localTemplateAudioLayoutAndReportingXml, signatureVersion, sessionToken);
            bool downloadTemplateQCTests = AuroraPath.DownloadS3File(templateQCTestsXml, localTemplateQCTestsXml, signatureVersion, sessionToken);

            // Success only when every one of the five downloads succeeded.
            if (downloadTemplateXml
                && downloadReadConditionXml
                && downloadDefaultConditionXml
                && downloadAudioLayoutAndReportingXml
                && downloadTemplateQCTests)
            {
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Returns the expected path of the job's Report.xml without checking that it exists, or an
        /// empty string when the job has no report folder.
        /// </summary>
        public string GetReportXmlPathForJob(string jobId)
        {
            string strReportFileName = string.Empty;
            var job = IXMEBEX.Aurora.MasterController.Business.JobWorker.JobLogic.Instance.GetJobInfo(long.Parse(jobId));

            if (job.ReportFolder != null)
            {
                string strReportFolderFileName = string.Empty;
                string strReportFolder = job.JobStatusId == (int)JobStatus.AbortedApplication ? ConfigurationManager.AppSettings["ReportPath"].ToString() : job.ReportFolder;
                // HTTP folders give a URL-style path that is not downloaded here.
                if (strReportFolder.IsHttp())
                {
                    strReportFolderFileName = strReportFolder.CombinePath(jobId);
                }
                else
                {
                    string uncPath = CommonLogic.Instance.GetUNCPath(strReportFolder);
                    // A blank UNC conversion falls back to the folder path as stored.
                    if(string.IsNullOrWhiteSpace(uncPath))
                    {
                        strReportFolderFileName = strReportFolder.CombinePath(jobId);
                    }
                    else
                    {
                        strReportFolderFileName = uncPath.CombinePath(jobId);
                    }
                }

                strReportFileName = strReportFolderFileName.CombinePath("Report.xml");
            }
            return strReportFileName;
        }

        /// <summary>
        /// Reads the whole file; its length is cast to int, so the file must be under 2 GB.
        /// </summary>
        public byte[] ReadByteArrayFromFile(string fileName)
        {
            byte[] buff = null;
            FileStream fs = new FileStream(fileName,
                                           FileMode.Open,
                                           FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            long numBytes = new FileInfo(fileName).Length;
            buff = br.ReadBytes((int)numBytes);
            fs.Close();
            return buff;
        }

        #endregion GetCompleteReportPDF

        /// <summary>
        /// Returns the content of BriefReport initialized with the status of a job
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="jobRemoteObject"></param>
        /// <returns></returns>
        public BriefReport GetBriefReport(string jobId, IVerifier jobRemoteObject)
        {
            // Returned with all fields unset when there is no remote object or it gives no status.
            BriefReport jobStatus = new BriefReport();
            if (jobRemoteObject != null)
            {
                string[] status = jobRemoteObject.GetJobStatus(jobId);
                if (status != null)
                {
                    foreach (string stat in status)
                    {
                        // Each status entry is Key=Value; unknown keys are ignored. Example:
                        // StartTime=10:00 sets StartTime to 10:00. Only the text between the first
                        // and second '=' is kept as the value.
                        string[] currStatus = (stat).Split('=');
                        // A known key with no '=' after it has no second element and throws on
                        // currStatus[1].
                        switch (currStatus[0])
                        {
                            case "Completed": jobStatus.Completed = currStatus[1]; break;
                            case "StartTime": jobStatus.StartTime = currStatus[1]; break;
                            case "TimeToComplete": jobStatus.TimeToComplete = currStatus[1]; break;
                            case "Errors": jobStatus.Errors = currStatus[1]; break;
                            case "Warnings": jobStatus.Warnings = currStatus[1]; break;
                            case "Status": jobStatus.JobStatus = currStatus[1]; break;
                            case "LastUpdate": jobStatus.LastUpdated = currStatus[1]; break;
                            case "FileSize": jobStatus.FileSize = currStatus[1]; break;
                            case "ErrorMessages": jobStatus.ErrorMessages = currStatus[1]; break;
                            default: break;
                        }
                    }
                }
            }
            return jobStatus;
        }

        public BriefReport GetBriefReport(string jobId)
        {
            BriefReport jobStatus = new BriefReport();

            int jobStatusId = 0;

            // A job still in the queue gets live figures from its slave; otherwise the stored job
            // record is used.
            var job = IXMEBEX.Aurora.MasterController.Business.JobWorker.JobQueueProcess.Instance.GetQueueJobContract(long.Parse(jobId));

            if (job != null)
            {
                // The status name comes from the queue entry, so the slave's Status, LastUpdate
                // and ErrorMessages entries are not read in this overload.
                jobStatusId = job.JobStatusId;
                {
                    IVerifier slaveObject = null;
                    foreach (var slaveEntity in SlaveConnection.slaveDictionary.Values)
                    {
                        if (slaveEntity.Status == ConnectionStatus.Connected && slaveEntity.RemoteSlaveObject != null && slaveEntity.RemoteSlaveObject.RunningJobList.ContainsKey(jobId.ToString()))
                        {
                            slaveObject = slaveEntity.RemoteSlaveObject;
                            break;
                        }
                    }

                    if (slaveObject != null)
                    {
                        string[] status = slaveObject.GetJobStatus(jobId);
                        if (status != null)
                        {
                            foreach (string stat in status)
                            {
                                string[] currStatus = (stat).Split('=');

                                switch (currStatus[0])
                                {
                                    case "Completed": jobStatus.Completed = currStatus[1]; break;
                                    case "StartTime": jobStatus.StartTime = currStatus[1]; break;
                                    case "TimeToComplete": jobStatus.TimeToComplete = currStatus[1]; break;
                                    case "Errors": jobStatus.Errors = currStatus[1]; break;
                                    case "Warnings": jobStatus.Warnings = currStatus[1]; break;
                                    case "FileSize": jobStatus.FileSize = currStatus[1]; break;
                                    default: break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // GetJobInfo is used for jobs no longer queued; a null result leaves the report
                // empty.
                var completedJob = IXMEBEX.Aurora.MasterController.Business.JobWorker.JobLogic.Instance.GetJobInfo(long.Parse(jobId));

                if (completedJob != null)
                {
                    jobStatusId = completedJob.JobStatusId;
                    // Zero counts leave Errors and Warnings unset rather than 0.
                    if (completedJob.ErrorCount != 0)
                        jobStatus.Errors = completedJob.ErrorCount.ToString();

                    // Duration is ProcessEnd minus ProcessStart in TimeSpan format, for example
                    // 01:02:03 for one hour, two minutes and three seconds.
                    TimeSpan ts = completedJob.ProcessEnd.Subtract(completedJob.ProcessStart);
                    jobStatus.TimeToComplete = ts.ToString();

                    if (completedJob.WarningCount != 0)
                        jobStatus.Warnings = completedJob.WarningCount.ToString();
                }
            }

            // A status id of 0, or no job found at all, leaves JobStatus unset.
            if (jobStatusId != 0)
            {
                // A number that is not a defined JobStatus value gives the number itself from
                // ToString.
                var jobStatusEnum = (JobStatus)jobStatusId;
                jobStatus.JobStatus = jobStatusEnum.ToString();
            }

            return jobStatus;
        }

        /// <summary>
        /// To get the content of error image
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="imageId"></param>
        /// <returns></returns>
        public byte[] GetErrorImage(string jobId, string imageId)
        {
            // Stays false when the job is not queued or no slave runs it, which makes the master
            // copy the source.
            bool isExist = false;
            byte[] result = new byte[0];

            var job = IXMEBEX.Aurora.MasterController.Business.JobWorker.JobQueueProcess.Instance.GetQueueJobContract(long.Parse(jobId));

            if (job != null)
            {
                IVerifier slaveObject = null;
                foreach (var slaveEntity in SlaveConnection.slaveDictionary.Values)
                {
                    if (slaveEntity.Status == ConnectionStatus.Connected && slaveEntity.RemoteSlaveObject != null && slaveEntity.RemoteSlaveObject.RunningJobList.ContainsKey(jobId.ToString()))
                    {
                        slaveObject = slaveEntity.RemoteSlaveObject;
                        break;
                    }
                }

                if (slaveObject != null)
                {
                    // The slave returns the bytes and reports through isExist whether it had the
                    // image.
                    result = slaveObject.GetErrorImage(jobId, imageId, ref isExist);
                }
            }
            // When the slave lacks the image, the copy under the master's ReportPath\jobId is read
            // instead, which may itself be an empty array.
            if (!isExist)
            {
                result = GetImageFromMaster(jobId, imageId);
            }
            return result;
        }

        /// <summary>
        /// Asks connected slaves in dictionary order and keeps the first non-empty id-to-name map;
        /// when none has names, the last map received, or a new empty one, is returned.
        /// </summary>
        private Dictionary<string, string> GetTestNames()
        {
            Dictionary<string, string> names = new Dictionary<string, string>();
            foreach (var slaveEntity in SlaveConnection.slaveDictionary.Values)
            {
                if (slaveEntity.Status == ConnectionStatus.Connected && slaveEntity.RemoteSlaveObject != null)
                {
                    names = slaveEntity.RemoteSlaveObject.GetTestNames();

                    if (names.Count > 0)
                    {
                        break;
                    }
                }
            }
            return names;
        }

        /// <summary>
        /// Returns the list trend charts
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<DataContracts.TrendChartContract> GetTrendChartsReport(DateTime startDate, DateTime endDate)
        {
            // Names are fetched before the query so each row can be labelled.
            Dictionary<string, string> names = GetTestNames();
            List<DataContracts.TrendChartContract> trendChartsData = new List<DataContracts.TrendChartContract>();
            try
            {
                DataSet employeeBO = MasterController.Data.ReportProvider.ReportProvider.Instance.GetReportTrendCharts(startDate, endDate);

                // Only the first table of the result is read; an empty or missing result gives an
                // empty list.
                if (employeeBO != null && employeeBO.Tables.Count > 0 && employeeBO.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in employeeBO.Tables[0].Rows)
                    {
                        DataContracts.TrendChartContract trendChart = new DataContracts.TrendChartContract();

                        //TestId
                        string strStudyECGNo = row["TestId"].ToString();
                        if (Data.CommonUtility.checkStringValue(strStudyECGNo))
                        {
                            if (names.ContainsKey(strStudyECGNo))
                            {
                                // Example: id T12 named Loudness becomes Loudness - T12; an id
                                // without a name becomes Unknown Test Id - T12.
                                trendChart.TestId = names[strStudyECGNo] + " - ";
                            }
                            else
                            {
                                trendChart.TestId = "Unknown Test Id - ";
                            }
                            trendChart.TestId += strStudyECGNo;
                        }
                        //Errors
                        string strErrors = row["Errors"].ToString();
                        // Counts rejected by checkStringValue keep their default; a non-numeric
                        // count throws from Convert.ToInt64 and propagates to the caller.
                        if (Data.CommonUtility.checkStringValue(strErrors))
                        {
                            trendChart.Errors = Convert.ToInt64(strErrors);
                        }
                        //Warnings
                        string strWarnings = row["Warnings"].ToString();
                        if (Data.CommonUtility.checkStringValue(strWarnings))
                        {
                            trendChart.Warnings = Convert.ToInt64(strWarnings);

                        }
                        //Infos
                        string strInfos = row["Infos"].ToString();
                        if (Data.CommonUtility.checkStringValue(strInfos))
                        {
                            trendChart.Infos = Convert.ToInt64(strInfos);
                        }

                        trendChartsData.Add(trendChart);
                    }
                }
            }
            catch
            {
                throw;
            }
            return trendChartsData;
        }

        /// <summary>
        /// Calculate report for a particular date
        /// </summary>
        /// <param name="reportDate"></param>
        public void CalculateReportForDate(DateTime reportDate)
        {
            try
            {
                // Holds the per-test totals summed over every completed job of the date.
                List<DataContracts.TrendChartContract> resultList = new List<DataContracts.TrendChartContract>();

                // Ids of jobs completed on the given date; each is handled independently.
                List<string> completedJobs = IXMEBEX.Aurora.MasterController.Data.JobProvider.JobProcess.Instance.GetCompletedJobsForDate(reportDate);

                foreach (var job in completedJobs)
                {
                    try
                    {
                        string reportFile = string.Empty;
                        // GetXMLReport already turns failures into an empty string, and such jobs
                        // are skipped.
                        string strReport = Instance.GetXMLReport(job, ref reportFile);
                        if (!string.IsNullOrEmpty(strReport))
                        {
                            // A report that is not well-formed XML throws here and is logged for
                            // that job only.
                            XDocument xDoc = XDocument.Parse(strReport);

                            var errors = GetXDocElements(xDoc, ErrorXmlElementName, job);
                            var warnings = GetXDocElements(xDoc, WarningXmlElementName, job);
                            var infos = GetXDocElements(xDoc, InfoXmlElementName, job);

                            // Totals from this job are added into resultList so a test seen in
                            // several jobs ends with one entry.
                            CombineJobReportData(resultList, errors, warnings, infos);
                        }

                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteToEventLog("ReportLogic error:> JobId: " + job + " :: " + ex.Message, "Trend Chart Report", EventLogEntryType.Error, Business.Properties.Resource.EventViewerFolder);
                    }
                }

                foreach (var testResult in resultList)
                {
                    try
                    {
                        // Each test is saved with its own call, so one failed save is logged and
                        // the others still run.
                        IXMEBEX.Aurora.MasterController.Data.ReportProvider.ReportProvider.Instance.SaveReportTrendCharts(testResult.TestId, reportDate, testResult.Errors, testResult.Warnings, testResult.Infos);
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteToEventLog("ReportLogic Save error:> TestId: " + testResult.TestId + " :: " + ex.Message, "Trend Chart Report", EventLogEntryType.Error, Business.Properties.Resource.EventViewerFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only failures outside the per-job and per-test loops, such as fetching the job
                // list, land here.
                EventLogger.WriteToEventLog("ReportLogic error:> " + ex.Message, "Trend Chart Report", EventLogEntryType.Error, Business.Properties.Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Gets the PSE report path for the given job id for getting the file stream & length.
        /// </summary>
        /// <param name="JobId"></param>
        /// <param name="strGVReport"></param>
        /// <returns></returns>
        public byte[] GetPSECertificatePDF(string JobId, ref string strGVReport)
        {
            // 1. Get the job information
            // 2. Get the report folder from the job information
            // 3. Compare the report folder with the config file's ReportPath key, i.e. configured report path
            //    from settings page
            // 4. If report folder != the ReportPath key value, then its in a cloud folder like S3
            // 4.1. In that case write the S3 file into local report folder and return the combined path for
            //      creating the Stream from that file.

            // Contains the data of the pse report pdf file
            byte[] fileData = null;

            // Set only when the PDF was read; drives the error message and log entry at the end.
            bool isFileExist = false;
            // Path last tried; stays empty when the job had no folder or Report.xml could not be
            // obtained, and that empty value then appears in the error message.
            string fileNameCombined = "";

            // Get the file name suffix to assign to the pdf file.
            var jobInfo = JobLogic.Instance.GetJobInfo(Convert.ToInt64(JobId));
            // The file name format comes from CommonLogic and is passed with an empty product
            // name.
            string pdfFileName = CommonLogic.Instance.GetPseCertificatePdfFileNameFormat();

            string reportFolder = ConfigurationManager.AppSettings["ReportPath"];

            //1. Get the job information from the request object
            if (jobInfo.ReportFolder != null)
            {
                //Created report folder path for report viewer
                string strReportFolder = jobInfo.JobStatusId == (int)JobStatus.AbortedApplication ?
                    ConfigurationManager.AppSettings["ReportPath"].ToString() :
                    jobInfo.ReportFolder;

                // HTTP folders need Report.xml locally first; the certificate is then read from,
                // or downloaded into, WebAppDownloads\jobId.
                if (strReportFolder != null && strReportFolder.IsHttp())
                {
                    string webReportFolderName = "WebAppDownloads";

                    string webReportFolder = reportFolder.CombinePath(webReportFolderName);
                    string jobReportFolder = webReportFolder.CombinePath(JobId);

                    bool downloadReport = DownloadReportXmlIfNotExists(strReportFolder, webReportFolder, JobId);
                    if (downloadReport)
                    {
                        string pdfFile = CommonLogic.Instance.GetWellFormedPDFFileName(JobId, jobInfo.ContainerName, "", pdfFileName, true, webReportFolder);
                        string fileNameWithExt = pdfFile + ".pdf";
                        fileNameCombined = jobReportFolder.CombinePath(fileNameWithExt);

                        bool fileExist = LongPathFile.Exists(fileNameCombined);
                        if (fileExist == true)
                        {
                            // Read the file as a stream and return it.
                            fileData = File.ReadAllBytes(fileNameCombined);
                            // Success is reported through strGVReport; fileData holds the file
                            // contents.
                            strGVReport = "Success";
                            isFileExist = true;
                        }
                        else
                        {
                            if (!LongPathDirectory.Exists(webReportFolder))
                            {
                                LongPathDirectory.Create(webReportFolder);
                            }

                            bool downloadSuccess = DownloadFileFromS3(strReportFolder, webReportFolder, JobId, fileNameWithExt);
                            if (downloadSuccess == true && LongPathFile.Exists(fileNameCombined) == true)
                            {
                                fileData = File.ReadAllBytes(fileNameCombined);
                                strGVReport = "Success";
                                isFileExist = true;
                            }
                        }
                    }
                }
                else
                {
                    // Local and share folders are only read in place from ReportFolder\jobId.
                    string pdfFile = CommonLogic.Instance.GetWellFormedPDFFileName(JobId, jobInfo.ContainerName, "", pdfFileName, true, strReportFolder);
                    string fileNameWithExt = pdfFile + ".pdf";
                    string reportFolderFileName = strReportFolder.CombinePath(JobId);
                    fileNameCombined = reportFolderFileName.CombinePath(fileNameWithExt);

                    bool fileExist = LongPathFile.Exists(fileNameCombined);
                    if (fileExist == true)
                    {
                        // Read the file as a stream and return it.
                        fileData = File.ReadAllBytes(fileNameCombined);
                        strGVReport = "Success";
                        isFileExist = true;
                    }
                }
            }

            // Any path that did not read the file sets the error text and logs it, and null is
            // returned.
            if (isFileExist == false)
            {
                strGVReport = "Error : Pse report file does not exist. " + fileNameCombined;
                EventLogger.WriteToEventLog("Pse report file does not exist. " + fileNameCombined,
                    "Pse Report",
                    EventLogEntryType.Error,
                    Properties.Resource.EventViewerFolder);
            }

            return fileData;
        }

        public string GetWebAppReportFolderPath()
        {
            string applicationPath = SystemManager.GetWebApplicationPath();
            // Report subfolder of the web application's path, returned without checking that it
            // exists.
            string webAppReportFolder = Path.Combine(applicationPath, "Report");

            return webAppReportFolder;
        }

        public string GetLocalTempReportPath()
        {
            // Fixed default, used when the LocalAuroraPath setting is empty or cannot be read.
            string ReportPath = @"C:\AuroraLocal\Report";

            try
            {   
                // A missing setting makes ToString throw; the catch logs it and the default path
                // is returned without the folder being created.
                string localAuroraPath = ConfigurationSettings.AppSettings["LocalAuroraPath"].ToString();
                if (!String.IsNullOrEmpty(localAuroraPath)) {
                    ReportPath = Path.Combine(localAuroraPath, "Report");
                }

                // The folder is created so callers can write into the returned path at once.
                if (!Directory.Exists(ReportPath))
                {
                    Directory.CreateDirectory(ReportPath);
                }
            }
            catch(Exception ex)
            {
                EventLogger.WriteToEventLog("Error creating temp directory" + ex.ToString(),
                "Pse Report",
                EventLogEntryType.Error,
                Properties.Resource.EventViewerFolder);
            }

            return ReportPath;
        }

        /// <summary>
        /// To create the Report directory and to shares the same for getting the data from the slave system.
        /// </summary>
        /// <param name="reportPath"></param>
        /// <returns></returns>
        public string ConfigureReportDirectory(string reportPath)
        {
            // Stays null only if the method throws, since every failure is rethrown.
            string location = null;

            try
            {
                // Validates the path through CheckDirectoryPath before anything is shared.
                AuroraPath.CheckDirectoryPath(reportPath);
                string reportFolder = reportPath;
                // An HTTP report path cannot be shared, so the local temp report folder is shared
                // and published in its place.
                if(reportFolder.IsHttp())
                {
                    reportFolder = GetLocalTempReportPath();
                }

                // Folders already given as UNC paths are not shared again.
                if(!reportFolder.StartsWith(@"\\"))
                {
                    SystemManager.ShareDirectory(reportFolder, "AuroraReport");
                }
                try
                {
                    // Failure to create the IIS virtual directory is ignored, so the share and
                    // config update still happen.
                    SystemManager.CreateIISReportVdir(Properties.Resource.Product, reportFolder);
                }
                catch
                {

                }
                
                // The ReportPath setting receives the UNC form of the folder, so for an HTTP input
                // it holds the local temp folder's share, not the URL.
                location = CommonLogic.Instance.GetUNCPath(reportFolder);

                // The config file is reopened before and after the change only to log the old and
                // new ReportPath values and the file they are in.
                var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                EventLogger.WriteToEventLog("Aurora report folder path before modification is " + config.AppSettings.Settings["ReportPath"].Value + " File path " + config.FilePath,
                                           "Settings", EventLogEntryType.Information, Properties.Resource.EventViewerFolder);

                CommonLogic.Instance.setAppConfig("ReportPath", location);
                config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                EventLogger.WriteToEventLog("Aurora report folder path after modification is " + config.AppSettings.Settings["ReportPath"].Value + " File path " + config.FilePath,
                                            "Settings", EventLogEntryType.Information, Properties.Resource.EventViewerFolder);
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Error while creating the share for the report folder" + ex.Message,
                                    "Report", EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
                // Every failure is logged and rethrown, so the caller sees the original exception.
                throw ex;
            }
            return location;
        }
        #endregion
    }
}
