using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;

namespace IXMEBEX.Aurora.Web.Data.JobProxy
{
    /// <summary>
    /// Client of the master's job service, over the endpoint named "JobService" in the site's config.
    /// </summary>
    internal class JobServiceContractClient : ClientBase<IJobServiceContract>
    {
        public JobServiceContractClient() : base("JobService")
        {
        }

        public new IJobServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
