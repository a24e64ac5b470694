using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Data.ReportProxy
{
    /// <summary>
    /// Client of the master's report service,
    /// over the endpoint named "ReportService" in the site's config.
    /// </summary>
    internal class ReportServiceContractClient : ClientBase<IReportServiceContract>
    {
        public ReportServiceContractClient() : this(new ConfiguredEndpoint("ReportService"))
        {
        }

        private ReportServiceContractClient(ConfiguredEndpoint endpoint) : base(endpoint.Binding, endpoint.Address)
        {
        }

        public new IReportServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
