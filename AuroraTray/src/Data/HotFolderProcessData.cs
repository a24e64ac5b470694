using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

namespace AuroraTray.Data
{
    /// <summary>
    /// This class performing Data Access operation for Hot Folder Process.
    /// </summary>
    public class HotFolderProcessData
    {
        #region Singelton

        /// <summary>
        /// Single shared instance, created on first access to Instance.
        /// </summary>
        private static HotFolderProcessData instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static HotFolderProcessData Instance
        {
            get
            {
                if (instance == null)
                    instance = new HotFolderProcessData();

                return instance;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a list of Hot Folder Items.
        /// </summary>
        /// <returns> List of Hot Folder Items.</returns>

        public DataSet GetHotFolderItems()
        {
            DataSet hotFolderItems = null;
            // Empty parameter table, so the procedure is called with no arguments.
            Hashtable cmdParams = new Hashtable();

            try
            {
                // The using block disposes the data access object even when the call throws.
                using (DataAccess dataAccess = new DataAccess())
                {
                    hotFolderItems = dataAccess.ExecuteQuerySP("GetHotFolderItems", cmdParams);
                }
            }
            catch
            {
                // Exceptions are rethrown unchanged, so callers see the database error itself.
                throw;
            }


            // Null only if the procedure call returned no set.
            return hotFolderItems;
        }

        /// <summary>
        /// Returns a list of To Be Moved Conatiners.
        /// </summary>
        /// <returns> List of To Be Moved Conatiners.</returns>

        public DataSet GetToBeMovedConatiner()
        {
            DataSet toBeMovedConatiners = null;
            // Empty parameter table, so the procedure is called with no arguments.
            Hashtable cmdParams = new Hashtable();

            try
            {
                using (DataAccess dataAccess = new DataAccess())
                {
                    toBeMovedConatiners = dataAccess.ExecuteQuerySP("GetToBeMovedConatiner", cmdParams);
                }
            }
            catch
            {
                throw;
            }


            return toBeMovedConatiners;
        }

        /// <summary>
        /// DataAccess method for updating Status on hotfolders item
        /// </summary>
        /// <param name="hotFolderItemID">Id of the Hotfolder item</param>
        /// <param name="status">updated Status on the Hotfolder item</param>
        /// <param name="errorMessage">Error message if any</param>
        /// <returns>boolean indicating success</returns>
        public bool UpdateHotFolderItem(long hotFolderItemID, string status, ref string errorMessage)
        {
            bool success = false;

            Hashtable cmdWhereParams = new Hashtable();
            Hashtable cmdOutTextParams = new Hashtable();
            // The item id is always sent. Status is sent only when non-empty, so a null or empty
            // status leaves that parameter out.
            cmdWhereParams.Add("@hotFolderItemId", hotFolderItemID);

            if (!String.IsNullOrEmpty(status))
            {
                cmdWhereParams.Add("@status", status);
            }

            // @error is registered as an output text parameter that starts as DBNull.
            cmdOutTextParams.Add("@error", DBNull.Value);

            try
            {
                int rowsAffected = 0;

                using (DataAccess dataAccess = new DataAccess())
                {
                    rowsAffected = dataAccess.ExecuteNonQuerySP("UpdateHotFolderItem", cmdWhereParams, ref cmdOutTextParams);
                    errorMessage = dataAccess.DBError;
                }

                // True only when at least one row changed. An unknown id gives false without an
                // exception.
                if (rowsAffected > 0)
                {
                    success = true;
                }
            }
            catch
            {
                throw;
            }

            return success;
        }

        #endregion
    }
}
