/*
 * Admin page for listing, editing, adding, deleting and paging through verification units in a
 * GridView, with the presenter doing all data access. Each grid handler follows the same pattern:
 * set grid state (edit index, footer visibility, page index), call the presenter, then rebind
 * through BindGrid so the grid shows the stored data. The presenter reports failures by writing
 * into the shared Message field, passed by ref, and SetMessage shows that text as the grid
 * caption. Exceptions are shown in lblMsg and written to the event log. The session's user type is
 * checked on every request before any handler runs.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Web.Data.Properties;
using System.Diagnostics;

public partial class SetupVerificationUnits : System.Web.UI.Page
{
    /// <summary>
    /// Error text shared with the presenter through ref parameters; an empty string after a
    /// presenter call means no error was reported.
    /// </summary>
    string Message = string.Empty;
    /// <summary>
    /// A new presenter is created with each page instance and reused by every handler in the
    /// request.
    /// </summary>
    SetUpVerificationPresenter objSetP = new SetUpVerificationPresenter();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, so a session that is not admin is redirected before any grid
        // event handler runs.
        CheckUserType();
        if (!IsPostBack)
        {
            SetMessage(false, "");
            lblMsg.Text = string.Empty; 
            // The first bind happens only on the initial request; on postbacks the handlers below
            // rebind after they change the grid state.
            objSetP.BindGrid(grdVerificationUnit,ref Message);
        } 
    }
    protected void grdVerificationUnit_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
       try
        {
            // Brings back the add-row footer, which RowEditing hides while a row is being edited.
            grdVerificationUnit.ShowFooter = true;
            // An EditIndex of -1 takes every row out of edit mode.
            grdVerificationUnit.EditIndex = -1;
            objSetP.BindGrid(grdVerificationUnit,ref Message);
            lblMsg.Text = string.Empty; 
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }
    protected void grdVerificationUnit_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.Header)
        {
            // Column 7 holds the deleted flag; it is hidden in the header and data rows but its
            // text is still read below.
            e.Row.Cells[7].Visible = false;
        }
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            e.Row.Cells[7].Visible = false;           
            // Hiding the cell affects only rendering, so its bound text is still available here.
            string sIsdeleted = e.Row.Cells[7].Text;
            if (!string.IsNullOrEmpty(sIsdeleted))
            {
                // The cell text must parse as a boolean ("True" or "False"), or bool.Parse throws;
                // this handler has no catch block.
                bool isdeleted = bool.Parse(sIsdeleted);
                Button dlink = (Button)e.Row.FindControl("lnkDelete");
                // The edit link is taken as the first control in column 5.
                LinkButton editlnk = (LinkButton)e.Row.Cells[5].Controls[0];
                // Rows flagged as deleted get both the delete button and the edit link disabled,
                // so they cannot be changed again.
                if (isdeleted)
                {
                    dlink.Enabled = false;
                    editlnk.Enabled = false;
                }
                else
                {
                    dlink.Enabled = true;
                    editlnk.Enabled = true;
                }
            }
        }
    }
  
    protected void grdVerificationUnit_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            Message = string.Empty;
            lblMsg.Text = string.Empty;
            grdVerificationUnit.Caption = string.Empty;
            grdVerificationUnit.ShowFooter = true;
            // The unit's id comes from the grid's DataKeys for the row being saved.
            int VerifyId = Convert.ToInt32(grdVerificationUnit.DataKeys[e.RowIndex].Value.ToString()); 
            // Protocol and service name are read from labels, so only host, port and the active
            // flag can be changed in an edited row.
            Label txtPrtcl = (Label)grdVerificationUnit.Rows[e.RowIndex].FindControl("lblProtocol");
            TextBox txtHost = (TextBox)grdVerificationUnit.Rows[e.RowIndex].FindControl("txtServer");
            TextBox txtPortNo = (TextBox)grdVerificationUnit.Rows[e.RowIndex].FindControl("txtPortNumber");
            Label txtSrvName = (Label)grdVerificationUnit.Rows[e.RowIndex].FindControl("lblServiceName");
            CheckBox ISActive = (CheckBox)grdVerificationUnit.Rows[e.RowIndex].FindControl("Ischeck");
            bool IschkActive = true;
            if (!ISActive.Checked)               
            {
                IschkActive = false;
            }
            // On failure the presenter writes its error into Message, which is then shown as the
            // caption.
            objSetP.UpdateRowInGrid(VerifyId, txtPrtcl, txtHost, txtPortNo, txtSrvName, IschkActive, ref Message);
            if (Message != "")
            {
                SetMessage(true, Message);
            }
            // The edit row is closed and the grid rebound whether the update succeeded or not.
            grdVerificationUnit.EditIndex = -1;
            objSetP.BindGrid(grdVerificationUnit,ref Message);
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }

    }
    protected void grdVerificationUnit_RowEditing(object sender, GridViewEditEventArgs e)
    {
        grdVerificationUnit.Caption = string.Empty; 
        try
        {
            grdVerificationUnit.EditIndex = e.NewEditIndex;
            // The footer is hidden while a row is in edit mode, so the add-row inputs are not
            // shown beside the edit row.
            grdVerificationUnit.ShowFooter = false;
            // The rebind must come before the checkbox lookup, because the edit row's controls
            // exist only after binding with the new EditIndex.
            objSetP.BindGrid(grdVerificationUnit,ref Message);
            CheckBox chkActive = (CheckBox)grdVerificationUnit.Rows[e.NewEditIndex].FindControl("Ischeck");
            chkActive.Enabled = true;
            lblMsg.Text = string.Empty;
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }

    /// <summary>
    /// Adds a unit from the inputs in the grid's footer row and rebinds the grid only when the
    /// presenter reports at least one affected row.
    /// </summary>
    protected void btnAdd_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            Message = string.Empty;
            grdVerificationUnit.Caption = string.Empty;
            Label Ptrlcl = grdVerificationUnit.FooterRow.FindControl("lblProtocol") as Label;
            TextBox Host = grdVerificationUnit.FooterRow.FindControl("txtServer") as TextBox;
            TextBox PNo = grdVerificationUnit.FooterRow.FindControl("txtPortNumber") as TextBox;
            Label SrvName = grdVerificationUnit.FooterRow.FindControl("lblServiceName") as Label;         
            // New units are always added as active.
            bool IsActive = true;     
            int intRowAffected = objSetP.AddRowInGrid(Ptrlcl, Host, PNo, SrvName, IsActive, ref Message);
            if (intRowAffected > 0)
            {
                SetMessage(true, "Data Added Successfully");
                objSetP.BindGrid(grdVerificationUnit,ref Message);
            }
            else
            {
                // When no row was affected, the caption shows the presenter's error text instead.
                SetMessage(true, Message);
            }
        }
        catch (Exception ex)
        {          
            lblMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }
    protected void grdVerificationUnit_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        grdVerificationUnit.Caption = string.Empty; 
        try
        {
            grdVerificationUnit.ShowFooter = true;
            // The new page index must be set before the rebind, or the old page would be bound
            // again.
            grdVerificationUnit.PageIndex = e.NewPageIndex;
            objSetP.BindGrid(grdVerificationUnit,ref Message);
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }
    protected void grdVerificationUnit_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        grdVerificationUnit.Caption = string.Empty; 
        try
        {
            grdVerificationUnit.ShowFooter = true;
            int VerifyId = System.Convert.ToInt32(grdVerificationUnit.DataKeys[System.Convert.ToInt32(e.RowIndex)].Value);
            // Message stays empty on success; the grid is rebound afterwards either way.
            objSetP.DeleteRowInGrid(VerifyId, ref Message);
            if (Message != "")
            {
                SetMessage(true, Message);
            }            
            objSetP.BindGrid(grdVerificationUnit, ref Message);
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }
    /// <summary>
    /// Adds a unit from the controls inside the clicked button's naming container rather than from
    /// FooterRow, and unlike btnAdd_Click it rebinds before checking the result.
    /// </summary>
    protected void btnAddInner_Click(object sender, ImageClickEventArgs e)
    {       
        try
        {
            Message = string.Empty;
            grdVerificationUnit.Caption = string.Empty;

            Label Ptrlcl = ((ImageButton)sender).NamingContainer.FindControl("lblEmptyProtocolName") as Label;
            TextBox Host = ((ImageButton)sender).NamingContainer.FindControl("txtEmptyHostName") as TextBox;
            TextBox PNo = ((ImageButton)sender).NamingContainer.FindControl("txtEmptyPortNumber") as TextBox;
            Label SrvName = ((ImageButton)sender).NamingContainer.FindControl("lblEmptyServiceName") as Label;
            bool IsActive = true;     
            int intRowAffected = objSetP.AddRowInGrid(Ptrlcl, Host, PNo, SrvName, IsActive, ref Message);
            objSetP.BindGrid(grdVerificationUnit,ref Message);
            if (intRowAffected > 0)
            {
                SetMessage(true, "Data Added Successfully");                
            }
            else
            {
                SetMessage(true, Message);
            }
        }
        catch (Exception ex)
        {
            lblMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }

    /// <summary>
    /// With show set, the text is wrapped in green font markup, error text included; otherwise the
    /// caption is cleared. The parameter hides the Message field.
    /// </summary>
    private void SetMessage(bool show, string Message)
    {
        if (show)
            grdVerificationUnit.Caption = "<font color=Green>" + Message + "</font>";
        else
            grdVerificationUnit.Caption = string.Empty;
    }
    private void CheckUserType()
    {
        // The comparison trims whitespace and ignores case, so " Admin " passes; a missing session
        // value also redirects.
        if (Session["UserType"] == null ||
             Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
        {
            Response.Redirect("Login.aspx");
        }
    }
}
