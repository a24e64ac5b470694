using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Data.CustomResourceProxy
{
    /// <summary>
    /// Client of the master's custom report resource service,
    /// over the endpoint named "CustomResourceService" in the site's config.
    /// </summary>
    internal class CustomResourceServiceContractClient : ClientBase<ICustomResourceServiceContract>
    {
        public CustomResourceServiceContractClient() : this(new ConfiguredEndpoint("CustomResourceService"))
        {
        }

        private CustomResourceServiceContractClient(ConfiguredEndpoint endpoint) : base(endpoint.Binding, endpoint.Address)
        {
        }

        public new ICustomResourceServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
