/*
 * Connects the verification setup page to CommonProcess.Instance for its list of slaves: BindGrid
 * loads them into a GridView, and the add, update and delete methods build a SlaveContract from
 * page controls or pass one on. Status and error text come back through the ref Message
 * parameters, and exceptions are rethrown unchanged. The class holds no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;


namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class SetUpVerificationPresenter
    {
        /// <summary>
        /// Binds the dictionary's values, not its keys, so each grid row is one SlaveContract; a
        /// null dictionary would throw a NullReferenceException at the Count check.
        /// </summary>
        public void BindGrid(GridView grdview, ref String Message)
        {
            try
            {
                Dictionary<int, SlaveContract> allSlaves = CommonProcess.Instance.GetSlavesForGrid(ref Message);
                // An empty result binds an empty source, so the grid shows its empty state instead
                // of rows from an earlier bind (Mono's GridView shows it for no null source).
                if (allSlaves.Count < 1)
                {
                    grdview.DataSource = new SlaveContract[0];
                    grdview.DataBind();
                }
                else
                {
                    grdview.DataSource = allSlaves.Values;
                    grdview.DataBind();
                }
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace for the calling page.
                throw;
            }
        }

        /// <summary>
        /// Gets all the Slaves for grid
        /// </summary>
       public Dictionary<int,SlaveContract> GetSlavesForGrid()
        {
            // Any message written by the process layer is dropped here; only the dictionary is
            // returned.
            string message = string.Empty;
         return CommonProcess.Instance.GetSlavesForGrid(ref message);
        }

       public void DeleteRowInGrid(int slaveId, ref String Message)
        {
            try
            {
                CommonProcess.Instance.Remove(slaveId, ref Message);
            }
            catch (Exception)
            {
                throw;
            }
        }

       public void UpdateRowInGrid(int slaveId, Label lblProtocol, TextBox txtServer, TextBox txtPortNumber, Label lblServiceName, bool status, ref String Message)
        {
            try
            {
                SlaveContract slave = new SlaveContract();
                slave.HostName = txtServer.Text;
                slave.ProtocolName = lblProtocol.Text;
                // ServiceName is set to a fixed value here rather than read from a control.
                slave.ServiceName = "AuroraVerifier";
                // Convert.ToInt32 throws FormatException for text like "abc" or an empty box and
                // OverflowException above 2147483647, before Update is reached; "8080" gives 8080.
                slave.PortNumber = Convert.ToInt32(txtPortNumber.Text);
                // The same slaveId is both stored on the contract and passed to Update as the key.
                slave.ID = slaveId;
                slave.IsActive = status;
                CommonProcess.Instance.Update(slaveId, slave, ref Message);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void UpdateSlave(SlaveContract sc, ref String message)
        {
            // Uses the contract's own ID as the key; a null sc throws NullReferenceException here.
            CommonProcess.Instance.Update(sc.ID, sc, ref message);
        }
       public int AddRowInGrid(Label lblProtocol, TextBox txtServer, TextBox txtPortNumber, Label lblServiceName, bool status, ref String Message)
        {
            int slaveId = 0;
            try
            {

                SlaveContract slave = new SlaveContract();
                slave.HostName = txtServer.Text;
                slave.ProtocolName = lblProtocol.Text;
                slave.ServiceName = "AuroraVerifier";
                slave.PortNumber = Convert.ToInt32(txtPortNumber.Text);
                slave.IsActive = status;
                // No ID is set on a new slave; the value AddSlave returns becomes this method's
                // result.
                slaveId = CommonProcess.Instance.AddSlave(slave, ref Message);
            }
            catch (Exception)
            {
                throw;
            }
            return slaveId;
        }
    }
}
