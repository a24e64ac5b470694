using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System.Web.Services;

/// <summary>
/// Completed jobs listing page
/// </summary>
public partial class AllCompletedJobs : System.Web.UI.Page
{
    protected UserControl_Navigation Navigation1;
    protected DropDownList ddlResultPerPage;
    protected UpdateProgress progress2;
    protected ImageButton imgBtnFirst;
    protected ImageButton imgBtnFirstHide;
    protected ImageButton imgBtnPrev;
    protected ImageButton imgBtnPrevhide;
    protected Label lblPageNo;
    protected ImageButton imgBtnNexthide;
    protected ImageButton imgBtnNext;
    protected ImageButton imgBtnLasthide;
    protected ImageButton imgBtnLast;
    protected GridView gvCompleteReport;
    protected UpdatePanel up;

    protected double _TotalPage;
    private long curRecord;
    protected long totalJobs;
    private AuroraVerifierPresenter objAurora;

    #region Page Events

    ///  <summary>
    /// Load events for initializing pages
    ///  </summary>
    ///  <param name="sender">Object sender</param>
    ///  <param name="e">Event argument</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Defaults for the first request. Page size 20 is replaced by the dropdown value as soon
        // as the grid is bound.
        if (!IsPostBack) //Initiate page load
        {
            this.ViewState["_CurrentPage"] = 1;
            this.ViewState["_CurrentRecord"] = 1;
            this.ViewState["_EndRecord"] = 0;
            this.ViewState["_TotalRecord"] = 0;
            this.ViewState["_PageSize"] = 20;
            //Create Table for first time
            GetAllCompletedJobs();
        }
    }

    /// <summary>
    /// Handles the RowDataBound event of the gvCompleteReport control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Web.UI.WebControls.GridViewRowEventArgs"/> instance containing the event data.</param>
    protected void gvCompleteReport_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            HiddenField temp = (HiddenField)e.Row.FindControl("hfStatusId");
            Label lblStatusText = (Label)e.Row.FindControl("lblStatus");
            if (temp != null)
            {
                // Convert.ToInt32 throws on a non-numeric hidden value. Only the listed status ids
                // get the enum name; any other id keeps the text the row template bound.
                int statusId = Convert.ToInt32(temp.Value);
                switch (statusId)
                {
                    case 0:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                        lblStatusText.Text = ((IXMEBEX.Aurora.Shared.CommonUtility.JobStatus)statusId).ToString();
                        break;
                }
            }
        }
    }

    #endregion

    #region Paging Functions

    /// <summary>
    /// For First Page Button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
    protected void imgBtnFirst_Click(object sender, ImageClickEventArgs e)
    {
        FirstPage();
        GetAllCompletedJobs();
    }

    /// <summary>
    /// For Previous Page Button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
    protected void imgBtnPrev_Click(object sender, ImageClickEventArgs e)
    {
        PrevPage();
        GetAllCompletedJobs();
    }

    /// <summary>
    /// For Next Page Button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
    protected void imgBtnNext_Click(object sender, ImageClickEventArgs e)
    {
        NextPage();
        GetAllCompletedJobs();
    }

    /// <summary>
    /// For Last Page Button.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Web.UI.ImageClickEventArgs"/> instance containing the event data.</param>
    protected void imgBtnLast_Click(object sender, ImageClickEventArgs e)
    {
        LastPage();
        GetAllCompletedJobs();
    }

    /// <summary>
    /// Event fires up on the selected index change of the page size drop down
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void ddlResultPerPage_SelectedIndexChanged(object sender, EventArgs e)
    {
        // set up paging values
        ViewState["_CurrentPage"] = 1;
        // Back to the first page, because the stored record offsets were computed with the old
        // page size.
        ViewState["_CurrentRecord"] = 1;
        ViewState["_EndRecord"] = 0;
        ViewState["_TotalRecord"] = 0;
        // bind page with new page sizee
        GetAllCompletedJobs();
    }

    #endregion

    #region Properties


    /// <summary>
    /// Gets the current record and sets its value
    /// </summary>
    /// <value>The current record.</value>
    public long CurrentRecord
    {
        get
        {
            return Convert.ToInt64(ViewState["_CurrentRecord"]);
        }
        set
        {
            ViewState["_CurrentRecord"] = value;
        }
    }

    /// <summary>
    /// Gets and sets the end record.
    /// </summary>
    /// <value>The end record.</value>
    public long EndRecord
    {
        // Derives the last shown record when none was set. Total 7 with size 20 gives 7; total 45
        // with size 20 and end 0 gives 20. The getter writes its result back into ViewState.
        get
        {
            if (Convert.ToInt64(ViewState["_TotalRecord"]) <= Convert.ToInt64(ViewState["_PageSize"]))
            {
                ViewState["_EndRecord"] = Convert.ToInt64(ViewState["_TotalRecord"]);
            }
            if (Convert.ToInt64(ViewState["_EndRecord"]) == 0 && Convert.ToInt64(ViewState["_TotalRecord"]) >= Convert.ToInt64(ViewState["_PageSize"]))
            {
                ViewState["_EndRecord"] = Convert.ToInt64(ViewState["_PageSize"]);
            }
            return Convert.ToInt64(ViewState["_EndRecord"]);
        }

        set
        {
            ViewState["_EndRecord"] = value;
        }
    }

    /// <summary>
    /// Gets and sets the total record.
    /// </summary>
    /// <value>The total record.</value>
    public long TotalRecord
    {
        get
        {
            return Convert.ToInt64(ViewState["_TotalRecord"]);
        }
        set
        {
            ViewState["_TotalRecord"] = value;
        }
    }

    /// <summary>
    /// Gets and sets the current page.
    /// </summary>
    /// <value>The current page.</value>
    public long CurrentPage
    {
        get
        {
            return Convert.ToInt64(ViewState["_CurrentPage"]);
        }
        set
        {
            ViewState["_CurrentPage"] = value;
        }
    }

    /// <summary>
    /// Gets and sets the size of the page.
    /// </summary>
    /// <value>The size of the page.</value>
    public long PageSize
    {
        get
        {
            return Convert.ToInt64(ViewState["_PageSize"]);
        }

        set
        {
            ViewState["_PageSize"] = value;
        }
    }

    /// <summary>
    /// Gets the total page.
    /// </summary>
    /// <value>The total page.</value>
    public double TotalPage
    {
        // Whole number of pages, rounded up: total 45 with size 20 gives 3; total 0 gives 0.
        get
        {
            return Math.Ceiling(Convert.ToDouble(Convert.ToInt64(ViewState["_TotalRecord"])) / Convert.ToDouble(Convert.ToInt64(ViewState["_PageSize"])));
        }
    }

    #endregion

    #region private Methods

    /// <summary>
    /// Gets all completed jobs.
    /// </summary>
    private void GetAllCompletedJobs()
    {
        objAurora = new AuroraVerifierPresenter();
        // Page size is taken from the dropdown on every bind, so the ViewState value always
        // follows the dropdown.
        PageSize = Convert.ToInt32(this.ddlResultPerPage.SelectedValue);
        objAurora.GetAllCompletedJobs(CurrentPage, PageSize, 0, gvCompleteReport, ref totalJobs); 
        // fill up page labels
        curRecord = CurrentRecord;
        TotalRecord = totalJobs;
        // TotalPage is always whole, so its text parses as a long. The blocks run in order and
        // later ones override earlier ones: last page, middle page, first page, single page, then
        // no records.
        if (CurrentPage == long.Parse(TotalPage.ToString()))
        {
            this.imgBtnNext.Visible = false;
            this.imgBtnLast.Visible = false;
            this.imgBtnLasthide.Visible = true;
            this.imgBtnLasthide.Enabled = false;
            this.imgBtnNexthide.Visible = true;
            this.imgBtnNexthide.Enabled = false;
            this.imgBtnFirst.Visible = true;
            this.imgBtnFirstHide.Visible = false;
            this.imgBtnPrev.Visible = true;
            this.imgBtnPrevhide.Visible = false;
        }
        else if (CurrentPage < long.Parse(TotalPage.ToString()) && CurrentPage > 1)
        {
            this.imgBtnNext.Visible = true;
            this.imgBtnNexthide.Visible = false;
            this.imgBtnLast.Visible = true;
            this.imgBtnLasthide.Visible = false;
            this.imgBtnFirstHide.Visible = false;
            this.imgBtnFirst.Visible = true;
            this.imgBtnPrevhide.Visible = false;
            this.imgBtnPrev.Visible = true;
        }
        if (CurrentPage == 1 && CurrentPage <= long.Parse(TotalPage.ToString()))
        {
            this.imgBtnPrev.Visible = false;
            this.imgBtnFirst.Visible = false;
            this.imgBtnFirstHide.Visible = true;
            this.imgBtnFirstHide.Enabled = false;
            this.imgBtnPrevhide.Visible = true;
            this.imgBtnPrevhide.Enabled = false;
            this.imgBtnNext.Visible = true;
            this.imgBtnNexthide.Visible = false;
            this.imgBtnLasthide.Visible = false;
            this.imgBtnLast.Visible = true;
        }
        if (CurrentPage == 1 && CurrentPage == long.Parse(TotalPage.ToString()))
        {
            this.imgBtnPrev.Visible = false;
            this.imgBtnFirst.Visible = false;
            this.imgBtnFirstHide.Visible = true;
            this.imgBtnFirstHide.Enabled = false;
            this.imgBtnPrevhide.Visible = true;
            this.imgBtnPrevhide.Enabled = false;
            this.imgBtnNext.Visible = false;
            this.imgBtnNexthide.Visible = true;
            this.imgBtnNexthide.Enabled = false;
            this.imgBtnLasthide.Visible = true;
            this.imgBtnLasthide.Enabled = false;
            this.imgBtnLast.Visible = false;
        }

        // With no records the label starts at 0, giving "[0 - 0 of 0]".
        if (long.Parse(TotalPage.ToString()) == 0)
        {
            this.imgBtnPrev.Visible = false;
            this.imgBtnFirst.Visible = false;
            this.imgBtnFirstHide.Visible = true;
            this.imgBtnPrevhide.Visible = true;
            this.imgBtnNext.Visible = false;
            this.imgBtnNexthide.Visible = true;
            this.imgBtnLasthide.Visible = true;
            this.imgBtnLast.Visible = false;
            curRecord = 0;
        }
        lblPageNo.Text = "[" + curRecord + " - " + EndRecord + " of " + TotalRecord + "]";
    }

    /// <summary>
    /// return string ending with ... if greater then specified length
    /// </summary>
    /// <param name="strSome"></param>
    /// <param name="length"></param>
    /// <returns></returns>
    public string SetEllipsis(string strSome, int length)
    {
        if (strSome.Length > length)
        {
            // Keeps length - 4 characters and appends "...", so the result is one character
            // shorter than length; e.g. length 10 on a 15-character string gives 6 characters plus
            // "...".
            strSome = strSome.Substring(0, length - (3 + 1)) + "...";
        }
        return strSome;
    }

    #endregion

    #region Paging Methods

    /// <summary>
    /// To Check Record
    /// </summary>
    /// <returns></returns>
    public bool CheckRecords()
    {
        if (Convert.ToInt64(ViewState["_CurrentPage"]) == Convert.ToInt64(TotalPage)) //If CurrentPage is equal to Total Page, return False..Don't Change it will create Problem...
            return false;
        else
            return true;
    }

    /// <summary>
    /// To First Page
    /// </summary>
    public void FirstPage()
    {
        ViewState["_CurrentPage"] = 1;
        ViewState["_CurrentRecord"] = 1;
        ViewState["_EndRecord"] = ViewState["_PageSize"];
    }

    /// <summary>
    /// To Last Page
    /// </summary>
    public void LastPage()
    {
        // Total 45 with size 20 gives page 3, records 41 to 45. Total 40 gives page 2, records 21
        // to 40.
        ViewState["_CurrentPage"] = Convert.ToInt64(TotalPage);
        long remendingRecord = Convert.ToInt64(ViewState["_TotalRecord"]) % Convert.ToInt64(ViewState["_PageSize"]);
        if (remendingRecord == 0)
            ViewState["_CurrentRecord"] = Convert.ToInt64(ViewState["_TotalRecord"]) -
                                          Convert.ToInt64(ViewState["_PageSize"]) + 1;
        else
            ViewState["_CurrentRecord"] = Convert.ToInt64(ViewState["_TotalRecord"]) - remendingRecord + 1;
        ViewState["_EndRecord"] = Convert.ToInt64(ViewState["_TotalRecord"]);
    }

    /// <summary>
    /// To Prev Page
    /// </summary>
    public void PrevPage()
    {
        // From the last page, end drops to just before its start: total 45, size 20, records 41 to
        // 45 become end 40 and start 21. On other pages start and end both move back by one page
        // size.
        ViewState["_CurrentPage"] = Convert.ToInt64(ViewState["_CurrentPage"]) - 1;
        if (Convert.ToInt64(ViewState["_EndRecord"]) == Convert.ToInt64(ViewState["_TotalRecord"]))
        {
            long remendingRecord = Convert.ToInt64(ViewState["_TotalRecord"]) % Convert.ToInt64(ViewState["_PageSize"]);
            if (remendingRecord == 0)
                ViewState["_EndRecord"] = Convert.ToInt64(ViewState["_EndRecord"]) - Convert.ToInt64(ViewState["_PageSize"]);
            else
                ViewState["_EndRecord"] = Convert.ToInt64(ViewState["_EndRecord"]) -
                                          (Convert.ToInt64(ViewState["_TotalRecord"]) -
                                           Convert.ToInt64(ViewState["_CurrentRecord"]) + 1);
        }
        else
            ViewState["_EndRecord"] = Convert.ToInt64(ViewState["_EndRecord"]) - Convert.ToInt64(ViewState["_PageSize"]);
        ViewState["_CurrentRecord"] = Convert.ToInt64(ViewState["_CurrentRecord"]) - Convert.ToInt64(ViewState["_PageSize"]);
    }

    /// <summary>
    /// To Next Page
    /// </summary>
    public void NextPage()
    {
        // Start moves forward by one page size. End does the same unless the new page is the last,
        // where it becomes the total: 45 records, size 20, page 2 (21 to 40) becomes page 3,
        // records 41 to 45.
        ViewState["_CurrentPage"] = Convert.ToInt64(ViewState["_CurrentPage"]) + 1;
        ViewState["_CurrentRecord"] = Convert.ToInt64(ViewState["_CurrentRecord"]) + Convert.ToInt64(ViewState["_PageSize"]);
        if (CheckRecords())
            ViewState["_EndRecord"] = Convert.ToInt64(ViewState["_EndRecord"]) + Convert.ToInt64(ViewState["_PageSize"]);
        else
            ViewState["_EndRecord"] = Convert.ToInt64(ViewState["_TotalRecord"]);
    }
    #endregion
}
