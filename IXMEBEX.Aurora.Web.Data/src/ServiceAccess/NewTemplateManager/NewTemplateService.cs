using IXMEBEX.Aurora.Web.Data.UserNewTemplateData;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess.NewTemplateManager
{
    /// <summary>
    /// The one client of the master's template editor data service the site shares.
    /// </summary>
    public static class NewTemplateService
    {
        private static readonly NewTemplateDataContractClient client = new NewTemplateDataContractClient();

        public static NewTemplateDataContractClient Client
        {
            get { return client; }
        }
    }
}
