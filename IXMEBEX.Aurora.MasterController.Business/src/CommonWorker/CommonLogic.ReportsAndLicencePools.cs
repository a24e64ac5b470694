using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Business.SMTP;
using IXMEBEX.Aurora.MasterController.Data.CommonProvider;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Licence;

namespace IXMEBEX.Aurora.MasterController.Business.CommonWorker
{
    /// <summary>
    /// The job side of the common logic: report output settings, the licence pools the queue
    /// hands out (and the jobs holding them), job scripts, PDF and mail names, report copies.
    /// </summary>
    public partial class CommonLogic
    {
        private readonly HashSet<long> hardingFPAFilesInProcess = new HashSet<long>();
        private readonly HashSet<long> hardingFPA4KFilesInProcess = new HashSet<long>();
        private readonly HashSet<long> autoFixFilesInProcess = new HashSet<long>();
        private readonly HashSet<long> pvqFilesInProcess = new HashSet<long>();
        private readonly HashSet<long> tekMOSFilesInProcess = new HashSet<long>();

        #region Report output settings

        public bool GetIxtavikReportEnabledStatus()
        {
            return GetFlag("IxtavikReportEnabled");
        }

        public string GetIxtavikReportType()
        {
            return GetSetting("IxtavikReportType", "0");
        }

        public string GetIxtavikReportFolderPath()
        {
            return GetSetting("IxtavikReportFolderPath", string.Empty);
        }

        public bool GetAudioCorrectionCSVLogEnabledStatus()
        {
            return GetFlag("AudioLoudnessCorrectionCSVLogEnabled");
        }

        public string GetDolbyLoudnessFolderPath()
        {
            return GetSetting("DolbyLoudnessFolderPath", string.Empty);
        }

        public bool GetPseCertificateEnabledStatus()
        {
            return GetFlag("PseCertificatePdfEnabled");
        }

        public string GetPseCertificateFolderPath()
        {
            return GetSetting("PseCertificateFolderPath", string.Empty);
        }

        public string GetPseCertificatePdfFileNameFormat()
        {
            return GetSetting("PseCertificatePdfFileNameFormat", string.Empty);
        }

        /// <summary>
        /// The folder completed reports are copied to; the master's report folder when that copy
        /// is off (the service shares it as the report folder on every start).
        /// </summary>
        public string GetAuroraReportFolderPath()
        {
            return GetFlag("AuroraReportEnabled") ? GetSetting("AuroraReportFolderPath", string.Empty) : GetDefaultReportPath();
        }

        /// <summary>
        /// The folder PDF reports are copied to; empty when that copy is off.
        /// </summary>
        public string GetAuroraPdfReportFolderPath()
        {
            return GetFlag("AuroraPdfReportEnabled") ? GetSetting("AuroraPDFReportFolderPath", string.Empty) : string.Empty;
        }

        /// <summary>
        /// The report branding (see SaveCustomReportInfomration).
        /// </summary>
        public bool GetCustomReportsEnabledStatus()
        {
            return GetFlag("CustomReportStatus");
        }

        public string GetReportCustomLogoBase64String()
        {
            return GetSetting("CustomReportLogo", string.Empty);
        }

        public string GetReportCustomWebsiteText()
        {
            return GetSetting("ReportWebsiteText", string.Empty);
        }

        public string GetReportCustomWebsiteLinkValue()
        {
            return GetSetting("ReportWebsiteValue", string.Empty);
        }

        public string GetReportCustomMailText()
        {
            return GetSetting("ReportSupportMailText", string.Empty);
        }

        public string GetReportCustomMailValue()
        {
            return GetSetting("ReportSupportMailValue", string.Empty);
        }

        /// <summary>
        /// The results XSL the units format reports with: the stored default results XSL.
        /// </summary>
        public string GetCustomFormattedResultsXSL()
        {
            return GetDefaultResultsXSL();
        }

        /// <summary>
        /// The results XSL for the language of the reports; the stored XSL holds no texts of a
        /// language of its own, so it goes as it is.
        /// </summary>
        public string GetLanguageFormattedResultsXSL(string resultsXsl)
        {
            return resultsXsl;
        }

        /// <summary>
        /// Whether a media file's decryption key is looked for (a key location was set).
        /// </summary>
        public bool GetLookForDecryptionKeyProperty()
        {
            bool mediaContainerLocation;
            string location = GetDecryptionKeyLocation(out mediaContainerLocation);
            return mediaContainerLocation || !string.IsNullOrEmpty(location);
        }

