/// <summary>
/// The controls of SmartTemplates.aspx that the code-behind names.
/// </summary>
public partial class SmartTemplates
{
    protected System.Web.UI.UpdatePanel upMain;
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.Label lblLoad;
    protected System.Web.UI.WebControls.DropDownList ddlSmartTemplateList;
    protected System.Web.UI.WebControls.PlaceHolder phRow;
    protected System.Web.UI.WebControls.PlaceHolder phValidation;
    protected System.Web.UI.WebControls.Panel panleNewTest;
    protected System.Web.UI.WebControls.Panel pnlSaveBox;
    protected System.Web.UI.WebControls.TextBox txtSmartTemplateName;
    protected System.Web.UI.WebControls.Button btnSave;
    protected System.Web.UI.WebControls.Button btnSaveAs;
    protected System.Web.UI.WebControls.TextBox TextBox1;
}
