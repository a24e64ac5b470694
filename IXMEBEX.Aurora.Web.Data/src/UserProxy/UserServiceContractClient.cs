using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Data.UserProxy
{
    /// <summary>
    /// Client of the master's user service,
    /// over the endpoint named "UserService" in the site's config.
    /// </summary>
    internal class UserServiceContractClient : ClientBase<IUserServiceContract>
    {
        public UserServiceContractClient() : this(new ConfiguredEndpoint("UserService"))
        {
        }

        private UserServiceContractClient(ConfiguredEndpoint endpoint) : base(endpoint.Binding, endpoint.Address)
        {
        }

        public new IUserServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
