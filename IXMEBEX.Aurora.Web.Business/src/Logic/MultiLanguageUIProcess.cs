/*
 * Forwards requests for localized UI text and the stored UI language choice to the multi-language
 * service singleton, adding no logic of its own.
 */
using System.Collections.Generic;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Web.Data.MultiLanguageUIProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    public class MultiLanguageUIProcess
    {
        static MultiLanguageUIProcess instance = null;
        /// <summary>
        /// Lazily creates the shared object, but the class keeps its implicit public constructor,
        /// so separate instances can still be made with new.
        /// </summary>
        public static MultiLanguageUIProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MultiLanguageUIProcess();
                }
                return instance;
            }
        }

        public List<MultiLanguageUIContract> GetDataItems(string moduleName)
        {
            return MultiLanguageUIService.Instance.GetDataItems(moduleName);
        }

        public bool SetUILanguageOptionData(string val)
        {
            return MultiLanguageUIService.Instance.SetUILanguageOptionData(val);

        }

        /// <summary>
        /// Returns whatever string the service gives back.
        /// </summary>
        public string GetUILanguageOptionData()
        {
            string val = "";
            val = MultiLanguageUIService.Instance.GetUILanguageOptionData();

            return val;

        }
    }
}
