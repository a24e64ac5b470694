using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.JobProvider
{
    /// <summary>
    /// The languages reports can be written in.
    /// </summary>
    public class LanguagesProcess
    {
        private static LanguagesProcess instance;

        public static LanguagesProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguagesProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Every language: id, tLanguageCode, tLanguageName.
        /// </summary>
        public DataSet GetLanguages()
        {
            return SqlHelper.ExecuteDataSet("SELECT id, tLanguageCode, tLanguageName FROM tbl_Languages ORDER BY id");
        }
    }
}
