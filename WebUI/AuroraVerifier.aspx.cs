/*
 * Drives a job dashboard page that shows six lists of jobs (running, queued, completed, and three
 * aborted states), each a Repeater inside its own UpdatePanel and filled from a presenter shared
 * by every request. The first request binds all six lists. Later refreshes come from the
 * navigation control's timer tick, from queue row commands, and from postbacks that drain a
 * session-held queue of removal requests. Static page methods answer the browser directly:
 * CancelJob only records a request in session for the next postback to carry out, while the others
 * act or query at once. Each rebind first empties the previously bound DataView and adds its row
 * count to a shared counter that forces a garbage collection past a threshold.
 */
using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Web.UI;
using System.Collections;
using System.Timers;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Web.Configuration;
using App_Code;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Shared;
using System.Linq;
public partial class AuroraVerifier : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{ 
  #region Protected members

    #region Controls

    /// <summary>
    /// Holds the job chosen in the browser; selectedJobID exposes this control's client-side ID so
    /// script can locate it.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hidSelectedJobID;
    protected global::System.Web.UI.WebControls.Label lblVerificationUnits;
    protected global::UserControl_Navigation Navigation1;
    /// <summary>
    /// Its value decides whether the navigation timer keeps refreshing the lists; see
    /// SearchEnabledHiddenField_ValueChanged.
    /// </summary>
    protected global::System.Web.UI.WebControls.HiddenField hfSearchEnabled;
    protected global::System.Web.UI.HtmlControls.HtmlButton btnPrevious;
    protected global::System.Web.UI.HtmlControls.HtmlButton btnNext;
    protected global::System.Web.UI.WebControls.Label lblSearchStatus;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div1;
    protected global::System.Web.UI.WebControls.Repeater rptInProc;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div2;
    protected global::System.Web.UI.UpdatePanel updInProc;
    protected global::System.Web.UI.WebControls.Image Image2;
    protected global::System.Web.UI.WebControls.Label inQCount;
    /// <summary>
    /// The pause-all, unpause-all and cancel-all buttons are shown or hidden by
    /// UpdateDataJobsInQueue, based on the hold state of the queued jobs it just loaded.
    /// </summary>
    protected global::System.Web.UI.WebControls.LinkButton btnPauseAll; 
    protected global::System.Web.UI.WebControls.LinkButton btnUnpauseAll; 
    protected global::System.Web.UI.WebControls.LinkButton btnCancelAll;
    protected global::System.Web.UI.HtmlControls.HtmlAnchor linkMore; 
    protected global::System.Web.UI.WebControls.Repeater rptInQ;     
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div9;
    protected global::System.Web.UI.UpdatePanel updInQ;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl compJobsTitle;
    protected global::System.Web.UI.WebControls.Repeater rptCompJobs;
    protected global::System.Web.UI.UpdatePanel updatePanelCompJobs;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl jobsAbortTemplTitle;
    protected global::System.Web.UI.WebControls.Repeater rptJobsAbortTempl;
    protected global::System.Web.UI.UpdatePanel updatePanelJobsAbortTempl;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl jobsAbortUserTitle;
    protected global::System.Web.UI.WebControls.Repeater rptJobsAbortUser;
    protected global::System.Web.UI.UpdatePanel updatePanelJobsAbortUser;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl jobsAbortAppTitle;
    protected global::System.Web.UI.WebControls.Repeater rptJobsAbortApp;
    protected global::System.Web.UI.UpdatePanel updatePanelJobsAbortApp;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl Div5;
    #endregion
    #endregion
   #region Public members
    /// <summary>
    /// Reloaded from CommonService on every Page_Load, first request and postbacks alike, so it
    /// always reflects the current setting.
    /// </summary>
    public bool ResultComparisonEnabled = false;
    #endregion
    #region Private members
    /// <summary>
    /// Each status ID holds the numeric text of a JobStatus value, because the "d" format writes an
    /// enum as its underlying integer rather than its name.
    /// </summary>
    private string completedJobStatusID = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteNoErrorsOrWarnings.ToString("d");
    private string jobsAbortedByTemplateStatusID = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.AbortedTemplate.ToString("d");
    private string jobsAbortedByUserStatusID = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.AbortedUser.ToString("d");
    private string jobsAbortedByAppStatusID = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.AbortedApplication.ToString("d");
    /// <summary>
    /// Static, so this one presenter is shared by every page instance and every static page method
    /// in the application domain. GetContainerInfo, FetchCustomReports and SearchJobsWithPagination
    /// create their own presenter instead.
    /// </summary>
    static IXMEBEX.Aurora.Web.Business.Presenter.AuroraVerifierPresenter objAuroraVerifier = new IXMEBEX.Aurora.Web.Business.Presenter.AuroraVerifierPresenter();
    /// <summary>
    /// Static running total of rows cleared from old DataViews, shared by all requests.
    /// ClearOldDataInRepeater adds to it and resets it to 1 once it passes 3000.
    /// </summary>
    static int noOfRowsRemoved = 0;
    #region Structs
    /// <summary>
    /// Snapshot returned to the browser by GetAuroraInformation. A copy is cached in session under
    /// "AuroraSysInfo", and later calls refresh the counts and modes on top of it.
    /// </summary>
    public struct AuroraSystemInformation
    {
        public int availableProcessors;
        public int processorsInUse;
        public int availableHardingFPAUnits;
        public int usedHardingFPAUnits;
        public int availableHardingFPA4KUnits;
        public int usedHardingFPA4KUnits;
        public int cudaCardCount;
        public string VUCoreMode;
        public string auroraAssemblyVersion;
        public string dolbyEnabledStatus;
        public string MXFDeepAnalysisMode;
        public string AS10MXFDeepAnalysisMode;
        public string auroraVersion;
        public string productName;
        public string canopusMode;
        public string j2kgpuMode;
        public string coresPerVU;
        public int autoFixCorrectioCount;
        public int autoFixCorrectioInUse;
        public int pvqLicenseCount;
        public int pvqLicenseInUse;
        public int intBeltaraMosLicenseCount;
        public int intBeltaraMosLicenseInUse;
    }
    /// <summary>
    /// One deferred request queued by CancelJob. modeID must equal one of the four case labels in
    /// Page_Load, or the entry is dropped without effect when the queue is reset.
    /// </summary>
    public struct RemoveJobStuct
    {
        public string jobID;
        public string modeID;
    }
    #endregion
    #region Properties
    /// <summary>
    /// Kept in ViewState so it survives postbacks of this page; reads as an empty string until set.
    /// </summary>
    private string SearchStr
    {
        get
        {
            if (ViewState["SearchExp"] != null)
                return ViewState["SearchExp"].ToString();
            return "";
        }
        set { ViewState["SearchExp"] = value; }
    }
    /// <summary>
    /// Kept in ViewState across postbacks; reads as "Status" until set.
    /// </summary>
    private string SortBy
    {
        get
        {
            if (ViewState["Sort"] != null)
                return ViewState["Sort"].ToString();
            return "Status";
        }
        set { ViewState["Sort"] = value; }
    }
    /// <summary>
    /// Returns the hidden field's ClientID, not its value, so markup or script can address the
    /// element by its rendered id.
    /// </summary>
    public string selectedJobID
    {
        get { return hidSelectedJobID.ClientID; }
    }
    #endregion
    #endregion
    #region Protected members
    /// <summary>
    /// These four properties read and write the status ID fields above. Because those fields are
    /// per instance, a change applies only to the current request's page object.
    /// </summary>
    public string CompJobStatusID
    {
        get
        {
            return completedJobStatusID;
        }
        set
        {
            completedJobStatusID = value;
        }
    }
    public string JobsAbortTemplStatusID
    {
        get
        {
            return jobsAbortedByTemplateStatusID;
        }
        set
        {
            jobsAbortedByTemplateStatusID = value;
        }
    }
    public string JobsAbortUserStatusID
    {
        get
        {
            return jobsAbortedByUserStatusID;
        }
        set
        {
            jobsAbortedByUserStatusID = value;
        }
    }
   
