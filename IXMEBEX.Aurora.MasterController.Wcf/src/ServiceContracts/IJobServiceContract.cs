namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    #region using directives

    using System.Collections.Generic;
    using System.IO;
    using System.ServiceModel;
    using System.Net.Security;

    using IXMEBEX.Aurora.Shared.CommonUtility;
    using IXMEBEX.Aurora.MasterController.Business;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;

    #endregion

    /// <summary>
    /// Interface used to handle JobService.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/aurora/jobservice/2015/01", Name = "JobServiceContract", SessionMode = SessionMode.Allowed, ProtectionLevel = ProtectionLevel.None)]
    internal interface IJobServiceContract
    {
        #region Job

        #region Job Tile

        /// <summary>
        /// Returns a single long from the job tile group, while the job ids elsewhere in this
        /// contract are long. What the value counts or identifies is decided by the implementation.
        /// </summary>
        [OperationContract]
        long GetLastJobCompleted();

        /// <summary>
        /// Companion to GetLastJobCompleted for jobs aborted from the user side. It keeps the same
        /// long return so the tile code can treat all three values alike.
        /// </summary>
        [OperationContract]
        long GetLastJobAbortedByUser();

        /// <summary>
        /// Companion to GetLastJobAbortedByUser for aborts raised by the application rather than
        /// the user.
        /// </summary>
        [OperationContract]
        long GetLastJobAbortedByApp();

        #endregion

        #region Job Configuration UI

        /// <summary>
        /// Swaps the jobOrder for the selected job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="isMoveUp">if set to <c>true</c> [is move up].</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool SwapJobOrder(long jobId, bool isMoveUp, ref string errorMessage);

        /// <summary>
        /// Updates the job's sequence number and job status as part of the move functionality. 
        /// This will not resort the sequence column in the database.
        /// </summary>
        /// <param name="job">The jobcontract entity.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateJob(JobContract job, ref string errorMessage);

        /// <summary>
        /// Gets the job info.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <returns></returns>
        [OperationContract]
        JobContract GetJobInfo(long jobId);

        /// <summary>
        /// Returns the JobStatus type from CommonUtility directly, not a data contract. That type
        /// therefore has to stay serializable by WCF for this operation to work.
        /// </summary>
        [OperationContract]
        JobStatus GetJobStatus(long jobId);

        /// <summary>
        /// newJobId is passed by ref, so WCF sends the caller's value in and writes the service's
        /// value back. Callers must initialise it before the call. The bool result and errorMessage
        /// report failure, so no fault is needed for an ordinary save error.
        /// </summary>
        [OperationContract]
        bool SaveJob(JobContract job, ref long newJobId, ref string errorMessage);

        /// <summary>
        /// Same ref pattern as SaveJob. referenceJobId comes after the ref parameters, which
        /// is allowed for WCF operations, but callers must keep this parameter order. It is an int
        /// while job ids elsewhere are long, so ids above int.MaxValue cannot be passed here.
        /// </summary>
        [OperationContract]
        bool SaveJobWithCompare(JobContract job, ref long newJobId, ref string errorMessage, int referenceJobId);

        /// <summary>
        /// The parameter name keeps its capital S. Renaming it changes the message element name on
        /// the wire and breaks clients generated against the current contract.
        /// </summary>
        [OperationContract]
        List<JobContract> SearchJobs(string SearchExpression);

        /// <summary>
        /// Returns every job with no paging. For filtered or paged access, SearchJobsWithPagination
        /// and GetOlderJobs are the alternatives.
        /// </summary>
        [OperationContract]
        List<JobContract> GetJobs();

        /// <summary>
        /// The status is passed as its numeric id, not as the JobStatus type. Callers must use the
        /// id values the database stores.
        /// </summary>
        [OperationContract]
        List<JobContract> GetJobsByJobStatusId(int jobStatusId);

        // Used for Job Scheduler main page display - only records with ACTIVE, ON_HOLD, FAILED
        [OperationContract]
        List<JobContract> GetActiveJobs();

        // Used for Job Scheduler main page display
        [OperationContract]
        List<JobContract> GetJobsForDashBoard(string jobStatus, string subQuerySortOrder, string sortOrder, int limit, string userName, string userType, bool isMultiTenant);

        /// <summary>
        /// Paged by page number and page size. Unlike GetAllCompletedJobs, it gives no total count,
        /// so callers cannot tell from this call how many pages exist.
        /// </summary>
        [OperationContract]
        List<JobContract> GetOlderJobs(int jobStatusId, int pageNum, int pageSize);

        /// <summary>
        ///  Pause All Queued Jobs
        /// </summary>       
        [OperationContract]
        bool PauseAllJobsInQueue(string userName, string userType, bool isMultiTenant, bool toHold);

        /// <summary>
        /// Cancel All Queued Jobs
        /// </summary>
        [OperationContract]
        void CancelAllQueueJobs();

        /// <summary>
        /// All paging arguments are long and totalRecords comes back as a ref parameter. One call
        /// therefore returns both the page and the count needed to size a pager.
        /// </summary>
        [OperationContract]
        List<JobContract> GetAllCompletedJobs(long currentPage, long pageSize, long jobStatusId, ref long totalRecords);

        /// <summary>
        /// Removes the running job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool RemoveRunningJob(long jobId, ref string errorMessage);

        /// <summary>
        /// Deletes the job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteJob(long jobId, ref string errorMessage);

        /// <summary>
        /// Deletes the completed job.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteCompletedJob(long jobId, ref string errorMessage, string jobStatusId);

        /// <summary>
        /// Gets the job change status. Checks to See if any data has changed for the jobs or workflows webpage
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        bool GetJobChangeStatus();

        /// <summary>
        /// Sets the job change status. Called when data changes in the database that will affect the jobs or workflows webpage
        /// </summary>
        /// <param name="status">if set to <c>true</c> [status].</param>
        [OperationContract]
        void SetJobChangeStatus(bool status);

        #endregion

        #region Template

        /// <summary>
        /// Gets the template items.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="templateItemId">The template item id.</param>
        /// <param name="itemTypeId">The item type id.</param>
        /// <returns></returns>
        [OperationContract]
        List<ItemContract> GetTemplateItems(string templateId, string templateItemId, string itemTypeId);      

        /// <summary>
        /// The result is a dictionary keyed by string, and WCF sends it as a list of key and value
        /// pairs. templateId is a string here, while DeleteTemplate takes a long.
        /// </summary>
        [OperationContract]
        Dictionary<string, TemplateContract> GetTemplates(string templateId);

        /// <summary>
        /// Gets the item types.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns></returns>
        [OperationContract]
        List<ItemTypeContract> GetItemTypes(string templateId);

        /// <summary>
        /// newTemplateId comes back as a string even though DeleteTemplate expects a long. Callers
        /// convert between the two forms themselves.
        /// </summary>
        [OperationContract]
        bool SaveTemplate(TemplateContract pTemplate, ref string newTemplateId, ref string errorMessage);

        /// <summary>
        /// Gets the item units.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<ItemUnitContract> GetItemUnits();

        /// <summary>
        /// Deletes the template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="status">The status.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteTemplate(long templateId, bool status, ref string errorMessage);

        #endregion

        #region HotFolders

        /// <summary>
        /// Deletes the hot folder.
        /// </summary>
        /// <param name="hotFolderId">The hot folder id.</param>
        /// <param name="hotFolderPath">The hot folder path.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool DeleteHotFolder(long hotFolderId, string hotFolderPath, ref string errorMessage);

        /// <summary>
        /// Saves the hot folder.
        /// </summary>
        /// <param name="hotFolderID">The hot folder ID.</param>
        /// <param name="userId">The user id.</param>
        /// <param name="path">The path.</param>
        /// <param name="templateID">The template ID.</param>
        /// <param name="successPath">The success path.</param>
        /// <param name="errorPath">The error path.</param>
        /// <param name="cascaded">The cascaded.</param>
        /// <param name="checkSubfolders">if set to <c>true</c> [check subfolders].</param>
        /// <param name="sortMode">The sort mode.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="useTemplateMoveContainerLocation">if set to <c>true</c> [use template move container location].</param>
        /// <param name="LeaveFilesInPlace">if set to <c>true</c> [leave files in place].</param>
        /// <param name="foreignKeyApplied">if set to <c>true</c> [foreign key applied].</param>
        /// <param name="includeFilters">The include filters.</param>
        /// <param name="excludeFilters">The exclude filters.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        long SaveHotFolder(ref long hotFolderID, int userId, string path, long templateID, string successPath, string errorPath, int cascaded, bool checkSubfolders, int sortMode, int priority, bool useTemplateMoveContainerLocation, bool LeaveFilesInPlace, bool foreignKeyApplied, string includeFilters, string excludeFilters, bool moveSidecarFiles, ref string errorMessage);

        /// <summary>
        /// Gets the hot folders.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<HotFolderContract> GetHotFolders();

        #endregion

        #region Media Information

        /// <summary>
        /// Gets the languages.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        List<LanguagesContract> GetLanguages();

        /// <summary>
        /// Gets the container streams.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="imfDatabaseXmlFilePath">The imfDatabaseXmlFilePath</param>
        /// <returns></returns>
        [OperationContract]
        List<StreamContract> GetContainerStreams(string filePath, string imfDatabaseXmlFilePath);

        #endregion 

        #region Universal TimeCodes

        /// <summary>
        /// Saves the universal time codes.
        /// </summary>
        /// <param name="startTimeCode">The start time code.</param>
        /// <param name="endTimeCode">The end time code.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool SaveUniversalTimeCodes(string startTimeCode, string endTimeCode, ref string errorMessage);

        /// <summary>
        /// Gets the universal time codes.
        /// </summary>
        /// <param name="startTimeCode">The start time code.</param>
        /// <param name="endTimeCode">The end time code.</param>
        /// <returns></returns>
        [OperationContract]
        bool GetUniversalTimeCodes(ref string startTimeCode, ref string endTimeCode);

        #endregion

        #region SMTP INFO

        /// <summary>
        /// Saves the SMTP info.
        /// </summary>
        /// <param name="serverIPAddress">The server IP address.</param>
        /// <param name="fromEmailId">From email id.</param>
        /// <param name="portNumber">The port number.</param>
        /// <param name="authenticationType">Type of the authentication.</param>
        /// <param name="emailUser">The email user.</param>
        /// <param name="emailPassword">The email password.</param>
        /// <param name="connectionType">Type of the connection.</param>
        /// <param name="emailSubjectFormat">The email subject format.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        [OperationContract]
        bool SaveSMTPInfo(string serverIPAddress,
                                 string fromEmailId,
                                 string portNumber,
                                 byte authenticationType,
                                 string emailUser,
                                 string emailPassword,
                                 byte connectionType,
                                 string emailSubjectFormat,
                                 ref string errorMessage);

        /// <summary>
        /// Gets the SMTP info.
        /// </summary>
        /// <param name="serverIPAddress">The server IP address.</param>
        /// <param name="fromEmailId">From email id.</param>
        /// <param name="portNumber">The port number.</param>
        /// <param name="authenticationType">Type of the authentication.</param>
        /// <param name="emailUser">The email user.</param>
        /// <param name="emailPassword">The email password.</param>
        /// <param name="connectionType">Type of the connection.</param>
        /// <param name="emailSubjectFormat">The email subject format.</param>
        /// <returns></returns>
        [OperationContract]
        bool GetSMTPInfo(ref string serverIPAddress,
                                 ref string fromEmailId,
                                 ref string portNumber,
                                 ref byte authenticationType,
                                 ref string emailUser,
                                 ref string emailPassword,
                                 ref byte connectionType,
                                 ref string emailSubjectFormat);

        #endregion
        #region UnClutter

        /// <summary>
        /// Gets all file(s) from the specified directory.
        /// </summary>
        /// <param name="path">Directory path to retrieve the file(s) from.</param>
        /// <param name="error">Contains the exception,if any was caught; otherwise empty.</param>
        /// <returns>A collection of file name(s) available in the specified directory; empty otherwise.</returns>
        [OperationContract]
        bool GetFiles(string path, ref Dictionary<string, bool> files, ref string error);

        // @: This method is using IXMEBEX.Aurora.MasterController.Business.DataContracts
        /// <summary>
        /// Gets a collection of file(s) from the specified directory.
        /// </summary>
        /// <param name="path">Directory path to retrieve the file(s) from.</param>
        /// <param name="error">Contains the exception,if any was caught; otherwise empty.</param>
        /// <returns>A collection of file name(s) available in the specified directory; empty otherwise.</returns>
        [OperationContract]
        List<BrowseFileContract> GetFileList(string path, ref string error);

        // @: This method is using IXMEBEX.Aurora.MasterController.Business.DataContracts
        /// <summary>
        /// Gets a collection of file(s) from the specified directory.
        /// </summary>
        /// <param name="path">Directory path to retrieve the file(s) from.</param>
        /// <param name="pageIndex">The index of the page (range: 0 to total number of files)</param>
        /// <param name="fileCountRemaining">out number of files not yet included</param>
        /// <returns>A collection of file name(s) available in the specified directory; empty otherwise.</returns>
        [OperationContract]
        List<BrowseFileContract> GetFileListPaged(string path, int pageIndex, ref int fileCountRemaining);

        /// <summary>
        /// Returns int ids for a path, while jobs are identified by long elsewhere in this
        /// contract.
        /// </summary>
        [OperationContract]
        List<int> GetIDsByPath(string path);

        /// <summary>
        /// Keyed by an int id with a string value. count sets how many entries are requested.
        /// </summary>
        [OperationContract]       
        Dictionary<int, string> GetLatestJobs(int count);

        /// <summary>
        /// The generic, S3 and CIFS credential sets each have their own delete, list, get-by-id and
        /// save operations. Keep the four in step when changing one set.
        /// </summary>
        [OperationContract]
        bool DeleteFilePathCredentials(int filePathCredentialsId, ref string errorMessage);

        /// <summary>
        /// Returns all generic file path credentials, with no paging.
        /// </summary>
        [OperationContract]
        List<FilePathCredentialContract> GetFilePathCredentials();

        /// <summary>
        /// Ids in all three credential groups are int.
        /// </summary>
        [OperationContract]
        FilePathCredentialContract GetFilePathCredentialsById(int filePathCredentialId);

        /// <summary>
        /// The new id comes back by ref, as in SaveJob.
        /// </summary>
        [OperationContract]
        bool SaveFilePathCredentials(FilePathCredentialContract filePathCredential, ref int newFilePathCredentialId, ref string errorMessage);  
        
        /// <summary>
        /// This is the S3 counterpart of DeleteFilePathCredentials, with the same parameters and
        /// result.
        /// </summary>
        [OperationContract]
        bool DeleteS3FilePathCredentials(int filePathCredentialsId, ref string errorMessage);

        /// <summary>
        /// Returns the S3-specific contract type, not FilePathCredentialContract.
        /// </summary>
        [OperationContract]
        List<S3FilePathCredentialContract> GetS3FilePathCredentials();

        /// <summary>
        /// The parameter keeps the generic name filePathCredentialId even though it refers to an S3
        /// entry.
        /// </summary>
        [OperationContract]
        S3FilePathCredentialContract GetS3FilePathCredentialsById(int filePathCredentialId);

        /// <summary>
        /// Same out-id pattern as SaveFilePathCredentials, but for S3 entries.
        /// </summary>
        [OperationContract]
        bool SaveS3FilePathCredentials(S3FilePathCredentialContract filePathCredential, ref int newFilePathCredentialId, ref string errorMessage);

        /// <summary>
        /// This is the CIFS counterpart of DeleteFilePathCredentials.
        /// </summary>
        [OperationContract]
        bool DeleteCifsFilePathCredentials(int filePathCredentialsId, ref string errorMessage);

        /// <summary>
        /// Returns the CIFS-specific contract type.
        /// </summary>
        [OperationContract]
        List<CifsFilePathCredentialContract> GetCifsFilePathCredentials();

        /// <summary>
        /// The parameter keeps the generic filePathCredentialId name.
        /// </summary>
        [OperationContract]
        CifsFilePathCredentialContract GetCifsFilePathCredentialsById(int filePathCredentialId);

        /// <summary>
        /// Same out-id pattern as the other credential saves.
        /// </summary>
        [OperationContract]
        bool SaveCifsFilePathCredentials(CifsFilePathCredentialContract filePathCredential, ref int newFilePathCredentialId, ref string errorMessage);   

        #endregion UnClutter  

        #region DXW

        /// <summary>
        /// Returns all DXW configurations with no filter.
        /// </summary>
        [OperationContract]
        List<DXWConfigurationContract> GetDXWConfigurations();

        /// <summary>
        /// Returns all DXW file entries with no filter.
        /// </summary>
        [OperationContract]
        List<DXWFileContract> GetDXWFileEntries();

        /// <summary>
        /// Reports success only as a bool. Unlike the job and template saves, there is no error
        /// message and no new id.
        /// </summary>
        [OperationContract]
        bool AddDXWConfiguration(DXWConfigurationContract dXWConfigurationContract);

        /// <summary>
        /// Like AddDXWConfiguration, success is reported only as a bool.
        /// </summary>
        [OperationContract]
        bool UpdateDXWConfiguration(DXWConfigurationContract dXWConfigurationContract);

        /// <summary>
        /// The id is a long here, but GetDXWConfigurationForId takes an int.
        /// </summary>
        [OperationContract]
        bool DeleteDXWConfiguration(long dxwConfigId);

        /// <summary>
        /// Reports success only as a bool.
        /// </summary>
        [OperationContract]
        bool AddDXWFileEntry(DXWFileContract dxwFileContract);

        /// <summary>
        /// Reports success only as a bool.
        /// </summary>
        [OperationContract]
        bool UpdateDXWFileEntry(DXWFileContract dxwFileContract);

        /// <summary>
        /// The id is a long, matching DeleteDXWConfiguration.
        /// </summary>
        [OperationContract]
        bool DeleteDXWFileEntry(long dxwFileId);

        /// <summary>
        /// Takes an int id, while the DXW delete operations take long. Ids above int.MaxValue
        /// cannot be looked up through this operation.
        /// </summary>
        [OperationContract]
        DXWConfigurationContract GetDXWConfigurationForId(int dxwConfigId);

        #endregion

        /// <summary>
        /// Sits outside the DXW region but inside the Job region. userName, userType and
        /// isMultiTenant mirror GetJobsForDashBoard and PauseAllJobsInQueue, so the three calls
        /// should receive the same caller identity.
        /// </summary>
        [OperationContract]
        SearchResultContract SearchJobsWithPagination(SearchFilterContract searchFilter,string userName, string userType, bool isMultiTenant);

        #endregion Job     
    }
}
