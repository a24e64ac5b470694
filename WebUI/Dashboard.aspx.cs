/*
 * Drives a job dashboard page: on first load it binds a parent repeater of status groups, then
 * fills the in-process list, the in-queue list and each group's child job list through one
 * presenter. Postbacks first replay job removals that the static CancelJob web method queued in
 * session, then refresh the update panels. Repeater commands hold, reorder, delete, remove or
 * re-verify jobs, and the lists are refreshed after each one. ViewState carries search text, sort
 * key, open group indexes and the last update time between postbacks. Session holds the in-queue
 * snapshot, the removal queue, a container info cache and system information for the static web
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using System.Data;
using System.Web.Services;
using System.IO;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Data.Properties;
using System.Web.UI.WebControls.WebParts;

public partial class AuroraDashboard : System.Web.UI.Page
{
    /// <summary>
    /// A new presenter per page request; every binding and job action on the page goes through this
    /// instance.
    /// </summary>
    AuroraVerifierPresenter objAuroraVerifier = new AuroraVerifierPresenter();

    /// <summary>
    /// Assigned at the start of every Page_Load, so it holds the service setting before any binding
    /// or event handler runs.
    /// </summary>
    public bool ResultComparisonEnabled;

    /// <summary>
    /// Structure that holds the Aurora Version information for web method call
    /// </summary>
    public struct AuroraSystemInformation
    {
        /// <summary>
        /// Filled by GetAuroraInformation from CommonProcess counters; as public fields they are
        /// serialized to the calling script.
        /// </summary>
        public int availableProcessors;
        public int processorsInUse;
        public int availableHardingFPAUnits;
        public int usedHardingFPAUnits;
        public int availableHardingFPA4KUnits;
        public int usedHardingFPA4KUnits;
        public int cudaCardCount;
        public string VUCoreMode;
        public string auroraAssemblyVersion;
        public string dolbyEStatus;
        public string MXFDeepAnalysisMode;
        public string MXFAS10DeepAnalysisMode;
        public string auroraVersion;
        public string productName;
        /// <summary>
        /// GetAuroraInformation sets canopusMode and j2kgpuMode to null in both of its branches.
        /// </summary>
        public string canopusMode;
        public string j2kgpuMode;
        public string coresPerVU;
        /// <summary>
        /// The four counters below receive uint values from CommonProcess cast to int.
        /// </summary>
        public int autoFixCorrectioCount;
        public int autoFixCorrectioInUse;
        public int pvqLicenseCount;
        public int pvqLicenseInUse;
    }

    /// <summary>
    /// Structure that holds the removed job detail for web method call
    /// </summary>
    public struct RemoveJobStuct
    {
        /// <summary>
        /// Kept as text and converted with Convert.ToInt64 only when Page_Load replays the entry;
        /// modeID picks the action, and an unmatched mode is skipped.
        /// </summary>
        public string jobID;
        public string modeID;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        //Added the Result Comparison feature
        ResultComparisonEnabled = IXMEBEX.Aurora.Web.Data.ServiceAccess.CommonService.Instance.GetResultComparisonEnabled();

        // A first load clears the removal queue and the container cache, so entries left from an
        // earlier visit in the same session are not replayed or reused.
        if (!IsPostBack)
        {
            //Added the Result Comparison feature
            HttpContext.Current.Session.Remove("RemoveJobList");
            HttpContext.Current.Session.Remove("CachedContinerInfo");

            // The status groups must be bound before SetVerificationUnits and SetDefaultVisible,
            // because both walk parentRepeater.Items.
            objAuroraVerifier.BindStatusRepeater(parentRepeater, "Status");
            // Passing true fills all three job areas even when the presenter reports no change.
            SetVerificationUnits( true );
            SetDefaultVisible();            
        }
        else
        {
            //Added the Result Comparison feature
            List<RemoveJobStuct> removeJobList = new List<RemoveJobStuct>();
            // Replays removals queued from client script through CancelJob; nothing happens when
            // no queue exists.
            if (HttpContext.Current.Session["RemoveJobList"] != null)
            {
                try
                {
                    // If the session value is not a list of RemoveJobStuct, the cast fails, the
                    // session list is reset and the loop runs over the empty local list.
                    removeJobList = (List<RemoveJobStuct>)HttpContext.Current.Session["RemoveJobList"];
                }
                catch (Exception)
                {
                    HttpContext.Current.Session["RemoveJobList"] =  new List<RemoveJobStuct>();
                }

                // Each entry runs its action by modeID, in queue order. For example, {jobID "42",
                // modeID "DeleteJob"} calls DeleteJob("42"), which deletes job 42.
                foreach (RemoveJobStuct jobDetail in removeJobList)
                {
                    if (jobDetail.modeID != null)
                    {
                        switch (jobDetail.modeID)
                        {
                            case "RemoveCompletedJob":
                                RemoveCompletedJob(jobDetail.jobID);
                                break;
                            case "DeleteJob":
                                DeleteJob(jobDetail.jobID);
                                break;
                            case "RemoveRunningJob":
                                RemoveRunningJob(jobDetail.jobID);
                                break;
                            case "CancelAll":
                                // OnCancelAll ignores its arguments and deletes every job in the
                                // session's in-queue snapshot; the entry's jobID is not used for
                                // this mode.
                                object sender1 = new object();
                                OnCancelAll(sender1, new EventArgs());
                                break;
                        }
                    }
                }
                // The queue is emptied after the replay so each entry runs once, and both panels
                // are refreshed even when no entry matched.
                HttpContext.Current.Session["RemoveJobList"] = new List<RemoveJobStuct>();
                updInProc.Update();
                UpdatePanel1.Update();    
            }
        }
        // Evaluated on every request, first load and postback alike.
        linkMore.Visible = objAuroraVerifier.ShowMoreLink();                
    }

    /// <summary>
    /// Shared ItemDataBound handler for rptInProc, rptInQ and rptJob; the sender's ID picks the
    /// wrapper div to highlight and which extra rules apply.
    /// </summary>
    protected void rptJobInQ_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        string ID = string.Empty;
        if( ( sender as Repeater).ID == "rptInProc" )
        {
            ID = "div5";
        }
        else if (( sender as Repeater).ID == "rptInQ")
        {
           ID = "div12";  
        }

        if ((sender as Repeater).ID == "rptJob")
        {
            ID = "divChildJob";
        }

        // The hidden field holds the selected job id; the row whose JobId matches gets a
        // background colour on its wrapper div.
        if (hidSelectedJobID.Value == ((DataRowView)e.Item.DataItem)["JobId"].ToString())
        {
            (e.Item.FindControl( ID ) as HtmlGenericControl ).Style.Add("background-Color", "#CCCC33");            
        }

        //Added the Result Comparison feature
        if ((sender as Repeater).ID == "rptJob")
        {

            if ((e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // comprole starts hidden and is shown only for job ids containing a hyphen, below.
                e.Item.FindControl("comprole").Visible = false;
                int statusid = int.Parse(((Label)e.Item.FindControl("lblJobStatusId")).Text.Trim());
                // For these three status ids the compare image is hidden; a lookup failure is
                // swallowed.
                if (statusid == 8 || statusid == 7 || statusid == 6)
                {
                    try
                    {
                        e.Item.FindControl("ImgCompare").Visible = false;
                    }
                    catch { }
                }
                string jobid = ((DataRowView)e.Item.DataItem)["JobId"].ToString();
                // A hyphenated id such as "12-3" hides the compare, rerun, delete and play
                // controls and shows comprole instead.
                if (jobid.Contains("-"))
                {
                    e.Item.FindControl("ImgCompare").Visible = false;
                    e.Item.FindControl("rerun").Visible = false;
                    e.Item.FindControl("imgbtnCompDelete").Visible = false;
                    e.Item.FindControl("playin").Visible = false;
                    e.Item.FindControl("comprole").Visible = true;
                }
            }
        }

        //Added the Result Comparison feature
        if ((sender as Repeater).ID == "rptInQ")
        {
            if ((e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem))
            {
                // The DataRowView value's text is compared with "True", so a held row shows only
                // the unhold button and any other row shows only the hold button.
                if (((DataRowView)e.Item.DataItem)["IsOnHold"].ToString() == "True")
                {
                    e.Item.FindControl("imgbtnUnHold").Visible = true;
                }
                else
                {
                    e.Item.FindControl("imgbtnHold").Visible = true;
                }
            }
        }
    }

    protected void parentRepeater_ItemCreated(object sender, RepeaterItemEventArgs e)
    {
    }

    protected void parentRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        try
        {
            switch (e.Item.ItemType)
            {
                case ListItemType.Item:

                    break;
            }
        }
        catch { }
    }
    
    /// <summary>
    /// Dispatches in-queue commands by name and then rebinds the queue; an exception, such as a
    /// non-numeric argument, skips the rebind silently.
    /// </summary>
    protected void rptJobInQ_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        try
        {
            if (e.CommandName.ToString() == "UpdateStatus")
            {
                if (e.CommandArgument.ToString() != "")
                {
                    bool isJobOnHold = false;
                    string errMsg = string.Empty;
                    // The argument has the form "jobId,holdFlag"; "1" means hold and any other
                    // flag means release. For example "57,1" calls UpdateJob(57, ..., true).
                    string[] jobIdandHoldStatus = e.CommandArgument.ToString().Split(',');

                    if (jobIdandHoldStatus[1] == "1")
                    {
                        isJobOnHold = true;
                    }
                    objAuroraVerifier.UpdateJob(Convert.ToInt64(jobIdandHoldStatus[0]), null, null, null, null, isJobOnHold, ref errMsg);
                }
            }
            else if (e.CommandName.ToString() == "MoveUp")
            {
                MoveUp(e.CommandArgument.ToString());
            }
            else if (e.CommandName.ToString() == "MoveDown")
            {
                MoveDown(e.CommandArgument.ToString());
            }
            else if (e.CommandName.ToString() == "DeleteJob")
            {
                DeleteJob(e.CommandArgument.ToString());
            }
            else if (e.CommandName.ToString() == "ReVerify")
            {
                // Response.Redirect ends the response, so the FillInQJobs call after it does not
                // run for this command.
                Response.Redirect("AddJob.aspx?reProcess=yes&jobId=" + e.CommandArgument.ToString());
            }
            FillInQJobs();
        }
        catch { }
    }

    protected void rptJobInProc_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        try
        {
            if (e.CommandName.ToString() == "ReVerify")
            {
                Response.Redirect("AddJob.aspx?reProcess=yes&jobId=" + e.CommandArgument.ToString());
            }
            else if (e.CommandName.ToString() == "RemoveRunningJob")
            {
                // The row's delete button is disabled before the removal, then updInProc
                // re-renders the in-process panel.
                ImageButton btnRemove = (e.Item.FindControl("imgbtnDelete") as ImageButton);
                btnRemove.Enabled = false;
                RemoveRunningJob(e.CommandArgument.ToString());
                updInProc.Update();
            }
        }
        catch { }
    }

    protected void rptJobInComp_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        try
        {
            //Delete the completed job instead of displaying it on the dashboard
            if (e.CommandName.ToString() == "RemoveCompletedJob")
            {
                // The completed-job delete button is disabled, the job removed, and the status
                // groups rebound and re-rendered through UpdatePanel1.
                ImageButton btnDelete = (e.Item.FindControl("imgbtnCompDelete") as ImageButton);
                btnDelete.Enabled = false;
                RemoveCompletedJob(e.CommandArgument.ToString());
                UpdateCompletedJobs();
                UpdatePanel1.Update();
            }
        }
        catch { }
    }

    /// <summary>
    /// Switches the group toggle icon by replacing the file name in its URL. With show true,
    /// "img/collapse.gif" becomes "img/expand.gif"; a URL without the searched name is left
    /// unchanged.
    /// </summary>
    private void UpdateImage(RepeaterItem ri, bool show)
    {
        Image img = (Image)ri.FindControl("imgCollapsible");

        if (show)
        {
            img.ImageUrl = img.ImageUrl.Replace("collapse.gif", "expand.gif");
        }
        else
        {
            img.ImageUrl = img.ImageUrl.Replace("expand.gif", "collapse.gif");
        }
    }

    private void SetVerificationUnits( bool forced )
    {
        // The presenter call comes first in the condition, so it always updates the label from
        // LastUpdate and the session user; forced only decides whether the lists are refilled when
        // it returns false.
        if (objAuroraVerifier.SetVerificationUnits(lblVerificationUnits, this.LastUpdate, Convert.ToString(Session["UserName"]), Convert.ToString(Session["UserType"])) || forced)
        {
            // The navigation control receives the label text before the three job areas are
            // refilled.
            Navigation1.VerificationUnits = lblVerificationUnits.Text;
            FillInProcJobs();
            FillInQJobs();
            UpdateCompletedJobs();
        }
    }

    /// <summary>
    /// Rebinds each status group's child repeater with the status id read from its lblStatusID
    /// label, and writes the row count such as "(3)" into OtherCount.
    /// </summary>
    private void UpdateCompletedJobs()
    {
        foreach (RepeaterItem ri in parentRepeater.Items)
        {
            if (ri.ItemType == ListItemType.Item || ri.ItemType == ListItemType.AlternatingItem)
            {
                HtmlGenericControl child = (HtmlGenericControl)ri.FindControl("child");
                int statusID = int.Parse(((Label)ri.FindControl("lblStatusID")).Text.Trim());
                Repeater subRepeater = (Repeater)ri.FindControl("rptJob");
                Label otherCount = (Label)ri.FindControl("OtherCount");

                child.Visible = true;
                // Only this call passes the result comparison recent-update flag; the other
                // DisplayJobs calls pass false.
                bool changed = objAuroraVerifier.DisplayJobs(subRepeater, statusID, this.LastUpdate, this.SearchStr, CommonProcess.Instance.ResultComparisonRecentlyUpdated(), Convert.ToString(Session["UserName"]), Convert.ToString(Session["UserType"]));

                if (subRepeater.Items.Count  > 0 && this.OpenIndexes.Contains( ri.ItemIndex))
                {
                    child.Visible = true;
                }
                otherCount.Text = "(" + subRepeater.Items.Count + ")";

                UpdatePanel upR = ri.FindControl("upChildRepeater") as UpdatePanel;
                if (upR != null)
                {
                    if (objAuroraVerifier.isJobChanged() || changed)
                    {
                        // LastUpdate advances only when a change is reported and the group has an
                        // upChildRepeater panel, so later DisplayJobs calls compare against this
                        // time.
                        this.LastUpdate = DateTime.Now;
                        upR.Update();
                        this.UpdatePanel1.Update();
                   }
                }
            }
        }
    }

    /// <summary>
    /// Swaps the job with its neighbour in queue order, with true meaning up; errMsg is discarded
    /// and a bad id is swallowed.
    /// </summary>
    private void MoveUp(string selectedJobId)
    {
        try
        {
            string errMsg = string.Empty;
            objAuroraVerifier.SwapJobOrder(Convert.ToInt64(selectedJobId), true, ref errMsg);
        }
        catch { }
    }
    
    /// <summary>
    /// Same as MoveUp with false, meaning down.
    /// </summary>
    private void MoveDown(string selectedJobId)
    {
        try
        {
            string errMsg = string.Empty;
            objAuroraVerifier.SwapJobOrder(Convert.ToInt64(selectedJobId), false, ref errMsg);
        }
        catch { }
    }

    /// <summary>
    /// Called from the in-queue command, the replayed DeleteJob mode and OnCancelAll; because
    /// failures are swallowed here, OnCancelAll goes on with the next job.
    /// </summary>
    private void DeleteJob(string selectedJobId)
    {
        string errMsg = string.Empty;
        try
        {
            objAuroraVerifier.DeleteJob(Convert.ToInt64(selectedJobId), ref errMsg);
        }
        catch { }
    }

    /// <summary>
    /// Removes a running job; a non-numeric id or presenter failure is swallowed and errMsg is
    /// discarded.
    /// </summary>
    private void RemoveRunningJob(string selectedJobId)
    {
        string errMsg = string.Empty;
        try
        {
            objAuroraVerifier.RemoveRunningJob(Convert.ToInt64(selectedJobId), ref errMsg);
        }
        catch { }
    }

    /// <summary>
    /// Removes a completed job; errors are swallowed in the same way as in RemoveRunningJob.
    /// </summary>
    private void RemoveCompletedJob(string selectedJobId)
    {
        string errMsg = string.Empty;
        try
        {
            objAuroraVerifier.RemoveCompletedJob(Convert.ToInt64(selectedJobId), ref errMsg);
        }
        catch { }
    }

    /// <summary>
    /// Search text passed to every DisplayJobs call; an empty string when ViewState has no value.
    /// </summary>
    private string SearchStr
    {
        get 
        {
            if (this.ViewState["SearchExp"] != null)
            {
                return this.ViewState["SearchExp"].ToString();
            }
            else
            {
                return ("");
            }
        }
        set { this.ViewState["SearchExp"] = value; }
    }

    /// <summary>
    /// Sort key kept in ViewState, "Status" when none was stored.
    /// </summary>
    private string SortBy
    {
        get
        {
            if (this.ViewState["Sort"] != null)
            {
                return this.ViewState["Sort"].ToString();
            }
            else
            {
                return ("Status");
            }
        }
        set { this.ViewState["Sort"] = value; }
    }
   
    /// <summary>
    /// Returns the client-side id of the hidden selection field, not its value.
    /// </summary>
    public string selectedJobID
    {
        get { return hidSelectedJobID.ClientID; }
    }

    /// <summary>
    /// On first load, makes every group's child container visible and re-renders each group's
    /// panel.
    /// </summary>
    protected void SetDefaultVisible()
    {
        foreach (RepeaterItem ri in parentRepeater.Items)
        {
            if (ri.ItemType == ListItemType.Item || ri.ItemType == ListItemType.AlternatingItem)
            {
                HtmlGenericControl child = (HtmlGenericControl)ri.FindControl("child");
                child.Visible = true;

                Repeater subRepeater = (Repeater)ri.FindControl("rptJob");
                Label otherCount = (Label)ri.FindControl("OtherCount");
                UpdatePanel upR = ri.FindControl("upChildRepeater") as UpdatePanel;

                if (subRepeater.Items.Count > 0 && this.OpenIndexes.Contains(ri.ItemIndex))
                {
                    child.Visible = true;
                }

                if (upR != null)
                {
                    upR.Update();
                }
            }
        }
    }

    /// <summary>
    /// Runs after the event handlers. When the form's event source field equals UpdatePanel1's
    /// client id, the event argument is parsed into a NodeArgument that opens or closes one status
    /// group.
    /// </summary>
    protected override void OnPreRender(EventArgs e)
    {
        base.OnPreRender(e);

        if (IsPostBack)
        {
            // If it was a postback caused by our UpdatePanel
            if (Request.Form[postEventSourceID] ==
                  "ctl00_ContentPlaceHolderMain_UpdatePanel1")
            {
                string arg = Request.Form[postEventArgumentID];

                NodeArgument na = new NodeArgument(arg);
                UpdateRepeater(na);
            }
        }
    }

    /// <summary>
    /// Binds jobs with the InProcess status, writes the count such as "(2)" and re-renders
    /// updInProc.
    /// </summary>
    protected void FillInProcJobs()
    {
        Div2.Visible = true;
        objAuroraVerifier.DisplayJobs(rptInProc, (int)Enumeration.eJobStatus.InProcess, this.LastUpdate, this.SearchStr, false, Convert.ToString(Session["UserName"]), Convert.ToString(Session["UserType"]));
        
        if (rptInProc.Items.Count  > 0)
        {
            Div2.Visible = true;                    
        }

        inprocCount.Text = "(" + rptInProc.Items.Count.ToString() + ")";
        updInProc.Update();
    }

    /// <summary>
    /// Binds queued jobs, then records a (JobID, isOnHold) snapshot that the bulk pause, unpause
    /// and cancel actions work from.
    /// </summary>
    protected void FillInQJobs()
    {
        Div9.Visible = true;
        objAuroraVerifier.DisplayJobs(rptInQ, (int)Enumeration.eJobStatus.InQueue, this.LastUpdate, this.SearchStr, false, Convert.ToString(Session["UserName"]), Convert.ToString(Session["UserType"]));
        if (rptInQ.Items.Count > 0)
        {
            Div9.Visible = true;
        }
        inQCount.Text = "(" + rptInQ.Items.Count.ToString() + ")";
        updInQ.Update();

        //Pause/Play feature
        List<Pair> inQItems = new List<Pair>();
        // Reads back rptInQ.DataSource as a DataView, so it depends on DisplayJobs having bound a
        // DataView.
        foreach (DataRow dr in ((DataView)rptInQ.DataSource).Table.Rows)
        {
            inQItems.Add(new Pair(dr["JobID"], dr["isOnHold"]));
        }
        // The static list is shared by all requests and is replaced under a lock on itself; this
        // user's copy goes into session.
        lock (AuroraVerifierPresenter.InQItems)
        {
            AuroraVerifierPresenter.InQItems.Clear();
            AuroraVerifierPresenter.InQItems.AddRange(inQItems);
        }
        Session["InQItems"] = inQItems;

        // With two queued jobs, one held and one not, all three bulk buttons are shown; with an
        // empty queue none are.
        btnCancelAll.Visible = inQItems.Count > 0;
        btnPauseAll.Visible = inQItems.FindIndex(item => item.Second.ToString() == bool.FalseString) != -1;
        btnUnpauseAll.Visible = inQItems.FindIndex(item => item.Second.ToString() == bool.TrueString) != -1;
    }

    private List<Pair> GetInQItems()
    {
        // A missing session value or one of another type gives an empty list, so the bulk actions
        // then do nothing.
        List<Pair> items = Session["InQItems"] as List<Pair>;
        return items ?? new List<Pair>();
    }

    /// <summary>
    /// Opens or closes one status group. Id -1 and -2 return without any change; any other Id must
    /// be a valid index into parentRepeater.Items.
    /// </summary>
    public void UpdateRepeater(NodeArgument na)
    {
        if (na.Id  == -1)
        {
            return;
        }

        if ( na.Id == -2 )
        {
            return;
        }

        if (na.Show)
        {
            // List Add accepts duplicates and Remove drops one occurrence, so showing a group
            // twice and hiding it once leaves its index open.
            this.OpenIndexes.Add( na.Id );
        }
        else
        {
            this.OpenIndexes.Remove( na.Id);
        }

        RepeaterItem ri = parentRepeater.Items[na.Id];
        Repeater subRepeater = (Repeater)ri.FindControl("rptJob");
        HtmlGenericControl child = (HtmlGenericControl)ri.FindControl("child");
        int statusID = int.Parse(((Label)ri.FindControl("lblStatusID")).Text.Trim());
        child.Visible = na.Show;

        if (na.Show)
        {
            // Only opening rebinds the child jobs; closing just hides the container.
            objAuroraVerifier.DisplayJobs(subRepeater, statusID, this.LastUpdate, this.SearchStr, false, Convert.ToString(Session["UserName"]), Convert.ToString(Session["UserType"]));
        }        

        UpdatePanel upR = ri.FindControl("upChildRepeater") as UpdatePanel;
        if (upR != null)
        {
            upR.Update();
        }
    }

    /// <summary>
    /// When the timeout expires, the timer calls this function.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        //Disable the timer so we don't get two working at the same time
        Navigation1.TimerEnable = false;
        // Runs the forced refresh while the navigation timer is off, then refills in-process jobs
        // again when any rows exist.
        SetVerificationUnits( true ); 
        if (rptInProc.Items.Count > 0)
        {
            FillInProcJobs();
        }
        // The timer is switched back on only after the refresh above completes.
        Navigation1.TimerEnable = true;
    }

    private List<int> OpenIndexes
    {
        get
        {
            // Created lazily and stored in ViewState; the same list instance is returned, so Add
            // and Remove calls persist to the next postback.
            if (this.ViewState["openindex"] == null)
            {
                this.ViewState["openindex"] = new List<int>();
            }

            return this.ViewState["openindex"] as List<int>;
        }
    }

    private DateTime LastUpdate
    {
        get
        {
            if (this.ViewState["LastUpdate"] != null)
            {
                // The value goes through ToString and DateTime.Parse, which keeps only what the
                // default format prints; with no stored value the current time is used.
                return DateTime.Parse(this.ViewState["LastUpdate"].ToString());
            }
            else
            {
                    return DateTime.Now;  
            }
        }
        set { this.ViewState["LastUpdate"] = value; }
    }

    //Pause/Play feature
    /// <summary>
    /// Pauses or resumes the jobs that are in InQ.
    /// </summary>
    private void PauseAll(bool toHold)
    {
        // With toHold true, selects snapshot entries whose hold text is "False" and holds them;
        // with false, releases those marked "True". The snapshot is from the last FillInQJobs, and
        // the refill afterwards replaces it.
        try
        {
            string errMsg = string.Empty;
            foreach (Pair item in GetInQItems().FindAll(item => item.Second.ToString() == (toHold ? bool.FalseString : bool.TrueString)))
            {
                objAuroraVerifier.UpdateJob(Convert.ToInt64(item.First), null, null, null, null, toHold, ref errMsg);
            }

            this.FillInQJobs();
        }
        catch (Exception)
        {
            throw;
        }
    }

    protected void OnPauseAll(object sender, EventArgs e)
    {
        // Button handler that holds every queued job not yet on hold.
        PauseAll(true);
    }

    protected void OnUnpauseAll(object sender, EventArgs e)
    {
        // Button handler that releases every queued job on hold.
        PauseAll(false);
    }

    protected void OnCancelAll(object sender, EventArgs e)
    {
        // Deletes each job in the session snapshot one by one, then rebinds the queue; per-job
        // failures are swallowed inside DeleteJob.
        try
        {
            string errMsg = string.Empty;
            foreach (Pair item in GetInQItems())
            {
                this.DeleteJob(item.First.ToString());
            }

            this.FillInQJobs();
        }
        catch (Exception)
        {
            throw;
        }
    }

    //Added the Result Comparison feature
    [WebMethod]
    public static bool CancelJob(string jobID, string modeID)
    {
        // Only queues the request in session; the removal itself runs during the next postback's
        // Page_Load. Duplicate entries are kept and replayed once each, and a session cast failure
        // returns false.
        string errMsg = string.Empty;
        List<RemoveJobStuct> removeJobList = new List<RemoveJobStuct>();
        try
        {
            if (HttpContext.Current.Session["RemoveJobList"] != null)
            {
                removeJobList = (List<RemoveJobStuct>)HttpContext.Current.Session["RemoveJobList"];
            }
            removeJobList.Add(new RemoveJobStuct { jobID = jobID, modeID = modeID });
            HttpContext.Current.Session["RemoveJobList"] = removeJobList;
        }
        catch (Exception)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    ///Gets the Container Information from the VS
    /// </summary>
    [WebMethod]
    public static string GetContainerInfo(string filePathOrJobID)
    {
        // Returns an empty string when the session has no user name or user type.
        if (HttpContext.Current.Session["UserType"] == null || HttpContext.Current.Session["UserName"] == null)
        {
            return "";
        }
        string containerPath = filePathOrJobID;
        string containerInfo = "";
        Dictionary<string, string> cachedInfo = new Dictionary<string, string>();
        long jobID = 0;

        if (HttpContext.Current.Session["CachedContinerInfo"] != null)
        {
            cachedInfo = (Dictionary<string, string>)HttpContext.Current.Session["CachedContinerInfo"];
        }

        // Results are cached per session under the raw argument; a numeric argument such as "1234"
        // is taken as a job id and resolved to its container path and name, while any other text
        // is used as the path itself.
        if (!cachedInfo.ContainsKey(filePathOrJobID))
        {
            AuroraVerifierPresenter objAuroraVerifier = new AuroraVerifierPresenter();
            if (long.TryParse(filePathOrJobID, out jobID))
            {
                //Convert jobID to container path and name
                JobContract job = objAuroraVerifier.GetJobInfo(jobID);
                containerPath = Path.Combine(job.ContainerPath, job.ContainerName);
            }

            containerInfo = objAuroraVerifier.GetMediaFileInfo(containerPath);
            cachedInfo.Add(filePathOrJobID, containerInfo);
            HttpContext.Current.Session["CachedContinerInfo"] = cachedInfo;
        }
        else
        {
            cachedInfo.TryGetValue(containerPath, out containerInfo);
        }
        return containerInfo;
    }

    /// <summary>
    ///Gets the Aurora System Information from the VS
    /// </summary>
    [WebMethod]
    public  static AuroraSystemInformation  GetAuroraInformation()
    {
        // Live counters are read on every call; the DolbyE status, edition, CUDA count, product
        // name and assembly version are read only for the first call in a session.
        AuroraSystemInformation auroraInfo;
        
        int availableProcessors = 0;
        int processorsInUse = 0;
        int availableHardingFPAUnits = 0;
        int usedHardingFPAUnits = 0;
        int availableHardingFPA4KUnits = 0;
        int usedHardingFPA4KUnits = 0;

        string VUCoreMode = string.Empty;        
        // These defaults go to the getters by ref, so each stays as set here unless its getter
        // assigns it.
        string dolbyEStatus = "Off";
        string auroraVersion = "Std";
        int CUDACardCnt = 0;
        string productName = string.Empty;
        string auroraAssemblyVersion = string.Empty;
        string MXFDeepAnalysisMode = "Off";
        string MXFAS10DeepAnalysisMode = "Off";
        string coresPerVU = string.Empty;

        CommonProcess.Instance.GetProcessors(ref availableProcessors, ref processorsInUse);
        // The Harding getters take the used count before the available count, which is the reverse
        // of GetProcessors.
        CommonProcess.Instance.GetHardingFPAUnits(ref usedHardingFPAUnits, ref availableHardingFPAUnits);
        CommonProcess.Instance.GetHardingFPA4KUnits(ref usedHardingFPA4KUnits, ref availableHardingFPA4KUnits);

        // The boolean multi-core status is turned into a display label.
        VUCoreMode = CommonProcess.Instance.GetMultiCoreSupportStatus() ?
            "Multi-core" : "Single-core";

        //Added Multicore feature
        coresPerVU = new SettingsPresenter().GetCoreCountPerVU();
        
        // The license and correction counters are uint values and are cast to int when stored in
        // the struct.
        uint autoFixCorrectioCount = CommonProcess.Instance.GetAutoFixCorrectionCount();
        uint autoFixCorrectioInUse = CommonProcess.Instance.GetAutoFixCorrectionInUse();

        
        uint pvqLicanseCount = CommonProcess.Instance.GetPVQLicenseCount();
        uint pvqLicanseInUse = CommonProcess.Instance.GetPVQLicenseInUse();

        if (HttpContext.Current.Session["AuroraSysInfo"] == null)
        {
            //Added DolbyE feature
            CommonProcess.Instance.GetDolbyEStd(ref dolbyEStatus);

            CommonProcess.Instance.GetAuroraPro(ref auroraVersion);

            CUDACardCnt = CommonProcess.Instance.GetCUDADeviceCnt();

            productName = Resource.Product;

            auroraAssemblyVersion = CommonProcess.Instance.GetMasterAssemblyVersion();

            //Added MXF feature
            CommonProcess.Instance.GetMXFMode(ref MXFDeepAnalysisMode);

            //Added AS10 feature
            CommonProcess.Instance.GetAS10MXFMode(ref MXFAS10DeepAnalysisMode);

            auroraInfo = new AuroraSystemInformation
            {
                availableProcessors = availableProcessors,
                processorsInUse = processorsInUse,
                availableHardingFPAUnits = availableHardingFPAUnits,
                usedHardingFPAUnits = usedHardingFPAUnits,
                availableHardingFPA4KUnits = availableHardingFPA4KUnits,
                usedHardingFPA4KUnits = usedHardingFPA4KUnits,
                VUCoreMode = VUCoreMode,
                cudaCardCount = CUDACardCnt,
                auroraVersion = auroraVersion,
                dolbyEStatus = dolbyEStatus,
                productName = productName,
                auroraAssemblyVersion = auroraAssemblyVersion,
                MXFDeepAnalysisMode = MXFDeepAnalysisMode,
                MXFAS10DeepAnalysisMode = MXFAS10DeepAnalysisMode,
                canopusMode = null,
                j2kgpuMode = null,
                coresPerVU = coresPerVU,
                autoFixCorrectioCount = (int)autoFixCorrectioCount,
                autoFixCorrectioInUse = (int)autoFixCorrectioInUse,
                pvqLicenseCount = (int)pvqLicanseCount,
                pvqLicenseInUse = (int)pvqLicanseInUse
            };

            HttpContext.Current.Session["AuroraSysInfo"] = auroraInfo;
        }
        else
        {
            // Unboxing copies the struct, so these updates change only the returned copy; the
            // session keeps the values from the first call and the live fields are refreshed again
            // on each later call.
            auroraInfo = (AuroraSystemInformation)HttpContext.Current.Session["AuroraSysInfo"];
            auroraInfo.availableProcessors = availableProcessors;
            auroraInfo.processorsInUse = processorsInUse;
            auroraInfo.availableHardingFPAUnits = availableHardingFPAUnits;
            auroraInfo.usedHardingFPAUnits = usedHardingFPAUnits;
            auroraInfo.availableHardingFPA4KUnits = availableHardingFPA4KUnits;
            auroraInfo.usedHardingFPA4KUnits = usedHardingFPA4KUnits;
            auroraInfo.VUCoreMode = VUCoreMode;

            //Custom Report
            CommonProcess.Instance.GetMXFMode(ref MXFDeepAnalysisMode);
            // MXF modes are re-read on every call, unlike the DolbyE status and edition above.
            auroraInfo.MXFDeepAnalysisMode = MXFDeepAnalysisMode;

            //Added AS10 feature
            CommonProcess.Instance.GetAS10MXFMode(ref MXFAS10DeepAnalysisMode);
            auroraInfo.MXFAS10DeepAnalysisMode = MXFAS10DeepAnalysisMode;

            auroraInfo.canopusMode = null;
            auroraInfo.j2kgpuMode = null;

            auroraInfo.autoFixCorrectioCount = (int)autoFixCorrectioCount;
            auroraInfo.autoFixCorrectioInUse = (int)autoFixCorrectioInUse;
            auroraInfo.pvqLicenseCount = (int)pvqLicanseCount;
            auroraInfo.pvqLicenseInUse = (int)pvqLicanseInUse;
        }

        return auroraInfo;
    }

    /// <summary>
    ///Gets all the custom reports available
    /// </summary>
    [WebMethod]
    public static List<AuroraVerifierPresenter.CustomReportJobInfo> FetchCustomReports(string reportTypeID)
    {
        // A static page method has no page instance, so it creates its own presenter for each
        // call.
        AuroraVerifierPresenter presenter = new AuroraVerifierPresenter();
        return presenter.FetchCustomReports(reportTypeID);
    }
}
