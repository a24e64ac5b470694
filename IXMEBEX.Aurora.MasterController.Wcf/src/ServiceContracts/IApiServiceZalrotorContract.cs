/*
 * Declares a second WCF service contract that mirrors the job, report, template, profile, license
 * and comparison operations of IApiServiceContract. It exchanges the APIZalrotor data contract
 * types and the LicenseStatusZalrotor license type instead. It keeps the same contract Name and
 * the same Action strings, and only the Namespace tells the two contracts apart. Beyond the shared
 * set, it adds operations for submitting a job with template sections given as XML, fetching a
 * certificate PDF, and importing partial templates or a zipped set of profiles. It also adds
 * operations for activating and deactivating a license online, listing jobs in process, adding or
 * removing units by host address, and storing S3 credentials; it has no GetMachinesByIpAddress. As
 * in the other contract, every operation may initiate a session, each one is request-reply, and
 * ref or out parameters return extra values in the reply.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Net.Security;

namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    /// <summary>
    /// Name repeats IApiServiceContract's, so only Namespace separates the two contracts' qualified
    /// names and message namespaces. Data contract types come from the APIZalrotor namespace, so
    /// changing them leaves the other contract's messages unchanged.
    /// </summary>
    [ServiceContract(Name = "IApiServiceContract", SessionMode = SessionMode.Allowed, ProtectionLevel = ProtectionLevel.None, Namespace = "http://zalrotor.com/aurora/apiservice/2015/01")]
    public interface IApiServiceZalrotorContract
    {
        [OperationContract(IsInitiating = true, Action = "AddJob", ProtectionLevel = ProtectionLevel.None)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.JobContract AddJob(string UserName, string Password, string FilePath, string TemplateName, string ReportFolder, bool QueueOnTop, bool PlaceAsHold, string FileReadProfileName);

        /// <summary>
        /// Alongside templateName, the template arrives as separate XML strings: qcBranchXML,
        /// fileReadCondBranchXML, defaultCondBranchXML, audioLayoutBranchXML and autoFixOptionsXML.
        /// An int jobPriority takes the place of AddJob's QueueOnTop flag, and ValidationErrors
        /// returns as an out list next to the JobContract.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "AddJobWithTemplateXML", ProtectionLevel = ProtectionLevel.None)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.JobContract AddJobWithTemplateXML(string UserName, string Password, string FilePath, string ReportFolder, int jobPriority, bool PlaceAsHold, string qcBranchXML, string fileReadCondBranchXML, string defaultCondBranchXML, string audioLayoutBranchXML, string autoFixOptionsXML, string templateName, out List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError> ValidationErrors);

        /// <summary>
        /// Dispatch uses the Action MakeXJCF, while the operation name and wrapper element come
        /// from Make_xJCF.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "MakeXJCF", ProtectionLevel = ProtectionLevel.None)]
        string Make_xJCF(string UserName, string Password, string FilePath, string TemplateName, string SystemId, DateTime DueBy);

        [OperationContract(IsInitiating = true, Action = "MoveJob", ProtectionLevel = ProtectionLevel.None)]
        bool MoveJob(long JobId, bool Up);

        [OperationContract(IsInitiating = true, Action = "HoldJob", ProtectionLevel = ProtectionLevel.None)]
        bool HoldJob(long JobId, bool hold);

        [OperationContract(IsInitiating = true, Action = "GetJobsInQueue", ProtectionLevel = ProtectionLevel.None)]
        List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.JobContract> GetJobsInQueue();

        [OperationContract(IsInitiating = true, Action = "SearchJob", ProtectionLevel = ProtectionLevel.None)]
        List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.JobContract> SearchJob(string searchString);

        [OperationContract(IsInitiating = true, Action = "GetStatus", ProtectionLevel = ProtectionLevel.None)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.JobContract GetStatus(long JobId);

        [OperationContract(IsInitiating = true, Action = "GetStatusDescription", ProtectionLevel = ProtectionLevel.None)]
        string GetStatusDescription(long JobId);
        [OperationContract(IsInitiating = true, Action = "GetReportXML", ProtectionLevel = ProtectionLevel.None)]
        string GetReportXML(long JobId, ref string refMsg);

        [OperationContract(IsInitiating = true, Action = "GetReportPDF", ProtectionLevel = ProtectionLevel.None)]
        byte[] GetReportPDF(long JobId, ref string refMsg);

        /// <summary>
        /// Follows the GetReportPDF shape: the bytes come in the return value and any message text
        /// comes through the ref refMsg.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "GetPSECertificatePDF", ProtectionLevel = ProtectionLevel.None)]
        byte[] GetPSECertificatePDF(long JobId, ref string refMsg);

        [OperationContract(IsInitiating = true, Action = "GetReportXmlPath", ProtectionLevel = ProtectionLevel.None)]
        string GetReportXmlPath(long JobId);

        [OperationContract(IsInitiating = true, Action = "GetReportHTML", ProtectionLevel = ProtectionLevel.None)]
        string GetReportHTML(long JobId, ref string refMsg);

        /// <summary>
        /// C# resolves the shortened Business.DataContracts.APIZalrotor by searching from the
        /// enclosing namespaces outward, so a Business namespace added closer in would change which
        /// types these operations expose.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "GetMachines", ProtectionLevel = ProtectionLevel.None)]
        List<Business.DataContracts.APIZalrotor.MachineContract> GetMachines();

        [OperationContract(IsInitiating = true, Action = "GetProcessors", ProtectionLevel = ProtectionLevel.None)]
        List<Business.DataContracts.APIZalrotor.ProcessorContract> GetProcessors();

        [OperationContract(IsInitiating = true, Action = "GetTemplates", ProtectionLevel = ProtectionLevel.None)]
        string[] GetTemplates();

        [OperationContract(IsInitiating = true, Action = "GetDefaultContainerPath", ProtectionLevel = ProtectionLevel.None)]
        string GetDefaultContainerPath();

        [OperationContract(IsInitiating = true, Action = "GetDefaultReportPath", ProtectionLevel = ProtectionLevel.None)]
        string GetDefaultReportPath();

        [OperationContract(IsInitiating = true, Action = "GetIBIData", ProtectionLevel = ProtectionLevel.None)]
        string GetIBIData(string fileName, long fileSize);

        [OperationContract(IsInitiating = true, Action = "GetQualityErrorData", ProtectionLevel = ProtectionLevel.None)]
        byte[] GetQualityErrorData(string fileName, long fileSize);

        [OperationContract(IsInitiating = true, Action = "GetQualityErrorIndex", ProtectionLevel = ProtectionLevel.None)]
        byte[] GetQualityErrorIndex(string fileName, long fileSize);

        /// <summary>
        /// The bool result reports success, and refErrorMsg returns any error text in the reply.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "DeleteJob", ProtectionLevel = ProtectionLevel.None)]
        bool DeleteJob(long JobId, ref string refErrorMsg);

        /// <summary>
        /// The operation is void but not one-way, so the caller still waits for the reply and
        /// receives any fault.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "DeleteTemplateByName", ProtectionLevel = ProtectionLevel.None)]
        void DeleteTemplateByName(string TemplateName);

        [OperationContract(IsInitiating = true, Action = "ExportTemplateByName", ProtectionLevel = ProtectionLevel.None)]
        string ExportTemplateByName(string TemplateName);

        [OperationContract(IsInitiating = true, Action = "ImportTemplate", ProtectionLevel = ProtectionLevel.None)]
        bool ImportTemplate(string TemplateXml, string userName, string password, out List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError> ValidationErrors);

        [OperationContract(IsInitiating = true, Action = "ImportProfile", ProtectionLevel = ProtectionLevel.None)]
        bool ImportProfile(string ProfileType, string ProfileXml, out List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError> ValidationErrors);

        /// <summary>
        /// PartialTemplateType is a plain string rather than an enum, so the contract sets no limit
        /// on its values. Validation results return through the out list, as with ImportProfile.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "ImportPartialTemplate", ProtectionLevel = ProtectionLevel.None)]
        bool ImportPartialTemplate(string PartialTemplateType, string PartialTemplateXml, out List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError> ValidationErrors);


        /// <summary>
        /// Returns the LicenseStatusInfo from the LicenseStatusZalrotor namespace, not the one
        /// IApiServiceContract uses, even though both share the Action Get_LicenseStatus.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "Get_LicenseStatus", ProtectionLevel = ProtectionLevel.None)]
        IXMEBEX.Aurora.MasterController.Wcf.LicenseStatusZalrotor.LicenseStatusInfo Get_LicenseStatus();

        /// <summary>
        /// The bool return and the out flag isVUMultiCoreModeEnabled come back as separate values
        /// in the reply.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "ToggleVUCoreMode", ProtectionLevel = ProtectionLevel.None)]
        bool ToggleVUCoreMode(out bool isVUMultiCoreModeEnabled);

        [OperationContract(IsInitiating = true, Action = "isVUMultiCore", ProtectionLevel = ProtectionLevel.None)]
        bool isVUMultiCore();

        [OperationContract(IsInitiating = true, Action = "GetServiceMapData", ProtectionLevel = ProtectionLevel.None)]
        string GetServiceMapData(string fileFullPath);

        [OperationContract(IsInitiating = true, Action = "SetServiceMapData", ProtectionLevel = ProtectionLevel.None)]
        bool SetServiceMapData(string fileFullPath, string serviceMapData);
        /// <summary>
        /// ReferenceJobId is an int, so it ranges up to 2,147,483,647, while JobId parameters of
        /// other operations are long.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "AddJobWithReferenceCompare", ProtectionLevel = ProtectionLevel.None)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.JobContract AddJobWithReferenceCompare(string UserName, string Password, string FilePath, string TemplateName, string ReportFolder, bool QueueOnTop, bool PlaceAsHold, int ReferenceJobId);

        [OperationContract(IsInitiating = true, Action = "AddComparisonJob", ProtectionLevel = ProtectionLevel.None)]
        string AddComparisonJob(int ReferenceJobId, int DownstreamJobId);

        /// <summary>
        /// ComparisonJobStaus is the request element name as spelled, so clients must match it
        /// exactly.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "GetComparisonJobStatus", ProtectionLevel = ProtectionLevel.None)]
        IXMEBEX.Aurora.Shared.ResultComparison.ResultComparisonJob GetComparisonJobStatus(string ComparisonJobStaus);


        [OperationContract(IsInitiating = true, Action = "GetAllComparisonJobs", ProtectionLevel = ProtectionLevel.None)]
        List<IXMEBEX.Aurora.Shared.ResultComparison.ResultComparisonJob> GetAllComparisonJobs();


        /// <summary>
        /// The zip archive's raw bytes and its file name travel in a single message, so the archive
        /// size is bounded by the binding's message quotas. Unlike ImportProfile, it returns only a
        /// bool, with no validation list.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "ImportProfiles", ProtectionLevel = ProtectionLevel.None)]
        bool ImportProfiles(byte[] templateZipFileContent, string templateZipFileName);

        /// <summary>
        /// The Action is ActivateLicense while the method is ActivateVULicenseOnline. Clients must
        /// send the Action string, and statusMsg is out-only, present just in the reply.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "ActivateLicense", ProtectionLevel = ProtectionLevel.None)]
        bool ActivateVULicenseOnline(string licenseKey, string ipAddress, out string statusMsg);

        /// <summary>
        /// The Action is DeactivateLicense, and the unit is identified by ipAddress alone.
        /// statusMsg returns only in the reply.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "DeactivateLicense", ProtectionLevel = ProtectionLevel.None)]
        bool DeactivateVULicenseOnline(string ipAddress, out string statusMsg);

        /// <summary>
        /// Has the same list-of-JobContract shape as GetJobsInQueue, so clients can handle both
        /// results with the same code.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "GetJobsInProcess", ProtectionLevel = ProtectionLevel.None)]
        List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.JobContract> GetJobsInProcess();

        /// <summary>
        /// A unit is added by hostAddress together with portNumber, while RemoveVerificationUnit
        /// takes hostAddress alone, without the port.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "AddVerificationUnit", ProtectionLevel = ProtectionLevel.None)]
        bool AddVerificationUnit(string hostAddress, int portNumber);

        [OperationContract(IsInitiating = true, Action = "RemoveVerificationUnit", ProtectionLevel = ProtectionLevel.None)]
        bool RemoveVerificationUnit(string hostAddress);

        /// <summary>
        /// The endpoint, keys, bucket, signature version and session tokens travel as plain strings
        /// in the request message. Message is a ref string, so it is sent by the client and also
        /// comes back in the reply alongside the bool result.
        /// </summary>
        [OperationContract(IsInitiating = true, Action = "AddS3Credentials", ProtectionLevel = ProtectionLevel.None)]
        bool AddS3Credentials(string EndpointUrl, string AccessKey, string SecretKey, string BucketName, string SignatureVersion, string SessionTokens, ref string Message);
    }
}