    public string JobsAbortAppStatusID
    {
        get
        {
            return jobsAbortedByAppStatusID;
        }

        set
        {
            jobsAbortedByAppStatusID = value;
        }
    }
    #endregion
    #region Page Event Handlers
    protected void Page_Load(object sender, EventArgs e)
    {
        // Missing either session key sends the user to the login page; Response.Redirect with only
        // a URL ends the response, so the rest of the method does not run.
        if (((Session["UserType"] == null) || Session["UserName"] == null))
        {
            Response.Redirect("Login.aspx");
        }
        string userName = System.Convert.ToString(Session["UserName"]);
        string userType = System.Convert.ToString(Session["UserType"]);
        // Removing before adding keeps exactly one Timer1_Tick subscription even if this handler
        // was already attached to the control earlier in the request.
        Navigation1.TimerTick -= new System.EventHandler(this.Timer1_Tick);
        Navigation1.TimerTick += new System.EventHandler(this.Timer1_Tick);
      
        ResultComparisonEnabled = CommonService.Instance.GetResultComparisonEnabled();
        if (!IsPostBack)
        {
            // On a fresh visit, removal requests and cached container info left in session from an
            // earlier visit are dropped, so stale requests are not replayed on the next postback.
            Session.Remove("RemoveJobList");
            Session.Remove("CachedContinerInfo");
            // The first load binds all six lists with their default repeaters and panels, which is
            // why the repeater and panel arguments are null.
            bool isMultiTenant = objAuroraVerifier.IsMultiTenant();
            UpdateDataJobsInProcess(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInQueue(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInCompletedState(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInCompletedAbortTemplateState(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInCompletedAbortUserState(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInCompletedAbortAppState(userName, userType, isMultiTenant, null, null);
            
        }
        else
        {
        
            // Postback branch: carry out requests queued by CancelJob since the last postback,
            // then rebind only the lists those requests affect.
            List<RemoveJobStuct> jobStackList = new List<RemoveJobStuct>();
            if (Context.Session["RemoveJobList"] != null)
            {
                // A session value of another type fails the cast. The session entry is reset to an
                // empty list and the local list stays empty, so nothing runs.
                try
                {
                    jobStackList = (List<RemoveJobStuct>)Context.Session["RemoveJobList"];
                }
                catch
                {
                    Context.Session["RemoveJobList"] = new List<RemoveJobStuct>();
                }

                if (jobStackList != null && jobStackList.Count > 0)
                {
                    bool updateRunningJobs = false;
                    bool updateQueuedJobs = false;
                    bool updateCompletedJobs = false;
                    // Entries run in the order queued, and duplicates run twice. Example:
                    // [DeleteJob 7, RemoveCompletedJob 9] deletes job 7, removes job 9, then
                    // refreshes the queue list and all four completed lists.
                    foreach (RemoveJobStuct obj in jobStackList)
                    {
                        switch (obj.modeID)
                        {
                            case "RemoveCompletedJob":
                                RemoveCompletedJob(obj.jobID);
                                updateCompletedJobs = true;
                                break;
                            case "DeleteJob":
                                DeleteJob(obj.jobID);
                                updateQueuedJobs = true;
                                break;
                            case "RemoveRunningJob":
                                RemoveRunningJob(obj.jobID);
                                updateRunningJobs = true;
                                break;
                            case "CancelAll":
                                OnCancelAll(new object(), new EventArgs());
                                updateQueuedJobs = true;
                                break;
                        }
                    }
                    // The queue is replaced after the loop whatever each call did, so failed jobs
                    // and unknown modes are not retried on later postbacks.
                    Context.Session["RemoveJobList"] = new List<RemoveJobStuct>();

                    {
                        bool isMultiTenant = false;
                        // The multi-tenant flag is fetched only when at least one list needs
                        // rebinding.
                        if (updateRunningJobs || updateQueuedJobs || updateCompletedJobs)
                        {
                            isMultiTenant = objAuroraVerifier.IsMultiTenant();
                        }
                        if (updateRunningJobs)
                        {
                            UpdateDataJobsInProcess(userName, userType, isMultiTenant, null, null);
                        }
                        if (updateQueuedJobs)
                        {
                            UpdateDataJobsInQueue(userName, userType, isMultiTenant, null, null);
                        }
                        // One completed-type removal refreshes all four completed and aborted
                        // lists, since the removed job may have been shown in any of them.
                        if (updateCompletedJobs)
                        {
                            UpdateDataJobsInCompletedState(userName, userType, isMultiTenant, null, null);
                            UpdateDataJobsInCompletedAbortTemplateState(userName, userType, isMultiTenant, null, null);
                            UpdateDataJobsInCompletedAbortUserState(userName, userType, isMultiTenant, null, null);
                            UpdateDataJobsInCompletedAbortAppState(userName, userType, isMultiTenant, null, null);
                        }
                    }
                }

            }
        }
        // Evaluated on every request, first load and postback alike.
        linkMore.Visible = objAuroraVerifier.ShowMoreLink();

       
    }

    /// <summary>
    /// Empties the DataTable behind the local view. When the caller has just bound the repeater, it
    /// also empties the table behind the repeater's DataSource and clears that DataSource. By then
    /// DataBind has already built the item controls, so the rendered rows stay while the data rows
    /// are released. All exceptions are swallowed, so this cleanup in a finally block cannot
    /// replace the caller's result. Both references usually point at the same view, so the second
    /// Clear runs on a table that is already empty.
    /// </summary>
    private void ClearData(ref Repeater repeaterObj, ref DataView readDataView, bool isCleanRepeater)
    {
        try
        {
            if (readDataView != null)
            {
                if (readDataView.Table != null)
                {
                    readDataView.Table.Clear();
                }
                readDataView = null;
            }

            if (isCleanRepeater && repeaterObj != null && repeaterObj.DataSource != null && repeaterObj.DataSource is DataView)
            {
                DataView dataView = (DataView)repeaterObj.DataSource;
                if (dataView.Table != null)
                {
                    dataView.Table.Clear();
                }
                repeaterObj.DataSource = null;
            }
        }
        catch
        {

        }
    }

    /// <summary>
    /// Asks the presenter for running jobs. The out flag says whether there is data to bind and is
    /// also the return value. When it is false nothing is rebound and the list on screen stays as
    /// it was. Exceptions are logged as warnings, and the flag is returned as set so far.
    /// </summary>
    public bool UpdateDataJobsInProcess(string userName, string userType, bool isMultiTenant, Repeater repeaterObj, UpdatePanel updatePanelObj)
    {
        bool flag = false;
        DataView jobInProcessView = null;
        bool isCleanRepeater = false;
        try
        {
            // Empty session names skip the fetch. The finally block still runs with null
            // references, which ClearData tolerates.
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userType))
            {
                return flag;
            }

            jobInProcessView = objAuroraVerifier.GetDashboardJobsInProcess((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInProcess,
                                                                   userName, userType, isMultiTenant, out flag);
            if (flag)
            {
                // Defaults apply only when both arguments are null. Callers must pass both or
                // neither: with only one, the null one is used as is and the resulting exception
                // is logged by the catch.
                if (repeaterObj == null && updatePanelObj == null)
                {
                    repeaterObj = rptInProc;
                    updatePanelObj = updInProc;

                }
                // The old view is emptied and the repeater blanked before the new view is bound,
                // so each refresh releases the previous rows.
                ClearOldDataInRepeater(repeaterObj, updatePanelObj, ref noOfRowsRemoved);

                repeaterObj.DataSource = jobInProcessView;
                repeaterObj.DataBind();
                // Update refreshes this panel's content in the partial-page response.
                updatePanelObj.Update();
                // Marks that the repeater now holds this view, so the finally block clears it too.
                isCleanRepeater = true;
            }
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Warning, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
        finally
        {
            ClearData(ref repeaterObj, ref jobInProcessView, isCleanRepeater);
        }
        return flag;
    }

    /// <summary>
    /// Pauses every queued job when toHold is true and resumes them when it is false, through the
    /// shared presenter. Errors are logged, not thrown, and the queue list is not rebound here.
    /// </summary>
    public void PauseAllJobsInQueue(string userName, string userType, bool isMultiTenant, bool toHold)
    {
        try
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userType))
            {
                return;
            }

            objAuroraVerifier.PauseAllJobsInQueue(userName, userType, isMultiTenant, toHold);
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Warning, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);

        }
    }

    public bool UpdateDataJobsInQueue(string userName, string userType, bool isMultiTenant, Repeater repeaterObj, UpdatePanel updatePanelObj)
    {
        bool flag = false;
        DataView jobInQueueView = null;
        bool isCleanRepeater = false;
        try
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userType))
            {
                return flag;
            }

