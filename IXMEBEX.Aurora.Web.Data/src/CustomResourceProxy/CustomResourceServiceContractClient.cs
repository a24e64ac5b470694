using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;

namespace IXMEBEX.Aurora.Web.Data.CustomResourceProxy
{
    /// <summary>
    /// Client of the master's custom report resource service, over the endpoint named "CustomResourceService" in the site's config.
    /// </summary>
    internal class CustomResourceServiceContractClient : ClientBase<ICustomResourceServiceContract>
    {
        public CustomResourceServiceContractClient() : base("CustomResourceService")
        {
        }

        public new ICustomResourceServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
