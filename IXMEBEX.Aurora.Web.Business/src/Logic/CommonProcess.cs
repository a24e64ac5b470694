/*
 * Gives the web business code one object for reaching the master's common service. Each method,
 * apart from the four noted here, passes its arguments to CommonService.Instance and returns that
 * call's result and its out and ref values unchanged. Data flows from page to CommonProcess to
 * CommonService and back, and nothing is kept here, so each read goes to CommonService again. The
 * class holds no state beyond the shared instance, so its methods need no call order. The
 * multi-core getter compares the answer with "1", the core-count method turns a number into text,
 * the quarantine getter splits one answer into two outs, and the unlicensed-copy check asks
 * ProductInfo on this machine.
 */
using System;
using System.Collections.Generic;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    /// <summary>
    /// Thin layer over CommonService.Instance (the master's settings, units, licences and result
    /// analytics). Instance creates one shared object on first use.
    /// </summary>
    public class CommonProcess
    {
        /// <summary>
        /// Stays null until Instance is first read. The class has no other fields, so the shared
        /// object carries no data of its own.
        /// </summary>
        static CommonProcess instance = null;
        public static CommonProcess Instance
        {
            get
            {
                // The object is created on the first read and returned on every later read.
                // Because it holds no state, every caller gets the same behaviour from it.
                if (instance == null)
                {
                    instance = new CommonProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Makes the IMF track database of a package's file; its path comes back in the out value.
        /// </summary>
        public int CheckAndAddTrackDetails(string fileNamePath, out string trackDetailsFilePath)
        {
            // Both the int result and the path in the out value come straight from the service. No
            // check on fileNamePath happens here, so the service receives the path exactly as
            // given.
            return CommonService.Instance.CheckAndCreateImfDatabaseXml(fileNamePath, out trackDetailsFilePath);
        }

        /// <summary>
        /// The service wants the out value first and the query last. The call below reorders them,
        /// so the service's message still lands in errorMessage.
        /// </summary>
        public byte[] ExportResultAnalyticsSearchResults(string query, out string errorMessage)
        {
            return CommonService.Instance.ExportResultAnalyticsSearchResults(out errorMessage, query);
        }

        /// <summary>
        /// Same reordering: listedCount and totalCount are filled by the service's out values,
        /// which come before the query in its signature. The list and both counts are returned as
        /// the service gives them.
        /// </summary>
        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResultsForDisplay(string query, out int listedCount, out int totalCount)
        {
            return CommonService.Instance.GetResultAnalyticsSearchResultsForDisplay(out listedCount, out totalCount, query);
        }

        /// <summary>
        /// This getter and the setter below read and write one setting. The wrapper names say
        /// FingerprintCompare while the service names say CompareFingerprints, so search for both
        /// spellings when tracing it.
        /// </summary>
        public bool GetAnalyticsFingerprintCompareEnabled()
        {
            return CommonService.Instance.GetAnalyticsCompareFingerprintsEnabled();
        }

        public void SetAnalyticsFingerprintCompareEnabled(bool enabled)
        {
            CommonService.Instance.SetAnalyticsCompareFingerprintsEnabled(enabled);
        }

        /// <summary>
        /// The licence total and the licence use come from two separate service calls. A page
        /// showing both therefore reads the two numbers at different moments.
        /// </summary>
        public uint GetBeltaraMOSLicenseCount()
        {
            return CommonService.Instance.GetTekMosLicenseCount();
        }

        public uint GetBeltaraMOSLicenseInUse()
        {
            return CommonService.Instance.GetTekMosLicenseInUse();
        }

        /// <summary>
        /// Whether the units run multi-core: the master answers "1" for multi-core, "0" for single.
        /// </summary>
        public bool GetMultiCoreSupportStatus()
        {
            // String equality in C# is ordinal, and a null answer compares as false without
            // throwing. Any answer other than exactly "1" is therefore read as single-core.
            return CommonService.Instance.GetMultiCoreStatus() == "1";
        }

        /// <summary>
        /// Toggles the units' multi-core mode; the master answers the new mode ("1" or "0").
        /// </summary>
        public string SetMultiCoreSupportStatus()
        {
            // Takes no argument, so the new mode is chosen by the service and not by the caller.
            // The answer is passed on as text, unlike the bool the getter above makes.
            return CommonService.Instance.SetMultiCoreStatus();
        }

        /// <summary>
        /// The quarantine folder and whether quarantine is on.
        /// </summary>
        public void GetQuarantineLocation(out bool enabled, out string location)
        {
            // The service's bool return becomes enabled and its out value becomes location, so
            // both outs are set whenever the call returns. If the service throws, the exception
            // reaches the caller and neither value can be read.
            enabled = CommonService.Instance.GetQuarantineLocation(out location);
        }

        public string MaxCoreCountPerVUAsString()
        {
            // The number from the service is turned into text here, so a value of 4 comes back as
            // "4". GetCoreCountPerVU, by contrast, gets its text directly from the service.
            return CommonService.Instance.MaxCoreCountPerVU().ToString();
        }

        /// <summary>
        /// Returns nothing. Whatever the service writes into errMsg is what the caller reads
        /// afterwards, and because errMsg is ref the caller must assign it before the call.
        /// </summary>
        public void Remove(int slaveId, ref string errMsg)
        {
            CommonService.Instance.Remove(slaveId, ref errMsg);
        }

        /// <summary>
        /// Passes slaveId and the contract separately. Nothing here checks that they describe the
        /// same unit.
        /// </summary>
        public void Update(int slaveId, SlaveContract slave, ref string errMsg)
        {
            CommonService.Instance.Update(slaveId, slave, ref errMsg);
        }

        /// <summary>
        /// The day count and the deletion time arrive as strings and are passed on unparsed, so any
        /// format rules for them live outside this class.
        /// </summary>
        public void SaveScheduledJobDeletionInfo(bool isEnableJobDeletion, string noOfDaysStr, string deletionTimeStr, bool isDeleteJobReport, bool isBackupDeletedJobs, string fileSelectorPath)
        {
            CommonService.Instance.SaveScheduledJobDeletionInfo(isEnableJobDeletion, noOfDaysStr, deletionTimeStr, isDeleteJobReport, isBackupDeletedJobs, fileSelectorPath);
        }

        public void SetGrowingFileStabilizationInterval(int growingFileStabilizationInterval)
        {
            CommonService.Instance.SetGrowingFileStabilizationInterval(growingFileStabilizationInterval);
        }

        public void SetServerFileSelectorDefaultLocation(string defaultPath)
        {
            CommonService.Instance.SetServerFileSelectorDefaultLocation(defaultPath);
        }

        /// <summary>
        /// The reference and downstream ids go in that order. Both are int, so swapping them would
        /// still compile. The service's text is returned as it is.
        /// </summary>
        public string AddCompareJob(int referenceId, int dowstreamId)
        {
            return CommonService.Instance.AddCompareJob(referenceId, dowstreamId);
        }

        /// <summary>
        /// Returns the service's int together with whatever the service writes to ErrMsg, which the
        /// caller must assign before calling because it is ref.
        /// </summary>
        public int AddSlave(SlaveContract contract, ref string ErrMsg)
        {
            return CommonService.Instance.AddSlave(contract, ref ErrMsg);
        }

        /// <summary>
        /// Cancelling, cleaning and creating the reports index are three separate calls here. This
        /// class imposes no order among them, so any ordering rule is the service's.
        /// </summary>
        public bool CancelResultAnalyticsIndexing()
        {
            return CommonService.Instance.CancelResultAnalyticsIndexing();
        }

        public bool CheckMutiTenantUserJobAdd(int userId)
        {
            return CommonService.Instance.CheckMutiTenantUserJobAdd(userId);
        }

        public bool CleanAndCreateInitialReportsIndex()
        {
            return CommonService.Instance.CleanAndCreateInitialReportsIndex();
        }

        public bool CreateInitialReportsIndex()
        {
            return CommonService.Instance.CreateInitialReportsIndex();
        }

        /// <summary>
        /// Unlike most getters here, the value comes back through a ref string instead of a return
        /// value. The caller must assign the variable first, and it keeps that value unless the
        /// service writes another.
        /// </summary>
        public void GetAS10MXFMode(ref string AS10MXFModeValue)
        {
            CommonService.Instance.GetAS10MXFMode(ref AS10MXFModeValue);
        }

        public bool GetAdvancedAudioReportEnabled()
        {
            return CommonService.Instance.GetAdvancedAudioReportEnabled();
        }

        public void GetAuroraPro(ref string auroraProValue)
        {
            CommonService.Instance.GetAuroraPro(ref auroraProValue);
        }

        public string GetAuroraReportFolderPath()
        {
            return CommonService.Instance.GetAuroraReportFolderPath();
        }

        public uint GetAutoFixCorrectionCount()
        {
            return CommonService.Instance.GetAutoFixCorrectionCount();
        }

        public uint GetAutoFixCorrectionInUse()
        {
            return CommonService.Instance.GetAutoFixCorrectionInUse();
        }

        public string GetBrowserControlMode()
        {
            return CommonService.Instance.GetBrowserControlMode();
        }

        public int GetCUDADeviceCnt()
        {
            return CommonService.Instance.GetCUDADeviceCnt();
        }

        public bool GetCalcTimecodeBasedOnFrameNum()
        {
            return CommonService.Instance.GetCalcTimecodeBasedOnFrameNum();
        }

        /// <summary>
        /// One call gives three results: the bool return and the out values notCheckIntegrity and
        /// userName. SetCheckFileIntegrity below takes the same pair back.
        /// </summary>
        public bool GetCheckFileIntegrity(out bool notCheckIntegrity, out string userName)
        {
            return CommonService.Instance.GetCheckFileIntegrity(out notCheckIntegrity, out userName);
        }

        public string GetCompareJobsAccuracy()
        {
            return CommonService.Instance.GetCompareJobsAccuracy();
        }

        public int GetCompareJobsShowMode()
        {
            return CommonService.Instance.GetCompareJobsShowMode();
        }

        public string GetCoreCountPerVU()
        {
            return CommonService.Instance.GetCoreCountPerVU();
        }

        public int GetCoreCountPerVUForAWSMarketplace()
        {
            return CommonService.Instance.GetCoreCountPerVUForAWSMarketplace();
        }

        public Dictionary<string, string> GetCustomReportInformation()
        {
            return CommonService.Instance.GetCustomReportInformation();
        }

        /// <summary>
        /// The path is the return value, and the out bool mediaContainerLocatio is filled alongside
        /// it. SetDecryptionKeyLocation takes the same two values in the opposite order, with the
        /// bool first.
        /// </summary>
        public string GetDecryptionKeyLocation(out bool mediaContainerLocatio)
        {
            return CommonService.Instance.GetDecryptionKeyLocation(out mediaContainerLocatio);
        }

        public string GetDefaultContainerPath()
        {
            return CommonService.Instance.GetDefaultContainerPath();
        }

        public string GetDefaultReportPath()
        {
            return CommonService.Instance.GetDefaultReportPath();
        }

        public string GetDefaultResultsXSL()
        {
            return CommonService.Instance.GetDefaultResultsXSL();
        }

        public void GetDolbyEStd(ref string dolbyEStdValue)
        {
            CommonService.Instance.GetDolbyEStd(ref dolbyEStdValue);
        }

        public string GetDolbyEnabledStatus()
        {
            return CommonService.Instance.GetDolbyEnabledStatus();
        }

        public List<ResultComparisonJob> GetDownstreamJobs(int jobId)
        {
            return CommonService.Instance.GetDownstreamJobs(jobId);
        }

        public string GetEBUTestCodeDisplayMode()
        {
            return CommonService.Instance.GetEBUTestCodeDisplayMode();
        }

        public string GetFeature(Features featureInfo)
        {
            return CommonService.Instance.GetFeature(featureInfo);
        }

        public string GetFloatingLicenseServerIP()
        {
            return CommonService.Instance.GetFloatingLicenseServerIP();
        }

        public string GetFloatingLicenseServerPort()
        {
            return CommonService.Instance.GetFloatingLicenseServerPort();
        }

        public bool GetGlobalAc3CrcCheckDisabled()
        {
            return CommonService.Instance.GetGlobalAc3CrcCheckDisabled();
        }

        public string GetGlobalAudioServiceMap()
        {
            return CommonService.Instance.GetGlobalAudioServiceMap();
        }

        public bool GetGlobalAudioServiceMapForceStereoPair()
        {
            return CommonService.Instance.GetGlobalAudioServiceMapForceStereoPair();
        }

        public bool GetGrowingFileEnabled()
        {
            return CommonService.Instance.GetGrowingFileEnabled();
        }

        public int GetGrowingFileStabilizationInterval()
        {
            return CommonService.Instance.GetGrowingFileStabilizationInterval();
        }

        /// <summary>
        /// usedUnits and availableUnits are ref, so the caller sets them before calling and then
        /// reads the service's numbers from the same variables. The unit getter below follows the
        /// same pattern.
        /// </summary>
        public void GetHardingFPA4KUnits(ref int usedUnits, ref int availableUnits)
        {
            CommonService.Instance.GetHardingFPA4KUnits(ref usedUnits, ref availableUnits);
        }

        public void GetHardingFPAUnits(ref int usedUnits, ref int availableUnits)
        {
            CommonService.Instance.GetHardingFPAUnits(ref usedUnits, ref availableUnits);
        }

        public bool GetMD5HashEnabledStatus()
        {
            return CommonService.Instance.GetMD5HashEnabledStatus();
        }

        public void GetMXFMode(ref string MXFModeValue)
        {
            CommonService.Instance.GetMXFMode(ref MXFModeValue);
        }

        /// <summary>
        /// Whether the header shows its unlicensed-copy message: on the cloud edition of the
        /// product (the master has no operation for it; the edition is this machine's).
        /// </summary>
        public bool IsDisplayIllegalSoftwareMessage()
        {
            // Answered from ProductInfo on the machine running this code, with no call to
            // CommonService, so the result depends on this machine and not on the master.
            return ProductInfo.Instance.IsProductTypeAuroraTelestreamCloud();
        }

        public string GetMasterAssemblyVersion()
        {
            return CommonService.Instance.GetMasterAssemblyVersion();
        }

        public string GetMediaFileInfo(string filePath)
        {
            return CommonService.Instance.GetMediaFileInfo(filePath);
        }

        public bool GetMultiTenantUsing()
        {
            return CommonService.Instance.GetMultiTenantUsing();
        }

        public Dictionary<string, string> GetNetworkDrives()
        {
            return CommonService.Instance.GetNetworkDrives();
        }

        public uint GetPVQLicenseCount()
        {
            return CommonService.Instance.GetPVQLicenseCount();
        }

        public uint GetPVQLicenseInUse()
        {
            return CommonService.Instance.GetPVQLicenseInUse();
        }

        public string GetPdfFileNameFormat()
        {
            return CommonService.Instance.GetPdfFileNameFormat();
        }

        /// <summary>
        /// Order differs from the unit getters above: here the available count comes first and the
        /// in-use count second, so match arguments by name when calling.
        /// </summary>
        public void GetProcessors(ref int availableProcessors, ref int processorsInUse)
        {
            CommonService.Instance.GetProcessors(ref availableProcessors, ref processorsInUse);
        }

        public ResultAnalyticsContract GetProgressStatus()
        {
            return CommonService.Instance.GetProgressStatus();
        }

        public bool GetQCEventLocationInfo(out Dictionary<string, string> qcEventsLocationInfo)
        {
            return CommonService.Instance.GetQCEventLocationInfo(out qcEventsLocationInfo);
        }

        public List<ResultComparisonJob> GetReferenceJobs(int jobId)
        {
            return CommonService.Instance.GetReferenceJobs(jobId);
        }

        public string GetResultAnalyticsIndexLocation()
        {
            return CommonService.Instance.GetResultAnalyticsIndexLocation();
        }

        public string GetResultAnalyticsIndexOperationStatus()
        {
            return CommonService.Instance.GetResultAnalyticsIndexOperationStatus();
        }

        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResults(string query)
        {
            return CommonService.Instance.GetResultAnalyticsSearchResults(query);
        }

        public bool GetResultComparisonEnabled()
        {
            return CommonService.Instance.GetResultComparisonEnabled();
        }

        public Dictionary<string, string> GetScheduledJobDeletionInfo()
        {
            return CommonService.Instance.GetScheduledJobDeletionInfo();
        }

        public string GetScheduledJobDeletionStatus()
        {
            return CommonService.Instance.GetScheduledJobDeletionStatus();
        }

        public string GetSequenceFileFrameRate()
        {
            return CommonService.Instance.GetSequenceFileFrameRate();
        }

        public int GetSequenceFileReadWaitDuration()
        {
            return CommonService.Instance.GetSequenceFileReadWaitDuration();
        }

        public int GetSequenceFileSkipFrames()
        {
            return CommonService.Instance.GetSequenceFileSkipFrames();
        }

        public string GetServerFileSelectorDefaultLocation()
        {
            return CommonService.Instance.GetServerFileSelectorDefaultLocation();
        }

        public Dictionary<string, SlaveAssemblyInfo> GetSlaveAssemblyInfo()
        {
            return CommonService.Instance.GetSlaveAssemblyInfo();
        }

        public string GetSlaveServiceName()
        {
            return CommonService.Instance.GetSlaveServiceName();
        }

        /// <summary>
        /// This method and GetSlavesForGrid below share one shape: a dictionary keyed by int plus a
        /// ref error text. Which fields each one fills is up to the service.
        /// </summary>
        public Dictionary<int, SlaveContract> GetSlaves(ref string errorMessage)
        {
            return CommonService.Instance.GetSlaves(ref errorMessage);
        }

        public Dictionary<int, SlaveContract> GetSlavesForGrid(ref string errorMessage)
        {
            return CommonService.Instance.GetSlavesForGrid(ref errorMessage);
        }

        public string GetSystemConfigurationProperty(string propertyName)
        {
            return CommonService.Instance.GetSystemConfigurationProperty(propertyName);
        }

        public string GetTimecodeOrder()
        {
            return CommonService.Instance.GetTimecodeOrder();
        }

        /// <summary>
        /// The five values pass straight through. The job id is a string here, while
        /// GetDownstreamJobs and GetReferenceJobs take int ids, so callers convert before calling.
        /// </summary>
        public string GetWellFormedPDFFileName(string jobId, string fileName, string productName, string PDFNameFormat, bool isPseReport)
        {
            return CommonService.Instance.GetWellFormedPDFFileName(jobId, fileName, productName, PDFNameFormat, isPseReport);
        }

        public Dictionary<string, string> GetXMLOutputCompatibilityInfo()
        {
            return CommonService.Instance.GetXMLOutputCompatibilityInfo();
        }

        public bool IsAuroraPdfReportFolderPathValid(string folderPath)
        {
            return CommonService.Instance.IsAuroraPdfReportFolderPathValid(folderPath);
        }

        public bool IsFloatingLicenseInUse()
        {
            return CommonService.Instance.IsFloatingLicenseInUse();
        }

        public bool IsProductTypeAuroraFileQCPro()
        {
            return CommonService.Instance.IsProductTypeAuroraFileQCPro();
        }

        public bool IsProductTypeAuroraFileQCProPlus()
        {
            return CommonService.Instance.IsProductTypeAuroraFileQCProPlus();
        }

        public bool ResultComparisonRecentlyUpdated()
        {
            return CommonService.Instance.ResultComparisonRecentlyUpdated();
        }

        /// <summary>
        /// Six settings go in one call and the service's bool comes back.
        /// GetCustomReportInformation above returns report information as a string dictionary.
        /// </summary>
        public bool SaveCustomReportInfomration(bool customLogoEnabled, string customReportLogoPath, string websiteText, string websiteLink, string mailText, string mailLink)
        {
            return CommonService.Instance.SaveCustomReportInfomration(customLogoEnabled, customReportLogoPath, websiteText, websiteLink, mailText, mailLink);
        }

        /// <summary>
        /// Fourteen values pass in the order received. Many neighbours share the type bool or
        /// string, so the compiler would not catch a shifted argument, and any change must keep
        /// this list aligned with the service's.
        /// </summary>
        public bool SaveXMLOutputCompatibilityInfo(bool auroraReportEnabled, string auroraReportFolderPath, bool ixtavikReportEnabled, string ixtavikReportType, string ixtavikReportFolderPath, bool fimsebuReportEnabled, bool audioLoudnessCorrectionCSVLogEnabled, string dolbyLoudnessFolderPath, bool pseCertificatePdfEnabled, string pseCertificateFolderPath, string pseCertificateFileNameFormat, bool auroraPdfReportEnabled, string auroraPdfReportFolderPath, string auroraPdfFileNameFormat)
        {
            return CommonService.Instance.SaveXMLOutputCompatibilityInfo(auroraReportEnabled, auroraReportFolderPath, ixtavikReportEnabled, ixtavikReportType, ixtavikReportFolderPath, fimsebuReportEnabled, audioLoudnessCorrectionCSVLogEnabled, dolbyLoudnessFolderPath, pseCertificatePdfEnabled, pseCertificateFolderPath, pseCertificateFileNameFormat, auroraPdfReportEnabled, auroraPdfReportFolderPath, auroraPdfFileNameFormat);
        }

        public bool SendTestEmail(string toEmailAddress)
        {
            return CommonService.Instance.SendTestEmail(toEmailAddress);
        }

        public void SetAdvancedAudioReportEnabled(bool genAdvancedRep)
        {
            CommonService.Instance.SetAdvancedAudioReportEnabled(genAdvancedRep);
        }

        /// <summary>
        /// Int modes, here and in SetEBUTestCodeDisplayMode, pass on without a range check in this
        /// class. The service's bool is returned.
        /// </summary>
        public bool SetBrowserControlMode(int mode)
        {
            return CommonService.Instance.SetBrowserControlMode(mode);
        }

        public void SetCalcTimecodeBasedOnFrameNum(bool enabled)
        {
            CommonService.Instance.SetCalcTimecodeBasedOnFrameNum(enabled);
        }

        public bool SetCheckFileIntegrity(bool notCheckIntegrity, string userName)
        {
            return CommonService.Instance.SetCheckFileIntegrity(notCheckIntegrity, userName);
        }

        public void SetCompareJobsAccuracy(string accuracy)
        {
            CommonService.Instance.SetCompareJobsAccuracy(accuracy);
        }

        public void SetCompareJobsShowMode(int mode)
        {
            CommonService.Instance.SetCompareJobsShowMode(mode);
        }

        /// <summary>
        /// The core count goes as text, matching GetCoreCountPerVU, which also returns text. No
        /// parsing happens here.
        /// </summary>
        public bool SetCoreCountPerVU(string val)
        {
            return CommonService.Instance.SetCoreCountPerVU(val);
        }

        public void SetDecryptionKeyLocation(bool mediaContainerLocatio, string locationPath)
        {
            CommonService.Instance.SetDecryptionKeyLocation(mediaContainerLocatio, locationPath);
        }

        public bool SetEBUTestCodeDisplayMode(int mode)
        {
            return CommonService.Instance.SetEBUTestCodeDisplayMode(mode);
        }

        public void SetGlobalAc3CrcCheckDisabled(bool disabled)
        {
            CommonService.Instance.SetGlobalAc3CrcCheckDisabled(disabled);
        }

        public void SetGlobalAudioServiceMap(string asm)
        {
            CommonService.Instance.SetGlobalAudioServiceMap(asm);
        }

        public void SetGlobalAudioServiceMapForceStereoPair(bool force)
        {
            CommonService.Instance.SetGlobalAudioServiceMapForceStereoPair(force);
        }

        public bool SetGrowingFileEnabled(bool isGrowingFileEnabled)
        {
            return CommonService.Instance.SetGrowingFileEnabled(isGrowingFileEnabled);
        }

        public bool SetMD5HashOption(bool enableHashCreation)
        {
            return CommonService.Instance.SetMD5HashOption(enableHashCreation);
        }

        public void SetMultiTenantUsing(bool multiTenantUsing)
        {
            CommonService.Instance.SetMultiTenantUsing(multiTenantUsing);
        }

        public bool SetQCEventLocationInfo(string frameCount, string GOP, string msRuntime, string frameTimecodeRelToStartTimeCode, string frameTimecodeRelFromStartTimeCode)
        {
            return CommonService.Instance.SetQCEventLocationInfo(frameCount, GOP, msRuntime, frameTimecodeRelToStartTimeCode, frameTimecodeRelFromStartTimeCode);
        }

        /// <summary>
        /// Unlike its getter, which splits its answer into two outs, this setter takes enable and
        /// location together and returns the service's bool.
        /// </summary>
        public bool SetQuarantineLocation(bool enable, string location)
        {
            return CommonService.Instance.SetQuarantineLocation(enable, location);
        }

        /// <summary>
        /// Both index setters return the service's string instead of the bool most setters here
        /// return.
        /// </summary>
        public string SetResultAnalyticsIndexLocation(string val)
        {
            return CommonService.Instance.SetResultAnalyticsIndexLocation(val);
        }

        public string SetResultAnalyticsIndexOperationStatus(string val)
        {
            return CommonService.Instance.SetResultAnalyticsIndexOperationStatus(val);
        }

        /// <summary>
        /// Each of the three sequence-file setters returns the service's bool and has a matching
        /// getter above. The frame rate travels as text, while the wait duration and skip frames
        /// are int.
        /// </summary>
        public bool SetSequenceFileFrameRate(string rate)
        {
            return CommonService.Instance.SetSequenceFileFrameRate(rate);
        }

        public bool SetSequenceFileReadWaitDuration(int duration)
        {
            return CommonService.Instance.SetSequenceFileReadWaitDuration(duration);
        }

        public bool SetSequenceFileSkipFrames(int skipFrames)
        {
            return CommonService.Instance.SetSequenceFileSkipFrames(skipFrames);
        }

        public void SetTimecodeOrder(string timecodeOrder)
        {
            CommonService.Instance.SetTimecodeOrder(timecodeOrder);
        }

        /// <summary>
        /// Returns nothing, unlike the bool-returning setters. GetPdfFileNameFormat above reads the
        /// format as text.
        /// </summary>
        public void UpdatePdfFileNameFormat(string format)
        {
            CommonService.Instance.UpdatePdfFileNameFormat(format);
        }

        /// <summary>
        /// errors is ref, so the caller passes an assigned variable, which may hold null. Whatever
        /// list the variable refers to after the call is what the caller reads, together with the
        /// service's bool.
        /// </summary>
        public bool ValidateXml(string xml, ref List<ValidationError> errors)
        {
            return CommonService.Instance.ValidateXml(xml, ref errors);
        }
    }
}