            jobInQueueView = objAuroraVerifier.GetDashboardJobsInQueue((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInQueue,
                                                             userName, userType, isMultiTenant, out flag);
            if (flag)
            {
                // InQItems is static on the presenter and shared by all requests. The clear,
                // refill and button checks therefore run under one lock, so no other request sees
                // a half-built list.
                lock (AuroraVerifierPresenter.InQItems)
                {
                AuroraVerifierPresenter.InQItems.Clear();
                // Each pair holds the job ID and the raw isOnHold cell from its row.
                foreach (DataRowView view in jobInQueueView)
                {
                    DataRow dr = view.Row;
                    AuroraVerifierPresenter.InQItems.Add(new Pair(dr["JobID"], dr["isOnHold"]));
                }
                if (repeaterObj == null && updatePanelObj == null)
                {
                    repeaterObj = rptInQ;
                    updatePanelObj = updInQ;

                }
                ClearOldDataInRepeater(repeaterObj, updatePanelObj, ref noOfRowsRemoved);

                repeaterObj.DataSource = jobInQueueView;
                repeaterObj.DataBind();
                updatePanelObj.Update();
                isCleanRepeater = true;

                // Cancel-all shows when the queue is non-empty. Pause-all shows when any hold
                // value prints as "False", and unpause-all when any prints as "True". Example:
                // values False, True, True show all three buttons; True alone shows only
                // cancel-all and unpause-all. When the flag is false these lines are skipped and
                // the buttons keep their previous visibility.
                btnCancelAll.Visible = (AuroraVerifierPresenter.InQItems.Count > 0);
                btnPauseAll.Visible = (AuroraVerifierPresenter.InQItems.FindIndex((item) => (item.Second.ToString() == false.ToString())) != -1);
                btnUnpauseAll.Visible = (AuroraVerifierPresenter.InQItems.FindIndex((item) => (item.Second.ToString() == true.ToString())) != -1);
                }
            }
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Warning, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
        finally
        {
            ClearData(ref repeaterObj, ref jobInQueueView, isCleanRepeater);
        }
        return flag;
    }
 
