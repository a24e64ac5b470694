/// <summary>
/// The controls of SaveConfirmPopup.aspx that the code-behind names.
/// </summary>
public partial class SaveConfirmPopup
{
    protected System.Web.UI.WebControls.HiddenField templatePage;
    protected System.Web.UI.WebControls.HiddenField pageUrl;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divSaveAs;
    protected System.Web.UI.WebControls.TextBox txtTemplateName;
    protected System.Web.UI.WebControls.ImageButton btnSaveAs;
}
