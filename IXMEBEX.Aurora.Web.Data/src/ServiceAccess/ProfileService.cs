/*
 * Forwards the site's profile operations to a remote profile service through one shared WCF
 * client. These are lookups by id, name or type, saving, deleting, and validating and converting
 * profile XML. Callers go through Instance. Each method reads Channel, which creates the client on
 * first use and again after a fault, and makes one service call. Results, lists included, and ref
 * outputs come back exactly as the proxy returns them.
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
    /// The web site's access to the master's profiles (the branches of a template).
    /// </summary>
    public class ProfileService
    {
        /// <summary>
        /// Created once when the type is initialized; every caller of Instance shares it and its
        /// client.
        /// </summary>
        private static readonly ProfileService instance = new ProfileService();
        private ProfileServiceContractClient client;

        public static ProfileService Instance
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
                // A null client (first call) or a Faulted one (after a lost connection) is
                // replaced; any other state reuses the current client.
                if (client == null || client.State == CommunicationState.Faulted)
                {
                    client = new ProfileServiceContractClient();
                }
                return client.Channel;
            }
        }

        /// <summary>
        /// Stores a profile's XML; with a visibility the profile's visibility is stored too.
        /// </summary>
        public bool UpdateProfileXml(int profileId, string profileXml, bool visibility)
        {
            // This three-argument overload calls UpdateProfileXmlData, a different service
            // operation from the one used by the two-argument UpdateProfileXml below.
            return Channel.UpdateProfileXmlData(profileId, profileXml, visibility);
        }

        public bool CheckProfileNameExists(string profileName)
        {
            return Channel.CheckProfileNameExists(profileName);
        }

        public bool DeleteProfile(int profileId, ref string errorMessage)
        {
            return Channel.DeleteProfile(profileId, ref errorMessage);
        }

        public ProfileContract GetProfileById(int profileId)
        {
            return Channel.GetProfileById(profileId);
        }

        public ProfileContract GetProfileByName(string profileName)
        {
            return Channel.GetProfileByName(profileName);
        }

        public ProfileContract GetProfileByTypeAndName(int typeId, string profileName)
        {
            return Channel.GetProfileByTypeAndName(typeId, profileName);
        }

        public List<ProfileContract> GetProfiles()
        {
            return Channel.GetProfiles();
        }

        public List<ProfileContract> GetProfilesByType(int typeId)
        {
            return Channel.GetProfilesByType(typeId);
        }

        public List<ProfileContract> GetProfilesByTypeAndVisibility(int typeId, bool visibility)
        {
            return Channel.GetProfilesByTypeAndVisibility(typeId, visibility);
        }

        public bool OrganizeOldTests(int profileTypeId, string profileXml, ref string profileXmlConverted)
        {
            // profileXmlConverted is ref, so the converted XML comes back in the caller's variable
            // while the bool is the service's reply.
            return Channel.OrganizeOldTests(profileTypeId, profileXml, ref profileXmlConverted);
        }

        public string RemoveLoudnessCorrectionInALC(string autofixXml)
        {
            return Channel.RemoveLoudnessCorrectionInALC(autofixXml);
        }

        public bool SaveProfile(ProfileContract profile, ref int newProfileId, ref string errorMessage)
        {
            // newProfileId and errorMessage are ref; the id and message the service sends back
            // land in the caller's variables.
            return Channel.SaveProfile(profile, ref newProfileId, ref errorMessage);
        }

        public bool ValidateProfileXml(string xml, string profileType, ref List<ValidationError> errors)
        {
            // errors is ref: the list of validation errors the service sends back replaces the
            // caller's list.
            return Channel.ValidateProfileXml(xml, profileType, ref errors);
        }

        public bool UpdateProfileXml(int profileId, string profileXml)
        {
            // Sends only the id and the XML, leaving visibility out of the request, through the
            // service's UpdateProfileXml operation.
            return Channel.UpdateProfileXml(profileId, profileXml);
        }
    }
}
