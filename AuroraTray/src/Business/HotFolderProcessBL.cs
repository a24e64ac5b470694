/*
 * Turns stored-procedure results from HotFolderProcessData into HotFolderItem objects and passes
 * status updates back down. GetHotFolderItems maps every row of the first result table,
 * GetToBeMovedConatiner maps only its first row, and UpdateHotFolderItem forwards its arguments
 * unmapped. Both readers copy the same eight columns by their display names, so a renamed or
 * missing column makes the row lookup throw an ArgumentException.
 */
using System;
using System.Data;
using System.Collections.Generic;
using AuroraTray.Contract;
using AuroraTray.Data;

namespace AuroraTray.Business
{
    /// <summary>
    /// This class performing buisness Logic operations for Hot Folder.
    /// </summary>
    public class HotFolderProcessBL
    {
         #region Singelton

        private static HotFolderProcessBL instance;

        /// <summary>
        /// Singleton
        /// </summary>
        public static HotFolderProcessBL Instance
        {
            get
            {
                if (instance == null)
                    instance = new HotFolderProcessBL();

                return instance;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets all hotfolders items
        /// </summary>
        /// <returns>List of Hotfolders items</returns>
        public List<HotFolderItem> GetHotFolderItems()
        {
            // The list starts empty, so a null DataSet, a DataSet with no tables or an empty first
            // table all give an empty list rather than null.
            List<HotFolderItem> hotFolderItems = new List<HotFolderItem>();
            DataSet hotFolderItemsResult = HotFolderProcessData.Instance.GetHotFolderItems();

            // The checks short-circuit left to right, so Tables[0] is never touched when the
            // DataSet is null or has no tables.
            if (hotFolderItemsResult != null && hotFolderItemsResult.Tables.Count > 0 && hotFolderItemsResult.Tables[0].Rows.Count > 0)
            {
                HotFolderItem hotFolderItem = null;

                foreach (DataRow hotFolderItemRow in hotFolderItemsResult.Tables[0].Rows)
                {
                    // Each row gets its own new object; reusing one instance would fill the list
                    // with references to the last row.
                    hotFolderItem = new HotFolderItem();
                    // The Id and Job Id columns go through ToString before Convert.ToInt64, so a
                    // DBNull value becomes an empty string and throws a FormatException, while the
                    // text columns simply turn DBNull into an empty string.
                    hotFolderItem.Id = Convert.ToInt64(hotFolderItemRow["Id"].ToString());
                    hotFolderItem.HotFolderPath = hotFolderItemRow["HotFolder Path"].ToString();
                    hotFolderItem.Container = hotFolderItemRow["Container"].ToString();
                    hotFolderItem.Template = hotFolderItemRow["Template"].ToString();
                    hotFolderItem.JobId = Convert.ToInt64(hotFolderItemRow["Job Id"].ToString());
                    hotFolderItem.JobStatus = hotFolderItemRow["Job Status"].ToString();
                    hotFolderItem.NewLocation = hotFolderItemRow["New Location"].ToString();
                    hotFolderItem.Status = hotFolderItemRow["Status"].ToString();

                    hotFolderItems.Add(hotFolderItem);
                }

            }

            return hotFolderItems;
        }

        /// <summary>
        /// Gets to be moved conatiners
        /// </summary>
        /// <returns>First Hotfolder item to be moved, or null</returns>
        public HotFolderItem GetToBeMovedConatiner()
        {
            // Stays null when the procedure returns nothing, which is the caller's signal that no
            // container is waiting.
            HotFolderItem hotFolderItem = null;
            DataSet hotFolderItemsResult = HotFolderProcessData.Instance.GetToBeMovedConatiner();

            if (hotFolderItemsResult != null && hotFolderItemsResult.Tables.Count > 0 && hotFolderItemsResult.Tables[0].Rows.Count > 0)
            {
                // Only the first row is used and any further rows are ignored, so which item is
                // returned depends on the row order the procedure produces.
                DataRow hotFolderItemRow = hotFolderItemsResult.Tables[0].Rows[0];

                hotFolderItem = new HotFolderItem();
                hotFolderItem.Id = Convert.ToInt64(hotFolderItemRow["Id"].ToString());
                hotFolderItem.HotFolderPath = hotFolderItemRow["HotFolder Path"].ToString();
                hotFolderItem.Container = hotFolderItemRow["Container"].ToString();
                hotFolderItem.Template = hotFolderItemRow["Template"].ToString();
                hotFolderItem.JobId = Convert.ToInt64(hotFolderItemRow["Job Id"].ToString());
                hotFolderItem.JobStatus = hotFolderItemRow["Job Status"].ToString();
                hotFolderItem.NewLocation = hotFolderItemRow["New Location"].ToString();
                hotFolderItem.Status = hotFolderItemRow["Status"].ToString();
            }

            return hotFolderItem;
        }

        /// <summary>
        /// Update a Hotfolder item
        /// </summary>
        /// <param name="hotFolderItemID">Id of the Hotfolder item</param>
        /// <param name="status">updated Status on the Hotfolder item</param>
        /// <param name="errorMessage">Error message if any</param>
        public void UpdateHotFolderItem(long hotFolderItemID, string status, ref string errorMessage)
        {
            // The data layer returns true only when at least one row changed, but that result is
            // dropped here, so callers learn of a failure only through errorMessage or an
            // exception; a null or empty status is left out of the procedure's parameters.
            HotFolderProcessData.Instance.UpdateHotFolderItem(hotFolderItemID, status, ref errorMessage);
        }

        #endregion
    }
}
