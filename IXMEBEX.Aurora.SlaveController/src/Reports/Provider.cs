/*
 * Builds, merges and serves quality-check job reports kept in per-job working folders under a
 * configured working directory. Job status entries are read, written and deleted through one
 * file-based communication strategy keyed by job id. SaveCompleteReport drives the main path:
 * ConsolidateReport loads Report.xml, cleans the media path in JobInfo, appends MXF container
 * findings parsed from analyser output files, and folds their counts into the SummaryReport.
 * SaveCompleteReport then recomputes the job status in both the report and the status store, and
 * renames entries in view template files. Other methods pack or move report folders, delete them
 * with retries, and return raw or transformed report XML or error images for a job.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXMEBEX.Aurora.Shared.VUDataTransfer;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.SlaveController.ErrorReportInfo;
using System;
using System.Configuration;
using System.Xml;
using System.Resources;
using IXMEBEX.Aurora.Shared.Errors;
using System.Diagnostics;
using IXMEBEX.Licence;
using IXMEBEX.Aurora.Shared.Reports;
using System.Threading;
using IXMEBEX.Aurora.SlaveController.Reports.Properties;


namespace IXMEBEX.Aurora.SlaveController.Reports
{
    /// <summary>
    /// Apart from the communication strategy set in the constructor, no state is kept between
    /// calls; every other method works on the paths and XML documents passed in, or on paths built
    /// from the WorkingDirectory app setting.
    /// </summary>
    public class Provider
    {
        const string ImagePath = @"\images\";
        /// <summary>
        /// The three completed status entries as they appear in the job status array.
        /// SaveCompleteReport compares existing entries with these ignoring case, and writes these
        /// exact strings back.
        /// </summary>
        const string StatusNOErrorNoWarning = "Status=CompleteNoErrorsOrWarnings";
        const string StatusWithWarning = "Status=CompleteWithWarnings";
        const string StatusWithError = "Status=CompleteWithErrors";
        const int ERROR = 5;
        const int WARNING = 6;
        const int INFO = 1;
        /// <summary>
        /// Set once by the constructor to a FileBasedAccess instance. Every read, write and delete
        /// of job status entries in this class goes through it.
        /// </summary>
        ICommunicationStrategy communicationStrategy;


        public string[] ReadFromRegistry(string jobid)
        {
            // Callers treat the returned entries as strings that begin with keys such as
            // "Errors=", "Warnings=" and "Status=", and edit them by prefix.
            return this.communicationStrategy.Read(jobid);
        }

        public void WriteToRegistry(string jobid, string[] jobDetails)
        {

            // The whole array is stored for the job. SaveCompleteReport reads the array, edits
            // some entries and writes all of them back, so entries it does not touch are
            // preserved.
            communicationStrategy.Write(jobid, jobDetails);
        }

        
        /// <summary>
        /// This is a prefix check on canonical full paths. The appended separator stops "Jobs2"
        /// from matching "Jobs", and the comparison ignores case like the Windows file system.
        /// </summary>
        private static bool IsWithinFolder(string baseFolder, string path)
        {
            // GetFullPath resolves "." and ".." first. For example, with a base of C:\Work\Jobs/
            // the prefix becomes C:\Work\Jobs\, and a path of C:\Work\Jobs\..\x resolves to
            // C:\Work\x, which does not start with the prefix and is rejected.
            string basePath = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Walks the folder depth first: the files directly in a folder are added before any of its
        /// subfolders is visited. Each kept file is read whole into memory and stored as one
        /// resource.
        /// </summary>
        private void PackRecur(string folder, IResourceWriter rm)
        {
            string[] filenames = System.IO.Directory.GetFiles(@folder);
            foreach (string fname in filenames)
            {
                // Any name containing ".srv" or "thumbs.db" is left out of the pack. Resource keys
                // are the full file paths.
                if (!fname.Contains(".srv") && !fname.ToLower().Contains("thumbs.db"))
                {
                    // File.Open with only a mode opens the file for reading and writing with no
                    // sharing, so each packed file must be writable and not held open by another
                    // process, or the exception ends the whole pack.
                    Stream file1 = File.Open(fname, FileMode.Open);
                    byte[] data = new byte[file1.Length];
                    file1.Read(data, 0, (int)(data.GetLength(0)));
                    // Resource names must be unique within one writer. Full paths keep them
                    // distinct even when files in different subfolders share a name.
                    rm.AddResource(fname, data);
                    file1.Close();
                    file1.Dispose();
                }
            }

            string[] foldernames = Directory.GetDirectories(@folder);
            foreach (string fname in foldernames)
            {
                // Recursion has no depth limit; every subfolder under the starting folder is
                // packed.
                PackRecur(@fname, rm);
            }
        }
        /// <summary>
        /// Constructor which to Initialize the Report Provider
        /// </summary>
        /// <param name="folderPath"></param>
        public Provider(string folderPath)
        {
            // The folder is created if it is missing, but its path is not kept; later methods take
            // their own paths as arguments.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            // The strategy chosen here serves every status-store call made by this instance.
            communicationStrategy = new FileBasedAccess();
        }

        /// <summary>
        /// Get Job Status for requested jobId
        /// </summary>
        /// <param name="jobid"></param>
        /// <returns></returns>
        public string[] GetJobStatus(string jobid)
        {
            // The array comes straight from the strategy and is returned as read.
            string[] jobStatusInRegistry = ReadFromRegistry(jobid);

            // errwaItems is never assigned, so this method only returns what was read and writes
            // nothing.
            int[] errwaItems = null;

            if (errwaItems != null)
            {
                for (int i = 0; i < jobStatusInRegistry.Length; i++)
                {
                    if (jobStatusInRegistry[i].StartsWith("Errors="))
                    {
                        jobStatusInRegistry[i] = "Errors=" + errwaItems[0];
                    }

                    if (jobStatusInRegistry[i].StartsWith("Warnings="))
                    {
                        jobStatusInRegistry[i] = "Warnings=" + errwaItems[1];
                    }
                }

                WriteToRegistry(jobid, jobStatusInRegistry);
            }
           
            return jobStatusInRegistry;
        }

        /// <summary>
        /// Consolidates the job's Report.xml in memory and returns its unique error and warning
        /// counts as a two-item array; returns null when consolidation fails, in which case nothing
        /// is saved.
        /// </summary>
        private int[] GetJobStatusFromFile(string jobid)
        {
            int[] statusItems = null;
            // The WorkingDirectory setting must exist; a missing key gives null, and calling
            // ToString on it throws.
            string WorkingDirPath = ConfigurationSettings.AppSettings["WorkingDirectory"].ToString();
            // Format turns the setting into "<WorkingDirectory>/Jobs/". For example, C:\Work gives
            // C:\Work/Jobs/, a mixed-separator path that Windows accepts.
            string workingFolder = String.Format(WorkingDirPath + "/{0}/", "Jobs");
            string jobWorkingFolder = Path.Combine(workingFolder, jobid);

            string filePath = jobWorkingFolder + @"\Report.xml";
            string consolidatedReportPath = jobWorkingFolder + @"\ConsolidatedReport.xml";

            XmlDocument xmlDoc = new XmlDocument();

            bool isInValidReportXml = false;
            // The job folder is passed for both folder arguments.
            bool result = ConsolidateReport(xmlDoc, jobWorkingFolder, jobWorkingFolder, ref isInValidReportXml);
         
            if (result)
            {
                // Index 0 holds errors and index 1 warnings. They are read from the first //Errors
                // and //Warnings nodes after the summary step has already added the Mxf totals to
                // their UniqueCount.
                statusItems = new int[2];
                // Convert.ToInt16 throws above 32767.
                statusItems[0] = Convert.ToInt16(xmlDoc.SelectSingleNode("//Errors").Attributes["UniqueCount"].Value);
                statusItems[1] = Convert.ToInt16(xmlDoc.SelectSingleNode("//Warnings").Attributes["UniqueCount"].Value);
                // The merged document is written to ConsolidatedReport.xml, a separate file, so
                // Report.xml on disk is not overwritten by this method.
                xmlDoc.Save(consolidatedReportPath);
            }

            return statusItems;
        }

        /// <summary>
        /// Delete jobid key from registry
        /// </summary>
        /// <param name="jobid"></param>
        /// <returns></returns>
        public bool DeleteFromRegistry(string jobid)
        {
            // Returns whatever the strategy reports for removing the job's entries.
            return communicationStrategy.Delete(jobid);
        }
        /// <summary>
        /// Get Complete Report folder packed as a binary resource
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public byte[] GetBinaryCompleteReport(String filePath)
        {
            // Packs every file under filePath, except the names PackRecur leaves out, into a
            // resources stream in memory and returns its bytes. Each resource name is the file's
            // full path on this machine.
            MemoryStream mem = new MemoryStream();
            ResourceWriter packfolder = new ResourceWriter(mem);

            PackRecur(filePath, packfolder);


            // Generate must run before the stream is read, or the resource data is not written.
            packfolder.Generate();
            packfolder.Close();
            packfolder.Dispose();
            // MemoryStream.ToArray still returns the contents after the stream has been closed, so
            // the bytes can be taken after the writer's Close.
            byte[] fileBytes = mem.ToArray();
            mem.Close();
            mem.Dispose();
            return fileBytes;
        }

        /// <summary>
        ///  Consolidate and save the Complete Report
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="reportFolderPath"></param>
        /// <returns></returns>
        public bool SaveCompleteReport(String filePath, String reportFolderPath, ref bool isInValidReportXml)
        {
            // Consolidates Report.xml, sets the JobInfo Status from the summary counts, saves the
            // report, renames entries in view template files, and finally rewrites the Errors,
            // Warnings and Status entries in the status store. It returns false only when
            // consolidation fails; exceptions raised after that reach the caller.
            bool result = false;
            // The merged document is saved over the original Report.xml at this path.
            string reportFilePath = filePath + @"\Report.xml";
            // Stays empty unless JobInfo is found in the saved document below.
            string mediaFilePath = "";
            XmlDocument xmlDoc = new XmlDocument();

            // isInValidReportXml is set by ConsolidateReport only when Report.xml cannot be
            // loaded, so a caller can tell a broken report from a missing one.
            result = ConsolidateReport(xmlDoc, filePath, reportFolderPath, ref isInValidReportXml);

            if (!result)
            {
                return result;
            }


            string jobStatus = "";
            int errorCount = 0;
            int warningCount = 0;
            int infoCount = 0;

            try
            {
                // All four lookups must succeed. A missing node or attribute, or a count that is
                // not an integer, throws out of the method before anything is saved or written to
                // the status store.
                jobStatus = xmlDoc.SelectSingleNode("//JobInfo").Attributes["Status"].Value;
                // These UniqueCount values already include the Mxf totals that
                // GenerateSummaryReport added during consolidation.
                errorCount = System.Convert.ToInt32(xmlDoc.SelectSingleNode("//SummaryReport/Errors").Attributes["UniqueCount"].Value);
                warningCount = System.Convert.ToInt32(xmlDoc.SelectSingleNode("//SummaryReport/Warnings").Attributes["UniqueCount"].Value);
                infoCount = System.Convert.ToInt32(xmlDoc.SelectSingleNode("//SummaryReport/Infos").Attributes["UniqueCount"].Value);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The job id used for the status store at the end is read from the report itself, not
            // taken from the caller.
            string jobId = xmlDoc.SelectSingleNode("//AuroraReport/JobInfo").Attributes["JobId"].Value;
            // Status is changed only when it is empty or already a "Completed" form, so other
            // states are left as they are. With all counts at 0, the existing value stays.
            if (jobStatus.Equals("") || jobStatus.StartsWith("Completed"))
            {
                // Errors take priority over warnings, and warnings over infos. For example, 2
                // errors and 5 warnings give "Completed, with Errors"; 0 errors, 0 warnings and 4
                // infos give "Completed".
                if (errorCount > 0)
                {
                    xmlDoc.SelectSingleNode("//AuroraReport/JobInfo").Attributes["Status"].Value = "Completed, with Errors";
                }
                else if (warningCount > 0)
                {
                    xmlDoc.SelectSingleNode("//AuroraReport/JobInfo").Attributes["Status"].Value = "Completed, with Warnings";
                }
                else if(infoCount > 0)
                {
                    xmlDoc.SelectSingleNode("//AuroraReport/JobInfo").Attributes["Status"].Value = "Completed";
                }
            }

            // result is always true at this point, because a failed consolidation returned
            // earlier.
            if (result)
            {
                // The merged document replaces Report.xml on disk, so a later consolidation of the
                // same folder starts from these merged contents.
                xmlDoc.Save(reportFilePath);
            }
            
            // JobInfo is looked up again; if it is absent the template names below are set from an
            // empty mediaFilePath.
            XmlNode auroraReport = xmlDoc.SelectSingleNode("//AuroraReport/JobInfo");
            if (auroraReport != null)
            {
                // For example, Filepath "D:\media\clip.mxf" and End "00:01:00:00" give
                // "clip.mxf:00:01:00:00". Both attributes must exist on JobInfo, or the exception
                // reaches the caller.
                mediaFilePath = System.IO.Path.GetFileName(auroraReport.Attributes["Filepath"].Value) + ":" + auroraReport.Attributes["End"].Value;
            }

            //Start Edit to Correct MediaInfo, and branch names in View files
            if (System.IO.File.Exists(filePath + @"\template-out.xml"))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities referenced by
                // the template.
                doc.XmlResolver = null;

                doc.Load(filePath + @"\template-out.xml");
                // auroraReport is reused here for the first Template element of the template file.
                auroraReport = doc.SelectSingleNode("//Template");
                if (auroraReport != null)
                {
                    // The view template name becomes "<media file name>:<End>". This assumes
                    // JobInfo was found above; otherwise mediaFilePath is empty.
                    auroraReport.Attributes["name"].Value = mediaFilePath;
                    // A path starting with "//" searches from the document root, not from the
                    // first child, so FirstChild only has to exist for the lookup to run.
                    XmlNode xnlQCFile = auroraReport.FirstChild.SelectSingleNode("//QCTests");
                    if (xnlQCFile != null)
                    {
                        if (System.IO.File.Exists(filePath + @"\branch.QCTests-Out.xml"))
                        {
                            // The QCTests reference is pointed at the branch output file only when
                            // that file is present.
                            xnlQCFile.Attributes["file"].Value = "branch.QCTests-Out.xml";
                        }
                    }
                }
                // The template is saved even when no Template element was found.
                doc.Save(filePath + @"\template-out.xml");

                if (System.IO.File.Exists(filePath + @"\branch.QCTests-Out.xml"))
                {
                    // Loading replaces everything doc held, so the rename below applies to the
                    // branch output file.
                    doc.Load(filePath + @"\branch.QCTests-Out.xml");
                    auroraReport = doc.SelectSingleNode("//Template");
                    if (auroraReport != null)
                    {
                        // For example, "clip.mxf:00:01:00:00" becomes
                        // "clip.mxf:00:01:00:00-branch.QCTests-Out".
                        auroraReport.Attributes["name"].Value = mediaFilePath + "-branch.QCTests-Out";
                    }
                }
                // This saves whatever doc holds. If branch.QCTests-Out.xml does not exist, that is
                // the template document, which is written out under this name.
                doc.Save(filePath + @"\branch.QCTests-Out.xml");
            }
            //End Edit to Correct MediaInfo, and branch names in View files
            string[] jobStatus1 = ReadFromRegistry(jobId);

            // Entries are rewritten in place by their prefix; entries with other keys are copied
            // back unchanged, and a key missing from the array is not added.
            for (int i = 0; i < jobStatus1.Length; i++)
            {
                if (jobStatus1[i].StartsWith("Errors="))
                {
                    // The counts come from the summary, so the status store matches what the saved
                    // report shows.
                    jobStatus1[i] = "Errors=" + errorCount;
                }

                if (jobStatus1[i].StartsWith("Warnings="))
                {
                    jobStatus1[i] = "Warnings=" + warningCount;
                }

                if (jobStatus1[i].StartsWith("Status="))
                {
                    // The trimmed copy is used only for the comparison; the value written below
                    // has no surrounding whitespace.
                    string jobStsunStRmv = jobStatus1[i].Trim();
                    // The entry is rewritten only when it already holds one of the three completed
                    // statuses, so other in-progress states are left alone.
                    if (StatusNOErrorNoWarning.Equals(jobStsunStRmv, StringComparison.OrdinalIgnoreCase) || StatusWithWarning.Equals(jobStsunStRmv, StringComparison.OrdinalIgnoreCase) || StatusWithError.Equals(jobStsunStRmv, StringComparison.OrdinalIgnoreCase))
                    {                          
                        // Same priority as the report status. For example, 0 errors and 3 warnings
                        // give "Status=CompleteWithWarnings"; with all three counts at 0 the entry
                        // keeps its old value.
                        if (errorCount > 0)
                        {
                            jobStatus1[i] = StatusWithError;
                        }
                        else if (warningCount > 0)
                        {
                            jobStatus1[i] = StatusWithWarning;
                        }
                        else if (infoCount > 0)
                        {
                            jobStatus1[i] = StatusNOErrorNoWarning;
                        }
                    }
                }
            }

            // The full array is written back even if no entry changed.
            WriteToRegistry(jobId, jobStatus1);


            return (result);
        }


       
        /// <summary>
        /// Loads filePath\Report.xml into the caller's xmlDoc and merges into it: sets a relative
        /// Path on the root, cleans the media path in JobInfo, then appends the Mxf container
        /// findings and their summary counts. It returns true only when all of this runs without an
        /// exception; saving the document is left to the caller.
        /// </summary>
        public bool ConsolidateReport(XmlDocument xmlDoc, String filePath, String reportFolderPath, ref bool isInValidReportXml)
        {
            bool result = false;
            string reportFilePath = filePath + @"\Report.xml";
            // temp_report.xml is written only when the EnableTempReport setting is 1.
            string tempFilePath = filePath + @"\temp_report.xml";

            ErrorMap consolidatedErrorsMap = new ErrorMap();
            ErrorMap consolidatedWarningsMap = new ErrorMap();
            ErrorMap consolidatedInfoMap = new ErrorMap();

            // Without a Report.xml nothing is merged, and the caller sees false with
            // isInValidReportXml left unchanged.
            if (!File.Exists(reportFilePath))
            {
                return false;
            }

            try
            {
                // Set before Load so that external DTDs and entities in the report are not
                // resolved.
                xmlDoc.XmlResolver = null;
                try
                {
                xmlDoc.Load(reportFilePath);
                }
                catch(Exception e)
                {
                    // The logged text joins the full exception with the inner exception's message
                    // when there is one.
                    string err = e.ToString();
                    if (e.InnerException != null)
                    {
                        err = err + " " + e.InnerException.Message.ToString();
                    }
                    EventLogger.WriteToEventLog("Error while loading report XML " + err, "Slave Report Provider ConsolidateReport", EventLogEntryType.Error, Resource.EventViewerFolder);
                    // Only a load failure sets isInValidReportXml. Later failures also return
                    // false but leave the flag clear.
                    isInValidReportXml = true;
                    return false;
                }
                int intSaveTempReport = 0;
                // A value that is not an integer leaves intSaveTempReport at 0, but a missing key
                // throws on ToString and the outer catch turns that into false.
                Int32.TryParse(ConfigurationSettings.AppSettings["EnableTempReport"].ToString(), out intSaveTempReport);

                // File.Copy without overwrite throws if temp_report.xml is already there. The
                // outer catch then turns the whole consolidation into false.
                if(intSaveTempReport == 1)
                    File.Copy(reportFilePath, tempFilePath);

                // The root AuroraReport element must exist, or the append below throws and the
                // method returns false.
                XmlNode xmlRemoveNode = xmlDoc.SelectSingleNode("//AuroraReport");
                XmlAttribute reportPath = xmlDoc.CreateAttribute("Path");
                reportPath.Value = ".";
                // Attributes.Append replaces an existing attribute of the same name, so a Path set
                // earlier by SaveInCompleteReport becomes ".".
                xmlRemoveNode.Attributes.Append(reportPath);


                // JobInfo must exist with JobId and Filepath attributes. GetValue(0) below also
                // throws if the stored array for the media entry is empty; each of these ends in
                // the outer catch and a false result.
                XmlNode xmlNode = xmlDoc.SelectSingleNode("//AuroraReport/JobInfo");
                // The media path is read from the entry "Media <JobId>", and its first value is
                // used.
                string filePathToUse = ReadFromRegistry("Media " + xmlNode.Attributes["JobId"].Value).GetValue(0).ToString();
                

                 try
                {
                     // Local paths are left as they are; only FTP and HTTP forms are rewritten,
                     // and any failure in this block keeps the value as read.
                     if(PathExtensions.IsFtp(filePathToUse) || PathExtensions.IsHttp(filePathToUse))
                    {
                     if(PathExtensions.IsPresignedUrl(filePathToUse))
                     {
                        try
                        {
                           Uri uri = new Uri(filePathToUse); //HTTP(s)://<BUCKET NAME>.s3.amazonaws.com/<FILE NAME>
                           filePathToUse = uri.Scheme + "://" + uri.Authority + uri.AbsolutePath;
                        }
                        catch (Exception e)
                        {
                            // When the URI does not parse, only a log entry is written and the
                            // original value is kept.
                            EventLogger.WriteToEventLog("Error while parsing PresignedUrl", "Slave Report Provider ConsolidateReport", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                     }
                     else
                     {
                    int pos1 = filePathToUse.IndexOf("//") ;
                    string prefix = filePathToUse.Substring(0, pos1 + 2);
                    string filePathRtUserInfo = filePathToUse.Substring(pos1 + 2);
                    int startOfPath = filePathRtUserInfo.IndexOf("@");
                    string routUserInfo = filePathRtUserInfo.Substring(0, startOfPath);
                    int posOfPassCol = routUserInfo.IndexOf(":");
                    if(posOfPassCol != -1 && startOfPath != -1 )
                    filePathToUse = prefix + filePathRtUserInfo.Substring(startOfPath + 1);
                     }
                    }
                }
                catch (Exception e)
                {
                     //Do nothing let the old path stay
                }
                // The stored media path, cleaned or not, replaces whatever Filepath Report.xml
                // held.
                xmlNode.Attributes["Filepath"].Value = filePathToUse;

                /* Logic to Update Common Error MXF Ranges */
              
                string testNumber = string.Empty;
                // Both are filled by GenerateMxfErrorReport with the test number and name it
                // chose, and stay empty if no container test applied; the summary step labels its
                // entries with them.
                string testName = string.Empty;
                // The Mxf sections must be generated before the summary, because the summary
                // counts the //MxfError, //MxfWarning and //MxfInfo nodes they create.
                GenerateMxfErrorReport(filePath, xmlDoc, ref testNumber, ref testName);
                GenerateSummaryReport(xmlDoc, testNumber, testName);

                //Logic to Update Common Error MXF Ranges End
                result = true;
            }
            catch (IOException ioex)
            {
            }
            catch (Exception ex)
            {
            }

            // Any exception after the load, including from the steps above, leaves result false,
            // and the caller's xmlDoc may already hold some of the changes.
            return result;
        }



        /// <summary>
        /// Move all Error reports not related to PNG to the end of Image list.
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="streamCode"></param>
        /// <param name="reportPath"></param>
        public void MoveNonPngErrors(XmlDocument xml, string streamCode, string reportPath)
        {
            // Items whose Pi is -1 (not tied to a frame image) are moved under AuroraReport. Only
            // the first item for each Rn + Ti is kept; later duplicates are removed.
            XmlNodeList imList = xml.SelectSingleNode("//StreamInfo[@StreamCode='" + streamCode + "']/ComplianceCheck").SelectNodes("Im[@Pi='-1']");
            // The moved Im elements become children of the root; AppendChild removes each one from
            // ComplianceCheck in the same step.
            XmlNode parentNode = xml.SelectSingleNode("//AuroraReport");
            // Each key is Rn followed directly by Ti, with no separator between them.
            List<string> RnTiKey = new List<string>();
            foreach (XmlNode im in imList)
            {
                // Every matched Im must have Rn and Ti attributes; a missing one throws out of the
                // method.
                string rn = im.Attributes["Rn"].Value;
                string ti = im.Attributes["Ti"].Value;

                if (!RnTiKey.Contains(rn + ti))
                {
                    RnTiKey.Add(rn + ti);
                    parentNode.AppendChild(im);
                }
                else
                {
                    // Later duplicates are deleted from their original parent instead of being
                    // moved.
                    im.ParentNode.RemoveChild(im);
                }
            }
        }


        /// <summary>
        /// Remove all Error Reports that has duplicate occurance 
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="streamCode"></param>
        /// <param name="reportPath"></param>
        public void RemoveDuplicateContainerErrors(XmlDocument xml, string streamCode, string reportPath)
        {

            // The first Im for each Rn + Ti is kept, in document order. Note that concatenation
            // lets different pairs collide, for example "1"+"23" and "12"+"3".
            XmlNodeList mxfReports = xml.SelectNodes("//AuroraReport/Im");

            // Only direct Im children of the root are checked, which is where MoveNonPngErrors
            // places the items it moves.
            List<string> tiRnKey = new List<string>();
            foreach (XmlNode mxfReport in mxfReports)
            {
                string rn = mxfReport.Attributes["Rn"].Value;
                string ti = mxfReport.Attributes["Ti"].Value;

                if (!tiRnKey.Contains(rn + ti))
                {
                    tiRnKey.Add(rn + ti);
                }
                else
                {
                    // Only later occurrences are removed, so the first one keeps its position.
                    mxfReport.ParentNode.RemoveChild(mxfReport);
                }
            }
        }
        /// <summary>
        /// Generate Consolidated Report
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="streamCode"></param>
        /// <param name="streamType"></param>
        /// <param name="consolidatedErrors"></param>
        /// <param name="consolidatedWarnings"></param>
        /// <param name="consolidatedInfo"></param>
        public void GenerateConsolidatedReport(XmlDocument xmlDoc, string streamCode, string streamType,
                                                       ErrorMap consolidatedErrors, ErrorMap consolidatedWarnings, ErrorMap consolidatedInfo)
        {
            try
            {
                // Both StreamCode and StreamType must match; the two values are placed between
                // single quotes inside the XPath expression.
                XmlNode complianceCheckNode = xmlDoc.SelectSingleNode("//StreamInfo[@StreamCode='" + streamCode + "'and @StreamType='" + streamType + "']/ComplianceCheck");
                // The node is cleared, then filled in fixed Error, Warning, Info order. A missing
                // stream node throws and is swallowed, leaving the report unchanged.
                complianceCheckNode.RemoveAll();

                // RemoveAll drops the node's children and its attributes but keeps the node, so
                // generateImTags finds it again through the same StreamInfo match.
                generateImTags(xmlDoc, streamCode, streamType, consolidatedErrors, "Error");
                generateImTags(xmlDoc, streamCode, streamType, consolidatedWarnings, "Warning");
                generateImTags(xmlDoc, streamCode, streamType, consolidatedInfo, "Info");
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Method Writes the Im Nodes to the Report.
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="streamCode"></param>
        /// <param name="streamType"></param>
        /// <param name="consolidatedErrorsAndWarnings"></param>
        public void generateImTags(XmlDocument xmlDoc, string streamCode, string streamType,
                                           ErrorMap consolidatedErrorsAndWarnings, string level)
        {

            // rootNode must exist; when it is null, the first append throws.
            XmlNode rootNode = xmlDoc.SelectSingleNode("//StreamInfo[@StreamCode='" + streamCode + "'and @StreamType='" + streamType + "']/ComplianceCheck");

            // One Im element is written for each map entry, in the map's enumeration order, and T
            // records the level passed in, such as "Error".
            foreach (KeyValuePair<string, ErrorInfo> element in consolidatedErrorsAndWarnings )
            {
                XmlElement imTag = xmlDoc.CreateElement("Im");

                XmlAttribute imTagName = xmlDoc.CreateAttribute("Name");
                imTagName.Value = element.Value.Name;
                imTag.Attributes.Append(imTagName);

                XmlAttribute imTagTi = xmlDoc.CreateAttribute("Ti");
                // Ti is given the error's Name, the same value written to the Name attribute.
                imTagTi.Value = element.Value.Name;
                imTag.Attributes.Append(imTagTi);

                XmlAttribute imTagCategory = xmlDoc.CreateAttribute("Category");
                imTagCategory.Value = element.Value.Category;
                imTag.Attributes.Append(imTagCategory);

                XmlAttribute imTagRn = xmlDoc.CreateAttribute("Rn");
                imTagRn.Value = element.Value.Rule;
                imTag.Attributes.Append(imTagRn);

                XmlAttribute imTagM = xmlDoc.CreateAttribute("M");
                imTagM.Value = element.Value.Message;
                imTag.Attributes.Append(imTagM);

                XmlAttribute imTagM2 = xmlDoc.CreateAttribute("M2");
                imTagM2.Value = element.Value.Message2;
                imTag.Attributes.Append(imTagM2);

                XmlAttribute imTagT = xmlDoc.CreateAttribute("T");
                imTagT.Value = level;
                imTag.Attributes.Append(imTagT);

                XmlAttribute imTagpng = xmlDoc.CreateAttribute("Png");
                imTagpng.Value = element.Value.Png;
                imTag.Attributes.Append(imTagpng);

                // Count on Ranges equals the number of Range children written below.
                XmlElement imNodeRange = xmlDoc.CreateElement("Ranges");

                XmlAttribute imRangeCountAttr = xmlDoc.CreateAttribute("Count");
                imRangeCountAttr.Value = element.Value.FrameRangeList.Count.ToString();
                imNodeRange.Attributes.Append(imRangeCountAttr);

                for (int errRange = 0; errRange < element.Value.FrameRangeList.Count; errRange++)
                {
                    XmlElement rangeNode = xmlDoc.CreateElement("Range");
                    XmlElement messageNode = xmlDoc.CreateElement("Message");
                    // A null message leaves the Message element empty. InnerXml parses the text as
                    // markup, so it is inserted as XML content and not escaped.
                    if (element.Value.FrameRangeList[errRange].FromFrame.Message != null)
                    messageNode.InnerXml = element.Value.FrameRangeList[errRange].FromFrame.Message.ToString();
                    rangeNode.AppendChild(messageNode);
                    XmlElement startsAtNode = xmlDoc.CreateElement("StartsAt");
                    // Fr is created here but given its value and appended only after EndsAt is
                    // built, so StartsAt ends up with Gop, Time, ViewId and then Fr.
                    XmlAttribute FrAttr = xmlDoc.CreateAttribute("Fr");
                    XmlAttribute GopAttr = xmlDoc.CreateAttribute("Gop");
                    GopAttr.Value = element.Value.FrameRangeList[errRange].FromFrame.Gop;
                    startsAtNode.Attributes.Append(GopAttr);
                    XmlAttribute TimeAttr = xmlDoc.CreateAttribute("Time");
                    TimeAttr.Value = element.Value.FrameRangeList[errRange].FromFrame.Time;
                    startsAtNode.Attributes.Append(TimeAttr);
                    XmlAttribute ViewIdAttr = xmlDoc.CreateAttribute("ViewId");
                    ViewIdAttr.Value = element.Value.FrameRangeList[errRange].FromFrame.ViewId;
                    startsAtNode.Attributes.Append(ViewIdAttr);
                    rangeNode.AppendChild(startsAtNode);
                    XmlElement continuousForNode = xmlDoc.CreateElement("ContinuousFor");
                    XmlAttribute numberOfframesAttribute = xmlDoc.CreateAttribute("NumberOfFrames");
                    // NumberOfFrames is To minus From, so a single-frame range gives 0. For
                    // example, frames 100 to 104 give 4.
                    int rangeTotalToCount = element.Value.FrameRangeList[errRange].ToFrame.Index - element.Value.FrameRangeList[errRange].FromFrame.Index;
                    // EndsAt mirrors StartsAt, using the range's ToFrame.
                    XmlElement toFrameNode = xmlDoc.CreateElement("EndsAt");
                    XmlAttribute toFrAttr = xmlDoc.CreateAttribute("Fr");
                    XmlAttribute ToGopAttr = xmlDoc.CreateAttribute("Gop");
                    ToGopAttr.Value = element.Value.FrameRangeList[errRange].ToFrame.Gop;
                    toFrameNode.Attributes.Append(ToGopAttr);
                    XmlAttribute ToTimeAttr = xmlDoc.CreateAttribute("Time");
                    ToTimeAttr.Value = element.Value.FrameRangeList[errRange].ToFrame.Time;
                    toFrameNode.Attributes.Append(ToTimeAttr);
                    XmlAttribute ToViewIdAttr = xmlDoc.CreateAttribute("ViewId");
                    ToViewIdAttr.Value = element.Value.FrameRangeList[errRange].ToFrame.ViewId;
                    toFrameNode.Attributes.Append(ToViewIdAttr);
                    FrAttr.Value = element.Value.FrameRangeList[errRange].FromFrame.Index.ToString();
                    numberOfframesAttribute.Value = rangeTotalToCount.ToString();
                    toFrAttr.Value = element.Value.FrameRangeList[errRange].ToFrame.Index.ToString();
                    continuousForNode.Attributes.Append(numberOfframesAttribute);
                    rangeNode.AppendChild(continuousForNode);
                    startsAtNode.Attributes.Append(FrAttr);
                    toFrameNode.Attributes.Append(toFrAttr);
                    // Each Range holds Message, StartsAt, ContinuousFor and EndsAt, in that order.
                    rangeNode.AppendChild(toFrameNode);
                    imNodeRange.AppendChild(rangeNode);
                }
                imTag.AppendChild(imNodeRange);
                rootNode.AppendChild(imTag);
            }
            
        }

        /// <summary>
        /// Return True if AS-11 license is valid
        /// </summary>
        /// <returns></returns>
        public bool IsAS11OrMetaglueLicenseAvailable()
        {
            string errorOutputFromLicenceAPI = "";
            string isValidToShow = "";

            // The result is true when the returned setting contains "On", compared with case.
            isValidToShow = LicenseFactory.Instance.GetStdMetaglueProcessing(out errorOutputFromLicenceAPI);

            if (isValidToShow.Contains("On"))
            {
                return true;
            }

            return false;

        }

        /// <summary>
        /// Return True if AS-10 license is valid
        /// </summary>
        /// <returns></returns>
        public bool IsAS10LicenseAvailable()
        {
            string errorOutputFromLicenceAPI = "";

            // Passes through the licence factory's answer for AS-10.
            if (LicenseFactory.Instance.GetAS10Enabled(out errorOutputFromLicenceAPI))
            {
                return true;
            }
            return false;
        }

        public void GenerateMxfErrorReport(string filePath, XmlDocument xmlDoc, ref string strTestNumber,ref string strTestName)
        {
            try
            {
                // Cleared first so that a failure before any test is chosen gives empty values to
                // the summary step.
                strTestNumber = "";
                strTestName = "";

                string branchTstFilePath = filePath + @"\branch.QCTests.xml";
                XmlDocument xmlFile = new XmlDocument();
                xmlFile.XmlResolver = null;
                // A missing or unreadable branch.QCTests.xml throws here; the catch ends the
                // method with both values empty and no dark metadata added.
                xmlFile.Load(branchTstFilePath);
                // Setup 300 takes precedence. AS-11 (7685) is tried only when it is absent, and
                // AS-10 (7684) only when AS-11 did not apply. Within a folder, the first matching
                // file found ends the search.
                XmlNode setup = xmlFile.SelectSingleNode("//Setup[@id='300']");//300 MXF Container Syntax

                //300 - MXF Container Syntax
                if (setup != null)
                {
                    // Only the first file in the folder that matches either pattern is used, so
                    // which parser runs depends on which kind of file comes first in the listing.
                    string[] fileEntries = Directory.GetFiles(filePath);
                    foreach (string filename in fileEntries)
                    {
                        if (filename.EndsWith("Standard-Compliance-error-tables.xml"))
                        {
                            strTestNumber = "1100";
                            strTestName = "MXF Container Syntax";
                            GenerateIRTMxfErrorReport(filename, xmlDoc, strTestNumber);
                            break;
                        }
                        else if (filename.EndsWith(".tst.xml"))
                        {
                            strTestNumber = "1110";
                            strTestName = "MXF Container Syntax";
                            // setup is passed by ref so that the parser can read its
                            // IgnoreSpecificErrors child for ids to suppress or downgrade.
                            GenerateMetaGlueMxfErrorReport(filename, xmlDoc, strTestNumber, ref setup);
                            break;
                        }
                    }
                }
                else
                {
                    string errorOutputFromLicenceAPI = "";
                    LicenseFactory.Instance.GetStdMetaglueProcessing(out errorOutputFromLicenceAPI);

                    if (strTestNumber == string.Empty)
                    {
                        setup = xmlFile.SelectSingleNode("//Setup[@id='7685']"); //as-11
                        // Both the setup node and a licence are needed; otherwise the number is
                        // reset so that the AS-10 check below runs.
                        if (setup != null && IsAS11OrMetaglueLicenseAvailable())
                        {
                            // The number and name are set before searching for a file, so they are
                            // reported to the summary even when no .tst.xml is present.
                            strTestNumber = "7685";
                            strTestName = "AS-11 MXF Container Restrictions";

                            string[] fileEntriestests = Directory.GetFiles(filePath);
                            foreach (string filename in fileEntriestests)
                            {
                                if (filename.EndsWith(".tst.xml"))
                                {
                                    GenerateMetaGlueMxfErrorReport(filename, xmlDoc, strTestNumber, ref setup);
                                    break;
                                }
                            }


                        }
                        else
                        {
                            strTestNumber = string.Empty;
                        }
                    }


                    if (strTestNumber == string.Empty)
                    {
                        setup = xmlFile.SelectSingleNode("//Setup[@id='7684']"); //as-10
                        if (setup != null && IsAS10LicenseAvailable())
                        {
                            strTestNumber = "7684";
                            strTestName = "AS-10 PAD MXF Container Restrictions";

                            string[] fileEntriestests = Directory.GetFiles(filePath);
                            foreach (string filename in fileEntriestests)
                            {
                                if (filename.EndsWith(".tst.xml"))
                                {
                                    GenerateMetaGlueMxfErrorReport(filename, xmlDoc, strTestNumber, ref setup);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Dark metadata is collected for every branch, including when no container test
                // matched.
                GenerateMXFDarkMetaDataAndOperationalPattern(xmlDoc, filePath);
            }
            catch (Exception e)
            {

            }

        }
        public List<string> GetIgnorableErrorIds(ref XmlNode categoryNode, ref bool suppressCompletely)
        {
            // The IgnoreSpecificErrors child must exist; otherwise OuterXml on null throws, and
            // GenerateMetaGlueMxfErrorReport catches it.
            XmlNode ignoreSpecificErrors = categoryNode.SelectSingleNode("IgnoreSpecificErrors");
            char cs = ' ';
            string idStr = "";

            // The setup node's XML is split on spaces, so an attribute value that contains a space
            // would be cut short. The ids come back comma-separated. For example,
            // IgnorableErrorIDs="7685.12,7685.40" gives ["7685.12","7685.40"].
            String[] spItems = ignoreSpecificErrors.OuterXml.Split(cs);
            foreach (String element in spItems)
            {
                cs = ',';
                string IgErId = "IgnorableErrorIDs=";
                int igErIdPos = element.IndexOf(IgErId);
                if (igErIdPos != -1)
                {
                    // The text after "IgnorableErrorIDs=" becomes the id string. For example, the
                    // token IgnorableErrorIDs="7685.12,7685.40" gives 7685.12,7685.40 once the
                    // quotes are trimmed.
                    idStr = element.Substring(igErIdPos + IgErId.Length);
                    // Trim strips double quotes from both ends of the value.
                    idStr = idStr.Trim(new char[] { '\"' });
                    continue;
                }

                string sceErr = "SuppressErrorsCompletely=";
                igErIdPos = element.IndexOf(sceErr);
                if (igErIdPos != -1)
                {
                    sceErr = element.Substring(igErIdPos + sceErr.Length);
                    sceErr = sceErr.Trim(new char[] { '\"' });
                    // Only "no" or "yes", in any case, change suppressCompletely; any other value
                    // leaves it as the caller set it.
                    if (sceErr.ToLower() == "no")
                    {
                        suppressCompletely = false;
                    }
                    else if (sceErr.ToLower() == "yes")
                    {
                        suppressCompletely = true;
                    }

                    continue;
                }
            }

            cs = ',';
            List<string> igItems = new List<string>();
            // With no IgnorableErrorIDs attribute, idStr stays empty and the result is a single
            // empty string rather than an empty list.
            String[] iditems = idStr.Split(cs);
            igItems.AddRange(iditems);

            return igItems;

        }

        /// <summary>
        /// Reads an error-tables file whose entries are analyzer:Error, analyzer:Warning and
        /// analyzer:Info elements, groups each kind by validation rule number, and appends one
        /// Mxf&lt;Kind&gt;s block per kind to xmlDoc.
        /// </summary>
        public void GenerateIRTMxfErrorReport(string filePath, XmlDocument xmlDoc, string strTestNumber)
        {
            try
            {
                // The first ComplianceCheck in the report receives all three blocks.
                XmlNode complianceCheckNode = xmlDoc.SelectSingleNode("//ComplianceCheck");

                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(filePath);

                List<string> xmlNodeNames = new List<string>();
                xmlNodeNames.Add("Error");
                xmlNodeNames.Add("Warning");
                xmlNodeNames.Add("Info");

                foreach (string xmlElementName in xmlNodeNames)
                {
                    XmlElement mxfErrorsWarningsInfos = xmlDoc.CreateElement("Mxf" + xmlElementName + "s");
                    // GetElementsByTagName matches the qualified name, so the analyzer prefix must
                    // appear in the file exactly as written here.
                    XmlNodeList mxfErrorsWarningsOrInfos = xml.GetElementsByTagName("analyzer:" + xmlElementName);
                    // Rule numbers are ordered as strings, not as numbers, so "100" comes before
                    // "20".
                    SortedDictionary<string, List<string>> mxfErrorAndWarningCount = new SortedDictionary<string, List<string>>();
                    List<string> tmpValList = null;
                    string SEP = "|";
                    foreach (XmlNode mxfErrorWarningOrInfo in mxfErrorsWarningsOrInfos)
                    {
                        // Each entry needs ValidationRuleNumber, ByteOffset and Message children.
                        // A missing one throws, and the catch abandons the rest of the file,
                        // keeping blocks already appended for earlier kinds.
                        string ruleNumber = mxfErrorWarningOrInfo["analyzer:ValidationRuleNumber"].InnerText;
                        string byteOffset = mxfErrorWarningOrInfo["analyzer:ByteOffset"].InnerText;
                        string message = mxfErrorWarningOrInfo["analyzer:Message"].InnerText;

                        if (mxfErrorAndWarningCount.ContainsKey(ruleNumber))
                        {
                            tmpValList = (List<string>)mxfErrorAndWarningCount[ruleNumber];
                            // Every occurrence is kept, repeats included, so Instances equals the
                            // number of entries for the rule.
                            tmpValList.Add(byteOffset + SEP + message);
                            mxfErrorAndWarningCount[ruleNumber] = tmpValList;
                        }
                        else
                        {
                            tmpValList = new List<string>();
                            tmpValList.Add(byteOffset + SEP + message);
                            mxfErrorAndWarningCount.Add(ruleNumber, tmpValList);
                        }
                    }

                    foreach (KeyValuePair<string, List<string>> kvp in mxfErrorAndWarningCount)
                    {
                        XmlElement mxfErrorOrWarning = xmlDoc.CreateElement("Mxf" + xmlElementName);
                        XmlAttribute testIdAttr = xmlDoc.CreateAttribute("TestId");
                        testIdAttr.Value = strTestNumber;
                        mxfErrorOrWarning.Attributes.Append(testIdAttr);
                        XmlAttribute validationRuleNumberAttr = xmlDoc.CreateAttribute("ValidationRuleNumber");
                        validationRuleNumberAttr.Value = kvp.Key.ToString();
                        mxfErrorOrWarning.Attributes.Append(validationRuleNumberAttr);
                        XmlAttribute instances = xmlDoc.CreateAttribute("Instances");
                        instances.Value = kvp.Value.Count.ToString();
                        mxfErrorOrWarning.Attributes.Append(instances);
                        XmlAttribute ruleType = xmlDoc.CreateAttribute("RuleType");
                        ruleType.Value = "Syntax Checks";
                        mxfErrorOrWarning.Attributes.Append(ruleType);

                        foreach (string s in kvp.Value)
                        {
                            XmlElement mxfErrorOrWarningInstance = xmlDoc.CreateElement("Instance");
                            // Splitting on '|' restores offset and message; any text after a
                            // second '|' in the message is not written.
                            string[] arr = s.Split('|');
                            XmlElement byteOffset = xmlDoc.CreateElement("ByteOffset");
                            byteOffset.InnerText = arr[0];
                            mxfErrorOrWarningInstance.AppendChild(byteOffset);
                            XmlElement message = xmlDoc.CreateElement("Message");
                            message.InnerText = arr[1];
                            mxfErrorOrWarningInstance.AppendChild(message);
                            mxfErrorOrWarning.AppendChild(mxfErrorOrWarningInstance);
                        }
                        mxfErrorsWarningsInfos.AppendChild(mxfErrorOrWarning);
                    }
                    // The block is appended even for a kind with no entries.
                    complianceCheckNode.AppendChild(mxfErrorsWarningsInfos);
                }
            }
            catch (Exception exp)
            {

            }
        }
        /// <summary>
        /// Replaces the list with a new one in which each "start-end" item is expanded into one
        /// item per number; items without a dash are copied unchanged, and results keep the
        /// original item order.
        /// </summary>
        public void expandDash(ref List<string> list) {
          List<String> result = new List<String>();
            foreach (string e in list)
            {
                int index = e.IndexOf('-');
                if (index >= 0)
                {
                    string firstTc = e.Substring(0, index);
                    // This expands a range by its frame number only. For example, "7685.10-12"
                    // gives 7685.10, 7685.11 and 7685.12, and "3-5" gives 3, 4 and 5. If the end
                    // is lower than the start, nothing is added; a value that is not numeric
                    // throws.
                    string lastTc = e.Substring(index + 1, e.Length - (index + 1)); //assumes nobody is dumb enough to use two '-'.  ie, 1000-1-1112
                    string frameNum = string.Empty;
                    string frameRest = string.Empty;
                    // An entry with an empty side, such as "-5" or "5-", is dropped, not kept.
                    if (firstTc.Length > 0 && lastTc.Length > 0)
                    {
                        int dot = firstTc.IndexOf('.');
                        // The prefix runs up to and including the first dot, and only the text
                        // after it is the start number; with no dot, or a dot as the last
                        // character, the whole start is the number.
                        if (dot >= 0 && dot < firstTc.Length - 1)
                        {
                            frameRest = firstTc.Substring(0, dot + 1);
                            frameNum = firstTc.Substring(dot + 1, firstTc.Length - (dot + 1));
                        }
                        else
                        {
                            frameRest = string.Empty;
                            frameNum = firstTc;
                        }
                        // Leading zeros are lost in the conversion, so "7685.08-10" gives 7685.8,
                        // 7685.9 and 7685.10.
                        int first = Convert.ToInt32(frameNum);
                        int last = Convert.ToInt32(lastTc);
                        for (int i = first; i <= last; i++)
                        {
                            string item = frameRest + i;
                            result.Add(item);
                        }
                    }
                }
                else
                {
                    result.Add(e);
                }
            }
            list.Clear();
            // Assigning through ref replaces the caller's list with the expanded one. The Clear
            // above empties the old instance.
            list = result;
        }

        /// <summary>
        /// Gives listLevel when testNum matches a list item exactly, case included, and level
        /// otherwise. For example, list ["7685.12"], testNum "7685.12", listLevel 6 and level 3
        /// give 6; testNum "7685.13" gives 3.
        /// </summary>
        public int checkDefaultErrorLevel(List<string> list, string testNum, int listLevel, int level) {
            int level_ret = level;
            foreach (string it in list)
            {
                if (it == testNum)
                {
                    level_ret = listLevel;
                    break;
                }
            }
            return level_ret;

        }

        /// <summary>
        /// Reads a text file into one flat list, treating both line breaks and commas as
        /// separators, then strips one quote at each end of each item and expands dash ranges.
        /// </summary>
        public List<string> getCsvList(string path)
        {
            List<string> strListFromCsv = null;
            string resultStr = string.Empty;
            using (StreamReader sr = new StreamReader(path))
            {
                // Peek returns -1 only at the end of the stream, so a last line without a line
                // break is still read.
                while (sr.Peek() >= 0)
                {
                    string item = sr.ReadLine();
                    // Lines starting with "//" after leading whitespace are treated as comments.
                    // Every kept line adds a trailing comma, so the result always ends with an
                    // empty item.
                    int trimstart = item.TakeWhile(Char.IsWhiteSpace).Count();
                    if (!item.Substring(trimstart).StartsWith("//"))
                    {
                        // For example, the lines "a,b" and "c" give "a,b,c,", which splits into a,
                        // b, c and one empty last item.
                        resultStr += item + ",";
                    }
                }
                sr.Close();
            }
            strListFromCsv = resultStr.Split(',').ToList();
            for (int i = 0; i < strListFromCsv.Count(); i++)
            {
                // Only one enclosing quote is removed from each end of an item; whitespace around
                // items is kept.
                if (strListFromCsv[i].StartsWith("\""))
                {
                    strListFromCsv[i] = strListFromCsv[i].Substring(1, strListFromCsv[i].Length - 1);
                }

                if (strListFromCsv[i].EndsWith("\""))
                {
                    strListFromCsv[i] = strListFromCsv[i].Substring(0, strListFromCsv[i].Length - 1);
                }
            }
            // Ranges are expanded after quote stripping, so a quoted "3-5" is still expanded; the
            // empty last item has no dash and is kept.
            expandDash(ref strListFromCsv);
            return strListFromCsv;
 
        }

        /// <summary>
        /// Reads a test result file whose Message elements carry ID, level and text, drops ids on
        /// the ignore lists, adjusts levels from the default-level CSV and the setup's ignore
        /// settings, and appends Mxf Error, Warning and Info blocks to xmlDoc. Rule keys take the
        /// form "&lt;test number&gt;.&lt;ID&gt;", which is how ids must be written in both CSV
        /// files and in the setup attribute.
        /// </summary>
        public void GenerateMetaGlueMxfErrorReport(string filePath, XmlDocument xmlDoc, string strTestNumber, ref XmlNode categoryNode)
        {

            try
            {
                List<string> IgnoreITList = new List<string>();
                List<string> IgnoreAttrList = new List<string>();
                Dictionary<string, string> explainIDTab = new Dictionary<string, string>();
                try
                {
                    string userDataPath = @"%PROGRAMDATA%";
                    // %PROGRAMDATA% expands to the machine-wide application data folder; both CSV
                    // files under this tree are optional.
                    string fullPathTree = Environment.ExpandEnvironmentVariables(userDataPath) + @"\Telestream\Aurora";
                    string fullPathTst = fullPathTree + @"\AuroraTestsToIgnore.csv";
                    if (Directory.Exists(fullPathTree) && File.Exists(fullPathTst))
                    {
                        // A failure reading this CSV is caught below and also skips the setup's
                        // ignore settings, since both are read in the same try.
                        IgnoreITList = getCsvList(fullPathTst);
                    }

                    // SuppressErrorsCompletely is treated as "yes" unless the setup node says
                    // "no". In that case the configured ids are removed entirely; otherwise they
                    // are kept and downgraded to Info with an explanation.
                    bool suppressErrorsCompletely = true;
                    IgnoreAttrList = GetIgnorableErrorIds(ref categoryNode, ref suppressErrorsCompletely);

                    if (suppressErrorsCompletely == true)
                    {
                        // Merged into the ignore list, these ids are dropped like CSV entries, and
                        // the cleared IgnoreAttrList means the downgrade step below finds none of
                        // them.
                        IgnoreITList.AddRange(IgnoreAttrList);
                        IgnoreAttrList.Clear();
                    }
                    else
                    {
                        foreach (string er in IgnoreAttrList)
                        {
                            // Each id starts with an empty explanation, which the first matching
                            // message fills in.
                            explainIDTab.Add(er, string.Empty);
                        }
                    }
                }
                catch (Exception ex)
                {

                }



                string userDataPath1 = @"%PROGRAMDATA%";
                string fullErPathTree = Environment.ExpandEnvironmentVariables(userDataPath1) + @"\Telestream\Aurora";
                // Unlike the ignore file, only the folder is checked here; a missing file makes
                // getCsvList throw, and the catch leaves all four lists empty.
                string fullErPathTst = fullErPathTree + @"\AuroraDefaultErrorLevel.csv";
                List<string> ErLevelCsvList = new List<string>();
                List<string> Err2Wrn = new List<string>();
                List<string> Wrn2Err = new List<string>();
                List<string> Wrn2Info = new List<string>();
                List<string> showErList = new List<string>();
                try {
                    if (Directory.Exists(fullErPathTree))
                    {
                        ErLevelCsvList = getCsvList(fullErPathTst);
                        int passlevel = -1;
                        // The CSV is read as sections. A token containing "error", "warn", "info"
                        // or "hidden" switches the section, and every later id goes into the
                        // matching list. Ids that come before any header are ignored (passlevel
                        // -1).
                        foreach (var it in ErLevelCsvList) {
                           
                            // Header checks run in this order, so a token containing both "error"
                            // and "info" counts as an error header. A header token is never added
                            // to a list itself.
                            if (it.ToLower().Contains("error")) {
                                passlevel = 1;
                                continue;
                            }
                            if (it.ToLower().Contains("warn")) {
                                passlevel = 2;
                                continue;
                            }
                            if (it.ToLower().Contains("info"))
                            {
                                passlevel = 3;
                                continue;
                            }
                            if (it.ToLower().Contains("hidden"))
                            {
                                passlevel = 4;
                                continue;
                            }
                            // Tokens containing "//" are skipped here; whole comment lines were
                            // already removed by getCsvList.
                            if (!it.Contains("//")) {
                                
                                // For example, items "Error", "7685.12", "7685.13", "Info",
                                // "7685.40" put the first two ids in Err2Wrn and the last in
                                // Wrn2Info.
                                switch(passlevel) {
                                    case 1:
                                        Err2Wrn.Add(it);
                                        break;
                                    case 2:
                                        Wrn2Err.Add(it);
                                        break;
                                    case 3:
                                        Wrn2Info.Add(it);
                                        break;
                                    case 4:
                                        showErList.Add(it);
                                        break;
                                    default:
                                        break;
                                }   
                            }                     
                        }
                    }
                }
                catch (Exception ex)
                {

                }

                // As in the other parser, the first ComplianceCheck in the report receives the
                // blocks.
                XmlNode complianceCheckNode = xmlDoc.SelectSingleNode("//ComplianceCheck");

                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(filePath);

                List<string> xmlNodeNames = new List<string>();
                xmlNodeNames.Add("Error");
                xmlNodeNames.Add("Warning");
                xmlNodeNames.Add("Info");

                // Every Message element in the file is read, at any depth.
                XmlNodeList xMLReport = xml.GetElementsByTagName("Message");

                // The whole Message list is scanned once for each of Error, Warning and Info. Each
                // pass keeps only the messages whose adjusted level falls in that bucket, so each
                // message is bucketed again on every pass.
                foreach (string xmlElementName in xmlNodeNames)
                {
                    XmlElement mxfErrorsWarningsInfos = xmlDoc.CreateElement("Mxf" + xmlElementName + "s");
                    SortedDictionary<string, List<string>> mxfErrorAndWarningCount = new SortedDictionary<string, List<string>>();
                    List<string> tmpValList = null;
                    string SEP = "|";
                    // Holds the explanation for the current message and is reset for each message
                    // that passes the ignore checks.
                    string ExpalantionStr = "";

                    // A message that fails to parse (missing ID, level or text, or a non-numeric
                    // level) is skipped on its own and does not stop the rest.
                    foreach (XmlNode mxfErrorWarningOrInfo in xMLReport)
                    {
                        try
                        {
                            System.Predicate<string> findItemIg = null;

                            string ruleNumber = mxfErrorWarningOrInfo["ID"].InnerText;
                            string ruleNumberIdLevel = mxfErrorWarningOrInfo["level"].InnerText;
                            int intlevel = Convert.ToInt32(ruleNumberIdLevel);
                            string message = mxfErrorWarningOrInfo["text"].InnerText;
                            string msgArea = "Unknown";
                            // For example, test number 7685 and ID 12 give "7685.12", which is
                            // matched exactly against the list items.
                            string extItemkey = strTestNumber + "." + ruleNumber;

                            //Handling Default error level
                            //white and black listing to default Error level                         

                            bool isIg = false;
                            foreach (var igNo in IgnoreITList)
                            {
                                if (extItemkey == igNo)
                                {
                                    isIg = true;
                                    break;
                                }
                            }

                            // Ids in the "hidden" section of the default-level CSV are dropped in
                            // the same way as ids in the ignore list.
                            if (isIg == false)
                            {
                                foreach (var igNo in showErList)
                                {
                                    if (extItemkey == igNo)
                                    {
                                        isIg = true;
                                        break;
                                    }
                                }
                            }

                            if (isIg == false)
                            {
                                // Levels follow the analyser's scale: below 1 is Info, 1 to 5 is
                                // Warning, 6 and above is Error. A match in Err2Wrn sets 6, in
                                // Wrn2Err sets 1 and in Wrn2Info sets 0, so each list moves a
                                // message into the bucket its value lands in.
                                if (intlevel < 1)
                                {
                                    // For example, a level-0 message listed in Err2Wrn becomes 6
                                    // and is emitted in the Error pass; one listed only in Wrn2Err
                                    // becomes 1, a Warning.
                                    intlevel = checkDefaultErrorLevel(Err2Wrn, extItemkey, 6, intlevel);
                                    if (intlevel < 1)
                                    {
                                        intlevel = checkDefaultErrorLevel(Wrn2Err, extItemkey, 1, intlevel);
                                    }
                                }
                                else if (intlevel < 6)
                                {
                                    // A level-3 message listed in Err2Wrn becomes 6; otherwise, if
                                    // listed in Wrn2Info, it becomes 0.
                                    intlevel = checkDefaultErrorLevel(Err2Wrn, extItemkey, 6, intlevel);
                                    if (intlevel < 6)
                                    {
                                        intlevel = checkDefaultErrorLevel(Wrn2Info, extItemkey, 0, intlevel);
                                    }

                                }
                                else if (intlevel > 5)
                                {
                                    // A level-7 message listed in Wrn2Err becomes 1; otherwise, if
                                    // listed in Wrn2Info, it becomes 0.
                                    intlevel = checkDefaultErrorLevel(Wrn2Err, extItemkey, 1, intlevel);
                                    if (intlevel > 5)
                                    {
                                        intlevel = checkDefaultErrorLevel(Wrn2Info, extItemkey, 0, intlevel);
                                    }
                                }

                                ExpalantionStr = "";
                                //Enrich Warnings and Errors to provide more context for error and warnings
                                findItemIg = x => x == (extItemkey);
                                // Find gives the matching id, or null when the key is not among
                                // the setup's listed ids; it is null for every key when those ids
                                // were merged into the ignore list.
                                string igE = IgnoreAttrList.Find(findItemIg);
                                if (igE != null)
                                {
                                    string lvlExplaination = "";
                                    // The label is taken after the CSV adjustments, so an id that
                                    // the CSV moved to Error is described as an Error being
                                    // reduced.
                                    if (intlevel < 1) { lvlExplaination = "Info"; }
                                    else if (intlevel < 6) { lvlExplaination = "Warning"; }
                                    else if (intlevel > 5) { lvlExplaination = "Error"; }

                                    if (lvlExplaination != "Info")
                                    {
                                        // Level 0 falls into the "Info" bucket (intlevel < 1), so
                                        // a listed Warning or Error message is emitted only in the
                                        // Info pass.
                                        intlevel = 0;
                                        // The level text written back is the analyser's original
                                        // value, so the source document is not changed; only the
                                        // local level drops to 0.
                                        mxfErrorWarningOrInfo["level"].InnerText = ruleNumberIdLevel;
                                        // For a Warning this gives a line break, " Warning level
                                        // reduced to Information, based on test configuration" and
                                        // another line break, appended after the message text.
                                        ExpalantionStr = "\r\n " + lvlExplaination + " level reduced to Information, based on test configuration\r\n";

                                        // explainIDTab holds an entry for every id in
                                        // IgnoreAttrList, so this lookup cannot miss; the first
                                        // explanation stored for an id is the one reused for its
                                        // later messages.
                                        if (explainIDTab[igE] == string.Empty)
                                            explainIDTab[igE] = ExpalantionStr;

                                        ExpalantionStr = explainIDTab[igE];
                                    }
                                    
                                }

                                //Process Warnings and Errors
                                if (xmlElementName.Contains("Info") && intlevel < 1 ||
                                    xmlElementName.Contains("Warning") && (intlevel > 0 && intlevel < 6) || xmlElementName.Contains("Error") && intlevel > 5)
                                {
                                    // The offset is taken from the message text itself, not from a
                                    // separate element.
                                    string byteOffset = string.Empty;
                                    if (message.Contains("at 0x"))
                                    {
                                        // The offset is the run of hex digits after "at 0x". For
                                        // example, "bad key at 0x1A2f, len 4" gives msgArea
                                        // "0x1A2f"; if no digits follow, "Unknown" is kept.
                                        int hexStart = message.IndexOf("at 0x") + 5;
                                        string afterHexPrefix = message.Substring(hexStart);
                                        foreach (char charToCheck in afterHexPrefix)
                                        {
                                            char chrTouse = char.ToLower(charToCheck);
                                            if (((chrTouse < '0' || chrTouse > '9') && (chrTouse < 'a' || chrTouse > 'f')))
                                                break;
                                            else
                                                byteOffset = byteOffset + charToCheck;
                                        }
                                    }
                                    if (byteOffset.Length > 0)
                                        msgArea = "0x" + byteOffset;


                                    // Rules are keyed by the bare ID, without the test number, so
                                    // the same ID from different levels lands in one entry only
                                    // within a single pass.
                                    if (mxfErrorAndWarningCount.ContainsKey(ruleNumber))
                                    {
                                        tmpValList = (List<string>)mxfErrorAndWarningCount[ruleNumber];
                                    }
                                    else
                                    {
                                        tmpValList = new List<string>();
                                    }

                                    // The '|' separator is split on again when the Instance is
                                    // written. Only arr[0] and arr[1] are used, so any '|' inside
                                    // the message cuts off the text after it.
                                    string decoratedMsgToShow = msgArea + SEP + message + ExpalantionStr;
                                    // Identical offset and message pairs under the same rule are
                                    // counted once, so Instances counts distinct occurrences.
                                    if (!tmpValList.Contains(decoratedMsgToShow))
                                    {
                                        tmpValList.Add(decoratedMsgToShow);
                                    }

                                    mxfErrorAndWarningCount[ruleNumber] = tmpValList;


                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    try
                    {
                        // Keys are sorted as strings, so rule "100" is written before rule "20".
                        foreach (KeyValuePair<string, List<string>> kvp in mxfErrorAndWarningCount)
                        {
                            XmlElement mxfErrorOrWarning = xmlDoc.CreateElement("Mxf" + xmlElementName);
                            XmlAttribute testIdAttr = xmlDoc.CreateAttribute("TestId");
                            testIdAttr.Value = strTestNumber;
                            mxfErrorOrWarning.Attributes.Append(testIdAttr);
                            XmlAttribute validationRuleNumberAttr = xmlDoc.CreateAttribute("ValidationRuleNumber");
                            validationRuleNumberAttr.Value = kvp.Key.ToString();
                            mxfErrorOrWarning.Attributes.Append(validationRuleNumberAttr);
                            XmlAttribute instances = xmlDoc.CreateAttribute("Instances");
                            instances.Value = kvp.Value.Count.ToString();
                            mxfErrorOrWarning.Attributes.Append(instances);
                            XmlAttribute ruleType = xmlDoc.CreateAttribute("RuleType");
                            ruleType.Value = "Syntax Checks";
                            mxfErrorOrWarning.Attributes.Append(ruleType);

                            foreach (string s in kvp.Value)
                            {
                                XmlElement mxfErrorOrWarningInstance = xmlDoc.CreateElement("Instance");
                                string[] arr = s.Split('|');
                                XmlElement byteOffset = xmlDoc.CreateElement("ByteOffset");
                                byteOffset.InnerText = arr[0];
                                mxfErrorOrWarningInstance.AppendChild(byteOffset);
                                XmlElement message = xmlDoc.CreateElement("Message");
                                message.InnerText = arr[1];
                                mxfErrorOrWarningInstance.AppendChild(message);
                                mxfErrorOrWarning.AppendChild(mxfErrorOrWarningInstance);
                            }
                            mxfErrorsWarningsInfos.AppendChild(mxfErrorOrWarning);
                        }
                        // A failure while writing one kind's block skips only that block; the
                        // remaining passes still run.
                        complianceCheckNode.AppendChild(mxfErrorsWarningsInfos);
                    }
                    catch (Exception ex)
                    {

                    }
                }

            }

            catch (Exception exp)
            {

            }
        }

        public void GenerateMXFDarkMetaDataAndOperationalPattern(XmlDocument xmlDoc, string filePath)
        {
            try
            {
                // Copies informative messages for one rule, from every error-tables file in the
                // job folder, into the first StreamInfo of xmlDoc as MxfDarkMetaData elements
                // holding rule number, offset and message.
                XmlNode streamInfo = xmlDoc.SelectSingleNode("//StreamInfo");

                List<string> errorTablesFiles = new List<string>();
                List<string> exportsFiles = new List<string>();

                // Every matching file is processed, not just the first, and the same XmlDocument
                // is reloaded for each.
                string[] fileEntries = Directory.GetFiles(filePath);
                foreach (string filename in fileEntries)
                {
                    if (filename.EndsWith("Standard-Compliance-error-tables.xml"))
                    {
                        errorTablesFiles.Add(filename);
                    }
                    if (filename.EndsWith("Standard-Compliance-export+analysis-result.xml"))
                    {
                        exportsFiles.Add(filename);
                    }
                }

                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;

                foreach (string file in errorTablesFiles)
                {
                    xml.Load(file);

                    XmlNodeList infomessages = xml.GetElementsByTagName("analyzer:InformativeMessage");

                    foreach (XmlNode informativeMessage in infomessages)
                    {
                        XmlNodeList informativeMessageChildNodes = informativeMessage.ChildNodes;
                        foreach (XmlNode informativeMessageChild in informativeMessageChildNodes)
                        {
                            // Only rule 40340 is copied as dark metadata. The offset element must
                            // directly follow the rule number, and its next sibling is read as the
                            // message.
                            if (informativeMessageChild.Name.Equals("analyzer:ByteOffset") && informativeMessageChild.PreviousSibling.Name.Equals("analyzer:ValidationRuleNumber") &&
                                informativeMessageChild.PreviousSibling.InnerText.Equals("40340"))
                            {
                                // For example, children ValidationRuleNumber 40340, ByteOffset
                                // 0x200 and a message element give one MxfDarkMetaData with those
                                // three values, in that order.
                                XmlElement MxfDarkMetaData = xmlDoc.CreateElement("MxfDarkMetaData");
                                XmlElement MxfMetaDataRuleNumber = xmlDoc.CreateElement("MxfMetaDataRuleNumber");
                                MxfMetaDataRuleNumber.InnerText = informativeMessageChild.PreviousSibling.InnerText;
                                MxfDarkMetaData.AppendChild(MxfMetaDataRuleNumber);
                                XmlElement MxfMetaDataOffset = xmlDoc.CreateElement("MxfMetaDataOffset");
                                MxfMetaDataOffset.InnerText = informativeMessageChild.InnerText;
                                MxfDarkMetaData.AppendChild(MxfMetaDataOffset);
                                XmlElement MxfMetaDataMessage = xmlDoc.CreateElement("MxfMetaDataMessage");
                                // ByteOffset must have a next sibling; if it is the last child,
                                // the access throws and the catch ends the whole method, keeping
                                // the elements already added.
                                MxfMetaDataMessage.InnerText = informativeMessageChild.NextSibling.InnerText;
                                MxfDarkMetaData.AppendChild(MxfMetaDataMessage);
                                streamInfo.AppendChild(MxfDarkMetaData);
                            }
                        }
                    }

                }
            }

            catch (Exception exp)
            {

            }
        }
        public void GenerateSummaryReport(XmlDocument xmlDoc, string strTestNumber, string strTestName)
        {
            try
            {
                // Adds the Mxf counts found in xmlDoc to SummaryReport: for each of Error, Warning
                // and Info it raises the matching UniqueCount, adds a per-test child when there
                // are findings, and appends a list element and a '|'-separated string of rule
                // numbers.
                XmlNode summaryReport = xmlDoc.SelectSingleNode("//SummaryReport");

                int intCnt = 0;

                List<string> xmlNodeNames = new List<string>();
                xmlNodeNames.Add("Error");
                xmlNodeNames.Add("Warning");
                xmlNodeNames.Add("Info");


                foreach (string xmlElementName in xmlNodeNames)
                {
                    string strIdCSV = "";

                    XmlElement idCSV = xmlDoc.CreateElement(xmlElementName + "IdCSV");
                    // Counts every Mxf<Kind> element in the document, whichever parser wrote it;
                    // the matching SummaryReport/<Kind>s node must already exist with a
                    // UniqueCount.
                    XmlNodeList mxfErrorsWarningsOrInfo = xmlDoc.SelectNodes("//Mxf" + xmlElementName);

                    XmlNode rootErroNode = xmlDoc.SelectSingleNode("//SummaryReport/" + xmlElementName + "s");
                    string intStr = rootErroNode.Attributes["UniqueCount"].Value;
                    int intTmp = mxfErrorsWarningsOrInfo.Count;
                    // The Mxf totals are added to whatever UniqueCount the report already holds.
                    // If this runs twice on the same document, they are counted twice.
                    // Convert.ToInt16 throws above 32767, and the catch below then drops the rest
                    // of the summary.
                    intCnt = Convert.ToInt16(intStr) + mxfErrorsWarningsOrInfo.Count;

                    // For example, UniqueCount "3" with 2 MxfError elements becomes "5".
                    rootErroNode.Attributes["UniqueCount"].Value = intCnt.ToString();

                    // The per-test child is added only when there are findings; its Id and Name
                    // are empty when no container test was chosen.
                    if (mxfErrorsWarningsOrInfo.Count > 0)
                    {
                        XmlElement MxfErrorOrWarning = xmlDoc.CreateElement(xmlElementName);
                        XmlAttribute attrId = xmlDoc.CreateAttribute("Id");
                        XmlAttribute attrCount = xmlDoc.CreateAttribute("Count");
                        XmlAttribute attrName = xmlDoc.CreateAttribute("Name");

                        attrId.Value = strTestNumber;
                        attrCount.Value = mxfErrorsWarningsOrInfo.Count.ToString();
                        attrName.Value = strTestName;

                        MxfErrorOrWarning.Attributes.Append(attrId);
                        MxfErrorOrWarning.Attributes.Append(attrCount);
                        MxfErrorOrWarning.Attributes.Append(attrName);

                        rootErroNode.AppendChild(MxfErrorOrWarning);
                    }

                    // The list element and the IdCSV element are appended for a kind with no
                    // findings too.
                    XmlElement MxfErrorOrWarningList = xmlDoc.CreateElement("Mxf" + xmlElementName + "sList");

                    foreach (XmlNode MxfErrorOrWarning in mxfErrorsWarningsOrInfo)
                    {

                        XmlElement MxfMessageElement = xmlDoc.CreateElement("Mxf" + xmlElementName + "List");

                        XmlAttribute titleId = xmlDoc.CreateAttribute("Id");
                        XmlAttribute titleVRN = xmlDoc.CreateAttribute("VRN");
                        XmlAttribute titleName = xmlDoc.CreateAttribute("Name");

                        titleId.Value = strTestNumber;
                        titleVRN.Value = MxfErrorOrWarning.Attributes["ValidationRuleNumber"].Value;
                        titleName.Value = strTestName;

                        MxfMessageElement.Attributes.Append(titleId);
                        MxfMessageElement.Attributes.Append(titleVRN);
                        MxfMessageElement.Attributes.Append(titleName);

                        MxfErrorOrWarningList.AppendChild(MxfMessageElement);

                        // This is a '|'-terminated list of rule numbers. For example, rules 12 and
                        // 40 give "12|40|".
                        strIdCSV = strIdCSV + titleVRN.Value + "|";
                    }

                    // Elements go directly under SummaryReport, kind by kind: MxfErrorsList,
                    // ErrorIdCSV, MxfWarningsList, WarningIdCSV, MxfInfosList, InfoIdCSV.
                    summaryReport.AppendChild(MxfErrorOrWarningList);

                    idCSV.InnerText = strIdCSV;
                    summaryReport.AppendChild(idCSV);
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Folds Im nodes into errorMap, one entry per Rn + Ti + ViewId key, turning runs of
        /// consecutive frame indexes into ranges.
        /// </summary>
        private void ConsolidateErrors(ErrorMap errorMap, XmlNodeList nodes)
        {
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];

                string rn_ti = "";
                // Nodes lacking any of the three attributes get an empty key and are skipped.
                if (node.Attributes["Rn"] != null && node.Attributes["Ti"] != null && node.Attributes["ViewId"] != null)
                {
                    rn_ti = node.Attributes["Rn"].Value + node.Attributes["Ti"].Value + node.Attributes["ViewId"].Value;
                }

                int png = 0;

                // A node without Pi counts as frame 0.
                if (node.Attributes["Pi"] != null)
                {
                    png = Convert.ToInt32(node.Attributes["Pi"].Value);
                }

                if (rn_ti != null && rn_ti != "")
                {
                    int index = 0;
                    // GetLastIndexOfError gives -1 for a key not yet in the map; otherwise the
                    // value is compared as the last frame index. For example, frames 10, 11, 12
                    // and 15 for one key give ranges 10 to 12 and 15 to 15.
                    index = errorMap.GetLastIndexOfError(rn_ti);

                    // Pi is the frame index. A frame that directly follows the last recorded one
                    // (index + 1) extends the current range; any gap starts a new range.
                    if (index == -1)
                    {
                        errorMap.CreateAndAddError(node);
                        // For this key, the range's from and to come from the node's Png and Pi
                        // attributes rather than from consecutive frames. Consecutive nodes
                        // therefore never extend its range.
                        if (rn_ti.Equals("6003Audio Loudness Units"))
                        {
                            errorMap[rn_ti].FrameRangeList[0].FromFrame.Index = Convert.ToInt32(node.Attributes["Png"].Value);
                            errorMap[rn_ti].FrameRangeList[0].ToFrame.Index = Convert.ToInt32(node.Attributes["Pi"].Value);
                        }
                    }
                    else if (index + 1 == png)
                    {

                        if (!rn_ti.Equals("6003Audio Loudness Units"))
                        {
                            errorMap.UpdateErrorToFrameIndex(node, rn_ti);
                        }


                    }
                    else
                    {
                        errorMap.AddErrorRange(node, rn_ti);
                        if (rn_ti.Equals("6003Audio Loudness Units"))
                        {
                            // The newest range is the last in FrameRangeList, so its bounds are
                            // overwritten in the same way as the first range above.
                            errorMap[rn_ti].FrameRangeList[errorMap[rn_ti].FrameRangeList.Count - 1].FromFrame.Index = Convert.ToInt32(node.Attributes["Png"].Value);
                            errorMap[rn_ti].FrameRangeList[errorMap[rn_ti].FrameRangeList.Count - 1].ToFrame.Index = Convert.ToInt32(node.Attributes["Pi"].Value);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// This function copies the folder and sub folders available in the report path once the job completes
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public void CopyAll(DirectoryInfo source, string target)
        {
            try
            {
                // Moves the files of source into target and recurses into each subfolder; target
                // folders are created as needed.
                if (!Directory.Exists(target))
                {
                    Directory.CreateDirectory(target);
                }
                // Copy each file into it's new directory.
                FileInfo[] fis = source.GetFiles();
                FileInfo fi;
                foreach (FileInfo fileInfo in fis)
                {
                    // Besides .srv and thumbs.db, .txt files are also not moved. Each copied file
                    // is deleted from the source, so this is a move, and skipped files remain
                    // behind.
                    if (!fileInfo.Name.Contains(".srv") && !fileInfo.Name.ToLower().Contains("thumbs.db") && !fileInfo.Name.Contains(".txt"))
                    {
                        // The true argument overwrites a file of the same name already in the
                        // target.
                        fi = fileInfo.CopyTo(Path.Combine(target.ToString(), fileInfo.Name), true);
                        // The source file is deleted only after the copy is found to exist.
                        if (fi.Exists)
                        {
                            fileInfo.Delete();
                        }
                        fi = null;
                    }
                }
                // Copy each subdirectory using recursion.
                DirectoryInfo[] diSourceSubDirs = source.GetDirectories();
                // Source subfolders are not deleted, even once emptied.
                foreach (DirectoryInfo diSourceSubDir in diSourceSubDirs)
                {
                    string nextTargetSubDir =
                    Path.Combine(target, diSourceSubDir.Name);
                    CopyAll(diSourceSubDir, nextTargetSubDir);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the rest of this level and is only logged; files already
                // moved stay moved. A failure inside a recursive call is logged there, and the
                // parent goes on with its next subfolder.
                EventLogger.WriteToEventLog("Slave Report Provider CopyAll:> " + ex.Message, "Slave Report Provider", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        public bool DeleteReportFolder(string filePath)
        {
            // Returns true when the folder is gone, including when it never existed.
            bool result = false;
            Stopwatch swStopWatch = new Stopwatch();
            swStopWatch.Start();
            bool done = false;
            // Deletion is retried every 3 seconds for up to 2 hours, which allows for files that
            // are still locked. It gives false only after that limit.
            while (!done)
            {
                try
                {
                    if (Directory.Exists(filePath))
                    {
                        Directory.Delete(filePath, true); //delete the report folder 
                    }
                    done = true;
                    result = true;
                }
                catch(Exception ex)
                {
                    try
                    {
                        Thread.Sleep(3 * 1000);
                    }
                    catch (Exception inner)
                    { 
                    }

                    // With every attempt failing, at most about 2400 attempts are made (7200
                    // seconds at 3 seconds each) before the last error is logged.
                    if (swStopWatch.ElapsedMilliseconds > 120 * 60 * 1000)
                    {
                        EventLogger.WriteToEventLog(ex.Message, "Slave Controller Provider", EventLogEntryType.Error, Resource.EventViewerFolder);
                        result = false;
                        done = true;
                    }
                }
            }


            return result;

        }

        public void CheckInProcessCompleteReport(String jobId, ref bool isExist, ref string strReport)
        {
            isExist = false;
            // Reads the job's Report.xml and transforms it with the job's Common\AuroraReport.xsl,
            // returning the result in strReport; isExist tells whether Report.xml was found.
            string WorkingDirPath = ConfigurationSettings.AppSettings["WorkingDirectory"].ToString();
            // Here the Jobs folder uses backslashes, giving "<WorkingDirectory>\Jobs\".
            string workingFolder = String.Format(WorkingDirPath + "\\{0}\\", "Jobs");
            //Get Slave windows file system path to the job folder. 
            string jobWorkingFolder = Path.Combine(workingFolder, jobId);

            string filePath = Path.Combine(jobWorkingFolder, "Report.xml");
            string xslFilePath = Path.Combine(jobWorkingFolder, @"Common\AuroraReport.xsl");

            try
            {
                DirectoryInfo jobWorkingDirectory = new DirectoryInfo(jobWorkingFolder);
                // The job id comes from the caller, so both paths are checked to stay under the
                // Jobs folder before anything is read.
                if (IsWithinFolder(workingFolder, filePath) && IsWithinFolder(workingFolder, xslFilePath) && jobWorkingDirectory.Exists)
                {
                    // When the containment checks fail or the job folder is missing, nothing is
                    // logged and strReport keeps the caller's value.
                    if (File.Exists(filePath))
                    {
                        isExist = true;

                        StreamReader Sw = new StreamReader(filePath);
                        StringReader strreader = new StringReader(Sw.ReadToEnd());
                        Sw.Close();
                        strReport = IXMEBEX.Aurora.Shared.Reports.CompleteReport.Transform(strreader, xslFilePath);
                        strreader.Close();
                    }
                    else
                    {
                        isExist = false;
                    }
                }

            }
            catch (Exception exception)
            {
                // After a failure isExist may already be true while strReport keeps the caller's
                // value, because it is assigned only after a successful transform.
                EventLogger.WriteToEventLog(exception.Message, "Slave Controller Provider", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Get the XML Report if it exists
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="isExist"></param>
        /// <param name="strReport"></param>
        public void GetXMLReport(String jobId, ref bool isExist, ref string strReport)
        {
            isExist = false;
            string WorkingDirPath = ConfigurationSettings.AppSettings["WorkingDirectory"].ToString();
            string workingFolder = String.Format(WorkingDirPath + "\\{0}\\", "Jobs");
            //Get Slave windows file system path to the job folder. 
            string jobWorkingFolder = Path.Combine(workingFolder, jobId);

            string filePath = Path.Combine(jobWorkingFolder, "Report.xml");

            try
            {
                DirectoryInfo jobWorkingDirectory = new DirectoryInfo(jobWorkingFolder);
                // Same containment check as above, but only for Report.xml; the raw XML is
                // returned without a transform.
                if (IsWithinFolder(workingFolder, filePath) && jobWorkingDirectory.Exists)
                {
                    if (File.Exists(filePath))
                    {
                        isExist = true; 
                        StreamReader Sw = new StreamReader(filePath);
                        strReport = Sw.ReadToEnd();
                        Sw.Close();
                    }
                    else
                    {
                        isExist = false;
                    }
                }

            }
            catch (Exception exception)
            {
                // Unlike the transform method, a failure here clears strReport.
                strReport = "";
                EventLogger.WriteToEventLog(exception.Message, "Slave Controller Provider", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Fetches the error images associated with error originated during processing
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="imageId"></param>
        /// <param name="isExist"></param>
        public byte[] GetErrorImage(String jobId, string imageId, ref bool isExist)
        {
            isExist = false;
            // jobId and imageId are joined under the Jobs folder, and the result is the path of
            // the image file itself.
            string WorkingDirPath = ConfigurationSettings.AppSettings["WorkingDirectory"].ToString();
            string workingFolder = String.Format(WorkingDirPath + "/{0}/", "Jobs");
            //Get Slave windows file system path to the job folder. 
            string jobWorkingFolder = Path.Combine(Path.Combine(workingFolder, jobId), imageId);

            // imageId and jobId are combined into one path, and it is rejected if it resolves
            // outside the Jobs folder.
            if (IsWithinFolder(workingFolder, jobWorkingFolder) && File.Exists(jobWorkingFolder))
            {
                try
                {

                    FileStream fs = System.IO.File.OpenRead(jobWorkingFolder);
                    // isExist is set before the conversion, so a failure while reading returns an
                    // empty array with isExist still true.
                    isExist = true;
                    return IXMEBEX.Aurora.Shared.Reports.CompleteReport.ConvertStreamToByteBuffer(fs);
                }
                catch (Exception e)
                {
                    return new byte[0];
                }
            }
            else
            {
                // A path outside the Jobs folder or a missing file gives an empty array with
                // isExist false.
                return new byte[0];
            }
        }

        /// <summary>
        /// Saves the report during processing
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="reportFolderPath"></param>
        public bool SaveInCompleteReport(String filePath, String reportFolderPath, String status)
        {
            bool result = false;
            try
            {
                string reportFilePath = filePath + @"\Report.xml";
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;

                // A missing report gives false; any other failure is rethrown to the caller
                // instead of being returned as false.
                if (!File.Exists(reportFilePath))
                {
                    return false;
                }

                xmlDoc.Load(reportFilePath);
                XmlNode auroraReport = xmlDoc.SelectSingleNode("//AuroraReport");
                XmlAttribute reportPath = xmlDoc.CreateAttribute("Path");
                reportPath.Value = reportFolderPath;
                // Unlike consolidation, which sets Path to ".", the in-progress report records the
                // caller's folder path.
                auroraReport.Attributes.Append(reportPath);
                

                XmlNode xnlReport = xmlDoc.SelectSingleNode("//AuroraReport/JobInfo");
                // JobInfo must have a Status attribute; the status passed in is written as given.
                xnlReport.Attributes["Status"].Value = status;
                xmlDoc.Save(reportFilePath);
                result = true;
            }
            catch
            {
                throw;
            }
            return result;
        }
    }
}
