using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;

namespace IXMEBEX.Aurora.Web.Data.MultiLanguageUIProxy
{
    /// <summary>
    /// Client of the master's UI language service, over the endpoint named "MultiLanguageUIService" in the site's config.
    /// </summary>
    internal class MultiLanguageUIServiceContractClient : ClientBase<IMultiLanguageUIServiceContract>
    {
        public MultiLanguageUIServiceContractClient() : base("MultiLanguageUIService")
        {
        }

        public new IMultiLanguageUIServiceContract Channel
        {
            get { return base.Channel; }
        }
    }
}
