/*
 * Reads the XML report that a finished run leaves in a job's report folder and maps it onto three
 * CeriTalk response shapes: whole-job results, one media file's results, and an all-runs list.
 * Each entry method builds the folder path from the shared report prefix and the job id, then
 * keeps files whose name starts with the sanitized job name plus "_End". It loads each such file
 * as XML and copies job and media file attributes, passing alerts and stream attributes to one
 * helper pair per response type. The apiVersion argument decides which optional fields are filled.
 * Read failures and folders with no match both surface as FaultException<BaseCeritalkFault>.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.Text.RegularExpressions;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.FaultContracts;


namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    /// <summary>
    /// Singleton Class for Ceri Talk Api Logic
    /// </summary>
    internal class CeriTalkResultsLogic
    {

        #region Class Constants
        /// <summary>
        /// The first API version
        /// </summary>
        public static int API_VERSION_0 = 0;

        /// <summary>
        /// The second API version
        /// </summary>
        public static int API_VERSION_1 = 1;

        /// <summary>
        /// Versions 2, 3 and 4 give each media file a lastModified value (when the caller's
        /// timestamp is accepted) and a runNumber of 1. Versions 3 and 4 also copy owner, and
        /// version 4 alone adds the alert trackId. Every version other than 0 adds alert start, end
        /// and channel fields.
        /// </summary>
        public static int API_VERSION_2 = 2;

        /// <summary>
        /// Besides the version 2 fields, this version reads the media file's owner attribute, so
        /// that attribute must then exist in the report.
        /// </summary>
        public static int API_VERSION_3 = 3;

        /// <summary>
        /// The only version for which the alert builders read the trackid attribute and map an
        /// empty or "-1" value to "N/A".
        /// </summary>
        public static int API_VERSION_4 = 4;
       
        public const long DEFAULT_PK_ID = -1;
        /// <summary>
        /// Default Job Priority Id that has to be assigned when no new value is passed
        /// </summary>
        public const int DEFAULT_JOB_PRIORITY_ID = 9;
        /// <summary>
        /// Message to be displayed when entity is not found in db
        /// </summary>
        public const string INVALID_ENTITY_MESSAGE = "Could not find the ";
        /// <summary>
        /// Entity type MediaSet
        /// </summary>
        public const string ENTITY_TYPE_MEDIASET = "MediaSet";
        /// <summary>
        /// Entity type Profile
        /// </summary>
        public const string ENTITY_TYPE_PROFILE = "Profile";
        /// <summary>
        /// Entity type Job
        /// </summary>
        public const string ENTITY_TYPE_JOB = "Job";
        /// <summary>
        /// Used to specify a sentence end
        /// </summary>
        public const string END_OF_SENTENCE = ".";
        /// <summary>
        /// Constant string to denote error message when a named entity is taken,
        /// </summary>
        public const string ENTITY_NAME_TAKEN_PART_ONE = "A ";
        /// <summary>
        /// Constant string to denote error message when a named entity is taken,
        /// </summary>
        public const string ENTITY_NAME_TAKEN_PART_TWO = " with the name ";
        /// <summary>
        /// Constant string to denote error message when a named entity is taken,
        /// </summary>
        public const string ENTITY_NAME_TAKEN_PART_THREE = " already exists.";
        /// <summary>
        /// The job name is taken error code
        /// </summary>
        public const int JOB_NAME_ALREADY_EXISTS_RETURN_CODE = 2;
        /// <summary>
        /// The wrong aurora template name error message
        /// </summary>
        public const string AURORA_TEMPLATE_WITH_GIVEN_PROFILE_NAME_DOES_NOT_EXIST = "Wrong template name provided";
        /// <summary>
        /// General fault messgae part one
        /// </summary>
        public const string GENERAL_FAULT_MESSAGE_PART_ONE = "Unhandled exception ";
        /// <summary>
        /// General fault messgae part two
        /// </summary>
        public const string GENERAL_FAULT_MESSAGE_PART_TWO = "occured in CeriTalk. Message is: ";

        /// <summary>
        /// Put in alertid when the report's alertid, once its dots are removed, does not parse as a
        /// long. For example "A.1" becomes "A1", fails to parse, and the alert reports this value
        /// instead.
        /// </summary>
        public static string UNCLASSIFIED_ALERT_ID = "41001";

        /// <summary>
        /// Default run number
        /// </summary>
        public const int DEFAULT_RUN_NUMBER = 1;

        /// <summary>
        /// Default stream index
        /// </summary>
        public const int DEFAULT_STREAM_INDEX = 0;

        /// <summary>
        /// Dummy channel index
        /// </summary>
        public const int DUMMY_CHANNEL_INDEX = -1;
        #endregion Class Constants

        #region Private Constants
        /// <summary>
        /// Used only when the constructor's CommonUtility.checkStringValue check rejects the
        /// ReportPath setting. It already ends in a backslash, so a job id can be appended
        /// directly.
        /// </summary>
        private string DEFAULT_JOB_REPORT_PATH_PREFIX = "C:\\inetpub\\wwwroot\\Aurora\\Report\\";
        /// <summary>
        /// Field initializers run before the constructor body, so this already holds the raw app
        /// setting when the constructor normalizes it. The value is read once, when the singleton
        /// is built, and the instance keeps it afterwards.
        /// </summary>
        private string JOB_REPORT_PATH_PREFIX = System.Configuration.ConfigurationManager.AppSettings["ReportPath"];
        /// <summary>
        /// Appended after the job id to reach the folder that holds run reports. Alert frame images
        /// and poster images are looked up in the job folder itself, without this suffix.
        /// </summary>
        private string JOB_REPORT_PATH_SUFFIX = "\\IxtavikReport";
        #endregion Private Constants

        #region Singleton Class Implementation
        /// <summary>
        /// Created on first access through Instance and then handed to every caller, so the report
        /// prefix computed in the constructor is shared by all requests.
        /// </summary>
        private static CeriTalkResultsLogic instance = null;
        /// <summary>
        /// Private Constructor to prevent classes from explicitly creating new 
        /// instances of this class
        /// </summary>
        private CeriTalkResultsLogic()
        {
            // A setting that passes the check gets a backslash so that job ids append as a path
            // segment, e.g. "D:\Reports" plus job 42 gives "D:\Reports\42".
            if (CommonUtility.checkStringValue(JOB_REPORT_PATH_PREFIX))
            {
                JOB_REPORT_PATH_PREFIX += "\\";
            }
            else
            {
                // When checkStringValue rejects the setting, the hard-coded web root default is
                // used instead.
                JOB_REPORT_PATH_PREFIX = DEFAULT_JOB_REPORT_PATH_PREFIX;
            }
            


        }
        /// <summary>
        /// Static Instance of this class
        /// </summary>
        public static CeriTalkResultsLogic Instance
        {
            get
            {
                // The first read builds the instance and later reads return that same object, so
                // every method below works from one prefix value.
                if (instance == null)
                {
                    instance = new CeriTalkResultsLogic();
                }
                return instance;
            }
        }
        #endregion Singleton Class Implementation

        /// <summary>
        /// Method to Replace special characters with underscore
        /// </summary>
        /// <param name="filename">file name</param>
        /// <returns>return file name</returns>
        public string ReplaceSpecialCharsWithUnderscore(string filename)
        {
            // Strings are immutable, so the caller's value is never changed; Replace returns new
            // strings. A null filename throws on the first Contains call.
            string newfilename = filename;

            // Every character that Path.GetInvalidFileNameChars reports for the running platform
            // becomes '_'. On Windows, for example, "Run:1/B" becomes "Run_1_B". The entry methods
            // compare report file names against this result.
            foreach (char c in System.IO.Path.GetInvalidFileNameChars())
            {
                if (newfilename.Contains(c))
                {
                    newfilename = newfilename.Replace(c, '_');
                }
            }
            return newfilename;
        }

        /// <summary>
        /// Method to get job results from reports
        /// </summary>
        /// <param name="resultsResponse">getjobs response object</param>
        /// <param name="auroraJobId">aurora job id</param>
        /// <param name="apiVersion">api version</param>
        /// <param name="lastModifiedTStamp">last modified time</param>
        /// <param name="startedTStamp">started time</param>
        /// <param name="completedTStamp">completed time</param>
        /// <param name="jobName">job name</param>
        /// <returns>return the correponding response object</returns>
        public GetJobResultsResponse GetJobResultsFromReport(GetJobResultsResponse resultsResponse, long auroraJobId, int apiVersion, DateTime lastModifiedTStamp, DateTime startedTStamp, DateTime completedTStamp, string jobName)
        {
            string reportPath = "";
            // A fresh response is filled. Each field is set only when the report or caller
            // supplies a usable value, so anything missing keeps the type's default.
            GetJobResultsResponse resultsResponse1 = new GetJobResultsResponse();
            // The report folder is the prefix, then the job id, then "\IxtavikReport", e.g.
            // "C:\inetpub\wwwroot\Aurora\Report\42\IxtavikReport" for job 42 with the default
            // prefix. The folder is listed outside the try block, so a missing folder throws
            // DirectoryNotFoundException to the caller instead of becoming a logged
            // BaseCeritalkFault.
            reportPath = JOB_REPORT_PATH_PREFIX+auroraJobId + JOB_REPORT_PATH_SUFFIX;
            
            // For example, job "Run:1" gives the pattern "Run_1_End", and only files whose name
            // begins with that text are read.
            string strReportName = ReplaceSpecialCharsWithUnderscore(jobName);
            string pattern = strReportName + "_End";
            // Directory path
            IEnumerable<string> filePaths = Directory.GetFiles(reportPath);
            // Regex.Escape makes the pattern match literally, so a dot in a job name matches only
            // a dot. The match runs on the full path and is case-sensitive, and a hit anywhere in
            // the path passes this filter.
            IEnumerable<string> strRunFinishedfilePaths = filePaths.Where(path => Regex.Match(path, Regex.Escape(pattern)).Success);

            // Set for every path that passed the filter, even when its file name then fails the
            // StartsWith test. In that case no fault is raised and the response comes back with
            // default fields.
            bool reportFound = false;
            foreach (string strRunFinishedfilePath in strRunFinishedfilePaths)
            {
                 reportFound = true;
                 string path = Path.GetFileName(strRunFinishedfilePath);
                // Only files whose own name begins with the pattern are read. When several do,
                // each is read in the order GetFiles returned them, and later reports overwrite
                // fields set by earlier ones.
                if (path.StartsWith(pattern))
                {                    
                    reportPath = strRunFinishedfilePath;
                    // Everything from opening the file to building the response is inside this
                    // try. An I/O error, malformed XML, a missing required attribute or an unknown
                    // enum name therefore all end in the catch below.
                    try
                    {
                        // read from report
                        StreamReader sReader = new StreamReader(reportPath);
                        string read = sReader.ReadToEnd();
                        sReader.Close();

                        string strXmlFile = read.ToString();
                        XmlDocument xmlRepData = new XmlDocument();
                        // With no resolver, LoadXml does not fetch external DTDs or entities that
                        // the report refers to.
                        xmlRepData.XmlResolver = null;
                        xmlRepData.LoadXml(strXmlFile);
                        // Each job element writes into the same response object, so when there are
                        // several the values from the last one processed remain.
                        XmlNodeList list = xmlRepData.GetElementsByTagName("job");
                        foreach (XmlNode result in list)
                        {
                            // Indexing Attributes with an absent name yields null, so all six
                            // attributes must exist on each job element or .Value throws and the
                            // fault path is taken. An empty value is allowed and leaves that field
                            // unset.
                            string resultMediaset = result.Attributes["mediaset"].Value;
                            string resultPriority = result.Attributes["priority"].Value;
                            string resultProfile = result.Attributes["profile"].Value;
                            string resultName = result.Attributes["name"].Value;
                            string resultResult = result.Attributes["result"].Value;
                            string resultUrl = result.Attributes["url"].Value;

                            // The three timestamps come from the caller, not from the report, and
                            // CommonUtility.checkDateValue decides whether each is copied.
                            if (CommonUtility.checkDateValue(completedTStamp))
                            {
                                resultsResponse1.completed = completedTStamp;
                            }
                            if (!string.IsNullOrEmpty(resultMediaset))
                            {
                                resultsResponse1.mediaset = resultMediaset;
                            }

                            if (!string.IsNullOrEmpty(resultPriority))
                            {
                                // Enum.Parse is called with ignoreCase true, so a value that
                                // differs from a priorityType member only in case still parses. A
                                // name that is not a member throws ArgumentException and ends in
                                // the fault.
                                priorityType resultPriority1 = (priorityType)Enum.Parse(typeof(priorityType), resultPriority, true);
                                resultsResponse1.priority = resultPriority1;
                            }

                            if (!string.IsNullOrEmpty(resultProfile))
                            {
                                resultsResponse1.profile = resultProfile;
                            }

                            if (!string.IsNullOrEmpty(resultName))
                            {
                                resultsResponse1.name = resultName;
                            }

                            if (!string.IsNullOrEmpty(resultResult))
                            {
                                // Same case-insensitive parse against resultType; an unknown name
                                // leads to the fault.
                                resultType resultType = (resultType)Enum.Parse(typeof(resultType), resultResult, true);
                                resultsResponse1.result = resultType;
                            }

                            if (CommonUtility.checkDateValue(startedTStamp))
                            {
                                resultsResponse1.started = startedTStamp;
                            }

                            if (!string.IsNullOrEmpty(resultUrl))
                            {
                                resultsResponse1.url = resultUrl;
                            }
                            // This searches the whole document rather than the current job
                            // element, so each job element yields the same list of media files.
                            XmlNodeList mediaFiles = xmlRepData.GetElementsByTagName("jobmediafile");

                            if (mediaFiles != null && mediaFiles.Count > 0)
                            {
                                // The array is sized to the node count and filled in document
                                // order through itemCount, so no slot stays null.
                                GetJobResultsResponseJobmediafile[] jobMediaFile = new GetJobResultsResponseJobmediafile[mediaFiles.Count];
                                int itemCount = 0;

                                foreach (XmlNode mediaFile in mediaFiles)
                                {
                                    GetJobResultsResponseJobmediafile jobFile = new GetJobResultsResponseJobmediafile();

                                    string name = mediaFile.Attributes["name"].Value;
                                    jobFile.name = name;
                                    string mediaFilePath = mediaFile.Attributes["path"].Value;
                                    jobFile.path = mediaFilePath;

                                    // The poster lookup depends only on the job id, so each media
                                    // file gets the same poster URL. The URL is skipped when
                                    // checkStringValue rejects the returned name.
                                    string auroraPosterFrame = GetAuroraPosterImage(auroraJobId);

                                    if (CommonUtility.checkStringValue(auroraPosterFrame))
                                    {
                                        jobFile.posterframe = GetPosterFrameURL(auroraJobId, auroraPosterFrame);
                                    }


                                    // progress, size and status are required in the same way as
                                    // name and path. progress and size are copied as text without
                                    // any check of their content.
                                    string progress = mediaFile.Attributes["progress"].Value;
                                    jobFile.progress = progress;


                                    // Versions 0 and 1 leave lastModified and runNumber unset. The
                                    // Specified flags follow the XmlSerializer convention, so
                                    // these optional value fields are emitted only when set here.
                                    if (apiVersion == API_VERSION_2 || apiVersion == API_VERSION_3 || apiVersion == API_VERSION_4)
                                    {
                                        if (CommonUtility.checkDateValue(lastModifiedTStamp))
                                        {
                                            jobFile.lastModified = lastModifiedTStamp;
                                            jobFile.lastModifiedSpecified = true;
                                        }

                                        // runNumber is fixed at 1 rather than read from the
                                        // report.
                                        jobFile.runNumber = 1;
                                        jobFile.runNumberSpecified = true;
                                    }

                                    if (apiVersion == API_VERSION_3 || apiVersion == API_VERSION_4)
                                    {
                                        // Only versions 3 and 4 need an owner attribute; for older
                                        // versions it may be absent without failing.
                                        string owner = mediaFile.Attributes["owner"].Value;
                                        jobFile.owner = owner;
                                    }

                                    string size = mediaFile.Attributes["size"].Value;
                                    jobFile.size = size;

                                    // The media file reuses job-level data. started comes from the
                                    // response, so it stays unset if the caller's timestamp was
                                    // rejected. url comes from the job element's attribute, not
                                    // from the media file.
                                    jobFile.started = resultsResponse1.started;
                                    jobFile.url = resultUrl;

                                    string status = mediaFile.Attributes["status"].Value;
                                    if (!string.IsNullOrEmpty(status))
                                    {
                                        // Case-insensitive parse into fileStatusType; an empty
                                        // status leaves the default member in place.
                                        fileStatusType statusType = (fileStatusType)Enum.Parse(typeof(fileStatusType), status, true);
                                        jobFile.status = statusType;
                                    }

                                    // Reads the ALERT XML elements in Job Files
                                    GetJobResultsResponseJobmediafileAlert[] alerts = null;
                                    // Alerts are also gathered from the whole document, so each
                                    // media file carries every alert in the report, each one built
                                    // by GetAlert.
                                    XmlNodeList alertNodes = xmlRepData.GetElementsByTagName("alert");
                                    if (alertNodes != null && alertNodes.Count > 0)
                                    {
                                        alerts = new GetJobResultsResponseJobmediafileAlert[alertNodes.Count];
                                        int alertCount = 0;
                                        foreach (XmlNode alertNode in alertNodes)
                                        {
                                            GetJobResultsResponseJobmediafileAlert alertItem = GetAlert(alertNode, apiVersion, auroraJobId);
                                            alerts[alertCount] = alertItem;
                                            alertCount++;
                                        }
                                        jobFile.alert = alerts;
                                    }
                                    else
                                    {
                                        // With no alert elements, the result is a one-element
                                        // array holding null rather than an empty array or null.
                                        alerts = new GetJobResultsResponseJobmediafileAlert[1];
                                        alerts[0] = null;
                                        jobFile.alert = alerts;
                                    }

                                    GetJobResultsResponseJobmediafileAttribute[] streamInfo = null;
                                    // Stream attributes also come from the whole document.
                                    // GetJobResultsResponseStreamAttributes merges them in system,
                                    // audio, video order.
                                    XmlNodeList systemStreamInfoNodes = xmlRepData.GetElementsByTagName("systemattribute");
                                    XmlNodeList audioStreamInfoNodes = xmlRepData.GetElementsByTagName("audioattribute");
                                    XmlNodeList videoStreamInfoNodes = xmlRepData.GetElementsByTagName("videoattribute");
                                    streamInfo = GetJobResultsResponseStreamAttributes(systemStreamInfoNodes, audioStreamInfoNodes, videoStreamInfoNodes);
                                    jobFile.streaminfo = streamInfo;
                                    jobMediaFile[itemCount] = jobFile;
                                    itemCount++;
                                }
                                resultsResponse1.job = jobMediaFile;
                            }
                            else
                            {
                                // A report with no jobmediafile elements returns here with only
                                // the job-level fields. Any remaining job elements and matching
                                // report files are skipped.
                                return resultsResponse1;
                            }
                        }
                        xmlRepData = null;
                    }
                    catch (Exception ex)
                    {
                        // The original exception is written to the MasterController event source
                        // and then replaced. The caller receives a
                        // FaultException<BaseCeritalkFault> whose text comes from
                        // CeriTalkLogic.constructGeneralFaultErrorMessage.
                        EventLogger.WriteToEventLog("Exception in reading results for job " + jobName + ex.Message, "MasterController", EventLogEntryType.Error, Resource.EventViewerFolder);
                        string errorMessage = CeriTalkLogic.Instance.constructGeneralFaultErrorMessage(ex);
                        BaseCeritalkFault fault = new BaseCeritalkFault(errorMessage);
                        throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMessage));                        
                       
                    }                    
                }

               
            }

            // Reached only when no listed path contained the pattern at all. The event log gets
            // the longer text, while the fault sent to the caller carries only the short sentence
            // with the job name.
            if (!reportFound)
            {
                //Log the event
                EventLogger.WriteToEventLog("Could not retrieve the results for job " + jobName + " as the corresponding report is not available", "MasterController", EventLogEntryType.Error, Resource.EventViewerFolder);

                // Throw fault exception
                string errorMessage = "Could not retrieve the results for job " + jobName + ".";
                BaseCeritalkFault fault = new BaseCeritalkFault(errorMessage);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMessage));
            }
            
            // When one or more reports were read, this holds the values left by the last one read.
            return resultsResponse1;
        }

        /// <summary>
        /// Add Stream Atttributes to Job Results Response Stream Info element
        /// </summary>
        /// <param name="systemStreamInfoNodes">The system stream info nodes.</param>
        /// <param name="audioStreamInfoNodes">The audio stream info nodes.</param>
        /// <param name="videoStreamInfoNodes">The video stream info nodes.</param>
        /// <returns>GetJobResultsResponseJobmediafileAttribute[]</returns>
        public GetJobResultsResponseJobmediafileAttribute[] GetJobResultsResponseStreamAttributes(XmlNodeList systemStreamInfoNodes, XmlNodeList audioStreamInfoNodes, XmlNodeList videoStreamInfoNodes)
        {
            GetJobResultsResponseJobmediafileAttribute[] streamInfo = null;

            //Determine the required streamInfo array size
            int streamInfoLength = 0;
            // The array length is the total node count across the three lists, with a null list
            // counting as zero. For example, 2 system, 3 audio and 1 video nodes give a length of
            // 6.
            streamInfoLength = systemStreamInfoNodes == null ? 0 : systemStreamInfoNodes.Count;
            streamInfoLength = audioStreamInfoNodes == null ? streamInfoLength : streamInfoLength + audioStreamInfoNodes.Count;
            streamInfoLength = videoStreamInfoNodes == null ? streamInfoLength : streamInfoLength + videoStreamInfoNodes.Count;

            // With no nodes at all this is a zero-length array, not null.
            streamInfo = new GetJobResultsResponseJobmediafileAttribute[streamInfoLength];
            // One shared index keeps the three groups contiguous. In the 2/3/1 example, system
            // fills slots 0 to 1, audio fills 2 to 4 and video fills 5.
            int streamInfoIndex = 0;

            //Process 'systemattribute' nodes
            if (systemStreamInfoNodes != null && systemStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in systemStreamInfoNodes)
                {
                    // Each node is converted by GetStreamInfo, and any exception it throws reaches
                    // the calling entry method's catch.
                    GetJobResultsResponseJobmediafileAttribute jobMediaFileAttribute = GetStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;

                }
            }

            //Process 'audioattribute' nodes
            if (audioStreamInfoNodes != null && audioStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in audioStreamInfoNodes)
                {
                    GetJobResultsResponseJobmediafileAttribute jobMediaFileAttribute = GetStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;
                }
            }

            //Process 'videoattribute' nodes
            if (videoStreamInfoNodes != null && videoStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in videoStreamInfoNodes)
                {
                    GetJobResultsResponseJobmediafileAttribute jobMediaFileAttribute = GetStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;
                }
            }

            return streamInfo;
        }

        /// <summary>
        /// Gets the Stream Info
        /// </summary>
        /// <param name="streamInfoNode">The info node.</param>
        /// <returns></returns>
        public GetJobResultsResponseJobmediafileAttribute GetStreamInfo(XmlNode streamInfoNode)
        {
            GetJobResultsResponseJobmediafileAttribute streamInfo = new GetJobResultsResponseJobmediafileAttribute();
            // name and value must be present, because a missing one makes .Value throw. trackid
            // alone is optional and checked for null before its value is read.
            string name = streamInfoNode.Attributes["name"].Value;
            string value = streamInfoNode.Attributes["value"].Value;
            string trackId = "";
            XmlNode trackIdAttribute = streamInfoNode.Attributes["trackid"];
            if (trackIdAttribute != null)
            {
                trackId = trackIdAttribute.Value;
            }
            // An empty name leaves the name field unset rather than storing an empty string.
            if (!string.IsNullOrEmpty(name))
            {
                streamInfo.name = name;
            }
            if (!string.IsNullOrEmpty(value))
            {
                // A track id is appended in parentheses, e.g. value "48000" with trackid "2" gives
                // "48000 (Track Id 2)". An empty value leaves the field unset even when a track id
                // exists.
                if (!string.IsNullOrEmpty(trackId))
                {
                    streamInfo.value = value + " (Track Id " + trackId + ")";
                }
                else
                {
                    streamInfo.value = value;
                }
            }
            return streamInfo;
        }

        /// <summary>
        /// Add Alert Atttributes to Job Results Response Alert element
        /// </summary>
        /// <param name="alertNode">The alert node.</param>
        /// <returns>GetJobResultsResponseJobmediafileAlert</returns>
        public GetJobResultsResponseJobmediafileAlert GetAlert(XmlNode alertNode, int apiVersion, long auroraJobId)
        {
            GetJobResultsResponseJobmediafileAlert alertItem = new GetJobResultsResponseJobmediafileAlert();
            // Every attribute read through .Value in this method must be present, or the call
            // throws and the calling entry method turns that into a fault.
            alertItem.url = alertNode.Attributes["url"].Value;

            string alertId = alertNode.Attributes["alertid"].Value;
            // Dots are removed before parsing, e.g. "10.2.3" becomes "1023". The round trip
            // through long also drops leading zeros, so "0.5" becomes "05" and then "5".
            alertId = alertId.Replace(".", "");
            long alertItemId = 0;
            bool isNumericAlertId = long.TryParse(alertId, out alertItemId);
            if (isNumericAlertId)
            {
                alertItem.alertid = alertItemId.ToString();
            }
            else
            {
                alertItem.alertid = UNCLASSIFIED_ALERT_ID;
            }

            string level = alertNode.Attributes["level"].Value;
            if (!string.IsNullOrEmpty(level))
            {
                // Case-insensitive parse into alertLevel; an empty level leaves the default member
                // in place.
                alertItem.level = (alertLevel)Enum.Parse(typeof(alertLevel), level, true);
            }

            //Get Alert Attribute Details
            string alertDetails = alertNode.Attributes["details"].Value;
            alertItem.details = alertDetails;

            //Get Alert Location
            string alertLocation = alertNode.Attributes["location"].Value;
            alertItem.location = alertLocation;


            string alertStreamIndex = "";
            // A stream index is taken only when details contains both "Stream" and "(PID -".
            // Between receives those two markers and its result is trimmed; otherwise the index
            // stays empty.
            if ((alertDetails != null) && alertDetails.Contains("Stream") && alertDetails.Contains("(PID -"))
            {
                alertStreamIndex = alertDetails.Between("Stream", "(PID -");
                alertStreamIndex = alertStreamIndex.Trim();
            }

            string alertFrame = "";
            // Likewise, the frame number is what After returns for "frame" in the location,
            // trimmed. The Contains check is case-sensitive, so "Frame" does not match.
            if ((alertLocation != null) && alertLocation.Contains("frame"))
            {
                alertFrame = alertLocation.After("frame");
                alertFrame = alertFrame.Trim();
            }


            // The raw type text, not the parsed enum, later goes into the image name, so the file
            // name keeps the report's casing.
            string type = alertNode.Attributes["type"].Value;
            if (!string.IsNullOrEmpty(type))
            {
                alertItem.type = (alertType)Enum.Parse(typeof(alertType), type, true);
            }

            // Get Alert Image Name
            string alertFrameImageName = GetAlertFrameImageName(type, alertStreamIndex, alertFrame);

            // Get Alert Image file path
            string alertFrameFilePath = GetAlertFrameFilePath(auroraJobId, alertFrameImageName);

            // Check if Alert Frame File Exists, if so, get URL
            bool fileExists = File.Exists(alertFrameFilePath);
            string alertFramePath = "";
            // The alertframe URL is set only when the image exists under the job's images folder;
            // otherwise the field stays unset.
            if (fileExists)
            {
                alertFramePath = GetAlertFrameURL(auroraJobId, alertFrameImageName);
                alertItem.alertframe = alertFramePath;
            }

            // title is read for every API version, so it must be present.
            alertItem.title = alertNode.Attributes["title"].Value;

            // Every version except 0 needs start, end, channelindex and channelname attributes on
            // each alert.
            if (apiVersion != API_VERSION_0)
            {
                alertItem.start = alertNode.Attributes["start"].Value;
                alertItem.end = alertNode.Attributes["end"].Value;

                string channelindex = alertNode.Attributes["channelindex"].Value;
                long outdexIndexValue = 0;
                // channelindex must parse as a long. Text such as "left" or an empty value becomes
                // DUMMY_CHANNEL_INDEX, "-1". A parsed value is normalized through long, so "07"
                // becomes "7".
                bool IscorrectchannelindexValue = long.TryParse(channelindex, out outdexIndexValue);
                if (IscorrectchannelindexValue)
                {
                    alertItem.channelindex = outdexIndexValue.ToString();
                }
                else
                {
                    alertItem.channelindex = DUMMY_CHANNEL_INDEX.ToString();
                }
                alertItem.channelname = alertNode.Attributes["channelname"].Value;
            }

            if (apiVersion == API_VERSION_4)
            {
                String trackId = alertNode.Attributes["trackid"].Value;
                // For version 4, an empty or "-1" track id is reported as "N/A". The attribute
                // itself must still exist.
                if (trackId == null || "".Equals(trackId) || "-1".Equals(trackId))
                {
                    trackId = "N/A";
                }
                alertItem.trackId = trackId;
            }

            return alertItem;
        }

        /// <summary>
        /// Builds the file-system path that File.Exists checks before an alert frame URL is
        /// offered.
        /// </summary>
        private string GetAlertFrameFilePath(long jobId, string alertImageName)
        {
            // This is the job folder, not the IxtavikReport subfolder. The prefix ends in a
            // backslash and the rest uses forward slashes, e.g.
            // "C:\inetpub\wwwroot\Aurora\Report\42/images/Freeze_s0_f120.png"; Windows file APIs
            // accept the mixed separators.
            string alertFrameFilePath = JOB_REPORT_PATH_PREFIX + jobId + "/images/" + alertImageName;
            return alertFrameFilePath;
        }

        /// <summary>
        /// Joins type, stream index and frame number, e.g. "Freeze", "2" and "120" give
        /// "Freeze_s2_f120.png". When neither marker was found in the alert, this yields
        /// "Freeze_s_f.png".
        /// </summary>
        private string GetAlertFrameImageName(string typeOfAlert, string streamindex, string frameNo)
        {
            string imageName = typeOfAlert + "_s" + streamindex + "_f" + frameNo + ".png";
            return imageName;
        }


        public static string GetAlertFrameURL(long JobId, string alertFrameImageName)
        {
            string masterControllerAddress = CeriTalkLogic.Instance.GetMasterControllerAddress();
            string result = "http://" + masterControllerAddress + "/Aurora/Report/" + JobId + "/images/" + alertFrameImageName;
            return result;
        }
        /// <summary>
        /// Method to get media file results from reports
        /// </summary>
        /// <param name="auroraJobId">aurora job id</param>
        /// <param name="apiVersion">api version</param>
        /// <param name="lastModifiedTStamp">last modified time</param>
        /// <param name="startedTStamp">started time</param>
        /// <param name="completedTStamp">completed time</param>
        /// <param name="jobName">job name</param>
        /// <returns>return the corresponsding response object</returns>
        public GetMediaFileResultsResponse GetMediaFileResultsFromReport(long auroraJobId, int apiVersion, DateTime lastModifiedTStamp, DateTime startedTStamp, DateTime completedTStamp, string jobName)
        {
            string reportPath = "";
            // One response object describes a single media file, and each field is set only when
            // the report or caller supplies a usable value.
            GetMediaFileResultsResponse mediaFileResultsResponse = new GetMediaFileResultsResponse();

            // Same folder layout as GetJobResultsFromReport, and the folder listing below is again
            // outside the try.
            reportPath = JOB_REPORT_PATH_PREFIX + auroraJobId + JOB_REPORT_PATH_SUFFIX;
           
            string strReportName = ReplaceSpecialCharsWithUnderscore(jobName);
            string pattern = strReportName + "_End";
            // Directory path
            IEnumerable<string> filePaths = Directory.GetFiles(reportPath);
            IEnumerable<string> strRunFinishedfilePaths = filePaths.Where(path => Regex.Match(path, Regex.Escape(pattern)).Success);
            // As in the job method, any path containing the pattern counts as found, even if no
            // file name starts with it.
            bool reportFound = false;
            foreach (string strRunFinishedfilePath in strRunFinishedfilePaths)
            {
                reportFound = true;
                string path = Path.GetFileName(strRunFinishedfilePath);
                if (path.StartsWith(pattern))
                {
                    reportPath = strRunFinishedfilePath;
                    try
                    {
                        // read from report
                        StreamReader sReader = new StreamReader(reportPath);
                        string read = sReader.ReadToEnd();
                        sReader.Close();

                        string strXmlFile = read.ToString();
                        XmlDocument xmlRepData = new XmlDocument();
                        xmlRepData.XmlResolver = null;
                        xmlRepData.LoadXml(strXmlFile);
                        // Here jobmediafile elements are read directly; job elements are not
                        // consulted.
                        XmlNodeList list = xmlRepData.GetElementsByTagName("jobmediafile");
                        if (list != null && list.Count > 0)
                        {
                            // Every media file element writes into the same response, so when
                            // there are several the last one's values remain.
                            foreach (XmlNode result in list)
                            {
                                string strJobName = result.Attributes["name"].Value;
                                mediaFileResultsResponse.name = strJobName;

                                string strJobPath = result.Attributes["path"].Value;
                                mediaFileResultsResponse.path = strJobPath;

                                // The poster comes from the job folder, so it is the same for
                                // every media file of the job.
                                string auroraPosterFrame = GetAuroraPosterImage(auroraJobId);
                                if (CommonUtility.checkStringValue(auroraPosterFrame))
                                {
                                    mediaFileResultsResponse.posterframe = GetPosterFrameURL(auroraJobId, auroraPosterFrame);
                                }

                                string progress = result.Attributes["progress"].Value;
                                mediaFileResultsResponse.progress = progress;

                                // Same version gating as for job media files: versions 2 to 4 add
                                // lastModified (if accepted) and runNumber 1, and versions 3 and 4
                                // require owner.
                                if (apiVersion == API_VERSION_2 || apiVersion == API_VERSION_3 || apiVersion == API_VERSION_4)
                                {
                                    if (CommonUtility.checkDateValue(lastModifiedTStamp))
                                    {
                                        mediaFileResultsResponse.lastModified = lastModifiedTStamp;
                                        mediaFileResultsResponse.lastModifiedSpecified = true;
                                    }

                                    mediaFileResultsResponse.runNumber = 1;
                                    mediaFileResultsResponse.runNumberSpecified = true;
                                }

                                if (apiVersion == API_VERSION_3 || apiVersion == API_VERSION_4)
                                {
                                    string owner = result.Attributes["owner"].Value;
                                    mediaFileResultsResponse.owner = owner;
                                }

                                string size = result.Attributes["size"].Value;
                                mediaFileResultsResponse.size = size;

                                // started comes from the caller's timestamp, not from the report.
                                if (CommonUtility.checkDateValue(startedTStamp))
                                {
                                    mediaFileResultsResponse.started = startedTStamp;
                                }

                                // Unlike the job method, url here is the media file's own
                                // attribute, and it is required.
                                string url = result.Attributes["url"].Value;
                                mediaFileResultsResponse.url = url;

                                string status = result.Attributes["status"].Value;
                                if (!string.IsNullOrEmpty(status))
                                {
                                    fileStatusType statusType = (fileStatusType)Enum.Parse(typeof(fileStatusType), status, true);
                                    mediaFileResultsResponse.status = statusType;
                                }

                                // result, like status, is parsed case-insensitively, and an
                                // unknown name ends in the fault.
                                string result1 = result.Attributes["result"].Value;
                                if (!string.IsNullOrEmpty(result1))
                                {
                                    resultType resultType = (resultType)Enum.Parse(typeof(resultType), result1, true);
                                    mediaFileResultsResponse.result = resultType;
                                }

                                //Report Based Implementation; does not have PSE reporting
                                mediaFileResultsResponse.pseReportFilePath = "";


                                GetMediaFileResultsResponseAlert[] alerts = null;
                                // Alerts from the whole document are built by GetMediaFileAlert.
                                XmlNodeList alertNodes = xmlRepData.GetElementsByTagName("alert");
                                if (alertNodes != null && alertNodes.Count > 0)
                                {
                                    alerts = new GetMediaFileResultsResponseAlert[alertNodes.Count];
                                    int alertCount = 0;

                                    foreach (XmlNode alertNode in alertNodes)
                                    {
                                        GetMediaFileResultsResponseAlert alertItem = GetMediaFileAlert(alertNode, apiVersion, auroraJobId);
                                        alerts[alertCount] = alertItem;
                                        alertCount++;
                                    }
                                    mediaFileResultsResponse.alert = alerts;
                                }
                                else
                                {
                                    // With no alert elements, the response still gets an array,
                                    // holding one null element.
                                    alerts = new GetMediaFileResultsResponseAlert[1];
                                    alerts[0] = null;
                                    mediaFileResultsResponse.alert = alerts;
                                }

                                GetMediaFileResultsResponseAttribute[] streamInfo = null;
                                XmlNodeList systemStreamInfoNodes = xmlRepData.GetElementsByTagName("systemattribute");
                                XmlNodeList audioStreamInfoNodes = xmlRepData.GetElementsByTagName("audioattribute");
                                XmlNodeList videoStreamInfoNodes = xmlRepData.GetElementsByTagName("videoattribute");
                                // GetMediaFileAttributes merges stream attributes in system,
                                // audio, video order.
                                streamInfo = GetMediaFileAttributes(systemStreamInfoNodes, audioStreamInfoNodes, videoStreamInfoNodes);
                                mediaFileResultsResponse.streaminfo = streamInfo;

                            }

                        }
                        else
                        {
                            // With no jobmediafile elements, the response is returned at once with
                            // default fields, and other matching files are skipped.
                            return mediaFileResultsResponse;
                        }

                        xmlRepData = null;
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged and then rethrown as a
                        // FaultException<BaseCeritalkFault> built from CeriTalkLogic's general
                        // fault message.
                        EventLogger.WriteToEventLog("Exception while retrieving results for media file " + ex.Message, "MasterController", EventLogEntryType.Error, Resource.EventViewerFolder);
                        string errorMessage = CeriTalkLogic.Instance.constructGeneralFaultErrorMessage(ex);
                        BaseCeritalkFault fault = new BaseCeritalkFault(errorMessage);
                        throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMessage));
                    }                    
                }
            }

            // Reached only if no listed path contained the pattern.
            if (!reportFound)
            {
              
                // Log error
                EventLogger.WriteToEventLog("Could not retrieve the results for media file as the corresponding report is not available.", "MasterController", EventLogEntryType.Error, Resource.EventViewerFolder);

                // Throw fault exception
                string errorMessage = "Could not retrieve the results for media file in job " + jobName + ".";
                BaseCeritalkFault fault = new BaseCeritalkFault(errorMessage);                
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMessage));
            }

            return mediaFileResultsResponse;
        }

        /// <summary>
        /// Add Attribute Data to Media File Result Response Stream Info element
        /// </summary>
        /// <param name="systemStreamInfoNodes">The system stream info nodes.</param>
        /// <param name="audioStreamInfoNodes">The audio stream info nodes.</param>
        /// <param name="videoStreamInfoNodes">The video stream info nodes.</param>
        /// <returns>GetMediaFileResultsResponseAttribute[]</returns>
        public GetMediaFileResultsResponseAttribute[] GetMediaFileAttributes(XmlNodeList systemStreamInfoNodes, XmlNodeList audioStreamInfoNodes, XmlNodeList videoStreamInfoNodes)
        {            
            GetMediaFileResultsResponseAttribute[] streamInfo = null;

            //Determine the required streamInfo array size
            int streamInfoLength = 0;
            // Sized and filled exactly as in GetJobResultsResponseStreamAttributes, only with the
            // media file attribute type. For example, 2, 3 and 1 nodes give six slots in system,
            // audio, video order.
            streamInfoLength = systemStreamInfoNodes == null ? 0 : systemStreamInfoNodes.Count;
            streamInfoLength = audioStreamInfoNodes == null ? streamInfoLength : streamInfoLength + audioStreamInfoNodes.Count;
            streamInfoLength = videoStreamInfoNodes == null ? streamInfoLength : streamInfoLength + videoStreamInfoNodes.Count;

            streamInfo = new GetMediaFileResultsResponseAttribute[streamInfoLength];
            int streamInfoIndex = 0;
            //Process 'systemattribute' nodes
            if (systemStreamInfoNodes != null && systemStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in systemStreamInfoNodes)
                {
                    // Each node is converted by GetMediaFileStreamInfo.
                    GetMediaFileResultsResponseAttribute jobMediaFileAttribute = GetMediaFileStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;
                }
            }

            //Process 'audioattribute' nodes
            if (audioStreamInfoNodes != null && audioStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in audioStreamInfoNodes)
                {
                    GetMediaFileResultsResponseAttribute jobMediaFileAttribute = GetMediaFileStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;
                }
            }

            //Process 'videoattribute' nodes
            if (videoStreamInfoNodes != null && videoStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in videoStreamInfoNodes)
                {
                    GetMediaFileResultsResponseAttribute jobMediaFileAttribute = GetMediaFileStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;
                }
            }


            return streamInfo;
        }

        /// <summary>
        /// Gets Stream Info for MediaFile Response's Stream Info Group
        /// </summary>
        /// <param name="streamInfoNode">The system info node.</param>
        /// <returns></returns>
        public GetMediaFileResultsResponseAttribute GetMediaFileStreamInfo(XmlNode streamInfoNode)
        {
            GetMediaFileResultsResponseAttribute streamInfo = new GetMediaFileResultsResponseAttribute();             
            // Same rules as GetStreamInfo: name and value are required, and trackid is optional
            // and appended as " (Track Id n)" to a non-empty value.
            string name = streamInfoNode.Attributes["name"].Value;            
            string value = streamInfoNode.Attributes["value"].Value;            
            string trackId = "";
            XmlNode trackIdAttribute = streamInfoNode.Attributes["trackid"];
            if(trackIdAttribute!=null){
                trackId = trackIdAttribute.Value;
            }            
            if (!string.IsNullOrEmpty(name))
            {
                streamInfo.name = name;
            }
            if (!string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(trackId))
                {
                    streamInfo.value = value + " (Track Id " + trackId + ")";
                }
                else
                {
                    streamInfo.value = value;
                }
                
            }
            return streamInfo;
        }

        /// <summary>
        /// Add Alert Atttributes to Media File Result Response Alert element
        /// </summary>
        /// <param name="alertNode">The alert node.</param>
        /// <returns>GetMediaFileResultsResponseAlert</returns>
        public GetMediaFileResultsResponseAlert GetMediaFileAlert(XmlNode alertNode, int apiVersion, long auroraJobId)
        {
            GetMediaFileResultsResponseAlert alertItem = new GetMediaFileResultsResponseAlert();
                        
            // Builds the same fields as GetAlert, under the same version gates, for the media file
            // response type.
            alertItem.url = alertNode.Attributes["url"].Value;
            
            string alertId = alertNode.Attributes["alertid"].Value;
            alertId = alertId.Replace(".", "");
            long alertItemId = 0;
            bool isNumericAlertId = long.TryParse(alertId, out alertItemId);
            // As in GetAlert, a dot-free numeric id is normalized through long and anything else
            // becomes UNCLASSIFIED_ALERT_ID.
            if(isNumericAlertId){
                alertItem.alertid = alertItemId.ToString();
            }            
            else{
                alertItem.alertid = UNCLASSIFIED_ALERT_ID;
            }

            string level = alertNode.Attributes["level"].Value;
            if (!string.IsNullOrEmpty(level))
            {
                alertItem.level = (alertLevel)Enum.Parse(typeof(alertLevel), level, true);
            }

            // Get Alert Attribute Details
            string alertDetails = alertNode.Attributes["details"].Value;
            alertItem.details = alertDetails;

             // Get Alert Location
            string alertLocation = alertNode.Attributes["location"].Value;
            alertItem.location = alertLocation;


            string alertStreamIndex = "";
            if ((alertDetails != null) && alertDetails.Contains("Stream") && alertDetails.Contains("(PID -"))
            {
                alertStreamIndex = alertDetails.Between("Stream", "(PID -");
                alertStreamIndex = alertStreamIndex.Trim();
            }

            string alertFrame = "";
            if ((alertLocation != null) && alertLocation.Contains("frame"))
            {
                alertFrame = alertLocation.After("frame");
                alertFrame = alertFrame.Trim();
            }

            string type = alertNode.Attributes["type"].Value;
            if (!string.IsNullOrEmpty(type))
            {
                alertItem.type = (alertType)Enum.Parse(typeof(alertType), type, true);
            }

            // Get Alert Image Name
            string alertFrameImageName = GetAlertFrameImageName(type, alertStreamIndex, alertFrame);

            // Get Alert Image file path
            string alertFrameFilePath = GetAlertFrameFilePath(auroraJobId, alertFrameImageName);

            // Check if Alert Frame File Exists, if so, get URL
            bool fileExists = File.Exists(alertFrameFilePath);
            string alertFramePath = "";
            // The frame URL is set only when the image is present on disk under the job's images
            // folder.
            if(fileExists){
                alertFramePath = GetAlertFrameURL(auroraJobId, alertFrameImageName);
                alertItem.alertframe = alertFramePath;

            }
             
            alertItem.title = alertNode.Attributes["title"].Value;
            

            // Version 0 alerts omit start, end and the channel fields; every other version
            // requires those attributes.
            if (apiVersion != API_VERSION_0)
            {
                alertItem.start = alertNode.Attributes["start"].Value;
                alertItem.end = alertNode.Attributes["end"].Value;

                string channelindex = alertNode.Attributes["channelindex"].Value;
                long outdexIndexValue = 0;
                bool IscorrectchannelindexValue = long.TryParse(channelindex, out outdexIndexValue);
                if (IscorrectchannelindexValue)
                {
                    alertItem.channelindex = outdexIndexValue.ToString();
                }
                else
                {
                    alertItem.channelindex = DUMMY_CHANNEL_INDEX.ToString();
                }
                alertItem.channelname = alertNode.Attributes["channelname"].Value;
            }

            if (apiVersion == API_VERSION_4)
            {
                String trackId = alertNode.Attributes["trackid"].Value;
                
                // Version 4 only: an empty or "-1" track id becomes "N/A".
                if ( trackId == null || "".Equals(trackId) || "-1".Equals(trackId))
                {
                    trackId = "N/A";
                }
                alertItem.trackId = trackId;
            }

            return alertItem;
        }

        /// <summary>
        /// Method to get media file results from all runs from report
        /// </summary>
        /// <param name="auroraJobId">aurora job id</param>
        /// <param name="apiVersion">api version</param>
        /// <param name="lastModifiedTStamp">last modified time</param>
        /// <param name="startedTStamp">started time</param>
        /// <param name="completedTStamp">completed time</param>
        /// <param name="jobName">job name</param>
        /// <returns>return the corresponding response object</returns>
        public GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRunsFromReport(long auroraJobId, int apiVersion, DateTime lastModifiedTStamp, DateTime startedTStamp, DateTime completedTStamp, string jobName)
        {
            // Uses the same folder and file-name pattern as the other two entry methods.
            string reportPath = JOB_REPORT_PATH_PREFIX + auroraJobId + JOB_REPORT_PATH_SUFFIX;
            
            string strReportName = ReplaceSpecialCharsWithUnderscore(jobName);
            string pattern = strReportName + "_End";
            // Directory path
            IEnumerable<string> filePaths = Directory.GetFiles(reportPath);
            IEnumerable<string> strRunFinishedfilePaths = filePaths.Where(path => Regex.Match(path, Regex.Escape(pattern)).Success);
           
            // The list has a single slot. If a report is found but no media file is read, that
            // slot stays null in the returned array.
            GetMediaResultsFromAllRunsResponseJobmediafile[] mediaFileResultsList = new GetMediaResultsFromAllRunsResponseJobmediafile[1];
            bool reportFound = false;
            foreach (string strRunFinishedfilePath in strRunFinishedfilePaths)
            {
                reportFound = true;
                string path = Path.GetFileName(strRunFinishedfilePath);
                if (path.StartsWith(pattern))
                {
                    reportPath = strRunFinishedfilePath;
                    // listRunNumber stays 0, so each matching report writes to slot 0 and the last
                    // one read wins.
                    int listRunNumber = 0;
                    try
                    {
                        // read from report
                        StreamReader sReader = new StreamReader(reportPath);
                        string read = sReader.ReadToEnd();
                        sReader.Close();

                        string strXmlFile = read.ToString();
                        XmlDocument xmlRepData = new XmlDocument();
                        xmlRepData.XmlResolver = null;
                        xmlRepData.LoadXml(strXmlFile);
                        XmlNodeList list = xmlRepData.GetElementsByTagName("jobmediafile");

                        if (list != null && list.Count > 0)
                        {
                            // Only the first media file element is used, because the break at the
                            // end of the body leaves the loop after one pass.
                            foreach (XmlNode result in list)
                            {
                                GetMediaResultsFromAllRunsResponseJobmediafile mediaFileResultsResponse = new GetMediaResultsFromAllRunsResponseJobmediafile();

                                string strJobName = result.Attributes["name"].Value;
                                mediaFileResultsResponse.name = strJobName;

                                string strJobPath = result.Attributes["path"].Value;
                                mediaFileResultsResponse.path = strJobPath;

                                // The poster lookup is the same per-job lookup used by the other
                                // entry methods.
                                string auroraPosterFrame = GetAuroraPosterImage(auroraJobId);
                                if (CommonUtility.checkStringValue(auroraPosterFrame))
                                {
                                    mediaFileResultsResponse.posterframe = GetPosterFrameURL(auroraJobId, auroraPosterFrame);
                                }

                                string progress = result.Attributes["progress"].Value;
                                mediaFileResultsResponse.progress = progress;

                                if (apiVersion == API_VERSION_2 || apiVersion == API_VERSION_3 || apiVersion == API_VERSION_4)
                                {
                                    if (CommonUtility.checkDateValue(lastModifiedTStamp))
                                    {
                                        mediaFileResultsResponse.lastModified = lastModifiedTStamp;
                                        mediaFileResultsResponse.lastModifiedSpecified = true;
                                    }

                                    mediaFileResultsResponse.runNumber = 1;
                                    mediaFileResultsResponse.runNumberSpecified = true;
                                }

                                if (apiVersion == API_VERSION_3 || apiVersion == API_VERSION_4)
                                {
                                    string owner = result.Attributes["owner"].Value;
                                    mediaFileResultsResponse.owner = owner;
                                }

                                string size = result.Attributes["size"].Value;
                                mediaFileResultsResponse.size = size;
                                string started = result.Attributes["started"].Value;
                                if (CommonUtility.checkDateValue(startedTStamp))
                                {
                                    mediaFileResultsResponse.started = startedTStamp;
                                }

                                string url = result.Attributes["url"].Value;
                                mediaFileResultsResponse.url = url;

                                string status = result.Attributes["status"].Value;
                                if (!string.IsNullOrEmpty(status))
                                {
                                    fileStatusType statusType = (fileStatusType)Enum.Parse(typeof(fileStatusType), status, true);
                                    mediaFileResultsResponse.status = statusType;
                                }

                                string result1 = result.Attributes["result"].Value;
                                if (!string.IsNullOrEmpty(result1))
                                {
                                    resultType resultType = (resultType)Enum.Parse(typeof(resultType), result1, true);
                                    mediaFileResultsResponse.result = resultType;
                                }

                                mediaFileResultsResponse.pseReportFilePath = "";



                                // Alerts from the whole document are built by
                                // GetMediaResultsFromAllRunsAlert.
                                GetMediaResultsFromAllRunsResponseJobmediafileAlert[] alerts = null;
                                XmlNodeList alertNodes = xmlRepData.GetElementsByTagName("alert");
                                if (alertNodes != null && alertNodes.Count > 0)
                                {
                                    alerts = new GetMediaResultsFromAllRunsResponseJobmediafileAlert[alertNodes.Count];
                                    int alertCount = 0;

                                    foreach (XmlNode alertNode in alertNodes)
                                    {
                                        GetMediaResultsFromAllRunsResponseJobmediafileAlert alertItem = GetMediaResultsFromAllRunsAlert(alertNode, apiVersion, auroraJobId);                                        
                                        alerts[alertCount] = alertItem;
                                        alertCount++;
                                    }
                                    mediaFileResultsResponse.alert = alerts;
                                }
                                else
                                {
                                    // With no alert elements, the entry gets a one-element array
                                    // holding null.
                                    alerts = new GetMediaResultsFromAllRunsResponseJobmediafileAlert[1];
                                    alerts[0] = null;
                                    mediaFileResultsResponse.alert = alerts;
                                }
                                GetMediaResultsFromAllRunsResponseJobmediafileAttribute[] streamInfo = null;
                                XmlNodeList systemStreamInfoNodes = xmlRepData.GetElementsByTagName("systemattribute");
                                XmlNodeList audioStreamInfoNodes = xmlRepData.GetElementsByTagName("audioattribute");
                                XmlNodeList videoStreamInfoNodes = xmlRepData.GetElementsByTagName("videoattribute");
                                // GetMediaResultsFromAllRunsAttributes merges stream attributes in
                                // system, audio, video order.
                                streamInfo = GetMediaResultsFromAllRunsAttributes(systemStreamInfoNodes, audioStreamInfoNodes, videoStreamInfoNodes);
                                mediaFileResultsResponse.streaminfo = streamInfo;
                                
                                // Set again after the version block, so every version, including 0
                                // and 1, returns runNumber 1 with its Specified flag on.
                                mediaFileResultsResponse.runNumber = 1;
                                mediaFileResultsResponse.runNumberSpecified = true;

                                // Always slot 0, overwriting anything an earlier matching report
                                // stored there.
                                mediaFileResultsList[listRunNumber] = mediaFileResultsResponse;
                                break;


                            }

                           
                        }
                        else
                        {
                            // With no media file elements, the list returns at once. Its slot is
                            // still null unless an earlier matching report filled it.
                            return mediaFileResultsList;
                        }
                        xmlRepData = null;
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteToEventLog("Exception while retrieving results for media file " + ex.Message, "MasterController", EventLogEntryType.Error, Resource.EventViewerFolder);
                        string errorMessage = CeriTalkLogic.Instance.constructGeneralFaultErrorMessage(ex);
                        BaseCeritalkFault fault = new BaseCeritalkFault(errorMessage);
                        throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMessage));
                    }                    
                }
            }

            // Reached only if no listed path contained the pattern at all.
            if (!reportFound)
            {
                //Log the event
                EventLogger.WriteToEventLog("Could not retrieve the results for media file as the corresponding report is not available.", "MasterController", EventLogEntryType.Error, Resource.EventViewerFolder);

                // Throw fault exception

                string errorMessage = "Could not retrieve the results for media file in job " + jobName + ".";
                BaseCeritalkFault fault = new BaseCeritalkFault(errorMessage);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMessage));
            }

            return mediaFileResultsList;
        }

        /// <summary>
        /// Add Attribute Data to MediaFile Results From AllRuns element
        /// </summary>
        /// <param name="systemStreamInfoNodes">The system stream info nodes.</param>
        /// <param name="audioStreamInfoNodes">The audio stream info nodes.</param>
        /// <param name="videoStreamInfoNodes">The video stream info nodes.</param>
        /// <returns>GetMediaResultsFromAllRunsResponseJobmediafileAttribute[]</returns>
        public GetMediaResultsFromAllRunsResponseJobmediafileAttribute[] GetMediaResultsFromAllRunsAttributes(XmlNodeList systemStreamInfoNodes, XmlNodeList audioStreamInfoNodes, XmlNodeList videoStreamInfoNodes)
        {
            GetMediaResultsFromAllRunsResponseJobmediafileAttribute[] streamInfo = null;

            //Determine the required streamInfo array size
            int streamInfoLength = 0;
            // Sized and filled exactly as in the other two attribute mergers, with a null list
            // counting as zero.
            streamInfoLength = systemStreamInfoNodes == null ? 0 : systemStreamInfoNodes.Count;
            streamInfoLength = audioStreamInfoNodes == null ? streamInfoLength : streamInfoLength + audioStreamInfoNodes.Count;
            streamInfoLength = videoStreamInfoNodes == null ? streamInfoLength : streamInfoLength + videoStreamInfoNodes.Count;

            streamInfo = new GetMediaResultsFromAllRunsResponseJobmediafileAttribute[streamInfoLength];
            int streamInfoIndex = 0;
            //Process 'systemattribute' nodes
            if (systemStreamInfoNodes != null && systemStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in systemStreamInfoNodes)
                {
                    GetMediaResultsFromAllRunsResponseJobmediafileAttribute jobMediaFileAttribute = GetMediaResultsFromAllRunsStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;
                }
            }

            //Process 'audioattribute' nodes
            if (audioStreamInfoNodes != null && audioStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in audioStreamInfoNodes)
                {
                    GetMediaResultsFromAllRunsResponseJobmediafileAttribute jobMediaFileAttribute = GetMediaResultsFromAllRunsStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;
                }
            }

            //Process 'videoattribute' nodes
            if (videoStreamInfoNodes != null && videoStreamInfoNodes.Count > 0)
            {
                foreach (XmlNode streamInfoNode in videoStreamInfoNodes)
                {
                    GetMediaResultsFromAllRunsResponseJobmediafileAttribute jobMediaFileAttribute = GetMediaResultsFromAllRunsStreamInfo(streamInfoNode);

                    streamInfo[streamInfoIndex] = jobMediaFileAttribute;
                    streamInfoIndex++;
                }
            }
            return streamInfo;
        }

        /// <summary>
        /// Gets the Stream Info
        /// </summary>
        /// <param name="streamInfoNode">The info node.</param>
        /// <returns></returns>
        public GetMediaResultsFromAllRunsResponseJobmediafileAttribute GetMediaResultsFromAllRunsStreamInfo(XmlNode streamInfoNode)
        {
            GetMediaResultsFromAllRunsResponseJobmediafileAttribute streamInfo = new GetMediaResultsFromAllRunsResponseJobmediafileAttribute();
            // Same rules as GetStreamInfo: name and value are required, and a non-empty value gets
            // any track id appended in parentheses.
            string name = streamInfoNode.Attributes["name"].Value;
            string value = streamInfoNode.Attributes["value"].Value;
            string trackId = "";
            XmlNode trackIdAttribute = streamInfoNode.Attributes["trackid"];
            if (trackIdAttribute != null)
            {
                trackId = trackIdAttribute.Value;
            }
            if (!string.IsNullOrEmpty(name))
            {
                streamInfo.name = name;
            }
            if (!string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(trackId))
                {
                    streamInfo.value = value + " (Track Id " + trackId + ")";
                }
                else
                {
                    streamInfo.value = value;
                }
            }
            return streamInfo;
        }

        /// <summary>
        /// Add Alert Atttributes to Media File Result Response Alert element
        /// </summary>
        /// <param name="alertNode">The alert node.</param>
        /// <returns>GetMediaResultsFromAllRunsResponseJobmediafileAlert</returns>
        public GetMediaResultsFromAllRunsResponseJobmediafileAlert GetMediaResultsFromAllRunsAlert(XmlNode alertNode, int apiVersion, long auroraJobId)
        {
            GetMediaResultsFromAllRunsResponseJobmediafileAlert alertItem = new GetMediaResultsFromAllRunsResponseJobmediafileAlert();
                        
            // Same mapping as GetAlert for the all-runs response type: alertid without dots or the
            // unclassified id, case-insensitive level and type, and an alertframe URL only if the
            // image exists.
            alertItem.url = alertNode.Attributes["url"].Value;
            
            string alertId = alertNode.Attributes["alertid"].Value;
            alertId = alertId.Replace(".", "");
            long alertItemId = 0;
            bool isNumericAlertId = long.TryParse(alertId, out alertItemId);
            if(isNumericAlertId){
                alertItem.alertid = alertItemId.ToString();
            }            
            else{
                alertItem.alertid = UNCLASSIFIED_ALERT_ID;
            }

            string level = alertNode.Attributes["level"].Value;
            if (!string.IsNullOrEmpty(level))
            {
                alertItem.level = (alertLevel)Enum.Parse(typeof(alertLevel), level, true);
            }

            alertItem.title = alertNode.Attributes["title"].Value;
            
            //Get Alert Attribute Details
            string alertDetails = alertNode.Attributes["details"].Value;
            alertItem.details = alertDetails;

             //Get Alert Location
            string alertLocation = alertNode.Attributes["location"].Value;
            alertItem.location = alertLocation;


            string alertStreamIndex = "";
            // The stream index and frame number feed the image name exactly as in GetAlert, so an
            // alert lacking the markers looks for a name like "Freeze_s_f.png".
            if ((alertDetails != null) && alertDetails.Contains("Stream") && alertDetails.Contains("(PID -"))
            {
                alertStreamIndex = alertDetails.Between("Stream", "(PID -");
                alertStreamIndex = alertStreamIndex.Trim();
            }

            string alertFrame = "";
            if ((alertLocation != null) && alertLocation.Contains("frame"))
            {
                alertFrame = alertLocation.After("frame");
                alertFrame = alertFrame.Trim();
            }

            string type = alertNode.Attributes["type"].Value;
            if (!string.IsNullOrEmpty(type))
            {
                alertItem.type = (alertType)Enum.Parse(typeof(alertType), type, true);
            }

            // Get Alert Image Name
            string alertFrameImageName = GetAlertFrameImageName(type, alertStreamIndex, alertFrame);

            // Get Alert Image file path
            string alertFrameFilePath = GetAlertFrameFilePath(auroraJobId, alertFrameImageName);

            // Check if Alert Frame File Exists, if so, get URL
            bool fileExists = File.Exists(alertFrameFilePath);
            string alertFramePath = "";
            // alertframe stays unset when the image file is absent.
            if (fileExists)
            {
                alertFramePath = GetAlertFrameURL(auroraJobId, alertFrameImageName);
                alertItem.alertframe = alertFramePath;

            }
            // Version 0 skips start, end and the channel fields; other versions require their
            // attributes.
            if (apiVersion != API_VERSION_0)
            {
                alertItem.start = alertNode.Attributes["start"].Value;
                alertItem.end = alertNode.Attributes["end"].Value;

                String channelindex = alertNode.Attributes["channelindex"].Value;
                long outdexIndexValue = 0;
                bool IscorrectchannelindexValue = long.TryParse(channelindex, out outdexIndexValue);
                if (IscorrectchannelindexValue)
                {
                    alertItem.channelindex = outdexIndexValue.ToString();
                }
                else
                {
                    alertItem.channelindex = DUMMY_CHANNEL_INDEX.ToString();
                }
                alertItem.channelname = alertNode.Attributes["channelname"].Value;
            }

            if (apiVersion == API_VERSION_4)
            {
                String trackId = alertNode.Attributes["trackid"].Value;

                // Version 4 only: an empty or "-1" track id becomes "N/A", and the attribute
                // itself must be present.
                if (trackId == null || "".Equals(trackId) || "-1".Equals(trackId))
                {
                    trackId = "N/A";
                }

                alertItem.trackId = trackId;
            }

            return alertItem;
        }

        /// <summary>
        ///     This method gets the poster frame image of the job's report
        /// </summary>
        /// <param name="auroraJobId"></param>
        /// <returns></returns>
        public string GetAuroraPosterImage(long auroraJobId)
        {
            // The prefix ends in a backslash, so job 42 gives "{prefix}42" with no trailing
            // separator.
            string imageDictory = JOB_REPORT_PATH_PREFIX + auroraJobId;
            // This looks in the job folder itself, not in IxtavikReport, for the stream with index
            // 0 (DEFAULT_STREAM_INDEX).
            string posterFramePath = JobLogic.Instance.GetPosterFrameFileNameByStreamIndex(imageDictory, DEFAULT_STREAM_INDEX);
            return posterFramePath;
        }


        /// <summary>
        ///     This method constructs the Aurora Poster Image URL
        /// </summary>
        /// <param name="JobId">Aurora Job Id</param>
        /// <param name="posterFramePath">Poster Frame Image Path (Physical Directory)</param>
        /// <returns>string of the Poster Frame URL</returns>
        public string GetPosterFrameURL(long JobId, string posterFramePath)
        {
            // The address comes from CeriTalkLogic on each call, as in GetAlertFrameURL.
            string masterControllerAddress = CeriTalkLogic.Instance.GetMasterControllerAddress();
            string imageName = "";
            // Only the text that After returns for a backslash is kept as the image name. A path
            // with no backslash leaves the name empty, so the URL ends in "/images/".
            if (posterFramePath.Contains("\\"))
            {
                imageName = posterFramePath.After("\\");
            }
            string result = "http://" + masterControllerAddress + "/Aurora/Report/" + JobId + "/images/" + imageName;


            return result;

        }

        /// <summary>
        ///     This method fetches the stream index from the 'alert' tag of the report
        /// </summary>
        /// <param name="alertDetails">The 'Value' attribute of the 'details' node</param>
        public string GetAlertStreamIndex(string alertDetails)
        {
            return "";
        }


        /// <summary>
        ///     This method fetches the frame  index from the 'alert' tag of the report
        /// </summary>
        /// <param name="alertLocation">'Value' attribute of the 'location' node</param>
        public string GetAlertFrameNumber(string alertLocation)
        {
            return "";
        }
    }
}
