/*
 * Supplies the UI's localized text and its language option. GetDataItems turns the module's items
 * into a name-to-value dictionary, and the other two methods pass the option through
 * MultiLanguageUIProcess.
 */
using System.Web.UI.WebControls;
using System.Collections.Generic;
using IXMEBEX.Aurora.Web.Business.Logic;
using M = IXMEBEX.Aurora.MasterController.Business.DataContracts;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class MultiLanguageUIPresenter
    {
        /// <summary>
        /// The dictionary lives with the instance and is never cleared, so a second GetDataItems
        /// call that returns an existing name throws from Dictionary.Add.
        /// </summary>
        private Dictionary<string, string> retDict = new Dictionary<string, string>();

        public Dictionary<string, string> GetDataItems(string moduleName)
        {
            List<M.MultiLanguageUIContract> uiItems = MultiLanguageUIProcess.Instance.GetDataItems(moduleName);
            foreach (M.MultiLanguageUIContract i in uiItems)
            {
                retDict.Add(i.Name, i.Value);
            }
            return retDict;
        }

        public bool SetUILanguageOptionData(string val)
        {
            return MultiLanguageUIProcess.Instance.SetUILanguageOptionData(val);
        }

        public string GetUILanguageOptionData()
        {
            string _optVal = "";
            _optVal = MultiLanguageUIProcess.Instance.GetUILanguageOptionData();
            return _optVal;
        }
    }
}
