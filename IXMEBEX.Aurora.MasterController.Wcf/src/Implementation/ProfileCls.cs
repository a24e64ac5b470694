/*
 * Exposes profile, template, QC-test lookup and profile-XML validation operations over WCF,
 * handing each call to the ProfileLogic, TemplateLogic or QcTestsLogic singletons or to
 * XmlValidation. Most operations wrap the call in a try/catch that logs the exception through
 * WriteError and return a default instead: an empty list, null or false. The rest call through
 * directly, so their exceptions reach the client as error responses. The two template-deletion
 * operations chain a template lookup, the TemplateLogic delete and this class's own DeleteProfile
 * for branch profiles. A contract behavior here swaps WCF's operation selector for one that routes
 * by the request body's element name.
 */
using System;
using System.Collections.Generic;

using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template.QcTestsContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;

using System.ServiceModel;
using System.Data;
using System.Linq;
using System.ServiceModel.Activation;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;
using System.Diagnostics;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using System.ServiceModel.Dispatcher;


namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// Each client session gets its own instance, and Single concurrency runs that session's calls
    /// one at a time, so the instance needs no locking of its own. AddressFilterMode.Any accepts
    /// messages whatever their To address, and the ASP.NET compatibility setting lets the service
    /// be hosted with that mode on or off.
    /// </summary>
    [ServiceBehavior(Name = "ProfileService",
                    Namespace = "http://vendor.example/aurora/profileservice/2015/01",
            InstanceContextMode = InstanceContextMode.PerSession,
            ConcurrencyMode = ConcurrencyMode.Single,
            AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ProfileService : IProfileServiceContract
    {
        // Write Error to Event Viewer
        private void WriteError(string errorMessage)
        {
            // Writes an Error entry with a fixed source name into the log named by
            // Resource.EventViewerFolder. Every catch block below routes through here and none
            // rethrows, so the event log is the only trace of a swallowed failure.
            EventLogger.WriteToEventLog(errorMessage, "WCF Service::ProfileService",
                    EventLogEntryType.Error, Resource.EventViewerFolder);
        }
        // Retrieve list of profiles.
        public List<ProfileContract> GetProfiles()
        {
            // Starts as an empty list so a failure returns an empty list rather than null, which
            // the client cannot tell apart from having no profiles; a successful call returns
            // whatever ProfileLogic gives back, null included.
            List<ProfileContract> profileContracts = new List<ProfileContract>();
            try
            {
                profileContracts = ProfileLogic.Instance.GetProfiles();
            }
            catch (Exception ex)
            {
                // ex.ToString() gives the type, message and stack trace; the inner exception's
                // message is then appended after it, separated by a space.
                string errorMsg = ex.ToString();
                if(ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return profileContracts;
        }

        // Retrieve list of profiles by mezzanineTypes/profileTypes.
        public List<ProfileContract> GetProfilesByType(int typeId)
        {
            List<ProfileContract> profileContracts = new List<ProfileContract>();
            try
            {

                profileContracts = ProfileLogic.Instance.GetProfilesByType(typeId);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                // The log entry here holds only ex.Message, with no stack trace; the same applies
                // to the lookups by type, id and name below.
                this.WriteError(ex.Message);
            }
            return profileContracts;
        }

        // Retrieve list of profiles by mezzanineTypes/profileTypes and visibility Flag.
        public List<ProfileContract> GetProfilesByTypeAndVisibility(int typeId, bool visibility)
        {
            List<ProfileContract> profileContracts = new List<ProfileContract>();
            try
            {

                profileContracts = ProfileLogic.Instance.GetProfilesByTypeAndVisibility(typeId, visibility);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(ex.Message);
            }
            return profileContracts;
        }

        // Retrieve profiles by profile Id.
        public ProfileContract GetProfileById(int profileId)
        {
            // null comes back both when the lookup throws and when ProfileLogic itself returns
            // null, so callers must treat null as "not available" either way.
            ProfileContract profileContract = null;
            try
            {
                profileContract = ProfileLogic.Instance.GetProfileById(profileId);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(ex.Message);
            }
            return profileContract;
        }

        // Retrieve profiles by profile name.
        public ProfileContract GetProfileByName(string profileName)
        {
            ProfileContract profileContract = null;
            try
            {
                profileContract = ProfileLogic.Instance.GetProfileByName(profileName);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(ex.Message);
            }
            return profileContract;
        }

        // Retrieve profiles by profile type/profile name
        public ProfileContract GetProfileByTypeAndName(int typeId, string profileName)
        {
            ProfileContract profileContract = null;
            try
            {
                profileContract = ProfileLogic.Instance.GetProfileByTypeAndName(typeId, profileName);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(ex.Message);
            }
            return profileContract;
        }

        // Check for Profile existence
        public bool CheckProfileNameExists(string profileName)
        {
            // No try/catch here or in the two update methods below: an exception from the logic
            // layer reaches the client as an error response instead of a false return.
            return ProfileLogic.Instance.CheckProfileNameExists(profileName);
        }

        // update profile( by profile Id)
        public bool UpdateProfileXml(int profileId, string profileXml)
        {
            // Always passes true as the visibility argument; UpdateProfileXmlData below makes the
            // same call with the caller's value.
            return ProfileLogic.Instance.UpdateProfileXml(profileId, profileXml, true);
        }

        // update profile( by profile Id) with visiblity
        public bool UpdateProfileXmlData(int profileId, string profileXml, bool visibility)
        {
            return ProfileLogic.Instance.UpdateProfileXml(profileId, profileXml, visibility);
        }

        // Save Profile in database
        public bool SaveProfile(ProfileContract profile, ref int newProfileId, ref string errorMessage)
        {
            // newProfileId and errorMessage are filled by ProfileLogic. Because they are ref
            // arguments, a value written before an exception stays in place while isSaved remains
            // false, so check the return value before trusting newProfileId.
            bool isSaved = false;
            try
            {
                isSaved = ProfileLogic.Instance.SaveProfile(profile, ref newProfileId, ref errorMessage);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return isSaved;
        }


        // old tests to new actions and conditions conversion
        public bool OrganizeOldTests(int profileTypeId, string profileXml, ref string profileXmlConverted)
        {
            bool isConverted = false;
            // Cleared before the call so that if OrganizeOldTests throws, the client gets back an
            // empty string rather than the value it sent in.
            profileXmlConverted = "";
            try
            {
                isConverted = ProfileLogic.Instance.OrganizeOldTests(profileTypeId, profileXml, ref profileXmlConverted);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return isConverted;
        }

        // Rename Template
        public bool RenameTemplate(int templateId, string templateName, ref String error)
        {
            // status stays false if RenameTemplate throws; error then holds whatever the logic
            // wrote before the exception, and the details go only to the event log.
            bool status = false;
            try
            {
                status = ProfileLogic.Instance.RenameTemplate(templateId, templateName, ref error);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return status;
        }

        /// <summary>
        /// Copies the template with the given id under templateName; there is no error output, so a
        /// failure, thrown or reported by the logic, shows only as false.
        /// </summary>
        public bool CopyTemplate(int templateId, String templateName)
        {
            bool status = false;
            try
            {
                status = ProfileLogic.Instance.CopyTemplate(templateId, templateName);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return status;
        }

        // Get unused templates
        public List<string> GetUnUsedBranchesList(List<int> templateIdListObj)
        {
            List<string> resultList = new List<string>();
            try
            {
                resultList = ProfileLogic.Instance.GetUnUsedBranchesList(templateIdListObj);

                // A null result from the logic is passed through as is, because calling Distinct
                // on null would throw.
                if (resultList != null)
                {
                    // Distinct uses ordinal string equality and keeps first-occurrence order:
                    // ["A", "B", "A"] becomes ["A", "B"].
                    resultList = resultList.Distinct().ToList();
                }

            }
            catch (Exception ex)
            {
                this.WriteError(ex.Message);
                // Unlike the other list operations, a thrown exception yields null rather than an
                // empty list, and only ex.Message is logged.
                resultList = null;
            }
            return resultList;
        }

        // Delete User Profile from database
        public bool DeleteProfile(int profileId, ref string errorMessage)
        {
            // Both template-deletion methods also call this to remove branch profiles. Because it
            // catches every exception and returns false, one failing branch does not stop the
            // remaining branches from being tried.
            bool isDeleted = false;
            try
            {
                isDeleted = ProfileLogic.Instance.DeleteProfile(profileId, ref errorMessage);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return isDeleted;
        }

        //Get all the Templates in List

        public List<ProfileTemplateContract> GetTemplates()
        {
            // Same pattern as GetProfiles: an empty list on failure, with the full details in the
            // event log.
            List<ProfileTemplateContract> templates = new List<ProfileTemplateContract>();
            try
            {

                templates = TemplateLogic.Instance.GetTemplates();

            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return templates;
        }

        // Retrieve Templates by Template Id 
        public ProfileTemplateContract GetTemplateById(int templateId)
        {
            // null both when the logic finds no template and when the lookup throws.
            ProfileTemplateContract template = null;
            try
            {

                template = TemplateLogic.Instance.GetTemplateById(templateId);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(ex.Message);
            }
            return template;
        }

        // Retrieve Templates by Template Name
        public ProfileTemplateContract GetTemplateByName(string templateName)
        {
            ProfileTemplateContract template = null;
            try
            {

                template = TemplateLogic.Instance.GetTemplateByName(templateName);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(ex.Message);
            }
            return template;
        }
        //check template name exist       
        public bool CheckTemplateNameExists(string templateName)
        {
            return TemplateLogic.Instance.CheckTemplateNameExists(templateName);
        }

        //update Template by templateId
        public bool UpdateTemplateXml(int templateId, string templateXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
        {
            // Passes the four branch profile ids through with the XML; with no exception handling,
            // a failure reaches the client as an error response.
            return TemplateLogic.Instance.UpdateTemplateXml(templateId, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
        }

        /// <summary>
        /// Saves a new template; newTemplateId and errorMessage are set by TemplateLogic, and on an
        /// exception the method returns false while only the event log sees the details.
        /// </summary>
        public bool SaveTemplate(ProfileTemplateContract template, ref int newTemplateId, ref string errorMessage)
        {
            bool status = false;
            try
            {
                status = TemplateLogic.Instance.SaveTemplate(template, ref newTemplateId, ref errorMessage);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return status;
        }

        // Delete Template from database
        public bool DeleteTemplate(int templateId, ref string errorMessage)
        {
            bool isDeleted = false;

            try
            {
                //Step1: Get Template contract for the given template Id
                int profileFileReadId = -1;
                // Each branch id starts at -1, meaning that branch will not be deleted. A branch
                // is marked only when the template has that profile and its Visibility is false;
                // visible branches are left in place. Example: ProfileFileRead with Visibility
                // false and ProfileFileReadId 12 makes profileFileReadId 12, while ProfileDefault
                // with Visibility true leaves profileDefaultId at -1.
                int profileDefaultId = -1;
                int profileAudioReportId = -1;
                int profileQcTestsId = -1;
                ProfileTemplateContract templateContract = TemplateLogic.Instance.GetTemplateById(templateId);
                // If the template is not found, all four ids stay -1; DeleteTemplate is still
                // called and its result alone decides the return value.
                if (templateContract != null)
                {
                    if (templateContract.ProfileFileRead != null && !templateContract.ProfileFileRead.Visibility)
                    { 
                        // The id kept for deletion is the template's ProfileFileReadId field, not
                        // ProfileFileRead.Id; the same holds for the other three branches.
                        profileFileReadId = templateContract.ProfileFileReadId; 
                    }
                    if (templateContract.ProfileDefault != null && !templateContract.ProfileDefault.Visibility)
                    { 
                        profileDefaultId = templateContract.ProfileDefaultId;
                    }
                    if (templateContract.ProfileAudioReport != null && !templateContract.ProfileAudioReport.Visibility)
                    { 
                        profileAudioReportId = templateContract.ProfileAudioReportId;
                    }
                    if (templateContract.ProfileQcTests != null && !templateContract.ProfileQcTests.Visibility)
                    { 
                        profileQcTestsId = templateContract.ProfileQcTestsId;
                    }
                }
                //Step2: Delete the template for given templateId
                isDeleted = TemplateLogic.Instance.DeleteTemplate(templateId, ref errorMessage);

                //Step3: delete the branches if visibility = false
                if (isDeleted)
                {
                    // Branch deletions run only after the template delete succeeds, and all four
                    // are attempted even if an earlier one failed. Any branch failure flips the
                    // result to false and replaces errorMessage with the generic text, so the
                    // caller does not see the branch's own error. Example: the template and its
                    // FileRead branch delete but the QcTests branch fails, so the call returns
                    // false though the template is already gone.
                    string nestedErrorMessage = "";
                    if (profileFileReadId != -1)
                    {
                        if (!this.DeleteProfile(profileFileReadId, ref nestedErrorMessage))
                        {
                            isDeleted = false;
                            errorMessage = "Template deletion failed. Error in deleting one or more branches.";
                        }
                    }
                    if (profileDefaultId != -1)
                    {
                        if (!this.DeleteProfile(profileDefaultId, ref nestedErrorMessage))
                        {
                            isDeleted = false;
                            errorMessage = "Template deletion failed. Error in deleting one or more branches.";
                        }
                    }
                    if (profileAudioReportId != -1)
                    {
                        if (!this.DeleteProfile(profileAudioReportId, ref nestedErrorMessage))
                        {
                            isDeleted = false;
                            errorMessage = "Template deletion failed. Error in deleting one or more branches.";
                        }
                    }
                    if (profileQcTestsId != -1)
                    {
                        if (!this.DeleteProfile(profileQcTestsId, ref nestedErrorMessage))
                        {
                            isDeleted = false;
                            errorMessage = "Template deletion failed. Error in deleting one or more branches.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the lookup or the template delete leaves isDeleted false;
                // branch failures never reach this catch because DeleteProfile catches its own.
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return isDeleted;
        }

        /// <summary>
        /// Deletes a template like DeleteTemplate but with one more rule per branch. A hidden
        /// branch (Visibility false) is always deleted. A visible branch is deleted only when
        /// isDeleteUnusedBranch is true and the matching ProfileLogic check reports it unused for
        /// this template and branch id. Example: a visible Default branch is kept when
        /// isDeleteUnusedBranch is false; with it true and IsDefaultCondBranchUnused returning
        /// true, it is deleted.
        /// </summary>
        public bool DeleteTemplateWithUnUnsedBranch(int templateId, bool isDeleteUnusedBranch, ref string errorMessage)
        {
            bool isDeleted = false;
            try
            {
                int profileFileReadId = -1;
                int profileDefaultId = -1;
                int profileAudioReportId = -1;
                int profileQcTestsId = -1;
                ProfileTemplateContract templateContract = TemplateLogic.Instance.GetTemplateById(templateId);
                if (templateContract != null)
                {
                    if (templateContract.ProfileFileRead != null)
                    {
                        if (templateContract.ProfileFileRead.Visibility)
                        {
                            if (isDeleteUnusedBranch)
                            {
                                // Each unused check is made while the template still exists, and
                                // only when the caller asked for unused branches to go; with the
                                // flag false no check is made at all.
                                bool isFileReadUnused = ProfileLogic.Instance.IsFileReadBranchUnused(templateId, templateContract.ProfileFileRead.Id);
                                if (isFileReadUnused)
                                    profileFileReadId = templateContract.ProfileFileReadId;
                            }

                        }
                        else
                            profileFileReadId = templateContract.ProfileFileReadId;
                    }

                    if (templateContract.ProfileDefault != null)
                    {
                        if (templateContract.ProfileDefault.Visibility)
                        {
                            if (isDeleteUnusedBranch)
                            {
                                bool isDefaultCondUnused = ProfileLogic.Instance.IsDefaultCondBranchUnused(templateId, templateContract.ProfileDefault.Id);
                                if (isDefaultCondUnused)
                                    profileDefaultId = templateContract.ProfileDefaultId;
                            }

                        }
                        else
                            profileDefaultId = templateContract.ProfileDefaultId;
                    }

                    if (templateContract.ProfileAudioReport != null)
                    {
                        if (templateContract.ProfileAudioReport.Visibility)
                        {
                            if (isDeleteUnusedBranch)
                            {
                                bool isAudioLayoutUnused = ProfileLogic.Instance.IsAudioLayoutBranchUnused(templateId, templateContract.ProfileAudioReport.Id);
                                if (isAudioLayoutUnused)
                                    profileAudioReportId = templateContract.ProfileAudioReportId;
                            }
                        }
                        else
                            profileAudioReportId = templateContract.ProfileAudioReportId;
                    }

                    if (templateContract.ProfileQcTests != null)
                    {
                        if (templateContract.ProfileQcTests.Visibility)
                        {
                            if (isDeleteUnusedBranch)
                            {
                                bool isQCTestsUnused = ProfileLogic.Instance.IsQCTestsBranchUnused(templateId, templateContract.ProfileQcTests.Id);
                                if (isQCTestsUnused)
                                    profileQcTestsId = templateContract.ProfileQcTestsId;
                            }
                        }
                        else
                            profileQcTestsId = templateContract.ProfileQcTestsId;
                    }

                }


                // From here the flow matches DeleteTemplate: branches are deleted only after the
                // template delete succeeds, and any branch failure returns false with the generic
                // message.
                isDeleted = TemplateLogic.Instance.DeleteTemplate(templateId, ref errorMessage);
                if (isDeleted)
                {
                    string nestedErrorMessage = "";
                    if (profileFileReadId != -1)
                    {
                        if (!this.DeleteProfile(profileFileReadId, ref nestedErrorMessage))
                        {
                            isDeleted = false;
                            errorMessage = "Template deletion failed. Error in deleting one or more branches.";
                        }
                    }
                    if (profileDefaultId != -1)
                    {
                        if (!this.DeleteProfile(profileDefaultId, ref nestedErrorMessage))
                        {
                            isDeleted = false;
                            errorMessage = "Template deletion failed. Error in deleting one or more branches.";
                        }
                    }
                    if (profileAudioReportId != -1)
                    {
                        if (!this.DeleteProfile(profileAudioReportId, ref nestedErrorMessage))
                        {
                            isDeleted = false;
                            errorMessage = "Template deletion failed. Error in deleting one or more branches.";
                        }
                    }
                    if (profileQcTestsId != -1)
                    {
                        if (!this.DeleteProfile(profileQcTestsId, ref nestedErrorMessage))
                        {
                            isDeleted = false;
                            errorMessage = "Template deletion failed. Error in deleting one or more branches.";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return isDeleted;
        }


        //Retrieve Template Zip
        public byte[] GetTemplateZipBytes(string templateName)
        {
            // null when the export throws, so callers must check for null before writing the zip;
            // the template is looked up by name, not id.
            byte[] zipContentBytes = null;
            try
            {
                zipContentBytes = TemplateLogic.Instance.GetTemplateZipBytes(templateName);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return zipContentBytes;
        }

        // Import Template Zip
        public bool ImportTemplate(byte[] templateZipFileContent, string templateZipFileName)
        {
            bool isimported = false;
            try
            {
                // false on any exception, with the details only in the event log;
                // ImportTemplateWithValidation is the variant that also hands back an error text.
                isimported = TemplateLogic.Instance.ImportTemplate(templateZipFileContent, templateZipFileName);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return isimported;
        }

        //Auti FixXml remove Loudness Correction
        public string RemoveLoudnessCorrectionInALC(string autofixXml)
        {
            // Returns whatever RemoveLoudnessCorrectionFromXml makes of the XML; with no exception
            // handling, a failure reaches the client as an error response.
            return TemplateLogic.Instance.RemoveLoudnessCorrectionFromXml(autofixXml);
        }
        public bool ImportTemplateWithValidation(Byte[] templateZipFileContent, string templateZipFileName, ref String error)
        {
            // error is written only by TemplateLogic. If the import throws, this method does not
            // set it, so the client may get false with error unchanged and the exception text only
            // in the event log.
            bool status = false;
            try
            {
                status = TemplateLogic.Instance.ImportTemplateWithValidation(templateZipFileContent, templateZipFileName, ref error);
            }
            catch (Exception ex)
            {
                string errorMsg = ex.ToString();
                if (ex.InnerException != null)
                {
                    errorMsg = errorMsg + " " + ex.InnerException.Message.ToString();
                }
                this.WriteError(errorMsg);
            }
            return status;
        }


        // Retrieve all QC tests formatted opr programmatic presentation
        public DataSet ReadTests()
        {
            // ReadTests and the QC-test lookups below call QcTestsLogic directly with no
            // try/catch, so exceptions reach the client as error responses rather than empty
            // results.
            return QcTestsLogic.Instance.ReadTests();
        }

        public List<ItemCategoryContract> GetItemCategories()
        {
            return QcTestsLogic.Instance.GetItemCategories();
        }

        /// <summary>
        /// Each lookup takes the id of the level above as its parameter: a category id for items,
        /// an item id for item tests, an item test id for operators, arguments and conditions, and
        /// a test argument id for options.
        /// </summary>
        public List<ItemContract> GetItems(int categoryId)
        {
            return QcTestsLogic.Instance.GetItems(categoryId);
        }


        public List<ItemTestContract> GetItemTests(int itemId)
        {
            return QcTestsLogic.Instance.GetItemTests(itemId);
        }

        public List<RelationalOperatorContract> GetTestRelationalOperators(int itemTestId)
        {
            return QcTestsLogic.Instance.GetTestRelationalOperators(itemTestId);
        }

        public List<ItemTestArgumentContract> GetTestArguments(int itemTestId)
        {
            return QcTestsLogic.Instance.GetTestArguments(itemTestId);
        }

        public List<OptionListMemberContract> GetOptions(int testArgId)
        {
            return QcTestsLogic.Instance.GetOptions(testArgId);
        }

        public List<ItemTestConditionContract> GetTestConditions(int itemTestId)
        {
            return QcTestsLogic.Instance.GetTestConditions(itemTestId);
        }


        /// <summary>
        /// The four profile value lookups pair an item, item test, test argument or condition id
        /// with a profile id and pass both through unchanged.
        /// </summary>
        public List<ProfileItemValueContract> GetProfileItemValue(int itemId, int profileId)
        {
            return QcTestsLogic.Instance.GetProfileItemValue(itemId, profileId);
        }

        public List<ProfileItemTestValueContract> GetProfileItemTestValue(int itemTestId, int profileId)
        {
            return QcTestsLogic.Instance.GetProfileItemTestValue(itemTestId, profileId);
        }

        public List<ProfileTestArgValueContract> GetProfileTestArgValue(int testArgId, int profileId)
        {
            return QcTestsLogic.Instance.GetProfileTestArgValue(testArgId, profileId);
        }

        public List<ProfileTestConditionValueContract> GetProfileTestConditionValue(int conditionId, int profileId)
        {
            return QcTestsLogic.Instance.GetProfileTestConditionValue(conditionId, profileId);
        }

		// validate a profile xml based on the appropriate xsd
		public bool ValidateProfileXml(string xml, string profileType, ref List<ValidationError> errors)
		{
			// errors comes back by ref alongside the boolean; there is no exception handling here.
			return XmlValidation.ValidateProfileXml(xml, profileType, ref errors);
		}


    }
    /// <summary>
    /// Applied to a contract or service class, this behavior replaces WCF's default operation
    /// selector, which matches on the Action header, with DispatchByBodyElementOperationSelector,
    /// which matches on the qualified name of the request body's first element. Only
    /// ApplyDispatchBehavior does any work; the binding, client and validation hooks are empty, so
    /// clients using the same contract are not affected.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    sealed class DispatchByBodyBehaviorAttribute : Attribute, IContractBehavior
    {
        public void AddBindingParameters(ContractDescription contractDescription,
                                         ServiceEndpoint endpoint,
                                         BindingParameterCollection bindingParameters)
        { }
        public void ApplyClientBehavior(ContractDescription contractDescription,
                                        ServiceEndpoint endpoint,
                                        ClientRuntime clientRuntime)
        { }
        public void ApplyDispatchBehavior(ContractDescription contractDescription,
                                          ServiceEndpoint endpoint,
                                          DispatchRuntime dispatchRuntime)
        {
            // for every operation in the supplied contractDescription
            // build a dictionary where Key = XmlQualifiedName of the
            // body element of the request message and Value = operation's name
            Dictionary<XmlQualifiedName, string> dispatchDictionary = new Dictionary<XmlQualifiedName, string>();
            XmlQualifiedName wrapperName;
            foreach (OperationDescription opDesc in contractDescription.Operations)
            {
                // Messages[0] is the operation's request message. For a wrapped request its
                // wrapper element name is the key; for an unwrapped one the wrapper name is empty,
                // so the first body part's name is used, and such an operation needs at least one
                // body part. Example: a wrapped operation GetProfiles in namespace N gives the key
                // {N}GetProfiles mapped to "GetProfiles".
                wrapperName = new XmlQualifiedName(opDesc.Messages[0].Body.WrapperName,
                                                   opDesc.Messages[0].Body.WrapperNamespace);
                if (wrapperName.IsEmpty)
                {
                    wrapperName = new XmlQualifiedName(opDesc.Messages[0].Body.Parts[0].Name,
                                                       opDesc.Messages[0].Body.Parts[0].Namespace);
                }
                // Dictionary.Add throws ArgumentException on a duplicate key, so every operation
                // in the contract must have a distinct body element name or applying the behavior
                // fails.
                dispatchDictionary.Add(wrapperName, opDesc.Name);
            }
            // finally, a custom dispatcher uses that dictionary to inspect the request
            // message and select a dispatch operation based on that message's body element
            dispatchRuntime.OperationSelector = new DispatchByBodyElementOperationSelector(
                                                           dispatchDictionary);
        }
        public void Validate(ContractDescription contractDescription,
                             ServiceEndpoint endpoint)
        { }
    }
}
