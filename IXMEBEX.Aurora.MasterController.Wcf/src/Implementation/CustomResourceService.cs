/*
 * Exposes custom resource operations over WCF by forwarding each call unchanged to the
 * CustomResourceLogic singleton: listing resources by type, adding and deleting resource types,
 * reading and setting the custom CSS name, and updating resource file content. No call is wrapped
 * in a try/catch, so any exception from the logic layer reaches the client as an error response.
 * Add and delete report their outcome only through the ref msg argument.
 */
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using System;
using System.Collections.Generic;

using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.CustomResourceWorker;

using System.ServiceModel;
using System.ServiceModel.Web;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// PerSession with Single concurrency gives each client session its own instance and runs that
    /// session's calls one at a time.
    /// </summary>
    [ServiceBehavior(Name = "CustomResourceService",
           Namespace = "http://vendor.example/aurora/userservice/2015/01",
           InstanceContextMode = InstanceContextMode.PerSession,
           ConcurrencyMode = ConcurrencyMode.Single)]
    public class CustomResourceService : ICustomResourceServiceContract
    {
        public List<CustomResourceContract> GetAllCustomReoucesByType(string resourceType)
        {
            List<CustomResourceContract> customResourceContractList = new List<CustomResourceContract>();
            customResourceContractList = CustomResourceLogic.Instance.GetAllCustomReoucesByType(resourceType);
            return customResourceContractList;
        }

        public void AddCustomResourceType(string resourceType, string name, string filePath, bool isActive, ref string msg)
        {
            CustomResourceLogic.Instance.AddCustomResourceType(resourceType, name, filePath, isActive, ref msg);
        }
        public void DeleteCustomResourceType(int id, ref string msg)
        {
            CustomResourceLogic.Instance.DeleteCustomResourceType(id, ref msg);
        }

        public string GetCustomCSSName()
        {
            return CustomResourceLogic.Instance.GetCustomCSSName();
        }

        public string SetCustomCSSName(string val)
        {
            return CustomResourceLogic.Instance.SetCustomCSSName(val);
        }

        public bool UpdateDefaultResultsXSL(string compressedContent)
        {
            return CustomResourceLogic.Instance.UpdateCustomResourceFilesContent(compressedContent);
        }
    }
}
