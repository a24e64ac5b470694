/*
 * Shows the stored HTML report for a job. On first load with a non-empty jobId, it keeps jobId and
 * type in hidden fields and inserts the report into a panel.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Shared;
public partial class ViewCompleteReport : System.Web.UI.Page
{
    IXMEBEX.Aurora.Web.Business.Presenter.AuroraVerifierPresenter objAuroraVerifier = new IXMEBEX.Aurora.Web.Business.Presenter.AuroraVerifierPresenter();

    protected void Page_Load(object sender, EventArgs e)
    {
        if(!IsPostBack)
        {
            if(Request["jobId"]!=null && Request["jobId"] !="")
            {
                hfJobId.Value = Request["jobId"];
                hfType.Value = Request["type"];
                GetCompleteReportXml(Request["jobId"], Request["type"], Request["viewComplete"]);
            }
        }
    }
    public void GetCompleteReportXml(string jobId, string type, string viewComplete)
    {
        string x = string.Empty;
        // The report text comes back from GetReportHtml and is HTML-decoded before being added as
        // a literal control, so encoded markup renders as HTML.
        x = objAuroraVerifier.GetReportHtml(jobId, ref x);
        System.Web.UI.Control ctrl = new System.Web.UI.LiteralControl(Server.HtmlDecode(x));
        pnlCompleteReport.Controls.Add(ctrl);
    }

}
