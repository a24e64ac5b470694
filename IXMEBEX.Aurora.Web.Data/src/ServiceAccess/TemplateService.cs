/*
 * Forwards the web site's template requests to the master's profile service through one
 * ProfileServiceContractClient held by the shared instance. Each method reads Channel, which makes
 * the client when none exists or the current one has faulted. It then makes one call and hands
 * back the result and any ref values. Validation reuses the service's profile validation operation
 * with the profile kind fixed to "Template". Names, ids and zip contents pass through unchanged,
 * and this class checks none of them itself.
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
using IXMEBEX.Aurora.Web.Data.ProfileProxy;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess
{
    /// <summary>
    /// The web site's access to the master's templates (served by its profile service).
    /// </summary>
    public class TemplateService
    {
        /// <summary>
        /// Shared by every caller of Instance, so its client field is one connection for all
        /// callers in the process.
        /// </summary>
        private static readonly TemplateService instance = new TemplateService();
        /// <summary>
        /// Replaced only when null or Faulted; a client in any other state keeps being used.
        /// </summary>
        private ProfileServiceContractClient client;

        public static TemplateService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The client's channel; a client faulted by a lost connection is replaced by a new one.
        /// </summary>
        private IProfileServiceContract Channel
        {
            get
            {
                if (client == null || client.State == CommunicationState.Faulted)
                {
                    client = new ProfileServiceContractClient();
                }
                return client.Channel;
            }
        }

        /// <summary>
        /// Validates a template's XML (its branches) by the master's template branch schema.
        /// </summary>
        public bool ValidateTemplateXml(string xml, ref List<ValidationError> errors)
        {
            // The literal "Template" is the profile kind passed to the shared validation
            // operation. Because errors is ref, after the call the caller's variable holds the
            // list the service sent back.
            return Channel.ValidateProfileXml(xml, "Template", ref errors);
        }

        public bool CheckTemplateNameExists(string templateName)
        {
            return Channel.CheckTemplateNameExists(templateName);
        }

        public bool CopyTemplate(int templateId, string templateName)
        {
            return Channel.CopyTemplate(templateId, templateName);
        }

        public bool DeleteTemplate(int templateId, ref string errorMessage)
        {
            return Channel.DeleteTemplate(templateId, ref errorMessage);
        }

        /// <summary>
        /// isDeleteUnusedBranch is forwarded as given, and errorMessage receives the service's
        /// message by ref.
        /// </summary>
        public bool DeleteTemplateWithUnUnsedBranch(int templateId, bool isDeleteUnusedBranch, ref string errorMessage)
        {
            return Channel.DeleteTemplateWithUnUnsedBranch(templateId, isDeleteUnusedBranch, ref errorMessage);
        }

        public ProfileTemplateContract GetTemplateById(int templateId)
        {
            return Channel.GetTemplateById(templateId);
        }

        public ProfileTemplateContract GetTemplateByName(string templateName)
        {
            return Channel.GetTemplateByName(templateName);
        }

        public byte[] GetTemplateZipBytes(string templateName)
        {
            return Channel.GetTemplateZipBytes(templateName);
        }

        public List<ProfileTemplateContract> GetTemplates()
        {
            return Channel.GetTemplates();
        }

        public List<string> GetUnUsedBranchesList(List<int> templateIdListObj)
        {
            return Channel.GetUnUsedBranchesList(templateIdListObj);
        }

        public bool ImportTemplate(byte[] templateZipFileContent, string templateZipFileName)
        {
            return Channel.ImportTemplate(templateZipFileContent, templateZipFileName);
        }

        /// <summary>
        /// Unlike ImportTemplate, this returns the service's error text through the ref error
        /// argument. Both methods send the whole zip as one byte array in a single call.
        /// </summary>
        public bool ImportTemplateWithValidation(byte[] templateZipFileContent, string templateZipFileName, ref string error)
        {
            return Channel.ImportTemplateWithValidation(templateZipFileContent, templateZipFileName, ref error);
        }

        public bool RenameTemplate(int templateId, string templateName, ref string error)
        {
            return Channel.RenameTemplate(templateId, templateName, ref error);
        }

        /// <summary>
        /// Both newTemplateId and errorMessage come back by ref, so the caller reads the new id
        /// from its own variable after the call, not from template.
        /// </summary>
        public bool SaveTemplate(ProfileTemplateContract template, ref int newTemplateId, ref string errorMessage)
        {
            return Channel.SaveTemplate(template, ref newTemplateId, ref errorMessage);
        }

        /// <summary>
        /// The four profile ids are passed by position in the order audio report, default, QC
        /// tests, file read. Swapping two of these int arguments still compiles, so the order must
        /// match the service's.
        /// </summary>
        public bool UpdateTemplateXml(int templateId, string templateXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
        {
            return Channel.UpdateTemplateXml(templateId, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
        }
    }
}