        /// <summary>
        /// Whether side-car files of a media file are checked ("True"/"False", appSetting
        /// CheckSideCarFiles).
        /// </summary>
        public string GetCheckSideCarFilesProperty()
        {
            bool check;
            return (bool.TryParse(GetSystemConfigurationProperty("CheckSideCarFiles"), out check) && check).ToString();
        }

        /// <summary>
        /// The cores each unit process takes (appSetting CoreCountPerVU, 1 when unset).
        /// </summary>
        public string GetCoreCountPerVU()
        {
            string count = GetSystemConfigurationProperty("CoreCountPerVU");
            return string.IsNullOrEmpty(count) ? "1" : count;
        }

        /// <summary>
        /// The core count a unit is told to use: the configured count when more than one core
        /// per process is asked for, else 0 (the unit's own default).
        /// </summary>
        public int CheckCustomCoreCount(int coreCountPerVU, string skuVersion)
        {
            return coreCountPerVU > 1 ? coreCountPerVU : 0;
        }

        /// <summary>
        /// Writes an appSetting into the master's exe.config and reloads the section.
        /// </summary>
        public void setAppConfig(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        #endregion

        #region Licence pools

        /// <summary>
        /// A product feature of this edition ("True"/"False").
        /// </summary>
        public string GetFeature(Features feature)
        {
            return ProductInfo.Instance.GetFeature(feature);
        }

        /// <summary>
        /// Whether the licence allows HEVC and Dolby decoding ("True"/"False").
        /// </summary>
        public string GetHEVCEnabled()
        {
            string message;
            return LicenseFactory.Instance.GetHEVCEnabled(out message).ToString();
        }

        public string GetDolbyEnabled()
        {
            string message;
            return LicenseFactory.Instance.GetDolbyEnabled(out message).ToString();
        }

        public bool GetResultComparisonEnabled()
        {
            string message;
            return LicenseFactory.Instance.GetResultComparisonEnabled(out message);
        }

        /// <summary>
        /// The licensed units of each pool.
        /// </summary>
        public int HardingFPAUnitsCount
        {
            get { return LicenseFactory.Instance.GetHardingFPAUnitsCount(); }
        }

        public int HardingFPA4KUnitsCount
        {
            get { return LicenseFactory.Instance.GetHardingFPA4KUnitsCount(); }
        }

        public uint AutoFixCorrectionCount()
        {
            string message;
            return LicenseFactory.Instance.GetAutoFixCorrectionCount(out message);
        }

        public uint PVQLicenseCount()
        {
            string message;
            return LicenseFactory.Instance.GetPVQCount(out message);
        }

        public uint TekMosLicenseCount()
        {
            string message;
            return LicenseFactory.Instance.GetTekMOSCount(out message);
        }

        /// <summary>
        /// The units of each pool in use, as the queue keeps them within the processors it has.
        /// </summary>
        public int UsedHardingFPAUnits { get; set; }

        public int UsedAutoFixCorrection { get; set; }

        public int UsedPVQLicenseCount { get; set; }

        /// <summary>
        /// The jobs in process that hold a unit of each pool.
        /// </summary>
        public void CheckAndAddToHardingFPAFilesInProcess(long jobId)
        {
            lock (hardingFPAFilesInProcess)
            {
                hardingFPAFilesInProcess.Add(jobId);
            }
        }

        public void CheckAndAddToHardingFPA4KFilesInProcess(long jobId)
        {
            lock (hardingFPA4KFilesInProcess)
            {
                hardingFPA4KFilesInProcess.Add(jobId);
            }
        }

        public void CheckAndAddToAutoFixFilesInProcess(long jobId)
        {
            lock (autoFixFilesInProcess)
            {
                autoFixFilesInProcess.Add(jobId);
            }
        }

        public void CheckAndAddToPVQFilesInProcess(long jobId)
        {
            lock (pvqFilesInProcess)
            {
                pvqFilesInProcess.Add(jobId);
            }
        }

        public void CheckAndAddToTekMOSFilesInProcess(long jobId)
        {
            lock (tekMOSFilesInProcess)
            {
                tekMOSFilesInProcess.Add(jobId);
            }
        }

        public void RemoveFromHardingFPAFilesInProcess(long jobId)
        {
            lock (hardingFPAFilesInProcess)
            {
                hardingFPAFilesInProcess.Remove(jobId);
            }
        }

        public int GetCountOfHardingFPAFilesInProcess()
        {
            lock (hardingFPAFilesInProcess)
            {
                return hardingFPAFilesInProcess.Count;
            }
        }

        public int GetCountOfHardingFPA4KFilesInProcess()
        {
            lock (hardingFPA4KFilesInProcess)
            {
                return hardingFPA4KFilesInProcess.Count;
            }
        }

        public int GetCountOfAutoFixFilesInProcess()
        {
            lock (autoFixFilesInProcess)
            {
                return autoFixFilesInProcess.Count;
            }
        }

        public int GetCountOfPVQFilesInProcess()
        {
            lock (pvqFilesInProcess)
            {
                return pvqFilesInProcess.Count;
            }
        }

        public int GetCountOfTekMOSFilesInProcess()
        {
            lock (tekMOSFilesInProcess)
            {
                return tekMOSFilesInProcess.Count;
            }
        }

        public bool IsJobUsesHardingFPA(long jobId)
        {
            lock (hardingFPAFilesInProcess)
            {
                return hardingFPAFilesInProcess.Contains(jobId);
            }
        }

        public bool IsJobUsesHardingFPA4K(long jobId)
        {
            lock (hardingFPA4KFilesInProcess)
            {
                return hardingFPA4KFilesInProcess.Contains(jobId);
            }
        }

        /// <summary>
        /// Gives back every pool unit a job held.
        /// </summary>
        public void ReleaseUsedLicenses(long jobId)
        {
            foreach (HashSet<long> pool in new[] { hardingFPAFilesInProcess, hardingFPA4KFilesInProcess, autoFixFilesInProcess, pvqFilesInProcess, tekMOSFilesInProcess })
            {
                lock (pool)
                {
                    pool.Remove(jobId);
                }
            }
        }

        #endregion

        #region Jobs

        /// <summary>
        /// Whether a job's profile runs a script (at job start from its default conditions
        /// XML): "Yes"/"No", the script, its further arguments.
        /// </summary>
        public string[] readExecuteScritpDetailsFromDefaultCondXml(string defaultConditionsXml, string jobId)
        {
            return ReadScriptDetails(defaultConditionsXml, "AtStart");
        }

        /// <summary>
        /// Whether a job's profile runs a script when the job ends, from the default conditions
        /// the job ran with (branch.DefaultConditions.xml of its report folder).
        /// </summary>
        public string[] readExecuteScritpDetailsFromXml(string reportPath, long jobId)
        {
            return ReadScriptDetails(File.ReadAllText(Path.Combine(reportPath, "branch.DefaultConditions.xml")), string.Empty);
        }

        private static string[] ReadScriptDetails(string defaultConditionsXml, string suffix)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(defaultConditionsXml);
            XmlNode enabled = doc.SelectSingleNode("//*[local-name()='TemplateEnableScriptExecution" + suffix + "']");
            XmlNode script = doc.SelectSingleNode("//*[local-name()='TemplateScriptExePath" + suffix + "']");
            XmlNode args = doc.SelectSingleNode("//*[local-name()='TemplateScriptAdditionalArgs" + suffix + "']");
            bool run = enabled != null && enabled.InnerText.Trim().Equals("True", StringComparison.OrdinalIgnoreCase) && script != null;
            return new string[] { run ? "Yes" : "No", script == null ? string.Empty : script.InnerText.Trim(), args == null ? string.Empty : args.InnerText.Trim() };
        }

