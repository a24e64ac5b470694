/*
 * Answers three floating-license queries over WCF: whether a floating license is in use, and the
 * license server's IP and port, each read through the CommonLogic singleton and returned as is.
 * Each client session gets its own instance, calls within a session run one at a time, and
 * messages are accepted whatever their To address. Nothing here catches exceptions, so failures
 * reach the client as error responses.
 */
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.Linq;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    [ServiceBehavior(Name = "VUService",
            Namespace = "http://vendor.example/aurora/vuservice/2017/11",
            InstanceContextMode = InstanceContextMode.PerSession,
            ConcurrencyMode = ConcurrencyMode.Single,
            AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class VUService : IVUServiceContract
    {
        public bool IsFloatingLicenseInUse()
        {
            return CommonLogic.Instance.IsFloatingLicenceInUse();
        }

        public string GetFloatingLicenseServerIP()
        {
            return CommonLogic.Instance.GetFloatingLicenseServerIP();
        }

        public string GetFloatingLicenseServerPort()
        {
            return CommonLogic.Instance.GetFloatingLicenseServerPort();
        }
    }
}
