/*
 * TemplateProcess is a lazily created single instance that passes template reads and writes to
 * TemplateService and mixes in profile lookups from ProfileService and ProfileProcess. A template
 * links four profiles by id: audio layout and reporting, default conditions, QC tests and file
 * read. SaveOutputInactiveTemplate is the main composed path. It first saves the four output
 * profiles in a fixed order through SaveOutputProfile, which builds each profile name with
 * GetOutputProfileName and then updates or inserts. It then updates or inserts the template
 * itself, and returns 0 on any failure. The XML getters return string.Empty, not null, when the
 * template, the linked profile or its XML is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    ///<summary>Template Process class</summary>
    public class TemplateProcess
    {
        /// <summary>
        /// Shared by every caller of Instance. It stays null until Instance is first read, and
        /// after that the same object is reused.
        /// </summary>
        private static TemplateProcess instance;

        /// <summary>
        /// Private so that Instance is the only way to obtain a TemplateProcess.
        /// </summary>
        private TemplateProcess() { }

        //version 4.0.6.5
        /// <summary>
        /// Returns the instance of this TemplateProcess
        /// </summary>
        public static TemplateProcess Instance
        {
            get
            {
                // The object is created on the first read of Instance; later reads return it
                // without creating another.
                if (instance == null)
                {
                    instance = new TemplateProcess();
                }

                return instance;
            }
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets list of templates
        /// </summary>
        /// <returns></returns>
        public List<ProfileTemplateContract> GetTemplates()
        {
            // The list comes back exactly as TemplateService returns it; this layer adds no
            // filtering.
            return TemplateService.Instance.GetTemplates();
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets template by id
        /// </summary>
        /// <returns></returns>
        public ProfileTemplateContract GetTemplateById(int templateId)
        {
            return TemplateService.Instance.GetTemplateById(templateId);
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets template by name
        /// </summary>
        /// <returns></returns>
        public ProfileTemplateContract GetTemplateByName(string templateName)
        {
            return TemplateService.Instance.GetTemplateByName(templateName);
        }

        //version 4.0.6.5
        /// <summary>
        /// Checks whether template name exists
        /// </summary>
        /// <returns></returns>
        public bool CheckTemplateNameExists(string templateName)
        {
            // The existence check is done by TemplateService; the name is passed on unchanged.
            return TemplateService.Instance.CheckTemplateNameExists(templateName);
        }

        //version 4.0.6.6
        /// <summary>
        /// Checks the use branch template have same name as output branch
        /// </summary>
        /// <returns></returns>
        public bool CheckTemplateHasBranchWithName(string templateName, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
        {
            // The template name is lowercased once here and each profile name with ToLower below,
            // so the match ignores case. For example, template "Promo" matches a profile named
            // "PROMO".
            templateName = templateName.ToLower();
            // Profiles are checked in this order: audio report, default conditions, QC tests, file
            // read. An id whose profile is null is skipped, and the method returns true at the
            // first match without fetching the remaining profiles.
            ProfileContract profileContractObj = ProfileService.Instance.GetProfileById(profileAudioReportId);
            if (profileContractObj != null)
            {
                if (profileContractObj.Name.ToLower() == templateName)
                {
                    return true;
                }
            }
            profileContractObj = ProfileService.Instance.GetProfileById(profileDefaultId);
            if (profileContractObj != null)
            {
                if (profileContractObj.Name.ToLower() == templateName)
                {
                    return true;
                }
            }
            profileContractObj = ProfileService.Instance.GetProfileById(profileQcTestsId);
            if (profileContractObj != null)
            {
                if (profileContractObj.Name.ToLower() == templateName)
                {
                    return true;
                }
            }
            profileContractObj = ProfileService.Instance.GetProfileById(profileFileReadId);
            if (profileContractObj != null)
            {
                if (profileContractObj.Name.ToLower() == templateName)
                {
                    return true;
                }
            }
            // Reached only when none of the four existing profiles has the template's name.
            return false;
        }

        /// <summary>
        /// Checks whether the generated tests profile is valid.
        /// </summary>
        /// <param name="profileQcTestsId"></param>
        /// <returns></returns>
        public bool IsGeneratedTestsProfileValid(int profileQcTestsId)
        {
            // If no profile has this id, the method falls through and reports true.
            ProfileContract profileContractObj = ProfileService.Instance.GetProfileById(profileQcTestsId);
            if (profileContractObj != null)
            {
                string xml = profileContractObj.Xml;
                // Only profiles whose name contains "-branch.QCTests-Out" are checked against the
                // "QCTests" rules. Any other QC tests profile counts as valid without being
                // validated.
                if (profileContractObj.Name.Contains("-branch.QCTests-Out"))
                {
                    // The error list is local and is dropped after the call, so callers learn only
                    // the boolean result.
                    List<ValidationError> errors = new List<ValidationError>();
                    return ProfileService.Instance.ValidateProfileXml(xml, "QCTests", ref errors);
                }
            }
            return true;
        }



        //version 4.0.6.5
        /// <summary>
        /// Saves new template if template id==0 and updates if template id note 0
        /// </summary>
        /// <returns></returns>

        public bool SaveTemplate(int templateId, string templateName, bool isActive, string templateXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId, ref int newTemplateId, ref string errorMessage)
        {
            // Copies the arguments into a fresh contract, passing null to the constructor.
            // TemplateService decides between insert and update, and fills newTemplateId and
            // errorMessage through the refs.
            ProfileTemplateContract templateContract = new ProfileTemplateContract(null);
            templateContract.Id = templateId;
            templateContract.IsActive = isActive;
            templateContract.Name = templateName;
            templateContract.Xml = templateXml;
            templateContract.ProfileDefaultId = profileDefaultId;
            templateContract.ProfileAudioReportId = profileAudioReportId;
            templateContract.ProfileFileReadId = profileFileReadId;
            templateContract.ProfileQcTestsId = profileQcTestsId;
            return TemplateService.Instance.SaveTemplate(templateContract, ref newTemplateId, ref errorMessage);
        }

        //version 4.0.6.5
        /// <summary>
        /// Deletes the template by template id
        /// </summary>
        /// <returns></returns>
        public bool DeleteTemplate(int templateId, ref string errorMessage)
        {
            return TemplateService.Instance.DeleteTemplate(templateId, ref errorMessage);
        }

        //version 4.0.6.6
        /// <summary>
        /// Deletes the template by template id.
        /// If isDeleteUnusedBranch is true then unused branches will be deleted along with main template.
        /// </summary>
        /// <returns></returns>
        public bool DeleteTemplateWithUnUnsedBranch(int templateId, bool isDeleteUnusedBranch, ref string errorMessage)
        {
            // The isDeleteUnusedBranch flag is passed straight to TemplateService, which does any
            // removal of branches.
            return TemplateService.Instance.DeleteTemplateWithUnUnsedBranch(templateId, isDeleteUnusedBranch, ref errorMessage);
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets the template's xml.
        /// </summary>
        /// <param name="templateId">The templateId.</param>
        /// <returns>string Xml</returns>
        public string GetTemplateXml(int templateId)
        {
            //version 4.0.6.5
            ProfileTemplateContract templateContractObj = TemplateService.Instance.GetTemplateById(templateId);
            // A missing template and a template with null XML both yield string.Empty, so callers
            // cannot tell the two apart.
            if (templateContractObj != null && templateContractObj.Xml != null)
            {
                return templateContractObj.Xml;
            }
            return string.Empty;
        }

        //version 4.0.6.5
        /// <summary>
        /// Updates the XML and the profile ids of the selected template.
        /// </summary>
        /// <param name="templateId">The templateId.</param>
        /// <param name="templateXml">The templateXml.</param>
        /// <returns>boolean value indicating if xml was udpated</returns>
        public bool UpdateTemplateXml(int templateId, string templateXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
        {
            //version 4.0.6.5
            return TemplateService.Instance.UpdateTemplateXml(templateId, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
        }

        //version 4.0.6.5
        /// <summary>
        /// Get Template Id by template name.
        /// </summary>
        /// <returns></returns>
        public int GetTemplateIdByName(string templateName)
        {
            //version 4.0.6.5
            ProfileTemplateContract templateContractObj = TemplateService.Instance.GetTemplateByName(templateName);
            // 0 means no template has this name. SaveOutputInactiveTemplate relies on a value
            // greater than 0 to choose update over insert.
            if (templateContractObj != null)
            {
                return templateContractObj.Id;
            }
            return 0;
        }

        //version 4.0.6.5
        /// <summary>
        /// Validates template XML.
        /// </summary>
        /// <returns></returns>
        public bool ValidateTemplateXml(string xml, ref List<ValidationError> errors)
        {
            // Validation is done by TemplateService, and errors comes back filled through the ref.
            return TemplateService.Instance.ValidateTemplateXml(xml, ref errors);
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets the template zip as a byte array
        /// </summary>
        /// <returns></returns>
        public byte[] GetTemplateZipBytes(string templateName)
        {
            // Packaging into a zip is done by TemplateService, and its bytes are returned as is.
            return TemplateService.Instance.GetTemplateZipBytes(templateName);
        }

        //version 4.0.6.5
        /// <summary>
        /// Imports the template
        /// </summary>
        /// <returns></returns>
        public bool ImportTemplate(Byte[] templateZipFileContent, string templateZipFileName)
        {
            return TemplateService.Instance.ImportTemplate(templateZipFileContent, templateZipFileName);
        }

        //version 4.0.6.6
        /// <summary>
        /// Imports the template
        /// </summary>
        /// <returns></returns>
        public bool ImportTemplateWithValidation(Byte[] templateZipFileContent, string templateZipFileName, ref string error)
        {
            // Unlike ImportTemplate, this overload hands back an error text through the ref.
            return TemplateService.Instance.ImportTemplateWithValidation(templateZipFileContent, templateZipFileName, ref error);
        }

        //version 4.0.6.6
        /// <summary>
        /// Saves output template
        /// </summary>
        /// <param name="profileDefaultXml"></param>
        /// <param name="profileFileReadXml"></param>
        /// <param name="profileAudioReportXml"></param>
        /// <param name="profileQcTestsXml"></param>
        /// <param name="outputTemplateName"></param>
        /// <param name="templateXml"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        public int SaveOutputInactiveTemplate(string profileDefaultXml, string profileFileReadXml, string profileAudioReportXml, string profileQcTestsXml, string outputTemplateName, string templateXml, ref string errors)
        {
            // Profiles are saved in the order default conditions, file read, audio report, QC
            // tests. The first one that returns 0 stops the method. Profiles saved before that
            // point are not removed here, and errors holds the message from the failing step.
            int profileDefaultId = SaveOutputProfile(outputTemplateName, ProfileType.DefaultConditions, profileDefaultXml, ref errors);
            if (profileDefaultId == 0)
            {
                return 0;
            }
            int profileFileReadId = SaveOutputProfile(outputTemplateName, ProfileType.FileReadConditions, profileFileReadXml, ref errors);
            if (profileFileReadId == 0)
            {
                return 0;
            }
            int profileAudioReportId = SaveOutputProfile(outputTemplateName, ProfileType.AudioLayoutReporting, profileAudioReportXml, ref errors);
            if (profileAudioReportId == 0)
            {
                return 0;
            }
            int profileQcTestsId = SaveOutputProfile(outputTemplateName, ProfileType.QCTests, profileQcTestsXml, ref errors);
            if (profileQcTestsId == 0)
            {
                return 0;
            }
            // The template is looked up by the same output name. An existing one gets the new XML
            // and all four profile ids. A new one is created inactive with id 0.
            int templateId = GetTemplateIdByName(outputTemplateName);
            if (templateId > 0)
            {
                if (!UpdateTemplateXml(templateId, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId))
                {
                    // UpdateTemplateXml returns only a bool, so the message is composed here. In
                    // the insert branch, SaveTemplate fills errors through the ref instead.
                    errors = "Internal error on update of template " + outputTemplateName;
                    return 0;
                }
            }
            else
            {
                // templateId is passed by ref, so the value returned below is whatever
                // SaveTemplate left in it after the insert.
                if (!SaveTemplate(0, outputTemplateName, false, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId, ref templateId, ref errors))
                {
                    return 0;
                }
            }
            return templateId;
        }

        //version 4.0.6.6
        private int SaveOutputProfile(string templateName, ProfileType profileType, string xml, ref string errors)
        {
            // For example, template "Promo" with ProfileType.DefaultConditions gives the profile
            // name "PromoDefaultConditionsOutput".
            string profileName = GetOutputProfileName(templateName, profileType);
            int profileId = ProfileProcess.Instance.GetProfileIdByName(profileName);
            if (profileId > 0)
            {
                // An existing profile gets only new XML; its active flag and visibility stay as
                // they were.
                if (!ProfileProcess.Instance.UpdateProfileXml(profileId, xml))
                {
                    errors = "Internal error on update profile " + profileType.ToString() + " of template " + templateName;
                    return 0;
                }
            }
            else
            {
                // New output profiles are saved inactive through the overload that sets visibility
                // to true, and profileId receives the new id through the ref.
                if (!ProfileProcess.Instance.SaveProfile(0, profileName, false, (int)profileType, xml, ref profileId, ref errors))
                {
                    return 0;
                }
            }
            // A returned 0 signals failure to SaveOutputInactiveTemplate, and errors has been set
            // by this method or by SaveProfile.
            return profileId;
        }

        //version 4.0.6.6
        public string GetOutputProfileName(string outputTemplateName, ProfileType profileType)
        {
            // Plain concatenation with no separator, using the enum member name. For example,
            // "Out" with QCTests gives "OutQCTestsOutput"; GetProfileIdByName depends on this
            // exact form to find profiles saved earlier.
            return outputTemplateName + profileType.ToString() + "Output";
        }

        //version 4.0.6.6
        public string GetTemplateXmlDefaultCondition(int templateId)
        {
            //version 4.0.6.6
            ProfileTemplateContract templateContractObj = TemplateService.Instance.GetTemplateById(templateId);
            // Each link is checked in turn: the template, its ProfileDefault, then that profile's
            // XML. If any is null the result is string.Empty.
            if (templateContractObj != null && templateContractObj.ProfileDefault != null && templateContractObj.ProfileDefault.Xml != null)
            {
                return templateContractObj.ProfileDefault.Xml;
            }
            return string.Empty;
        }

        //version 4.0.6.6
        public string GetTemplateXmlFileRead(int templateId)
        {
            //version 4.0.6.6
            ProfileTemplateContract templateContractObj = TemplateService.Instance.GetTemplateById(templateId);
            // Same null chain as the default conditions getter, through ProfileFileRead.
            if (templateContractObj != null && templateContractObj.ProfileFileRead != null && templateContractObj.ProfileFileRead.Xml != null)
            {
                return templateContractObj.ProfileFileRead.Xml;
            }
            return string.Empty;
        }

        //version 4.0.6.6
        public string GetTemplateXmlAudioReport(int templateId)
        {
            //version 4.0.6.6
            ProfileTemplateContract templateContractObj = TemplateService.Instance.GetTemplateById(templateId);
            // Same null chain, through ProfileAudioReport.
            if (templateContractObj != null && templateContractObj.ProfileAudioReport != null && templateContractObj.ProfileAudioReport.Xml != null)
            {
                return templateContractObj.ProfileAudioReport.Xml;
            }
            return string.Empty;
        }

        //version 4.0.6.6
        public string GetTemplateXmlQcTests(int templateId)
        {
            //version 4.0.6.6
            ProfileTemplateContract templateContractObj = TemplateService.Instance.GetTemplateById(templateId);
            // Same null chain, through ProfileQcTests.
            if (templateContractObj != null && templateContractObj.ProfileQcTests != null && templateContractObj.ProfileQcTests.Xml != null)
            {
                return templateContractObj.ProfileQcTests.Xml;
            }
            return string.Empty;
        }

        //version 4.0.6.6
        public bool RenameTemplate(int templateId, string templateName, ref string error)
        {
            // The rename result and any error text come from TemplateService through the return
            // value and the ref.
            return TemplateService.Instance.RenameTemplate(templateId, templateName, ref error);
        }

        //version 4.0.6.6
        public bool CopyTemplate(int templateId, string templateName)
        {
            // Unlike RenameTemplate, this call gives no error text, only the boolean result.
            return TemplateService.Instance.CopyTemplate(templateId, templateName);
        }

        //version 4.0.6.6
        public List<string> GetUnUsedBranchesList(List<int> templateIdListObj)
        {
            // The list of template ids is passed as is; TemplateService works out which branches
            // are unused and returns their names as strings.
            return TemplateService.Instance.GetUnUsedBranchesList(templateIdListObj);
        }
    }
}
