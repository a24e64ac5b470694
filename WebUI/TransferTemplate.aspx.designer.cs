/// <summary>
/// The controls of TransferTemplate.aspx that the code-behind names.
/// </summary>
public partial class TransferTemplate
{
    protected System.Web.UI.WebControls.FileUpload fileUpload;
    protected System.Web.UI.WebControls.Label lblConfirmation;
}
