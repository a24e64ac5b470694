/*
 * Thin presenter for profile management: each public method forwards its arguments to
 * ProfileProcess.Instance and returns that result unchanged, except GetOutputProfileName, which
 * goes to TemplateProcess.Instance. The class keeps no state of its own, so calls need no
 * particular order. Ref parameters pass straight through, so values the process layer writes (new
 * IDs, error text, converted XML, validation errors) reach the caller. ValidateProfileXml is the
 * only method with its own logic, choosing a validator by profile type.
 */
using System.Collections.Generic;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class ProfilePresenter
    {
        public List<ProfileContract> GetProfiles()
        {
            return ProfileProcess.Instance.GetProfiles();
        }

        public List<ProfileContract> GetProfilesAudioLayoutReporting()
        {
            return ProfileProcess.Instance.GetProfilesAudioLayoutReporting();
        }

        public List<ProfileContract> GetProfilesCorrectionActions()
        {
            return ProfileProcess.Instance.GetProfilesCorrectionActions();
        }

        public List<ProfileContract> GetProfilesDefaultActions()
        {
            return ProfileProcess.Instance.GetProfilesDefaultActions();
        }

        public List<ProfileContract> GetProfilesFileReadConditions()
        {
            return ProfileProcess.Instance.GetProfilesFileReadConditions();
        }

        /// <summary>
        /// Visibility-filtered lists exist here only for audio layout reporting, default actions
        /// and file read conditions; the flag is forwarded as given.
        /// </summary>
        public List<ProfileContract> GetProfilesAudioLayoutReportingByVisibility( bool visibility)
        {
            return ProfileProcess.Instance.GetProfilesAudioLayoutReportingByVisibility(visibility);
        }

        public List<ProfileContract> GetProfilesDefaultActionsByVisibility(bool visibility)
        {
            return ProfileProcess.Instance.GetProfilesDefaultActionsByVisibility(visibility);
        }

        public List<ProfileContract> GetProfilesFileReadConditionsByVisibility(bool visibility)
        {
            return ProfileProcess.Instance.GetProfilesFileReadConditionsByVisibility(visibility);
        }

        public List<ProfileContract> GetProfilesQCTests()
        {
            return ProfileProcess.Instance.GetProfilesQCTests();
        }

        public string GetProfileXml(int profileId)
        {
            return ProfileProcess.Instance.GetProfileXml(profileId);
        }

        public bool CheckProfileNameExists(string profileName)
        {
            return ProfileProcess.Instance.CheckProfileNameExists(profileName);
        }

        public int GetProfileIdByName(string profileName)
        {
            return ProfileProcess.Instance.GetProfileIdByName(profileName);
        }

        /// <summary>
        /// This overload sends no visibility value; the overload below also forwards one.
        /// </summary>
        public bool UpdateProfileXml(int profileId, string profileXml)
        {
            return ProfileProcess.Instance.UpdateProfileXml(profileId, profileXml);
        }

        public bool UpdateProfileXml(int profileId, string profileXml, bool visibility)
        {
            return ProfileProcess.Instance.UpdateProfileXml(profileId, profileXml, visibility);
        }

        public ProfileContract GetProfileById(int profileId)
        {
            return ProfileProcess.Instance.GetProfileById(profileId);
        }

        /// <summary>
        /// newProfileId and errorMessage are ref, so whatever ProfileProcess writes into them is
        /// visible to the caller after the call.
        /// </summary>
        public bool SaveProfile(int profileId, string profileName, bool isActive, int profileTypeId, string profileXml, ref int newProfileId, ref string errorMessage)
        {
            return ProfileProcess.Instance.SaveProfile(profileId, profileName, isActive, profileTypeId, profileXml, ref newProfileId, ref errorMessage);
        }

        public bool SaveProfile(int profileId, string profileName, bool isActive, int profileTypeId, string profileXml, bool visibility, ref int newProfileId, ref string errorMessage)
        {
            return ProfileProcess.Instance.SaveProfile(profileId, profileName, isActive, profileTypeId, profileXml, visibility, ref newProfileId, ref errorMessage);
        }

        /// <summary>
        /// The rewritten XML comes back only through profileXmlConverted; profileXml is passed by
        /// value, so the caller's string is not changed.
        /// </summary>
        public bool OrganizeOldTests(int profileTypeId, string profileXml, ref string profileXmlConverted)
        {
            return ProfileProcess.Instance.OrganizeOldTests(profileTypeId, profileXml, ref profileXmlConverted);
        }

        /// <summary>
        /// Failure text, if any, is returned through errorMessage alongside the boolean result.
        /// </summary>
        public bool DeleteProfile(int profileId, ref string errorMessage)
        {
            return ProfileProcess.Instance.DeleteProfile(profileId, ref errorMessage);
        }

        /// <summary>
        /// Chooses exactly one validator per ProfileType and returns its result; errors is ref so
        /// the validator can fill or replace the caller's list. Example: type QCTests calls
        /// ValidateProfileXmlQCTests(xml, ref errors).
        /// </summary>
        public bool ValidateProfileXml(string xml, ref List<ValidationError> errors, ProfileType type)
        {
            switch (type)
            {
                case ProfileType.AudioLayoutReporting:
                    return ProfileProcess.Instance.ValidateProfileXmlAudioLayoutReporting(xml, ref errors);

                case ProfileType.CorrectionActions:
                    return ProfileProcess.Instance.ValidateProfileXmlCorrectionActions(xml, ref errors);

                case ProfileType.DefaultConditions:
                    // DefaultConditions is routed to the default-actions validator.
                    return ProfileProcess.Instance.ValidateProfileXmlDefaultActions(xml, ref errors);

                case ProfileType.FileReadConditions:
                    return ProfileProcess.Instance.ValidateProfileXmlFileReadConditions(xml, ref errors);

                case ProfileType.QCTests:
                    return ProfileProcess.Instance.ValidateProfileXmlQCTests(xml, ref errors);

                // Any other ProfileType value returns false without calling a validator, so errors
                // is left exactly as the caller passed it.
                default:
                    return false;
            }
        }

        /// <summary>
        /// The only member served by TemplateProcess rather than ProfileProcess; the template name
        /// and profile type are passed through unchanged.
        /// </summary>
        public string GetOutputProfileName(string outputTemplateName, ProfileType profileType)
        {
            return TemplateProcess.Instance.GetOutputProfileName(outputTemplateName, profileType);
        }

        /// <summary>
        /// Returns the string produced by ProfileProcess; since strings are immutable, autofixXml
        /// itself is not altered.
        /// </summary>
        public string RemoveLoudnessCorrectionInALC(string autofixXml)
        {
            return ProfileProcess.Instance.RemoveLoudnessCorrectionInALC(autofixXml);
        }
    }
}
