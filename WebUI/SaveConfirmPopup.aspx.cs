/*
 * A popup page. When both source and dest are present, the first load stores "Template.aspx" and
 * the dest value in two page controls, and the Save As click reveals a blank name panel in place
 * of its button.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System.Resources;

using IXMEBEX.Aurora.Web.Business.Presenter;
using System.Xml.Serialization;

public partial class SaveConfirmPopup : System.Web.UI.Page
{
    /// <summary>
    /// A new page object is built per request, so this goes back to "0" on every request. It
    /// becomes "1" only during a Save As click.
    /// </summary>
    protected string strSave = "0";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            // source must be present but its value is not used. Request[] looks in the query
            // string, form, cookies and server variables.
            if (Request["source"] != null && Request["dest"] != null)
            {
                this.templatePage.Value = "Template.aspx";
                this.pageUrl.Value = Request["dest"].ToString();
            }
        }
    }

    protected void btnSaveAs_Click(object sender, ImageClickEventArgs e)
    {
        divSaveAs.Visible = true;
        txtTemplateName.Text = string.Empty;       
        btnSaveAs.Visible = false;
        strSave = "1";
    }
}
