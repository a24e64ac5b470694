using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Logic;
namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    /// <summary>
    /// Thin presenter over the JobProcess and CommonProcess singletons. Most members forward their
    /// arguments unchanged. The Bind methods also copy the stored values into Web Forms controls.
    /// </summary>
    public class SettingsPresenter
    {      
        
        /// <summary>
        /// Save Universal Time Codes.
        /// </summary>
        /// <param name="startTimeCode"></param>
        /// <param name="endTimeCode"></param>
        public void SaveUniversalTimeCodes(string startTimeCode, string endTimeCode, ref string errorMessage)
        {
            // The errorMessage is passed by ref, so whatever JobProcess writes into it reaches the
            // calling page.
            JobProcess.Instance.SaveUniversalTimeCodes(startTimeCode, endTimeCode, ref errorMessage);
        }
        /// <summary>
        /// Get Universal Time Codes
        /// </summary>
        /// <param name="txtStartTime"></param>
        /// <param name="txtEndTime"></param>
        public void BindTimeCodes(TextBox txtStartTime, TextBox txtEndTime)
        {
            // These locals start empty. They are only copied into the text boxes when the lookup
            // reports success.
            string startTimeCode = String.Empty;
            string endTimeCode = string.Empty;
            bool result = false;
            result = JobProcess.Instance.GetUniversalTimeCodes(ref startTimeCode, ref endTimeCode);
            // When the lookup returns false the text boxes keep their current text. Unlike
            // BindSMTPInfo, nothing is cleared here.
            if (result)
            {
                txtStartTime.Text = startTimeCode;
                txtEndTime.Text = endTimeCode;

            }
        }

        /// <summary>
        /// Save SMTP Information
        /// </summary>
        /// <param name="serverIPAddress"></param>
        /// <param name="fromEmailId"></param>
        /// <returns></returns>
        public bool SaveSMTPInfo(string serverIPAddress, string fromEmailId, string portNumber, byte authenticationType, string emailUser, string emailPassword, byte connectionType, string emailSubjectFormat, ref string errorMessage)
        {
            // Every field, including the password, is forwarded exactly as entered. The bool
            // result and errorMessage both come from JobProcess.
            return JobProcess.Instance.SaveSMTPInfo(serverIPAddress, fromEmailId, portNumber, authenticationType, emailUser, emailPassword, connectionType, emailSubjectFormat, ref errorMessage);
        }
        /// <summary>
        /// Send Test Email
        /// </summary>
        /// <param name="toEmailAddress"></param>
        /// <returns></returns>
        public bool SendTestEmail(string toEmailAddress)
        {
            return CommonProcess.Instance.SendTestEmail(toEmailAddress);
        }
        /// <summary>
        /// Get SMTP Information
        /// </summary>
        /// <param name="serverIPAddress"></param>
        /// <param name="fromEmailId"></param>
        /// <returns></returns>
        public bool GetSMTPInfo(ref string serverIPAddress, ref string fromEmailId, ref string portNumber, ref byte authenticationType, ref string emailUser, ref string emailPassword, ref byte connectionType, ref string emailSubjectFormat)
        {
            // All eight values come back through ref parameters. The caller's initial values stay
            // in place for anything the lookup does not assign.
            return JobProcess.Instance.GetSMTPInfo(ref serverIPAddress, ref fromEmailId, ref portNumber, ref authenticationType, ref emailUser, ref emailPassword, ref connectionType, ref emailSubjectFormat);
        }
        /// <summary>
        /// Get SMTPInfo
        /// </summary>
        /// <param name="txtSMTPServerIPAddress"></param>
        /// <param name="txtFromEmailId"></param>
        public void BindSMTPInfo(TextBox txtSMTPServerIPAddress, TextBox txtFromEmailId,TextBox txtSMTPPortNumber,RadioButton sendUsingDefaultCredentials,RadioButton sendAnonymously,TextBox txtEmailUser,TextBox txtEmailPassword,RadioButton connectionTypeTls,RadioButton connectionTypeNone, TextBox emailSubjectFormatText)
        {
            string serverIPAddress = String.Empty;
            string fromEmailId = string.Empty;
            string portNumber = String.Empty;
            byte authenticationType=0;
            bool result = false;
            // The value 2 is the one compared against the stored connection type. A stored 2
            // checks the TLS button. Any other value, including the initial 0, checks None.
            byte connectionType=2;
            string emailUser = string.Empty;
            string emailPassword = string.Empty;
            // The stored connection type is read into this separate variable, so the comparison
            // value 2 above is never overwritten by the lookup.
            byte connectionTypeValue=0;
            string emailSubjectFormat = string.Empty;

            // connectionTypeValue is passed here, not connectionType. Swapping the two would make
            // the TLS check compare the stored value with itself.
            result = JobProcess.Instance.GetSMTPInfo(ref serverIPAddress, ref fromEmailId, ref portNumber, ref authenticationType, ref emailUser, ref emailPassword, ref connectionTypeValue, ref emailSubjectFormat);
            if (result)
            {
                txtSMTPServerIPAddress.Text = serverIPAddress;
                txtFromEmailId.Text = fromEmailId;
                txtSMTPPortNumber.Text = portNumber;
                txtEmailUser.Text = emailUser;
                txtEmailPassword.Text = emailPassword;
                emailSubjectFormatText.Text = emailSubjectFormat;
                // A stored authenticationType of 0 selects default credentials. Any nonzero value
                // selects anonymous sending. Each radio pair is set together, so exactly one
                // button of each pair ends up checked.
                if (authenticationType == 0)
                {
                    sendUsingDefaultCredentials.Checked = true;
                    sendAnonymously.Checked = false;
                }
                else
                {
                    sendUsingDefaultCredentials.Checked = false;
                    sendAnonymously.Checked = true;
                }

                if (connectionTypeValue == connectionType)
                {
                    connectionTypeTls.Checked = true;
                    connectionTypeNone.Checked = false;
                }
                else
                {
                    connectionTypeTls.Checked = false;
                    connectionTypeNone.Checked = true;
                }
            }
            else
            {
                // On a failed lookup every field is blanked and both radio pairs are reset to None
                // and default credentials. This keeps values from an earlier bind from staying on
                // the page.
                txtSMTPServerIPAddress.Text = string.Empty;
                txtFromEmailId.Text = string.Empty;
                txtSMTPPortNumber.Text = string.Empty;
                txtEmailUser.Text = string.Empty;
                txtEmailPassword.Text = string.Empty;
                emailSubjectFormatText.Text = string.Empty;
                connectionTypeTls.Checked = false;
                connectionTypeNone.Checked = true;
                sendUsingDefaultCredentials.Checked = true;
                sendAnonymously.Checked = false;
            }
        }
        /// <summary>
        /// Toggle Multi Core Support for reporting
        /// </summary>
        /// <returns></returns>

        public string toggleMultiCore()
        {
            // Returns whatever SetMultiCoreSupportStatus yields, converted to text with ToString.
            return CommonProcess.Instance.SetMultiCoreSupportStatus().ToString();
        }

        /// <summary>
        /// Get name of the running Slave Service Name
        /// </summary>
        /// <returns></returns>
        public string getSlaveServiceName()
        {
            return CommonProcess.Instance.GetSlaveServiceName();
        }


        /// <summary>
        /// Update PDF File Name Format
        /// </summary>
        /// <param name="value"></param>
        public void UpdatePdfFileNameForamt(string value)
        {
            // The format text is forwarded as given, with no checks in this layer.
            CommonProcess.Instance.UpdatePdfFileNameFormat(value);
        }

        /// <summary>
        /// Get PDF File Name Format
        /// </summary>
        /// <returns></returns>
        public string GetPdfFileNameFormat()
        {
            return CommonProcess.Instance.GetPdfFileNameFormat();
        }


        #region EnableQuarantine

        /// <summary>
        /// These static fields are shared by every request and every presenter instance in the
        /// application domain. Each call to GetQuarantineLocation overwrites both of them.
        /// </summary>
        public static bool EnableQuarantine = false;
        public static string QuarantineLocation = String.Empty;
        

        /// <summary>
        /// This routine sets if the files needs to be moved to quarantine folder in case it fails.
        /// </summary>
        /// <param name="enable"></param>
        /// <param name="location"></param>
        /// <returns></returns>
        public bool SetQuarantineLocation(bool enable, string location)
        {
            return CommonProcess.Instance.SetQuarantineLocation(enable, location);
        }

        /// <summary>
        /// This sets GetQuarantinePath in CommonProcess
        /// </summary>
        /// <returns></returns>
        public void GetQuarantineLocation()
        {
            // The out parameters write straight into the shared static fields. Read
            // EnableQuarantine and QuarantineLocation only after this call.
            CommonProcess.Instance.GetQuarantineLocation(out EnableQuarantine, out QuarantineLocation);
        }

        #endregion

        #region Media MD5 hash

        /// <summary>
        /// Configure if the MD5 Check sum should be computed for the media entries in the Results report
        /// </summary>
        /// <param name="enableHashCreation"></param>
        public bool SetMD5HashOption(bool enableHashCreation)
        {
            return CommonProcess.Instance.SetMD5HashOption(enableHashCreation);
        }

        /// <summary>
        /// Returns if the MD5 Check sum is enabled for the media entries in the Results report
        /// </summary>
        /// <returns></returns>
        public bool GetMD5HashEnabledStatus()
        {
            return CommonProcess.Instance.GetMD5HashEnabledStatus();
        }
        #endregion
               
        #region SequenceFile wait duration

        /// <summary>
        /// Sets the duration in seconds for which Aurora will wait while trying to read and populate the details for a sequence file.
        /// </summary>
        /// <param name="duration"></param>
        /// <returns></returns>
        public bool SetSequenceFileReadWaitDuration(int duration)
        {
            // The duration is in seconds, per the summary above, and is forwarded without range
            // checks.
            return CommonProcess.Instance.SetSequenceFileReadWaitDuration(duration);
        }

        /// <summary>
        /// Returns the duration in seconds for which Aurora will wait while trying to read and populate the details for a sequence file.
        /// </summary>
        /// <returns></returns>
        public int GetSequenceFileReadWaitDuration()
        {
            return CommonProcess.Instance.GetSequenceFileReadWaitDuration();
        }

        #endregion
        
        #region Set and Get Global Sequence File Properties for processing

        /// <summary>
        /// Sets the decoding frame rate to be used while processing sequence files
        /// </summary>
        /// <param name="rate"></param>
        /// <returns></returns>
        public bool SetSequenceFileFrameRate(string rate)
        {
            return CommonProcess.Instance.SetSequenceFileFrameRate(rate);
        }

        /// <summary>
        /// Gets the decoding frame rate to be used while processing sequence files
        /// </summary>
        /// <returns></returns>
        public string GetSequenceFileFrameRate()
        {
            return CommonProcess.Instance.GetSequenceFileFrameRate();
        }

        /// <summary>
        /// Sets the number of frames to skip while processing sequence files
        /// </summary>
        /// <param name="skipFrames"></param>
        /// <returns></returns>
        public bool SetSequenceFileSkipFrames(int skipFrames)
        {
            // The skip count is forwarded as given. Zero and negative values are not rejected
            // here.
            return CommonProcess.Instance.SetSequenceFileSkipFrames(skipFrames);
        }

        /// <summary>
        /// Gets the number of frames to skip while processing sequence files
        /// </summary>
        /// <returns></returns>
        public int GetSequenceFileSkipFrames()
        {
            return CommonProcess.Instance.GetSequenceFileSkipFrames();
        }

        #endregion

        #region Custom Report : Branding XML reports
        /// <summary>
        /// Retrieves the Custom report logo and valid accompanying info from the AuroraConfiguration DB table.
        /// The returned dictionary can be used to check the value of key
        /// -bIsCustomLogoEnabled (test for "0" or "1")
        /// -strCustomLogoPath (string)
        /// -strWebsiteText (string)
        /// -strWebsiteLink (containing hyperlink)
        /// -strMailText (string)
        /// -strMailLink (containing mailto: hyperlink) 
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetCustomReportInformation()
        {
            return CommonProcess.Instance.GetCustomReportInformation();
        }

        /// <summary>
        /// Submit the custom report information into the AuroraConfiguration DB table.
        /// There are 5 settings : enable/disable logo, logo path, website link & mail link.
        /// </summary>
        /// <param name="customLogoEnabled"></param>
        /// <param name="customReportLogoPath"></param>
        /// <param name="websiteText"></param>
        /// <param name="websiteLink"></param>
        /// <param name="mailText"></param>
        /// <param name="mailLink"></param>
        /// <returns></returns>
        public bool SaveCustomReportInfomration(bool customLogoEnabled, string customReportLogoPath, string websiteText, string websiteLink, string mailText, string mailLink)
        {
            // Arguments are passed by position. The four text parameters are all strings, so
            // swapping two of them still compiles.
            return CommonProcess.Instance.SaveCustomReportInfomration(customLogoEnabled, customReportLogoPath, websiteText, websiteLink, mailText, mailLink);
        }

        #endregion

        #region XML Output CompatibilitY
        /// <summary>
        /// Retrieves the XML compatibility configuration from the AuroraConfiguration DB table.
        /// The returned dictionary can be used to check the value of key
        /// -AuroraReportEnabled (Test for true/false)
        /// -AuroraReportFolderPath (string)
        /// -IxtavikReportEnabled (Test for true/false-reportType {OT | DT})
        /// -IxtavikReportFolderPath (string)
        /// -FimsebuReportEnabled (Test for true/false)
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetXMLOutputCompatibilityInfo()
        {
            return CommonProcess.Instance.GetXMLOutputCompatibilityInfo();
        }

        /// <summary>
        /// Submit the XML output compatibility information into the AuroraConfiguration DB table.
        /// 3 output types : Aurora Report, Ixtavik Report, FIMS-EBU Report
        /// </summary>
        /// <param name="auroraReportEnabled"></param>
        /// <param name="auroraReportFolderPath"></param>
        /// <param name="ixtavikReportEnabled"></param>
        /// <param name="ixtavikReportType"></param>
        /// <param name="ixtavikReportFolderPath"></param>
        /// <param name="fimsebuReportEnabled"></param>
        /// <returns></returns>
        public bool SaveXMLOutputCompatibilityInfo(bool auroraReportEnabled,
            string auroraReportFolderPath,
            bool ixtavikReportEnabled,
            string ixtavikReportType,
            string ixtavikReportFolderPath,
            bool fimsebuReportEnabled,
            bool audioLoudnessCorrectionCSVLogEnabled,
            string dolbyLoudnessFolderPath,
            bool pseCertificatePdfEnabled,
            string pseCertificateFolderPath,
            string pseCertificateFileNameFormat,
            bool auroraPdfReportEnabled,
            string auroraPdfReportFolderPath,
            string auroraPdfFileNameFormat)
        {
            // All fourteen arguments go in declaration order. Neighbouring bools and strings mean
            // a swapped pair compiles silently, so keep this list aligned with the parameter list.
            return CommonProcess.Instance.SaveXMLOutputCompatibilityInfo(auroraReportEnabled, auroraReportFolderPath, ixtavikReportEnabled,
                ixtavikReportType, ixtavikReportFolderPath, fimsebuReportEnabled, audioLoudnessCorrectionCSVLogEnabled,
                dolbyLoudnessFolderPath, pseCertificatePdfEnabled, pseCertificateFolderPath, pseCertificateFileNameFormat, 
                auroraPdfReportEnabled, auroraPdfReportFolderPath, auroraPdfFileNameFormat);
        }
        #endregion

        #region Supplemental Location format in Event result
        /// <summary>
        /// Submit the QC event location infomation into the AuroraConfiguration DB table.
        /// </summary>
        /// <param name="frameCount"></param>
        /// <param name="GOP"></param>
        /// <param name="msRuntime"></param>
        /// <param name="frameTimecodeRelToStartTimeCode"></param>
        /// <param name="frameTimecodeRelFromStartTimeCode"></param>
        /// <returns></returns>
        public bool SetQCEventLocationInfo(string frameCount,
            string GOP,
            string msRuntime,
            string frameTimecodeRelToStartTimeCode,
            string frameTimecodeRelFromStartTimeCode)
        {
            // All five location settings are strings passed by position, so their order must match
            // CommonProcess.
            return CommonProcess.Instance.SetQCEventLocationInfo(frameCount, GOP, msRuntime, frameTimecodeRelToStartTimeCode, frameTimecodeRelFromStartTimeCode);
        }

        /// <summary>
        /// Get supplemental Location format in Event result
        /// </summary>
        /// <returns></returns>
        public bool GetQCEventLocationInfo(out Dictionary<string, string> qcEventsLocationInfo)
        {
            // The dictionary is produced by CommonProcess through the out parameter. The bool
            // result reports whether the read succeeded.
            return CommonProcess.Instance.GetQCEventLocationInfo(out qcEventsLocationInfo);
        }
        #endregion

        #region EBU Test Code Display Mode
        /// <summary>
        /// Set the way QC Events are displayed on the Results page
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        public bool SetEBUTestCodeDisplayMode(int mode)
        {
            // The mode is set as an int but read back as a string by GetEBUTestCodeDisplayMode.
            return CommonProcess.Instance.SetEBUTestCodeDisplayMode(mode);
        }

        /// <summary>
        /// Get the way QC Events are displayed on the Results page
        /// </summary>
        /// <returns></returns>
        public string GetEBUTestCodeDisplayMode()
        {
            // Returns the stored mode as text. Callers comparing it with an int mode must convert
            // it first.
            return CommonProcess.Instance.GetEBUTestCodeDisplayMode();
        }
        #endregion

        /// <summary>
        /// Set whether the Advanced Audio Reporting node should be added to the XML reports 
        /// </summary>
        /// <param name="genAdvancedRep"></param>
        public void SetAdvancedAudioReportEnabled(bool genAdvancedRep)
        {
            CommonProcess.Instance.SetAdvancedAudioReportEnabled(genAdvancedRep);
        }

        /// <summary>
        /// Get whether the Advanced Audio Reporting node is being added to the XML reports 
        /// </summary>
        /// <returns></returns>
        public bool GetAdvancedAudioReportEnabled()
        {
            bool genAdvancedRep = CommonProcess.Instance.GetAdvancedAudioReportEnabled();
            return genAdvancedRep;
        }

        #region 4-audio layout inspect

        /// <summary>
        /// Set the Audio Service Map configuration for global use. If set other options like file based mapping won't work.
        /// </summary>
        /// <param name="asm"></param>
        public void SetGlobalAudioServiceMap(string asm)
        {
            // Per the summary, once a global map is set, other mapping options such as file-based
            // mapping do not apply.
            CommonProcess.Instance.SetGlobalAudioServiceMap(asm);
        }

        /// <summary>
        /// Get the Audio Service Map configuration for global use.
        /// </summary>
        /// <returns></returns>
        public string GetGlobalAudioServiceMap()
        {
            return CommonProcess.Instance.GetGlobalAudioServiceMap();
        }

        /// <summary>
        /// Set the force stereo pairing configuration for global use.
        /// </summary>
        public void SetGlobalAudioServiceMapForceStereoPair(bool force)
        {
            CommonProcess.Instance.SetGlobalAudioServiceMapForceStereoPair(force);
        }

        /// <summary>
        /// Get the force stereo pairing configuration for global use.
        /// </summary>
        /// <returns></returns>
        public bool GetGlobalAudioServiceMapForceStereoPair()
        {
            return CommonProcess.Instance.GetGlobalAudioServiceMapForceStereoPair();
        }

        #endregion 4-audio layout inspect

        #region GlobalAc3CrcCheckDisabled
        /// <summary>
        /// Sets a limited value of global configuration for use by the Aurora Engine to override the use in profile
        /// </summary>
        /// <param name="disabled"></param>
        public void SetGlobalAc3CrcCheckDisabled(bool disabled)
        {
            // Per the summary, this global value is meant to override the profile setting.
            CommonProcess.Instance.SetGlobalAc3CrcCheckDisabled(disabled);
        }

        /// <summary>
        /// Get whether the AC-3 CRC check is disabled globally.
        /// </summary>
        /// <returns></returns>
        public bool GetGlobalAc3CrcCheckDisabled()
        {
            return CommonProcess.Instance.GetGlobalAc3CrcCheckDisabled();
        }
        #endregion global value

        #region Analytics Fingerprint Compare
        public void SetAnalyticsFingerprintCompareEnabled(bool enabled)
        {
            CommonProcess.Instance.SetAnalyticsFingerprintCompareEnabled(enabled);
        }

        public bool GetAnalyticsFingerprintCompareEnabled()
        {
            return CommonProcess.Instance.GetAnalyticsFingerprintCompareEnabled();
        }
        #endregion Analytics Fingerprint Compare

        #region Multi core enhancements for Cloud
        public string GetCoreCountPerVU()
        {
            // The core count travels as a string in both directions.
            return CommonProcess.Instance.GetCoreCountPerVU();
        }

        public bool SetCoreCountPerVU(string val)
        {
            return CommonProcess.Instance.SetCoreCountPerVU(val);
        }

        /// <summary>
        /// Returns the upper limit as text, from MaxCoreCountPerVUAsString.
        /// </summary>
        public string MaxCoreCountPerVU()
        {
            return CommonProcess.Instance.MaxCoreCountPerVUAsString();
        }

        #endregion Multi core enhancements for Cloud

        #region Decryption key location
        public void SetDecryptionKeyLocation(bool mediaContainerLocatio,string locationPath)
        {
            CommonProcess.Instance.SetDecryptionKeyLocation(mediaContainerLocatio, locationPath);
        }

        /// <summary>
        /// Returns the location path. The mediaContainerLocatio flag comes back through the out
        /// parameter.
        /// </summary>
        public string GetDecryptionKeyLocation(out bool mediaContainerLocatio)
        {
            return CommonProcess.Instance.GetDecryptionKeyLocation(out mediaContainerLocatio);
        }
        #endregion Decryption key location

        #region Timecode
        /// <summary>
        /// The order is stored as the given string, with no parsing in this layer.
        /// </summary>
        public void SetTimecodeOrder(string timecodeOrder)
        {
            CommonProcess.Instance.SetTimecodeOrder(timecodeOrder);
        }

        public string GetTimecodeOrder()
        {
            return CommonProcess.Instance.GetTimecodeOrder();
        }

        public void SetCalcTimecodeBasedOnFrameNum(bool enabled)
        {
            CommonProcess.Instance.SetCalcTimecodeBasedOnFrameNum(enabled);
        }

        public bool GetCalcTimecodeBasedOnFrameNum()
        {
            return CommonProcess.Instance.GetCalcTimecodeBasedOnFrameNum();
        }

        #endregion Timecode

        #region Multi-Tenant
        public void SetMultiTenantUsing(bool multiTenantUsing)
        {
            CommonProcess.Instance.SetMultiTenantUsing(multiTenantUsing);
        }

        public bool GetMultiTenantUsing()
        {
            return CommonProcess.Instance.GetMultiTenantUsing();
        }
        #endregion

        #region Scheduled Job Deletion
        /// <summary>
        /// Sets Job Deletion Information.
        /// </summary>
        /// <param name="isEnableJobDeletion"></param>
        /// <param name="noOfDaysStr"></param>
        /// <param name="deletionTimeStr"></param>
        /// <param name="isDeleteJobReport"></param>
        /// <param name="isBackupDeletedJobs"></param>
        /// <param name="fileSelectorPath"></param>
        public void SaveScheduledJobDeletionInfo(bool isEnableJobDeletion, string noOfDaysStr, string deletionTimeStr, bool isDeleteJobReport, bool isBackupDeletedJobs, string fileSelectorPath)
        {
            // noOfDaysStr and deletionTimeStr are passed through as raw page text, unparsed.
            CommonProcess.Instance.SaveScheduledJobDeletionInfo(isEnableJobDeletion, noOfDaysStr, deletionTimeStr, isDeleteJobReport, isBackupDeletedJobs, fileSelectorPath);
        }
        /// <summary>
        /// Gets Job Deletion Information
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetScheduledJobDeletionInfo()
        {
            Dictionary<string, string> objjobsDeletionInfo = CommonProcess.Instance.GetScheduledJobDeletionInfo();
            // The status is added under "ScheduledJobDeletionStatus". Dictionary.Add throws
            // ArgumentException if the returned dictionary already holds that key.
            objjobsDeletionInfo.Add("ScheduledJobDeletionStatus", CommonProcess.Instance.GetScheduledJobDeletionStatus());
            return objjobsDeletionInfo;
        }
        /// <summary>
        /// Gets Scheduled Job Deletion Status
        /// </summary>
        /// <returns></returns>
        public string GetScheduledJobDeletionStatus()
        {
            // This is the same status value that GetScheduledJobDeletionInfo merges into its
            // dictionary.
            return CommonProcess.Instance.GetScheduledJobDeletionStatus();
        }
        #endregion
    }
}
