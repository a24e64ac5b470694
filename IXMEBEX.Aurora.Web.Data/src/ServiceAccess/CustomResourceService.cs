/*
 * Forwards the site's custom report resource operations to a remote service through one shared WCF
 * client, lazily created. These operations are listing resources by type, adding and deleting
 * them, reading and setting the custom CSS name, and replacing the default results XSL. Callers go
 * through Instance. Each method reads Channel, which builds the client on first use and again
 * after a fault, then makes exactly one call. The reply or the ref message is passed straight back
 * to the caller.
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
using IXMEBEX.Aurora.Web.Data.CustomResourceProxy;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess
{
    /// <summary>
    /// The web site's access to the master's custom report resources (XSL, CSS).
    /// </summary>
    public class CustomResourceService
    {
        /// <summary>
        /// Created once when the type is initialized; every caller of Instance shares this object
        /// and so shares its one client.
        /// </summary>
        private static readonly CustomResourceService instance = new CustomResourceService();
        private CustomResourceServiceContractClient client;

        public static CustomResourceService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The client's channel; a client faulted by a lost connection is replaced by a new one.
        /// </summary>
        private ICustomResourceServiceContract Channel
        {
            get
            {
                // Null means the first call. Faulted means a lost connection, after which a WCF
                // client cannot carry calls again. In any other state the existing client is
                // reused.
                if (client == null || client.State == CommunicationState.Faulted)
                {
                    client = new CustomResourceServiceContractClient();
                }
                return client.Channel;
            }
        }

        public void DeleteCustomResource(int id, ref string msg)
        {
            // msg is passed by ref, so the message the service sends back lands in the caller's
            // own variable.
            Channel.DeleteCustomResourceType(id, ref msg);
        }

        public List<CustomResourceContract> GetAllCustomReoucesByType(string resourceType)
        {
            return Channel.GetAllCustomReoucesByType(resourceType);
        }

        public string GetCustomCSSName()
        {
            return Channel.GetCustomCSSName();
        }

        public string SetCustomCSSName(string val)
        {
            return Channel.SetCustomCSSName(val);
        }

        public bool UpdateDefaultResultsXSL(string compressedContent)
        {
            return Channel.UpdateDefaultResultsXSL(compressedContent);
        }

        public void AddCustomResourceType(string resourceType, string name, string filePath, bool isActive, ref string msg)
        {
            // As with DeleteCustomResource, msg is ref and carries the service's message back to
            // the caller.
            Channel.AddCustomResourceType(resourceType, name, filePath, isActive, ref msg);
        }
    }
}
