using System;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.MultiLanguageUIProvider
{
    /// <summary>
    /// The web UI's texts per module and the UI language option.
    /// </summary>
    public class MultiLanguageUIProcess
    {
        private static MultiLanguageUIProcess instance;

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

        /// <summary>
        /// The texts of a module: id, Name, Value.
        /// </summary>
        public DataSet GetDataItems(string moduleName)
        {
            return SqlHelper.ExecuteDataSet("SELECT id, Name, Value FROM tbl_MultiLanguageUI WHERE ModuleName = @moduleName ORDER BY id",
                SqlHelper.P("@moduleName", moduleName));
        }

        /// <summary>
        /// Stores the UI language option; false when it cannot be stored.
        /// </summary>
        public bool SetUILanguageOptionData(string value)
        {
            try
            {
                SqlHelper.SetSetting("UILanguageOption", value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The stored UI language option (null when none is stored).
        /// </summary>
        public string GetUILanguageOptionData()
        {
            return SqlHelper.GetSetting("UILanguageOption");
        }
    }
}
