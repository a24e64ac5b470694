/*
 * Declares a WCF contract for fetching UI text items by module name and for setting and reading a
 * UI language option as a string; sessions are allowed but not required, and no message signing or
 * encryption is requested.
 */
namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    #region using directives

    using System.Collections.Generic;    
    using System.ServiceModel;
    using System.Net.Security;

    using IXMEBEX.Aurora.Shared.CommonUtility;
    using IXMEBEX.Aurora.MasterController.Business;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts;

    #endregion

    /// <summary>
    /// Interface used to handle MultiLanguageUIService.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/aurora/jobservice/2015/01", Name = "MultiLanguageUIServiceContract", SessionMode = SessionMode.Allowed, ProtectionLevel = ProtectionLevel.None)]
    internal interface IMultiLanguageUIServiceContract
    {

        #region MultiLanguageUI

        [OperationContract]
        List<MultiLanguageUIContract> GetDataItems(string moduleName);
        
        /// <summary>
        /// The language option goes in and comes back as a plain string; the setter reports its
        /// outcome only as a bool.
        /// </summary>
        [OperationContract]
        bool SetUILanguageOptionData(string val);

        [OperationContract]
        string GetUILanguageOptionData();

        #endregion
    }
}
