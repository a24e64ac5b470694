using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;

namespace IXMEBEX.Aurora.Web.Data.UserProxy
{
    /// <summary>
    /// Client of the master's user service, over the endpoint named "UserService" in the site's config.
    /// </summary>
    internal class UserServiceContractClient : ClientBase<IUserServiceContract>
    {
        public UserServiceContractClient() : base("UserService")
        {
        }

        public new IUserServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
