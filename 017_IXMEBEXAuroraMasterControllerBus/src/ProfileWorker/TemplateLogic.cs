using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.ProfileWorker
{
    /// <summary>
    /// Singleton front for the profile templates (a template joins four branch profiles: QC
    /// tests, default conditions, audio layout and file read conditions). It wraps the stored
    /// templates in ProfileTemplateContract and logs failures instead of throwing.
    /// </summary>
    public class TemplateLogic
    {
        private static TemplateLogic instance = null;

        private const string CLASS_NAME = "Master Controller Business::TemplateLogic";

        private TemplateLogic()
        {
        }

        public static TemplateLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TemplateLogic();
                }
                return instance;
            }
        }

        private void WriteError(string errorMessage)
        {
            EventLogger.WriteToEventLog(errorMessage, CLASS_NAME, EventLogEntryType.Error, Resource.EventViewerFolder);
        }

        /// <summary>
        /// Every profile template.
        /// </summary>
        public List<ProfileTemplateContract> GetTemplates()
        {
            List<ProfileTemplateContract> templates = new List<ProfileTemplateContract>();
            try
            {
                templates = ProfileProcess.Instance.GetTemplates().Select(item => new ProfileTemplateContract(item)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.ToString());
            }
            return templates;
        }

        /// <summary>
        /// The profile template with that id, or null.
        /// </summary>
        public ProfileTemplateContract GetTemplateById(int templateId)
        {
            try
            {
                Template template = TemplateProcess.Instance.GetTemplateById(templateId);
                return template == null ? null : new ProfileTemplateContract(template);
            }
            catch (Exception ex)
            {
                WriteError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// The profile template of that name, or null.
        /// </summary>
        public ProfileTemplateContract GetTemplateByName(string templateName)
        {
            try
            {
                Template template = ProfileProcess.Instance.GetTemplateByName(templateName);
                return template == null ? null : new ProfileTemplateContract(template);
            }
            catch (Exception ex)
            {
                WriteError(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Whether a profile template of that name exists.
        /// </summary>
        public bool CheckTemplateNameExists(string templateName)
        {
            return ProfileProcess.Instance.CheckTemplateNameExists(templateName);
        }

        /// <summary>
        /// Whether a profile template of that name exists (the API's name for the check).
        /// </summary>
        public bool IsTemplateNameExists(string templateName)
        {
            return CheckTemplateNameExists(templateName);
        }

        /// <summary>
        /// Adds the template (Id 0) or updates it; newTemplateId is its id.
        /// </summary>
        public bool SaveTemplate(ProfileTemplateContract template, ref int newTemplateId, ref string errorMessage)
        {
            return ProfileProcess.Instance.SaveTemplate(template.Id, template.Name, template.IsActive, template.Xml, template.ProfileDefaultId,
                template.ProfileAudioReportId, template.ProfileFileReadId, template.ProfileQcTestsId, template.IsCreatedFromAPI,
                ref newTemplateId, ref errorMessage);
        }

        /// <summary>
        /// Adds an active template made by the API from its XML and its four branch profiles;
        /// id is the new template's id (0 when it could not be stored, which is logged).
        /// </summary>
        public bool SaveTemplateFromXML(string templateName, string templateXml, int qcTestsId, int defaultId, int audioReportId, int fileReadId, out int id)
        {
            id = 0;
            string errorMessage = string.Empty;
            bool result = ProfileProcess.Instance.SaveTemplate(0, templateName, true, templateXml, defaultId, audioReportId, fileReadId, qcTestsId, true, ref id, ref errorMessage);
            if (!result)
            {
                WriteError(errorMessage);
            }
            return result;
        }

        /// <summary>
        /// Stores the template's XML and branch ids.
        /// </summary>
        public bool UpdateTemplateXml(int templateId, string templateXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
        {
            return ProfileProcess.Instance.UpdateTemplateXml(templateId, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
        }

        /// <summary>
        /// Deletes the template; its branch profiles stay.
        /// </summary>
        public bool DeleteTemplate(int templateId, ref string errorMessage)
        {
            return ProfileProcess.Instance.DeleteTemplate(templateId, ref errorMessage);
        }

        /// <summary>
        /// Deletes the template and its hidden branch profiles (those made for it alone, e.g. by
        /// an API request); visible branches may be shared and stay.
        /// </summary>
        public bool DeleteTemplateAndTemplateBranches(int templateId, ref string errorMessage)
        {
            ProfileTemplateContract template = GetTemplateById(templateId);
            if (template == null)
            {
                errorMessage = "Template not found";
                return false;
            }
            List<int> branches = new ProfileContract[] { template.ProfileFileRead, template.ProfileDefault, template.ProfileAudioReport, template.ProfileQcTests }
                .Where(branch => branch != null && !branch.Visibility).Select(branch => branch.Id).ToList();
            bool result = DeleteTemplate(templateId, ref errorMessage);
            foreach (int profileId in branches)
            {
                result = ProfileLogic.Instance.DeleteProfile(profileId, ref errorMessage) && result;
            }
            return result;
        }
    }
}
