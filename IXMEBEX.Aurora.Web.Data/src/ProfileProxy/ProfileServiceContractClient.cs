using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Data.ProfileProxy
{
    /// <summary>
    /// Client of the master's profile and template service,
    /// over the endpoint named "ProfileService" in the site's config.
    /// </summary>
    internal class ProfileServiceContractClient : ClientBase<IProfileServiceContract>
    {
        public ProfileServiceContractClient() : this(new ConfiguredEndpoint("ProfileService"))
        {
        }

        private ProfileServiceContractClient(ConfiguredEndpoint endpoint) : base(endpoint.Binding, endpoint.Address)
        {
        }

        public new IProfileServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
