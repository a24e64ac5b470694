using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    /// <summary>
    /// To aggregate all the called Web methods for the Profile Services
    /// </summary>
    [ServiceContract(Namespace = "http://zalrotor.example/aurora/profileservice/2015/01", Name = "ProfileServiceContract", SessionMode = SessionMode.Allowed)]
    internal interface IProfileServiceContract
    {
        #region Profile Service Contracts

        /// <summary>
        /// To Get Profiles
        /// </summary>
        /// <returns>Returns Profile List</returns>
        [OperationContract(Action = "GetProfiles", IsInitiating = true, IsTerminating = false)]
        List<ProfileContract> GetProfiles();

        /// <summary>
        /// To get profiles by Type
        /// </summary>
        /// <param name="typeId">Profile Type(DefaultProfile=1, AudioReportProfile=2, QcReportProfile=3, FileReadSettingsProfile=4)</param>
        /// <returns>Returns Profile List</returns>
        [OperationContract(Action = "GetProfilesByType", IsInitiating = true, IsTerminating = false)]
        List<ProfileContract> GetProfilesByType(int typeId);

        /// <summary>
        /// To Get Profiles by Type and Visibility
        /// </summary>
        /// <param name="typeId">Profile Type(DefaultProfile=1, AudioReportProfile=2, QcReportProfile=3, FileReadSettingsProfile=4)</param>
        /// <param name="visibility">Visibility(0=Visible, 1=hidden)</param>
        /// <returns>Returns Profile List</returns>
        [OperationContract(Action = "GetProfilesByTypeAndVisibility", IsInitiating = true, IsTerminating = false)]
        List<ProfileContract> GetProfilesByTypeAndVisibility(int typeId, bool visibility);

        /// <summary>
        /// To Get a Profile by Profile Id
        /// </summary>
        /// <param name="profileId">Profile Id</param>
        /// <returns>Returns a Profile for profile Id passed</returns>
        [OperationContract(Action = "GetProfileById", IsInitiating = true, IsTerminating = false)]
        ProfileContract GetProfileById(int profileId);

        /// <summary>
        /// To Get a Profile by Profile Name
        /// </summary>
        /// <param name="profileName">Profile Name</param>
        /// <returns>Returns a Profile for profile Name passed</returns>
        [OperationContract(Action = "GetProfileByName", IsInitiating = true, IsTerminating = false)]
        ProfileContract GetProfileByName(string profileName);

        /// <summary>
        /// To Get Profile by Type and Name
        /// </summary>
        /// <param name="typeId">Profile Type(DefaultProfile=1, AudioReportProfile=2, QcReportProfile=3, FileReadSettingsProfile=4)</param>
        /// <param name="profileName">Profile Name</param>
        /// <returns>Returns a Profile for profile Type and Name passed</returns>
        [OperationContract(Action = "GetProfileByTypeAndName", IsInitiating = true, IsTerminating = false)]
        ProfileContract GetProfileByTypeAndName(int typeId, string profileName);

        /// <summary>
        /// To check if the profile name is already existing or not
        /// </summary>
        /// <param name="profileName">Profile Name</param>
        /// <returns>True if it is existing, False if it is not existing</returns>
        [OperationContract(Action = "CheckProfileNameExists", IsInitiating = true, IsTerminating = false)]
        bool CheckProfileNameExists(string profileName);

        /// <summary>
        /// To update Profile XML for a specific Profile Id
        /// </summary>
        /// <param name="profileId">Profile Id</param>
        /// <param name="profileXml">Profile detail in Xml format</param>
        /// <returns>True or False for the Save/Update Operation</returns>
        [OperationContract(Action = "UpdateProfileXml", IsInitiating = true, IsTerminating = false)]
        bool UpdateProfileXml(int profileId, string profileXml);

        /// <summary>
        /// To update Profile XML for a profile id and visibility
        /// </summary>
        /// <param name="profileId">Profile Id</param>
        /// <param name="profileXml">Profile detail in Xml format</param>
        /// <param name="visibility">Visibility(0=Visible, 1=hidden)</param>
        /// <returns>True or False for the Save/Update Operation</returns>
        [OperationContract(Action = "UpdateProfileXmlData", IsInitiating = true, IsTerminating = false)]
        bool UpdateProfileXmlData(int profileId, string profileXml, bool visibility);

        /// <summary>
        /// To insert a new Profile
        /// </summary>
        /// <param name="profile">Profile Contract object</param>
        /// <param name="newProfileId">New Profile Id to return back</param>
        /// <param name="errorMessage">Error Message to return back, if any exception occurs</param>
        /// <returns>True or False for the successful save</returns>
        [OperationContract(Action = "SaveProfile", IsInitiating = true, IsTerminating = false)]
        bool SaveProfile(ProfileContract profile, ref int newProfileId, ref string errorMessage);

        /// <summary>
        /// To Organize Old Tests
        /// </summary>
        /// <param name="profileTypeId">Profile Type Id</param>
        /// <param name="profileXml">Profile Xml</param>
        /// <param name="profileXmlConverted">Convert Profile Xml</param>
        /// <returns>True Or False</returns>
        [OperationContract(Action = "OrganizeOldTests", IsInitiating = true, IsTerminating = false)]
        bool OrganizeOldTests(int profileTypeId, string profileXml, ref string profileXmlConverted);

        /// <summary>
        /// To Rename Template
        /// </summary>
        /// <param name="templateId">Templale Id</param>
        /// <param name="templateName">Template Name</param>
        /// <param name="error">Error</param>
        /// <returns>True Or False</returns>
        [OperationContract(Action = "RenameTemplate", IsInitiating = true, IsTerminating = false)]
        bool RenameTemplate(int templateId, string templateName, ref string error);

        /// <summary>
        /// To Copy Template
        /// </summary>
        /// <param name="templateId">Template Id</param>
        /// <param name="templateName">Template Name</param>
        /// <returns>True Or False</returns>
        [OperationContract(Action = "CopyTemplate", IsInitiating = true, IsTerminating = false)]
        bool CopyTemplate(int templateId, string templateName);

        /// <summary>
        /// To get the Unused Branches List
        /// </summary>
        /// <param name="templateIdListObj">Template Id List</param>
        /// <returns>The list of unused branches(branch names) after the given template ids are deleted</returns>
        [OperationContract(Action = "GetUnUsedBranchesList", IsInitiating = true, IsTerminating = false)]
        List<string> GetUnUsedBranchesList(List<int> templateIdListObj);

        /// <summary>
        /// To delete the profile for the given profile id.
        /// </summary>
        /// <returns>True or false</returns>        
        [OperationContract(Action = "DeleteProfile", IsInitiating = true, IsTerminating = false)]
        bool DeleteProfile(int profileId, ref string errorMessage);

        #endregion Profile Service Contracts

        #region Template Service Contracts

        /// <summary>
        /// To get the Profile Templates(Select * from ProfileTemplate)
        /// </summary>
        /// <returns>Returns Profile Templates List</returns>
        [OperationContract(Action = "GetTemplates", IsInitiating = true, IsTerminating = false)]
        List<ProfileTemplateContract> GetTemplates();

        /// <summary>
        /// To get the Profile Template by Template Id
        /// </summary>
        /// <param name="templateId">Template Id</param>
        /// <returns>Returns a Profile Template</returns>
        [OperationContract(Action = "GetTemplateById", IsInitiating = true, IsTerminating = false)]
        ProfileTemplateContract GetTemplateById(int templateId);

        /// <summary>
        /// To get the Profile Template by Template Name
        /// </summary>
        /// <param name="templateName">Template Name</param>
        /// <returns>Returns a Profile Template</returns>
        [OperationContract(Action = "GetTemplateByName", IsInitiating = true, IsTerminating = false)]
        ProfileTemplateContract GetTemplateByName(string templateName);

        /// <summary>
        /// To check if the profile template name is already existing or not
        /// </summary>
        /// <param name="templateName">Template Name</param>
        /// <returns>True if it is existing, False if it is not existing</returns>
        [OperationContract(Action = "CheckTemplateNameExists", IsInitiating = true, IsTerminating = false)]
        bool CheckTemplateNameExists(string templateName);

        /// <summary>
        /// To update Template XML for a specific Template Id
        /// </summary>
        /// <param name="templateId">Template Id</param>
        /// <param name="templateXml">Template detail in XML format</param>
        /// <param name="profileAudioReportId">Audio Report Profile Id</param>
        /// <param name="profileDefaultId">Default Profile Id</param>
        /// <param name="profileQcTestsId">QC Tests Profile Id</param>
        /// <param name="profileFileReadId">File Read Profile Id</param>
        /// <returns>True or False for the Update Operation</returns>
        [OperationContract(Action = "UpdateTemplateXml", IsInitiating = true, IsTerminating = false)]
        bool UpdateTemplateXml(int templateId, string templateXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId);

        /// <summary>
        /// To insert a new profile template
        /// </summary>
        /// <param name="template">Profile Template Contract object</param>
        /// <param name="newTemplateId">New Profile Template Id to return back</param>
        /// <param name="errorMessage">Error Message to return back, if any exception occurs</param>
        /// <returns>True or False for the successful save</returns>
        [OperationContract(Action = "SaveTemplate", IsInitiating = true, IsTerminating = false)]
        bool SaveTemplate(ProfileTemplateContract template, ref int newTemplateId, ref string errorMessage);

        /// <summary>
        /// To delete the Profile Template. Deletes all the associated files and db records
        /// </summary>
        /// <param name="templateId">Template Id</param>
        /// <param name="errorMessage">Error Message to return back, if any exception occurs</param>
        /// <returns>True or False for the process status</returns>
        [OperationContract(Action = "DeleteTemplate", IsInitiating = true, IsTerminating = false)]
        bool DeleteTemplate(int templateId, ref string errorMessage);

        /// <summary>
        /// To delete the template and if isDeleteUnusedBranch true then delete unused branches as well whici were using by this template only.
        /// </summary>
        [OperationContract(Action = "DeleteTemplateWithUnUsedBranch", IsInitiating = true, IsTerminating = false)]
        bool DeleteTemplateWithUnUnsedBranch(int templateId, bool isDeleteUnusedBranch, ref string errorMessage);

        /// <summary>
        /// To return byte array content of Zip file for the Template's Zip file
        /// </summary>
        /// <param name="templateName">Template Name</param>
        /// <returns>Byte Array of Zip file content</returns>
        [OperationContract(Action = "GetTemplateZipBytes", IsInitiating = true, IsTerminating = false)]
        byte[] GetTemplateZipBytes(string templateName);

        /// <summary>
        /// To import a Template from Zip file content
        /// </summary>
        /// <param name="templateZipFileContent">Byte Array of Zip file content</param>
        /// <param name="templateZipFileName">Zip file name</param>
        /// <returns>True Or False for the import process status</returns>
        [OperationContract(Action = "ImportTemplate", IsInitiating = true, IsTerminating = false)]
        bool ImportTemplate(byte[] templateZipFileContent, string templateZipFileName);

        /// <summary>
        /// This is the only operation in this contract without a summary. It takes autofix XML and
        /// returns it as a string. The Action name must stay as written because clients send it.
        /// </summary>
        [OperationContract(Action = "RemoveLoudnessCorrectionInALC", IsInitiating = true, IsTerminating = false)]
        string RemoveLoudnessCorrectionInALC(string autofixXml);

        /// <summary>
        /// To import a Template from Zip file content and also will give validation error if any.
        /// </summary>
        /// <param name="templateZipFileContent">Byte Array of Zip file content</param>
        /// <param name="templateZipFileName">Zip file name</param>
        /// <param name="error">Validation Error if any</param>
        /// <returns>True Or False for the import process status</returns>
        [OperationContract(Action = "ImportTemplateWithValidation", IsInitiating = true, IsTerminating = false)]
        bool ImportTemplateWithValidation(byte[] templateZipFileContent, string templateZipFileName, ref string error);

        #endregion Template Service Contracts

        #region QC Builder Service Contracts

        /// <summary>
        /// To get all the Tests.
        /// </summary>
        /// <returns>Returns ItemCategory, Item, ItemTest Info</returns>
        [OperationContract(Action = "ReadTests", IsInitiating = true, IsTerminating = false)]
        DataSet ReadTests();

        /// <summary>
        /// To get the Item Category List
        /// </summary>
        [OperationContract(Action = "GetItemCategories", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ItemCategoryContract> GetItemCategories();

        /// <summary>
        /// To get the Item List
        /// </summary>
        /// <param name="categoryId">Category Id is for Template's Smart Builder - MainID, Video - VideoID, Audio - AudioID, File - FileID, Loudness - LoudnessID, PSE-PSEID</param>
        [OperationContract(Action = "GetItems", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ItemContract> GetItems(int categoryId);

        /// <summary>
        /// To get the ItemTest List
        /// </summary>
        /// <param name="itemId">Item Id is for Template's Smart Builder - GroupID, Video - TestId, Audio - TestId, File - TestId, Loudness - TestId, PSE-TestId</param>
        [OperationContract(Action = "GetItemTests", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ItemTestContract> GetItemTests(int itemId);

        /// <summary>
        /// To get the List of Relational Operators
        /// </summary>
        [OperationContract(Action = "GetTestRelationalOperators", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.RelationalOperatorContract> GetTestRelationalOperators(int itemTestId);

        /// <summary>
        /// To get the Test Arguments List for the test
        /// </summary>
        [OperationContract(Action = "GetTestArguments", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ItemTestArgumentContract> GetTestArguments(int itemTestId);

        /// <summary>
        /// To get the option List
        /// </summary>
        [OperationContract(Action = "GetOptions", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.OptionListMemberContract> GetOptions(int testArgId);

        /// <summary>
        /// To get the TestCondition List
        /// </summary>
        [OperationContract(Action = "GetTestConditions", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ItemTestConditionContract> GetTestConditions(int itemTestId);

        /// <summary>
        /// To get the ItemValue for ItemId and ProfileId passed
        /// </summary>
        [OperationContract(Action = "GetProfileItemValue", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ProfileItemValueContract> GetProfileItemValue(int itemId, int profileId);

        /// <summary>
        /// To get the TestItemValue for ItemTestId and ProfileId passed
        /// </summary>
        [OperationContract(Action = "GetProfileItemTestValue", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ProfileItemTestValueContract> GetProfileItemTestValue(int itemTestId, int profileId);

        /// <summary>
        /// To get the Test Arg Value for TestArgId and ProfileId passed
        /// </summary>
        [OperationContract(Action = "GetProfileTestArgValue", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ProfileTestArgValueContract> GetProfileTestArgValue(int testArgId, int profileId);

        /// <summary>
        /// To get the Test Condition value for the Condition Id and Profile Id passed
        /// </summary>
        [OperationContract(Action = "GetProfileTestConditionValue", IsInitiating = true, IsTerminating = false)]
        List<Business.DataContracts.Template.QcTestsContracts.ProfileTestConditionValueContract> GetProfileTestConditionValue(int conditionId, int profileId);

        /// <summary>
        /// To validate the Profile Xml(PSE Video Only) against the xsd rules
        /// </summary>
        /// <param name="xml">Profile Xml</param>
        /// <param name="errors">List of validation error, if any</param>
        /// <returns>True - Means Validation is successful, False - Means Validation is failed</returns>
        [OperationContract(Action = "ValidateProfileXml", IsInitiating = true, IsTerminating = false)]
        bool ValidateProfileXml(string xml, string profileType, ref List<ValidationError> errors);

        #endregion QC Builder Service Contracts
    }
}
