using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Data;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.Net;
using System.Configuration;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.Shared.Reports;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    /// <summary>
    /// Business layer behind the quality-check API. It maps API jobs, media sets and profiles onto
    /// Aurora jobs and converts Aurora status, priority and dates into the API's types. Public
    /// calls report failures as FaultException types the client can tell apart.
    /// </summary>
    public class CeriTalkLogic
    {
        # region Declarations
        //The String values for entity types.
        public const string ENTITY_TYPE_MEDIASET = "MediaSet";
        public const string ENTITY_TYPE_PROFILE = "Profile";
        public const string ENTITY_TYPE_JOB = "Job";
        //The different parts of static error messages.
        public const string END_OF_SENTENCE = ".";
        public const string ENTITY_NAME_TAKEN_PART_ONE = "A ";
        public const string ENTITY_NAME_TAKEN_PART_TWO = " with the name ";
        public const string ENTITY_NAME_TAKEN_PART_THREE = " already exists.";
        public const string INVALID_ENTITY_MESSAGE = "Could not find the ";
        //The static constant values for the job name in use return code.
        public const int JOB_NAME_ALREADY_EXISTS_RETURN_CODE = 2;
        /// <summary>
        /// Compared with the return of CheckIfMediaSetAlreadyLinkedToAnyJob. It shares the value 2
        /// with JOB_NAME_ALREADY_EXISTS_RETURN_CODE but belongs to a different call.
        /// </summary>
        private int MEDIASET_LINKED_TO_ANOTHER_JOB_RETURN_CODE = 2;
        public const string AURORA_TEMPLATE_WITH_GIVEN_PROFILE_NAME_DOES_NOT_EXIST = "Wrong template name provided";
        /// <summary>
        /// Static error string to use for general faults.
        /// </summary>
        public const string GENERAL_FAULT_MESSAGE_PART_ONE = "Unhandled exception ";
        public const string GENERAL_FAULT_MESSAGE_PART_TWO = "occured in CeriTalk. Message is: ";
        public static int API_VERSION_0 = 0;
        public static int API_VERSION_1 = 1;
        public static int API_VERSION_2 = 2;
        public static int API_VERSION_3 = 3;
        public static int API_VERSION_4 = 4;
        private static int DEFAULT_MEDIALOCATIONS_COUNT = 1;
        //values for mediafile owner are local file, ftp file, etc.
        public const string LOCAL_FILE_PROTOCOL = "file://";
        public const string FTP_PROTOCOL = "ftp://";
        /// <summary>
        /// FTP protocol prefix to search for in user entered Streams path.
        /// </summary>
        public const string FTP_PROTOCOL_PREFIX = "ftp:";
        public const string SMB_PROTOCOL_PREFIX = "smb:";
        /// <summary>
        /// Date format to use for Ixtavik API results.
        /// </summary>
        public static string IXTAVIK_RESULTS_DATE_FORMAT = "yyyy-MM-dd'T'HH:mm:ss.fffzzz";
        /// <summary>
        /// Constants for ResultData key strings
        /// </summary>
        public const string AURORA_JOB_ID = "auroraJobId";
        public const string LAST_MODIFIED_TSTAMP = "lastModifiedTimeStamp";
        public const string COMPLETED_TSTAMP = "completedTimeStamp";
        public const string STARTED_TSTAMP = "startedTimeStamp";
        //Default job priority
        public const int DEFAULT_JOB_PRIORITY_ID = 9;
        //Long default value
        public const long DEFAULT_PK_ID = -1;
        
        private static CeriTalkLogic instance = null;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for CeriTalkLogic
        /// </summary>
        private CeriTalkLogic()
        {
        }
        #endregion

        #region Instance property

        /// <summary>
        /// Interface to the single instance of the CeriTalk Business class.
        /// </summary>
        public static CeriTalkLogic Instance
        {
            get
            {
                // The instance is created on first access, and every later call returns that same
                // object.
                if (null == instance)
                {
                    instance = new CeriTalkLogic();
                }
                return instance;
            }
        }

        #endregion

        #region Methods

         /// <summary>
        /// Method to create the job  
        /// </summary>
        /// <param name="jobName"></param>
        /// <param name="mediaSetName"></param>
        /// <param name="profileName"></param>
        /// <returns></returns>
        public bool CreateJob(string jobName, string mediaSetName, string profileName, string priority, string includeTimeCode, CreateJobTimeCodeDuration[] createJobTimeCodeDuration)
        {
            bool response = false;

            // One timestamp is taken for the whole request, so all Aurora jobs created for the
            // media set share the same job date.
            DateTime jobDate = DateTime.Now;

            bool validateMisMatch = false;
            // Jobs from this API are never queued on top, placed on hold or set to resolve FPS
            // mismatch.
            bool validateQueueOnTop = false;
            bool placeJobAsHold = false;

            //Set file read profile nul.
            //Profile name is default to human test setting
            string fileReadProfileName = null;

            try
            {
                //Initialize variables
                string reportLocation = null;

                long mediaSetId = GetIxtavikMediaSetId(mediaSetName);

                // GetIxtavikMediaSetId returns DEFAULT_PK_ID (-1) when no row matches, so any id at
                // or below -1 means the media set is unknown.
                if (mediaSetId <= DEFAULT_PK_ID)
                {
                    //We need to construct and throw exception saying we couldn't find the mediaset with the given name.

                    //First we prepare the error message telling the invalid media set name
                    string errorMessage = constructInvalidEntityErrorMessage(ENTITY_TYPE_MEDIASET, mediaSetName);
                    //Then we  prepare a mediaset doesnt exist fault.
                    MediaSetDoesntExistFault ixtavikMediaSetDoesntExistFault = new MediaSetDoesntExistFault(errorMessage);
                    //We throw a fault exception with mediaset doesnt exist ixtavik fault, containing the proper error reason.
                    throw new FaultException<MediaSetDoesntExistFault>(ixtavikMediaSetDoesntExistFault, new FaultReason(errorMessage));
                }

                // The returned value is compared with a status code, not used as a count. A result
                // of 2 means the media set already belongs to a job, and creation stops before the
                // profile is checked.
                int linkedCount = CeriTalkProcess.Instance.CheckIfMediaSetAlreadyLinkedToAnyJob(mediaSetName);
                if (linkedCount == MEDIASET_LINKED_TO_ANOTHER_JOB_RETURN_CODE)
                {
                    string errMessage = "Ixtavik Job cannot be created with the media set " + mediaSetName + " as another job is already linked with this media set.";
                    BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                    throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
                }

                // The media set is checked before the profile, so when both names are invalid the
                // client gets the media set fault.
                ProfileTemplateContract template = ProfileWorker.TemplateLogic.Instance.GetTemplateByName(profileName);

                if (template == null)
                {
                    //We need to construct and throw exception saying we couldn't find the profile with the given name.

                    //First we prepare the error message telling the invalid profile name
                    string errorMessage = constructInvalidEntityErrorMessage(ENTITY_TYPE_PROFILE, profileName);
                    //Then we  prepare a profile doesnt exist fault.
                    ProfileDoesntExistFault ixtavikProfileDoesntExistFault = new ProfileDoesntExistFault(errorMessage);
                    //We throw a fault exception with profile doesnt exist ixtavik fault, containing the proper error reason.
                    throw new FaultException<ProfileDoesntExistFault>(ixtavikProfileDoesntExistFault, new FaultReason(errorMessage));
                }

                //Get the media file added to the media set with the MediaSetID
                DataSet dataSet = CeriTalkProcess.Instance.GetMediaFileFromMediaSet(mediaSetName);

                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    int defaultPriority = DEFAULT_JOB_PRIORITY_ID;
                    // With no priority given, jobs get DEFAULT_JOB_PRIORITY_ID (9, Low). A name is
                    // matched without regard to case. An unknown name throws ArgumentException,
                    // which the general catch turns into a BaseCeritalkFault.
                    if (CommonUtility.checkStringValue(priority))
                    {
                        priorityType ixtavikPriority = (priorityType)Enum.Parse(typeof(priorityType), priority, true);
                        defaultPriority = getAuroraJobPriorityFromIxtavikJobPriority(ixtavikPriority);
                    }

                    // The priority is parsed before the job record is written, so an invalid
                    // priority string leaves no record behind.
                    int result = CeriTalkProcess.Instance.CreateIxtavikJob(jobName, mediaSetId, mediaSetName, profileName);

                    // Return code 2 means the job name is taken, and JobNameInUseFault carries "A
                    // Job with the name <jobName> already exists.".
                    if (result == JOB_NAME_ALREADY_EXISTS_RETURN_CODE)
                    {
                        string jobNameInUseErrorMessage = constructEntityNameInUseErrorMessage(ENTITY_TYPE_JOB, jobName);
                        JobNameInUseFault jobNameInUseFault = new JobNameInUseFault(jobNameInUseErrorMessage);
                        throw new FaultException<JobNameInUseFault>(jobNameInUseFault, new FaultReason(jobNameInUseErrorMessage));
                    }

                    //Create the aurora job.
                    response = CreateAuroraJobs(dataSet, profileName, reportLocation, validateQueueOnTop, placeJobAsHold,
                                                validateMisMatch, jobDate, defaultPriority, fileReadProfileName);
                }
                else
                {
                    // An empty media set still gets its job record, so the name and profile are
                    // stored. The false return only says that no Aurora jobs were queued.
                    CeriTalkProcess.Instance.CreateIxtavikJob(jobName, mediaSetId, mediaSetName, profileName);
                    return false;
                }
            }
            catch (FaultException exception)
            {
                EventLogger.WriteToEventLog("Error while creating Job " + exception.Message, "WCF Service", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                throw exception;
            }
            catch (Exception exception)
            {
                //When a general exception occurs we construct a general fault.
                string errMessage = constructGeneralFaultErrorMessage(exception);
                // Every non-fault exception reaches the client as a BaseCeritalkFault whose text
                // includes the exception's assembly-qualified type name and message.
                BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
            }
            return response;
        }

        /// <summary>
        /// Method to get meiaset id from the MediaSetName
        /// </summary>
        /// <param name="MediaSetName"></param>
        /// <returns></returns>
        public long GetIxtavikMediaSetId(string MediaSetName)
        {
            DataSet mediaSetDataSet = CeriTalkProcess.Instance.GetIxtavikMediaSetByName(MediaSetName);

            long mediaSetId = DEFAULT_PK_ID;

            if (mediaSetDataSet != null && mediaSetDataSet.Tables.Count > 0 && mediaSetDataSet.Tables[0].Rows.Count > 0)
            {
                // Only the first matching row is used. If several media sets share a name, the
                // first row's Id wins.
                mediaSetId = Convert.ToInt64(mediaSetDataSet.Tables[0].Rows[0]["Id"]);
                return mediaSetId;
            }
            return mediaSetId;
        }
        /// <summary>
        /// Method to chcek if any media file is added to the media set
        /// </summary>
        /// <param name="MediaSetName"></param>
        /// <returns></returns>
        public bool CheckIfMediaFileAddedToMediaSet(string mediaSetName)
        {
            bool bRes = false;
            DataSet mediaFilesDataSet = CeriTalkProcess.Instance.GetMediaFileFromMediaSet(mediaSetName);
            if (mediaFilesDataSet != null && mediaFilesDataSet.Tables.Count > 0 && mediaFilesDataSet.Tables[0].Rows.Count > 0)
            {
                bRes = true;
            }

            return bRes;
        }


        /// <summary>
        /// Method to create aurora jobs 
        /// </summary>
        /// <param name="mediaFiles"></param>
        /// <param name="profileName"></param>
        /// <param name="reportLocation"></param>
        /// <param name="QueueOnTop"></param>
        /// <param name="PlaceAsHold"></param>
        /// <param name="ResolveFPSMismatch"></param>
        /// <param name="dateOfJob"></param>
        /// <param name="Priority"></param>
        /// <param name="FileReadProfileName"></param>
        /// <returns></returns>
        public bool CreateAuroraJobs(DataSet mediaFiles, string profileName, string reportLocation, bool QueueOnTop, bool PlaceAsHold, bool ResolveFPSMismatch, DateTime dateOfJob, int Priority, string FileReadProfileName)
        {
            string userName = "";
            string password = "";
            try
            {
                // getting the uname and password to save the job.
                DataSet adminDs = CeriTalkProcess.Instance.GetAdminUser();
                // If no admin row is found, SaveJob receives empty strings for the user name and
                // password.
                if (adminDs != null && adminDs.Tables.Count > 0 && adminDs.Tables[0].Rows.Count > 0)
                {
                    userName = Convert.ToString(adminDs.Tables[0].Rows[0]["UserName"]);
                    password = Convert.ToString(adminDs.Tables[0].Rows[0]["Password"]);
                }
                //Get the media files from the mediaset
                string[] mediaFileURLs = new string[mediaFiles.Tables[0].Rows.Count];
                long[] mediaFilesIDs = new long[mediaFiles.Tables[0].Rows.Count];
                // URLs and ids are copied into parallel arrays in row order, so index i in both
                // refers to the same media file row.
                for (int i = 0; i < mediaFiles.Tables[0].Rows.Count; i++)
                {
                    DataRow mediaFileRow = mediaFiles.Tables[0].Rows[i];
                    mediaFileURLs[i] = mediaFileRow["FileURL"].ToString();
                    mediaFilesIDs[i] = Convert.ToInt64(mediaFileRow["Id"]);
                }

                for (int i = 0; i < mediaFileURLs.Length; i++)
                {
                    ///Create the aurora job   
                    string URL = mediaFileURLs[i];
                    // Rows with an empty FileURL create no job and keep no Aurora job id.
                    if (!string.IsNullOrEmpty(URL))
                    {
                        string errorMessage = string.Empty;
                        JobContract job = JobLogic.Instance.SaveJob(userName, password, URL, profileName, reportLocation, QueueOnTop, PlaceAsHold, ResolveFPSMismatch,
                            dateOfJob, Priority, ref errorMessage, null, FileReadProfileName);
                        if (job == null)
                        {
                            throw new Exception(errorMessage);
                        }

                        //Update AuroraJobID in MediaFile so that we can get the AuroraJobId for the mediafile
                        long auroraJobId = job.JobId;
                        long mediafileId = mediaFilesIDs[i];
                        // Links the media file to its Aurora job. Status, results and the priority
                        // or resume paths all find the job through this link.
                        CeriTalkProcess.Instance.UpdateAuroraJobIdInMediaFile(auroraJobId, mediafileId);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the loop. Jobs created for earlier files stay, and later files
                // get none.
                string message = ex.Message;
                EventLogger.WriteToEventLog("Exception in CreateAuroraJobs method " + message, "MasterController", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Method to get job status
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public GetJobStatusResponse GetJobStatus(string jobName)
        {
            // Returns the status of one job. The counts, priority, start time and progress come
            // from the first job row for the name.
            GetJobStatusResponse jobStatus = new GetJobStatusResponse();

            int errorCount = 0;
            int warningCount = 0;
            int alertCount = 0;
            int jobStatusId = 0;

            long auroraJobId = 0;
            /// End of Declarations.

            try
            {
                DataSet jobStatusDataSet = CeriTalkProcess.Instance.GetJobStatusInformation(jobName);

                // Only the first row for the job name is read. If no row exists, the name is
                // unknown and JobDoesntExistFault is thrown.
                if (jobStatusDataSet != null && jobStatusDataSet.Tables.Count > 0 && jobStatusDataSet.Tables[0].Rows.Count > 0)
                {
                    jobStatus.name = jobName;
                    DataRow jobRow = jobStatusDataSet.Tables[0].Rows[0];
                    string auroraJobID = jobRow["lJobId"].ToString();
                    if (CommonUtility.checkStringValue(auroraJobID))
                    {
                        auroraJobId = Convert.ToInt64(auroraJobID);
                    }
                    string errorCnt = jobRow["lErrorCount"].ToString();
                    if (CommonUtility.checkStringValue(errorCnt))
                    {
                        errorCount = Convert.ToInt32(errorCnt);
                    }
                    string warningCnt = jobRow["lWarningCount"].ToString();
                    if (CommonUtility.checkStringValue(warningCnt))
                    {
                        warningCount = Convert.ToInt32(warningCnt);
                    }
                    // alertcount is the sum of errors and warnings. For example, 3 errors and 2
                    // warnings give "5".
                    alertCount = errorCount + warningCount;
                    jobStatus.alertcount = alertCount.ToString();
                    //added for getting job status 
                    jobStatus.archived = false; //default to false

                    string jobPriority = jobRow["JobPriority"].ToString();
                    if (CommonUtility.checkStringValue(jobPriority))
                    {
                        int jobPriorityNumber = Convert.ToInt32(jobPriority);
                        jobStatus.priority = getIxtavikJobPriorityFromAuroraJobPriority(jobPriorityNumber);

                    }


                    jobStatus.result = GetResultTypeFromAlertsCount(errorCount, warningCount);

                    string processStart = jobRow["dProcessStart"].ToString();
                    if (CommonUtility.checkStringValue(processStart))
                    {
                        DateTime processStartDt = Convert.ToDateTime(processStart);
                        if (CommonUtility.checkDateValue(processStartDt))
                        {
                            DateTime resultsProcessStart = CovertDateToIxtavikAPIResultsFormatDate(processStartDt);
                            jobStatus.started = resultsProcessStart;
                            jobStatus.startedSpecified = true;
                        }
                    }

                    string auroraJobStatusID = jobRow["lJobStatusId"].ToString();
                    if (CommonUtility.checkStringValue(auroraJobStatusID))
                    {
                        jobStatusId = Convert.ToInt32(auroraJobStatusID);
                        jobStatusType jobStatusInfo = GetIxtavikJobStatusFromAuroraJobStatus(jobStatusId);
                        //in case processing is stopped while doing md5 calculation and interactive test set picking,
                        //we ahve to take care that we give status as processing instead of complete.
                        if (jobStatusInfo.Equals(jobStatusType.waiting) && CommonUtility.checkStringValue(processStart) || jobStatusInfo.Equals(jobStatusType.processing))
                        {
                            // && binds tighter than ||, so this reads as (waiting and
                            // dProcessStart present) or processing. A queued job that has already
                            // started is therefore reported as processing, and the progress checks
                            // below see that changed status.
                            jobStatusInfo = jobStatusType.processing;
                        }
                        jobStatus.status = jobStatusInfo;

                        // Progress is "100" for complete and "0" for stopped or waiting. For
                        // processing it comes from the brief report, or "0" when the report has no
                        // Completed value.
                        if (jobStatusInfo.Equals(jobStatusType.complete))
                        {
                            jobStatus.progress = "100";
                        }
                        else if (jobStatusInfo.Equals(jobStatusType.stopped) || jobStatusInfo.Equals(jobStatusType.waiting))
                        {
                            jobStatus.progress = "0";
                        }
                        if (jobStatusInfo.Equals(jobStatusType.processing))
                        {
                            BriefReport briefReport = ReportLogic.Instance.GetBriefReport(auroraJobID);
                            if ((briefReport != null) && (!string.IsNullOrEmpty(briefReport.Completed)))
                            {
                                jobStatus.progress = briefReport.Completed;
                            }
                            else
                            {
                                jobStatus.progress = "0";
                            }
                        }

                    }

                    // If lJobId was empty, auroraJobId is still 0 and a report URL for job 0 is
                    // returned.
                    jobStatus.url = GetReportURL(auroraJobId);

                }
                else
                {
                    string errorMessage = getErrorMessageForAuroraJobNotFound(jobName);
                    JobDoesntExistFault ixtavikJobDoesntExistFault = new JobDoesntExistFault(errorMessage);
                    throw new FaultException<JobDoesntExistFault>(ixtavikJobDoesntExistFault, new FaultReason(errorMessage));
                }
            }
            catch (FaultException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                //When a general exception occurs we construct a general fault.
                string errMessage = constructGeneralFaultErrorMessage(exception);
                BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
            }

            return jobStatus;
        }

        public resultType GetResultTypeFromAlertsCount(int errrorCount, int warningCount)
        {
            
            // Errors take precedence over warnings. For example, 1 error and 10 warnings give
            // Error, and zero of both give Success.
            if (errrorCount > 0)
            {
                return resultType.Error;
            }
            else if (warningCount >  0)
            {
                    return resultType.Warning;
            }
            return resultType.Success;
        }

        /// <summary>
        /// Method to add media file to media structure 
        /// </summary>
        /// <param name="mediaSetName"></param>
        /// <param name="mediaFileURL"></param>
        /// <param name="mediaLocationName"></param>
        /// <returns></returns>
        public bool AddMediaFileToMediaSet(string mediaSetName, string mediaFileURL, string mediaLocationName)
        {
            return false;
        }

        /// <summary>
        /// Convert the aurora job status to ixtavik media file file status
        /// </summary>
        /// <param name="auroraJobStatusID"></param>
        /// <returns></returns>
        public fileStatusType GetMediaFileStatusFromAuroraJobStatus(int auroraJobStatusID)
        {
            // At file level, deleted, stopped and aborted all map to aborted, which the callers
            // report as 100 percent progress. Unknown ids map to waiting.
            switch (auroraJobStatusID)
            {
                case CommonUtility.DELETED_STATUS: ///6
                    return fileStatusType.aborted;
                case CommonUtility.STOPPED_STATUS: //7
                    return fileStatusType.aborted;
                case CommonUtility.ABORTED_STATUS: //8
                    return fileStatusType.aborted;
                case CommonUtility.COMPLETED_STATUS://3
                    return fileStatusType.complete;
                case CommonUtility.SUCCESS_STATUS://5
                    return fileStatusType.complete;
                case CommonUtility.POSTPROCESSINGSTARTED_STATUS://4
                    return fileStatusType.complete;
                case CommonUtility.RUNNING_STATUS://1
                    return fileStatusType.processing;
                case CommonUtility.QUEUED_STATUS://2
                    return fileStatusType.waiting;
                default:
                    return fileStatusType.waiting;
            }
        }

        /// <summary>
        /// Convert the aurora job status to ixtavik job status
        /// </summary>
        /// <param name="auroraJobStatus"></param>
        /// <returns></returns>
        public jobStatusType GetIxtavikJobStatusFromAuroraJobStatus(int auroraJobStatusID)
        {
            // At job level an aborted job counts as complete, while deleted and stopped count as
            // stopped. GetAuroraJobStatusFromIxtavikJobStatus must mirror these groupings.
            switch (auroraJobStatusID)
            {
                case CommonUtility.DELETED_STATUS: ///6
                    return jobStatusType.stopped;
                case CommonUtility.STOPPED_STATUS: //7
                    return jobStatusType.stopped;
                case CommonUtility.ABORTED_STATUS: //8
                    return jobStatusType.complete;
                case CommonUtility.COMPLETED_STATUS://3
                    return jobStatusType.complete;
                case CommonUtility.SUCCESS_STATUS://5
                    return jobStatusType.complete;
                case CommonUtility.POSTPROCESSINGSTARTED_STATUS://4
                    return jobStatusType.complete;
                case CommonUtility.RUNNING_STATUS://1
                    return jobStatusType.processing;
                case CommonUtility.QUEUED_STATUS://2
                    return jobStatusType.waiting;
                default:
                    return jobStatusType.waiting;
            }
        }

        /// <summary>
        /// Method to get the media file status for the given job name and url
        /// </summary>
        /// <param name="jobName"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        public GetMediaFileStatusResponse GetMediaFileStatus(string jobName, string url)
        {
            // Reports the status of the job's file that the URL names; when no file of the job has
            // that URL, the job's first file.
            GetMediaFileStatusResponse fileStatus = new GetMediaFileStatusResponse();
            int errorCount = 0;
            int warningCount = 0;
            int jobStatusId = 0;
            long auroraJobId = 0;
            bool gotFileSizeAlready = false;
            //End Of Declaration

            try
            {
                DataSet jobStatusDataSet = CeriTalkProcess.Instance.GetJobStatusInformation(jobName);

                if (jobStatusDataSet != null && jobStatusDataSet.Tables.Count > 0 && jobStatusDataSet.Tables[0].Rows.Count > 0)
                {
                    fileStatus.name = jobName;
                    DataRow jobRow = jobStatusDataSet.Tables[0].Rows.Cast<DataRow>().FirstOrDefault(r => r["FileURL"].ToString() == url) ?? jobStatusDataSet.Tables[0].Rows[0];
                    string auroraJobID = jobRow["lJobId"].ToString();
                    if (CommonUtility.checkStringValue(auroraJobID))
                    {
                        auroraJobId = Convert.ToInt64(auroraJobID);
                    }
                    string errorCnt = jobRow["lErrorCount"].ToString();
                    if (CommonUtility.checkStringValue(errorCnt))
                    {
                        errorCount = Convert.ToInt32(errorCnt);
                    }
                    string warningCnt = jobRow["lWarningCount"].ToString();
                    if (CommonUtility.checkStringValue(warningCnt))
                    {
                        warningCount = Convert.ToInt32(warningCnt);
                    }
                    int alertCount = errorCount + warningCount;
                    fileStatus.alertcount = alertCount.ToString();

                    fileStatus.result = GetResultTypeFromAlertsCount(errorCount, warningCount);

                    string processStart = jobRow["dProcessStart"].ToString();
                    if (CommonUtility.checkStringValue(processStart))
                    {
                        DateTime processStartDt = Convert.ToDateTime(processStart);
                        if (CommonUtility.checkDateValue(processStartDt))
                        {
                            DateTime resultsProcessStart = CovertDateToIxtavikAPIResultsFormatDate(processStartDt);
                            fileStatus.started = resultsProcessStart;
                            fileStatus.startedSpecified = true;
                        }
                    }

                    string auroraJobStatusID = jobRow["lJobStatusId"].ToString();
                    if (CommonUtility.checkStringValue(auroraJobStatusID))
                    {
                        jobStatusId = Convert.ToInt32(auroraJobStatusID);
                        fileStatusType fileStatusInfo = GetMediaFileStatusFromAuroraJobStatus(jobStatusId);

                        //in case processing is stopped while doing md5 calculation and interactive test set picking,
                        //we ahve to take care that we give status as processing instead of complete.
                        if (fileStatusInfo.Equals(fileStatusType.waiting) && CommonUtility.checkStringValue(processStart) || fileStatusInfo.Equals(fileStatusType.processing))
                        {
                            // As in GetJobStatus, a waiting file with a process start becomes
                            // processing. Because the test runs before the progress branches, such
                            // a file gets its progress from the brief report rather than "0".
                            fileStatusInfo = fileStatusType.processing;
                        }

                        fileStatus.status = fileStatusInfo;
                        if (fileStatusInfo.Equals(fileStatusType.complete) || fileStatusInfo.Equals(fileStatusType.aborted))
                        {
                            fileStatus.progress = "100";
                        }
                        else if (fileStatusInfo.Equals(fileStatusType.waiting))
                        {
                            fileStatus.progress = "0";
                        }
                        if (fileStatusInfo.Equals(fileStatusType.processing))
                        {
                            BriefReport briefReport = ReportLogic.Instance.GetBriefReport(auroraJobID);
                            if (briefReport != null)
                            {
                                if (!string.IsNullOrEmpty(briefReport.Completed))
                                {
                                    fileStatus.progress = briefReport.Completed;
                                }
                                else
                                {
                                    fileStatus.progress = "0";
                                }
                                if (!string.IsNullOrEmpty(briefReport.FileSize))
                                {
                                    fileStatus.size = briefReport.FileSize;
                                    gotFileSizeAlready = true;
                                }
                                else
                                {
                                    fileStatus.size = "0";
                                }
                            }
                        }

                    }
                    fileStatus.url = GetReportURL(auroraJobId);

                    // The brief report supplies the size only while the file is processing and the
                    // report has a value. In every other state the size is read from the media
                    // file record by Aurora job id.
                    if (!gotFileSizeAlready)
                    {
                        fileStatus.size = GetFileSizeForMediaFile(auroraJobId).ToString();
                    }
                    //Set the file name
                    object tContainerName = jobRow["tContainerName"];
                    // A NULL column arrives as DBNull.Value, which is not null. It passes this
                    // check and sets name to an empty string. Only a missing value keeps the job
                    // name set above.
                    if (checkIfObjectNotNull(tContainerName))
                    {
                        string auroraTContainerName = tContainerName.ToString();
                        fileStatus.name = auroraTContainerName;
                    }

                    //Sets the path
                    object tContainerPath = jobRow["tContainerPath"];
                    if (checkIfObjectNotNull(tContainerPath))
                    {
                        string auroratContainerPath = tContainerPath.ToString();
                        if (!string.IsNullOrEmpty(auroratContainerPath))
                        {
                            if (auroratContainerPath.StartsWith("\\"))
                            {
                                auroratContainerPath = SMB_PROTOCOL_PREFIX + auroratContainerPath;
                                //replace back slashes with forward slashes
                                if (auroratContainerPath.Contains("\\"))
                                {
                                    auroratContainerPath = auroratContainerPath.Replace("\\", "/");
                                }
                            }
                            else if (auroratContainerPath.StartsWith(FTP_PROTOCOL_PREFIX) & auroratContainerPath.Contains("@"))
                            {
                                string newAuroratContainerPath = auroratContainerPath.After("@");  //string manipulations
                                if (!string.IsNullOrEmpty(newAuroratContainerPath))
                                {
                                    auroratContainerPath = FTP_PROTOCOL + newAuroratContainerPath;
                                }
                            }
                        }
                        fileStatus.path = auroratContainerPath;
                    }

                }
                else
                {
                    string errorMessage = getErrorMessageForAuroraJobNotFound(jobName);
                    JobDoesntExistFault ixtavikJobDoesntExistFault = new JobDoesntExistFault(errorMessage);
                    throw new FaultException<JobDoesntExistFault>(ixtavikJobDoesntExistFault, new FaultReason(errorMessage));
                }
            }
            catch (FaultException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                //When a general exception occurs we construct a general fault.
                string errMessage = constructGeneralFaultErrorMessage(exception);
                BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
            }

            return fileStatus;

        }

        /// <summary>
        /// To convert the aurora job priority to ixtavik job priority
        /// Aurora job priority:
        /// 1,2,3--->High
        /// 4, 5, 6--> Medium
        /// 7,8,9-->Low
        /// </summary>
        /// <param name="priority"></param>
        /// <returns></returns>
        private priorityType getIxtavikJobPriorityFromAuroraJobPriority(int priority)
        {
            // Aurora priorities 1-3 map to High, 4-6 to Medium and 7-9 to Low. Anything outside 1
            // to 9 is reported as Low.
            switch (priority)
            {
                case 1:
                case 2:
                case 3:
                    return priorityType.High;
                case 4:
                case 5:
                case 6:
                    return priorityType.Medium;
                case 7:
                case 8:
                case 9:
                    return priorityType.Low;
                default:
                    return priorityType.Low;
            }
        }


        /// <summary>
        /// To convert the ixtavik job priority to aurora job priority
        /// High--->1
        /// Medium--->5
        /// Low--->9
        /// </summary>
        /// <param name="priority"></param>
        /// <returns></returns>
        private int getAuroraJobPriorityFromIxtavikJobPriority(priorityType priority)
        {
            // This reverse mapping picks one value per bucket (High 1, Medium 5, Low 9). A round
            // trip therefore changes a stored 2 into 1.
            switch (priority)
            {
                case priorityType.High:
                    return 1;
                case priorityType.Medium:
                    return 5;
                case priorityType.Low:
                    return 9;
                default:
                    return DEFAULT_JOB_PRIORITY_ID;
            }
        }

        /// <summary>
        /// Method to get the job results for the given job name.This method returns only
        /// the result subset that available at that particular point of time.Correct results
        /// should be obtained by GetJobResultsFromReport method only when the job has completed its process.This method is 
        /// there to get whatever available till the job completes its process.
        /// </summary>
        /// <param name="jobName"></param>
        /// <param name="apiVersion"></param>
        /// <returns></returns>
        public GetJobResultsResponse GetJobResults(string jobName, int apiVersion)
        {
            // Chooses between partial results for unfinished jobs and report-based results for
            // finished ones, based on completedTimeStamp.
            long auroraJobId = 0;
            GetJobResultsResponse jobResultsResponse = new GetJobResultsResponse();
            try
            {
                string auroraJobIdStr = "";
                //date string values.
                DateTime lastModifiedTStamp = new DateTime();
                DateTime startedTStamp = new DateTime();
                DateTime completedTStamp = new DateTime();

                //Lets get a result list along with, job info.
                Dictionary<string, string> jobResultFields = CeriTalkProcess.Instance.GetResultFieldsFromJob(jobName);

                //We check if there is an entry for auroraJobId.
                if (jobResultFields != null && jobResultFields.Count > 0)
                {
                    bool gotAuroraJobId = jobResultFields.TryGetValue(AURORA_JOB_ID, out auroraJobIdStr);

                    if (gotAuroraJobId && CommonUtility.checkStringValue(auroraJobIdStr))
                    {
                        auroraJobId = Int64.Parse(auroraJobIdStr);
                    }
                    //Get all the date fields we need for get job results.
                    Dictionary<string, DateTime> dateFields = getDateFields(jobResultFields);

                    // If none of the three timestamps parsed, dateFields is empty and the
                    // completed check below is skipped. The report path then runs with all three
                    // dates left at DateTime.MinValue.
                    if (dateFields != null && dateFields.Count > 0)
                    {
                        if (dateFields.ContainsKey(LAST_MODIFIED_TSTAMP))
                        {
                            lastModifiedTStamp = dateFields[LAST_MODIFIED_TSTAMP];
                        }
                        if (dateFields.ContainsKey(STARTED_TSTAMP))
                        {
                            startedTStamp = dateFields[STARTED_TSTAMP];
                        }
                        if (dateFields.ContainsKey(COMPLETED_TSTAMP))
                        {
                            completedTStamp = dateFields[COMPLETED_TSTAMP];
                        }
                        // A missing or unusable completedTimeStamp means the job has not finished.
                        // Partial results are returned instead of a fault, which is unlike
                        // GetMediaFileResults and GetMediaResultsFromAllRuns, where the same case
                        // throws.
                        if (!CommonUtility.checkDateValue(completedTStamp))
                        {
                            //Since completed_tstamp is not available, we just get the available results from report.So we dont
                            //throw the toJobResultsNotAvailableFault to return empty response.
                            //So we call below 
                            jobResultsResponse = GetAvailableJobResults(ref jobResultsResponse, auroraJobId, apiVersion, lastModifiedTStamp, startedTStamp, jobName);
                            return jobResultsResponse;
                        }
                    }
                    //If completed_tstamp is available, then we get the job results from report.
                    jobResultsResponse = CeriTalkResultsLogic.Instance.GetJobResultsFromReport(jobResultsResponse, auroraJobId, apiVersion, lastModifiedTStamp,
                                                                        startedTStamp, completedTStamp, jobName);


                }
                else
                {
                    string errorMessage = getErrorMessageForAuroraJobNotFound(jobName);
                    JobDoesntExistFault ixtavikJobDoesntExistFault = new JobDoesntExistFault(errorMessage);
                    throw new FaultException<JobDoesntExistFault>(ixtavikJobDoesntExistFault, new FaultReason(errorMessage));
                }
            }
            catch (FaultException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                //When a general exception occurs we construct a general fault.
                string errMessage = constructGeneralFaultErrorMessage(exception);
                BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
            }
            return jobResultsResponse;
        }

        /// <summary>
        /// Method to get the job results for the given job name.This method gets only the available results for the job.
        /// </summary>
        /// <param name="jobResultsResponse"></param>
        /// <param name="auroraJobId"></param>
        /// <param name="apiVersion"></param>
        /// <param name="lastModifiedTStamp"></param>
        /// <param name="startedTStamp"></param>
        /// <param name="jobName"></param>
        public GetJobResultsResponse GetAvailableJobResults(ref GetJobResultsResponse jobResultsResponse, long auroraJobId, int apiVersion, DateTime lastModifiedTStamp,
                                                            DateTime startedTStamp, string jobName)
        {

            //Declarations.
            int errorCount = 0;
            int warningCount = 0;
            long mediaSetId = -1;
            string profileName = string.Empty;
            int jobStatusId = 0;
            //End Of Declarations.

            if (!string.IsNullOrEmpty(jobName))
            {
                // Fills the response passed by ref and also returns it, so the caller's variable
                // and the return value are the same object.
                jobResultsResponse.name = jobName;
            }
            if (CommonUtility.checkDateValue(startedTStamp))
            {
                jobResultsResponse.started = startedTStamp;
            }
            string mediaSetNameLocal = CeriTalkProcess.Instance.GetIxtavikMediaSetNameByAuroraJob(auroraJobId.ToString());
            long noOfMediaFile = -1;
            string mediaFileLocalURL;
            int resultFromDB = CeriTalkProcess.Instance.GetMediaSetIdByName(mediaSetNameLocal, out mediaSetId, out mediaFileLocalURL);
            // -1 from the lookup means the media set was not found. The profile lookup is skipped
            // and the response carries an empty profile.
            if (resultFromDB != -1)
            {
                CeriTalkProcess.Instance.GetIxtavikJobForMediaSet(mediaSetId, out noOfMediaFile, out profileName);
            }
            jobResultsResponse.mediaset = mediaSetNameLocal;
            jobResultsResponse.profile = profileName;
            // The partial result always holds exactly one media file entry, whatever the number of
            // files in the set.
            GetJobResultsResponseJobmediafile[] jfiles_local = new GetJobResultsResponseJobmediafile[1];
            GetJobResultsResponseJobmediafile jfile_local = new GetJobResultsResponseJobmediafile();
            jfiles_local[0] = jfile_local;
            jobResultsResponse.job = jfiles_local;

            jfile_local.posterframe = string.Empty; //set it empty
            jfile_local.owner = string.Empty; //set it empty
            jfile_local.size = string.Empty; // set it empty

            //set the lastmod and run number only if the api version is greater than 1
            if (apiVersion == API_VERSION_2 || apiVersion == API_VERSION_3 || apiVersion == API_VERSION_4)
            {

                // Reached only for API versions 2 to 4. Versions 0 and 1, and any version above 4,
                // leave lastModified and runNumber unspecified.
                if (CommonUtility.checkDateValue(lastModifiedTStamp))
                {
                    jfile_local.lastModified = lastModifiedTStamp;
                    jfile_local.lastModifiedSpecified = true;
                }
                // runNumber is fixed at 1 on this path.
                jfile_local.runNumber = 1;
                jfile_local.runNumberSpecified = true;
            }
            if (CommonUtility.checkDateValue(startedTStamp))
            {
                jfile_local.started = startedTStamp;
            }


            // A job row must exist here as well. If it does not, JobDoesntExistFault is thrown
            // from this method and the caller rethrows it unchanged.
            DataSet jobStatusDataSet = CeriTalkProcess.Instance.GetJobStatusInformation(jobName);

            if (jobStatusDataSet != null && jobStatusDataSet.Tables.Count > 0 && jobStatusDataSet.Tables[0].Rows.Count > 0)
            {
                DataRow jobRow = jobStatusDataSet.Tables[0].Rows[0];
                string errorCnt = jobRow["lErrorCount"].ToString();
                if (CommonUtility.checkStringValue(errorCnt))
                {
                    errorCount = Convert.ToInt32(errorCnt);
                }
                string warningCnt = jobRow["lWarningCount"].ToString();
                if (CommonUtility.checkStringValue(warningCnt))
                {
                    warningCount = Convert.ToInt32(warningCnt);
                }

                string jobPriority = jobRow["JobPriority"].ToString();
                if (CommonUtility.checkStringValue(jobPriority))
                {
                    int jobPriorityNumber = Convert.ToInt32(jobPriority);
                    jobResultsResponse.priority = getIxtavikJobPriorityFromAuroraJobPriority(jobPriorityNumber);

                }
                jobResultsResponse.result = GetResultTypeFromAlertsCount(errorCount, warningCount);

                jfile_local.result = jobResultsResponse.result;


                string processStart = jobRow["dProcessStart"].ToString();
                string auroraJobStatusID = jobRow["lJobStatusId"].ToString();
                if (CommonUtility.checkStringValue(auroraJobStatusID))
                {
                    jobStatusId = Convert.ToInt32(auroraJobStatusID);
                    fileStatusType fileStatusInfo = GetMediaFileStatusFromAuroraJobStatus(jobStatusId);

                    //in case processing is stopped while doing md5 calculation and interactive test set picking,
                    //we ahve to take care that we give status as processing instead of complete.
                    if (fileStatusInfo.Equals(fileStatusType.waiting) && CommonUtility.checkStringValue(processStart) || fileStatusInfo.Equals(fileStatusType.processing))
                    {
                        // The same waiting-with-start rule as GetMediaFileStatus, so status and
                        // progress agree between the status call and the partial-results call for
                        // the same job.
                        fileStatusInfo = fileStatusType.processing;
                    }

                    jfile_local.status = fileStatusInfo;

                    if (fileStatusInfo.Equals(fileStatusType.complete) || fileStatusInfo.Equals(fileStatusType.aborted))
                    {
                        jfile_local.progress = "100";
                    }
                    else if (fileStatusInfo.Equals(fileStatusType.waiting))
                    {
                        jfile_local.progress = "0";
                    }
                    if (fileStatusInfo.Equals(fileStatusType.processing))
                    {
                        BriefReport briefReport = ReportLogic.Instance.GetBriefReport(auroraJobId.ToString());
                        if (briefReport != null)
                        {
                            if (!string.IsNullOrEmpty(briefReport.Completed))
                            {
                                jfile_local.progress = briefReport.Completed;
                            }
                            else
                            {
                                jfile_local.progress = "0";
                            }
                        }
                    }

                }
                jobResultsResponse.url = GetReportURL(auroraJobId);
                jfile_local.url = jobResultsResponse.url;
                // A NULL column here becomes an empty string through DBNull.ToString, unlike
                // GetMediaFileStatus, which keeps the job name in that case.
                jfile_local.name = jobRow["tContainerName"].ToString();
                jfile_local.path = jobRow["tContainerPath"].ToString();

            }
            else
            {
                string errorMessage = getErrorMessageForAuroraJobNotFound(jobName);
                JobDoesntExistFault ixtavikJobDoesntExistFault = new JobDoesntExistFault(errorMessage);
                throw new FaultException<JobDoesntExistFault>(ixtavikJobDoesntExistFault, new FaultReason(errorMessage));
            }

            return jobResultsResponse;


        }

        /// <summary>
        /// Method to get datetime fields string key as value in a DataSet.
        /// </summary>
        public Dictionary<string, DateTime> getDateFields(Dictionary<string, string> resultFields)
        {
            //Declarations...
            
            //The next three strings are to hold the date valued string we get from results.
            string lastModifiedDateStr = "";
            string stardedDateStr = "";
            string completedDateStr = "";
            //Dictionary to return results.
            Dictionary<string, DateTime> dateFieldsRes = new Dictionary<string, DateTime>();
            //End of Declarations.

            bool validLMStr = resultFields.TryGetValue(LAST_MODIFIED_TSTAMP, out lastModifiedDateStr);
            // Each timestamp is added to the result only when the key exists, the string is
            // non-empty and the parsed date passes checkDateValue. Callers must treat a missing
            // key as "not set". Convert.ToDateTime uses the current culture, and a malformed
            // string throws FormatException, which the public callers turn into a general fault.
            if ((validLMStr) && (CommonUtility.checkStringValue(lastModifiedDateStr)) && (CommonUtility.checkStringValue(lastModifiedDateStr)))
            {
                DateTime lastMtStamp = Convert.ToDateTime(lastModifiedDateStr);
                if (CommonUtility.checkDateValue(lastMtStamp))
                {
                    DateTime lsMdtmTm = CovertDateToIxtavikAPIResultsFormatDate(lastMtStamp);
                    dateFieldsRes.Add(LAST_MODIFIED_TSTAMP, lsMdtmTm);

                }
            }

            bool validStrtStr = resultFields.TryGetValue(STARTED_TSTAMP, out stardedDateStr);
            if ((validStrtStr) && (CommonUtility.checkStringValue(stardedDateStr)) && (CommonUtility.checkStringValue(stardedDateStr)))
            {
                DateTime startdTstamp = Convert.ToDateTime(stardedDateStr);
                if (CommonUtility.checkDateValue(startdTstamp))
                {
                    DateTime stTm = CovertDateToIxtavikAPIResultsFormatDate(startdTstamp);
                    dateFieldsRes.Add(STARTED_TSTAMP, stTm);
                }
            }

            bool validCmpltdTS = resultFields.TryGetValue(COMPLETED_TSTAMP, out completedDateStr);
            if ((validCmpltdTS) && (CommonUtility.checkStringValue(completedDateStr)) && (CommonUtility.checkStringValue(completedDateStr)))
            {
                DateTime completedTStam = Convert.ToDateTime(completedDateStr);
                if (CommonUtility.checkDateValue(completedTStam))
                {
                    DateTime cmplTimeStamp = CovertDateToIxtavikAPIResultsFormatDate(completedTStam);
                    dateFieldsRes.Add(COMPLETED_TSTAMP, cmplTimeStamp);

                }

            }

            return dateFieldsRes;
        }

        /// <summary>
        /// This method gets the aurora job status from the job id
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public IXMEBEX.Aurora.Shared.CommonUtility.JobStatus GetAuroraJobStatus(long jobId)
        {
            //default job status.
            IXMEBEX.Aurora.Shared.CommonUtility.JobStatus jobstatus = default(IXMEBEX.Aurora.Shared.CommonUtility.JobStatus);
            try
            {
                // On any exception this returns default(JobStatus), the enum's zero value, and the
                // caller cannot tell that apart from a real status.
                jobstatus = JobLogic.Instance.GetJobStatus(jobId);
            }
            catch (Exception exception)
            {
                string errMessage = exception.ToString();
                if (exception.InnerException != null)
                {
                    errMessage = errMessage + " " + exception.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(errMessage, "WCF Service", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
            }
            return jobstatus;
        }

        /// <summary>
        /// Method to get media file results.This method returns only
        /// the result subset that available at that particular point of time.Correct results
        /// should be obtained by GetMediaFileResultsFromReport method only when the job ( the file being processed ) has completed its process.
        /// This method is there to get whatever available till the job completes its process.
        /// </summary>
        /// <param name="jobName"></param>
        /// <param name="url"></param>
        /// <param name="apiVersion"></param>
        /// <returns></returns>
        public GetMediaFileResultsResponse GetMediaFileResults(string jobName, string url, int apiVersion)
        {
            // Media file results are read from the report and require a completed job. The url
            // argument appears only in the fault text.
            long auroraJobId = 0;
            GetMediaFileResultsResponse mediafileResultsResponse = new GetMediaFileResultsResponse();
            try
            {
                string auroraJobIdStr = "";
                //date string values.
                DateTime lastModifiedTStamp = new DateTime();
                DateTime startedTStamp = new DateTime();
                DateTime completedTStamp = new DateTime();

                //Lets get a result list along with, job info.
                Dictionary<string, string> jobResultFields = CeriTalkProcess.Instance.GetResultFieldsFromJob(jobName);

                //We check if there is an entry for auroraJobId.
                if (jobResultFields != null && jobResultFields.Count > 0)
                {
                    bool gotAuroraJobId = jobResultFields.TryGetValue(AURORA_JOB_ID, out auroraJobIdStr);

                    if (gotAuroraJobId && CommonUtility.checkStringValue(auroraJobIdStr))
                    {
                        auroraJobId = Int64.Parse(auroraJobIdStr);
                    }
                    //Get all the date fields we need for get job results.
                    Dictionary<string, DateTime> dateFields = getDateFields(jobResultFields);

                    // As in GetJobResults, when no timestamp parsed this block is skipped. The
                    // report is then read with MinValue dates instead of raising the not-completed
                    // fault.
                    if (dateFields != null && dateFields.Count > 0)
                    {
                        if (dateFields.ContainsKey(LAST_MODIFIED_TSTAMP))
                        {
                            lastModifiedTStamp = dateFields[LAST_MODIFIED_TSTAMP];
                        }
                        if (dateFields.ContainsKey(STARTED_TSTAMP))
                        {
                            startedTStamp = dateFields[STARTED_TSTAMP];
                        }
                        if (dateFields.ContainsKey(COMPLETED_TSTAMP))
                        {
                            completedTStamp = dateFields[COMPLETED_TSTAMP];
                        }
                        // Media file results are only served after completion. A job still running
                        // gets a BaseCeritalkFault whose text names both the file URL and the job.
                        if (!CommonUtility.checkDateValue(completedTStamp))
                        {
                            string errorMessage = "Results for media file " +url + " can be obtained only after the job " +  jobName + " has completed processing.";
                            BaseCeritalkFault toJobResultsNotAvailableFault = new BaseCeritalkFault(errorMessage);
                            throw new FaultException<BaseCeritalkFault>(toJobResultsNotAvailableFault, new FaultReason(errorMessage));
                        }
                    }
                    //Get the media file results from report.
                    mediafileResultsResponse = CeriTalkResultsLogic.Instance.GetMediaFileResultsFromReport(auroraJobId, apiVersion, lastModifiedTStamp,
                        startedTStamp, completedTStamp, jobName);
                }
                else
                {
                    string errorMessage = getErrorMessageForAuroraJobNotFound(jobName);
                    JobDoesntExistFault ixtavikJobDoesntExistFault = new JobDoesntExistFault(errorMessage);
                    throw new FaultException<JobDoesntExistFault>(ixtavikJobDoesntExistFault, new FaultReason(errorMessage));
                }
            }
            catch (FaultException exception)
            {

                throw exception;
            }
            catch (Exception exception)
            {
                //When a general exception occurs we construct a general fault.
                string errMessage = constructGeneralFaultErrorMessage(exception);
                BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
            }
            return mediafileResultsResponse;
        }

        /// <summary>
        /// Method to get media file results from all runs
        /// </summary>
        /// <param name="jobName"></param>
        /// <param name="mediaFileUrl"></param>
        /// <param name="apiVersion"></param>
        /// <returns></returns>
        public GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRuns(string jobName, string mediaFileUrl, int apiVersion)
        {
            // Same completion rule as GetMediaFileResults, returning per-run entries from the
            // report.
            long auroraJobId = 0;
            GetMediaResultsFromAllRunsResponseJobmediafile[] mediaFileResult = null;
            try
            {
                string auroraJobIdStr = "";
                //date string values.
                DateTime lastModifiedTStamp = new DateTime();
                DateTime startedTStamp = new DateTime();
                DateTime completedTStamp = new DateTime();

                //Lets get a result list along with, job info.
                Dictionary<string, string> jobResultFields = CeriTalkProcess.Instance.GetResultFieldsFromJob(jobName);

                //We check if there is an entry for auroraJobId.
                if (jobResultFields != null && jobResultFields.Count > 0)
                {
                    bool gotAuroraJobId = jobResultFields.TryGetValue(AURORA_JOB_ID, out auroraJobIdStr);

                    if (gotAuroraJobId && CommonUtility.checkStringValue(auroraJobIdStr))
                    {
                        auroraJobId = Int64.Parse(auroraJobIdStr);
                    }
                    //Get all the date fields we need for get job results.
                    Dictionary<string, DateTime> dateFields = getDateFields(jobResultFields);

                    // Same rule as GetMediaFileResults: an empty dateFields skips the completion
                    // check, and the report is queried with default dates.
                    if (dateFields != null && dateFields.Count > 0)
                    {
                        if (dateFields.ContainsKey(LAST_MODIFIED_TSTAMP))
                        {
                            lastModifiedTStamp = dateFields[LAST_MODIFIED_TSTAMP];
                        }
                        if (dateFields.ContainsKey(STARTED_TSTAMP))
                        {
                            startedTStamp = dateFields[STARTED_TSTAMP];
                        }
                        if (dateFields.ContainsKey(COMPLETED_TSTAMP))
                        {
                            completedTStamp = dateFields[COMPLETED_TSTAMP];
                        }
                        if (!CommonUtility.checkDateValue(completedTStamp))
                        {
                            string errorMessage = "Results for media file " + mediaFileUrl + " can be obtained only after the job " + jobName + " has completed processing.";
                            BaseCeritalkFault toJobResultsNotAvailableFault = new BaseCeritalkFault(errorMessage);
                            throw new FaultException<BaseCeritalkFault>(toJobResultsNotAvailableFault, new FaultReason(errorMessage));
                        }
                    }
                    //Get the media results from all runs from report.
                    mediaFileResult = CeriTalkResultsLogic.Instance.GetMediaResultsFromAllRunsFromReport(auroraJobId, apiVersion, lastModifiedTStamp, startedTStamp,
                        completedTStamp, jobName);

                }
                else
                {
                    string errorMessage = getErrorMessageForAuroraJobNotFound(jobName);
                    JobDoesntExistFault ixtavikJobDoesntExistFault = new JobDoesntExistFault(errorMessage);
                    throw new FaultException<JobDoesntExistFault>(ixtavikJobDoesntExistFault, new FaultReason(errorMessage));
                }

            }
            catch (FaultException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                //When a general exception occurs we construct a general fault.
                string errMessage = constructGeneralFaultErrorMessage(exception);
                BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
            }
            return mediaFileResult;


        }

        /// <summary>
        /// Method to get the aurora jobId for the given job name
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        private long GetAuroraJobIdForName(string jobName)
        {
            // Returns 0 when the job row exists but lJobId is empty, and throws
            // JobDoesntExistFault when there is no row.
            long auroraJobId = 0;
            DataSet jobStatusDataSet = CeriTalkProcess.Instance.GetJobStatusInformation(jobName);

            if (jobStatusDataSet != null && jobStatusDataSet.Tables.Count > 0 && jobStatusDataSet.Tables[0].Rows.Count > 0)
            {
                DataRow jobRow = jobStatusDataSet.Tables[0].Rows[0];
                string auroraJobID = jobRow["lJobId"].ToString();
                if (CommonUtility.checkStringValue(auroraJobID))
                {
                    auroraJobId = Convert.ToInt64(auroraJobID);
                }
            }
            else
            {
                // This message reads "Could not find the Job <name>.", unlike the "Aurora job
                // related to job name ..." text used by the status and results methods.
                string errorMessage = constructInvalidEntityErrorMessage(ENTITY_TYPE_JOB, jobName);
                JobDoesntExistFault ixtavikJobDoesntExistFault = new JobDoesntExistFault(errorMessage);
                throw new FaultException<JobDoesntExistFault>(ixtavikJobDoesntExistFault, new FaultReason(errorMessage));
            }
            return auroraJobId;

        }

        /// <summary>
        /// Method to check if the aurora job priority is equal with the aurora job priority that is going to be set
        /// </summary>
        /// <param name="ixtavikJobName"></param>
        /// <param name="newAuroraPriorityToBeSet"></param>
        /// <returns></returns>
        private bool IsAuroraJobPriorityEqual(string ixtavikJobName,int newAuroraPriorityToBeSet)
        {
            bool isJobPriorityEqual = false;
            // A job that cannot be read yields DEFAULT_JOB_PRIORITY_ID, so it is treated as Low.
            int currentPriority = GetAuroraJobsPriorityByIxtavikJobName(ixtavikJobName);
            //currentPriority value for aurora job priority is between 1 and 9
            switch (currentPriority)
            {
                case 1:
                case 2:
                case 3:
                    // Priorities are compared by bucket, not by exact value. A current priority of
                    // 2 and a requested 1 are both High, so the job is not recreated.
                    if (newAuroraPriorityToBeSet >= 1 && newAuroraPriorityToBeSet <= 3)
                    {
                        isJobPriorityEqual = true;
                        EventLogger.WriteToEventLog("Job name : " + ixtavikJobName + " Current priority : " + currentPriority + 
                            " New priority : " + newAuroraPriorityToBeSet,"WCF Service",System.Diagnostics.EventLogEntryType.Information,
                            IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                    }
                    break;
                case 4:
                case 5:
                case 6:
                    if (newAuroraPriorityToBeSet >= 4 && newAuroraPriorityToBeSet <= 6)
                    {
                        isJobPriorityEqual = true;
                        EventLogger.WriteToEventLog("Job name : " + ixtavikJobName + " Current priority : " + currentPriority +
                            " New priority : " + newAuroraPriorityToBeSet, "WCF Service", System.Diagnostics.EventLogEntryType.Information,
                            IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                    }
                    break;
                case 7:
                case 8:
                case 9:
                    if (newAuroraPriorityToBeSet >= 7 && newAuroraPriorityToBeSet <= 9)
                    {
                        isJobPriorityEqual = true;
                        EventLogger.WriteToEventLog("Job name : " + ixtavikJobName + " Current priority : " + currentPriority +
                            " New priority : " + newAuroraPriorityToBeSet, "WCF Service", System.Diagnostics.EventLogEntryType.Information,
                            IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                    }
                    break;
                // A stored priority outside 1 to 9 never counts as equal, so any priority action
                // on such a job deletes and recreates it.
                default:
                    isJobPriorityEqual = false;
                    break;
            }
            return isJobPriorityEqual;
        }

        /// <summary>
        /// Method to get the file size of the media file for the given aurora job
        /// </summary>
        /// <param name="auroraJobId"></param>
        /// <returns></returns>
        private long GetFileSizeForMediaFile(long auroraJobId)
        {
            long fileSize = 0;
            fileSize = CeriTalkProcess.Instance.GetFileSizeForMediaFile(auroraJobId);
            return fileSize;
        }

        /// <summary>
        /// Method to construct the error message telling the name of entity is already in use.
        /// Entity Data Type can either be MediaSet or Job.
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="entityName"></param>
        /// <returns></returns>
        public string constructEntityNameInUseErrorMessage(string entityType, string entityName)
        {
            // For example, ("Job", "J1") gives "A Job with the name J1 already exists.".
            string errorMessage = ENTITY_NAME_TAKEN_PART_ONE + entityType + ENTITY_NAME_TAKEN_PART_TWO + entityName + ENTITY_NAME_TAKEN_PART_THREE;
            return errorMessage;
        }

        /// <summary>
        /// Method to construct the error message telling that the invalid entity with given name is not found in the sytem.
        /// Entity Data Type can either be MediaSet or Profile or Job.
        /// </summary>
        /// <param name="entityType"></param>
        /// <param name="entityName"></param>
        /// <returns></returns>
        public string constructInvalidEntityErrorMessage(string entityType, string entityName)
        {
            // For example, ("MediaSet", "M1") gives "Could not find the MediaSet M1.".
            string errorMessage = INVALID_ENTITY_MESSAGE + entityType + " " + entityName + END_OF_SENTENCE;
            return errorMessage;
        }
               

        /// <summary>
        /// Method to return the error for the case when aurora job is not found with the given ixtavik job name.
        /// </summary>
        /// <param name="ixtavikJobName"></param>
        /// <returns></returns>
        public string getErrorMessageForAuroraJobNotFound(string ixtavikJobName)
        {
            string errorMessage = "Aurora job related to job name " + ixtavikJobName + " could not be found.";
            return errorMessage;
        }

        /// <summary>
        /// This method constructs the general fault error message based on the exception that is passed.
        /// </summary>
        /// <param name="exception"></param>
        /// <returns></returns>
        public string constructGeneralFaultErrorMessage(Exception exception)
        {
            string errorMessage = "";
            // GetType never returns null, so the else branch runs only when Message is null.
            if (exception.GetType() != null && exception.Message != null)
            {
                errorMessage = GENERAL_FAULT_MESSAGE_PART_ONE + exception.GetType().AssemblyQualifiedName + GENERAL_FAULT_MESSAGE_PART_TWO + exception.Message;

            }
            else
            {
                return exception.Message; //return the message we get
            }
            return errorMessage;
        }

        /// <summary>
        /// Method to get hostname and domain name to construct url to get mediafilereport and joboverallreport
        /// </summary>
        /// <returns></returns>
        public string GetMasterControllerAddress()
        {
            string address = "";
            // The domain may be empty on a machine outside a domain. The check below covers that
            // case.
            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            string machineName = System.Net.Dns.GetHostName();
            EventLogger.WriteToEventLog("Domain name " + domainName + " Host name " + machineName, "Master Controller Service", System.Diagnostics.EventLogEntryType.Information,
                IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
            // An empty DomainName makes Contains return true, so the bare host name is used. With
            // host "host" and domain "dom", the result is "host.dom". A host name that already
            // contains the domain text is left as is.
            if (!machineName.Contains(domainName))
            {
                address = machineName + "." + domainName;
            }
            else
            {
                address = machineName;
            }
            return address;
        }

        /// <summary>
        /// Method to create media set with the specified name
        /// </summary>
        /// <param name="mediaSetName"></param>
        /// <param name="mediaSetId"></param>
        /// <param name="errorMessage"></param>
        /// <returns>
        /// 0 if success
        /// -1 if media set already exist
        /// </returns>
        public int CreateMediaSet(string mediaSetName, out long mediaSetId, out string errorMessage)
        {
            return CeriTalkProcess.Instance.CreateMediaSet(mediaSetName, out mediaSetId, out errorMessage);
        }

        /// <summary>
        /// Method to add media file to the specified media set
        /// </summary>
        /// <param name="mediaSetId"></param>
        /// <returns></returns>
        public int AddMediaFilesToMediaSet(long mediaSetId, string url, out long newMediaFileId, out string errorMessage)
        {
            return CeriTalkProcess.Instance.AddMediaFilesToMediaSet(mediaSetId, url, out newMediaFileId, out errorMessage);
        }

        /// <summary>
        /// Method to get media set id by name
        /// </summary>
        /// <param name="mediaSetName"></param>
        /// <param name="mediaSetId"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public int GetMediaSetIdByName(string mediaSetName, out long mediaSetId, out string errorMessage)
        {
            return CeriTalkProcess.Instance.GetMediaSetIdByName(mediaSetName, out mediaSetId, out errorMessage);
        }

        /// <summary>
        /// Method to get error message for the specified error code
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public int GetErrorMessage(int errorCode, out string errorMessage)
        {
            return CeriTalkProcess.Instance.GetErrorMessage(errorCode, out errorMessage);
        }

        /// <summary>
        /// Method to get ixtavik job for the mediaSetId
        /// </summary>
        /// <param name="mediaSetId"></param>
        /// <param name="cerfiyJobId"></param>
        /// <param name="profileName"></param>
        /// <returns></returns>
        public int GetIxtavikJobForMediaSet(long mediaSetId, out long cerfiyJobId, out string profileName)
        {
            return CeriTalkProcess.Instance.GetIxtavikJobForMediaSet(mediaSetId, out cerfiyJobId, out profileName);
        }

        /// <summary>
        /// Method to create aurora job for the specified url,mediaFileId and profileName
        /// </summary>
        /// <param name="mediaFileId"></param>
        /// <param name="url"></param>
        /// <param name="profileName"></param>
        /// <returns></returns>
        public bool CreateAuroraJobForAddedFile(long mediaFileId, string url, string profileName)
        {
            // Files added to an existing media set get Low priority (9) unless a priority is
            // given.
            return CreateAuroraJobForAddedFile(mediaFileId, url, profileName, DEFAULT_JOB_PRIORITY_ID);
        }

        /// <summary>
        /// Method to create aurora job for the specified url,mediaFileId and profileName  with specified priority
        /// </summary>
        /// <param name="mediaFileId"></param>
        /// <param name="url"></param>
        /// <param name="profileName"></param>
        /// <param name="priority"></param>
        /// <returns></returns>
        public bool CreateAuroraJobForAddedFile(long mediaFileId, string url, string profileName, int priority)
        {
            bool createSuccessful = false;

            //Get the userID and password 
            string username = "";
            string password = "";

            //Initialize variables
            string reportLocation = null;

            //Get the media files from the mediaset
            string mediaFile = url;
            DateTime jobDate = DateTime.Now;

            bool validateMisMatch = false;
            bool validateQueueOnTop = false;
            bool placeJobAsHold = false;

            //Set file read profile nul.
            //Profile name is default to human test setting
            string fileReadProfileName = null;

            try
            {
                // getting the user name and password from db to save the job.
                DataSet adminDs = CeriTalkProcess.Instance.GetAdminUser();
                // As in CreateAuroraJobs, a missing admin row leaves both credentials as empty
                // strings.
                if (adminDs != null && adminDs.Tables.Count > 0 && adminDs.Tables[0].Rows.Count > 0)
                {
                    username = Convert.ToString(adminDs.Tables[0].Rows[0]["UserName"]);
                    password = Convert.ToString(adminDs.Tables[0].Rows[0]["Password"]);
                }

               

                //Create the aurora job   
                string mediaFileURL = mediaFile;
                string errorMessage = string.Empty;
                JobContract job = JobLogic.Instance.SaveJob(username, password, mediaFileURL, profileName, reportLocation, validateQueueOnTop, placeJobAsHold,
                    validateMisMatch, jobDate, priority, ref errorMessage, null, fileReadProfileName);
                if (job == null)
                {
                    throw new Exception(errorMessage);
                }

                //Update AuroraJobID in MediaFile so that we can get the AuroraJobId for the mediafile
                long auroraJobId = job.JobId;
                long mediafileId = Convert.ToInt64(mediaFileId);
                CeriTalkProcess.Instance.UpdateAuroraJobIdInMediaFile(auroraJobId, mediafileId);

                createSuccessful = true;
            }
            catch (Exception ex)
            {
                // Any failure, including in UpdateAuroraJobIdInMediaFile after the job was saved,
                // returns false. The log text names CreateAuroraJobs.
                string message = ex.Message;
                EventLogger.WriteToEventLog("Exception in CreateAuroraJobs method " + message, "MasterController", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                createSuccessful = false;
            }

            return createSuccessful;
        }

        /// <summary>
        /// Method to get report url
        /// </summary>
        /// <param name="JobId"></param>
        /// <returns></returns>
        public string GetReportURL(long JobId)
        {
            //Get the machine name
            string machineName = GetMasterControllerAddress();

            // The host comes from GetMasterControllerAddress on every call, which writes an
            // Information event log entry each time.
            string url = "http://" + machineName + "/Aurora/ViewcompleteReport.aspx?jobId=" + JobId;

            return url;

        }

        /// <summary>
        /// Method to update file size in mediafile table
        /// </summary>
        /// <param name="auroraJobID"></param>
        /// <param name="fileSize"></param>
        public void UpdateFileSizeInMediaFile(long auroraJobID, long fileSize)
        {
            CeriTalkProcess.Instance.UpdateFileSizeInMediaFile(auroraJobID, fileSize);
        }

         /// <summary>
        /// Method to delete media set with the given name
        /// </summary>
        /// <param name="mediaSetName"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public int deleteMediaSetByName(string mediaSetName, out string errorMessage)
        {
            return CeriTalkProcess.Instance.deleteMediaSetByName(mediaSetName, out errorMessage);
        }

        
        /// <summary>
        /// Method to control the job ,like delete/stop/change priority
        /// this method returns
        /// 0 = success
        /// 60010 = job not found (called in other places and messageError is checked there)
        /// -1 = other error (Called in otherr places as this method is common for changepriority and stop)
        /// </summary>
        /// <param name="auroraJobId"></param>
        /// <param name="ixtavikJobName"></param>
        /// <param name="actionType"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public int ControlJob(long auroraJobId, string ixtavikJobName, string actionType, out string errorMessage)
        {
            // errorMessage is always assigned, empty unless a delete fills it through
            // deleteJobByName.
            int retVal = -1;
            errorMessage = string.Empty;
            string message = string.Empty;
            bool success = false;

            // actionType is matched with the jobActionType member names without regard to case
            // (the services pass DELETE, STOP, RESUME). Any unmatched action falls through every
            // branch and returns -1.
            actionType = actionType.ToLowerInvariant();
            if (actionType.Equals(jobActionType.delete.ToString()))
            {
                int retValResult = -1;
                // -1 means no Aurora job was found for the name. In that case only the job record
                // is deleted. When an Aurora job exists, the record is deleted only after
                // DeleteJobOnAnyState succeeds; otherwise retVal stays -1.
                if (auroraJobId != -1)
                {
                    EventLogger.WriteToEventLog("Deleting job " + ixtavikJobName + " aurora job " + auroraJobId, "MasterController", System.Diagnostics.EventLogEntryType.Information,
                        IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                    success = JobLogic.Instance.DeleteJobOnAnyState(auroraJobId, ref message);
                    if (success)
                    {
                        retValResult = CeriTalkProcess.Instance.deleteJobByName(ixtavikJobName, out errorMessage);
                    }
                }
                else
                {
                    EventLogger.WriteToEventLog("Deleting job " + ixtavikJobName, "MasterController", System.Diagnostics.EventLogEntryType.Information,
                        IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                    retValResult = CeriTalkProcess.Instance.deleteJobByName(ixtavikJobName, out errorMessage);
                }
                retVal = retValResult;
            }
            else if (actionType.Equals(jobActionType.stop.ToString()) || actionType.Equals(jobActionType.stopnow.ToString()))
            {
                if (auroraJobId != -1)
                {
                    IXMEBEX.Aurora.Shared.CommonUtility.JobStatus jobStatus = JobLogic.Instance.GetJobStatus(auroraJobId);
                    // Stop and stopnow behave alike. A running job is removed, a queued job is put
                    // on hold below, and any other state leaves retVal at -1.
                    if (jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CurrentlyInProcess)
                    {
                        EventLogger.WriteToEventLog("Stopping job " + ixtavikJobName + " aurora job " + auroraJobId, "MasterController", System.Diagnostics.EventLogEntryType.Information,
                            IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                        success = JobLogic.Instance.RemoveRunningJob(auroraJobId, ref message);
                        if (success)
                        {
                            retVal = 0;
                        }
                        
                    }
                    else if (jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.NextInQueue)
                    {
                        //pause the job in that case
                        EventLogger.WriteToEventLog("Pause job " + ixtavikJobName + " aurora job " + auroraJobId, "MasterController", System.Diagnostics.EventLogEntryType.Information,
                            IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                        
                        // A queued job is paused rather than removed: the stored job with
                        // IsOnHold = true, so its priority and counts stay. An exception from
                        // UpdateJob is logged and yields -1.
                        string updateErrorMessage = string.Empty;
                        JobContract job = JobLogic.Instance.GetJobInfo(auroraJobId) ?? new JobContract();
                        job.JobId = auroraJobId;
                        job.IsOnHold = true;
                        bool updated = false;
                        try
                        {
                            updated = JobLogic.Instance.UpdateJob(job, ref updateErrorMessage);
                        }
                        catch (Exception exception)
                        {
                            string errMessage = exception.ToString();
                            if (exception.InnerException != null)
                            {
                                errMessage = errMessage + " " + exception.InnerException.Message.ToString();
                            }
                            EventLogger.WriteToEventLog("Error during pause operation on job " + errMessage, "WCF Service", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                        }
                        if (updated)
                        {
                            retVal = 0;
                        }
                    }
                }
            }
            else if (actionType.Equals(jobActionType.prioritylow.ToString())
                || actionType.Equals(jobActionType.prioritymedium.ToString())
                || actionType.Equals(jobActionType.priorityhigh.ToString()))
            {
                if (auroraJobId != -1)
                {
                    jobActionType ixtavikActionPriority = (jobActionType)Enum.Parse(typeof(jobActionType), actionType, true);
                    //get the aurora job priority by passing the cerifyactiontye
                    int toBeSetPriority = getAuroraJobPriorityByCerifyjobActionType(ixtavikActionPriority);

                    
                    //First get the aurora job priority and see if this makes any sense
                    if (!IsAuroraJobPriorityEqual(ixtavikJobName, toBeSetPriority))
                    {
                        //If its not equal we delete the job and create it again with the new priority
                        retVal = DeleteAndCreateNewAuroraJob(auroraJobId,ixtavikJobName,
                            toBeSetPriority,ref message);
                    }
                    else //its the same job priority earlier as well,so we return success after logging a message
                    {
                        // Returns success although nothing changes. The Error-level log entry is
                        // written even though the caller sees 0.
                        retVal = 0; //return success
                        EventLogger.WriteToEventLog("Failed to set priority, Existing job already has same priority", "WCF Service", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                    }
                }
                
            }
            else if (actionType.Equals(jobActionType.resume.ToString()))
            {
                if (auroraJobId != -1)
                {
                    // Resume has two paths. A queued job is taken off hold only when bIsOnHold is
                    // set. A job in a finished, stopped, deleted or aborted state is rerun by
                    // delete and recreate at its current priority. A queued job not on hold, or a
                    // running job, returns -1.
                    IXMEBEX.Aurora.Shared.CommonUtility.JobStatus jobStatus = JobLogic.Instance.GetJobStatus(auroraJobId);

                    if (jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.NextInQueue)
                    {
                        //resume the job as earlier the job is on hold
                        bool isOnhold = IsAuroraJobInPauseStateByIxtavikJobName(ixtavikJobName);
                        if (isOnhold)//it should always be on hold to start with this operation
                        {
                            EventLogger.WriteToEventLog("Resume job " + ixtavikJobName + " aurora job " + auroraJobId, "MasterController", System.Diagnostics.EventLogEntryType.Information,
                                IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                            string updateErrorMessage = string.Empty;
                            JobContract job = JobLogic.Instance.GetJobInfo(auroraJobId) ?? new JobContract();
                            job.JobId = auroraJobId;
                            job.IsOnHold = false; //resume job here
                            bool updated = false;
                            try
                            {
                                updated = JobLogic.Instance.UpdateJob(job, ref updateErrorMessage);
                            }
                            catch (Exception exception)
                            {
                                string errMessage = exception.ToString();
                                if (exception.InnerException != null)
                                {
                                    errMessage = errMessage + " " + exception.InnerException.Message.ToString();
                                }
                                EventLogger.WriteToEventLog("Error during resume operation on job " + errMessage, "WCF Service", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                               
                            }
                            if (updated)
                            {
                                retVal = 0;
                            }

                        }
                        
                    }
                    else if (jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.AbortedApplication
                        || jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.AbortedUser
                        || jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.AbortedTemplate
                        || jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteWithErrors
                        || jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteNoErrorsOrWarnings
                        || jobStatus == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteWithWarnings)
                    {
                        //Get the current aurora job priority
                        int toBeSetPriority = GetAuroraJobsPriorityByIxtavikJobName(ixtavikJobName);

                        //Delete the existing job and create a new one with the same priority
                        retVal = DeleteAndCreateNewAuroraJob(auroraJobId, ixtavikJobName,
                            toBeSetPriority,ref message);
                    }
                }
            }

            // 0 means success and -1 means not done. The delete branch may also pass through
            // whatever deleteJobByName returns, and callers read errorMessage to tell a missing
            // job apart.
            return retVal;
        }

        /// <summary>
        /// Method to stop job,delete the stop job and create new job with the priority set
        /// we also update the media file record in DB
        /// </summary>
        /// <param name="auroraJobId"></param>
        /// <param name="ixtavikJobName"></param>
        /// <param name="auroraJobPriorityToBeSet"></param>
        /// <param name="errMessage"></param>
        private int DeleteAndCreateNewAuroraJob(long auroraJobId,string ixtavikJobName,int auroraJobPriorityToBeSet,ref string errMessage)
        {
            // Deletes the Aurora job and creates a new one for the same media file and profile at
            // the given priority. The new job gets a new Aurora id, and
            // CreateAuroraJobForAddedFile writes that id into the media file record so later
            // lookups by job name find it.
            int success = -1;
            //get the mediafileInfo from the db using aurora job id
            long mediaFileIDFromDB = -1;
            long mediaSetIDFromDB = -1;
            string mediaFileIDStr = null;
            string fileURLFromDB = null;
            string mediaSetIDStr = null;

            Dictionary<string, string> mediaFileinfo = CeriTalkProcess.Instance.GetMediaFileByAuroraJobId(auroraJobId);
            //MediaSetId	MediaFileId FileURI
            if (mediaFileinfo.ContainsKey("Id"))
            {
                mediaFileIDStr = mediaFileinfo["Id"];
                mediaFileIDFromDB = Convert.ToInt64(mediaFileIDStr);
            }
            if (mediaFileinfo.ContainsKey("FileURL"))
            {
                fileURLFromDB = mediaFileinfo["FileURL"];
            }
            if (mediaFileinfo.ContainsKey("MediaSetId"))
            {
                mediaSetIDStr = mediaFileinfo["MediaSetId"];
                mediaSetIDFromDB = Convert.ToInt64(mediaSetIDStr);
            }
            if (!string.IsNullOrEmpty(mediaSetIDStr)) //get the ixtavik job prfole name 
            {
                long noOfMediaFiles;
                string ixtavikProfileName;
                CeriTalkProcess.Instance.GetIxtavikJobForMediaSet(mediaSetIDFromDB, out noOfMediaFiles, out ixtavikProfileName);
                // Both a profile for the media set and a media file id are needed before anything
                // is deleted. If either is missing, the existing job is left untouched and -1 is
                // returned.
                if (!string.IsNullOrEmpty(ixtavikProfileName) && !string.IsNullOrEmpty(mediaFileIDStr))
                {
                    //Now we need to fire stop/delete this existing job and create a new job 
                    EventLogger.WriteToEventLog("Deleting job " + ixtavikJobName + " aurora job " + auroraJobId, "MasterController", System.Diagnostics.EventLogEntryType.Information,
                        IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                    // The delete runs before the create, so for a short time the media file has no
                    // active Aurora job.
                    JobLogic.Instance.DeleteJobOnAnyState(auroraJobId, ref errMessage);

                    EventLogger.WriteToEventLog("Creating new job " + ixtavikJobName, "MasterController", System.Diagnostics.EventLogEntryType.Information,
                        IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);

                    CreateAuroraJobForAddedFile(mediaFileIDFromDB, fileURLFromDB, ixtavikProfileName,
                        auroraJobPriorityToBeSet);
                    // 0 is returned once the delete and create have been issued. The results of
                    // those two calls do not change this value.
                    success = 0;
                }
                else //error handling
                {
                    EventLogger.WriteToEventLog("Profile name / Media file not found for job " + ixtavikJobName, "WCF Service", System.Diagnostics.EventLogEntryType.Information,
                                IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                }
            }
            else //error handling
            {
                EventLogger.WriteToEventLog("Media set not found for job " + ixtavikJobName, "WCF Service", System.Diagnostics.EventLogEntryType.Information,
                    IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
            }

            return success;
        }

        /// <summary>
        /// Method to get aurora job id by ixtavik job name
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public long GetAuroraJobIdByIxtavikJobName(string jobName)
        {
            // Returns -1 when the job is not found, the lJobId is empty or an exception occurs.
            // ControlJob treats -1 as "no Aurora job".
            long auroraJobId = -1;
            try
            {
                DataSet jobStatusDataSet = CeriTalkProcess.Instance.GetJobStatusInformation(jobName);

                if (jobStatusDataSet != null && jobStatusDataSet.Tables.Count > 0 && jobStatusDataSet.Tables[0].Rows.Count > 0)
                {
                    DataRow jobRow = jobStatusDataSet.Tables[0].Rows[0];
                    string auroraJobID = jobRow["lJobId"].ToString();
                    if (CommonUtility.checkStringValue(auroraJobID))
                    {
                        auroraJobId = Convert.ToInt64(auroraJobID);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Exception in GetAuroraJobIdByIxtavikJobName " + ex.Message, "MasterController", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
            }
            return auroraJobId;
        }

        /// <summary>
        /// Method to get the job status
        /// </summary>
        /// <param name="status"></param>
        /// <param name="createTimeRangeFrom"></param>
        /// <param name="createTimeRangeTo"></param>
        /// <returns></returns>
        public ArrayList GetIxtavikJobNames(string status, DateTime? createTimeRangeFrom, DateTime? createTimeRangeTo)
        {

            // Returns null when the query returns null. Otherwise the list holds job names
            // filtered by creation time and, if given, status.
            ArrayList arrayofJobs = null;
            DateTime? timeRangeStart = null;
            DateTime? timeRangeEnd = null;

            // A DateTime.MinValue bound counts as no bound, the same as null.
            if (createTimeRangeFrom != null && createTimeRangeFrom != DateTime.MinValue)
            {
                timeRangeStart = createTimeRangeFrom;
            }
            if (createTimeRangeTo != null && createTimeRangeTo != DateTime.MinValue)
            {
                timeRangeEnd = createTimeRangeTo;
            }

            if (string.IsNullOrEmpty(status))    //If we aren't filtering out based on status we can get all created (fault tolerance) jobs and sort the list by job name.
            {
                EventLogger.WriteToEventLog("Get Job Names date between " + timeRangeStart + " and " + timeRangeEnd, "MasterController", System.Diagnostics.EventLogEntryType.Information, 
                    IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                arrayofJobs = CeriTalkProcess.Instance.GetIxtavikJobNamesByCreatedDateAndStaus(timeRangeStart, timeRangeEnd, null);
            }
            else
            {

                //Parse status to cerifys job status type enum.
                jobStatusType sts = (jobStatusType)Enum.Parse(typeof(jobStatusType), status);
                //map ixtavik job status to aurora job status
                string auroraJobStatus = GetAuroraJobStatusFromIxtavikJobStatus(sts);
                // The Enum.Parse call above does not ignore case. An unknown or differently cased
                // status throws ArgumentException, which this method does not catch.
                EventLogger.WriteToEventLog("Get Job Names date between " + timeRangeStart + " and " + timeRangeEnd + " and status " + auroraJobStatus, "MasterController", System.Diagnostics.EventLogEntryType.Information,
                    IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
                arrayofJobs = CeriTalkProcess.Instance.GetIxtavikJobNamesByCreatedDateAndStaus(timeRangeStart, timeRangeEnd, auroraJobStatus);
            }

            if (arrayofJobs != null)
            {
                // ArrayList.Sort uses the default comparer, so job names are ordered by
                // culture-aware string comparison.
                arrayofJobs.Sort();
            }

            return arrayofJobs;


        }
        /// <summary>
        /// Method to get the aurora job status ids for the given ixtavik job status
        /// </summary>
        /// <param name="ixtavikJobStatus"></param>
        /// <returns></returns>
        public string GetAuroraJobStatusFromIxtavikJobStatus(jobStatusType ixtavikJobStatus)
        {
            // Returns a comma-separated list of Aurora status ids for the query. It must stay the
            // inverse of GetIxtavikJobStatusFromAuroraJobStatus. A queued job that has already
            // started appears under waiting here, although GetJobStatus shows it as processing.
            switch (ixtavikJobStatus)
            {
                case jobStatusType.stopped:
                    return CommonUtility.DELETED_STATUS + ", " + CommonUtility.STOPPED_STATUS;
                case jobStatusType.complete:
                    return CommonUtility.COMPLETED_STATUS + ", " + CommonUtility.POSTPROCESSINGSTARTED_STATUS + ", " + CommonUtility.SUCCESS_STATUS + ", "
                        + CommonUtility.ABORTED_STATUS;
                case jobStatusType.processing:
                    return CommonUtility.RUNNING_STATUS.ToString();
                case jobStatusType.waiting:
                    return CommonUtility.QUEUED_STATUS.ToString();
                // Any other value filters on the running status.
                default:
                    return CommonUtility.RUNNING_STATUS.ToString();
            }

        }

        /// <summary>
        /// Method to get the media sets present in the system
        /// </summary>
        /// <returns></returns>
        public GetMediaSetsResponse GetMediaSets()
        {
            GetMediaSetsResponse mediaSetsResponse = new GetMediaSetsResponse();
            DataSet mediaSets = null;

            try
            {
                mediaSets = CeriTalkProcess.Instance.GetMediaSets();
                if (mediaSets != null)
                {
                    // Tables[0] is read without checking the table count. A DataSet with no tables
                    // throws here and becomes a general fault. A null DataSet leaves the name list
                    // unset.
                    int numberOfElements = mediaSets.Tables[0].Rows.Count;
                    string[] mediaSetNames = new string[numberOfElements];
                    for (int index = 0; index < mediaSets.Tables[0].Rows.Count; index++)
                    {
                        DataRow row = mediaSets.Tables[0].Rows[index];
                        // A NULL Name is DBNull.Value, which passes this check and becomes an
                        // empty string.
                        if (row["Name"] != null)
                        {
                            mediaSetNames[index] = row["Name"].ToString();
                        }
                    }
                    mediaSetsResponse.GetMediaSetsResponse1 = mediaSetNames;
                }
            }
            catch (FaultException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                //When a general exception occurs we construct a general fault.
                string errMessage = constructGeneralFaultErrorMessage(exception);
                BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
            }
            return mediaSetsResponse;
        }

        /// <summary>
        /// Method to get aurora template xml for job
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public GetAuroraTemplateForJobResponse GetTemplatesForJob(string jobName)
        {
            GetAuroraTemplateForJobResponse templateForJobRequest = new GetAuroraTemplateForJobResponse();
            long autoraJobId = DEFAULT_PK_ID;
            string templatesXml = "";
            try
            {
                // An unknown job name raises JobDoesntExistFault here, and the FaultException
                // catch passes it on unchanged.
                autoraJobId = GetAuroraJobIdForName(jobName);
                templatesXml = CeriTalkProcess.Instance.GetTemplateXmlForIxtavikJob(autoraJobId);
                templateForJobRequest.templatesXML = templatesXml;
            }
            catch (FaultException exception)
            {
                throw exception;
            }
            catch (Exception exception)
            {
                //When a general exception occurs we construct a general fault.
                string errMessage = constructGeneralFaultErrorMessage(exception);
                BaseCeritalkFault ixtavikFault = new BaseCeritalkFault(errMessage);
                throw new FaultException<BaseCeritalkFault>(ixtavikFault, new FaultReason(errMessage));
            }
            return templateForJobRequest;

        }

        /// <summary>
        /// Method to get aurora job priority from ceirt api action type jobpriority(high/medium/low)
        /// </summary>
        /// <param name="actionType"></param>
        /// <returns></returns>
        private int getAuroraJobPriorityByCerifyjobActionType(jobActionType actionType)
        {
            // These are the same values as getAuroraJobPriorityFromIxtavikJobPriority, so set and
            // query priorities stay in the same buckets.
            switch (actionType)
            {
                case jobActionType.priorityhigh:
                    return 1;
                case jobActionType.prioritymedium:
                    return 5;
                case jobActionType.prioritylow:
                    return 9;
                default:
                    return DEFAULT_JOB_PRIORITY_ID;
            }
        }

        /// <summary>
        ///Method to get the number of aurora jobs in Queue 
        /// </summary>
        /// <returns></returns>
        public long getNoOfAuroraJobsInQueue()
        {
            return CeriTalkProcess.Instance.GetNoOfAuroraJobsByStatus((int)IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.NextInQueue);
        }

        /// <summary>
        /// Method to check if the aurora job is in Queued state and is on pause state 
        /// </summary>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public bool IsAuroraJobInPauseStateByIxtavikJobName(string jobName)
        {
            bool isOnHold = false;
            try
            {
                DataSet jobStatusDataSet = CeriTalkProcess.Instance.GetJobStatusInformation(jobName);

                if (jobStatusDataSet != null && jobStatusDataSet.Tables.Count > 0 && jobStatusDataSet.Tables[0].Rows.Count > 0)
                {
                    DataRow jobRow = jobStatusDataSet.Tables[0].Rows[0];
                    string bIsOnHold = jobRow["bIsOnHold"].ToString();
                    if (CommonUtility.checkStringValue(bIsOnHold))
                    {
                        // Convert.ToBoolean accepts only "True" or "False" in any case. A value
                        // such as "1" throws, is logged, and the job is treated as not on hold.
                        isOnHold = Convert.ToBoolean(bIsOnHold);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Exception in GetAuroraJobIdByIxtavikJobName " + ex.Message, "MasterController", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
            }
            return isOnHold;
        }

        /// <summary>
        /// Method to get the aurora job priority based on the ixtavik jobname
        /// Aurora job priority:
        /// 1,2,3--->High
        /// 4, 5, 6--> Medium
        /// 7,8,9-->Low
        /// </summary>
        /// <param name="ixtavikJobName"></param>
        /// <returns></returns>
        public int GetAuroraJobsPriorityByIxtavikJobName(string ixtavikJobName)
        {
            // DEFAULT_JOB_PRIORITY_ID (9) is returned when the job is missing, the priority is
            // empty or the read fails.
            int jobPriority = DEFAULT_JOB_PRIORITY_ID;
            try
            {
                DataSet jobStatusDataSet = CeriTalkProcess.Instance.GetJobStatusInformation(ixtavikJobName);

                if (jobStatusDataSet != null && jobStatusDataSet.Tables.Count > 0 && jobStatusDataSet.Tables[0].Rows.Count > 0)
                {
                    DataRow jobRow = jobStatusDataSet.Tables[0].Rows[0];
                    string auroraJobPriorityNumber = jobRow["JobPriority"].ToString();
                    if (CommonUtility.checkStringValue(auroraJobPriorityNumber))
                    {
                        jobPriority = Convert.ToInt32(auroraJobPriorityNumber);
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Exception in GetAuroraJobIdByIxtavikJobName " + ex.Message, "MasterController", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
            }
            return jobPriority;
        }

        /// <summary>
        /// Method to Convert the Date to Ixtavik Get Results API specified format date.
        /// </summary>
        /// <param name="inputDt"></param>
        /// <returns></returns>
        public DateTime CovertDateToIxtavikAPIResultsFormatDate(DateTime inputDt)
        {
            //Declarations.
            //Date format to be applied.
            string dateTimeFormat = IXTAVIK_RESULTS_DATE_FORMAT;
            //End Of Declarations.
            DateTime resChangedDateFormat = DateTime.Parse(inputDt.ToString(dateTimeFormat));

            // The input is formatted with IXTAVIK_RESULTS_DATE_FORMAT and parsed back. This keeps
            // milliseconds and drops finer ticks, so 12:00:00.1234567 becomes 12:00:00.123. The
            // string carries an offset, so DateTime.Parse returns local time with Kind Local.
            return resChangedDateFormat;
        }


        /// <summary>
        /// Method to check if the pased object is null or not.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool checkIfObjectNotNull(Object obj)
        {
            //Declarations.
            bool resIsNotNull = false;
            //End Of Declarations

            resIsNotNull = (obj != null) ? true : false;

            return resIsNotNull;
        }

        /// <summary>
        /// Method to get the media locations
        /// </summary>
        /// <returns></returns>
        public GetMediaLocationsResponseMedialocation[] GetMediaLocations() //returns media location	An array containing name and URL properties for each available media location (see example XML).
        {
            // Gathers locations from configuration and from the three credential stores into one
            // array.
            List<FilePathCredentialContract> filePathCreds = JobLogic.Instance.GetFilePathCredentials();
            GetMediaLocationsResponseMedialocation[] medialocationsFilePath = null;
            int filePathCount = 0;
            // A null or empty credential list counts as zero entries and is skipped below.
            if (filePathCreds != null && filePathCreds.Count() > 0)
            {
                filePathCount = filePathCreds.Count();
            }

            List<CifsFilePathCredentialContract> cifsFilepaths = JobLogic.Instance.GetCifsFilePathCredentials();
            int cifsFilePathCount = 0;
            if (cifsFilepaths != null && cifsFilepaths.Count() > 0)
            {
                cifsFilePathCount = cifsFilepaths.Count();
            }

            List<S3FilePathCredentialContract> s3FilePathList = JobLogic.Instance.GetS3FilePathCredentials();
            int s3FilePathCount = 0;
            if (s3FilePathList != null && s3FilePathList.Count() > 0)
            {
                s3FilePathCount = s3FilePathList.Count();
            }

            string mediaLocationUrl = System.Configuration.ConfigurationManager.AppSettings["CeriTalkDefaultMediaLocation"];
            // The default location and name apply separately. A configured URL list without names
            // gets "CeriTalkDefaultMediaLocation" for the first entry.
            if (string.IsNullOrEmpty(mediaLocationUrl))
            {
                mediaLocationUrl = "C:\\Streams"; //default
            }

            string mediaLocationNames = System.Configuration.ConfigurationManager.AppSettings["CeriTalkMediaLocationNames"];
            if (string.IsNullOrEmpty(mediaLocationNames))
            {
                mediaLocationNames = "CeriTalkDefaultMediaLocation"; //default
            }
            //We are splitting the media locations in config file and creating as many medialocation objects as there are
            //media locations.
            char[] entriesDelimiter = new char[1] { ';' };
            // Empty entries are dropped, so "a;;b" yields two locations. Names beyond the number
            // of URLs are ignored.
            string[] locationsArray = mediaLocationUrl.Split(entriesDelimiter, StringSplitOptions.RemoveEmptyEntries);
            string[] locationNamesArray = mediaLocationNames.Split(entriesDelimiter, StringSplitOptions.RemoveEmptyEntries);

            const int DEFAULT_MEDIALOCATIONS_COUNT = 1;
            // The array is sized as the sum of all four sources. Each loop below must fill exactly
            // its own count, or slots stay null or the index runs past the end.
            int medialocationCountTotal = 0;
            //we add all media locations web path and derived filepath here
            medialocationsFilePath = new GetMediaLocationsResponseMedialocation[filePathCount + cifsFilePathCount
                                            + s3FilePathCount + locationsArray.Length];
            //here is the declaration of media locations from upload files
            int defaultMediaLocationCount = DEFAULT_MEDIALOCATIONS_COUNT;
            for (int i = 0; i < locationsArray.Length; i++)
            {
                //we add all media locations web path and derived filepath here
                GetMediaLocationsResponseMedialocation mediaLocation = new GetMediaLocationsResponseMedialocation();
                // Names pair with URLs by position. URLs beyond the last configured name get
                // generated names starting at suffix 2. With URLs "a;b;c" and names "X", the names
                // are X, CeriTalkDefaultMediaLocation2 and CeriTalkDefaultMediaLocation3.
                if (i < locationNamesArray.Length)
                {
                    mediaLocation.name = locationNamesArray[i];
                }
                else
                {
                    defaultMediaLocationCount++;
                    mediaLocation.name = "CeriTalkDefaultMediaLocation" + defaultMediaLocationCount;
                }
                mediaLocation.url = locationsArray[i];
                medialocationsFilePath[medialocationCountTotal] = mediaLocation;
                medialocationCountTotal++;
            }

            // The output order is fixed: configured locations first, then file path, CIFS and S3
            // credentials. Clients that index by position depend on this order.
            if (filePathCount > 0)
            {
                foreach (FilePathCredentialContract filePathCred in filePathCreds)
                {
                    //we add all media locations web path and derived filepath here
                    GetMediaLocationsResponseMedialocation mediaLocation = new GetMediaLocationsResponseMedialocation();
                    mediaLocation.name = filePathCred.Name;
                    mediaLocation.url = filePathCred.Path; //set the file path
                    medialocationsFilePath[medialocationCountTotal] = mediaLocation;
                    medialocationCountTotal++;
                }
            }
            if (cifsFilePathCount > 0)
            {
                foreach (CifsFilePathCredentialContract cifsFilepath in cifsFilepaths)
                {

                    //we add all media locations web path and derived filepath here
                    GetMediaLocationsResponseMedialocation mediaLocation = new GetMediaLocationsResponseMedialocation();
                    mediaLocation.name = cifsFilepath.Name;
                    mediaLocation.url = cifsFilepath.Path; //set the file path
                    medialocationsFilePath[medialocationCountTotal] = mediaLocation;
                    medialocationCountTotal++;

                }
            }
            if (s3FilePathCount > 0)
            {
                foreach (S3FilePathCredentialContract s3FilePath in s3FilePathList)
                {
                    //we add all media locations web path and derived filepath here
                    GetMediaLocationsResponseMedialocation mediaLocation = new GetMediaLocationsResponseMedialocation();
                    // For S3 locations the bucket name serves as the location name and the
                    // endpoint URL as the url.
                    mediaLocation.name = s3FilePath.BucketName;
                    mediaLocation.url = s3FilePath.EndpointUrl; //set the file path
                    medialocationsFilePath[medialocationCountTotal] = mediaLocation;
                    medialocationCountTotal++;
                }
            }
            return medialocationsFilePath;
        }

        /// <summary>
        /// Method to get the profile names present in the system
        /// </summary>
        /// <returns></returns>
        public string[] GetProfileNames()
        {
            // Profile names are the names of the Aurora templates, returned in the order
            // GetTemplates gives them.
            List<IXMEBEX.Aurora.MasterController.Business.DataContracts.Template.ProfileTemplateContract> profileTemplates
                     = ProfileWorker.TemplateLogic.Instance.GetTemplates();
            string[] profileNames=null;
            // Returns null, not an empty array, when no templates exist.
            if (profileTemplates != null && profileTemplates.Count>0)
            {
                profileNames = new string[profileTemplates.Count];
                int index = 0;
                foreach (ProfileTemplateContract profileTemplate in profileTemplates)
                {
                    profileNames[index] = profileTemplate.Name;
                    index++;
                }
            }
            return profileNames;
        }


        #endregion
    }
}
