/*
 * Exposes multi-language UI data over WCF by passing each call straight to the logic reached
 * through MultiLanguagueUILogic.Instance; only the item lookup traps and logs failures, while the
 * language option getter and setter let exceptions reach the caller.
 */
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.MultiLanguagueUIWorker;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared.Errors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Activation;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// One service instance lives per client session and handles that session's calls one at a
    /// time.
    /// </summary>
    [ServiceBehavior(Name = "MultiLanguageUIService", Namespace = "http://aurora.example/jobservice/2015/01", InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class MultiLanguageUIService : IMultiLanguageUIServiceContract
    {
        #region Public Methods

        public List<MultiLanguageUIContract> GetDataItems(string moduleName)
        {
            // Stays null if the lookup throws, so a failed call returns null to the client rather
            // than a fault or an empty list.
            List<MultiLanguageUIContract> itemsList = null;
            try
            {
                itemsList = MultiLanguagueUILogic.Instance.GetDataItems(moduleName);
            }
            catch (Exception exception)
            {
                string errorMessage = exception.ToString();
                if (exception.InnerException != null)
                {
                    errorMessage = errorMessage + " " + exception.InnerException.Message.ToString();
                }
                // The combined message is logged as an error tagged "WCF Service", using the
                // folder named by the EventViewerFolder resource.
                EventLogger.WriteToEventLog(errorMessage, "WCF Service", EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
            }
            return itemsList;
        }

        public bool SetUILanguageOptionData(string val)
        {
            return MultiLanguagueUILogic.Instance.SetUILanguageOptionData(val);
        }

        public string GetUILanguageOptionData()
        {
            string value = "";
            value = MultiLanguagueUILogic.Instance.GetUILanguageOptionData();
            return value;
        }

        #endregion Public Methods
    }
}
