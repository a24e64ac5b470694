using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Data.Contracts.Common.Constants;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    ///<summary>Profile Process class</summary>
    public class ProfileProcess
    {
        private static ProfileProcess instance;

        /// <summary>
        /// The constructor is private, so callers go through Instance, which creates one shared
        /// object on first use.
        /// </summary>
        private ProfileProcess() { }

        //version 4.0.6.5
        /// <summary>
        /// Returns the instance of this ProfileProcess
        /// </summary>
        public static ProfileProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ProfileProcess();
                }

                return instance;
            }
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets list of profiles
        /// </summary>
        /// <returns></returns>
        public List<ProfileContract> GetProfiles()
        {
            return ProfileService.Instance.GetProfiles();
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets profile by id
        /// </summary>
        /// <param name="profileId">profile id</param>
        /// <returns></returns>
        public ProfileContract GetProfileById(int profileId)
        {
            return ProfileService.Instance.GetProfileById(profileId);
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets profile by name
        /// </summary>
        /// <param name="profileName">profile name</param>
        /// <returns></returns>
        public ProfileContract GetProfileByName(string profileName)
        {
            return ProfileService.Instance.GetProfileByName(profileName);
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets profiles for default actions
        /// </summary> 
        /// <returns></returns>
        public List<ProfileContract> GetProfilesDefaultActions()
        {
            // Convert.ToInt32 on the enum gives its underlying number, the same value the (int)
            // cast gives in GetProfilesQCTests. The service filters on that number, so renumbering
            // ProfileType changes which profiles each getter returns.
            return ProfileService.Instance.GetProfilesByType(Convert.ToInt32(ProfileType.DefaultConditions));
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets profiles for audio layout and reporting
        /// </summary>
        /// <returns></returns>
        public List<ProfileContract> GetProfilesAudioLayoutReporting()
        {
            return ProfileService.Instance.GetProfilesByType(Convert.ToInt32(ProfileType.AudioLayoutReporting));
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets profiles for correction  actions
        /// </summary>
        /// <returns></returns>
        public List<ProfileContract> GetProfilesCorrectionActions()
        {
            // Correction actions are stored under the AutoFixCorrection type.
            return ProfileService.Instance.GetProfilesByType(Convert.ToInt32(ProfileType.CorrectionActions));
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets profiles for file read conditions
        /// </summary>
        /// <returns></returns>
        public List<ProfileContract> GetProfilesFileReadConditions()
        {
            return ProfileService.Instance.GetProfilesByType(Convert.ToInt32(ProfileType.FileReadConditions));
        }

        //version 4.0.6.13
        /// <summary>
        /// Gets profiles for default actions based on visibility
        /// </summary>
        /// <returns></returns>
        public List<ProfileContract> GetProfilesDefaultActionsByVisibility(bool visibility)
        {
            return ProfileService.Instance.GetProfilesByTypeAndVisibility(Convert.ToInt32(ProfileType.DefaultConditions), visibility);
        }

        //version 4.0.6.13
        /// <summary>
        /// Gets profiles for audio layout and reporting based on visibility
        /// </summary>
        /// <returns></returns>
        public List<ProfileContract> GetProfilesAudioLayoutReportingByVisibility(bool visibility)
        {
            return ProfileService.Instance.GetProfilesByTypeAndVisibility(Convert.ToInt32(ProfileType.AudioLayoutReporting), visibility);
        }

        //version 4.0.6.13
        /// <summary>
        /// Gets profiles for file read conditions based on visibility
        /// </summary>
        /// <returns></returns>
        public List<ProfileContract> GetProfilesFileReadConditionsByVisibility(bool visibility)
        {
            return ProfileService.Instance.GetProfilesByTypeAndVisibility(Convert.ToInt32(ProfileType.FileReadConditions), visibility);
        }

        //version 4.0.6.13
        /// <summary>
        /// Gets autofix profile data
        /// </summary>
        /// <param name="profileName">The profileName.</param>
        /// <returns>string Xml</returns>
        public string GetAutoFixProfileXml(string profileName)
        {
            string strXml = null;
            // The lookup uses both type and name, so a profile with this name but another type is
            // not returned.
            ProfileContract profileContractObj = ProfileService.Instance.GetProfileByTypeAndName(Convert.ToInt32(ProfileType.CorrectionActions), profileName);
            // Unlike GetProfileXml, this method returns null rather than string.Empty when the
            // profile or its XML is missing. Callers must check for null.
            if (profileContractObj != null && profileContractObj.Xml != null)
            {
                    strXml = profileContractObj.Xml;
            }
            return strXml;
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets profiles for QC Tests
        /// </summary>
        /// <returns></returns>
        public List<ProfileContract> GetProfilesQCTests()
        {
            return ProfileService.Instance.GetProfilesByType((int)ProfileType.QCTests);
        }

        //version 4.0.6.5
        /// <summary>
        /// Checks whether profile name exists
        /// </summary>
        /// <returns></returns>
        public bool CheckProfileNameExists(string profileName)
        {
            return ProfileService.Instance.CheckProfileNameExists(profileName);
        }

        //version 4.0.6.5
        /// <summary>
        /// Saves new profile if profile id==0 and updates if profile id noe 0
        /// </summary>
        /// <returns></returns>
        public bool SaveProfile(int profileId, string profileName, bool isActive, int profileTypeId, string profileXml, ref int newProfileId, ref string errorMessage)
        {
            //version 4.0.6.13
            return SaveProfile(profileId, profileName, isActive, profileTypeId, profileXml, true, ref newProfileId, ref errorMessage);
        }

        //version 4.0.6.13
        /// <summary>
        /// Saves profile with the given visibility. Use this only when saving new profile
        /// </summary>
        /// <param name="profileId"></param>
        /// <param name="profileName"></param>
        /// <param name="isActive"></param>
        /// <param name="profileTypeId"></param>
        /// <param name="profileXml"></param>
        /// <param name="visibility"></param>
        /// <param name="newProfileId"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        public bool SaveProfile(int profileId, string profileName, bool isActive, int profileTypeId, string profileXml, bool visibility, ref int newProfileId, ref string errorMessage)
        {
            // The shorter overload reaches this method with visibility true. That includes the
            // output profiles created by TemplateProcess.SaveOutputProfile.
            ProfileContract profileContract = new ProfileContract(null);
            profileContract.Id = profileId;
            profileContract.IsActive = isActive;
            profileContract.Name = profileName;
            profileContract.ProfileTypeId = profileTypeId;
            profileContract.Xml = profileXml;
            profileContract.Visibility = visibility;
            return ProfileService.Instance.SaveProfile(profileContract, ref newProfileId, ref errorMessage);
        }

        //version 4.0.6.11
        /// <summary>
        /// Organizes the old tests. Gets XML and converts: assigns <Test> elements to corresponding <Tests>, and deletes
        /// already existing tests names instances from new issues list.
        /// </summary>
        /// <param name="profileTypeId"></param>
        /// <param name="profileXml"></param>
        /// <param name="profileXmlConverted"></param>
        /// <returns></returns>
        public bool OrganizeOldTests(int profileTypeId, string profileXml, ref string profileXmlConverted)
        {
            return ProfileService.Instance.OrganizeOldTests(profileTypeId, profileXml, ref profileXmlConverted);
        }

        //version 4.0.6.5
        /// <summary>
        /// Deletes the profile by profile id
        /// </summary>
        /// <returns></returns>
        public bool DeleteProfile(int profileId, ref string errorMessage)
        {
            return ProfileService.Instance.DeleteProfile(profileId, ref errorMessage);
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets the profile's xml.
        /// </summary>
        /// <param name="profileId">The profileId.</param>
        /// <returns>string Xml</returns>
        public string GetProfileXml(int profileId)
        {
            //version 4.0.6.5
            ProfileContract profileContractObj = ProfileService.Instance.GetProfileById(profileId);
            // A missing profile and a profile without XML both return string.Empty.
            if (profileContractObj != null && profileContractObj.Xml != null)
            {
                return profileContractObj.Xml;
            }
            return string.Empty;
        }

        //version 4.0.6.5
        /// <summary>
        /// Updates the XML of the selected profile.
        /// </summary>
        /// <param name="profileId">The profileId.</param>
        /// <param name="profileXml">The profileXml.</param>
        /// <returns>boolean value indicating if xml was udpated</returns>
        public bool UpdateProfileXml(int profileId, string profileXml)
        {
            //version 4.0.6.5
            return ProfileService.Instance.UpdateProfileXml(profileId, profileXml);
        }

        //version 4.0.6.13
        /// <summary>
        /// Updates the XML and the visibility of the selected profile.
        /// Use this on template edit to reset visibility, validation failed or user selected visibility option
        /// </summary>
        /// <param name="profileId">The profileId.</param>
        /// <param name="profileXml">The profileXml.</param>
        /// <param name="visibility">The visibility.</param>
        /// <returns>boolean value indicating if xml was udpated</returns>
        public bool UpdateProfileXml(int profileId, string profileXml, bool visibility)
        {
            //version 4.0.6.13
            return ProfileService.Instance.UpdateProfileXml(profileId, profileXml, visibility);
        }

        //version 4.0.6.5
        /// <summary>
        /// Gets the profile id by the profile name 
        /// </summary>
        /// <param name="profileName">The profileName.</param>
        /// <returns>int profileId</returns>
        public int GetProfileIdByName(string profileName)
        {
            //version 4.0.6.5
            ProfileContract profileContractObj = ProfileService.Instance.GetProfileByName(profileName);
            // 0 means no profile has that name. TemplateProcess.SaveOutputProfile relies on this
            // to choose between creating and updating.
            if (profileContractObj != null)
            {
                return profileContractObj.Id;
            }
            return 0;
        }

        //version 4.0.6.13
        /// <summary>
        /// Validates profile XML for default actions.
        /// </summary>
        /// <returns></returns>
        public bool ValidateProfileXmlDefaultActions(string xml, ref List<ValidationError> errors)
        {
            return ProfileService.Instance.ValidateProfileXml(xml, "DefaultConditions", ref errors);
        }

        //version 4.0.6.13
        /// <summary>
        /// Validates profile XML for audio layout and reporting.
        /// </summary>
        /// <returns></returns>
        public bool ValidateProfileXmlAudioLayoutReporting(string xml, ref List<ValidationError> errors)
        {
            // These keys are strings the service validates against, not ProfileType names.
            // "AudioLayoutAndReporting" differs from ProfileType.AudioLayoutReporting, so
            // ProfileType.ToString() cannot stand in for them.
            return ProfileService.Instance.ValidateProfileXml(xml, "AudioLayoutAndReporting", ref errors);
        }

        //version 4.0.6.13
        /// <summary>
        /// Validates profile XML for correction actions.
        /// </summary>
        /// <returns></returns>
        public bool ValidateProfileXmlCorrectionActions(string xml, ref List<ValidationError> errors)
        {
            return ProfileService.Instance.ValidateProfileXml(xml, "AutoFixCorrection", ref errors);
        }

        //version 4.0.6.13
        /// <summary>
        /// Validates profile XML for file read conditions.
        /// </summary>
        /// <returns></returns>
        public bool ValidateProfileXmlFileReadConditions(string xml, ref List<ValidationError> errors)
        {
            return ProfileService.Instance.ValidateProfileXml(xml, "FileReadConditions", ref errors);
        }

        //version 4.0.6.13
        /// <summary>
        /// Validates profile XML for QC tests.
        /// </summary>
        /// <returns></returns>
        public bool ValidateProfileXmlQCTests(string xml, ref List<ValidationError> errors)
        {
            // TemplateProcess.IsGeneratedTestsProfileValid passes the same "QCTests" key directly.
            // If the key changes, change it in both places.
            return ProfileService.Instance.ValidateProfileXml(xml, "QCTests", ref errors);
        }

        //version 4.0.6.13
        /// <summary>
        /// Removes Loudness Correction from ALC, which is incompatible
        /// </summary>
        /// <param name="autofixXml"></param>
        /// <returns></returns>
        public string RemoveLoudnessCorrectionInALC(string autofixXml)
        {
            return ProfileService.Instance.RemoveLoudnessCorrectionInALC(autofixXml);
        }
    }
}
