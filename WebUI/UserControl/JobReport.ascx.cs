/*
 * Shows a report for the job whose id sits in the parent's hidselectedJobID hidden field. ShowJob
 * reads that id and renders the stored report markup into a panel through AuroraVerifierPresenter.
 * It fills labels with the job's id, container, path and template, then refreshes the update panel
 * so only this area re-renders.
 */
using System;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;

public class UserControl_JobReport : System.Web.UI.UserControl
{
    protected Label lblJobID;
    protected Label lblPath;
    protected Label lblContainer;
    protected Label lblTemplate;
    protected HtmlGenericControl divBriefReport;
    protected Panel pnlCompleteReport;
    protected System.Web.UI.UpdatePanel UpdatePanelReport;

    private string jobId;
    private AuroraVerifierPresenter objAuroraVerifier = new AuroraVerifierPresenter();

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected Global ApplicationInstance
    {
        get
        {
            return ((Global)(this.Context.ApplicationInstance));
        }
    }

    public string JobId
    {
        get
        {
            return jobId;
        }
        set
        {
            jobId = value;
        }
    }

    public void ShowJob()
    {
        HiddenField selectedJobId = this.Parent.FindControl("hidselectedJobID") as HiddenField;
        if (selectedJobId.Value.Trim() != "")
        {
            // The brief section is shown first so GetCompleteReportXml can hide it again when a
            // full report exists; a blank report leaves the brief view visible.
            divBriefReport.Visible = true;
            GetCompleteReportXml(selectedJobId.Value);
            GetJobInfo(selectedJobId.Value.Trim());
            JobId = selectedJobId.Value;
            UpdatePanelReport.Update();
        }
    }

    public void GetCompleteReportXml(string jobId)
    {
        // Clearing first keeps repeated calls from stacking one report on another in the panel.
        pnlCompleteReport.Controls.Clear();
        string message = string.Empty;
        string reportXml = objAuroraVerifier.GetReportXml(jobId, ref message);
        if (reportXml != null && reportXml != "")
        {
            // The stored markup is HTML-decoded and then parsed into a live control tree that the
            // panel hosts.
            Control report = this.Page.ParseControl(Server.HtmlDecode(reportXml));
            pnlCompleteReport.Controls.Add(report);
            divBriefReport.Visible = false;
        }
    }

    public void GetJobInfo(string JobID)
    {
        // Convert.ToInt64 throws on a non-numeric id, so the trimmed hidden-field value must be a
        // number.
        JobContract job = objAuroraVerifier.GetJobInfo(Convert.ToInt64(JobID));
        if (job != null)
        {
            lblJobID.Text = job.JobId.ToString();
            lblContainer.Text = job.ContainerName;
            lblPath.Text = job.ContainerPath;
            lblTemplate.Text = job.JobTemplateContract.Name;
            return;
        }
        // When no job is found only the id label changes; the container, path and template labels
        // keep their earlier text.
        lblJobID.Text = "No Job..";
    }
}
