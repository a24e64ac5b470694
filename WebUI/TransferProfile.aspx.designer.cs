/// <summary>
/// The controls of TransferProfile.aspx that the code-behind names.
/// </summary>
public partial class TransferProfile
{
    protected System.Web.UI.WebControls.FileUpload fileUpload;
    protected System.Web.UI.WebControls.Label lblConfirmation;
    protected System.Web.UI.WebControls.TextBox errorTextBox;
}