        /// <summary>
        /// Runs a job's script with its arguments and writes what it printed to the log file.
        /// </summary>
        public void ExecuteScript(string script, string arguments, string logFile, long jobId)
        {
            try
            {
                ProcessStartInfo start = new ProcessStartInfo(script, arguments);
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;
                start.RedirectStandardError = true;
                using (Process process = Process.Start(start))
                {
                    string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                    process.WaitForExit();
                    File.WriteAllText(logFile, output + "Exit code " + process.ExitCode + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Script " + script + " of job " + jobId + " failed: " + ex.Message, "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// The PDF file name (without extension) the name format gives for a job: %PRODUCT%,
        /// %JOB_ID% and %FILE_NAME% replaced, characters a file name cannot hold dropped; the
        /// default format when none is set.
        /// </summary>
        public string GetWellFormedPDFFileName(string jobId, string fileName, string productName, string pdfNameFormat, bool isPseReport, string reportStorageFolder)
        {
            string format = string.IsNullOrEmpty(pdfNameFormat) ? (isPseReport ? "%PRODUCT%-PSE-Certificate-Job-%JOB_ID%" : "%PRODUCT%-Report-Job-%JOB_ID%-File-%FILE_NAME%") : pdfNameFormat;
            if (format.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                format = format.Substring(0, format.Length - 4);
            }
            string name = ReplaceTokenWithValues(format, jobId, fileName, productName, reportStorageFolder);
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(invalid.ToString(), string.Empty);
            }
            return name;
        }

        /// <summary>
        /// Replaces %JOB_ID%, %FILE_NAME% and %PRODUCT% in a text (mail text, file name format).
        /// </summary>
        public string ReplaceTokenWithValues(string text, string jobId, string fileName, string productName, string reportSharePath)
        {
            return text.Replace("%JOB_ID%", jobId).Replace("%FILE_NAME%", fileName).Replace("%PRODUCT%", productName);
        }

        /// <summary>
        /// Copies a report folder (with its subfolders); false (logged) when it fails. The same
        /// folder written another way is not copied onto itself: false, as no second copy exists
        /// (the caller deletes the source of a copy made).
        /// </summary>
        public bool CopyReportFolder(string sourceFolder, string targetFolder)
        {
            try
            {
                if (Path.GetFullPath(sourceFolder).TrimEnd('/', '\\') == Path.GetFullPath(targetFolder).TrimEnd('/', '\\'))
                {
                    return false;
                }
                foreach (string file in Directory.GetFiles(sourceFolder, "*", SearchOption.AllDirectories))
                {
                    string target = Path.Combine(targetFolder, file.Substring(sourceFolder.TrimEnd('/', '\\').Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Copying report folder " + sourceFolder + " to " + targetFolder + " failed: " + ex.Message, "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                return false;
            }
        }

        /// <summary>
        /// Copies a job's Ixtavik report files into the Ixtavik report folder.
        /// </summary>
        public void CopyIxtavikReportFolder(string ixtavikReportFolder, string targetFolder)
        {
            if (Directory.Exists(ixtavikReportFolder))
            {
                CopyReportFolder(ixtavikReportFolder, targetFolder);
            }
        }

        /// <summary>
        /// Whether a job runs a CeriTalk (Ixtavik API) media file, and its job and media set names.
        /// </summary>
        public Dictionary<string, string> GetCeriTalkJobInfoByAuroraJob(string auroraJobId)
        {
            Dictionary<string, string> info = new Dictionary<string, string>();
            string mediaSetName = CeriTalkProcess.Instance.GetIxtavikMediaSetNameByAuroraJob(auroraJobId);
            info["IsCeriTalkJob"] = (mediaSetName != null).ToString();
            if (mediaSetName != null)
            {
                info["MediasetName"] = mediaSetName;
                info["JobName"] = CeriTalkProcess.Instance.GetIxtavikJobNameByAuroraJob(auroraJobId);
            }
            return info;
        }

        /// <summary>
        /// Sends a test e-mail to the address through the stored SMTP settings; false (logged)
        /// when none are stored or the server refuses it.
        /// </summary>
        public bool SendTestEmail(string toEmailAddress)
        {
            string server = string.Empty, from = string.Empty, port = string.Empty, user = string.Empty, password = string.Empty, subjectFormat = string.Empty;
            byte authenticationType = 0, connectionType = 0;
            try
            {
                if (!JobLogic.Instance.GetSMTPInfo(ref server, ref from, ref port, ref authenticationType, ref user, ref password, ref connectionType, ref subjectFormat))
                {
                    return false;
                }
                new MailSender().SendEmail(new List<string> { toEmailAddress }, new List<string>(), new List<string>(), from, Resource.Product + " test e-mail",
                    "This is a test e-mail from " + Resource.Product + ": the SMTP settings work.", server, port, new List<string>(), authenticationType, user, password, connectionType);
                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Test e-mail to " + toEmailAddress + " failed: " + ex.Message, "Master Controller Business", EventLogEntryType.Error, Resource.EventViewerFolder);
                return false;
            }
        }

        /// <summary>
        /// Stores a media file's IBI data and quality error data (with its index), by file name
        /// and size, for the API to hand out.
        /// </summary>
        public void SaveIBIData(string mediaName, long mediaSize, string ibiData)
        {
            CommonProcess.Instance.SaveMediaData("IBI", mediaName, mediaSize, System.Text.Encoding.ASCII.GetBytes(ibiData), null);
        }

        public void SaveQualityErrorData(string mediaName, long mediaSize, byte[] data, byte[] index)
        {
            CommonProcess.Instance.SaveMediaData("QualityError", mediaName, mediaSize, data, index);
        }

        #endregion
    }
}
