/*
 * Forwards the site's job, queue, hot folder, file path credential, DXW configuration, SMTP and
 * time code operations to a remote job service through one shared WCF client. Callers go through
 * Instance. Each method reads Channel, which builds the client on first use and rebuilds it after
 * a fault, then makes one call. Most methods pass their arguments and ref parameters straight
 * through and turn list replies into arrays, keeping null as null. SaveJob and the three
 * credential savers shape the request themselves. The user id kept by SetCurrentUser lives on this
 * one shared instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.Web.Data.JobProxy;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess
{
    /// <summary>
    /// The web site's access to the master's job service.
    /// </summary>
    public class JobService
    {
        /// <summary>
        /// Created once when the type is initialized; every caller of Instance uses this object,
        /// its client and its stored user id.
        /// </summary>
        private static readonly JobService instance = new JobService();
        private JobServiceContractClient client;

        public static JobService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The client's channel; a client faulted by a lost connection is replaced by a new one.
        /// </summary>
        private IJobServiceContract Channel
        {
            get
            {
                // Only a null client (first call) or a Faulted one (after a lost connection) is
                // replaced. A faulted WCF client cannot carry further calls, while a client in any
                // other state is reused.
                if (client == null || client.State == CommunicationState.Faulted)
                {
                    client = new JobServiceContractClient();
                }
                return client.Channel;
            }
        }

        /// <summary>
        /// Null until SetCurrentUser runs and again after ClearCurrentUser. Because it sits on the
        /// single shared instance, whatever one caller sets is what every other caller of Instance
        /// sees.
        /// </summary>
        private int? currentUserId;

        /// <summary>
        /// Keeps the signed-in user (the tenant) on this client; no service call takes it.
        /// </summary>
        public void SetCurrentUser(int loggedInUserId)
        {
            currentUserId = loggedInUserId;
        }

        /// <summary>
        /// Returns the field to null, the same state it has before any SetCurrentUser call.
        /// </summary>
        public void ClearCurrentUser()
        {
            currentUserId = null;
        }

        /// <summary>
        /// Saves a job; with a reference job the service adds the comparison of the two.
        /// </summary>
        public bool SaveJob(JobContract job, ref long newJobId, ref string errorMessage, int? referenceJobId)
        {
            // The reference id picks the service call. Null saves the job alone; referenceJobId 42
            // goes to SaveJobWithCompare with 42. In both cases newJobId and errorMessage come
            // back through ref.
            if (referenceJobId == null)
            {
                return Channel.SaveJob(job, ref newJobId, ref errorMessage);
            }
            return Channel.SaveJobWithCompare(job, ref newJobId, ref errorMessage, referenceJobId.Value);
        }

        public void PauseAllJobsInQueue(string userName, string userType, bool isMultiTenant, bool toHold)
        {
            // The user's name, type and multi-tenant flag travel with the call, as in
            // GetJobsForDashBoard, and toHold is forwarded as given.
            Channel.PauseAllJobsInQueue(userName, userType, isMultiTenant, toHold);
        }

        public void SaveUniversalTimeCodes(string startTimeCode, string endTimeCode, ref string errorMessage)
        {
            Channel.SaveUniversalTimeCodes(startTimeCode, endTimeCode, ref errorMessage);
        }

        public bool SaveFilePathCredentials(int filePathCredentialsId, string path, string userName, string password, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            // The contract is assembled here from loose arguments: filePathCredentialsId goes in
            // as Id. The id the service reports comes back in newFilePathCredentialsId and any
            // message in errorMessage.
            var credential = new FilePathCredentialContract(null) { Id = filePathCredentialsId, Path = path, UserName = userName, Password = password };
            return Channel.SaveFilePathCredentials(credential, ref newFilePathCredentialsId, ref errorMessage);
        }

        public bool SaveCifsFilePathCredentials(int filePathCredentialsId, string path, string userName, string password, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            // Same shape as SaveFilePathCredentials, but with the CIFS contract type and the CIFS
            // service call.
            var credential = new CifsFilePathCredentialContract(null) { Id = filePathCredentialsId, Path = path, UserName = userName, Password = password };
            return Channel.SaveCifsFilePathCredentials(credential, ref newFilePathCredentialsId, ref errorMessage);
        }

        public bool SaveS3FilePathCredentials(int filePathCredentialsId, string endpointUrl, string accessKey, string secretKey, string bucketName, string signatureVersion, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            // S3 credentials carry endpoint URL, access and secret keys, bucket and signature
            // version instead of a path and user name; ids and errors flow as in
            // SaveFilePathCredentials.
            var credential = new S3FilePathCredentialContract(null) { Id = filePathCredentialsId, EndpointUrl = endpointUrl, AccessKey = accessKey, SecretKey = secretKey, BucketName = bucketName, SignatureVersion = signatureVersion };
            return Channel.SaveS3FilePathCredentials(credential, ref newFilePathCredentialsId, ref errorMessage);
        }

        public bool AddDXWConfiguration(DXWConfigurationContract dXWConfigurationContract)
        {
            return Channel.AddDXWConfiguration(dXWConfigurationContract);
        }

        public void CancelAllQueueJobs()
        {
            Channel.CancelAllQueueJobs();
        }

        public bool DeleteDXWConfiguration(long dxwConfigId)
        {
            return Channel.DeleteDXWConfiguration(dxwConfigId);
        }

        public JobContract[] GetActiveJobs()
        {
            // The ?. keeps a null reply as null instead of throwing; a non-null list comes back as
            // an array of the same jobs. The other array-returning methods here follow the same
            // rule.
            return Channel.GetActiveJobs()?.ToArray();
        }

        public CifsFilePathCredentialContract[] GetCifsFilePathCredentials()
        {
            return Channel.GetCifsFilePathCredentials()?.ToArray();
        }

        public CifsFilePathCredentialContract GetCifsFilePathCredentialsById(int filePathCredentialId)
        {
            return Channel.GetCifsFilePathCredentialsById(filePathCredentialId);
        }

        public StreamContract[] GetContainerStreams(string filePath, string imfDatabaseXmlFilePath)
        {
            // Both paths are forwarded as given; the streams of the container come back as an
            // array, or null when the service sends none.
            return Channel.GetContainerStreams(filePath, imfDatabaseXmlFilePath)?.ToArray();
        }

        public DXWConfigurationContract GetDXWConfigurationForId(int dxwConfigId)
        {
            return Channel.GetDXWConfigurationForId(dxwConfigId);
        }

        public DXWConfigurationContract[] GetDXWConfigurations()
        {
            return Channel.GetDXWConfigurations()?.ToArray();
        }

        public FilePathCredentialContract[] GetFilePathCredentials()
        {
            return Channel.GetFilePathCredentials()?.ToArray();
        }

        public FilePathCredentialContract GetFilePathCredentialsById(int filePathCredentialId)
        {
            return Channel.GetFilePathCredentialsById(filePathCredentialId);
        }

        public bool GetFiles(string path, ref Dictionary<string, bool> files, ref string error)
        {
            // files and error are ref: the dictionary and error text the service sends back
            // replace the caller's values, and the bool is the service's reply.
            return Channel.GetFiles(path, ref files, ref error);
        }

        public HotFolderContract[] GetHotFolders()
        {
            return Channel.GetHotFolders()?.ToArray();
        }

        public List<int> GetIDsByPath(string path)
        {
            return Channel.GetIDsByPath(path);
        }

        public bool GetJobChangeStatus()
        {
            // Pairs with SetJobChangeStatus below; both go through the same shared client.
            return Channel.GetJobChangeStatus();
        }

        public JobContract GetJobInfo(long jobId)
        {
            return Channel.GetJobInfo(jobId);
        }

        public JobStatus GetJobStatus(long jobId)
        {
            return Channel.GetJobStatus(jobId);
        }

        public JobContract[] GetJobsByJobStatusId(int jobStatusId)
        {
            return Channel.GetJobsByJobStatusId(jobStatusId)?.ToArray();
        }

        public JobContract[] GetJobsForDashBoard(string jobStatus, string subQuerySortOrder, string sortOrder, int limit, string userName, string userType, bool isMultiTenant)
        {
            // limit and both sort strings go to the service unchanged together with the user's
            // name, type and multi-tenant flag.
            return Channel.GetJobsForDashBoard(jobStatus, subQuerySortOrder, sortOrder, limit, userName, userType, isMultiTenant)?.ToArray();
        }

        public long GetLastJobAbortedByApp()
        {
            return Channel.GetLastJobAbortedByApp();
        }

        public long GetLastJobAbortedByUser()
        {
            return Channel.GetLastJobAbortedByUser();
        }

        public long GetLastJobCompleted()
        {
            return Channel.GetLastJobCompleted();
        }

        public Dictionary<int, string> GetLatestJobs(int count)
        {
            return Channel.GetLatestJobs(count);
        }

        public JobContract[] GetOlderJobs(int jobStatusId, int pageNum, int pageSize)
        {
            // The paging values go to the service as given, and the page comes back as an array or
            // null.
            return Channel.GetOlderJobs(jobStatusId, pageNum, pageSize)?.ToArray();
        }

        public S3FilePathCredentialContract[] GetS3FilePathCredentials()
        {
            return Channel.GetS3FilePathCredentials()?.ToArray();
        }

        public S3FilePathCredentialContract GetS3FilePathCredentialsById(int filePathCredentialId)
        {
            return Channel.GetS3FilePathCredentialsById(filePathCredentialId);
        }

        public Dictionary<string, TemplateContract> GetTemplates(string templateId)
        {
            return Channel.GetTemplates(templateId);
        }

        public long SaveHotFolder(ref long hotFolderID, int userId, string path, long templateID, string successPath, string errorPath, int cascaded, bool checkSubfolders, int sortMode, int priority, bool useTemplateMoveContainerLocation, bool LeaveFilesInPlace, bool foreignKeyApplied, string includeFilters, string excludeFilters, bool moveSidecarFiles, ref string errorMessage)
        {
            // hotFolderID is ref, so the caller's id goes out and the id the service sends back
            // arrives in the same variable. The returned long is the service's reply, passed on as
            // is, and errorMessage comes back by ref.
            return Channel.SaveHotFolder(ref hotFolderID, userId, path, templateID, successPath, errorPath, cascaded, checkSubfolders, sortMode, priority, useTemplateMoveContainerLocation, LeaveFilesInPlace, foreignKeyApplied, includeFilters, excludeFilters, moveSidecarFiles, ref errorMessage);
        }

        public JobContract[] SearchJobs(string SearchExpression)
        {
            // Sends only the expression string; SearchJobsWithPagination below is the variant that
            // takes a filter contract and user details.
            return Channel.SearchJobs(SearchExpression)?.ToArray();
        }

        public SearchResultContract SearchJobsWithPagination(SearchFilterContract searchFilter,string userName, string userType, bool isMultiTenant)
        {
            // Returns the service's result contract whole rather than an array, and carries the
            // user's name, type and multi-tenant flag like the dashboard query.
            return Channel.SearchJobsWithPagination(searchFilter, userName, userType, isMultiTenant);
        }

        public void SetJobChangeStatus(bool status)
        {
            Channel.SetJobChangeStatus(status);
        }

        public bool DeleteCifsFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return Channel.DeleteCifsFilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        public bool DeleteCompletedJob(long jobId, ref string errorMessage, string jobStatusId)
        {
            // jobStatusId is a string here, unlike the numeric status ids of GetJobsByJobStatusId
            // and GetOlderJobs; it is forwarded as given.
            return Channel.DeleteCompletedJob(jobId, ref errorMessage, jobStatusId);
        }

        public bool DeleteFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return Channel.DeleteFilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        public bool DeleteHotFolder(long hotFolderId, string hotFolderPath, ref string errorMessage)
        {
            return Channel.DeleteHotFolder(hotFolderId, hotFolderPath, ref errorMessage);
        }

        public bool DeleteJob(long jobId, ref string errorMessage)
        {
            return Channel.DeleteJob(jobId, ref errorMessage);
        }

        public bool DeleteS3FilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return Channel.DeleteS3FilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        public JobContract[] GetAllCompletedJobs(long currentPage, long pageSize, long jobStatusId, ref long totalRecords)
        {
            // totalRecords is ref, so the count the service sends back lands in the caller's
            // variable next to the page of jobs.
            return Channel.GetAllCompletedJobs(currentPage, pageSize, jobStatusId, ref totalRecords)?.ToArray();
        }

        public List<BrowseFileContract> GetFileList(string path, ref string error)
        {
            return Channel.GetFileList(path, ref error);
        }

        public bool GetSMTPInfo(ref string serverIPAddress, ref string fromEmailId, ref string portNumber, ref byte authenticationType, ref string emailUser, ref string emailPassword, ref byte connectionType, ref string emailSubjectFormat)
        {
            // Every SMTP field is ref. The caller passes variables and the service's values come
            // back in them, while the bool is the service's reply.
            return Channel.GetSMTPInfo(ref serverIPAddress, ref fromEmailId, ref portNumber, ref authenticationType, ref emailUser, ref emailPassword, ref connectionType, ref emailSubjectFormat);
        }

        public bool GetUniversalTimeCodes(ref string startTimeCode, ref string endTimeCode)
        {
            return Channel.GetUniversalTimeCodes(ref startTimeCode, ref endTimeCode);
        }

        public bool RemoveRunningJob(long jobId, ref string errorMessage)
        {
            return Channel.RemoveRunningJob(jobId, ref errorMessage);
        }

        public bool SaveSMTPInfo(string serverIPAddress, string fromEmailId, string portNumber, byte authenticationType, string emailUser, string emailPassword, byte connectionType, string emailSubjectFormat, ref string errorMessage)
        {
            // The same eight SMTP fields as GetSMTPInfo, here sent by value, with only
            // errorMessage coming back by ref.
            return Channel.SaveSMTPInfo(serverIPAddress, fromEmailId, portNumber, authenticationType, emailUser, emailPassword, connectionType, emailSubjectFormat, ref errorMessage);
        }

        public bool SwapJobOrder(long jobId, bool isMoveUp, ref string errorMessage)
        {
            // isMoveUp chooses the direction of the swap on the service; errorMessage returns any
            // message by ref.
            return Channel.SwapJobOrder(jobId, isMoveUp, ref errorMessage);
        }

        public bool UpdateJob(JobContract job, ref string errorMessage)
        {
            // The whole job contract is sent; errorMessage comes back by ref and the bool is the
            // service's reply.
            return Channel.UpdateJob(job, ref errorMessage);
        }
    }
}
