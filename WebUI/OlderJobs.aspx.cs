/*
 * Shows the jobs of one status, taken from the StatusId query string, in a grid filled from
 * AuroraVerifierPresenter one page at a time, with the page number taken from PageNum. Every fetch
 * and bind goes through GetOlderJobs. It also stores the status in a field that
 * grdOlderJobs_RowDataBound reads to choose which controls each row shows. The grid is bound on
 * the first request and again after sorting or removing a job. The Prev and Next links redirect to
 * a new URL instead of rebinding. Sort direction is kept in ViewState and flips each time the
 * sortOrder getter runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Collections;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

public partial class OlderJobs : System.Web.UI.Page
{    
    AuroraVerifierPresenter objAuroraVerifier = new AuroraVerifierPresenter();
    /// <summary>
    /// Holds the view from the last fetch in this request, and the sort is applied to it in place.
    /// </summary>
    DataView dv = new DataView();
    /// <summary>
    /// -1 stands for "no StatusId given". GetOlderJobs overwrites it before binding, so the row
    /// handler sees the status of the current fetch.
    /// </summary>
    int statusid = -1;

    public bool ResultComparisonEnabled;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every request, postbacks included, before any grid binding happens.
        ResultComparisonEnabled = CommonService.Instance.GetResultComparisonEnabled();
        // The grid is bound only on the first request. On a postback it is rebound only by the
        // sorting and row-command handlers.
        if (!IsPostBack)
        {
            GetOlderJobs("", "",GetPageNum());
        }
    }

    /// <summary>
    /// A missing or unparsable PageNum gives 0, because TryParse writes 0 on failure. For example
    /// "abc" gives 0. A negative value such as "-3" is returned unchanged.
    /// </summary>
    private int GetPageNum()
    {
        int pageNum=0;
        if (Request.QueryString["PageNum"] != null)
        {
            int.TryParse(Request.QueryString["PageNum"], out pageNum);
        }
        return pageNum;
    }

    private void BindGrid()
    {
        grdOlderJobs.DataSource = dv;
        grdOlderJobs.DataBind();
    }

    /// <summary>
    /// An empty sortExp keeps the order the presenter returned. Without StatusId the grid is not
    /// bound at all.
    /// </summary>
    private void GetOlderJobs(string sortExp, string sortDir, int pageNum)
    {
        if (Request.QueryString["StatusId"] != null)
        {
            // Convert.ToInt32 throws on a non-numeric StatusId. The local shadows the field, so
            // the next line copies it across for grdOlderJobs_RowDataBound.
            int statusid = Convert.ToInt32(Request.QueryString["StatusId"]);
            this.statusid = statusid;

            if (statusid == 2)
            {
                lblMessage.Text = "In Queue - All Jobs";

                // These indexes refer to column positions in the grid markup, so reordering the
                // columns changes what is hidden for status 2.
                grdOlderJobs.Columns[8].Visible = false;
                grdOlderJobs.Columns[7].Visible = false;
                grdOlderJobs.Columns[6].Visible = false;
                grdOlderJobs.Columns[5].Visible = false;
                grdOlderJobs.Columns[2].Visible = false;
                grdOlderJobs.Columns[0].Visible = false;
            }
            else if (statusid == 3)
            {
                lblMessage.Text = "Completed - Older Jobs";
            }
            else if (statusid == 6)
            {
                lblMessage.Text = "Aborted by User - Older Jobs";
            }
            else if (statusid == 7)
            {
                lblMessage.Text = "Aborted by Application - Older Jobs";
            }

            // The page number is passed through, with a fixed 1000 as the last argument.
            dv = objAuroraVerifier.GetOlderJobs(statusid, pageNum, 1000);
            if (sortExp != string.Empty)
            {
                // For example, sortExp "JobId" and sortDir "asc" give "JobId asc". An unknown
                // column name makes DataView throw.
                dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
            }

            this.grdOlderJobs.DataSource = dv;
            this.grdOlderJobs.DataBind();
        }
        else
        {
            this.statusid = -1;
        }
    }

    protected void grdOlderJobs_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Reading sortOrder here flips the stored direction. So every sort click reverses the
        // direction, even when a different column is clicked.
        this.ViewState["sortExpr"] = e.SortExpression;
        GetOlderJobs(e.SortExpression, this.sortOrder, GetPageNum());
    }

    /// <summary>
    /// The getter has a side effect. With nothing stored, the first read returns "asc" and stores
    /// it, and the next read returns "desc". Each extra read flips it again.
    /// </summary>
    public string sortOrder
    {
        get
        {
            string ret_val = "desc";
            if (this.ViewState["sortOrder"] != null)
            {
                ret_val = this.ViewState["sortOrder"].ToString();
            }
            string current_order = ret_val == "desc" ? "asc" : "desc";
            this.ViewState["sortOrder"] = current_order;
            return current_order;
        }
        set
        {
            this.ViewState["sortOrder"] = value;
        }
    }

    /// <summary>
    /// ColorCSS values are mapped to row classes, and any other value leaves the class unchanged.
    /// comprole starts hidden on every row. ImgCompare is hidden unless the status is 3. For status
    /// 3, a JobId containing '-' hides notincomp and shows comprole.
    /// </summary>
    protected void grdOlderJobs_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if ((dv != null) && ((e.Row.RowType == DataControlRowType.DataRow)))
        {
            string strColorCSS = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "ColorCSS"));

            if (strColorCSS == "green-strip")
            {
                e.Row.CssClass = "success";               
            }
            else if (strColorCSS == "blue-strip")
            {
                e.Row.CssClass = "info";               
            }
            else if (strColorCSS == "yellow-strip")
            {
                e.Row.CssClass = "warning";               
            }
            else if (strColorCSS == "red-strip")
            {
                e.Row.CssClass = "danger";                
            }
            
            Control ctrl = e.Row.FindControl("comprole");

            if (ctrl != null)
            {
                ctrl.Visible = false;
            }
            if (statusid != 3)
            {
                ctrl = e.Row.FindControl("ImgCompare");
                if (ctrl != null)
                {
                    ctrl.Visible = false;
                }
            }

            if (statusid == 3)
            {
                string jobid = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "JobId"));
                if (jobid.Contains("-"))
                {
                    ctrl = e.Row.FindControl("notincomp");
                    if (ctrl != null)
                    {
                        ctrl.Visible = false;
                    }
                    ctrl = e.Row.FindControl("comprole");
                    if (ctrl != null)
                    {
                        ctrl.Visible = true;
                    }
                }
            }
        }
    }

    protected void grdOlderJobs_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        if (e.CommandName.ToString() == "RemoveCompletedJob")
        {
            string ret_result = string.Empty;
            String strJobId = e.CommandArgument.ToString();

            // CommandArgument must parse as Int64, otherwise Convert.ToInt64 throws before the
            // presenter is called.
            objAuroraVerifier.RemoveCompletedJob(Convert.ToInt64(strJobId), ref ret_result);
            // This reads ViewState directly rather than through sortOrder, so reloading after a
            // removal keeps the current direction. If no sort has happened yet, both values are
            // empty and no sort is applied.
            GetOlderJobs(Convert.ToString(this.ViewState["sortExpr"]), Convert.ToString(this.ViewState["sortOrder"]), GetPageNum());
        }
    }

    protected void lbPrev_Click(object sender, EventArgs e)
    {
        GetPaginationQueryString(0);
    }
    protected void lbNext_Click(object sender, EventArgs e)
    {
        GetPaginationQueryString(1);
    }

    /// <summary>
    /// mode 1 moves forward and any other value moves back. For example, PageNum=2 going back gives
    /// 1. PageNum=0 going back gives -1, which is clamped to 0. With no PageNum, Next gives 1 and
    /// Prev gives 0. There is no upper bound.
    /// </summary>
    private void GetPaginationQueryString(int mode)
    {
        int pageNum=1;
        string queryStatusId = string.Empty;
        string queryPageNum = string.Empty;
        if (Request.QueryString["PageNum"] != null)
        {
            int.TryParse(Request.QueryString["PageNum"].ToString(), out pageNum);
            if (mode == 1)
            {
                pageNum++;
            }
            else
            {
                pageNum--;
            }
            if (pageNum <= 0)
            {
                pageNum = 0;
            }
            queryPageNum = "PageNum=" + pageNum.ToString();
        }
        else
        {
            if (mode == 1)
            {
                queryPageNum = "PageNum=1";
            }
            else
            {
                queryPageNum = "PageNum=0";
            }
        }
        if (Request.QueryString["StatusId"] != null)
        {
            queryStatusId = "StatusId=" + Request.QueryString["StatusId"].ToString();
        }
        // Without StatusId the URL becomes OlderJobs.aspx?&PageNum=n. The redirect ends this
        // response, so the new page loads as a first request through Page_Load.
        Response.Redirect("OlderJobs.aspx?" + queryStatusId + "&" + queryPageNum);
    }
}
