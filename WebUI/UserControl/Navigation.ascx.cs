/*
 * Navigation bar user control that checks sign-in, highlights the current page's tab and wraps a
 * polling timer. On every load it reads the result-comparison flag and sends visitors with no
 * "UserId" in session to the login page. On the first load only, it stores whether the session
 * user is an admin in ViewState and reads the legacy-import feature flag. The host page sets the
 * timer and update panel through properties and may subscribe to TimerTick.
 */
using System;
using System.Web.Profile;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

public class UserControl_Navigation : System.Web.UI.UserControl
{
    protected HtmlGenericControl TabAuroraVerifier;
    protected HtmlGenericControl TabAddJob;
    protected HtmlGenericControl TabTemplateEditor;
    protected HtmlGenericControl TabTemplateManager;
    protected HtmlGenericControl TabSmartTemplates;
    protected HtmlGenericControl TabTemplateCompatibilityCheck;
    protected HtmlGenericControl TabLegacyAuroraTemplateImport;
    protected HtmlGenericControl TabTemplateEditorNonAdmin;
    protected HtmlGenericControl TabTemplateManagerNonAdmin;
    protected HtmlGenericControl TabSmartTemplatesNonAdmin;
    protected HtmlGenericControl TabTemplateCompatibilityCheckNonAdmin;
    protected HtmlGenericControl TabLegacyAuroraTemplateImportNonAdmin;
    protected HtmlGenericControl TabResultsAnalytics;
    protected HtmlGenericControl TabTrends;
    protected HtmlGenericControl TabReportAnalyticsPlugIn;
    protected HtmlGenericControl TabSettings;
    protected HtmlGenericControl TabSettingsNonAdmin;
    protected HtmlGenericControl TabSignOut;
    protected HtmlGenericControl TabDocumentation;
    protected HtmlGenericControl TabAbout;
    protected HtmlGenericControl TabSignOut1;
    protected System.Web.UI.Timer Timer1;
    protected Label lblVerificationUnits;
    protected Label lblName;
    protected System.Web.UI.UpdatePanel upVerificationUnit;
    protected HtmlGenericControl TabV;

    public bool ResultComparisonEnabled;
    /// <summary>
    /// Static, so one value is shared by every instance and request in the application; each first
    /// (non-postback) load overwrites it.
    /// </summary>
    protected static bool EnableTemplateLegacyImport;
    // Kept per page in its ViewState: the flag is read on the first load and the tabs are drawn on
    // every postback too.
    protected bool IsUserTypeAdmin
    {
        // A missing entry reads as false, so a postback without the value behaves as a non-admin.
        get { return ViewState["IsUserTypeAdmin"] != null && Convert.ToBoolean(ViewState["IsUserTypeAdmin"]); }
        set { ViewState["IsUserTypeAdmin"] = value; }
    }

    public event EventHandler TimerTick;

    public string VerificationUnits
    {
        get
        {
            return lblVerificationUnits.Text;
        }
        set
        {
            lblVerificationUnits.Text = value;
        }
    }

    public bool TimerEnable
    {
        set
        {
            Timer1.Enabled = value;
        }
    }

    public int TimerInterval
    {
        set
        {
            Timer1.Interval = value;
        }
    }

    public bool UpdatePanel
    {
        get
        {
            return upVerificationUnit.Visible;
        }
        set
        {
            upVerificationUnit.Visible = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Read on every load, postbacks included, before the sign-in check runs.
        ResultComparisonEnabled = CommonService.Instance.GetResultComparisonEnabled();
        try
        {
            // Runs before the first-load block, so an unsigned visitor is redirected before any
            // tab work is done.
            ManageTabs();
            if (!IsPostBack)
            {
                string userType;
                if (Session["UserType"] != null)
                {
                    userType = Convert.ToString(Session["UserType"]);
                    // The match ignores surrounding spaces and case, so " Admin " counts as admin.
                    IsUserTypeAdmin = userType.Trim().ToLower().Equals("admin");
                }
                else
                {
                    IsUserTypeAdmin = false;
                }

                string legacyImport = CommonProcess.Instance.GetFeature(Features.TEMPLATE_LEGACY_IMPORT);
                EnableTemplateLegacyImport = StringExtensions.HasTrueString(legacyImport);

                HtmlGenericControl activeTab = null;
                string pageName = string.Empty;
                pageName = Request.AppRelativeCurrentExecutionFilePath;
                // Takes the text between the last slash and ".aspx". For example,
                // "~/Pages/TemplateManager.aspx" yields "TemplateManager", and the tab looked up
                // is "TabTemplateManager". A path without ".aspx" gives a negative length and
                // throws, and the catch below absorbs it.
                pageName = pageName.Substring(pageName.LastIndexOf("/") + 1, pageName.IndexOf(".aspx") - pageName.LastIndexOf("/") - 1);
                HtmlGenericControl tab = (HtmlGenericControl)this.FindControl("Tab" + pageName);
                // Pages with no matching tab control are left with no active tab.
                if (tab != null)
                {
                    activeTab = tab;
                    activeTab.Attributes.Add("Class", "active");
                }
            }
        }
        catch (Exception)
        {
        }
    }

    private void ManageTabs()
    {
        if (Session["UserId"] != null)
        {
            TabSignOut.Visible = true;
            return;
        }
        TabSignOut.Visible = false;
        Response.Redirect("Login.aspx");
    }

    /// <summary>
    /// Raises TimerTick once and then removes every subscribed handler, so each handler fires for
    /// at most one tick until it is attached again.
    /// </summary>
    protected void Timer1_Tick(object sender, EventArgs e)
    {
        if (TimerTick != null)
        {
            TimerTick(this, new EventArgs());
            // The removal subtracts the whole combined delegate, which leaves TimerTick null.
            EventHandler handlers = TimerTick;
            TimerTick -= handlers;
        }
    }
}
