using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data.CommonProvider;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.CommonWorker
{
    /// <summary>
    /// Master-wide settings kept in the database (quarantine, file selector, XML/PDF output,
    /// custom resources) and this master's identity as the WCF host stamps it on the units.
    /// </summary>
    public class CommonLogic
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
    }
}
