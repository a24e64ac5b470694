using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data.CommonProvider;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.CommonWorker
{
    /// <summary>
    /// Master-wide settings kept in the database (quarantine, file selector, XML/PDF output,
    /// custom resources) and this master's identity as the WCF host stamps it on the units.
    /// </summary>
    public partial class CommonLogic
    {
        /// <summary>
        /// This master's name, first IPv4 address and host name, set when the host starts; a unit
        /// belongs to the master whose name it holds.
        /// </summary>
        public static string masterMacAddress = string.Empty;
        public static string masterIpAddress = string.Empty;
        public static string masterFullyQualifiedHostName = string.Empty;

        /// <summary>
        /// The XML output settings, by the names GetXMLOutputCompatibilityInfo hands them out under.
        /// </summary>
        private static readonly string[] XmlOutputSettings = new string[] { "AuroraReportEnabled", "AuroraReportFolderPath",
            "IxtavikReportEnabled", "IxtavikReportType", "IxtavikReportFolderPath", "FimsEbuReportEnabled",
            "AudioLoudnessCorrectionCSVLogEnabled", "DolbyLoudnessFolderPath", "PseCertificatePdfEnabled", "PseCertificateFolderPath",
            "PseCertificatePdfFileNameFormat", "AuroraPdfReportEnabled", "AuroraPDFReportFolderPath", "PDFFileNameFormat" };

        private static CommonLogic instance = null;

        private CommonLogic()
        {
        }

        public static CommonLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommonLogic();
                }
                return instance;
            }
        }

        /// <summary>
        /// A stored setting, or defaultValue when it is not stored.
        /// </summary>
        private string GetSetting(string name, string defaultValue)
        {
            return CommonProcess.Instance.GetSettingValue(name) ?? defaultValue;
        }

        /// <summary>
        /// Stores the setting; false (logged) when the database refuses it.
        /// </summary>
        private bool SetSetting(string name, string value)
        {
            try
            {
                CommonProcess.Instance.SetSettingValue(name, value);
                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Saving setting " + name + " failed: " + ex.Message, "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                return false;
            }
        }

        /// <summary>
        /// A stored yes/no setting; false when it is not stored.
        /// </summary>
        private bool GetFlag(string name)
        {
            bool value;
            return bool.TryParse(GetSetting(name, string.Empty), out value) && value;
        }

        /// <summary>
        /// A stored whole-number setting, or defaultValue when it is not stored.
        /// </summary>
        private int GetNumber(string name, int defaultValue)
        {
            int value;
            return int.TryParse(GetSetting(name, string.Empty), out value) ? value : defaultValue;
        }

        /// <summary>
        /// The named settings by name, each unsaved one empty.
        /// </summary>
        private Dictionary<string, string> GetSettings(params string[] names)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string name in names)
            {
                values[name] = GetSetting(name, string.Empty);
            }
            return values;
        }

        #region Custom resources

        /// <summary>
        /// The custom resources of a type: ID, Name, ResourceType, FilePath, IsActive.
        /// </summary>
        public DataSet GetAllCustomReoucesByType(string resourceType)
        {
            return CommonProcess.Instance.GetAllCustomResourcesByType(resourceType);
        }

        /// <summary>
        /// Adds a custom resource; msg receives the error when it fails.
        /// </summary>
        public void AddCustomResourceType(string resourceType, string name, string filePath, bool isActive, ref string msg)
        {
            CommonProcess.Instance.AddCustomResource(resourceType, name, filePath, isActive, ref msg);
        }

        /// <summary>
        /// Deletes a custom resource; msg receives the error when it fails.
        /// </summary>
        public void DeleteCustomResourceType(int id, ref string msg)
        {
            CommonProcess.Instance.DeleteCustomResource(id, ref msg);
        }

        /// <summary>
        /// The name of the custom CSS the web site uses (empty for none).
        /// </summary>
        public string GetCustomCSSName()
        {
            return GetSetting("CustomCSSName", string.Empty);
        }

        /// <summary>
        /// Stores the custom CSS name and returns the name now stored.
        /// </summary>
        public string SetCustomCSSName(string name)
        {
            SetSetting("CustomCSSName", name);
            return GetCustomCSSName();
        }

        /// <summary>
        /// Stores the compressed (zipped, Base64) content of the default results XSL.
        /// </summary>
        public bool UpdateCustomResourceFilesContent(string compressedContent)
        {
            return CommonProcess.Instance.UpdateCustomResourceFilesContent(compressedContent);
        }

        #endregion

        #region Quarantine and file selector

        /// <summary>
        /// Turns moving failed media to the quarantine folder on or off and stores the folder.
        /// </summary>
        public bool SetQuarantineLocation(bool enable, string location)
        {
            return SetSetting("QuarantineEnabled", enable.ToString()) && SetSetting("QuarantineLocation", location);
        }

        /// <summary>
        /// Whether quarantine is on; location is the quarantine folder (empty when none is set).
        /// </summary>
        public bool GetQuarantineLocation(out string location)
        {
            location = GetSetting("QuarantineLocation", string.Empty);
            bool enabled;
            return bool.TryParse(GetSetting("QuarantineEnabled", string.Empty), out enabled) && enabled;
        }

        /// <summary>
        /// The folder the server file selector opens first.
        /// </summary>
        public string GetServerFileSelectorDefaultLocation()
        {
            return GetSetting("ServerFileSelectorDefaultLocation", string.Empty);
        }

        /// <summary>
        /// Stores the folder the server file selector opens first.
        /// </summary>
        public bool SetServerFileSelectorDefaultLocation(string defaultPath)
        {
            return SetSetting("ServerFileSelectorDefaultLocation", defaultPath);
        }

        #endregion

        #region XML and PDF output

        /// <summary>
        /// Stores where and in which forms the reports of finished jobs are written.
        /// </summary>
        public bool SaveXMLOutputCompatibilityInfo(bool auroraReportEnabled, string auroraReportFolderPath,
            bool ixtavikReportEnabled, string ixtavikReportType, string ixtavikReportFolderPath,
            bool fimsebuReportEnabled, bool audioLoudnessCorrectionCSVLogEnabled, string dolbyLoudnessFolderPath,
            bool pseCertificatePdfEnabled, string pseCertificateFolderPath, string pseCertificateFileNameFormat,
            bool auroraPdfReportEnabled, string auroraPdfReportFolderPath, string auroraPdfFileNameFormat)
        {
            string[] values = new string[] { auroraReportEnabled.ToString(), auroraReportFolderPath, ixtavikReportEnabled.ToString(),
                ixtavikReportType, ixtavikReportFolderPath, fimsebuReportEnabled.ToString(), audioLoudnessCorrectionCSVLogEnabled.ToString(),
                dolbyLoudnessFolderPath, pseCertificatePdfEnabled.ToString(), pseCertificateFolderPath, pseCertificateFileNameFormat,
                auroraPdfReportEnabled.ToString(), auroraPdfReportFolderPath, auroraPdfFileNameFormat };
            bool result = true;
            for (int index = 0; index < XmlOutputSettings.Length; index++)
            {
                result = SetSetting(XmlOutputSettings[index], values[index]) && result;
            }
            return result;
        }

        /// <summary>
        /// The report output settings by name; flags read "True"/"False", the report type "0" when
        /// it was never saved, anything else unsaved is empty.
        /// </summary>
        public Dictionary<string, string> GetXMLOutputCompatibilityInfo()
        {
            Dictionary<string, string> info = new Dictionary<string, string>();
            foreach (string name in XmlOutputSettings)
            {
                info[name] = GetSetting(name, name.EndsWith("Enabled") ? false.ToString() : name == "IxtavikReportType" ? "0" : string.Empty);
            }
            return info;
        }

        /// <summary>
        /// The file name format of the PDF reports.
        /// </summary>
        public string GetPdfFileNameFormat()
        {
            return GetSetting("PDFFileNameFormat", string.Empty);
        }

        /// <summary>
        /// Stores the file name format of the PDF reports.
        /// </summary>
        public void SetPdfFileNameFormat(string format)
        {
            SetSetting("PDFFileNameFormat", format);
        }

        #endregion

        #region Processing options

        /// <summary>
        /// Stores whether the media files' integrity check is skipped, and who chose so.
        /// </summary>
        public bool SetCheckFileIntegrity(bool notCheckIntegrity, string userName)
        {
            return SetSetting("NotCheckFileIntegrity", notCheckIntegrity.ToString()) && SetSetting("NotCheckFileIntegrityUser", userName);
        }

        /// <summary>
        /// Whether the setting is stored; notCheckIntegrity and userName as SetCheckFileIntegrity stored them.
        /// </summary>
        public bool GetCheckFileIntegrity(out bool notCheckIntegrity, out string userName)
        {
            string value = GetSetting("NotCheckFileIntegrity", null);
            notCheckIntegrity = GetFlag("NotCheckFileIntegrity");
            userName = GetSetting("NotCheckFileIntegrityUser", string.Empty);
            return value != null;
        }

        /// <summary>
        /// Whether MD5 side-car files are written for the media of finished jobs.
        /// </summary>
        public bool SetMD5HashOption(bool enableHashCreation)
        {
            return SetSetting("MD5HashEnabled", enableHashCreation.ToString());
        }

        public bool GetMD5HashEnabledStatus()
        {
            return GetFlag("MD5HashEnabled");
        }

        /// <summary>
        /// How long (ms) the reading of an image sequence waits for the next file.
        /// </summary>
        public bool SetSequenceFileReadWaitDuration(int duration)
        {
            return SetSetting("SequenceFileReadWaitDuration", duration.ToString());
        }

        public int GetSequenceFileReadWaitDuration()
        {
            return GetNumber("SequenceFileReadWaitDuration", 0);
        }

        /// <summary>
        /// How many frames of an image sequence are skipped between those checked.
        /// </summary>
        public bool SetSequenceFileSkipFrames(int skipFrames)
        {
            return SetSetting("SequenceFileSkipFrames", skipFrames.ToString());
        }

        public int GetSequenceFileSkipFrames()
        {
            return GetNumber("SequenceFileSkipFrames", 0);
        }

        /// <summary>
        /// The frame rate an image sequence is read at.
        /// </summary>
        public bool SetSequenceFileFrameRate(string rate)
        {
            return SetSetting("SequenceFileFrameRate", rate);
        }

        public string GetSequenceFileFrameRate()
        {
            return GetSetting("SequenceFileFrameRate", string.Empty);
        }

        /// <summary>
        /// Whether growing (still being written) files are checked, and how long (s) a file must
        /// stay unchanged to count as complete.
        /// </summary>
        public bool SetGrowingFileEnabled(bool isGrowingFileEnabled)
        {
            return SetSetting("GrowingFileEnabled", isGrowingFileEnabled.ToString());
        }

        public bool GetGrowingFileEnabled()
        {
            return GetFlag("GrowingFileEnabled");
        }

        public bool SetGrowingFileStabilizationInterval(int growingFileStabilizationInterval)
        {
            return SetSetting("GrowingFileStabilizationInterval", growingFileStabilizationInterval.ToString());
        }

        public int GetGrowingFileStabilizationInterval()
        {
            return GetNumber("GrowingFileStabilizationInterval", 0);
        }

        /// <summary>
        /// The time code order and whether time codes are worked out from frame numbers.
        /// </summary>
        public void SetTimecodeOrder(string timecodeOrder)
        {
            SetSetting("TimecodeOrder", timecodeOrder);
        }

        public string GetTimecodeOrder()
        {
            return GetSetting("TimecodeOrder", string.Empty);
        }

        public void SetCalcTimecodeBasedOnFrameNum(bool enabled)
        {
            SetSetting("CalcTimecodeBasedOnFrameNum", enabled.ToString());
        }

        public bool GetCalcTimecodeBasedOnFrameNum()
        {
            return GetFlag("CalcTimecodeBasedOnFrameNum");
        }

        /// <summary>
        /// Where the decryption keys of encrypted media are: beside the media container (true) or
        /// in the folder stored with it.
        /// </summary>
        public void SetDecryptionKeyLocation(bool mediaContainerLocation, string locationPath)
        {
            SetSetting("DecryptionKeyInMediaContainerLocation", mediaContainerLocation.ToString());
            SetSetting("DecryptionKeyLocation", locationPath);
        }

        public string GetDecryptionKeyLocation(out bool mediaContainerLocation)
        {
            mediaContainerLocation = GetFlag("DecryptionKeyInMediaContainerLocation");
            return GetSetting("DecryptionKeyLocation", string.Empty);
        }

        /// <summary>
        /// The audio service map every job uses unless its template gives one, whether it forces
        /// stereo pairs, and whether AC-3 CRC checks are off.
        /// </summary>
        public void SetGlobalAudioServiceMap(string audioServiceMap)
        {
            SetSetting("GlobalAudioServiceMap", audioServiceMap);
        }

        public string GetGlobalAudioServiceMap()
        {
            return GetSetting("GlobalAudioServiceMap", string.Empty);
        }

        public void SetGlobalAudioServiceMapForceStereoPair(bool force)
        {
            SetSetting("GlobalAudioServiceMapForceStereoPair", force.ToString());
        }

        public bool GetGlobalAudioServiceMapForceStereoPair()
        {
            return GetFlag("GlobalAudioServiceMapForceStereoPair");
        }

        public void SetGlobalAc3CrcCheckDisabled(bool disabled)
        {
            SetSetting("GlobalAc3CrcCheckDisabled", disabled.ToString());
        }

        public bool GetGlobalAc3CrcCheckDisabled()
        {
            return GetFlag("GlobalAc3CrcCheckDisabled");
        }

        /// <summary>
        /// Whether jobs may be added only by the client user (multi-tenant use).
        /// </summary>
        public void SetMultiTenantUsing(bool multiTenantUsing)
        {
            SetSetting("MultiTenantUsing", multiTenantUsing.ToString());
        }

        public bool GetMultiTenantUsing()
        {
            return GetFlag("MultiTenantUsing");
        }

        #endregion

        #region Display and reports

        /// <summary>
        /// How the web site's file browser works (a mode number).
        /// </summary>
        public bool SetBrowserControlMode(int mode)
        {
            return SetSetting("BrowserControlMode", mode.ToString());
        }

        public string GetBrowserControlMode()
        {
            return GetSetting("BrowserControlMode", "0");
        }

        /// <summary>
        /// Whether the EBU test codes are shown beside the tests ("1") or not.
        /// </summary>
        public bool SetEBUTestCodeDisplayMode(int mode)
        {
            return SetSetting("EBUTestCodeDisplayMode", mode.ToString());
        }

        public string GetEBUTestCodeDisplayMode()
        {
            return GetSetting("EBUTestCodeDisplayMode", "0");
        }

        /// <summary>
        /// Whether the advanced audio report is made.
        /// </summary>
        public void SetAdvancedAudioReportEnabled(bool generateAdvancedReport)
        {
            SetSetting("AdvancedAudioReportEnabled", generateAdvancedReport.ToString());
        }

        public bool GetAdvancedAudioReportEnabled()
        {
            return GetFlag("AdvancedAudioReportEnabled");
        }

        /// <summary>
        /// Where QC events are located in the reports: frame count, GOP, run time and the two
        /// time-code forms ("True"/"False" each).
        /// </summary>
        public bool SetQCEventLocationInfo(string frameCount, string gop, string msRuntime, string frameTimecodeRelToStart, string frameTimecodeRelFromStart)
        {
            return SetSetting("QCELIFrameCount", frameCount) && SetSetting("QCELIGOP", gop) && SetSetting("QCELIMSRuntime", msRuntime)
                && SetSetting("QCELIFrameTimecodeRelToStartTimeCode", frameTimecodeRelToStart)
                && SetSetting("QCELIFrameTimecodeRelFromStartTimeCode", frameTimecodeRelFromStart);
        }

        public bool GetQCEventLocationInfo(out Dictionary<string, string> qcEventsLocationInfo)
        {
            qcEventsLocationInfo = GetSettings("QCELIFrameCount", "QCELIGOP", "QCELIMSRuntime",
                "QCELIFrameTimecodeRelToStartTimeCode", "QCELIFrameTimecodeRelFromStartTimeCode");
            return true;
        }

        /// <summary>
        /// The branding of the reports: whether it is on, the logo (the image file's content as
        /// Base64, read when the path is given), the web site and support mail texts and links.
        /// </summary>
        public bool SaveCustomReportInfomration(bool customLogoEnabled, string customReportLogoPath,
            string websiteText, string websiteLink, string mailText, string mailLink)
        {
            if (!string.IsNullOrEmpty(customReportLogoPath) && !SetSetting("CustomReportLogo", Convert.ToBase64String(System.IO.File.ReadAllBytes(customReportLogoPath))))
            {
                return false;
            }
            return SetSetting("CustomReportStatus", customLogoEnabled.ToString()) && SetSetting("ReportWebsiteText", websiteText)
                && SetSetting("ReportWebsiteValue", websiteLink) && SetSetting("ReportSupportMailText", mailText)
                && SetSetting("ReportSupportMailValue", mailLink);
        }

        public Dictionary<string, string> GetCustomReportInformation()
        {
            return GetSettings("CustomReportStatus", "CustomReportLogo", "ReportWebsiteText", "ReportWebsiteValue", "ReportSupportMailText", "ReportSupportMailValue");
        }

        /// <summary>
        /// How result comparison shows jobs and how exactly it compares them.
        /// </summary>
        public void SetCompareJobsShowMode(int mode)
        {
            SetSetting("CompareJobsShowMode", mode.ToString());
        }

        public int GetCompareJobsShowMode()
        {
            return GetNumber("CompareJobsShowMode", 0);
        }

        public void SetCompareJobsAccuracy(string accuracy)
        {
            SetSetting("CompareJobsAccuracy", accuracy);
        }

        public string GetCompareJobsAccuracy()
        {
            return GetSetting("CompareJobsAccuracy", string.Empty);
        }

        /// <summary>
        /// Whether result comparison also compares the jobs' audio fingerprints.
        /// </summary>
        public void SetAnalyticsCompareFingerprintsEnabled(bool enabled)
        {
            SetSetting("AnalyticsCompareFingerprintsEnabled", enabled.ToString());
        }

        public bool GetAnalyticsCompareFingerprintsEnabled()
        {
            return CommonProcess.Instance.GetAnalyticsCompareFingerprintsEnabled();
        }

        /// <summary>
        /// Where the result analytics index is kept and the state of its last operation; each
        /// setter returns the value now stored.
        /// </summary>
        public string SetResultAnalyticsIndexLocation(string location)
        {
            SetSetting("ResultAnalyticsIndexLocation", location);
            return GetResultAnalyticsIndexLocation();
        }

        public string GetResultAnalyticsIndexLocation()
        {
            return GetSetting("ResultAnalyticsIndexLocation", string.Empty);
        }

        public string SetResultAnalyticsIndexOperationStatus(string status)
        {
            SetSetting("ResultAnalyticsIndexOperationStatus", status);
            return GetResultAnalyticsIndexOperationStatus();
        }

        public string GetResultAnalyticsIndexOperationStatus()
        {
            return GetSetting("ResultAnalyticsIndexOperationStatus", string.Empty);
        }

        /// <summary>
        /// The scheduled deletion of old jobs: on or off, age in days, time of day, whether the
        /// reports go too and whether they are backed up first, and where.
        /// </summary>
        public bool SaveScheduledJobDeletionInfo(bool enableJobDeletion, string noOfDaysOlder, string deletionTime,
            bool deleteJobReport, bool backupDeletedJobsReport, string backupReportLocation)
        {
            return SetSetting("EnableScheduledJobDeletion", enableJobDeletion.ToString()) && SetSetting("NoOfDaysOlderJobs", noOfDaysOlder)
                && SetSetting("ScheduledDeletionTime", deletionTime) && SetSetting("DeleteJobReport", deleteJobReport.ToString())
                && SetSetting("BackupDeletedJobsReport", backupDeletedJobsReport.ToString()) && SetSetting("BackupReportLocation", backupReportLocation);
        }

        public Dictionary<string, string> GetScheduledJobDeletionInfo()
        {
            return GetSettings("EnableScheduledJobDeletion", "NoOfDaysOlderJobs", "ScheduledDeletionTime", "DeleteJobReport",
                "BackupDeletedJobsReport", "BackupReportLocation");
        }

        /// <summary>
        /// The text of the default results XSL, stored GZip-compressed and Base64-encoded (as
        /// Developer.aspx stores it).
        /// </summary>
        public string GetDefaultResultsXSL()
        {
            byte[] zipped = Convert.FromBase64String(CommonProcess.Instance.GetCustomResourceFilesContent());
            using (StreamReader reader = new StreamReader(new GZipStream(new MemoryStream(zipped), CompressionMode.Decompress), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }

        #endregion

        #region Program settings

        /// <summary>
        /// An appSetting of the master's configuration (empty when it is not set).
        /// </summary>
        public string GetSystemConfigurationProperty(string propertyName)
        {
            return ConfigurationManager.AppSettings[propertyName] ?? string.Empty;
        }

        /// <summary>
        /// The report folder of the master's configuration (appSetting ReportPath).
        /// </summary>
        public string GetDefaultReportPath()
        {
            return GetSystemConfigurationProperty("ReportPath");
        }

        /// <summary>
        /// The shared (UNC) name of a local folder, so units reach it; the path itself when it is
        /// not inside a share.
        /// </summary>
        public string GetUNCPath(string path)
        {
            string unc = string.IsNullOrEmpty(path) ? string.Empty : IXMEBEX.Aurora.Shared.UNCPath.GetUncFromLocal(path);
            return string.IsNullOrEmpty(unc) ? path : unc;
        }

        /// <summary>
        /// Whether the units take floating licences (appSetting UseFloatingLicense), and the
        /// licence server's address and port.
        /// </summary>
        public bool IsFloatingLicenceInUse()
        {
            bool use;
            return bool.TryParse(ConfigurationManager.AppSettings["UseFloatingLicense"], out use) && use;
        }

        public string GetFloatingLicenseServerIP()
        {
            return GetSystemConfigurationProperty("FloatingLicenseServerIP");
        }

        public string GetFloatingLicenseServerPort()
        {
            return GetSystemConfigurationProperty("FloatingSiteLicenseServerPort");
        }

        #endregion
    }
}
