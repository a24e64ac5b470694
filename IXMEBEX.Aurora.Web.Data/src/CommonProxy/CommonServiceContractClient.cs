using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Data.CommonProxy
{
    /// <summary>
    /// Client of the master's common service,
    /// over the endpoint named "CommonService" in the site's config.
    /// </summary>
    internal class CommonServiceContractClient : ClientBase<ICommonServiceContract>
    {
        public CommonServiceContractClient() : this(new ConfiguredEndpoint("CommonService"))
        {
        }

        private CommonServiceContractClient(ConfiguredEndpoint endpoint) : base(endpoint.Binding, endpoint.Address)
        {
        }

        public new ICommonServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
