/// <summary>
/// The controls of OlderJobs.aspx that the code-behind names.
/// </summary>
public partial class OlderJobs
{
    protected System.Web.UI.WebControls.Label lblMessage;
    protected System.Web.UI.WebControls.GridView grdOlderJobs;
}
