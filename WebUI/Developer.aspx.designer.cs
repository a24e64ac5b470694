/// <summary>
/// The controls of Developer.aspx that the code-behind names.
/// </summary>
public partial class Developer
{
    protected UserControl_ServerFileSelector sfsXslFilePathSelector;
    protected System.Web.UI.WebControls.TextBox tbXslDetail;
    protected System.Web.UI.WebControls.Button btnUpdateData;
    protected System.Web.UI.WebControls.Button btnClearData;
}
