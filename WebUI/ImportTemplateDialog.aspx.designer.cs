/// <summary>
/// The controls of ImportTemplateDialog.aspx that the code-behind names.
/// </summary>
public partial class ImportTemplateDialog
{
    protected System.Web.UI.WebControls.FileUpload fileUpload;
    protected System.Web.UI.WebControls.Label lblConfirmation;
    protected System.Web.UI.WebControls.TextBox errorTextBox;
}
