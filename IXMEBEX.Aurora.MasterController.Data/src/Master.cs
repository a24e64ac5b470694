using System;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data
{
    /// <summary>
    /// The MAC and IP address this master controller registered in the database (one row).
    /// Every member takes the connection string from its caller.
    /// </summary>
    public class Master
    {
        private static Master instance;

        public static Master Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Master();
                }
                return instance;
            }
        }

        /// <summary>
        /// The registered master: columns tMacId, tIpAddress (no row when none is registered).
        /// </summary>
        public DataSet GetMasterController(string conStr)
        {
            return SqlHelper.ExecuteDataSet(conStr, CommandType.Text,
                "SELECT tMacId, tIpAddress FROM tbl_MasterController ORDER BY Id");
        }

        /// <summary>
        /// Registers macId and ipAddress as the master, replacing any earlier registration.
        /// </summary>
        public bool SetMasterController(string macId, string ipAddress, ref string errMsg, string conStr)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(conStr, CommandType.Text,
                    "DELETE FROM tbl_MasterController; INSERT INTO tbl_MasterController (tMacId, tIpAddress) VALUES (@macId, @ipAddress)",
                    SqlHelper.P("@macId", macId), SqlHelper.P("@ipAddress", ipAddress));
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Removes the registered master.
        /// </summary>
        public bool DeleteMasterController(ref string errMsg, string conStr)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(conStr, CommandType.Text, "DELETE FROM tbl_MasterController");
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }
    }
}
