/// <summary>
/// The controls of Dashboard.aspx that the code-behind names.
/// </summary>
public partial class AuroraDashboard
{
    protected UserControl_Navigation Navigation1;
    protected System.Web.UI.WebControls.HiddenField hidSelectedJobID;
    protected System.Web.UI.WebControls.Label lblVerificationUnits;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Div2;
    protected System.Web.UI.WebControls.Label inprocCount;
    protected System.Web.UI.UpdatePanel updInProc;
    protected System.Web.UI.WebControls.Repeater rptInProc;
    protected System.Web.UI.HtmlControls.HtmlGenericControl Div9;
    protected System.Web.UI.WebControls.Label inQCount;
    protected System.Web.UI.WebControls.LinkButton btnPauseAll;
    protected System.Web.UI.WebControls.LinkButton btnUnpauseAll;
    protected System.Web.UI.WebControls.LinkButton btnCancelAll;
    protected System.Web.UI.UpdatePanel updInQ;
    protected System.Web.UI.WebControls.Repeater rptInQ;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.Repeater parentRepeater;
    protected System.Web.UI.HtmlControls.HtmlAnchor linkMore;
}
