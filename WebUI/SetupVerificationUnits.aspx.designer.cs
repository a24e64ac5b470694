/// <summary>
/// The controls of SetupVerificationUnits.aspx that the code-behind names.
/// </summary>
public partial class SetupVerificationUnits
{
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.WebControls.GridView grdVerificationUnit;
}
