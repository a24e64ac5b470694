using System.Data;
using System.Collections;

namespace AuroraTray.Data
{
    /// <summary>
    /// This class performing Data Access operation for Slave Controllers.
    /// </summary>
    public class SlaveControllerProcessData
    {
        #region Singelton

        /// <summary>
        /// Single shared instance, created on first access to Instance.
        /// </summary>
        private static SlaveControllerProcessData instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static SlaveControllerProcessData Instance
        {
            get
            {
                if (instance == null)
                    instance = new SlaveControllerProcessData();

                return instance;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a set of slaves.
        /// </summary>
        /// <returns> Set of slaves.</returns>

        public DataSet GetSlaves()
        {
            DataSet hotFolderItems = null;
            // Empty parameter table, so the procedure is called with no arguments.
            Hashtable cmdParams = new Hashtable();

            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {

                    hotFolderItems = dataAccess.ExecuteQuerySP("GetSlaves", cmdParams);
                }
            }
            catch
            {
                // Exceptions are rethrown unchanged to the business layer.
                throw;
            }


            return hotFolderItems;
        }

        #endregion

        
    }
}
