using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Data.JobProxy
{
    /// <summary>
    /// Client of the master's job service,
    /// over the endpoint named "JobService" in the site's config.
    /// </summary>
    internal class JobServiceContractClient : ClientBase<IJobServiceContract>
    {
        public JobServiceContractClient() : this(new ConfiguredEndpoint("JobService"))
        {
        }

        private JobServiceContractClient(ConfiguredEndpoint endpoint) : base(endpoint.Binding, endpoint.Address)
        {
        }

        public new IJobServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
