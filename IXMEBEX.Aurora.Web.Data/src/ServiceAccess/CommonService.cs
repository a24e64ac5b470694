/*
 * Forwards each call of the web site to the master's common service through one shared client.
 * Every public method reads the Channel property, which builds a client on first use or when the
 * current one has faulted, then calls the contract operation of the same name and returns its
 * result, passing ref and out parameters through. A few wrappers take their parameters in another
 * order than the operation they call. No method catches exceptions, so communication errors and
 * service faults reach the caller, and only the call after a fault gets a fresh client.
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
using IXMEBEX.Aurora.Web.Data.CommonProxy;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess
{
    /// <summary>
    /// The web site's access to the master's common service (settings, units, licences, analytics).
    /// </summary>
    public class CommonService
    {
        /// <summary>
        /// Built once when the type is first used. The class declares no constructor, so the
        /// default public one would also let other code create separate instances, each with its
        /// own client field.
        /// </summary>
        private static readonly CommonService instance = new CommonService();
        /// <summary>
        /// Null until the first Channel read. It is read and replaced without any lock, and all
        /// callers of the shared instance go through it, so one client and its channel serve every
        /// request of the site.
        /// </summary>
        private CommonServiceContractClient client;

        /// <summary>
        /// The instance the site's code goes through, so that all calls share the one client held
        /// in the client field.
        /// </summary>
        public static CommonService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The client's channel; a client faulted by a lost connection is replaced by a new one.
        /// </summary>
        private ICommonServiceContract Channel
        {
            // Every wrapper reads this property once per call, so the state check runs before each
            // call to the service rather than once at start-up.
            get
            {
                // Only the Faulted state causes a new client; a client in any other state is
                // reused. For example, if the service is restarted and a call throws, the channel
                // becomes Faulted, that call's exception still reaches its caller, and the next
                // call builds a new client.
                if (client == null || client.State == CommunicationState.Faulted)
                {
                    // The constructor takes binding and address from the endpoint named
                    // "CommonService" in the site's config; the faulted client is simply
                    // overwritten here, not closed or aborted.
                    client = new CommonServiceContractClient();
                }
                // ClientBase opens the channel on its first use, so building a client here does
                // not reach the service until a wrapper makes its call.
                return client.Channel;
            }
        }

        /// <summary>
        /// The wrapper takes the message first and the unit second, but the operation takes them
        /// the other way round; vu is sent to the service and replaced by the unit it sends back,
        /// and outMessage carries the service's text.
        /// </summary>
        public bool GetVerificationUnitLicenceInfo(out string outMessage, ref LicenseVerificationUnit vu)
        {
            return Channel.GetVerificationUnitLicenceInfo(ref vu, out outMessage);
        }

        /// <summary>
        /// The file content is sent as a string; vu comes back updated by the service, and the
        /// returned bool with outMessage tells the caller how the activation went.
        /// </summary>
        public bool ActivateLicenceFromFile(ref LicenseVerificationUnit vu, string file_cont, out string outMessage)
        {
            return Channel.ActivateLicenceFromFile(ref vu, file_cont, out outMessage);
        }

        /// <summary>
        /// Same shape as the file activation: vu goes to the service by ref and comes back, with
        /// the result in the bool and the text in outMessage.
        /// </summary>
        public bool ActivateLicenceFromKeyThroughUI(ref LicenseVerificationUnit vu, out string outMessage)
        {
            return Channel.ActivateLicenceFromKeyThroughUI(ref vu, out outMessage);
        }

        /// <summary>
        /// Both job ids go to the service unchanged; the string it returns is passed straight back,
        /// and the parameter keeps the spelling dowstreamId.
        /// </summary>
        public string AddCompareJob(int referenceId, int dowstreamId)
        {
            return Channel.AddCompareJob(referenceId, dowstreamId);
        }

        /// <summary>
        /// ErrMsg is sent with the caller's value and overwritten by the one the service returns;
        /// the int result is whatever the service gives for the new slave.
        /// </summary>
        public int AddSlave(SlaveContract contract, ref string ErrMsg)
        {
            return Channel.AddSlave(contract, ref ErrMsg);
        }

        /// <summary>
        /// Returns the service's bool for the cancel request unchanged; no state on this side
        /// records that indexing was cancelled.
        /// </summary>
        public bool CancelResultAnalyticsIndexing()
        {
            return Channel.CancelResultAnalyticsIndexing();
        }

        /// <summary>
        /// The out path is only set by what the service returns; the int result is passed back as
        /// is.
        /// </summary>
        public int CheckAndCreateImfDatabaseXml(string fileNamePath, out string trackDetailsFilePath)
        {
            return Channel.CheckAndCreateImfDatabaseXml(fileNamePath, out trackDetailsFilePath);
        }

        public bool CheckMutiTenantUserJobAdd(int userId)
        {
            return Channel.CheckMutiTenantUserJobAdd(userId);
        }

        public bool CleanAndCreateInitialReportsIndex()
        {
            return Channel.CleanAndCreateInitialReportsIndex();
        }

        public bool CreateInitialReportsIndex()
        {
            return Channel.CreateInitialReportsIndex();
        }

        /// <summary>
        /// Mirrors the activation wrappers: the unit travels both ways by ref and outMessage holds
        /// the service's text.
        /// </summary>
        public bool DeactivateLicenseFromKeyThroughUI(ref LicenseVerificationUnit vu, out string outMessage)
        {
            return Channel.DeactivateLicenseFromKeyThroughUI(ref vu, out outMessage);
        }

        /// <summary>
        /// The service fills errorMessage through the out parameter alongside the byte array; the
        /// query string is forwarded unchanged.
        /// </summary>
        public byte[] ExportResultAnalyticsSearchResults(out string errorMessage, string query)
        {
            return Channel.ExportResultAnalyticsSearchResults(out errorMessage, query);
        }

        /// <summary>
        /// Returns nothing; the value arrives only through the ref string, whose prior value is
        /// also sent to the service.
        /// </summary>
        public void GetAS10MXFMode(ref string AS10MXFModeValue)
        {
            Channel.GetAS10MXFMode(ref AS10MXFModeValue);
        }

        public bool GetAdvancedAudioReportEnabled()
        {
            return Channel.GetAdvancedAudioReportEnabled();
        }

        public bool GetAnalyticsCompareFingerprintsEnabled()
        {
            return Channel.GetAnalyticsCompareFingerprintsEnabled();
        }

        /// <summary>
        /// Like the other ref getters, the caller must pass an assigned string, and reads the
        /// service's value from that variable after the call.
        /// </summary>
        public void GetAuroraPro(ref string auroraProValue)
        {
            Channel.GetAuroraPro(ref auroraProValue);
        }

        public string GetAuroraReportFolderPath()
        {
            return Channel.GetAuroraReportFolderPath();
        }

        public uint GetAutoFixCorrectionCount()
        {
            return Channel.GetAutoFixCorrectionCount();
        }

        public uint GetAutoFixCorrectionInUse()
        {
            return Channel.GetAutoFixCorrectionInUse();
        }

        public string GetBrowserControlMode()
        {
            return Channel.GetBrowserControlMode();
        }

        public int GetCUDADeviceCnt()
        {
            return Channel.GetCUDADeviceCnt();
        }

        public bool GetCalcTimecodeBasedOnFrameNum()
        {
            return Channel.GetCalcTimecodeBasedOnFrameNum();
        }

        /// <summary>
        /// Two outs and a bool result: all three come from the one call, so they describe the same
        /// moment on the service.
        /// </summary>
        public bool GetCheckFileIntegrity(out bool notCheckIntegrity, out string userName)
        {
            return Channel.GetCheckFileIntegrity(out notCheckIntegrity, out userName);
        }

        public string GetCompareJobsAccuracy()
        {
            return Channel.GetCompareJobsAccuracy();
        }

        public int GetCompareJobsShowMode()
        {
            return Channel.GetCompareJobsShowMode();
        }

        public string GetCoreCountPerVU()
        {
            return Channel.GetCoreCountPerVU();
        }

        public int GetCoreCountPerVUForAWSMarketplace()
        {
            return Channel.GetCoreCountPerVUForAWSMarketplace();
        }

        /// <summary>
        /// The dictionary is built by the service and returned as received; its keys are whatever
        /// the service uses.
        /// </summary>
        public Dictionary<string, string> GetCustomReportInformation()
        {
            return Channel.GetCustomReportInformation();
        }

        /// <summary>
        /// The parameter keeps the spelling mediaContainerLocatio; it is an out value set by the
        /// service next to the returned location string.
        /// </summary>
        public string GetDecryptionKeyLocation(out bool mediaContainerLocatio)
        {
            return Channel.GetDecryptionKeyLocation(out mediaContainerLocatio);
        }

        public string GetDefaultContainerPath()
        {
            return Channel.GetDefaultContainerPath();
        }

        public string GetDefaultReportPath()
        {
            return Channel.GetDefaultReportPath();
        }

        public string GetDefaultResultsXSL()
        {
            return Channel.GetDefaultResultsXSL();
        }

        public void GetDolbyEStd(ref string dolbyEStdValue)
        {
            Channel.GetDolbyEStd(ref dolbyEStdValue);
        }

        public string GetDolbyEnabledStatus()
        {
            return Channel.GetDolbyEnabledStatus();
        }

        /// <summary>
        /// Returns the service's list for the given job id; GetReferenceJobs further down makes the
        /// same kind of call for the other direction.
        /// </summary>
        public List<ResultComparisonJob> GetDownstreamJobs(int jobId)
        {
            return Channel.GetDownstreamJobs(jobId);
        }

        public string GetEBUTestCodeDisplayMode()
        {
            return Channel.GetEBUTestCodeDisplayMode();
        }

        /// <summary>
        /// The Features value is sent to the service, and its string answer is returned unchanged.
        /// </summary>
        public string GetFeature(Features featureInfo)
        {
            return Channel.GetFeature(featureInfo);
        }

        public string GetFloatingLicenseServerIP()
        {
            return Channel.GetFloatingLicenseServerIP();
        }

        public string GetFloatingLicenseServerPort()
        {
            return Channel.GetFloatingLicenseServerPort();
        }

        public bool GetGlobalAc3CrcCheckDisabled()
        {
            return Channel.GetGlobalAc3CrcCheckDisabled();
        }

        public string GetGlobalAudioServiceMap()
        {
            return Channel.GetGlobalAudioServiceMap();
        }

        public bool GetGlobalAudioServiceMapForceStereoPair()
        {
            return Channel.GetGlobalAudioServiceMapForceStereoPair();
        }

        public bool GetGrowingFileEnabled()
        {
            return Channel.GetGrowingFileEnabled();
        }

        public int GetGrowingFileStabilizationInterval()
        {
            return Channel.GetGrowingFileStabilizationInterval();
        }

        /// <summary>
        /// Both counts travel by ref: the caller's values are sent and replaced by the service's,
        /// so the caller reads used and available units from its own variables.
        /// </summary>
        public void GetHardingFPA4KUnits(ref int usedUnits, ref int availableUnits)
        {
            Channel.GetHardingFPA4KUnits(ref usedUnits, ref availableUnits);
        }

        public void GetHardingFPAUnits(ref int usedUnits, ref int availableUnits)
        {
            Channel.GetHardingFPAUnits(ref usedUnits, ref availableUnits);
        }

        /// <summary>
        /// The request text is the return value, while vu and outMessage come back through ref and
        /// out as in the other licence calls.
        /// </summary>
        public string GetLicenceOfflineActivationRequest(ref LicenseVerificationUnit vu, out string outMessage)
        {
            return Channel.GetLicenceOfflineActivationRequest(ref vu, out outMessage);
        }

        public LicenseVerificationUnit[] GetLicenceVerificationUnits()
        {
            return Channel.GetLicenceVerificationUnits();
        }

        /// <summary>
        /// errorMessage goes both ways by ref, while licenseKey and onlineActivation are set only
        /// by the service's reply.
        /// </summary>
        public bool GetLicenseInfo(string hostIP, int portNo, ref string errorMessage, out string licenseKey, out bool onlineActivation)
        {
            return Channel.GetLicenseInfo(hostIP, portNo, ref errorMessage, out licenseKey, out onlineActivation);
        }

        public bool GetMD5HashEnabledStatus()
        {
            return Channel.GetMD5HashEnabledStatus();
        }

        public void GetMXFMode(ref string MXFModeValue)
        {
            Channel.GetMXFMode(ref MXFModeValue);
        }

        public string GetMasterAssemblyVersion()
        {
            return Channel.GetMasterAssemblyVersion();
        }

        public string GetMediaFileInfo(string filePath)
        {
            return Channel.GetMediaFileInfo(filePath);
        }

        public string GetMultiCoreStatus()
        {
            return Channel.GetMultiCoreStatus();
        }

        public bool GetMultiTenantUsing()
        {
            return Channel.GetMultiTenantUsing();
        }

        public Dictionary<string, string> GetNetworkDrives()
        {
            return Channel.GetNetworkDrives();
        }

        public uint GetPVQLicenseCount()
        {
            return Channel.GetPVQLicenseCount();
        }

        public uint GetPVQLicenseInUse()
        {
            return Channel.GetPVQLicenseInUse();
        }

        public string GetPdfFileNameFormat()
        {
            return Channel.GetPdfFileNameFormat();
        }

        /// <summary>
        /// Same ref pattern as the unit counts, with available processors first and those in use
        /// second, in the same order the operation takes them.
        /// </summary>
        public void GetProcessors(ref int availableProcessors, ref int processorsInUse)
        {
            Channel.GetProcessors(ref availableProcessors, ref processorsInUse);
        }

        public ResultAnalyticsContract GetProgressStatus()
        {
            return Channel.GetProgressStatus();
        }

        /// <summary>
        /// The out dictionary is set from the service's reply together with the bool it returns.
        /// </summary>
        public bool GetQCEventLocationInfo(out Dictionary<string, string> qcEventsLocationInfo)
        {
            return Channel.GetQCEventLocationInfo(out qcEventsLocationInfo);
        }

        public bool GetQuarantineLocation(out string location)
        {
            return Channel.GetQuarantineLocation(out location);
        }

        public List<ResultComparisonJob> GetReferenceJobs(int jobId)
        {
            return Channel.GetReferenceJobs(jobId);
        }

        public string GetResultAnalyticsIndexLocation()
        {
            return Channel.GetResultAnalyticsIndexLocation();
        }

        public string GetResultAnalyticsIndexOperationStatus()
        {
            return Channel.GetResultAnalyticsIndexOperationStatus();
        }

        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResults(string query)
        {
            return Channel.GetResultAnalyticsSearchResults(query);
        }

        /// <summary>
        /// Both counts come back as outs along with the list, so listedCount and totalCount belong
        /// to the same search as the returned items.
        /// </summary>
        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResultsForDisplay(out int listedCount, out int totalCount, string query)
        {
            return Channel.GetResultAnalyticsSearchResultsForDisplay(out listedCount, out totalCount, query);
        }

        public bool GetResultComparisonEnabled()
        {
            return Channel.GetResultComparisonEnabled();
        }

        public Dictionary<string, string> GetScheduledJobDeletionInfo()
        {
            return Channel.GetScheduledJobDeletionInfo();
        }

        public string GetScheduledJobDeletionStatus()
        {
            return Channel.GetScheduledJobDeletionStatus();
        }

        public string GetSequenceFileFrameRate()
        {
            return Channel.GetSequenceFileFrameRate();
        }

        public int GetSequenceFileReadWaitDuration()
        {
            return Channel.GetSequenceFileReadWaitDuration();
        }

        public int GetSequenceFileSkipFrames()
        {
            return Channel.GetSequenceFileSkipFrames();
        }

        public string GetServerFileSelectorDefaultLocation()
        {
            return Channel.GetServerFileSelectorDefaultLocation();
        }

        public Dictionary<string, SlaveAssemblyInfo> GetSlaveAssemblyInfo()
        {
            return Channel.GetSlaveAssemblyInfo();
        }

        public string GetSlaveServiceName()
        {
            return Channel.GetSlaveServiceName();
        }

        /// <summary>
        /// errorMessage travels by ref, and the slaves come back keyed by an int; GetSlavesForGrid
        /// below has the same shape.
        /// </summary>
        public Dictionary<int, SlaveContract> GetSlaves(ref string errorMessage)
        {
            return Channel.GetSlaves(ref errorMessage);
        }

        public Dictionary<int, SlaveContract> GetSlavesForGrid(ref string errorMessage)
        {
            return Channel.GetSlavesForGrid(ref errorMessage);
        }

        /// <summary>
        /// The property name is forwarded as given and the service's string is returned; nothing
        /// here checks the name.
        /// </summary>
        public string GetSystemConfigurationProperty(string propertyName)
        {
            return Channel.GetSystemConfigurationProperty(propertyName);
        }

        public uint GetTekMosLicenseCount()
        {
            return Channel.GetTekMosLicenseCount();
        }

        public uint GetTekMosLicenseInUse()
        {
            return Channel.GetTekMosLicenseInUse();
        }

        public string GetTimecodeOrder()
        {
            return Channel.GetTimecodeOrder();
        }

        /// <summary>
        /// Five values go to the service in this order, three of them strings next to each other,
        /// so a swap among jobId, fileName and productName would still compile.
        /// </summary>
        public string GetWellFormedPDFFileName(string jobId, string fileName, string productName, string PDFNameFormat, bool isPseReport)
        {
            return Channel.GetWellFormedPDFFileName(jobId, fileName, productName, PDFNameFormat, isPseReport);
        }

        public Dictionary<string, string> GetXMLOutputCompatibilityInfo()
        {
            return Channel.GetXMLOutputCompatibilityInfo();
        }

        public bool IsAuroraPdfReportFolderPathValid(string folderPath)
        {
            return Channel.IsAuroraPdfReportFolderPathValid(folderPath);
        }

        public bool IsFloatingLicenseInUse()
        {
            return Channel.IsFloatingLicenseInUse();
        }

        public bool IsProductTypeAuroraFileQCPro()
        {
            return Channel.IsProductTypeAuroraFileQCPro();
        }

        public bool IsProductTypeAuroraFileQCProPlus()
        {
            return Channel.IsProductTypeAuroraFileQCProPlus();
        }

        public int MaxCoreCountPerVU()
        {
            return Channel.MaxCoreCountPerVU();
        }

        /// <summary>
        /// Path, user name and password are forwarded as given; the bool is the service's answer.
        /// </summary>
        public bool OpenSlaveCifsConnection(string path, string username, string password)
        {
            return Channel.OpenSlaveCifsConnection(path, username, password);
        }

        /// <summary>
        /// Removes a slave by id on the service, with ErrMsg sent and replaced by ref as in
        /// AddSlave.
        /// </summary>
        public bool Remove(int slaveId, ref string ErrMsg)
        {
            return Channel.Remove(slaveId, ref ErrMsg);
        }

        public bool ResultComparisonRecentlyUpdated()
        {
            return Channel.ResultComparisonRecentlyUpdated();
        }

        /// <summary>
        /// The operation keeps the spelling SaveCustomReportInfomration; its six arguments are
        /// passed in the same order.
        /// </summary>
        public bool SaveCustomReportInfomration(bool customLogoEnabled, string customReportLogoPath, string websiteText, string websiteLink, string mailText, string mailLink)
        {
            return Channel.SaveCustomReportInfomration(customLogoEnabled, customReportLogoPath, websiteText, websiteLink, mailText, mailLink);
        }

        /// <summary>
        /// The day count and deletion time are sent as strings; this wrapper does no parsing, so
        /// any checking of them happens on the service.
        /// </summary>
        public bool SaveScheduledJobDeletionInfo(bool isEnableJobDeletion, string noOfDaysStr, string deletionTimeStr, bool isDeleteJobReport, bool isBackupDeletedJobs, string fileSelectorPath)
        {
            return Channel.SaveScheduledJobDeletionInfo(isEnableJobDeletion, noOfDaysStr, deletionTimeStr, isDeleteJobReport, isBackupDeletedJobs, fileSelectorPath);
        }

        /// <summary>
        /// Fourteen bools and strings are passed in one fixed order that must match the
        /// operation's; since many share a type, a reordered argument still compiles and reaches
        /// the wrong setting.
        /// </summary>
        public bool SaveXMLOutputCompatibilityInfo(bool auroraReportEnabled, string auroraReportFolderPath, bool ixtavikReportEnabled, string ixtavikReportType, string ixtavikReportFolderPath, bool fimsebuReportEnabled, bool audioLoudnessCorrectionCSVLogEnabled, string dolbyLoudnessFolderPath, bool pseCertificatePdfEnabled, string pseCertificateFolderPath, string pseCertificateFileNameFormat, bool auroraPdfReportEnabled, string auroraPdfReportFolderPath, string auroraPdfFileNameFormat)
        {
            return Channel.SaveXMLOutputCompatibilityInfo(auroraReportEnabled, auroraReportFolderPath, ixtavikReportEnabled, ixtavikReportType, ixtavikReportFolderPath, fimsebuReportEnabled, audioLoudnessCorrectionCSVLogEnabled, dolbyLoudnessFolderPath, pseCertificatePdfEnabled, pseCertificateFolderPath, pseCertificateFileNameFormat, auroraPdfReportEnabled, auroraPdfReportFolderPath, auroraPdfFileNameFormat);
        }

        public bool SendTestEmail(string toEmailAddress)
        {
            return Channel.SendTestEmail(toEmailAddress);
        }

        public void SetAdvancedAudioReportEnabled(bool genAdvancedRep)
        {
            Channel.SetAdvancedAudioReportEnabled(genAdvancedRep);
        }

        public void SetAnalyticsCompareFingerprintsEnabled(bool enabled)
        {
            Channel.SetAnalyticsCompareFingerprintsEnabled(enabled);
        }

        /// <summary>
        /// The mode is an int sent as is; the bool the service returns is passed back.
        /// </summary>
        public bool SetBrowserControlMode(int mode)
        {
            return Channel.SetBrowserControlMode(mode);
        }

        public void SetCalcTimecodeBasedOnFrameNum(bool enabled)
        {
            Channel.SetCalcTimecodeBasedOnFrameNum(enabled);
        }

        public bool SetCheckFileIntegrity(bool notCheckIntegrity, string userName)
        {
            return Channel.SetCheckFileIntegrity(notCheckIntegrity, userName);
        }

        public void SetCompareJobsAccuracy(string accuracy)
        {
            Channel.SetCompareJobsAccuracy(accuracy);
        }

        public void SetCompareJobsShowMode(int mode)
        {
            Channel.SetCompareJobsShowMode(mode);
        }

        /// <summary>
        /// The core count is sent as a string, matching GetCoreCountPerVU, which also returns a
        /// string.
        /// </summary>
        public bool SetCoreCountPerVU(string val)
        {
            return Channel.SetCoreCountPerVU(val);
        }

        public void SetDecryptionKeyLocation(bool mediaContainerLocatio, string locationPath)
        {
            Channel.SetDecryptionKeyLocation(mediaContainerLocatio, locationPath);
        }

        public bool SetEBUTestCodeDisplayMode(int mode)
        {
            return Channel.SetEBUTestCodeDisplayMode(mode);
        }

        public void SetGlobalAc3CrcCheckDisabled(bool disabled)
        {
            Channel.SetGlobalAc3CrcCheckDisabled(disabled);
        }

        public void SetGlobalAudioServiceMap(string asm)
        {
            Channel.SetGlobalAudioServiceMap(asm);
        }

        public void SetGlobalAudioServiceMapForceStereoPair(bool force)
        {
            Channel.SetGlobalAudioServiceMapForceStereoPair(force);
        }

        public bool SetGrowingFileEnabled(bool isGrowingFileEnabled)
        {
            return Channel.SetGrowingFileEnabled(isGrowingFileEnabled);
        }

        public bool SetGrowingFileStabilizationInterval(int growingFileStabilizationInterval)
        {
            return Channel.SetGrowingFileStabilizationInterval(growingFileStabilizationInterval);
        }

        public bool SetMD5HashOption(bool enableHashCreation)
        {
            return Channel.SetMD5HashOption(enableHashCreation);
        }

        /// <summary>
        /// Takes no argument yet returns a string from the service, passed back unchanged.
        /// </summary>
        public string SetMultiCoreStatus()
        {
            return Channel.SetMultiCoreStatus();
        }

        public void SetMultiTenantUsing(bool multiTenantUsing)
        {
            Channel.SetMultiTenantUsing(multiTenantUsing);
        }

        /// <summary>
        /// Five strings go to the service in this order; GetQCEventLocationInfo reads the settings
        /// back as a dictionary.
        /// </summary>
        public bool SetQCEventLocationInfo(string frameCount, string GOP, string msRuntime, string frameTimecodeRelToStartTimeCode, string frameTimecodeRelFromStartTimeCode)
        {
            return Channel.SetQCEventLocationInfo(frameCount, GOP, msRuntime, frameTimecodeRelToStartTimeCode, frameTimecodeRelFromStartTimeCode);
        }

        public bool SetQuarantineLocation(bool enable, string location)
        {
            return Channel.SetQuarantineLocation(enable, location);
        }

        /// <summary>
        /// The new location is sent as a string and the service's string reply is returned; the
        /// same goes for the status setter below.
        /// </summary>
        public string SetResultAnalyticsIndexLocation(string val)
        {
            return Channel.SetResultAnalyticsIndexLocation(val);
        }

        public string SetResultAnalyticsIndexOperationStatus(string val)
        {
            return Channel.SetResultAnalyticsIndexOperationStatus(val);
        }

        public bool SetSequenceFileFrameRate(string rate)
        {
            return Channel.SetSequenceFileFrameRate(rate);
        }

        public bool SetSequenceFileReadWaitDuration(int duration)
        {
            return Channel.SetSequenceFileReadWaitDuration(duration);
        }

        public bool SetSequenceFileSkipFrames(int skipFrames)
        {
            return Channel.SetSequenceFileSkipFrames(skipFrames);
        }

        public bool SetServerFileSelectorDefaultLocation(string defaultPath)
        {
            return Channel.SetServerFileSelectorDefaultLocation(defaultPath);
        }

        public void SetTimecodeOrder(string timecodeOrder)
        {
            Channel.SetTimecodeOrder(timecodeOrder);
        }

        /// <summary>
        /// The id and the slave contract are sent separately; ErrMsg comes back by ref as in
        /// AddSlave and Remove.
        /// </summary>
        public bool Update(int slaveId, SlaveContract slave, ref string ErrMsg)
        {
            return Channel.Update(slaveId, slave, ref ErrMsg);
        }

        public void UpdatePdfFileNameFormat(string format)
        {
            Channel.UpdatePdfFileNameFormat(format);
        }

        /// <summary>
        /// The error list goes by ref, so the caller's list is sent and the variable is set to the
        /// list the service returns.
        /// </summary>
        public bool ValidateXml(string xml, ref List<ValidationError> errors)
        {
            return Channel.ValidateXml(xml, ref errors);
        }
    }
}
