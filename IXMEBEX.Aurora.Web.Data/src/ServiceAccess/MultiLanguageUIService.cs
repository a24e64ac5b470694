/*
 * Forwards the site's UI string and UI language option calls to a remote service through one
 * shared WCF client, built on first use and again after a fault. Callers go through Instance. Each
 * method makes one call through Channel and returns the service's reply unchanged, so a null from
 * the service reaches the caller as null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.Web.Data.MultiLanguageUIProxy;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess
{
    /// <summary>
    /// The web site's access to the master's UI strings.
    /// </summary>
    public class MultiLanguageUIService
    {
        /// <summary>
        /// Created once when the type is initialized; all callers share it and its one client.
        /// </summary>
        private static readonly MultiLanguageUIService instance = new MultiLanguageUIService();
        private MultiLanguageUIServiceContractClient client;

        public static MultiLanguageUIService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The client's channel; a client faulted by a lost connection is replaced by a new one.
        /// </summary>
        private IMultiLanguageUIServiceContract Channel
        {
            get
            {
                // Only null or Faulted brings a new client, since a faulted WCF client cannot
                // carry further calls.
                if (client == null || client.State == CommunicationState.Faulted)
                {
                    client = new MultiLanguageUIServiceContractClient();
                }
                return client.Channel;
            }
        }

        public List<MultiLanguageUIContract> GetDataItems(string moduleName)
        {
            return Channel.GetDataItems(moduleName);
        }

        /// <summary>
        /// Pairs with SetUILanguageOptionData; both carry the option as a plain string.
        /// </summary>
        public string GetUILanguageOptionData()
        {
            return Channel.GetUILanguageOptionData();
        }

        public bool SetUILanguageOptionData(string val)
        {
            return Channel.SetUILanguageOptionData(val);
        }
    }
}
