using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Data.MultiLanguageUIProxy
{
    /// <summary>
    /// Client of the master's UI language service,
    /// over the endpoint named "MultiLanguageUIService" in the site's config.
    /// </summary>
    internal class MultiLanguageUIServiceContractClient : ClientBase<IMultiLanguageUIServiceContract>
    {
        public MultiLanguageUIServiceContractClient() : this(new ConfiguredEndpoint("MultiLanguageUIService"))
        {
        }

        private MultiLanguageUIServiceContractClient(ConfiguredEndpoint endpoint) : base(endpoint.Binding, endpoint.Address)
        {
        }

        public new IMultiLanguageUIServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
