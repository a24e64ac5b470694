using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;

namespace IXMEBEX.Aurora.Web.Data.ReportProxy
{
    /// <summary>
    /// Client of the master's report service, over the endpoint named "ReportService" in the site's config.
    /// </summary>
    internal class ReportServiceContractClient : ClientBase<IReportServiceContract>
    {
        public ReportServiceContractClient() : base("ReportService")
        {
        }

        public new IReportServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
