/// <summary>
/// The controls of ViewCompleteReport.aspx that the code-behind names.
/// </summary>
public partial class ViewCompleteReport
{
    protected System.Web.UI.WebControls.HiddenField hfJobId;
    protected System.Web.UI.WebControls.HiddenField hfType;
    protected System.Web.UI.WebControls.Panel pnlCompleteReport;
}