    /// <summary>
    /// Same fetch, clear, bind and cleanup steps as the running list, for jobs completed without
    /// errors or warnings.
    /// </summary>
    public bool UpdateDataJobsInCompletedState(string userName, string userType, bool isMultiTenant, Repeater repeaterObj, UpdatePanel updatePanelObj)
    {
        bool flag = false;
        DataView jobInCompletedStateView = null;
        bool isCleanRepeater = false;
        try
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userType))
            {
                return flag;
            }

            jobInCompletedStateView = objAuroraVerifier.GetDashboardJobsInCompletedState((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInCompletedState,
                    userName, userType, isMultiTenant, out flag);
            if (flag)
            {
                if (repeaterObj == null && updatePanelObj == null)
                {
                    repeaterObj = rptCompJobs;
                    updatePanelObj = updatePanelCompJobs;
                }
                ClearOldDataInRepeater(repeaterObj, updatePanelObj, ref noOfRowsRemoved);

                repeaterObj.DataSource = jobInCompletedStateView;
                repeaterObj.DataBind();
                updatePanelObj.Update();
                isCleanRepeater = true;
            }
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Warning, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
        finally
        {
            ClearData(ref repeaterObj, ref jobInCompletedStateView, isCleanRepeater);
        }
        return flag;
    }

    /// <summary>
    /// Uses the same presenter call as the completed list but with the aborted-by-template mode,
    /// bound to its own repeater and panel.
    /// </summary>
    public bool UpdateDataJobsInCompletedAbortTemplateState(string userName, string userType, bool isMultiTenant, Repeater repeaterObj, UpdatePanel updatePanelObj)
    {
        bool flag = false;
        DataView jobInCompletedStateView = null;
        bool isCleanRepeater = false;
        try
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userType))
            {
                return flag;
            }

            jobInCompletedStateView = objAuroraVerifier.GetDashboardJobsInCompletedState((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInCompletedStateAbortedByTemplate,
                    userName, userType, isMultiTenant, out flag);
            if (flag)
            {
                if (repeaterObj == null && updatePanelObj == null)
                {
                    repeaterObj = rptJobsAbortTempl;
                    updatePanelObj = updatePanelJobsAbortTempl;
                }
                ClearOldDataInRepeater(repeaterObj, updatePanelObj, ref noOfRowsRemoved);

                repeaterObj.DataSource = jobInCompletedStateView;
                repeaterObj.DataBind();
                updatePanelObj.Update();
                isCleanRepeater = true;
            }
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Warning, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
        finally
        {
            ClearData(ref repeaterObj, ref jobInCompletedStateView, isCleanRepeater);
        }
        return flag;
    }

    /// <summary>
    /// Same as the template-aborted list, with the aborted-by-user mode and its own repeater and
    /// panel.
    /// </summary>
    public bool UpdateDataJobsInCompletedAbortUserState(string userName, string userType, bool isMultiTenant, Repeater repeaterObj, UpdatePanel updatePanelObj)
    {
        bool flag = false;
        DataView jobInCompletedStateView = null;
        bool isCleanRepeater = false;
        try
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userType))
            {
                return flag;
            }

            jobInCompletedStateView = objAuroraVerifier.GetDashboardJobsInCompletedState((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInCompletedStateAbortedByUser,
                  userName, userType, isMultiTenant, out flag);
            if (flag)
            {
                if (repeaterObj == null && updatePanelObj == null)
                {
                    repeaterObj = rptJobsAbortUser;
                    updatePanelObj = updatePanelJobsAbortUser;
                }
                ClearOldDataInRepeater(repeaterObj, updatePanelObj, ref noOfRowsRemoved);

                repeaterObj.DataSource = jobInCompletedStateView;
                repeaterObj.DataBind();
                updatePanelObj.Update();
                isCleanRepeater = true;
            }
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Warning, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
        finally
        {
            ClearData(ref repeaterObj, ref jobInCompletedStateView, isCleanRepeater);
        }
        return flag;
    }

    /// <summary>
    /// Same as the template-aborted list, with the aborted-by-application mode and its own repeater
    /// and panel.
    /// </summary>
    public bool UpdateDataJobsInCompletedAbortAppState(string userName, string userType, bool isMultiTenant, Repeater repeaterObj, UpdatePanel updatePanelObj)
    {
        bool flag = false;
        DataView jobInCompletedStateView = null;
        bool isCleanRepeater = false;
        try
        {
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(userType))
            {
                return flag;
            }

            jobInCompletedStateView = objAuroraVerifier.GetDashboardJobsInCompletedState((int)AuroraVerifierPresenter.JobInfoMode.RunningJobsInCompletedStateAbortedByApp,
                    userName, userType, isMultiTenant, out flag);
            if (flag)
            {
                if (repeaterObj == null && updatePanelObj == null)
                {
                    repeaterObj = rptJobsAbortApp;
                    updatePanelObj = updatePanelJobsAbortApp;
                }
                ClearOldDataInRepeater(repeaterObj, updatePanelObj, ref noOfRowsRemoved);

                repeaterObj.DataSource = jobInCompletedStateView;
                repeaterObj.DataBind();
                updatePanelObj.Update();
                isCleanRepeater = true;
            }
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Warning, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
        finally
        {
            ClearData(ref repeaterObj, ref jobInCompletedStateView, isCleanRepeater);
        }
        return flag;
    }

   
    /// <summary>
    /// Acts only when the repeater's current DataSource is a DataView; any other source, or none,
    /// leaves the repeater untouched. The empty rebind and panel update clear the old rows before
    /// the caller binds new ones.
    /// </summary>
    private void ClearOldDataInRepeater(Repeater repeaterToClear, UpdatePanel updPanel, ref int rowsRemoved)
    {
        if (repeaterToClear == null)
            return;

        object dataSourceObj = repeaterToClear.DataSource;

        if (dataSourceObj != null && dataSourceObj is DataView)
        {
            DataView dataView = (DataView)dataSourceObj;

            // The shared counter grows by the number of rows the old view exposed.
            rowsRemoved += ClearDataView(dataView);

            repeaterToClear.DataSource = null;
            repeaterToClear.DataBind();
            if (updPanel != null)
            {
                updPanel.Update();
            }
            // Example: a total of 2990 plus a view of 20 rows gives 3010, which is over 3000, so
            // the counter resets to 1 and GC.Collect forces a full blocking collection.
            if (rowsRemoved > 3000)
            {
                rowsRemoved = 1;
                //do memory clean
                GC.Collect();
            }
        }
    }

    /// <summary>
    /// Returns DataView.Count, which counts only the rows passing the view's filter, then clears
    /// the whole underlying table and disposes the view. A null view returns 0. Setting the
    /// parameter to null changes only the local copy.
    /// </summary>
    private int ClearDataView(DataView dataView)
    {
        int rowsRemoved = 0;
        if (dataView != null)
        {
            rowsRemoved += dataView.Count;
            if (dataView.Table != null)
            {
                dataView.Table.Clear();
            }

            dataView.Dispose();
            dataView = null;
        }
        return rowsRemoved;
    }
    #region Event Handler Method for JobInProcess/Queue/Complete Grid
    /// <summary>
    /// Running-list row commands are accepted and ignored.
    /// </summary>
    protected void rptJobInProc_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

    }
    /// <summary>
    /// Handles queue row commands. "UpdateStatus" expects "jobId,hold": "42,1" puts job 42 on hold,
    /// while "42,0" or any other second part releases it. "MoveUp" and "MoveDown" expect a bare job
    /// ID. Each handled command triggers a rebind of the queue list; unknown commands and an empty
    /// UpdateStatus argument do nothing.
    /// </summary>
    protected void rptJobInQ_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        try
        {
            bool flag = false;
            if (e.CommandName.ToString() == "UpdateStatus")
            {
                if (e.CommandArgument.ToString() != "")
                {
                    bool isOnHold = false;
                    string errMessage = string.Empty;
                    // An argument without a comma, or a non-numeric ID, throws here or below. The
                    // empty catch swallows it, so nothing refreshes.
                    string[] jobIDandHOLD = e.CommandArgument.ToString().Split(',');

                    if (jobIDandHOLD[1] == "1")//On Hold
                    {
                        isOnHold = true;
                    }
                    objAuroraVerifier.UpdateJob(Convert.ToInt64(jobIDandHOLD[0]), null, null, null, null, isOnHold, ref errMessage);
                    flag = true;
                }
            }
            else if (e.CommandName.ToString() == "MoveUp")
            {
                MoveUp(e.CommandArgument.ToString());
                flag = true;
            }
            else if (e.CommandName.ToString() == "MoveDown")
            {
                MoveDown(e.CommandArgument.ToString());
                flag = true;
            }
            if (flag)
            {
                string userName = System.Convert.ToString(Session["UserName"]);
                string userType = System.Convert.ToString(Session["UserType"]);

                bool isMultiTenant = objAuroraVerifier.IsMultiTenant();
                UpdateDataJobsInQueue(userName, userType, isMultiTenant, null, null);
            }
        }
        catch
        {

        }
    }
    /// <summary>
    /// Completed and aborted row commands have empty handlers, so they cause no action on the
    /// server.
    /// </summary>
    protected void rptCompJobs_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

    }
    protected void rptJobsAbortTempl_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

    }
    protected void rptJobsAbortUser_ItemCommand(object source, RepeaterCommandEventArgs e)
    {

    }
    protected void rptJobsAbortApp_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
    }
    protected void rptJobInProc_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {

    }
    /// <summary>
    /// Header, footer and separator items have no data row, so only item and alternating item types
    /// are handled. Exactly one of the two hold buttons is shown: un-hold when IsOnHold prints
    /// "True", hold for anything else, including DBNull.
    /// </summary>
    protected void rptJobInQ_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            if (((DataRowView)e.Item.DataItem)["IsOnHold"].ToString() == "True")
            {
                e.Item.FindControl("imgbtnUnHold").Visible = true;
                e.Item.FindControl("imgbtnHold").Visible = false;


            }
            else
            {
                e.Item.FindControl("imgbtnHold").Visible = true;
                e.Item.FindControl("imgbtnUnHold").Visible = false;
            }
        }
    }
    /// <summary>
    /// comprole is hidden by default. A job ID containing a hyphen, such as "15-2" rather than
    /// "152", hides compare, rerun, delete and playin and shows comprole instead. FindControl
    /// returns null for an ID missing from the template, and with no catch here the exception
    /// reaches the caller's try, which logs it and skips the panel update.
    /// </summary>
    protected void rptCompJobs_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("comprole").Visible = false;
            string jobId = ((DataRowView)e.Item.DataItem)["JobId"].ToString();
            if (jobId.Contains("-"))
            {
                e.Item.FindControl("ImgCompare").Visible = false;              
                e.Item.FindControl("rerun").Visible= false;
                e.Item.FindControl("imgbtnCompDelete").Visible= false;
                e.Item.FindControl("playin").Visible= false;
                e.Item.FindControl("comprole").Visible = true;
            }
        }
    }
    /// <summary>
    /// In the aborted lists comprole must exist, but ImgCompare may be absent. FindControl then
    /// returns null, and the resulting NullReferenceException is swallowed.
    /// </summary>
    protected void rptJobsAbortTempl_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("comprole").Visible = false;
            try
            {
                e.Item.FindControl("ImgCompare").Visible = false;
            }
            catch { }
        }
    }
    protected void rptJobsAbortUser_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("comprole").Visible = false;
            try
            {
                e.Item.FindControl("ImgCompare").Visible = false;
            }
            catch { }
        }
    }
    protected void rptJobsAbortApp_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            e.Item.FindControl("comprole").Visible = false;
            try
            {
                e.Item.FindControl("ImgCompare").Visible = false;
            }
            catch { }
        }
    }

    #endregion

    #endregion

    #region Private Methods

    /// <summary>
    /// Static so both the row command handler and the static page method UpdateStatus can call it.
    /// Passing true asks SwapJobOrder to move the job up. The error text and any exception,
    /// including one from a non-numeric ID, are discarded.
    /// </summary>
    private static void MoveUp(string selectedJobId)
    {
       
        try
        {
            string errMessage = string.Empty;
            objAuroraVerifier.SwapJobOrder(Convert.ToInt64(selectedJobId), true, ref errMessage);


        }
        catch
        {
        }
    }
    /// <summary>
    /// Mirror of MoveUp, passing false to move the job down; failures are discarded the same way.
    /// </summary>
    private static void MoveDown(string selectedJobId)
    {
       
        try
        {
            string errMessage = string.Empty;
            objAuroraVerifier.SwapJobOrder(Convert.ToInt64(selectedJobId), false, ref errMessage);

        }
        catch
        {
        }
    }
    /// <summary>
    /// Called only from the deferred queue in Page_Load. The presenter's error text is discarded,
    /// and the queue list is rebound afterwards whether or not the delete worked.
    /// </summary>
    private void DeleteJob(string selectedJobId)
    {
        string errMessage = string.Empty;
        try
        {
            objAuroraVerifier.DeleteJob(Convert.ToInt64(selectedJobId), ref errMessage);

        }
        catch
        {
        }

    }
    /// <summary>
    /// Called from the deferred queue in Page_Load for "RemoveRunningJob". Errors are discarded,
    /// and the running list is rebound afterwards.
    /// </summary>
    private void RemoveRunningJob(string selectedJobId)
    {
        string errMessage = string.Empty;
        try
        {
            objAuroraVerifier.RemoveRunningJob(Convert.ToInt64(selectedJobId), ref errMessage);

        }
        catch
        {
        }
    }

    /// <summary>
    /// Called from the deferred queue in Page_Load for "RemoveCompletedJob". Errors are discarded,
    /// and all four completed lists are rebound afterwards.
    /// </summary>
    private void RemoveCompletedJob(string selectedJobId)
    {
        string errMessage = string.Empty;
        try
        {
            objAuroraVerifier.RemoveCompletedJob(Convert.ToInt64(selectedJobId), ref errMessage);
        }
        catch
        {
        }
    }
    #endregion 

    #region Events
    /// <summary>
    /// The navigation timer is turned off for the duration of the refresh and back on at its end.
    /// IsUpdateNeeded compares against LastUpdate and returns the multi-tenant flag through its out
    /// parameter, so no separate call is needed. When it reports no change, no list is touched.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        Navigation1.TimerEnable = false;
        string userName = System.Convert.ToString(Session["UserName"]);
        string userType = System.Convert.ToString(Session["UserType"]);
        bool isMultiTenant = false;

        if (objAuroraVerifier.IsUpdateNeeded(LastUpdate, out isMultiTenant))
        {
            UpdateDataJobsInProcess(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInQueue(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInCompletedState(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInCompletedAbortTemplateState(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInCompletedAbortUserState(userName, userType, isMultiTenant, null, null);
            UpdateDataJobsInCompletedAbortAppState(userName, userType, isMultiTenant, null, null);
        }
        Navigation1.TimerEnable = true;

    }
    /// <summary>
    /// A value equal to "true", ignoring case, stops auto-refresh while a search is in use.
    /// Anything else, including empty, turns it back on.
    /// </summary>
    protected void SearchEnabledHiddenField_ValueChanged(object sender, EventArgs e)
    {
        if (bool.TrueString.Equals(this.hfSearchEnabled.Value, StringComparison.OrdinalIgnoreCase))
        {
            this.Navigation1.TimerEnable = false;
        }
        else
        {
            this.Navigation1.TimerEnable = true;
        }
    }
    /// <summary>
    /// Falls back to the current time when ViewState holds no value, so IsUpdateNeeded then
    /// receives "now". A stored value round-trips through ToString and Parse in the current
    /// culture, and the default format drops fractions of a second.
    /// </summary>
    private DateTime LastUpdate
    {
        get
        {
            if (ViewState["LastUpdate"] != null)
                return DateTime.Parse(ViewState["LastUpdate"].ToString());
            return (DateTime.Now);
        }
        set
        {
            ViewState["LastUpdate"] = value;
        }
    }


    /// <summary>
    /// The bare rethrow keeps the original stack. PauseAllJobsInQueue logs its own errors, so only
    /// failures from IsMultiTenant reach the caller.
    /// </summary>
    private void PauseAll(bool toHold)
    {
        try
        {
            string userName = System.Convert.ToString(Session["UserName"]);
            string userType = System.Convert.ToString(Session["UserType"]);
            bool isMultiTenant = objAuroraVerifier.IsMultiTenant();

            PauseAllJobsInQueue(userName, userType, isMultiTenant,  toHold);
        }
        catch (Exception)
        {
            throw;
        }

    }

    /// <summary>
    /// Pauses every queued job; the queue list itself is refreshed by a later tick or postback.
    /// </summary>
    protected void OnPauseAll(object sender, EventArgs e)
    {
        PauseAll(true);
    }

    /// <summary>
    /// Releases every queued job from hold through the same path as OnPauseAll.
    /// </summary>
    protected void OnUnpauseAll(object sender, EventArgs e)
    {
        PauseAll(false);
    }

    /// <summary>
    /// Wired to the cancel-all button and also called from Page_Load for a queued "CancelAll"
    /// entry, with placeholder sender and arguments that it ignores. Exceptions propagate to the
    /// caller.
    /// </summary>
    protected void OnCancelAll(object sender, EventArgs e)
    {
        try
        {
            objAuroraVerifier.CancelAllQueueJobs();
        }
        catch (Exception)
        {
            throw;
        }
    }
    #endregion

    #region AJAX methods

    /// <summary>
    /// Cancels nothing itself: it appends (jobID, modeID) to the session list "RemoveJobList", and
    /// Page_Load carries it out on the page's next postback. Returns false when session access or
    /// the cast fails, and true otherwise. modeID is not checked here.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static bool CancelJob(string jobID, string modeID)
    {
        string errMessage = string.Empty;
        List<RemoveJobStuct> jobStackList = new List<RemoveJobStuct>();
        try
        {
            if (HttpContext.Current.Session["RemoveJobList"] != null)
            {
                jobStackList = (List<RemoveJobStuct>)System.Web.HttpContext.Current.Session["RemoveJobList"];
            }
            jobStackList.Add(new RemoveJobStuct() { jobID = jobID, modeID = modeID });
            HttpContext.Current.Session["RemoveJobList"] = jobStackList;
        }
        catch
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Without both session keys, returns a new response unchanged. "Hold" and "UnHold" set or
    /// clear the hold flag, and "MoveUp" or "MoveDown" reorder the job. OperationStatus becomes
    /// true once the branch finishes, including for an unrecognised modeID, which does nothing. A
    /// bad job ID in the hold branch leaves it false. MoveUp and MoveDown swallow their own errors,
    /// so they always report true.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static OperationResponse UpdateStatus(string jobID, string modeID)
    {
        OperationResponse operationResponse = new OperationResponse();
        if (HttpContext.Current.Session["UserType"] == null || HttpContext.Current.Session["UserName"] == null)
        {
            return operationResponse;
        }
        try
        {
            operationResponse.OperationStatus = false;
            if (modeID == "Hold" || modeID == "UnHold")
            {
                bool isOnHold = false;
                string errMessage = string.Empty;

                if (modeID =="Hold")//On Hold
                {
                    isOnHold = true;
                }
                else
                {
                    isOnHold = false;
                }
                objAuroraVerifier.UpdateJob(Convert.ToInt64(jobID), null, null, null, null, isOnHold, ref errMessage);
            }
            else if (modeID == "MoveUp")
            {
                MoveUp(jobID);
            }
            else if (modeID == "MoveDown")
            {
                MoveDown(jobID);
            } 
            operationResponse.OperationStatus = true;
        }
        catch
        {
            
        }
        return operationResponse;
    }

    /// <summary>
    /// This function finds the media info and container info 
    /// when filePathOrJobID is a file path.
    /// </summary>
    /// <param name="filePathOrJobID"></param>
    /// <returns>string</returns>
    [System.Web.Services.WebMethod]
    public static string GetContainerInfo(string filePathOrJobID)
    {
        // Returns an empty string rather than data when the caller has no session.
        if (HttpContext.Current.Session["UserType"] == null || HttpContext.Current.Session["UserName"] == null)
        {
            return "";
        }
        string filePath = filePathOrJobID;
        string info = "";
        Int64 jobID = 0;
        // Cache for each session, keyed by the original argument, so a job ID and the path it
        // resolves to are cached as separate entries.
        Dictionary<string, string> cachedInfo = new Dictionary<string, string>();
        if (System.Web.HttpContext.Current.Session["CachedContinerInfo"] != null)
        {
            cachedInfo = (Dictionary<string, string>)System.Web.HttpContext.Current.Session["CachedContinerInfo"];
        }
        if (!cachedInfo.ContainsKey(filePathOrJobID))
        {
            IXMEBEX.Aurora.Web.Business.Presenter.AuroraVerifierPresenter objPresenter = new IXMEBEX.Aurora.Web.Business.Presenter.AuroraVerifierPresenter();
            // Example: "1057" parses as a job ID and becomes Path.Combine(ContainerPath,
            // ContainerName), while "clip.mxf" fails the parse and is used as the path directly.
            // Exceptions from GetJobInfo or GetMediaFileInfo are not caught here.
            if (Int64.TryParse(filePathOrJobID, out jobID))
            {
                JobContract jobContrat = objPresenter.GetJobInfo(jobID);
                filePath = Path.Combine(jobContrat.ContainerPath, jobContrat.ContainerName);
            }
            info = objPresenter.GetMediaFileInfo(filePath);
            // Added only after the ContainsKey check, and cached even when empty, so the same
            // argument is never looked up again in this session.
            cachedInfo.Add(filePathOrJobID, info);
            System.Web.HttpContext.Current.Session["CachedContinerInfo"] = cachedInfo;
        }
        else
        {
            // On this branch filePath still equals the argument, so the lookup uses the same key
            // that was stored.
            cachedInfo.TryGetValue(filePath, out info);
        }
        return info;
    }

    /// <summary>
    /// Builds the system and licence snapshot. Processor, FPA unit and licence counts are read on
    /// every call. Dolby status, CUDA count, assembly version, edition label and MXF modes are
    /// first gathered once per session, and the whole struct is cached.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static AuroraSystemInformation GetAuroraInformation()
    {
        AuroraSystemInformation auroraSystemInfo = new AuroraSystemInformation();
        int availableProcessors = 0, processorsInUse = 0;
        int FPAUnitsAvailable = 0,FPAUnitsUsed = 0,
            FPA4KUnitsAvailable = 0, FPA4KUnitsUsed = 0;
        int UsedCUDADeviceCnt = 0;
        string VUCoreMode = string.Empty;

        string DolbyStatus = "Off";
        string dolbyVersion = "Std";
        string licenseID = string.Empty;
        string auroraAssemblyVersion = string.Empty;
        string MXFMode = "Off";
        string AS10MXFMode = "Off";
        string coresPerVU = string.Empty;

        #region Get License related Info
        // These counts are read before the cache check, so both branches return live values.
        CommonProcess.Instance.GetProcessors(ref availableProcessors, ref processorsInUse);
        CommonProcess.Instance.GetHardingFPAUnits(ref FPAUnitsUsed, ref FPAUnitsAvailable);
        CommonProcess.Instance.GetHardingFPA4KUnits(ref FPA4KUnitsUsed, ref FPA4KUnitsAvailable);
        VUCoreMode = CommonProcess.Instance.GetMultiCoreSupportStatus() ? "Multi-core" : "Single-core";
        string isMarketPlaceProduct = CommonProcess.Instance.GetFeature(IXMEBEX.Aurora.Shared.Product.Features.USE_ALL_CORES);
        // When the USE_ALL_CORES feature value holds a true string, cores per VU come from the
        // marketplace core count; otherwise they come from the settings presenter.
        if (StringExtensions.HasTrueString(isMarketPlaceProduct))
        {
            int marketPlaceCoreCount = CommonProcess.Instance.GetCoreCountPerVUForAWSMarketplace();
            coresPerVU = Convert.ToString(marketPlaceCoreCount);
        }
        else
        {
            IXMEBEX.Aurora.Web.Business.Presenter.SettingsPresenter settingsPresenter = new IXMEBEX.Aurora.Web.Business.Presenter.SettingsPresenter();
            coresPerVU = settingsPresenter.GetCoreCountPerVU();
        }

        #region Aurora Pro Only
        //Getting the AutoFixCorrections count and InUse counts from license termination system.
        uint autoFixCorrectionCount = CommonProcess.Instance.GetAutoFixCorrectionCount();
        // These licence counts are also read on each call and applied in both branches below.
        uint autoFixCorrectionInUse = CommonProcess.Instance.GetAutoFixCorrectionInUse();            
        //GettingThePVQLicneses
        uint pvqLicenseCount = CommonProcess.Instance.GetPVQLicenseCount();
        uint pvqLicenseInUse = CommonProcess.Instance.GetPVQLicenseInUse();
        #endregion

        uint beltaraMosLicenseCount = CommonProcess.Instance.GetBeltaraMOSLicenseCount();
        uint beltaraMosLicenseInUse = CommonProcess.Instance.GetBeltaraMOSLicenseInUse();
        #endregion

        // The first call in the session gathers the slower-changing details and stores the
        // finished struct.
        if (System.Web.HttpContext.Current.Session["AuroraSysInfo"] == null)
        {
            #region Get Other Info from Server,Applicatino and Profile

            DolbyStatus = CommonProcess.Instance.GetDolbyEnabledStatus();                
                CommonProcess.Instance.GetAuroraPro(ref dolbyVersion);
                UsedCUDADeviceCnt = CommonProcess.Instance.GetCUDADeviceCnt();
                auroraAssemblyVersion = CommonProcess.Instance.GetMasterAssemblyVersion();
                CommonProcess.Instance.GetMXFMode(ref MXFMode);
                CommonProcess.Instance.GetAS10MXFMode(ref AS10MXFMode);           


            // Example: GetAuroraPro reporting "pro" with 8 available processors gives "Pro
            // (Enterprise)"; with 2 it stays "pro". The File QC checks that follow override either
            // label. The initial "Std" stays unless GetAuroraPro changes it.
            if(dolbyVersion.Equals("Pro", StringComparison.OrdinalIgnoreCase))
            {
                if(availableProcessors >= 4)
                {
                    dolbyVersion = "Pro (Enterprise)";
                }
            }

            if(CommonProcess.Instance.IsProductTypeAuroraFileQCPro())
            {
                dolbyVersion = "File QC Pro";                   
            }
            else if(CommonProcess.Instance.IsProductTypeAuroraFileQCProPlus())
            {
                dolbyVersion = "File QC Pro Plus";
            }
            #endregion

            // The uint licence counts are cast to int; in an unchecked context, a value above
            // int.MaxValue would turn negative.
            auroraSystemInfo = new AuroraSystemInformation()
            {

                availableProcessors = availableProcessors,
                processorsInUse = processorsInUse,
                availableHardingFPAUnits = FPAUnitsAvailable,
                usedHardingFPAUnits = FPAUnitsUsed,
                availableHardingFPA4KUnits = FPA4KUnitsAvailable,
                usedHardingFPA4KUnits = FPA4KUnitsUsed,
                VUCoreMode = VUCoreMode,
                cudaCardCount = UsedCUDADeviceCnt,
                auroraVersion = dolbyVersion,
                dolbyEnabledStatus = DolbyStatus,
                productName = IXMEBEX.Aurora.Web.Data.Properties.Resource.Product,
                auroraAssemblyVersion = auroraAssemblyVersion,
                MXFDeepAnalysisMode = MXFMode,
                AS10MXFDeepAnalysisMode = AS10MXFMode,
                canopusMode = null,
                j2kgpuMode = null,
                coresPerVU = coresPerVU,
                autoFixCorrectioCount = (int)autoFixCorrectionCount,
                autoFixCorrectioInUse = (int)autoFixCorrectionInUse,
                pvqLicenseCount = (int)pvqLicenseCount,
                pvqLicenseInUse = (int)pvqLicenseInUse,
                intBeltaraMosLicenseCount = (int)beltaraMosLicenseCount,
                intBeltaraMosLicenseInUse = (int)beltaraMosLicenseInUse




            };
            // Stored as a boxed copy of the struct, so later changes to the local value do not
            // alter the session entry.
            System.Web.HttpContext.Current.Session["AuroraSysInfo"] = auroraSystemInfo;
        }
        else
        {
            // Unboxing copies the struct, so the updates below are returned but not written back;
            // the session copy keeps the first call's values. Fields not reassigned here
            // (cudaCardCount, auroraAssemblyVersion, productName and coresPerVU) keep the first
            // call's values.
            auroraSystemInfo = (AuroraSystemInformation)System.Web.HttpContext.Current.Session["AuroraSysInfo"];
            // Reassigning auroraVersion from itself keeps the edition label chosen on the first
            // call.
            dolbyVersion = auroraSystemInfo.auroraVersion;
            auroraSystemInfo.availableProcessors = availableProcessors;
            auroraSystemInfo.processorsInUse = processorsInUse;
            auroraSystemInfo.auroraVersion = dolbyVersion;
            auroraSystemInfo.availableHardingFPAUnits = FPAUnitsAvailable;
            auroraSystemInfo.usedHardingFPAUnits = FPAUnitsUsed;
            auroraSystemInfo.availableHardingFPA4KUnits = FPA4KUnitsAvailable;
            auroraSystemInfo.usedHardingFPA4KUnits = FPA4KUnitsUsed;
            auroraSystemInfo.VUCoreMode = VUCoreMode;
            // MXF modes and Dolby status are re-read on each later call, unlike the CUDA count and
            // assembly version.
            CommonProcess.Instance.GetMXFMode(ref MXFMode);
            auroraSystemInfo.MXFDeepAnalysisMode = MXFMode;
            CommonProcess.Instance.GetAS10MXFMode(ref AS10MXFMode);
            auroraSystemInfo.AS10MXFDeepAnalysisMode = AS10MXFMode;
            auroraSystemInfo.canopusMode = null;
            auroraSystemInfo.j2kgpuMode = null;
            auroraSystemInfo.autoFixCorrectioCount = (int)autoFixCorrectionCount;
            auroraSystemInfo.autoFixCorrectioInUse = (int)autoFixCorrectionInUse;
            auroraSystemInfo.pvqLicenseCount = (int)pvqLicenseCount;
            auroraSystemInfo.pvqLicenseInUse = (int)pvqLicenseInUse;
            auroraSystemInfo.intBeltaraMosLicenseCount = (int)beltaraMosLicenseCount;
            auroraSystemInfo.intBeltaraMosLicenseInUse = (int)beltaraMosLicenseInUse;
            DolbyStatus = CommonProcess.Instance.GetDolbyEnabledStatus();
            auroraSystemInfo.dolbyEnabledStatus = DolbyStatus;
        }

        return auroraSystemInfo;
    }
    /// <summary>
    /// Creates a new presenter and passes reportTypeID through unchanged. There is no session
    /// check, and exceptions propagate to the caller.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static List<AuroraVerifierPresenter.CustomReportJobInfo> FetchCustomReports(string reportTypeID)
    {
        AuroraVerifierPresenter objPresenter = new AuroraVerifierPresenter();
        return objPresenter.FetchCustomReports(reportTypeID);

    }

    /// <summary>
    /// Runs a paged search by file and template name for the session's user and returns the results
    /// with the current page and page count. Any failure is logged, and the response carries status
    /// false and an error heading.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static OperationResponse SearchJobsWithPagination(string fileNameFilter, string templateNameFilter,
                                                             string pageNo)
    {
        OperationResponse operationResponse = new OperationResponse();
        try
        {
            AuroraVerifierPresenter objPresenter = new AuroraVerifierPresenter();
            int currentPageNo = 0;

            // Filters arrive percent-encoded from the browser; a null filter throws
            // ArgumentNullException, which the catch below handles.
            fileNameFilter = System.Uri.UnescapeDataString(fileNameFilter);

            templateNameFilter = System.Uri.UnescapeDataString(templateNameFilter);

            //Remove zero space unicode character
            string unicodeChar = "\u200B";
            // Removes every U+200B zero-width space so invisible characters pasted into a filter
            // do not change the match.
            fileNameFilter = fileNameFilter.Replace(unicodeChar, "");
            templateNameFilter = templateNameFilter.Replace(unicodeChar, "");

            // int.TryParse writes 0 on failure, so "3" gives page 3, while an empty, missing or
            // non-numeric value like "x" gives page 0.
            if (!string.IsNullOrEmpty(pageNo))
            {
                int.TryParse(pageNo, out currentPageNo);
            }
            string userName = System.Convert.ToString(HttpContext.Current.Session["UserName"]);
            string userType = System.Convert.ToString(HttpContext.Current.Session["UserType"]);

            AuroraVerifierPresenter.SearchResultsPagingInfo pagingInfo;
            List<AuroraVerifierPresenter.SearchResultJobInfo> searchResults = objPresenter.SearchJobsWithPagination(fileNameFilter, templateNameFilter,
                                                                                                           currentPageNo,
                                                                                                           userName, userType,
                                                                                                           out pagingInfo);
            operationResponse.OperationStatus = true;
            // Results travel as plain objects in ReturnObjs, and ReturnVariables holds the current
            // page and page count, in that order, as the presenter reported them.
            operationResponse.ReturnObjs = searchResults.Cast<object>().ToList();
            operationResponse.ReturnVariables = new List<string>();
            operationResponse.ReturnVariables.Add(pagingInfo.currentPageNo.ToString());
            operationResponse.ReturnVariables.Add(pagingInfo.pageCount.ToString());
        }
        catch (Exception ex)
        {
            // Logs the full exception text at Error level, unlike the list refreshes, which log
            // only the message as a warning.
            EventLogger.WriteToEventLog(ex.ToString(), "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
            operationResponse.OperationStatus = false;
            operationResponse.Heading = "Error while searching the jobs";
        }
        return operationResponse;
    }

    #endregion
}
