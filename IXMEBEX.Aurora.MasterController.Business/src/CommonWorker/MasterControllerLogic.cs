/*
 * Thin static wrappers over the data layer's master-controller record. The getter copies the MAC
 * id and IP address from the first row of the first returned table. Set and delete pass their
 * arguments and error message straight to Master.Instance.
 */
using IXMEBEX.Aurora.MasterController.Data;
using System.Data;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.Properties;


namespace IXMEBEX.Aurora.MasterController.Business.CommonWorker
{
    public class MasterControllerLogic
    {
        public static void GetMasterController(ref string macId, ref string ipAddress, string conStr)
        {
            DataSet ds = Master.Instance.GetMasterController(conStr);
            // When no table or row comes back, macId and ipAddress keep whatever values the caller
            // passed in.
            if ((ds != null) && (ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
            {
                macId = ds.Tables[0].Rows[0]["tMacId"].ToString();
                ipAddress = ds.Tables[0].Rows[0]["tIpAddress"].ToString();
            }
        }

        public static bool SetMasterController(string macId, string ipAddress, ref string errMsg, string conStr)
        {
            return Master.Instance.SetMasterController(macId, ipAddress, ref errMsg, conStr);
        }

        public static bool DeleteMasterController(ref string errMsg, string conStr)
        {
            return Master.Instance.DeleteMasterController(ref errMsg, conStr);
        }
    }
}
