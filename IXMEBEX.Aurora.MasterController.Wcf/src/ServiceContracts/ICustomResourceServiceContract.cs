namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    #region using directives

    using System.Collections.Generic;
    using System.ServiceModel;
    using System.Net.Security;

    using IXMEBEX.Aurora.MasterController.Business;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts;

    #endregion

    /// <summary>
    /// Interface used to handle CustomResourceService.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/aurora/customresourceservice/2015/01", Name = "CustomResourceServiceContract", SessionMode = SessionMode.Allowed, ProtectionLevel = ProtectionLevel.None)]
    internal interface ICustomResourceServiceContract
    {

        #region CustomResource

        /// <summary>
        /// Gets the all custom resources by type.
        /// </summary>
        /// <param name="resourceType">Type of the resource.</param>
        /// <returns></returns>
        [OperationContract]
        List<CustomResourceContract> GetAllCustomReoucesByType(string resourceType);

        /// <summary>
        /// Add custom resources into Database.
        /// </summary>
        /// <param name="resourceType">Type of the resource.</param>
        /// <param name="name">The name.</param>
        /// <param name="filePath">File Path.</param>
        /// <param name="isActive">Flag that indicates if this resource is the active</param>
        /// <param name="msg">Out parameter Message.</param>
        [OperationContract]
        void AddCustomResourceType(string resourceType, string name, string filePath, bool isActive, ref string msg);

        /// <summary>
        /// Delete Custom resources into Database.
        /// </summary>
        /// <param name="id">Id of resource type</param>
        /// <param name="msg">Out parameter Message.</param>
        [OperationContract]
        void DeleteCustomResourceType(int id, ref string msg);

        #endregion

        #region Support CSS

        /// <summary>
        /// Gets the custom CSS name.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        string GetCustomCSSName();

        /// <summary>
        /// Sets the custom CSS name.
        /// </summary>
        /// <param name="val">Name of the css.</param>
        /// <returns>A string that contains a message</returns>
        [OperationContract]
        string SetCustomCSSName(string val);

        /// <summary>
        /// Updates the default results XSL.
        /// </summary>
        /// <param name="compressedContent">Content of the compressed.</param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateDefaultResultsXSL(string compressedContent);

        #endregion
    }
}
