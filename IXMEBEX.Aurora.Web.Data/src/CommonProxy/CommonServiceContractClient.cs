using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;

namespace IXMEBEX.Aurora.Web.Data.CommonProxy
{
    /// <summary>
    /// Client of the master's common service, over the endpoint named "CommonService" in the site's config.
    /// </summary>
    internal class CommonServiceContractClient : ClientBase<ICommonServiceContract>
    {
        public CommonServiceContractClient() : base("CommonService")
        {
        }

        public new ICommonServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
