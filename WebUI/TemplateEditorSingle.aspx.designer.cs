/// <summary>
/// The controls of TemplateEditorSingle.aspx that the code-behind names.
/// </summary>
public partial class TemplateEditorSingle
{
    protected System.Web.UI.WebControls.HiddenField hfClientSideIsPostBack;
    protected System.Web.UI.WebControls.DropDownList ddlTemplate;
    protected UserControl_ServerFileSelector fileSelector;
    protected UserControl_FileSelector cfileSelector;
}
