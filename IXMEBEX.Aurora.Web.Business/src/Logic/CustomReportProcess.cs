using IXMEBEX.Aurora.Web.Data.CustomResourceProxy;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System;
using System.Collections.Generic;
using IXMEBEX.Aurora.Data.Contracts.Common.Constants;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    ///<summary>
    /// Custom resources process for custom report
    /// </summary>
    // version 4.0.6.6
    public class CustomReportProcess
    {
        //version 4.0.6.6
        private static CustomReportProcess instance;

        /// <summary>
        /// The constructor is private, so the only way to get this class is through Instance.
        /// </summary>
        private CustomReportProcess() { }

        //version 4.0.6.6
        /// <summary>
        /// Returns the instance of CustomReportProcess class
        /// </summary>
        public static CustomReportProcess Instance
        {
            get
            {
                // The object is created on the first read of Instance and reused after that. It
                // holds no state of its own; every method forwards to CustomResourceService.
                if (instance == null)
                {
                    instance = new CustomReportProcess();
                }

                return instance;
            }
        }
        //version 4.0.6.6

        /// <summary>
        /// Gets the all custom reouces by type.
        /// </summary>
        /// <param name="resourceType">Type of the resource.</param>
        /// <returns>List of custom Resource object.</returns>
        public List<CustomResourceContract> GetAllCustomReoucesByType(string resourceType)
        {
            List<CustomResourceContract> customResourceContracts = new List<CustomResourceContract>();
            // The list is returned exactly as the service gives it. No filtering or copying
            // happens in this layer.
            customResourceContracts = CustomResourceService.Instance.GetAllCustomReoucesByType(resourceType);
            return customResourceContracts;
        }

        //version 4.0.6.6
        /// <summary>
        /// Adds the custom resource type.
        /// </summary>
        /// <param name="resourceType">Type of the resource.</param>
        /// <param name="name">The name.</param>
        /// <param name="filepath">The filepath.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        /// <param name="msg">The MSG.</param>
        public void AddCustomResourceType(string resourceType, string name, string filepath, bool isActive, ref string msg)
        {
            //version 4.0.6.15 started
            CustomResourceService.Instance.AddCustomResourceType(resourceType, name, filepath, isActive, ref msg);
            // Only CSS resources change the custom CSS name. Adding one records its name through
            // SetCustomCSSName. Other resource types leave the CSS name as it was. This step runs
            // after the add only when the add put no message into msg.
            if (resourceType == CustomReportResourceTypes.CustomReportResourceTypeCss && string.IsNullOrEmpty(msg))
            {
                CustomResourceService.Instance.SetCustomCSSName(name);
            }
            //version 4.0.6.15 ended
        }

        //version 4.0.6.6
        /// <summary>
        /// Deletes the custom resource.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="msg">The MSG.</param>
        public void DeleteCustomResource(int id, ref string msg)
        {
            // The result of the delete comes back only through msg, because the method returns
            // nothing.
            CustomResourceService.Instance.DeleteCustomResource(id, ref msg);
        }


        //version 4.0.6.6
        /// <summary>
        /// Gets the name of the custom CSS.
        /// </summary>
        /// <returns></returns>
        public string GetCustomCSSName()
        {
            return CustomResourceService.Instance.GetCustomCSSName();
        }

        //version 4.0.6.6
        /// <summary>
        /// Sets the name of the custom CSS.
        /// </summary>
        /// <param name="val">The val.</param>
        /// <returns></returns>
        public string SetCustomCSSName(string val)
        {
            return CustomResourceService.Instance.SetCustomCSSName(val);
        }

        //version 4.0.6.15
        /// <summary>
        /// Save Default Result XSL
        /// </summary>
        /// <param name="compressedContent">The compressed content.</param>
        public bool UpdateDefaultResultsXSL(string compressedContent)
        {
            // The content is passed on still compressed. Nothing here expands or checks it.
            return CustomResourceService.Instance.UpdateDefaultResultsXSL(compressedContent);
        }
    }
}
