/*
 * Declares the WCF contract through which clients reach the master controller's shared operations.
 * These cover licence activation and verification units, processor and feature status, slave
 * registration, file browsing, report and output settings, result comparison, result-analytics
 * indexing and search, and many global options. The dispatcher routes each incoming message by the
 * operation's explicit Action string, not by its C# name, so client proxies must carry identical
 * strings. Many getters hand back values through ref or out parameters instead of a return value,
 * and WCF carries those in the reply message. Sessions are allowed but not required, and the
 * contract itself imposes no order of calls.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Management;
using System.ServiceModel.Dispatcher;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.Shared.Product;


namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    /// <summary>
    /// Namespace and Name fix the qualified name of the contract on the wire, so changing either
    /// breaks existing clients even when the C# interface stays the same. SessionMode.Allowed uses
    /// a session only when the binding offers one, so an implementation cannot count on per-session
    /// state being present between calls.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/aurora/commonservice/2015/01", Name = "CommonServiceContract", SessionMode = SessionMode.Allowed)]
    internal interface ICommonServiceContract
    {
        // Licensing

        // ReSharper disable once InconsistentNaming
        [OperationContract(Action = "ActivateLicenceFromKey")]
        bool ActivateLicenceFromKey(ref LicenseVerificationUnit vu, out string outMessage);

        // ReSharper disable once InconsistentNaming
        [OperationContract(Action = "GetLicenceOfflineActivationRequest")]
        string GetLicenceOfflineActivationRequest(ref LicenseVerificationUnit vu, out string outMessage);

        // ReSharper disable once InconsistentNaming
        [OperationContract(Action = "ActivateLicenceFromFile")]
        bool ActivateLicenceFromFile(ref LicenseVerificationUnit vu, string file_cont, out string outMessage);

        // ReSharper disable once InconsistentNaming
        [OperationContract(Action = "GetVerificationUnitLicenceInfo")]
        bool GetVerificationUnitLicenceInfo(ref LicenseVerificationUnit vu, out string outMessage);

        // ReSharper disable once InconsistentNaming
        [OperationContract(Action = "DeactivateLicence")]
        bool DeactivateLicence(ref LicenseVerificationUnit vu, out string outMessage);

        // ReSharper disable once InconsistentNaming
        [OperationContract(Action = "GetVerificationUnits")]
        LicenseVerificationUnit[] GetLicenceVerificationUnits();

        /// <summary>
        /// Both counts come back in the ref parameters; whatever the caller passes in is also
        /// serialized into the request. The void return does not make this one-way, since IsOneWay
        /// is not set, so the caller still waits for the reply carrying the values.
        /// </summary>
        [OperationContract(Action = "GetProcessors")]
        void GetProcessors(ref int availableProcessors, ref int processorsInUse);

        /// <summary>
        /// Returns one ProcessorContract entry per processor, whereas GetProcessors above yields
        /// only two totals.
        /// </summary>
        [OperationContract(Action = "GetProcessorsDetails")]
        List<ProcessorContract> GetProcessorsDetails();

        /// <summary>
        /// Returns the count as a plain int rather than through a ref parameter, unlike the
        /// neighbouring mode getters.
        /// </summary>
        [OperationContract(Action = "GetCUDADeviceCnt")]
        int GetCUDADeviceCnt();

        /// <summary>
        /// The mode is written into the ref string and returned in the reply; the caller's initial
        /// value travels to the service as well, so it need not be meaningful.
        /// </summary>
        [OperationContract(Action = "GetMXFMode")]
        void GetMXFMode(ref string MXFModeValue);

        /// <summary>
        /// Same ref-string pattern as GetMXFMode, for the AS10 variant.
        /// </summary>
        [OperationContract(Action = "GetAS10MXFMode")]
        void GetAS10MXFMode(ref string AS10MXFModeValue);

        // ReSharper disable once InconsistentNaming
        [OperationContract(Action = "GetHardingFPAUnits")]
        void GetHardingFPAUnits(ref int usedUnits, ref int availableUnits);

        // ReSharper disable once InconsistentNaming
        [OperationContract(Action = "GetHardingFPA4KUnits")]
        void GetHardingFPA4KUnits(ref int usedUnits, ref int availableUnits);

        /// <summary>
        /// Same ref-string pattern as GetMXFMode; the caller reads the result from the parameter
        /// after the call.
        /// </summary>
        [OperationContract(Action = "GetDolbyEStd")]
        void GetDolbyEStd(ref string dolbyEStdValue);

        /// <summary>
        /// Same ref-string pattern again; the result is the updated parameter, not a return value.
        /// </summary>
        [OperationContract(Action = "GetAuroraPro")]
        void GetAuroraPro(ref string auroraProValue);

        /// <summary>
        /// Reports the status as a string, so a caller must compare text rather than test a
        /// boolean.
        /// </summary>
        [OperationContract(Action = "GetMultiCoreStatus")]
        string GetMultiCoreStatus();

        /// <summary>
        /// Takes no input, so what it changes is decided entirely by the service; the returned
        /// string is the caller's only feedback.
        /// </summary>
        [OperationContract(Action = "SetMultiCoreStatus")]
        string SetMultiCoreStatus();

        [OperationContract(Action = "GetSlaveServiceName")]
        string GetSlaveServiceName();

        /// <summary>
        /// Status is reported as a string, like GetMultiCoreStatus and the other status getters
        /// that follow.
        /// </summary>
        [OperationContract(Action = "GetCanopusStatus")]
        string GetCanopusStatus();

        [OperationContract(Action = "GetJ2KGPUStatus")]
        string GetJ2KGPUStatus();

        /// <summary>
        /// Another string-valued status; a caller should parse it the same way as the other status
        /// strings.
        /// </summary>
        [OperationContract(Action = "GetDolbyEnabledStatus")]
        string GetDolbyEnabledStatus();

        /// <summary>
        /// Get all slaves
        /// </summary>
        [OperationContract(Action = "GetSlaves")]
        Dictionary<int, SlaveContract> GetSlaves(ref string errorMessage);

        /// <summary>
        /// Get all slaves for the grid
        /// </summary>
        [OperationContract(Action = "GetSlavesForGrid")]
        Dictionary<int, SlaveContract> GetSlavesForGrid(ref string errorMessage);

        /// <summary>
        /// Add a new slave
        /// </summary>
        /// <param name="contract">Data Contract</param>
        /// <param name="ErrMsg">Error Message</param>
        /// <returns>Added slave id</returns>
        [OperationContract(Action = "AddSlave")]
        int AddSlave(SlaveContract contract, ref string ErrMsg);

        /// <summary>
        /// Method to remove a slave
        /// </summary>
        /// <param name="slaveId">Slave id to be removed</param>
        /// <param name="ErrMsg">Error Message</param>
        /// <returns>Returns true if success, else returns false</returns>
        [OperationContract(Action = "Remove")]
        bool Remove(int slaveId, ref string ErrMsg);

        /// <summary>
        /// Method to update a slave
        /// </summary>
        /// <param name="slaveId">Slave id to be updated</param>
        /// <param name="slave">Updated slave contract</param>
        /// <returns>Returns true if success, else returns false</returns>
        [OperationContract(Action = "Update")]
        bool Update(int slaveId, SlaveContract slave, ref string ErrMsg);

        /// <summary>
        /// Returns default container path
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "GetDefaultContainerPath")]
        string GetDefaultContainerPath();

        /// <summary>
        /// Returns default report path
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "GetDefaultReportPath")]
        string GetDefaultReportPath();

        /// <summary>
        /// Returns the files present in particular container
        /// </summary>
        /// <param name="directoryCollection">List of Child Folders</param>
        /// <param name="fileCollection">List of files</param>
        [OperationContract(Action = "GetDirectoryFiles")]
        void GetDirectoryFiles(string path, ref Dictionary<string, string> directoryCollection, ref Dictionary<string, string> fileCollection, ref string error);

        /// <summary>
        /// Answers one yes/no question about a path, which is lighter than GetDirectoryFiles,
        /// because that call returns both directory and file dictionaries.
        /// </summary>
        [OperationContract(Action = "IsChildNodeExists")]
        bool IsChildNodeExists(string path);

        /// <summary>
        /// The master's version comes back as a single string; GetSlaveAssemblyInfo returns the
        /// slaves' details in a string-keyed dictionary instead.
        /// </summary>
        [OperationContract(Action = "GetMasterAssemblyVersion")]
        string GetMasterAssemblyVersion();

        /// <summary>
        /// Each SlaveAssemblyInfo value is keyed by a string, so a caller should look entries up by
        /// key rather than by position.
        /// </summary>
        [OperationContract(Action = "GetSlaveAssemblyInfo")]
        Dictionary<string, SlaveAssemblyInfo> GetSlaveAssemblyInfo();

        /// <summary>
        /// The flag is negative, so passing true turns the integrity check off. The user name is
        /// sent together with the flag in the same call.
        /// </summary>
        [OperationContract(Action = "SetCheckFileIntegrity")]
        bool SetCheckFileIntegrity(bool notCheckIntegrity, string userName);

        /// <summary>
        /// Both settings arrive through out parameters, which appear only in the reply, next to the
        /// boolean result.
        /// </summary>
        [OperationContract(Action = "GetCheckFileIntegrity")]
        bool GetCheckFileIntegrity(out bool notCheckIntegrity, out string userName);

        /// <summary>
        /// validates the input xml with the predefined schema 
        /// </summary>
        /// <param name="xml">input xml</param>
        /// <returns>true if validation process indicates the correctness otherwise false</returns>
        [OperationContract(Action= "ValidateXml")]
        bool ValidateXml(string xml, ref List<ValidationError> errors);

        /// <summary>
        /// Takes the new format with no result, so a caller learns nothing about acceptance from
        /// this call; GetPdfFileNameFormat reads the value back.
        /// </summary>
        [OperationContract(Action = "UpdatePdfFileNameFormat")]
        void UpdatePdfFileNameFormat(string format);

        /// <summary>
        /// Returns the format string that UpdatePdfFileNameFormat sets.
        /// </summary>
        [OperationContract(Action = "GetPdfFileNameFormat")]
        string GetPdfFileNameFormat();

        /// <summary>
        /// Enabling and the location are sent together in one call, so changing the path also
        /// resends the enable flag.
        /// </summary>
        [OperationContract(Action = "SetQuarantineLocation")]
        bool SetQuarantineLocation(bool enable, string location);

        /// <summary>
        /// The path arrives in the out parameter, while the boolean is the operation's own result.
        /// </summary>
        [OperationContract(Action = "GetQuarantineLocation")]
        bool GetQuarantineLocation(out string location);

        /// <summary>
        /// Returns the mode as a string, while SetBrowserControlMode takes an int, so a caller must
        /// convert between the two forms.
        /// </summary>
        [OperationContract(Action = "GetBrowserControlMode")]
        string GetBrowserControlMode();

        /// <summary>
        /// The int mode is the counterpart of the string that GetBrowserControlMode returns.
        /// </summary>
        [OperationContract(Action = "SetBrowserControlMode")]
        bool SetBrowserControlMode(int mode);

        /// <summary>
        /// Returns the default path as a string; SetServerFileSelectorDefaultLocation changes it
        /// and reports a boolean result.
        /// </summary>
        [OperationContract(Action = "GetServerFileSelectorDefaultLocation")]
        string GetServerFileSelectorDefaultLocation();

        [OperationContract(Action = "SetServerFileSelectorDefaultLocation")]
        bool SetServerFileSelectorDefaultLocation(string defaultPath);

        /// <summary>
        /// Returns drives as a string-to-string dictionary; GetUNCPathFromPath converts a single
        /// path.
        /// </summary>
        [OperationContract(Action = "GetNetworkDrives")]
        Dictionary<string, string> GetNetworkDrives();

        /// <summary>
        /// Takes one path and returns its UNC form as a string.
        /// </summary>
        [OperationContract(Action = "GetUNCPathFromPath")]
        string GetUNCPathFromPath(string path);

        /// <summary>
        /// Media information comes back as a single string for the given file path.
        /// </summary>
        [OperationContract(Action = "GetMediaFileInfo")]
        string GetMediaFileInfo(string filePath);

        /// <summary>
        /// Setter and getter form a pair over one boolean option.
        /// </summary>
        [OperationContract(Action = "SetMD5HashOption")]
        bool SetMD5HashOption(bool enableHashCreation);

        /// <summary>
        /// Returns the boolean that SetMD5HashOption sets.
        /// </summary>
        [OperationContract(Action = "GetMD5HashEnabledStatus")]
        bool GetMD5HashEnabledStatus();

        /// <summary>
        /// The duration is a plain int, and the boolean result is the only sign of acceptance.
        /// </summary>
        [OperationContract(Action = "SetSequenceFileReadWaitDuration")]
        bool SetSequenceFileReadWaitDuration(int duration);

        [OperationContract(Action = "GetSequenceFileReadWaitDuration")]
        int GetSequenceFileReadWaitDuration();

        /// <summary>
        /// Skip-frame count uses the same int-in, bool-out setter shape as the wait duration above.
        /// </summary>
        [OperationContract(Action = "SetSequenceFileSkipFrames")]
        bool SetSequenceFileSkipFrames(int skipFrames);

        [OperationContract(Action = "GetSequenceFileSkipFrames")]
        int GetSequenceFileSkipFrames();

        /// <summary>
        /// Unlike the other sequence-file settings, the frame rate travels as a string in both
        /// directions.
        /// </summary>
        [OperationContract(Action = "SetSequenceFileFrameRate")]
        bool SetSequenceFileFrameRate(string rate);

        [OperationContract(Action = "GetSequenceFileFrameRate")]
        string GetSequenceFileFrameRate();

        /// <summary>
        /// Returns the custom report settings as a string dictionary, although they are saved
        /// through six separate arguments.
        /// </summary>
        [OperationContract(Action = "GetCustomReportInformation")]
        Dictionary<string, string> GetCustomReportInformation();

        /// <summary>
        /// The Action keeps the method's own spelling, and a client must send exactly that string
        /// or the message will not be dispatched.
        /// </summary>
        [OperationContract(Action = "SaveCustomReportInfomration")]
        bool SaveCustomReportInfomration(bool customLogoEnabled, string customReportLogoPath, string websiteText, string websiteLink, string mailText, string mailLink);

        /// <summary>
        /// Returns the output settings as a string dictionary. SaveXMLOutputCompatibilityInfo below
        /// instead takes each enable flag, folder path and file-name format as its own positional
        /// argument, so a caller must keep that argument order.
        /// </summary>
        [OperationContract(Action = "GetXMLOutputCompatibilityInfo")]
        Dictionary<string, string> GetXMLOutputCompatibilityInfo();

        // ReSharper disable TooManyArguments
        [OperationContract(Action = "SaveXMLOutputCompatibilityInfo")]
        bool SaveXMLOutputCompatibilityInfo(bool auroraReportEnabled, string auroraReportFolderPath, bool ixtavikReportEnabled, string ixtavikReportType, string ixtavikReportFolderPath, bool fimsebuReportEnabled, bool audioLoudnessCorrectionCSVLogEnabled, string dolbyLoudnessFolderPath, bool pseCertificatePdfEnabled, string pseCertificateFolderPath, string pseCertificateFileNameFormat, bool auroraPdfReportEnabled, string auroraPdfReportFolderPath, string auroraPdfFileNameFormat);

        /// <summary>
        /// Takes source and destination names and reports the outcome only as a boolean.
        /// </summary>
        [OperationContract(Action = "CopyIxtavikReportXslFile")]
        bool CopyIxtavikReportXslFile(string sourceFilename, string destFilename);

        /// <summary>
        /// Report folder paths are checked separately from Aurora PDF folder paths through the next
        /// operation.
        /// </summary>
        [OperationContract(Action = "IsReportFolderPathValid")]
        bool IsReportFolderPathValid(string folderPath);

        [OperationContract(Action = "IsAuroraPdfReportFolderPathValid")]
        bool IsAuroraPdfReportFolderPathValid(string folderPath);

        /// <summary>
        /// Builds a file name from the job id, file name, product name and a format, with
        /// isPseReport selecting between report kinds; the job id is passed as a string here.
        /// </summary>
        [OperationContract(Action = "GetWellFormedPDFFileName")]
        string GetWellFormedPDFFileName(string jobId, string fileName, string productName, string PDFNameFormat, bool isPseReport);

        /// <summary>
        /// The five location options are sent as strings; GetQCEventLocationInfo returns them as a
        /// dictionary in its out parameter.
        /// </summary>
        [OperationContract(Action = "SetQCEventLocationInfo")]
        bool SetQCEventLocationInfo(string frameCount, string GOP, string msRuntime, string frameTimecodeRelToStartTimeCode, string frameTimecodeRelFromStartTimeCode);

        /// <summary>
        /// The dictionary comes back only in the reply, next to the boolean result.
        /// </summary>
        [OperationContract(Action = "GetQCEventLocationInfo")]
        bool GetQCEventLocationInfo(out Dictionary<string, string> qcEventsLocationInfo);

        /// <summary>
        /// Another string getter paired with an int setter, so callers convert between the two
        /// forms.
        /// </summary>
        [OperationContract(Action = "GetEBUTestCodeDisplayMode")]
        string GetEBUTestCodeDisplayMode();

        [OperationContract(Action = "SetEBUTestCodeDisplayMode")]
        bool SetEBUTestCodeDisplayMode(int mode);

        /// <summary>
        /// Returns the default results stylesheet as a string.
        /// </summary>
        [OperationContract(Action = "GetDefaultResultsXSL")]
        string GetDefaultResultsXSL();

        /// <summary>
        /// Unlike the display modes above, this mode is an int in both directions.
        /// </summary>
        [OperationContract(Action = "GetCompareJobsShowMode")]
        int GetCompareJobsShowMode();

        [OperationContract(Action = "SetCompareJobsShowMode")]
        void SetCompareJobsShowMode(int mode);

        /// <summary>
        /// Accuracy travels as a string in both getter and setter.
        /// </summary>
        [OperationContract(Action = "GetCompareJobsAccuracy")]
        string GetCompareJobsAccuracy();

        [OperationContract(Action = "SetCompareJobsAccuracy")]
        void SetCompareJobsAccuracy(string accuracy);

        /// <summary>
        /// Returns the boolean for whether result comparison is enabled.
        /// </summary>
        [OperationContract(Action = "GetResultComparisonEnabled")]
        bool GetResultComparisonEnabled();

        /// <summary>
        /// Links a reference job to a downstream job by their int ids and returns the outcome as a
        /// string.
        /// </summary>
        [OperationContract(Action = "AddCompareJob")]
        string AddCompareJob(int referenceId, int dowstreamId);

        /// <summary>
        /// Returns the comparison entries in which the given job id takes part, from the reference
        /// side; GetDownstreamJobs covers the downstream side.
        /// </summary>
        [OperationContract(Action = "GetReferenceJobs")]
        List<ResultComparisonJob> GetReferenceJobs(int jobId);

        /// <summary>
        /// Returns one boolean, which a client can check before reloading comparison lists.
        /// </summary>
        [OperationContract(Action = "ResultComparisonRecentlyUpdated")]
        bool ResultComparisonRecentlyUpdated();

        /// <summary>
        /// Mirror of GetReferenceJobs, returning downstream comparison entries for the given job
        /// id.
        /// </summary>
        [OperationContract(Action = "GetDownstreamJobs")]
        List<ResultComparisonJob> GetDownstreamJobs(int jobId);
        
        #region APIs related to Result Analytics search

        /// <summary>
        /// Two entry points exist: this one builds the index, and CleanAndCreateInitialReportsIndex
        /// also cleans first.
        /// </summary>
        [OperationContract(Action = "CreateInitialReportsIndex")]
        bool CreateInitialReportsIndex();

        [OperationContract(Action = "CleanAndCreateInitialReportsIndex")]
        bool CleanAndCreateInitialReportsIndex();

        /// <summary>
        /// Returns indexing progress as a ResultAnalyticsContract; a caller can poll it while
        /// indexing runs and stop the run with CancelResultAnalyticsIndexing.
        /// </summary>
        [OperationContract(Action = "GetProgressStatus")]
        ResultAnalyticsContract GetProgressStatus();

        [OperationContract(Action = "CancelResultAnalyticsIndexing")]
        bool CancelResultAnalyticsIndexing();

        [OperationContract(Action = "GetResultAnalyticsIndexLocation")]
        string GetResultAnalyticsIndexLocation();

        /// <summary>
        /// Unlike most setters here, this returns a string rather than a boolean, so the caller
        /// reads the outcome as text.
        /// </summary>
        [OperationContract(Action = "SetResultAnalyticsIndexLocation")]
        string SetResultAnalyticsIndexLocation(string val);

        [OperationContract(Action = "GetResultAnalyticsIndexOperationStatus")]
        string GetResultAnalyticsIndexOperationStatus();

        /// <summary>
        /// Status is read and written as a string; the setter returns a string result too.
        /// </summary>
        [OperationContract(Action = "SetResultAnalyticsIndexOperationStatus")]
        string SetResultAnalyticsIndexOperationStatus(string val);
        
        /// <summary>
        /// Returns every match for the query as ResultAnalyticsSearchDataContract entries.
        /// </summary>
        [OperationContract(Action = "GetResultAnalyticsSearchResults")]
        List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResults(string query);

        /// <summary>
        /// Besides the list, two counts come back through out parameters, listed and total, so a
        /// caller can tell how many matches the list leaves out. Out parameters may precede the
        /// query in the signature because WCF places them only in the reply.
        /// </summary>
        [OperationContract(Action = "GetResultAnalyticsSearchResultsForDisplay")]
        List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResultsForDisplay(out int listedCount, out int totalCount, string query);
        
        /// <summary>
        /// The export is returned as raw bytes, and errorMessage reports problems through its out
        /// parameter.
        /// </summary>
        [OperationContract(Action = "ExportResultAnalyticsSearchResults")]
        byte[] ExportResultAnalyticsSearchResults(out string errorMessage, string query);
        
        /// <summary>
        /// Takes the job id as a string, whereas the result-comparison operations above use int job
        /// ids.
        /// </summary>
        [OperationContract(Action = "DeleteReportIndexUsingJobId")]
        bool DeleteReportIndexUsingJobId(string jobId);
        #endregion APIs related to Result Analytics search
               
        #region Advanced Audio Report Customizations

        /// <summary>
        /// Getter and setter over one flag; the setter returns nothing.
        /// </summary>
        [OperationContract(Action = "GetAdvancedAudioReportEnabled")]
        bool GetAdvancedAudioReportEnabled();

        [OperationContract(Action = "SetAdvancedAudioReportEnabled")]
        void SetAdvancedAudioReportEnabled(bool genAdvancedRep);

        /// <summary>
        /// The audio service map travels as a single string in both directions.
        /// </summary>
        [OperationContract(Action = "SetGlobalAudioServiceMap")]
        void SetGlobalAudioServiceMap(string asm);

        [OperationContract(Action = "GetGlobalAudioServiceMap")]
        string GetGlobalAudioServiceMap();

        /// <summary>
        /// Boolean that accompanies the global audio service map.
        /// </summary>
        [OperationContract(Action = "SetGlobalAudioServiceMapForceStereoPair")]
        void SetGlobalAudioServiceMapForceStereoPair(bool force);

        [OperationContract(Action = "GetGlobalAudioServiceMapForceStereoPair")]
        bool GetGlobalAudioServiceMapForceStereoPair();
        #endregion Advanced Audio Report Customizations

        #region AC3 CRC CHECK Customizations

        /// <summary>
        /// The flag is negative, so true disables the AC3 CRC check.
        /// </summary>
        [OperationContract(Action = "SetGlobalAc3CrcCheckDisabled")]
        void SetGlobalAc3CrcCheckDisabled(bool disabled);

        [OperationContract(Action = "GetGlobalAc3CrcCheckDisabled")]
        bool GetGlobalAc3CrcCheckDisabled();

        #endregion AC3 CRC Check Customizations

        #region Analytics Check Video Fingerprints Enabled

        /// <summary>
        /// Boolean setting with a matching getter; the setter returns nothing.
        /// </summary>
        [OperationContract(Action = "SetAnalyticsCompareFingerprintsEnabled")]
        void SetAnalyticsCompareFingerprintsEnabled(bool enabled);

        [OperationContract(Action = "GetAnalyticsCompareFingerprintsEnabled")]
        bool GetAnalyticsCompareFingerprintsEnabled();

        #endregion //for Analytics Check Video Fingerprints Enabled

        #region Core Count Per VU

        /// <summary>
        /// Core count is read and written as a string, while MaxCoreCountPerVU and the AWS
        /// Marketplace variant return int.
        /// </summary>
        [OperationContract(Action = "GetCoreCountPerVU")]
        string GetCoreCountPerVU();

        [OperationContract(Action = "GetCoreCountPerVUForAWSMarketplace")]
        int GetCoreCountPerVUForAWSMarketplace();

        /// <summary>
        /// Takes the value as a string and reports acceptance as a boolean.
        /// </summary>
        [OperationContract(Action = "SetCoreCountPerVU")]
        bool SetCoreCountPerVU(string val);

        /// <summary>
        /// Returns the upper bound as an int; a caller can check a value against it before calling
        /// SetCoreCountPerVU.
        /// </summary>
        [OperationContract(Action = "MaxCoreCountPerVU")]
        int MaxCoreCountPerVU();

        #endregion //For Core Count Per VU

        #region Encrypted Content Configuration Option

        /// <summary>
        /// The boolean chooses the media container location; locationPath carries the path.
        /// </summary>
        [OperationContract(Action = "SetDecryptionKeyLocation")]
        void SetDecryptionKeyLocation(bool mediaContainerLocatio, string locationPath);

        /// <summary>
        /// The path is the return value, and the container-location boolean comes back through the
        /// out parameter.
        /// </summary>
        [OperationContract(Action = "GetDecryptionKeyLocation")]
        string GetDecryptionKeyLocation(out bool mediaContainerLocatio);

        #endregion //Encrypted Content Configuration Option
        
        
        #region Timecode Order [Derive or Reverse]

        /// <summary>
        /// Timecode order travels as a string in both directions.
        /// </summary>
        [OperationContract(Action = "SetTimecodeOrder")]
        void SetTimecodeOrder(string timecodeOrder);

        [OperationContract(Action = "GetTimecodeOrder")]
        string GetTimecodeOrder();

        #endregion // Timecode Order [Derive or Reverse]

        #region Select Calculate Timecode Based On FrameNum [Yes or No]

        /// <summary>
        /// Boolean setting with a matching getter.
        /// </summary>
        [OperationContract(Action = "SetCalcTimecodeBasedOnFrameNum")]
        void SetCalcTimecodeBasedOnFrameNum(bool enabled);

        [OperationContract(Action = "GetCalcTimecodeBasedOnFrameNum")]
        bool GetCalcTimecodeBasedOnFrameNum();

        #endregion // Select Calculate Timecode Based On FrameNum [Yes or No]
              

        #region Multi Tenant Functionality

        /// <summary>
        /// Multi-tenant use is toggled here and read back with GetMultiTenantUsing.
        /// </summary>
        [OperationContract(Action = "SetMultiTenantUsing")]
        void SetMultiTenantUsing(bool multiTenantUsing);

        [OperationContract(Action = "GetMultiTenantUsing")]
        bool GetMultiTenantUsing();

        /// <summary>
        /// Takes a user id and returns a boolean answer for that user adding a job.
        /// </summary>
        [OperationContract(Action = "CheckMutiTenantUserJobAdd")]
        bool CheckMutiTenantUserJobAdd(int userId);

        #endregion //Multi Tenant Functionality
        #region Auto Fix Correction Enabled + Auto FIx Correction in use

        /// <summary>
        /// Returns the count as an unsigned int; GetAutoFixCorrectionInUse reports the in-use
        /// figure the same way.
        /// </summary>
        [OperationContract(Action = "GetAutoFixCorrectionCount")]
        uint GetAutoFixCorrectionCount();

        [OperationContract(Action = "GetAutoFixCorrectionInUse")]
        uint GetAutoFixCorrectionInUse();

        #endregion
        #region MC to Slave CIFS

        /// <summary>
        /// Try to open CIFS connection for incoming path
        /// </summary>
        [OperationContract(Action = "OpenSlaveCifsConnection")]
        bool OpenSlaveCifsConnection(string path, string username, string password);

        /// <summary>
        /// Takes the whole path list in one call and returns nothing.
        /// </summary>
        [OperationContract(Action = "SetCifsPath")]
        void SetCifsPath(List<string> pathList);

        #endregion MC to Slave CIFS

        #region Growing File Functionality

        /// <summary>
        /// Setter returns a boolean result, and the interval below is an int.
        /// </summary>
        [OperationContract(Action = "SetGrowingFileEnabled")]
        bool SetGrowingFileEnabled(bool isGrowingFileEnabled);

        [OperationContract(Action = "GetGrowingFileEnabled")]
        bool GetGrowingFileEnabled();

        /// <summary>
        /// The interval is a plain int; its unit is not shown by the contract.
        /// </summary>
        [OperationContract(Action = "SetGrowingFileStabilizationInterval")]
        bool SetGrowingFileStabilizationInterval(int growingFileStabilizationInterval);

        [OperationContract(Action = "GetGrowingFileStabilizationInterval")]
        int GetGrowingFileStabilizationInterval();
        #endregion Growing File Functionality

        #region PVQ License [In Use] + [Total Number Of License]
        
        /// <summary>
        /// Get The Total Number Of PVQ License
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "GetPVQLicenseCount")]
        uint GetPVQLicenseCount();

        /// <summary>
        /// Get The PVQ License In Use
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "GetPVQLicenseInUse")]
        uint GetPVQLicenseInUse();
        #endregion

        #region TEKMOS License [Total Number Of License]
        /// <summary>
        /// Counts are unsigned, like the PVQ counts above.
        /// </summary>
        [OperationContract(Action = "GetTekMosLicenseCount")]
        uint GetTekMosLicenseCount();

        [OperationContract(Action = "GetTekMosLicenseInUse")]
        uint GetTekMosLicenseInUse();
        #endregion //TEKMOS License [Total Number Of License] 

        #region Create Point of Contact
        /// <summary>
        /// Returns an int result and hands back the track-details path through the out parameter.
        /// </summary>
        [OperationContract(Action = "CheckAndCreateImfDatabaseXml")]
        int CheckAndCreateImfDatabaseXml(string fileNamePath, out string trackDetailsFilePath);
        #endregion

        # region Get License Floating or Standlone

        /// <summary>
        /// Returns the boolean for floating licence use; the server IP and port are read separately
        /// below.
        /// </summary>
        [OperationContract(Action = "IsFloatingLicenseInUse")]
        bool IsFloatingLicenseInUse();

        [OperationContract(Action = "GetFloatingLicenseServerIP")]
        string GetFloatingLicenseServerIP();

        /// <summary>
        /// The port is returned as a string, not a number.
        /// </summary>
        [OperationContract(Action = "GetFloatingLicenseServerPort")]
        string GetFloatingLicenseServerPort();

        #endregion

        #region System Configuration

        /// <summary>
        /// Looks up one property by its string name and returns its value as a string.
        /// </summary>
        [OperationContract(Action = "GetSystemConfigurationProperty")]
        string GetSystemConfigurationProperty(string propertyName);
        #endregion


        #region Scheduler Job Deletion

        /// <summary>
        /// The day count and deletion time are passed as strings, so any parsing happens in the
        /// service; the enable, report and backup flags and the file-selector path go in the same
        /// call.
        /// </summary>
        [OperationContract(Action = "SaveScheduledJobDeletionInfo")]
        bool SaveScheduledJobDeletionInfo(bool isEnableJobDeletion, string noOfDaysStr, string deletionTimeStr, bool isDeleteJobReport, bool isBackupDeletedJobs, string fileSelectorPath);

        /// <summary>
        /// Returns the saved settings as a string dictionary rather than as separate values.
        /// </summary>
        [OperationContract(Action = "GetScheduledJobDeletionInfo")]
        Dictionary<string, string> GetScheduledJobDeletionInfo();

        [OperationContract(Action = "GetScheduledJobDeletionStatus")]
        string GetScheduledJobDeletionStatus();

        #endregion Scheduler Job Deletion
        #region IsProductTypeAuroraNormal
        /// <summary>
        /// Takes a Features value and returns that feature's information as a string.
        /// </summary>
        [OperationContract(Action = "GetFeature")]
        string GetFeature(Features featureInfo);

        /// <summary>
        /// Returns whether ProductType is Aurora Normal or not
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "IsProductTypeAuroraNormal")]
        bool IsProductTypeAuroraNormal();

        /// <summary>
        /// Returns whether ProductType is AuroraFileQCPro or not
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "IsProductTypeAuroraFileQCPro")]
        bool IsProductTypeAuroraFileQCPro();

        /// <summary>
        /// Returns whether ProductType is AuroraFileQCProPlus or not
        /// </summary>
        /// <returns></returns>
        [OperationContract(Action = "IsProductTypeAuroraFileQCProPlus")]
        bool IsProductTypeAuroraFileQCProPlus();

        /// <summary>
        /// Returns the report folder path as a string.
        /// </summary>
        [OperationContract(Action = "GetAuroraReportFolderPath")]
        string GetAuroraReportFolderPath();
        #endregion

        #region License Activation Through UI

        /// <summary>
        /// The verification unit is passed by ref, so the caller receives the service's updated
        /// copy in the reply, and outMessage carries the text result.
        /// </summary>
        [OperationContract(Action = "ActivateLicenceFromKeyThroughUI")]
        bool ActivateLicenceFromKeyThroughUI(ref LicenseVerificationUnit vu, out string outMessage);

        /// <summary>
        /// Same ref and out pattern as the activation call above.
        /// </summary>
        [OperationContract(Action = "DeactivateLicenseFromKeyThroughUI")]
        bool DeactivateLicenseFromKeyThroughUI(ref LicenseVerificationUnit vu, out string outMessage);

        #endregion


        #region Auroa Slave Upgrade

        #region GetLicenseInfo for Service Manager UI

        /// <summary>
        /// Takes a host IP and port. Details of a failure come back through the ref errorMessage,
        /// and the licence key and online-activation flag come back through out parameters beside
        /// the boolean result.
        /// </summary>
        [OperationContract(Action = "GetLicenseInfo")]
        bool GetLicenseInfo(string hostIP, int portNo, ref string errorMessage, out string licenseKey, out bool onlineActivation);

        #endregion

        #endregion Auroa Slave Upgrade

        #region Test Email

        /// <summary>
        /// Takes the recipient address and reports the outcome only as a boolean.
        /// </summary>
        [OperationContract(Action = "SendTestEmail")]
        bool SendTestEmail(string toEmailAddress);
        #endregion
    }
}
