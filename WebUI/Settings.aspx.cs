/*
 * Lets an administrator view and change system settings: Page_Load sends sessions whose user type
 * is not admin to the login page, and the first, non-postback load reads feature flags and stored
 * values through presenter objects into the page's controls. Postback handlers then each write one
 * group of settings back, and static WebMethod page methods serve client script, most of them
 * checking TemplateEditorSingle.IsAdminSession first and returning false, null or a default when
 * it fails. State between requests lives in ViewState (file-browser mode, the last LDAP import
 * response) and in Session (the cached audio service map, LDAP users awaiting a decision, the open
 * panel, user identity). Many controls come as server and client file-selector pairs, and the
 * stored browser control mode, where "0" means server-side, decides which member is shown and
 * read. The audio service map table and the LDAP result table are built in code and rebuilt on
 * every load.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Business.Logic;
using System.IO;
using System.Text;
using System.ServiceProcess;
using ASMlib;
using System.IO.Ports;
using System.Text.RegularExpressions;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Web.Data.UserProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;



/// <summary>
/// VerificationUnitGrid Settings integration with UI.
/// </summary>
public partial class Settings : System.Web.UI.Page
{
    #region Private Members

    /// <summary>
    /// Passed by ref to the verification-unit, license and custom-XSL presenter calls, which write
    /// error text into it; handlers treat a non-empty value as failure and show it in a grid
    /// caption or label.
    /// </summary>
    private string _verificationMessage = string.Empty;
    /// <summary>
    /// Presenters are created per page instance, so each request gets new ones; the static page
    /// methods further down cannot use these fields and create their own presenter on each call.
    /// </summary>
    SetUpVerificationPresenter objSetP = new SetUpVerificationPresenter();
    LicenseManagerPresenter objLicP = new LicenseManagerPresenter();

    /// <summary>
    /// Receives error text from the user presenter; the add and update handlers search it for
    /// "email" or "user" to decide which input to clear and tint.
    /// </summary>
    private string _userMessage = string.Empty;
    UserPresenter objUp = new UserPresenter();


    private string _ftpPathMessage = string.Empty;
    FilePathCredentialsPresenter objFtpP = new FilePathCredentialsPresenter();

    private string _hotFolderMessage = string.Empty;
    HotFolderPresenter objHFP = new HotFolderPresenter();


    private string _customResourceMessage = string.Empty;
    CustomResourcePresenter objCR = new CustomResourcePresenter();

    /// <summary>
    /// objSP serves most single settings on this page; objRA holds the compare-jobs show mode and
    /// accuracy.
    /// </summary>
    SettingsPresenter objSP = new SettingsPresenter();
    ResultAnalyticsPresenter objRA = new ResultAnalyticsPresenter();

    /// <summary>
    /// Public and refreshed at the start of every request, before the admin check runs, from
    /// CommonService's result-comparison setting.
    /// </summary>
    public bool ResultComparisonEnabled;
    #endregion

    #region Public Members
    /// <summary>
    /// Configuration for VU
    /// </summary>
    protected static bool EnableVUConfiguration;
    /// <summary>
    /// Configuration for License
    /// </summary>
    protected static bool EnableLicenseConfiguration;
    /// <summary>
    /// Configuration for FTP locations
    /// </summary>
    protected static bool EnableFTPConfiguration;
    /// <summary>
    /// Configuration for growing file
    /// </summary>
    protected static bool EnableGrowingFileConfiguration;
    /// <summary>
    /// Configuration for Multicore support
    /// </summary>
    protected static bool EnableMultiCoreSupportConfiguration;
    /// <summary>
    /// Configuration for Custom Results XSL
    /// </summary>
    protected static bool EnableCustomResultsXslConfiguration;
    /// <summary>
    /// Configuration for Loudness Correction Log
    /// </summary>
    protected static bool EnableLoudnessCorrectionLogConfiguration;
    /// <summary>
    /// Configuration for Aborted by Template
    /// </summary>
    protected static bool EnableAbortedByTemplateConfiguration;
    /// <summary>
    /// Configuration for EBU Master and Test Code modes
    /// </summary>
    protected static bool EnableManageEBUConfiguration;
    /// <summary>
    /// Configuration for Decryption Settings
    /// </summary>
    protected static bool EnableDecryptionSettingsConfiguration;
    /// <summary>
    /// Configuration for LDAP settings
    /// </summary>
    protected static bool EnableLDAPSettingsConfiguration;
    /// <summary>
    /// Configuration for MultiTenant settings
    /// </summary>
    protected static bool EnableManageMultiTenantModeConfiguration;

    /// <summary>
    /// Configuration for Manage Xml Watch Folder
    /// </summary>
    protected static bool EnableDXWConfiguration;

    #endregion

    #region Protected Members
    /// <summary>
    /// Floatinglicense hidden
    /// </summary>
    protected HtmlInputHidden floatingLicense;
    /// <summary>
    /// Navigation1 User Control.
    /// </summary>
    protected UserControl_Navigation Navigation1;

    /// <summary>
    /// Radio buttons to select location to show
    /// </summary>
    protected System.Web.UI.WebControls.RadioButtonList rblLocationSelection;

    /// <summary>
    /// Verification-unit section: grdVerificationUnit is bound by objSetP, and its footer row, or
    /// its empty-data row when there is no data, carries the add form read by the two verification
    /// add handlers.
    /// </summary>
    protected ValidationSummary Validationsummary1;
    protected ValidationSummary Validationsummary2;
    protected ValidationSummary Validationsummary3;
    protected Label lblVerificationMsg;
    protected GridView grdVerificationUnit;
    protected UpdatePanel VerificationUnitPanel;
    /// <summary>
    /// floatingLicenseServer gets the license server address and port only when a floating license
    /// is in use; otherwise it keeps its markup text (see setLicenseFields).
    /// </summary>
    protected Label floatingLicenseText;
    protected Label floatingLicenseServer;
    /// <summary>
    /// Grid of views for Verification Unit Settings.
    /// </summary>
    protected GridView gridVUList;
    /// <summary>
    /// Message for the License Manager
    /// </summary>
    protected Label lblLicenseErrorMessage;
    /// <summary>
    /// Grid of View for License Manager
    /// </summary>
    protected GridView grdViewLicenses;

    /// <summary>
    /// Validation summary
    /// </summary>
    protected ValidationSummary Validationsummary4;
    /// <summary>
    /// Validation summary
    /// </summary>
    protected ValidationSummary Validationsummary5;
    /// <summary>
    /// Validation summary
    /// </summary>
    protected ValidationSummary Validationsummary6;
    /// <summary>
    /// Message for User Group
    /// </summary>
    protected Label lblUserMsg;
    /// <summary>
    /// Grid for user settings
    /// </summary>
    protected GridView grdViewUser;
    /// <summary>
    /// HTML Grid Row
    /// </summary>
    protected HtmlTableRow showAllUsersRow;
    /// <summary>
    /// User Group
    /// </summary>
    protected UpdatePanel UpdatePanel2;
    /// <summary>
    /// MD5
    /// </summary>
    protected CheckBox ch_doFileIntegrity;
    /// <summary>
    /// MD5
    /// </summary>
    protected Label lbl_chIntegrityStatus;
    /// <summary>
    /// Growing File
    /// </summary>
    protected CheckBox ch_enableGrowingFileMode;
    /// <summary>
    /// label11
    /// </summary>
    protected Label Label11;
    /// <summary>
    /// Growing file Interval
    /// </summary>
    protected TextBox growingfileinterval;
    /// <summary>
    /// RegularExpressionValidator2
    /// </summary>
    protected RegularExpressionValidator RegularExpressionValidator2;
    /// <summary>
    /// RequiredFieldValidator
    /// </summary>
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected LinkButton LinkButton2;
    /// <summary>
    /// lblGrowingFileSettingsSave
    /// </summary>
    protected Label lblGrowingFileSettingsSave;
    /// <summary>
    /// Scheduled job deletion error summary
    /// </summary>
    protected ValidationSummary scheduledJobErrorSummary;

    /// <summary>
    /// Scheduled job deletion status label
    /// </summary>
    protected Label ScheduledJobDeleteStatus;

    /// <summary>
    /// Enable schedulejob deletion settings
    /// </summary>
    protected CheckBox EnableJobDeletionCheck;

    /// <summary>
    /// no of days older than textbox
    /// </summary>
    protected TextBox noOfDaysOlder;
    /// <summary>
    /// No of days validator
    /// </summary>
    protected CustomValidator schJobsNoOfDaysValidator;
    /// <summary>
    /// deletion time textbox
    /// </summary>
    protected TextBox deletionTime;
    /// <summary>
    /// Deletion time validator
    /// </summary>
    protected CustomValidator schJobsDeletionTimeValidator;
    /// <summary>
    /// Deleted job report checkbox
    /// </summary>
    protected CheckBox DeleteJobReportCheck;
    /// <summary>
    /// Backup deleted job checkbox
    /// </summary>
    protected CheckBox BackupDeletedJobsCheck;
    /// <summary>
    /// Server side file selector
    /// </summary>
    protected UserControl_ServerFileSelector ScheduledDeleteServerFileSelector;
    /// <summary>
    /// Client side file selector
    /// </summary>
    protected UserControl_FileSelector ScheduledDeleteFileSelector;
    /// <summary>
    /// Schedule job deletion file selector validator
    /// </summary>
    protected CustomValidator schJobsBackupPathValidator;
    /// <summary>
    /// Schedule Job Deletion information save button
    /// </summary>
    protected LinkButton ScheduleJobDelSaveButton;

    /// <summary>
    /// SMTP section, filled by BindSMTPInfo on first load and read back by btnEmailSave_Click; the
    /// three lblErrorSMTP labels are shown one per empty required field.
    /// </summary>
    protected ValidationSummary emailSetupValidationSummary;
    protected Label lblErrorSMTPServer;
    protected Label lblErrorSMTPEmail;
    protected Label lblErrorSMTPPort;
    protected TextBox txtSMTPServerIPAddress;
    protected TextBox txtSMTPPortNumber;
    protected RegularExpressionValidator regsmtpPortNumber;
    protected TextBox txtEmailUser;
    protected TextBox txtEmailPassword;
    protected TextBox txtFromEmailId;
    protected RegularExpressionValidator regEmail;
    /// <summary>
    /// On save, connectionTypeTls maps to security code 2 and any other choice to 0;
    /// sendUsingDefaultCredentials maps to authentication code 0 and sendAnonymously to 1.
    /// </summary>
    protected RadioButton connectionTypeTls;
    protected RadioButton connectionTypeNone;
    protected RadioButton sendUsingDefaultCredentials;
    protected RadioButton sendAnonymously;

    /// <summary>
    /// The subject format text is saved as typed together with the other SMTP fields.
    /// </summary>
    protected TextBox emailSubjectFormatText;
    protected RegularExpressionValidator emailSubjectFormatTextValidator;
    protected RequiredFieldValidator emailSubjectFormatEmptyTextValidator;

    protected LinkButton btnEmailSave;
    protected Label lblEmailMsg;
    /// <summary>
    /// The recipient box and its button are used only by btnSendTestEmail_Click; the address typed
    /// here is not stored.
    /// </summary>
    protected TextBox txtToEmailId;
    protected RegularExpressionValidator toEmailRegularExpressionValidator;
    protected LinkButton btnSendTestEmail;
    protected Label lblTestEmailMsg;
    /// <summary>
    /// EBU mode label
    /// </summary>
    protected Label lblEBUCodeMode;
    /// <summary>
    /// EBU Mode status
    /// </summary>
    protected Label Label12;
    /// <summary>
    /// EBU mode check box
    /// </summary>
    protected CheckBox chkBoxToggleEBUTetCode;
    /// <summary>
    /// Tr7
    /// </summary>
    protected HtmlTableRow Tr7;
    /// <summary>
    /// UpdatePanel7
    /// </summary>
    protected UpdatePanel UpdatePanel7;

    /// <summary>
    /// Timer for EBU mode
    /// </summary>
    protected Timer timer5;
    /// <summary>
    /// Timer for multicore support
    /// </summary>
    protected Timer timer1;
    /// <summary>
    /// EBU Mode multicore support
    /// </summary>
    protected Label lblMulticoreSupport;
    /// <summary>
    /// multicore supportX
    /// </summary>
    protected Label Label5;
    /// <summary>
    /// multicore support checkbox
    /// </summary>
    protected CheckBox chkBoxToggleMultiCore;
    /// <summary>
    /// Tr1
    /// </summary>
    protected HtmlTableRow Tr1;
    /// <summary>
    /// multicore support updatepanel
    /// </summary>
    protected UpdatePanel UpdatePanelMultiCore;
    /// <summary>
    /// custom report enabled checkbox
    /// </summary>
    protected CheckBox chkCustomReportEnabled;
    /// <summary>
    /// Server File Selector
    /// </summary>
    protected UserControl_ServerFileSelector serverFSLogoImage;
    /// <summary>
    /// Client File Selector
    /// </summary>
    protected UserControl_FileSelector clientFSLogoImage;
    /// <summary>
    /// lblCurrentCustomReportImage label
    /// </summary>
    protected Label lblCurrentCustomReportImage;
    /// <summary>
    /// txtWebsiteText textbox
    /// </summary>
    protected TextBox txtWebsiteText;
    /// <summary>
    /// txtWebsiteLink textbox
    /// </summary>
    protected TextBox txtWebsiteLink;
    /// <summary>
    /// txtMailText textbox
    /// </summary>
    protected TextBox txtMailText;
    /// <summary>
    /// txtMailLink textbox
    /// </summary>
    protected TextBox txtMailLink;
    /// <summary>
    /// Save button of Custom Report Definitions
    /// </summary>
    protected LinkButton btnCustomReport;
    /// <summary>
    /// validation summary of Custom Report Definitions
    /// </summary>
    protected ValidationSummary Validationsummary10;
    protected Label Label10;
    /// <summary>
    /// grid for custon report
    /// </summary>
    protected GridView grdCustomReportsXSL;
    /// <summary>
    /// update panel for custom XSL
    /// </summary>
    protected UpdatePanel UpdatePanelCustomXSL;

    protected ValidationSummary VSummaryIxtavikReportFolder;

    /// <summary>
    /// checkbox to enable Dolby Loudness Correction Log CSV
    /// </summary>
    protected CheckBox chkAudioLoudnessCorrectionCSVLogEnabled;
    /// <summary>
    /// Dolby Loudness Correction Log CSV path
    /// </summary>
    protected UserControl_ServerFileSelector sfsDolbyLoudnessPathSelector;
    /// <summary>
    /// checkbox to enable Compatible Report
    /// </summary>
    protected CheckBox chkAuroraReport;
    /// <summary>
    /// hfAuroraReportPath keeps the folder loaded from storage, so btnSaveXMLOutputFolder_Click can
    /// tell whether the Aurora report folder changed and only then reconfigure the report
    /// directory.
    /// </summary>
    protected UserControl_ServerFileSelector sfsAuroraReportPathSelector;
    protected CustomValidator auroraReportPathValidator;
    protected HiddenField hfAuroraReportPath;
    /// <summary>
    /// checkbox to enable Ixtavik Report
    /// </summary>
    protected CheckBox chkIxtavikReport;
    /// <summary>
    /// Type of report
    /// </summary>
    protected DropDownList ddlIxtavikReportType;
    /// <summary>
    /// Ixtavik report folder path
    /// </summary>
    protected UserControl_ServerFileSelector sfsXMLOutputFolderPathSelector;
    /// <summary>
    /// hfCerfiyReportFolderPath keeps the loaded Ixtavik folder; when the Ixtavik report is
    /// unchecked at save time, the selector is reset to this value, so the stored folder survives.
    /// </summary>
    protected CustomValidator IxtavikReportFolderValidatior;
    protected HiddenField hfCerfiyReportFolderPath;
    /// <summary>
    /// checkbox to enable FIMS EBU Report
    /// </summary>
    protected CheckBox chkFIMSEBUReport;
    /// <summary>
    /// checkbox to enable PSE Report
    /// </summary>
    protected CheckBox chkPseReport;
    /// <summary>
    /// PSe Report File Path
    /// </summary>
    protected UserControl_ServerFileSelector pseReportPathSelector;
    protected CustomValidator PseReportFolderValidator;
    /// <summary>
    /// pse File Format
    /// </summary>
    protected HtmlInputText pseFileFormat;

    /// <summary>
    /// Aurora PDF controls: the folder may be left empty, and a folder that differs from the system
    /// ReportPath needs a non-blank file-name format in pdfFormatInput (see
    /// ValidateAuroraPDFFolderPath).
    /// </summary>
    protected CheckBox chkAuroraPdfReport;
    protected UserControl_ServerFileSelector auroraPdfReportPathSelector;
    protected CustomValidator auroraPdfReportFolderValidator;
    protected Label pdfDescriptionLabel;
    protected HtmlInputText pdfFormatInput;
    
    protected LinkButton LinkButton1;

    protected Label ErrorLabel;
    /// <summary>
    /// server/client file selector Quarantine Folder
    /// </summary>
    protected CheckBox enableQurantineCheckBox;
    /// <summary>
    /// Quarantine folder in server (quarantineFolderSelector) and client
    /// (c_quarantineFolderSelector) form; editButton's text doubles as the edit state, "Edit"
    /// meaning locked and "Cancel" meaning unlocked.
    /// </summary>
    protected UserControl_ServerFileSelector quarantineFolderSelector;
    protected UserControl_FileSelector c_quarantineFolderSelector;
    protected Button editButton;
    protected Button saveButton;
    protected Button deleteButton;
    /// <summary>
    /// timer2
    /// </summary>
    protected Timer timer2;
    /// <summary>
    /// Label for file selector change status
    /// </summary>
    protected Label lblFileSelectorChangeStatus;
    /// <summary>
    /// Label6
    /// </summary>
    protected Label Label6;
    /// <summary>
    /// File selector check box
    /// </summary>
    protected CheckBox chkFileSelectorMode;
    /// <summary>
    /// btnCheckJavaCompatability
    /// </summary>
    protected Button btnCheckJavaCompatability;
    /// <summary>
    /// Tr3
    /// </summary>
    protected HtmlTableRow Tr3;

    /// <summary>
    /// Start path panel for serverside file browser
    /// </summary>
    protected Panel pnlSSBCDefaultPath;

    /// <summary>
    /// Server file selector
    /// </summary>
    protected UserControl_ServerFileSelector ServerFileSelectorDefaultPathSelector;
    /// <summary>
    /// Default location save button
    /// </summary>
    protected LinkButton btnDefaultLocationSave;
    /// <summary>
    /// lblDefaultPathSaveMsg
    /// </summary>
    protected Label lblDefaultPathSaveMsg;
    /// <summary>
    /// Tr4
    /// </summary>
    protected HtmlTableRow Tr4;
    /// <summary>
    /// UpdatePanelFileSelector
    /// </summary>
    protected UpdatePanel UpdatePanelFileSelector;

    protected Timer timer3;
    /// <summary>
    /// Label4
    /// </summary>
    protected Label Label4;
    /// <summary>
    /// Check box for MD5
    /// </summary>
    protected CheckBox chkBoxMD5Hash;
    protected Label Label7;
    /// <summary>
    /// Tr5
    /// </summary>
    protected HtmlTableRow Tr5;
    /// <summary>
    /// update panel
    /// </summary>
    protected UpdatePanel UpdatePanel4;

    protected Timer timer4;

    protected Label Label8;
    /// <summary>
    /// Label9
    /// </summary>
    protected Label Label9;
    /// <summary>
    /// Txt file read wait duration
    /// </summary>
    protected TextBox txtSequenceFileReadWaitDuration;
    /// <summary>
    /// tr6
    /// </summary>
    protected HtmlTableRow Tr6;
    /// <summary>
    /// Dropdown of frame rrate
    /// </summary>
    protected DropDownList ddlFrameRateSequenceWait;
    /// <summary>
    /// tr11
    /// </summary>
    protected HtmlTableRow Tr11;
    /// <summary>
    /// Text Sequence file skip frames
    /// </summary>
    protected TextBox txtSequenceFileSkipFrames;
    /// <summary>
    /// tr12
    /// </summary>
    protected HtmlTableRow Tr12;
    /// <summary>
    /// btnSequenceFileReadWaitDuration
    /// </summary>
    protected LinkButton btnSequenceFileReadWaitDuration;
    /// <summary>
    /// lblSequenceFileReadWaitDuration
    /// </summary>
    protected Label lblSequenceFileReadWaitDuration;

    /// <summary>
    /// QC event location checkboxes are loaded from and saved as "True"/"False" strings; the GOP
    /// choice is saved as "false" whatever the box shows.
    /// </summary>
    protected CheckBox CalcTimecodeBasedOnFrameNum;
    protected UpdatePanel UpdatePanel6;
    protected CheckBox chkboxQCEventsFrameCount;
    protected CheckBox chkboxQCEventsGOP;
    protected CheckBox chkboxQCEventsMSRuntime;
    protected CheckBox chkboxQCEventsFrameTimecodeRelativeFromStart;
    protected CheckBox chkboxQCEventsFrameTimecodeRelativeToStart;
    protected LinkButton btnQCEventLocationInfo;

    #endregion
    #region Properties
    /// <summary>
    /// ViewState copy of the file-browser mode for this page instance: true selects the server-side
    /// selectors. Page_Load assigns it on first load and toggleBrowseControlMode changes it.
    /// </summary>
    private bool isServerFileSelector
    {
        get
        {
            // A null entry covers reads before Page_Load has assigned a value, and it maps to the
            // server-side selector.
            if (ViewState["isServerFileBrowser"] == null)
            {
                //Set the default value using the configuration Class
                return true;
            }
            else
            {
                return Convert.ToBoolean(ViewState["isServerFileBrowser"]);
            }
        }
        set
        {
            ViewState["isServerFileBrowser"] = value;
        }
    }

    /// <summary>
    /// Returns the audio service map cached in Session["g_asm"], building a new one when none is
    /// cached or createNew is true. A new map starts from the constructor with true, then gets the
    /// stored global map and its force-stereo flag applied when a stored map exists; any exception
    /// while loading falls back to SelectDefault. Page_Load passes !IsPostBack, so a first load
    /// rereads storage while postbacks and the page methods work on the session copy.
    /// </summary>
    private static ASMlib.AudioServiceMap GetASM(bool createNew)
    {
        ASMlib.AudioServiceMap asm = (ASMlib.AudioServiceMap)System.Web.HttpContext.Current.Session["g_asm"];

        if (asm == null || createNew)
        {
            asm = new ASMlib.AudioServiceMap(true);
            try
            {
                SettingsPresenter s = new SettingsPresenter();
                string map = s.GetGlobalAudioServiceMap();

                if (!string.IsNullOrEmpty(map))
                {                    
                    asm.ApplyMap(s.GetGlobalAudioServiceMapForceStereoPair(), map);
                }
            }
            catch (Exception) { asm.SelectDefault(); }
        }

        // Written back even when unchanged so later postbacks and page methods in this session
        // find the same instance.
        System.Web.HttpContext.Current.Session["g_asm"] = asm;

        return asm;
    }

    /// <summary>
    /// Persists the map as its string form plus the ForceStereoPairs flag; the two are stored
    /// separately and GetASM reads both back when it builds a map.
    /// </summary>
    private static void UpdateASM(ASMlib.AudioServiceMap asm)
    {
        SettingsPresenter s = new SettingsPresenter();
        s.SetGlobalAudioServiceMap(asm.ToString());

        s.SetGlobalAudioServiceMapForceStereoPair(asm.ForceStereoPairs);
    }
    #endregion

    #region Timecode methods
    /// <summary>
    /// Wrappers over a new SettingsPresenter; the stored timecode order is a comma-separated string
    /// that PopulateTimecodeValues splits for display.
    /// </summary>
    private string GetTimecodeOrder()
    {
        SettingsPresenter sp = new SettingsPresenter();
        return sp.GetTimecodeOrder();
    }

    private void SetTimecodeOrder(string timecodeOrder)
    {
        SettingsPresenter sp = new SettingsPresenter();
        sp.SetTimecodeOrder(timecodeOrder);
    }

    /// <summary>
    /// Replaces the timecode list's items with the pieces of values split on the given separators,
    /// dropping empty pieces, and sets Rows to the item count so every entry is visible at once.
    /// For "A,B,,C" with "," the list gets A, B and C and Rows becomes 3. A null or empty values
    /// string returns at once and leaves the current items unchanged.
    /// </summary>
    private void PopulateTimecodeValues(string values, string[] splits)
    {
        if (String.IsNullOrEmpty(values))
        {
            return;
        }

        TimecodeReferencies.Items.Clear();

        string[] toAdd = values.Split(splits, StringSplitOptions.RemoveEmptyEntries);
        foreach (string s in toAdd)
        {
            TimecodeReferencies.Items.Add(s);
        }

        TimecodeReferencies.Rows = TimecodeReferencies.Items.Count;
    }


    #endregion
    #region LDAP save
    /// <summary>
    /// Copies the current LDAP and SMTP password texts into the value attribute of their rendered
    /// inputs, so both fields show their values again when the page comes back from a postback.
    /// </summary>
    protected void Page_Prerender(object sender, EventArgs e)
    {
        string pass = ldapPassword.Text;
        ldapPassword.Attributes.Add("value", pass);
        string email = txtEmailPassword.Text;
        txtEmailPassword.Attributes.Add("value", email);
    }
    #endregion

    /// <summary>
    /// This is the method on the page load method and is used to initialize the controls of the page with static 
    /// value and DB values on page load.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request. CheckUserType redirects non-admin sessions to Login.aspx, and
        // Response.Redirect ends the response there by default, so none of the loading below runs
        // for them.
        ResultComparisonEnabled = CommonService.Instance.GetResultComparisonEnabled();

        //Check for the Admin Type
        CheckUserType();

        if (!IsPostBack) //Initialize the Settings Page on Page Load.
        {
            // Feature flags from CommonService, each turned into a bool by HasTrueString. The
            // fields are static, so one value is shared by every request in the application
            // domain, and each first load of this page overwrites it.
            string strEnableVU = CommonService.Instance.GetFeature(Features.VU_CONFIGURATION);
            EnableVUConfiguration = StringExtensions.HasTrueString(strEnableVU);

            string strEnableLicense = CommonService.Instance.GetFeature(Features.LICENSE_CONFIGURATION);
            EnableLicenseConfiguration = StringExtensions.HasTrueString(strEnableLicense);

            string strEnableHF = CommonService.Instance.GetFeature(Features.FTP_CONFIGURATION);
            EnableFTPConfiguration = StringExtensions.HasTrueString(strEnableHF);

            string strEnableGrowingFile = CommonService.Instance.GetFeature(Features.GROWING_FILE_CONFIGURATION);
            EnableGrowingFileConfiguration = StringExtensions.HasTrueString(strEnableGrowingFile);

            string strEnableMulticoreSupport = CommonService.Instance.GetFeature(Features.MULTICORE_SUPPORT_CONFIGURATION);
            EnableMultiCoreSupportConfiguration = StringExtensions.HasTrueString(strEnableMulticoreSupport);

            string strEnableCustomResultsXsl = CommonService.Instance.GetFeature(Features.CUSTOM_RESULTS_XSL_CONFIGURATION);
            EnableCustomResultsXslConfiguration = StringExtensions.HasTrueString(strEnableCustomResultsXsl);

            string strEnableLoudnessCorrectionLog = CommonService.Instance.GetFeature(Features.AUDIO_LOUDNESS_CORRECTION_LOG_CONFIGURATION);
            EnableLoudnessCorrectionLogConfiguration = StringExtensions.HasTrueString(strEnableLoudnessCorrectionLog);

            string strEnableAbortedByTemplate = CommonService.Instance.GetFeature(Features.ABORTED_BY_TEMPLATE_CONFIGURATION);
            EnableAbortedByTemplateConfiguration = StringExtensions.HasTrueString(strEnableAbortedByTemplate);

            string strEnableEBUConfiguration = CommonService.Instance.GetFeature(Features.MANAGE_EBU_CONFIGURATION);
            EnableManageEBUConfiguration = StringExtensions.HasTrueString(strEnableEBUConfiguration);

            string strEnableDecryptionSettingsConfiguration = CommonService.Instance.GetFeature(Features.DECRYPTION_SETTINGS_CONFIGURATION);
            EnableDecryptionSettingsConfiguration = StringExtensions.HasTrueString(strEnableDecryptionSettingsConfiguration);

            string strEnableLDAPSettingsConfiguration = CommonService.Instance.GetFeature(Features.LDAP_SETTINGS_CONFIGURATION);
            EnableLDAPSettingsConfiguration = StringExtensions.HasTrueString(strEnableLDAPSettingsConfiguration);


            string strMultiTenantCheck = CommonService.Instance.GetFeature(Features.MANAGE_MULTI_TENANT_MODE_CONFIGURATION);
            EnableManageMultiTenantModeConfiguration = StringExtensions.HasTrueString(strMultiTenantCheck);
            
            string strEnableDXWConfiguration = CommonService.Instance.GetFeature(Features.DXW_CONFIGURATION);
            EnableDXWConfiguration = StringExtensions.HasTrueString(strEnableDXWConfiguration);


            // Client-side hooks: the multi-tenant checkbox runs ConfirmMultiTenant and returns its
            // result, which can cancel the click, and each LDAP mapping dropdown calls a script
            // function on change. They are added only on first load; the controls' view state
            // keeps the attributes across postbacks.
            MultiTenantCheck.Attributes.Add("onclick", "return ConfirmMultiTenant();");
            ddlLdapMapFirstName.Attributes.Add("onChange", "DisplayLdapFirstName();");
            ddlLdapMapEmail.Attributes.Add("onChange", "DisplayLdapEmail();");
            ddlLdapMapLastName.Attributes.Add("onChange", "DisplayLdapLastName();");
            ddlLdapMapName.Attributes.Add("onChange", "DisplayLdapUserName();");

            //Set the Dafault Messages to VU , User , Ftp , License and ASM Lib Config's.
            SetMessage(false, "", grdVerificationUnit);
            SetMessage(false, "", grdViewUser);
            lblVerificationMsg.Text = string.Empty;
            lblUserMsg.Text = string.Empty;
            lblLicenseErrorMessage.Text = string.Empty;

            // The {0} in pdfFileDescriptionFormat becomes the product name from resources. The PDF
            // format input set here is overwritten further down by
            // SetXMLOutputCompatibilityInfomation with the stored PDFFileNameFormat value.
            pdfDescriptionLabel.Text = string.Format(pdfFileDescriptionFormat, IXMEBEX.Aurora.Web.Data.Properties.Resource.Product);
            pdfFormatInput.Value = objSP.GetPdfFileNameFormat();

            // Called before RestoreQuarantineLocation, which fills the quarantine controls from
            // SettingsPresenter's static EnableQuarantine and QuarantineLocation values.
            objSP.GetQuarantineLocation();
            RestoreQuarantineLocation();

            //Load Values of Grids.
            objLicP.BindGrid(grdViewLicenses, ref _verificationMessage);
            gridVUList.DataSource = grdViewLicenses.DataSource;
            gridVUList.DataBind();
            objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
            objUp.BindGrid(grdViewUser, ref _userMessage, showAllUsersRow);
            objCR.BindGrid(grdCustomReportsXSL, ref _customResourceMessage);
            // Fills the SMTP boxes and sets the authentication and connection-security radio pairs
            // from stored values.
            objSP.BindSMTPInfo(txtSMTPServerIPAddress, txtFromEmailId, txtSMTPPortNumber, 
                               sendUsingDefaultCredentials, sendAnonymously, 
                               txtEmailUser, txtEmailPassword, connectionTypeTls, 
                               connectionTypeNone, emailSubjectFormatText);
            

            //FileIntegrity
            bool checkFI;
            string FIMessage = "";
            lbl_chIntegrityStatus.Text = "";
            // GetCheckFileIntegrity reports whether the read worked separately from the setting;
            // when the read fails, the box is shown unchecked.
            if (IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.GetCheckFileIntegrity(out checkFI, out FIMessage))
            {
                ch_doFileIntegrity.Checked = checkFI;
            }
            else
            {
                ch_doFileIntegrity.Checked = false;
            }

            //Multi-core settings
            SetMulticoreCheckboxStatus();
            
            //EBU mode settings
            SeEBUTestModeStatus();

            // Each helper copies one stored value into its control; the sequence-file values are
            // numbers turned into text.
            SetMD5CheckboxStatus();
            //Sequence file settings
            SetSequenceFileReadWaitDuration();
            SetSequenceFileFrameRate();
            SetSequenceFileSkipFrames();

            SetCustomReportInfomation();

            // Also records the loaded report folders in the hidden fields that
            // btnSaveXMLOutputFolder_Click compares against.
            SetXMLOutputCompatibilityInfomation();

            LoadQCEventsLocationInfomation();
            // Mutli-tenant settings
            SetMultiTenantCheckboxStatus();

            //Growing File settings
            SetGrowingFileCheckboxStatus();
            SetGrowingFileStabilizationInterval();

            //Set selected filebrowser type
            if (CommonProcess.Instance.GetBrowserControlMode().Equals("0"))
            {
                // Browser control mode "0" is the server-side selector and any other value the
                // client one; the ViewState copy set here drives changeFileSelectorMode and every
                // handler that chooses between paired selectors.
                chkFileSelectorMode.Checked = true;
                isServerFileSelector = true;
            }
            else
            {
                chkFileSelectorMode.Checked = false;
                isServerFileSelector = false;
            }

            // Must run after isServerFileSelector is assigned, since it shows one member of each
            // server/client pair from that value.
            changeFileSelectorMode();

            if (isServerFileSelector)
            {
                // The default start path applies only to the server-side browser, so it is loaded
                // only in that mode.
                ServerFileSelectorDefaultPathSelector.Path = CommonProcess.Instance.GetServerFileSelectorDefaultLocation();
            }

            //Compare jobs show mode

            int jmode = objRA.GetCompareJobsShowMode();
            // Rebuilds the compare-jobs radio state from the stored bit mode: jobs plus comparison
            // selects shall, jobs alone selects shjobs and disables the three comparison choices,
            // and anything else selects shcmp. SetCompareJobsShowMode writes the same bits, so (0,
            // 3) from script reads back as shall with shboth.
            if (CompareJobsShowMode.ShowJobs(jmode) && CompareJobsShowMode.ShowComparison(jmode))
            {
                shall.Checked = true; shref.Disabled = shdwn.Disabled = shboth.Disabled = false;
            }
            else if (CompareJobsShowMode.ShowJobs(jmode))
            {
                shjobs.Checked = true; shref.Disabled = shdwn.Disabled = shboth.Disabled = true;
            }
            else
            {
                shcmp.Checked = true; shref.Disabled = shdwn.Disabled = shboth.Disabled = false;
            }

            // With comparison shown, downstream plus reference selects shboth, downstream alone
            // shdwn, and any other combination falls back to shref.
            if (CompareJobsShowMode.ShowComparison(jmode))
            {
                if (CompareJobsShowMode.ShowDownstream(jmode) && CompareJobsShowMode.ShowReference(jmode))
                {
                    shboth.Checked = true;
                }
                else if (CompareJobsShowMode.ShowDownstream(jmode))
                {
                    shdwn.Checked = true;
                }
                else
                {
                    shref.Checked = true;
                }
            }

            // Accuracy is kept as stored text; SetCompareJobsAccuracy writes it back from script.
            tcrinacc.Value = objRA.GetCompareJobsAccuracy();
            
            AdvAudRepGen.Checked = objSP.GetAdvancedAudioReportEnabled();
            FingerPrintCmpEnabled.Checked = objSP.GetAnalyticsFingerprintCompareEnabled();
            disableAc3CrcSync.Checked = objSP.GetGlobalAc3CrcCheckDisabled();
            // The out flag says whether the key sits beside the media container; the
            // external-folder browser is enabled only when the external option is chosen, and
            // DecryptedLocationSelectedChanged keeps this in step afterwards.
            bool keyBesideMediaContainer;
            BrowsdecryptLocation.Path = objSP.GetDecryptionKeyLocation(out keyBesideMediaContainer);
            if (keyBesideMediaContainer)
            {
                decryptionSetSameFolder.Checked = true;
            }
            else
            {
                decryptionSetExtFolder.Checked = true;
            }
            BrowsdecryptLocation.Enabled = decryptionSetExtFolder.Checked;

            // Timecode order is shown as a list whose save button and hint start hidden;
            // TimecodeSave_click hides them again after saving.
            PopulateTimecodeValues(GetTimecodeOrder(), new string[] { "," });

            this.timecodeSave.Style["display"] = "none";
            this.timeCodeSaveHint.Style["display"] = "none";


            CalcTimecodeBasedOnFrameNum.Checked = objSP.GetCalcTimecodeBasedOnFrameNum();
            //LDAP
            ldapImportPolicy.Items.Clear();
            // LDAP policy dropdowns are filled with enum member names, so the SelectedValue
            // assignments below (enum ToString) and the Enum.Parse calls in
            // LDAPldapSearchTemplateSave_Click match them by name.
            foreach (LDAPImportType val in System.Enum.GetValues(typeof(LDAPImportType)))
            {
                ldapImportPolicy.Items.Add(val.ToString());
            };

            ldapConflictPolicy.Items.Clear();
            foreach (LDAPConflictType val in System.Enum.GetValues(typeof(LDAPConflictType)))
            {
                ldapConflictPolicy.Items.Add(val.ToString());
            };

            ldapUpdatePolicy.Items.Clear();
            foreach (LDAPUpdateType val in System.Enum.GetValues(typeof(LDAPUpdateType)))
            {
                ldapUpdatePolicy.Items.Add(val.ToString());
            };

            string notificationTypeErrorMsg = string.Empty;
            // Dropdown binding errors are written to the event log as Information entries and do
            // not stop the load.
            objUp.BindNotificationTypeDropDown(ddlLDAPNotificationType, ref notificationTypeErrorMsg);
            if (!string.IsNullOrEmpty(notificationTypeErrorMsg))
            {
                EventLogger.WriteToEventLog("Error while loading notification type. " + notificationTypeErrorMsg, "Web.UI", EventLogEntryType.Information, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
            }

            notificationTypeErrorMsg = string.Empty;
            objUp.BindDropDownInFooter(ddlLDAPUserType, ref notificationTypeErrorMsg);
            if (!string.IsNullOrEmpty(notificationTypeErrorMsg))
            {
                EventLogger.WriteToEventLog("Error while loading user type. " + notificationTypeErrorMsg, "Web.UI", EventLogEntryType.Information, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
            }

            // Server and search settings are read through a new UserPresenter and copied field by
            // field into the LDAP section.
            UserPresenter p = new UserPresenter();
            var ldapSrv = p.GetLDAPServer();
            ldapServer.Text = ldapSrv.Server;
            ldapPort.Text = ldapSrv.Port.ToString();
            ldapUseSSl.Checked = ldapSrv.UseSSL;

            var ldapSearch = p.GetLDAPSearchSettings();
            ldapSearchStartDN.Text = ldapSearch.SearchDN;
            ldapSerchTemplate.Text = ldapSearch.SearchTemplate;
            txtLdapMapEmail.Text = ldapSearch.Email;
            txtLdapMapFirstName.Text = ldapSearch.FirstName;
            txtLdapMapLastName.Text = ldapSearch.LastName;
            txtLdapMapName.Text = ldapSearch.UserName;
            // Missing stored values fall back to the None notification type, the Operator user
            // type and Active, each selected by the string form of that enum member's GetHashCode.
            if (string.IsNullOrEmpty(ldapSearch.Notification))
            {
                ddlLDAPNotificationType.SelectedValue = NotificationTypes.None.GetHashCode().ToString();
            }
            else
            {
                ddlLDAPNotificationType.SelectedValue = ldapSearch.Notification;
            }
            if (string.IsNullOrEmpty(ldapSearch.UserType))
            {
                ddlLDAPUserType.SelectedValue = UserTypes.Operator.GetHashCode().ToString();
            }
            else
            {
                ddlLDAPUserType.SelectedValue = ldapSearch.UserType;
            }
            if (string.IsNullOrEmpty(ldapSearch.Active))
            {
                ddlLDAPActiveUser.SelectedValue = UserIsActiveType.Active.GetHashCode().ToString();
            }
            else
            {
                ddlLDAPActiveUser.SelectedValue = ldapSearch.Active;
            }

            // A SelectedValue that matches no item makes the list control throw, so stored policy
            // names must equal current enum member names.
            ldapConflictPolicy.SelectedValue = ldapSearch.ConflictPolicy.ToString();
            ldapUpdatePolicy.SelectedValue = ldapSearch.UpdatePolicy.ToString();
            ldapImportPolicy.SelectedValue = ldapSearch.ImportPolicy.ToString();
            // Runs after the browser mode is known, since the backup folder is placed in the
            // server or client selector to match. DesisionUsers starts empty, so a decision list
            // from an earlier import in this session is dropped.
            SetScheduledJobDeletionDetails();
            Session["DesisionUsers"] = new List<UserContract>();

            setLicenseFields();
        }
        // These steps run on every request, postbacks included. The LDAP validators are hidden
        // each time and made visible only by the save handlers that run later; the decryption
        // change handler is attached each time because the page object, and its handlers, are new
        // on every request.
        HideValidators();
        BrowsdecryptLocation.SetOnChangeHandler(DecryptedLocationExternalSelected);
        // Clears the service-name label of the verification grid's add row.
        UpdateVerifierNameValue();
        // Get the ASMlib settings if any
        {
            // A first load rereads the audio service map from storage, a postback reuses the
            // session copy; the table is rebuilt every time because it is made in code, and
            // ShowResults likewise rebuilds the LDAP result rows from the import response kept in
            // ViewState.
            ASMlib.AudioServiceMap asm = GetASM(!IsPostBack);
            Fill_asm_table(plch, asm);
            ShowResults();
        }
    }

    /// <summary>
    /// Shows the floating license server only when one is in use, setting the hidden
    /// floatingLicense field to "true" for script; with no floating license both controls keep
    /// their markup values.
    /// </summary>
    private void setLicenseFields()
    {
        bool isFloatingLicenseInUse = CommonProcess.Instance.IsFloatingLicenseInUse();
        string flServerIP = CommonProcess.Instance.GetFloatingLicenseServerIP();
        string flServerPort = CommonProcess.Instance.GetFloatingLicenseServerPort();

        if (isFloatingLicenseInUse)
        {
            floatingLicense.Value = "true";
            floatingLicenseServer.Text = "License server : " + flServerIP + " (port " + flServerPort + ")";
        }
    }

    /// <summary>
    /// Resets the LDAP error markers each request; the LDAP save handlers show the ones that apply.
    /// </summary>
    private void HideValidators()
    {
        ldapPortValidator.Visible = false;
        ldapMapNameValidator.Visible = false;
        ldapSearchStartDNValidator.Visible = false;
        ldapSearchTemplateValidator.Visible = false;
        ldapServerValidator.Visible = false;
    }

    #region Timecode methods
    /// <summary>
    /// Reads the list box's raw posted value by UniqueID instead of its selected items; when
    /// several options are posted, Request.Form joins them with commas, which matches the "," split
    /// used when the order is read back. The list is then refilled from storage, so it shows what
    /// was actually stored.
    /// </summary>
    protected void TimecodeSave_click(object sender, EventArgs e)
    {
        string timecodeOrder = Request.Form[TimecodeReferencies.UniqueID];
        SetTimecodeOrder(timecodeOrder);

        PopulateTimecodeValues(GetTimecodeOrder(), new string[] { "," });

        this.timecodeSave.Style["display"] = "none";
        this.timeCodeSaveHint.Style["display"] = "none";
    }
    #endregion

    private void SetSequenceFileReadWaitDuration()
    {
        txtSequenceFileReadWaitDuration.Text = objSP.GetSequenceFileReadWaitDuration().ToString();
    }

    private void SetSequenceFileFrameRate()
    {
        // Setting Text on a list control selects the item whose value equals the stored frame
        // rate.
        ddlFrameRateSequenceWait.Text = objSP.GetSequenceFileFrameRate().ToString();
    }

    private void SetSequenceFileSkipFrames()
    {
        txtSequenceFileSkipFrames.Text = objSP.GetSequenceFileSkipFrames().ToString();
    }

    private void SetCustomReportInfomation()
    {
        // Flags are stored as strings, and only an exact "True" checks the box. A non-empty
        // CustomReportLogo is treated as base64 PNG data and shown through a data URI; the label's
        // text is written into the page as markup.
        Dictionary<string, string> customReportInfo = objSP.GetCustomReportInformation();

        chkCustomReportEnabled.Checked = (customReportInfo.GetValueFromKey("CustomReportStatus") == "True" ? true : false);
        txtWebsiteText.Text = customReportInfo.GetValueFromKey("ReportWebsiteText");
        txtWebsiteLink.Text = customReportInfo.GetValueFromKey("ReportWebsiteValue");
        txtMailText.Text = customReportInfo.GetValueFromKey("ReportSupportMailText");
        txtMailLink.Text = customReportInfo.GetValueFromKey("ReportSupportMailValue");

        if (customReportInfo.GetValueFromKey("CustomReportLogo").Length > 0)
        {
            lblCurrentCustomReportImage.Text = "<img src=\"data:image/png;base64," + customReportInfo.GetValueFromKey("CustomReportLogo") + "\">";
        }
    }

    private void SetScheduledJobDeletionDetails()
    {
        // Booleans are stored as text and compared with bool.TrueString, so only "True" reads as
        // true; "true" or an empty value reads as false.
        Dictionary<string, string> deletionInfo = objSP.GetScheduledJobDeletionInfo();

        EnableJobDeletionCheck.Checked = bool.TrueString.Equals(deletionInfo.GetValueFromKey("EnableScheduledJobDeletion"));
        noOfDaysOlder.Text = deletionInfo.GetValueFromKey("NoOfDaysOlderJobs");
        deletionTime.Text = deletionInfo.GetValueFromKey("ScheduledDeletionTime");
        DeleteJobReportCheck.Checked = bool.TrueString.Equals(deletionInfo.GetValueFromKey("DeleteJobReport"));
        BackupDeletedJobsCheck.Checked = bool.TrueString.Equals(deletionInfo.GetValueFromKey("BackupDeletedJobsReport"));

        // The backup folder goes into the selector that matches the current browser mode; the
        // other selector keeps its markup value.
        string backupReportLocation = deletionInfo.GetValueFromKey("BackupReportLocation");
        if (isServerFileSelector)
        {
            ScheduledDeleteServerFileSelector.Path = backupReportLocation;
        }
        else
        {
            ScheduledDeleteFileSelector.Path = backupReportLocation;
        }

        // Shows the stored status text of the scheduled deletion as it is.
        ScheduledJobDeleteStatus.Text = deletionInfo.GetValueFromKey("ScheduledJobDeletionStatus");
    }

    private void SetXMLOutputCompatibilityInfomation()
    {
        // Loads report output settings. The Ixtavik report type is stored as a dropdown index and
        // read with Int32.Parse, so non-numeric stored text throws. The Aurora and Ixtavik folders
        // also go into hidden fields so the save handler can compare against them.
        Dictionary<string, string> xmlOutputcompInfo = objSP.GetXMLOutputCompatibilityInfo();

        chkAuroraReport.Checked = (xmlOutputcompInfo.GetValueFromKey("AuroraReportEnabled") == "True" ? true : false);
        sfsAuroraReportPathSelector.Path = xmlOutputcompInfo.GetValueFromKey("AuroraReportFolderPath");
        hfAuroraReportPath.Value = xmlOutputcompInfo.GetValueFromKey("AuroraReportFolderPath");

        chkIxtavikReport.Checked = (xmlOutputcompInfo.GetValueFromKey("IxtavikReportEnabled") == "True" ? true : false);
        ddlIxtavikReportType.SelectedIndex = Int32.Parse(xmlOutputcompInfo.GetValueFromKey("IxtavikReportType"));
        sfsXMLOutputFolderPathSelector.Path = xmlOutputcompInfo.GetValueFromKey("IxtavikReportFolderPath");
        hfCerfiyReportFolderPath.Value = xmlOutputcompInfo.GetValueFromKey("IxtavikReportFolderPath");
        chkFIMSEBUReport.Checked = (xmlOutputcompInfo.GetValueFromKey("FimsEbuReportEnabled") == "True" ? true : false);

        chkAudioLoudnessCorrectionCSVLogEnabled.Checked = (xmlOutputcompInfo.GetValueFromKey("AudioLoudnessCorrectionCSVLogEnabled") == "True" ? true : false);
        sfsDolbyLoudnessPathSelector.Path = xmlOutputcompInfo.GetValueFromKey("DolbyLoudnessFolderPath");

        chkPseReport.Checked = (xmlOutputcompInfo.GetValueFromKey("PseCertificatePdfEnabled") == "True" ? true : false);
        pseReportPathSelector.Path = xmlOutputcompInfo.GetValueFromKey("PseCertificateFolderPath");
        pseFileFormat.Value = xmlOutputcompInfo.GetValueFromKey("PseCertificatePdfFileNameFormat");

        chkAuroraPdfReport.Checked = (xmlOutputcompInfo.GetValueFromKey("AuroraPdfReportEnabled") == "True" ? true : false);
        string auroraPdfPath = xmlOutputcompInfo.GetValueFromKey("AuroraPDFReportFolderPath");
        auroraPdfReportPathSelector.Path = auroraPdfPath;

        pdfFormatInput.Value = xmlOutputcompInfo.GetValueFromKey("PDFFileNameFormat");
    }

    private void LoadQCEventsLocationInfomation()
    {
        // The dictionary made here is replaced by the one returned through the out parameter; each
        // box is checked only for an exact "True".
        Dictionary<string, string> QCEventsInfo = new Dictionary<string, string>();

        objSP.GetQCEventLocationInfo(out QCEventsInfo);

        chkboxQCEventsFrameCount.Checked = (QCEventsInfo.GetValueFromKey("QCELIFrameCount") == "True" ? true : false);
        chkboxQCEventsGOP.Checked = (QCEventsInfo.GetValueFromKey("QCELIGOP") == "True" ? true : false);
        chkboxQCEventsMSRuntime.Checked = (QCEventsInfo.GetValueFromKey("QCELIMSRuntime") == "True" ? true : false);
        chkboxQCEventsFrameTimecodeRelativeToStart.Checked = (QCEventsInfo.GetValueFromKey("QCELIFrameTimecodeRelToStartTimeCode") == "True" ? true : false);
        chkboxQCEventsFrameTimecodeRelativeFromStart.Checked = (QCEventsInfo.GetValueFromKey("QCELIFrameTimecodeRelFromStartTimeCode") == "True" ? true : false);
    }



    /// <summary>
    /// Mutli core
    /// </summary>
    private void SetMulticoreCheckboxStatus()
    {
        // The checkbox mirrors the stored multicore status from CommonProcess.
        if (IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.GetMultiCoreSupportStatus())
        {
            chkBoxToggleMultiCore.Checked = true;
        }
        else
        {
            chkBoxToggleMultiCore.Checked = false;
        }
    }

    /// <summary>
    /// EBU Mode
    /// </summary>
    private void SeEBUTestModeStatus()
    {
        // Stored mode "1" checks the EBU test-code box; any other value unchecks it.
        if (objSP.GetEBUTestCodeDisplayMode() == "1")
        {
            chkBoxToggleEBUTetCode.Checked = true;
        }
        else
        {
            chkBoxToggleEBUTetCode.Checked = false;
        }
    }


    private void SetMD5CheckboxStatus()
    {
        // The checkbox mirrors the stored MD5 hash option.
        if (IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.GetMD5HashEnabledStatus())
        {
            chkBoxMD5Hash.Checked = true;
        }
        else
        {
            chkBoxMD5Hash.Checked = false;
        }
    }


    private void SetMultiTenantCheckboxStatus()
    {
        // The checkbox mirrors the stored multi-tenant flag; MultiTenantCheck_CheckedChanged
        // writes it back.
        MultiTenantCheck.Checked = objSP.GetMultiTenantUsing();
    }

    private void SetGrowingFileCheckboxStatus()
    {
        // Only checks the box when enabled; when disabled the markup's initial state stays.
        if (IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.GetGrowingFileEnabled())
        {
            ch_enableGrowingFileMode.Checked = true;
        }
    }

    private void SetGrowingFileStabilizationInterval()
    {
        // The stored stabilization interval is shown as text; idbtnGrowingFileSettingsSave_Click
        // parses it back.
        growingfileinterval.Text = IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.GetGrowingFileStabilizationInterval().ToString();
    }

    private void changeFileSelectorMode()
    {
        // Shows one member of each selector pair according to isServerFileSelector and re-enables
        // the server selectors. Server-only fields, such as the default start path panel and the
        // PSE file-name format, are hidden in client mode, and the Java compatibility button
        // appears only in client mode.
        c_quarantineFolderSelector.Visible = !isServerFileSelector;
        quarantineFolderSelector.Visible = isServerFileSelector;
        ServerFileSelectorDefaultPathSelector.Visible = isServerFileSelector;
        pnlSSBCDefaultPath.Visible = isServerFileSelector;
        btnDefaultLocationSave.Visible = isServerFileSelector;
        sfsXMLOutputFolderPathSelector.Visible = isServerFileSelector;
        sfsAuroraReportPathSelector.Visible = isServerFileSelector;
        sfsAuroraReportPathSelector.Enabled = true;
        btnCheckJavaCompatability.Visible = !isServerFileSelector;
        clientFSLogoImage.Visible = !isServerFileSelector;
        serverFSLogoImage.Visible = isServerFileSelector;
        sfsDolbyLoudnessPathSelector.Visible = isServerFileSelector;
        sfsDolbyLoudnessPathSelector.Enabled = true;
        pseReportPathSelector.Visible = isServerFileSelector;
        pseReportPathSelector.Enabled = true;
        pseFileFormat.Visible = isServerFileSelector;
        auroraPdfReportPathSelector.Visible = isServerFileSelector;
        auroraPdfReportPathSelector.Enabled = true;
        ScheduledDeleteFileSelector.Visible = !isServerFileSelector;
        ScheduledDeleteServerFileSelector.Visible = isServerFileSelector;
        
    }
    #region  VU
    /// <summary>
    /// Update Methods for Verification Unit
    /// </summary>

    private void UpdateVerifierNameValue()
    {
        // Finds the service-name label of the verification grid's add row and clears it. With a
        // footer row the label is in the footer; without one, the first row of the grid's inner
        // table is used, where the empty-data template holds lblEmptyServiceName.
        Label lblServiceName;
        GridViewRow footer = grdVerificationUnit.FooterRow;
        if (footer != null)
        {
            lblServiceName = (Label)footer.FindControl("lblServiceName");
        }
        else
        {
            //Title in Header Row
            GridViewRow currentRow = (GridViewRow)(grdVerificationUnit.Controls[0] as Table).Controls[0];
            lblServiceName = (Label)currentRow.Cells[0].FindControl("lblEmptyServiceName");
        }
        lblServiceName.Text = "";
    }

    protected void grdVerificationUnit_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Each verification grid handler sets the grid state (page, edit index, footer visibility)
        // and then rebinds through objSetP, since the grid shows the change only after a new bind;
        // errors go to lblVerificationMsg and the event log.
        grdVerificationUnit.Caption = string.Empty;
        try
        {
            grdVerificationUnit.ShowFooter = true;
            grdVerificationUnit.PageIndex = e.NewPageIndex;
            objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
        }
        catch (Exception ex)
        {
            lblVerificationMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    protected void grdVerificationUnit_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        try
        {
            grdVerificationUnit.ShowFooter = true;
            // Leaving edit mode (-1) brings the footer add row back.
            grdVerificationUnit.EditIndex = -1;
            objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
            lblVerificationMsg.Text = string.Empty;
        }
        catch (Exception ex)
        {
            lblVerificationMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    protected void grdVerificationUnit_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        //Header Row
        if (e.Row.RowType == DataControlRowType.Header)
            e.Row.Cells[6].Visible = false;

        //Data Row
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Column 6 holds a true/false flag, read here as strIsPiligloudnessServer; it is
            // hidden in header and data rows but its text is still read. Rows whose flag is true
            // get their delete button and their edit button (first control of column 4) disabled.
            // bool.Parse accepts only true/false text, in any case, and throws on anything else.
            e.Row.Cells[6].Visible = false;
            string strIsPiligloudnessServer = e.Row.Cells[6].Text;
            if (!string.IsNullOrEmpty(strIsPiligloudnessServer))
            {
                bool isPiligloudness = bool.Parse(strIsPiligloudnessServer);
                LinkButton btnDelete = (LinkButton)e.Row.FindControl("btnVUDelete");
                LinkButton btnEdit = (LinkButton)e.Row.Cells[4].Controls[0];

                if (isPiligloudness)
                {
                    btnDelete.Enabled = false;
                    btnEdit.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                    btnEdit.Enabled = true;
                }
            }
        }
    }

    protected void grdVerificationUnit_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        grdVerificationUnit.Caption = string.Empty;
        try
        {
            grdVerificationUnit.ShowFooter = true;
            // The deleted row's data key is the database id. With no error message the page
            // redirects to its own path and reloads everything from storage; otherwise the message
            // goes into the grid caption and the grid is rebound.
            int id = Convert.ToInt32(grdVerificationUnit.DataKeys[Convert.ToInt32(e.RowIndex)].Value);
            objSetP.DeleteRowInGrid(id, ref _verificationMessage);
            if (_verificationMessage != "")
            {
                SetMessage(true, _verificationMessage, grdVerificationUnit);
            }
            else
            {
                Response.Redirect(Request.Url.AbsolutePath);
            }
            objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
        }
        catch (Exception ex)
        {
            lblVerificationMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    protected void grdVerificationUnit_RowEditing(object sender, GridViewEditEventArgs e)
    {
        grdVerificationUnit.Caption = string.Empty;
        try
        {
            // The footer add row is hidden while a row is in edit mode and shown again when
            // editing ends or is cancelled.
            grdVerificationUnit.EditIndex = e.NewEditIndex;
            grdVerificationUnit.ShowFooter = false;
            objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
            lblVerificationMsg.Text = string.Empty;
        }
        catch (Exception ex)
        {
            lblVerificationMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    protected void grdVerificationUnit_RowCommand(Object sender, GridViewCommandEventArgs e)
    {
        string Command = e.CommandName;
        // Activate and deactivate commands find the clicked row through the button's
        // NamingContainer, then match the row's hidden VU id against the ID of each slave from
        // GetSlavesForGrid, comparing as strings. A missing hidden field gives an empty id and so
        // no match, and then nothing is stored. The matched slave's IsActive is set and saved, and
        // the page redirects to itself.
        if (Command == "ActivateVU" || Command == "DeactivateVU")
        {
            GridViewRow row = (GridViewRow)((LinkButton)e.CommandSource).NamingContainer;
            int rowIndex = row.RowIndex;
            LinkButton btnActivate = (LinkButton)grdVerificationUnit.Rows[rowIndex].FindControl("btnVUActivate");
            LinkButton btnDeactivate = (LinkButton)grdVerificationUnit.Rows[rowIndex].FindControl("btnVUDeactivate");
            HiddenField hfVUId = (HiddenField)grdVerificationUnit.Rows[rowIndex].FindControl("hfVUId");

            SlaveContract vuRow = null;
            Dictionary<int, SlaveContract> dtGridValues = objSetP.GetSlavesForGrid();
            if (dtGridValues != null && dtGridValues.Count > 0)
            {
                string hfVUIdValue = string.Empty;
                if (hfVUId != null)
                {
                    hfVUIdValue = hfVUId.Value;
                }

                // FirstOrDefault gives null when no slave matches, which skips the update below.
                vuRow = (from values in dtGridValues.Values
                         where values.ID.ToString() == hfVUIdValue
                         select values).FirstOrDefault();

            }

            bool vuIsActive = false;
            if (Command == "ActivateVU")
            {
                btnActivate.Visible = false;
                btnDeactivate.Visible = true;
                vuIsActive = true;
            }
            if (Command == "DeactivateVU")
            {
                btnActivate.Visible = true;
                btnDeactivate.Visible = false;
                vuIsActive = false;
            }


            //Update the DB.
            if (vuRow != null)
            {
                vuRow.IsActive = vuIsActive;
                string errorOut = string.Empty;
                objSetP.UpdateSlave(vuRow, ref errorOut);
            }


            objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
            Response.Redirect(Request.Url.AbsolutePath);


        }
    }
    #endregion
    protected void grdVerificationUnit_RowUpdating(object sender, GridViewUpdateEventArgs e)     //While EDITING
    {
        try
        {
            _verificationMessage = string.Empty;
            lblVerificationMsg.Text = string.Empty;
            grdVerificationUnit.Caption = string.Empty;
            grdVerificationUnit.ShowFooter = true;
            // UpdateRowInGrid receives Activate as true on every edit; the edit row's controls are
            // passed so the presenter reads them itself.
            int id = Convert.ToInt32(grdVerificationUnit.DataKeys[e.RowIndex].Value.ToString());

            Label ddlProtocol = (Label)grdVerificationUnit.Rows[e.RowIndex].FindControl("lblProtocol");
            TextBox txtServer = (TextBox)grdVerificationUnit.Rows[e.RowIndex].FindControl("txtServer");
            TextBox txtPortNumber = (TextBox)grdVerificationUnit.Rows[e.RowIndex].FindControl("txtPortNumber");
            Label lblServiceName = (Label)grdVerificationUnit.Rows[e.RowIndex].FindControl("lblServiceName");
            bool Activate = true;

            
            objSetP.UpdateRowInGrid(id, ddlProtocol, txtServer, txtPortNumber, lblServiceName, Activate, ref _verificationMessage);
            if (_verificationMessage != "")
            {
                SetMessage(true, _verificationMessage, grdVerificationUnit);
            }
            // The row leaves edit mode even when the presenter reported an error; the message
            // stays in the caption.
            grdVerificationUnit.EditIndex = -1;
            objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
        }
        catch (Exception ex)
        {
            lblVerificationMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    #region Users
    /// <summary>
    /// User Methods
    /// </summary>
    protected void grdViewUser_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        // Changing page also cancels any edit, since an edit index is a row position on the
        // current page and would point at another user on the new page.
        grdViewUser.Caption = string.Empty;
        lblUserMsg.Text = string.Empty;
        try
        {
            grdViewUser.ShowFooter = true;
            grdViewUser.PageIndex = e.NewPageIndex;
            grdViewUser.EditIndex = -1;
            objUp.BindGrid(grdViewUser, ref _userMessage, showAllUsersRow);
        }
        catch (Exception ex)
        {
            lblUserMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    protected void grdViewUser_RowCancelingEdit(object sender, GridViewCancelEditEventArgs e)
    {
        lblUserMsg.Text = string.Empty; try
        {
            grdViewUser.ShowFooter = true;
            grdViewUser.EditIndex = -1;
            objUp.BindGrid(grdViewUser, ref _userMessage, showAllUsersRow);
        }
        catch (Exception ex)
        {
            lblUserMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    protected void grdViewUser_RowCreated(Object sender, GridViewRowEventArgs e)
    {
        // Fills the user-type and notification dropdowns of the footer and empty-data add rows
        // whenever those rows are created, which includes rows rebuilt on postback, so the add
        // form has its items when the add handlers run.
        if (e.Row.RowType == DataControlRowType.Footer)
        {
            if (e.Row.RowState != DataControlRowState.Edit)
            {
                DropDownList ddlUserTypeInFooter = (DropDownList)e.Row.FindControl("ddlFooterUserType");
                if (ddlUserTypeInFooter != null)
                {
                    objUp.BindDropDownInFooter(ddlUserTypeInFooter, ref _userMessage);
                }
                DropDownList ddlNotificationTypeInFooter = (DropDownList)e.Row.FindControl("ddlFooterNotificationType");
                if (ddlNotificationTypeInFooter != null)
                {
                    objUp.BindNotificationTypeDropDown(ddlNotificationTypeInFooter, ref _userMessage);
                }

            }
        }
        else if (e.Row.RowType == DataControlRowType.EmptyDataRow)
        {
            DropDownList ddlUserType = ((DropDownList)e.Row.FindControl("ddlEmptyUserType"));
            if (ddlUserType != null)
            {
                objUp.BindDropDownInFooter(ddlUserType, ref _userMessage);
            }
            DropDownList ddlNotificationType = ((DropDownList)e.Row.FindControl("ddlEmptyNotificationType"));
            if (ddlNotificationType != null)
            {
                objUp.BindNotificationTypeDropDown(ddlNotificationType, ref _userMessage);
            }
        }
    }

    protected void grdViewUser_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // Runs only for a signed-in session and only for rows in edit mode. The test is bitwise
        // because RowState combines flags: an alternating row in edit mode has Alternate | Edit =
        // 1 | 4 = 5, and 5 & 4 is above 0.
        if (Session["UserId"] != null)
        {
            try
            {
                if (((e.Row.RowState & DataControlRowState.Edit) > 0))
                {

                    bool isActive = System.Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "IsActive"));
                    long userId = Convert.ToInt64(grdViewUser.DataKeys[Convert.ToInt32(e.Row.RowIndex)].Value);

                    RadioButtonList rbtnActive = (e.Row.FindControl("rblActive")) as RadioButtonList;
                    if (rbtnActive != null)
                    {
                        if (isActive == true)
                        {
                            // Item 0 is the active choice and item 1 the inactive one; on the
                            // signed-in user's own row the inactive choice is disabled, so the
                            // account in use cannot be deactivated from here.
                            rbtnActive.Items[0].Selected = true;

                            if (Convert.ToInt64(Session["UserId"]) == userId)// In menas Current
                            {
                                rbtnActive.Items[1].Enabled = false;
                            }
                            else
                            {
                                rbtnActive.Items[1].Enabled = true;
                            }
                        }
                        else
                        {
                            rbtnActive.Items[1].Selected = true;
                        }
                    }

                    // The attach-PDF list uses the same order: item 0 for on, item 1 for off.
                    bool IsAttachPDFActive = System.Convert.ToBoolean(DataBinder.Eval(e.Row.DataItem, "AttachPDF"));
                    RadioButtonList rbtnAttachPDF = (e.Row.FindControl("rblAttachPDFActive")) as RadioButtonList;
                    if (rbtnAttachPDF != null)
                    {
                        if (IsAttachPDFActive == true)
                        {
                            rbtnAttachPDF.Items[0].Selected = true;
                        }
                        else
                        {
                            rbtnAttachPDF.Items[1].Selected = true;
                        }

                    }

                    DropDownList ddlUserType = ((DropDownList)e.Row.FindControl("ddlUserType"));
                    if (ddlUserType != null)
                    {
                        objUp.BindDropDownInFooter(ddlUserType, ref _userMessage);
                        // A null UserTypeId falls back to 1; the signed-in user's own type
                        // dropdown is disabled, so an admin cannot change their own role here.
                        int userType = Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "UserTypeId") == null ? (object)1 : DataBinder.Eval(e.Row.DataItem, "UserTypeId"));
                        ddlUserType.SelectedValue = userType.ToString();
                        string currentuserType = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "usertype")).Trim().ToLower();

                        if (Convert.ToInt64(Session["UserId"]) == userId)
                        {
                            ddlUserType.Enabled = false;
                        }
                        else
                        {
                            ddlUserType.Enabled = true;
                        }
                    }

                    DropDownList ddlNotificationType = ((DropDownList)e.Row.FindControl("ddlNotificationType"));
                    if (ddlNotificationType != null)
                    {
                        objUp.BindNotificationTypeDropDown(ddlNotificationType, ref _userMessage);
                        // A null NotificationTypeId falls back to 1; unlike the user type, the
                        // notification choice stays editable on every row.
                        int notificationType = Convert.ToInt32(DataBinder.Eval(e.Row.DataItem, "NotificationTypeId") == null ? (object)1 : DataBinder.Eval(e.Row.DataItem, "NotificationTypeId"));
                        ddlNotificationType.SelectedValue = notificationType.ToString();
                        string userType = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "usertype"));

                        ddlNotificationType.Enabled = true;
                    }

                }
            }
            catch (Exception ex)
            {
                lblUserMsg.Text = ex.Message;
                EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
            }
        }
    }

    protected void grdViewUser_RowEditing(object sender, GridViewEditEventArgs e)
    {
        grdViewUser.Caption = string.Empty;
        try
        {
            grdViewUser.EditIndex = e.NewEditIndex;
            grdViewUser.ShowFooter = false;
            objUp.BindGrid(grdViewUser, ref _userMessage, showAllUsersRow);

        }
        catch (Exception ex)
        {
            lblUserMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    protected void grdViewUser_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
        try
        {
            lblUserMsg.Text = string.Empty;
            _userMessage = string.Empty;
            grdViewUser.Caption = string.Empty;
            grdViewUser.ShowFooter = true;

            // Finds the edit row's controls by id and passes them to the presenter, which reads
            // them itself.
            TextBox txtUserName = (grdViewUser.Rows[e.RowIndex].FindControl("txtUserName")) as TextBox;
            TextBox txtFirstName = (grdViewUser.Rows[e.RowIndex].FindControl("txtFirstName")) as TextBox;
            TextBox txtLastName = (grdViewUser.Rows[e.RowIndex].FindControl("txtLastName")) as TextBox;
            TextBox txtEmail = (grdViewUser.Rows[e.RowIndex].FindControl("txtEmail")) as TextBox;
            TextBox txtPassword = (grdViewUser.Rows[e.RowIndex].FindControl("txtEditPassword")) as TextBox;
            DropDownList ddlUserType = (grdViewUser.Rows[e.RowIndex].FindControl("ddlUserType")) as DropDownList;
            DropDownList ddlNotificationType = (grdViewUser.Rows[e.RowIndex].FindControl("ddlNotificationType")) as DropDownList;

            RadioButtonList rbtnActive = (grdViewUser.Rows[e.RowIndex].FindControl("rblActive")) as RadioButtonList;
            RadioButtonList rbtnAttachPDF = (grdViewUser.Rows[e.RowIndex].FindControl("rblAttachPDFActive")) as RadioButtonList;

            // Radio value "0" maps to false and any other value to true, matching the item order
            // set in grdViewUser_RowDataBound.
            long lUserId = System.Convert.ToInt64(grdViewUser.DataKeys[System.Convert.ToInt32(e.RowIndex)].Value);

            objUp.UpdateRowInGrid(
                   lUserId,
                   txtUserName,
                   txtPassword,
                   txtFirstName,
                   txtLastName,
                   txtEmail,
                   rbtnAttachPDF.SelectedValue == "0" ? false : true,
                   ddlUserType,
                   ddlNotificationType,
                   rbtnActive.SelectedValue == "0" ? false : true,
                   lUserId,
                   ref _userMessage);

            
            txtEmail.BackColor = Color.White;
            // An error mentioning "email" in any case keeps the row in edit mode, clears the email
            // box and tints it khaki for another try; any other result ends editing and rebinds
            // the grid.
            if (-1 < _userMessage.IndexOf("email", StringComparison.InvariantCultureIgnoreCase))
            {
                txtEmail.Text = string.Empty;
                lblUserMsg.Text = _userMessage;
                txtEmail.BackColor = Color.Khaki;
            }
            else
            {
                grdViewUser.EditIndex = -1;
                objUp.BindGrid(grdViewUser, ref _userMessage, showAllUsersRow);
            }

        }
        catch (Exception ex)
        {
            lblUserMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }
    #endregion

    #region Custom Report XSL methods
    protected void grdCustomReportsXSL_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
    }
    protected void grdCustomReportsXSL_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        // This local shadows the property and is read from stored settings, so the grid follows
        // the saved mode rather than the ViewState copy; mode "1" means the client selector.
        bool isServerFileSelector = true;
        if (CommonProcess.Instance.GetBrowserControlMode().Equals("1"))// if its client file selector
        {
            isServerFileSelector = false;
        }

        showHideGridViewFileSelector(e, "customResutlsXSLFilePath", isServerFileSelector);

        GridViewRow currentRow = e.Row;

        // In the first data row the controls of the fourth column are hidden, so that entry has no
        // actions from that column.
        if ((currentRow.RowType == DataControlRowType.DataRow) && currentRow.Cells[3] != null)
        {
            if (currentRow.RowIndex == 0)
            {
                foreach (Control ctrl in currentRow.Cells[3].Controls)
                {
                    ctrl.Visible = false;
                }
            }
        }
    }

    protected void grdCustomReportsXSL_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        grdCustomReportsXSL.Caption = string.Empty;
        try
        {
            grdCustomReportsXSL.ShowFooter = true;
            // The row's data key is the item id. Errors are reported through _verificationMessage
            // and lblVerificationMsg, which the verification-unit section also uses.
            int id = Convert.ToInt32(grdCustomReportsXSL.DataKeys[Convert.ToInt32(e.RowIndex)].Value);
            TextBox _labelControl = (TextBox)grdCustomReportsXSL.Rows[e.RowIndex].FindControl("lblCustomXSLID");
            objCR.DeleteItem(id, ref _verificationMessage);
            if (_verificationMessage != "")
            {
                SetMessage(true, _verificationMessage, grdCustomReportsXSL);
            }
            objCR.BindGrid(grdCustomReportsXSL, ref _verificationMessage);
        }
        catch (Exception ex)
        {
            lblVerificationMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }
    protected void grdCustomReportsXSL_RowUpdating(object sender, GridViewUpdateEventArgs e)
    {
    }
    #endregion

    protected void grdCustomReportsXSL_RowCreated(object sender, GridViewRowEventArgs e)
    {
    }
    #region VU click Events

    protected void btnVerificationAdd_Click(object sender, EventArgs e)
    {
        try
        {

            _verificationMessage = string.Empty;
            grdVerificationUnit.Caption = string.Empty;

            // Reads the add form from the verification grid's footer. A positive result from
            // AddRowInGrid redirects the page to itself; a zero or negative result shows the
            // presenter's message in the caption.
            Label ddlProtocol = (Label)grdVerificationUnit.FooterRow.FindControl("lblProtocol");
            TextBox txtServer = (TextBox)grdVerificationUnit.FooterRow.FindControl("txtServer");
            TextBox txtPortNumber = (TextBox)grdVerificationUnit.FooterRow.FindControl("txtPortNumber");
            Label lblServiceName = (Label)grdVerificationUnit.FooterRow.FindControl("lblServiceName");
            bool Activate = true;
            int result;
            result = objSetP.AddRowInGrid(ddlProtocol, txtServer, txtPortNumber, lblServiceName, Activate, ref _verificationMessage);
            if (result > 0)
            {
                Response.Redirect(Request.Url.AbsolutePath);
                SetMessage(true, "Data Added Successfully", grdVerificationUnit);
                objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
            }
            else
            {
                SetMessage(true, _verificationMessage, grdVerificationUnit);
            }
        }
        catch (Exception ex)
        {
            lblVerificationMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }

    }
    protected void btnVerificationAddInner_Click(Object sender, ImageClickEventArgs e)
    {
        try
        {
            _verificationMessage = string.Empty;
            grdVerificationUnit.Caption = string.Empty;

            // Same add from the empty-data template shown when the grid has no rows: the image
            // button's NamingContainer is that template row and its controls carry the "Empty"
            // ids. The grid is rebound in place instead of redirecting.
            Label ddlProtocol = (Label)((ImageButton)sender).NamingContainer.FindControl("lblEmptyProtocolName");
            TextBox txtServer = (TextBox)((ImageButton)sender).NamingContainer.FindControl("txtEmptyHostName");
            TextBox txtPortNumber = (TextBox)((ImageButton)sender).NamingContainer.FindControl("txtEmptyPortNumber");
            Label lblServiceName = (Label)((ImageButton)sender).NamingContainer.FindControl("lblEmptyServiceName");
            bool Activate = true;
            int result;
            result = objSetP.AddRowInGrid(ddlProtocol, txtServer, txtPortNumber, lblServiceName, Activate, ref _verificationMessage);
            objSetP.BindGrid(grdVerificationUnit, ref _verificationMessage);
            if (result > 0)
            {
                SetMessage(true, "Data Added Successfully", grdVerificationUnit);
            }
            else
            {
                SetMessage(true, _verificationMessage, grdVerificationUnit);
            }
        }
        catch (Exception ex)
        {
            lblVerificationMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }
    #endregion
    #region User ClickEvents
    protected void btnUserAdd_Click(object sender, EventArgs e)
    {
        try
        {
            _userMessage = string.Empty;
            grdViewUser.Caption = string.Empty;

            // Username_ServerValidate must have passed for the footer's user name; otherwise the
            // handler returns without adding.
            CustomValidator cusValTxtFooterUsername = (CustomValidator)grdViewUser.FooterRow.FindControl("cusValTxtFooterUsername");
            if (!cusValTxtFooterUsername.IsValid) return;

            long lUserId;
            TextBox txtUserName = (TextBox)grdViewUser.FooterRow.FindControl("txtFooterUserName");
            TextBox txtFirstName = (TextBox)grdViewUser.FooterRow.FindControl("txtFooterFirstName");
            TextBox txtLastName = (TextBox)grdViewUser.FooterRow.FindControl("txtFooterLastName");
            TextBox txtEmail = (TextBox)grdViewUser.FooterRow.FindControl("txtFooterEmail");
            TextBox txtPassword = (TextBox)grdViewUser.FooterRow.FindControl("txtFooterPassword");
            DropDownList ddlUserType = (DropDownList)grdViewUser.FooterRow.FindControl("ddlFooterUserType");
            DropDownList ddlNotificationType = (DropDownList)grdViewUser.FooterRow.FindControl("ddlFooterNotificationType");
            RadioButtonList rbtnAttachPDF = (RadioButtonList)grdViewUser.FooterRow.FindControl("rblFooterAttachPDFActive");

            // AddUser sets lUserId to the new id, above 0 on success. On failure the message
            // decides what is marked: text containing "email" clears and tints the email box, text
            // containing "user" does the same to the user name box, both case-insensitive and both
            // possible for one message, and the message is placed in the matching required-field
            // validator.
            objUp.AddUser(txtUserName, txtPassword, txtFirstName, txtLastName, txtEmail, rbtnAttachPDF.SelectedValue == "0" ? false : true, ddlUserType, ddlNotificationType, ref _userMessage, out lUserId);

            if (lUserId > 0)
            {
                grdViewUser.EditIndex = -1;
                objUp.BindGrid(grdViewUser, ref _userMessage, showAllUsersRow);
                SetMessage(true, "User Added Successfully", grdViewUser);
                Response.Redirect(Request.Url.AbsolutePath);
            }
            else
            {
                txtEmail.BackColor = Color.White;
                txtUserName.BackColor = Color.White;

                if (-1 < _userMessage.IndexOf("email", StringComparison.InvariantCultureIgnoreCase))
                {
                    txtEmail.Text = string.Empty;
                    RequiredFieldValidator reqFooterEmail = (RequiredFieldValidator)grdViewUser.FooterRow.FindControl("reqFooterEmail");
                    reqFooterEmail.ErrorMessage = _userMessage;
                    txtEmail.BackColor = Color.Khaki;
                }

                if (-1 < _userMessage.IndexOf("user", StringComparison.InvariantCultureIgnoreCase))
                {
                    txtUserName.Text = string.Empty;
                    RequiredFieldValidator reqFooterUserName = (RequiredFieldValidator)grdViewUser.FooterRow.FindControl("reqFooterUserName");
                    reqFooterUserName.ErrorMessage = _userMessage;
                    txtUserName.BackColor = Color.Khaki;
                }
            }
        }
        catch (Exception ex)
        {
            lblUserMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }

    protected void btnUserAddInner_Click(object sender, ImageClickEventArgs e)
    {
        try
        {
            _userMessage = string.Empty;
            grdViewUser.Caption = string.Empty;

            // Same flow as btnUserAdd_Click for the empty-data template, whose controls are found
            // through the image button's NamingContainer; on success it rebinds in place instead
            // of redirecting.
            CustomValidator cusValTxtUsername = (CustomValidator)((ImageButton)sender).NamingContainer.FindControl("cusValTxtUsername");
            if (!cusValTxtUsername.IsValid) return;

            long lUserId;

            TextBox txtUserName = (TextBox)((ImageButton)sender).NamingContainer.FindControl("txtEmptyUserName");
            TextBox txtFirstName = (TextBox)((ImageButton)sender).NamingContainer.FindControl("txtEmptyFirstName");
            TextBox txtLastName = (TextBox)((ImageButton)sender).NamingContainer.FindControl("txtEmptyLastName");
            TextBox txtEmail = (TextBox)((ImageButton)sender).NamingContainer.FindControl("txtEmptyEmail");
            TextBox txtPassword = (TextBox)((ImageButton)sender).NamingContainer.FindControl("txtEmptyPassword");
            DropDownList ddlUserType = (DropDownList)((ImageButton)sender).NamingContainer.FindControl("ddlEmptyUserType");
            DropDownList ddlNotificationType = (DropDownList)((ImageButton)sender).NamingContainer.FindControl("ddlEmptyNotificationType");
            RadioButtonList rbtnAttachPDF = (RadioButtonList)((ImageButton)sender).NamingContainer.FindControl("rblEmptyAttachPDFActive");

            objUp.AddUser(txtUserName, txtPassword, txtFirstName, txtLastName, txtEmail,rbtnAttachPDF.SelectedValue == "0" ? false : true ,ddlUserType, ddlNotificationType, ref _userMessage, out lUserId);

            if (lUserId > 0)
            {
                grdViewUser.EditIndex = -1;
                objUp.BindGrid(grdViewUser, ref _userMessage, showAllUsersRow);
                SetMessage(true, "User Added Successfully", grdViewUser);
            }
            else
            {
                txtEmail.BackColor = Color.White;
                txtUserName.BackColor = Color.White;
                if (-1 < _userMessage.IndexOf("email", StringComparison.InvariantCultureIgnoreCase))
                {
                    txtEmail.Text = string.Empty;
                    RequiredFieldValidator reqtxtEmptyEmail = (RequiredFieldValidator)((ImageButton)sender).NamingContainer.FindControl("reqtxtEmptyEmail");
                    reqtxtEmptyEmail.ErrorMessage = _userMessage;
                    txtEmail.BackColor = Color.Khaki;
                }

                if (-1 < _userMessage.IndexOf("user", StringComparison.InvariantCultureIgnoreCase))
                {
                    txtUserName.Text = string.Empty;
                    RequiredFieldValidator reqtxtEmptyUserName = (RequiredFieldValidator)((ImageButton)sender).NamingContainer.FindControl("reqtxtEmptyUserName");
                    reqtxtEmptyUserName.ErrorMessage = _userMessage;
                    txtUserName.BackColor = Color.Khaki;
                }
            }
        }
        catch (Exception ex)
        {
            lblUserMsg.Text = ex.Message;
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
    }
    #endregion

    /// <summary>
    /// Save the default location on Selection of Settings or Default Path location
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDefaultLocationSave_Click(object sender, EventArgs e)
    {
        // A null path is ignored without any message; any other path, an empty one included, is
        // saved and confirmed in green.
        if (ServerFileSelectorDefaultPathSelector.Path != null)
        {
            CommonProcess.Instance.SetServerFileSelectorDefaultLocation(ServerFileSelectorDefaultPathSelector.Path);
            lblDefaultPathSaveMsg.Text = "Successfully saved";
            lblDefaultPathSaveMsg.ForeColor = Color.Green;
        }
    }

    protected void idbtnGrowingFileSettingsSave_Click(object sender, EventArgs e)
    {
        // Parses the interval text and saves it; text that is not an integer leaves i at 0, so for
        // example "abc" saves 0. Only a null Text skips the save.
        string val = growingfileinterval.Text;
        int i = 0;
        if (val != null)
        {
            int.TryParse(val, out i);
            IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.SetGrowingFileStabilizationInterval(i);
        }
    }

    #region Custom Report XSL functions
    protected void btnCustomXSLAdd_Click(object sender, EventArgs e)
    {
        string _result = "";
        // Names equal to "default" in any case are refused without a message. The path comes from
        // the grid row's server or client selector according to isServerFileSelector, the item is
        // stored as active, and the grid is rebound.
        string newKeyName = ((TextBox)((LinkButton)sender).NamingContainer.FindControl("txtCustomXSLName")).Text;
        if (!newKeyName.ToLower().Equals("default"))
        {
            bool isActive = true;
            string keyValue = string.Empty;

            if (isServerFileSelector)
            {
                keyValue = extensionUC.Path(((LinkButton)sender).NamingContainer.FindControl("customResutlsXSLFilePath") as UserControl_ServerFileSelector);
            }
            else
            {
                keyValue = extensionUC.Path(((LinkButton)sender).NamingContainer.FindControl("c_customResutlsXSLFilePath") as UserControl_FileSelector);
            }
            
            objCR.AddItem(newKeyName, keyValue, isActive, ref _result);
            objCR.BindGrid(grdCustomReportsXSL, ref _verificationMessage);
        }
    }

    #endregion
    #region Private Methods

    /// <summary>
    /// With show true, writes the message as a green caption on the verification or user grid,
    /// chosen by the grid's ID; a grid with another ID gets no caption.
    /// </summary>
    private void SetMessage(bool show, string Message, GridView grdMessage)
    {
        if (show)
        {
            if (grdMessage.ID == "grdVerificationUnit")
            {
                grdVerificationUnit.Caption = "<font color=Green>" + Message + "</font>";
            }
            else if (grdMessage.ID == "grdViewUser")
            {
                grdViewUser.Caption = "<font color=Green>" + Message + "</font>";
            }
        }
        else
        {
            grdVerificationUnit.Caption = string.Empty;

        }
    }

    //Check for Permission for ADMIN.
    private void CheckUserType()
    {
        // Only a session whose UserType, trimmed and lower-cased, equals "admin" stays; a missing
        // or different value is sent to Login.aspx.
        if (Session["UserType"] == null || (Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin"))
        {
            Response.Redirect("Login.aspx");
        }
    }
    protected void btnSendTestEmail_Click(object sender, EventArgs e)
    {
        // A blank or whitespace address is refused before any presenter call; otherwise the result
        // of SendTestEmail picks the green or red message.
        string toEmail = txtToEmailId.Text;
        if (String.IsNullOrWhiteSpace(toEmail))
        {
            lblTestEmailMsg.Text = "Please enter valid value in 'To Email ID' field.";
            lblTestEmailMsg.ForeColor = System.Drawing.Color.Red;
            return;
        }
        SettingsPresenter objsp = new SettingsPresenter();
        bool isTestMailSent = objsp.SendTestEmail(toEmail);
        if (isTestMailSent)
        {
            lblTestEmailMsg.Text = "Test email sent successfully.";
            lblTestEmailMsg.ForeColor = System.Drawing.Color.Green;
        }
        else
        {
            lblTestEmailMsg.Text = "Failed to send test email";
            lblTestEmailMsg.ForeColor = System.Drawing.Color.Red;
        }
    }

    protected void btnEmailSave_Click(object sender, EventArgs e)
    {
        // Collects the SMTP form. Authentication mode is 0 for default credentials and 1 for
        // anonymous, staying 0 if neither radio is checked; connection security is 2 for TLS and 0
        // otherwise.
        string serverIPAddress = txtSMTPServerIPAddress.Text;
        string emailId = txtFromEmailId.Text;
        string portNumber = txtSMTPPortNumber.Text;
        byte authenticationmode = 0;
        string emailusername = txtEmailUser.Text;
        string emailpassword = txtEmailPassword.Text;
        byte connectionsecurityMode = 0;
        string emailSubjectFormat = emailSubjectFormatText.Text;

        if (sendUsingDefaultCredentials.Checked)
        {
            authenticationmode = 0; // Default Credentials
        }
        else if (sendAnonymously.Checked)
        {
            authenticationmode = 1; // anonymous User
        }

        if (connectionTypeTls.Checked)
        {
            connectionsecurityMode = 2; // TLS
        }
        else
        {
            connectionsecurityMode = 0;
        }

        // Server, from-address and port are required; each empty one shows its own red label, so
        // every missing field is reported in one pass, and nothing is saved while any is missing.
        bool anyErrors = false;
        lblErrorSMTPServer.Visible = false;
        lblErrorSMTPEmail.Visible = false;
        lblErrorSMTPPort.Visible = false;

        if (serverIPAddress == "")
        {
            lblErrorSMTPServer.Text = "Enter server ip address";
            lblErrorSMTPServer.Visible = true;
            lblErrorSMTPServer.ForeColor = System.Drawing.Color.Red;
            anyErrors = true;
        }
        if (emailId == "")
        {
            lblErrorSMTPEmail.Text = "Enter email id";
            lblErrorSMTPEmail.Visible = true;
            lblErrorSMTPEmail.ForeColor = System.Drawing.Color.Red;
            anyErrors = true;
        }
        if (portNumber == "")
        {
            lblErrorSMTPPort.Text = "Enter port number";
            lblErrorSMTPPort.Visible = true;
            lblErrorSMTPPort.ForeColor = System.Drawing.Color.Red;
            anyErrors = true;
        }

        if (!anyErrors)
        {

            bool saveStatus = false;

            SettingsPresenter objsp = new SettingsPresenter();
            string errorOut = string.Empty;

            saveStatus = objsp.SaveSMTPInfo(serverIPAddress, emailId,
                        portNumber, authenticationmode, emailusername, emailpassword,
                       connectionsecurityMode, emailSubjectFormat, ref errorOut);

            // On success the confirmation replaces any earlier field errors.
            if (saveStatus == true)
            {
                lblEmailMsg.Text = "Successfully saved";
                lblEmailMsg.ForeColor = System.Drawing.Color.Green;
                lblErrorSMTPServer.Visible = false;
                lblErrorSMTPEmail.Visible = false;
                lblErrorSMTPPort.Visible = false;
            }

        }
    } 
    #endregion



    /// <summary>
    ///     Commandhandler of the GridViewLicenses, this command is raised when a button is clicked
    ///     Commands which are sent by the buttons: 
    ///         -Activate
    ///         -Deactivate
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void GridViewLicenses_RowCommand(object sender, GridViewCommandEventArgs e)
    {
        //Get the rowIndex
        int rowIndex = Convert.ToInt32(e.CommandArgument);
        //Use it to get the row
        GridViewRow row = ((GridView)sender).Rows[rowIndex];

        // CommandArgument carries the row index, which is also passed to the license presenter to
        // identify the license. Each command writes the presenter's returned text into the license
        // message label, and the grid is rebound at the end to show the new state.
        string value = ((TextBox)((GridView)sender).Rows[rowIndex].FindControl("txtLicense")).Text;
        string errorMessage = string.Empty;
        //If the Activate button was pressed
        if (e.CommandName == "Activate")
        {
            lblLicenseErrorMessage.Text = objLicP.ActivateLicense(rowIndex, value);
        }
        //If the Deactivate button was pressed
        else if (e.CommandName == "Deactivate")
        {
            lblLicenseErrorMessage.Text = objLicP.DeactivateLicense(rowIndex);
        }
        else if (e.CommandName == "OfflineRequest")
        {
            string offlineActivationData;
            // An offline request that yields data stores it in Session["offlineActivationdata"]
            // and redirects to SaveLicenseRequest.aspx, which reads the request from there.
            lblLicenseErrorMessage.Text = objLicP.LicenceOfflineActivationRequest(rowIndex, value, out offlineActivationData);
            if (!String.IsNullOrEmpty(offlineActivationData))
            {
                Session["offlineActivationdata"] = offlineActivationData;
                Response.Redirect("SaveLicenseRequest.aspx");
            }
        }
        else if (e.CommandName == "OfflineActivation")
        {
            // Offline activation reads the whole uploaded file as text and passes it to the
            // presenter; with no uploaded file only the rebind happens.
            FileUpload fu = row.FindControl("fileOfflineActivation") as FileUpload;
            if (fu.HasFile)
            {
                StreamReader sr = new StreamReader(fu.FileContent);
                string value1 = sr.ReadToEnd();
                lblLicenseErrorMessage.Text = objLicP.LicenseOfflineActivation(rowIndex, value1);
            }
        }
        //Refresh the grid
        objLicP.BindGrid(grdViewLicenses, ref errorMessage);
    }


    protected void gridVUList_RowCommand(Object sender, GridViewCommandEventArgs e)
    {

    }

    /// <summary>
    /// Action while changing the value of file integrity
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ch_doFileIntegrity_CheckedChanged(object sender, EventArgs e)
    {
        // Saves the new state together with the session's user name, so Session["UserName"] must
        // be set; a missing entry throws on ToString. When the store fails, a red message appears
        // next to the box.
        CheckBox cBox = sender as CheckBox;
        string username = Session["UserName"].ToString();
        lbl_chIntegrityStatus.Text = "";
        if (!IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.SetCheckFileIntegrity(cBox.Checked, username))
        {
            lbl_chIntegrityStatus.ForeColor = Color.Red;
            lbl_chIntegrityStatus.Text = "\t\t\t\t\t " + "Operation failed...";
        }

    }

    protected void OnTick(object sender, EventArgs e)
    {

    }

    protected void btnToggleMultiCoreSupport_Click(object sender, EventArgs e)
    {
        // Flips the multicore setting, then stops the slave service, ends any VU processes still
        // running and starts the service again, each service wait capped at 10 000 ms. Stop and
        // start swallow their errors and time-outs, so the later steps run whatever happened
        // before.
        toggleMulticoreSupport();
        string serviceName = objSP.getSlaveServiceName();
        StopService(serviceName, (10 * 1000));
        terminateVU();
        StartService(serviceName, (10 * 1000));
    }

    protected void btnToggleEBUCodeMode_Click(object sender, EventArgs e)
    {
        ToggleEBUCoreMode();
    }

    protected void btnMD5HashCreation_Click(object sender, EventArgs e)
    {
        // Saves the checkbox state as it is; SaveMD5HashCreationModeValue does the same from
        // script.
        objSP.SetMD5HashOption(chkBoxMD5Hash.Checked);
    }

    /// <summary>
    /// To Toggle File selector option - Client side / server side
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnToggleFileSelector_Click(object sender, EventArgs e)
    {
        // Flips the stored mode; on success the page redirects to its own path, so every paired
        // selector is rebuilt for the new mode on a fresh first load.
        bool isFileBrowserModeChanged = toggleBrowseControlMode();

        if (isFileBrowserModeChanged)
        {
            Response.Redirect(Request.Path);
        }
    }

    protected void Username_ServerValidate(object source, ServerValidateEventArgs args)
    {
        // Rejects any name containing a single or double quote, backslash, angle bracket,
        // ampersand, asterisk, semicolon, parenthesis or comma, so "a;b" fails and "user_1"
        // passes. An empty value leaves IsValid as it came, for the required-field validators to
        // handle.
        if (args.Value.Length > 0)
        {
            CustomValidator c = (CustomValidator)source;
            string username = args.Value;
            char[] invalidchars = { '\'', '\\', '\"', '<', '>', '&', '*', ';', '(', ')',',' };
            if (username.IndexOfAny(invalidchars) != -1)
            {
                args.IsValid = false;
                c.IsValid = false;
            }
            else
            {
                args.IsValid = true;
                c.IsValid = true;
            }

        }
    }

    #region  Scheduled Job Deletion

    protected void ValidateScheduleJobsNoOfDays(object sender, ServerValidateEventArgs args)
    {
        // Checked only while scheduled deletion is enabled. The trimmed text must be an integer
        // from 1 to 999: " 30 " passes, while "", "0", "1000" and "ten" fail, each with its own
        // message.
        bool isScheduleDeletionEnabled = EnableJobDeletionCheck.Checked;
        int noOfDays = 0;
        string noOfDaysNumber = noOfDaysOlder.Text;
        noOfDaysNumber = noOfDaysNumber.Trim();

        args.IsValid = true;

        if (isScheduleDeletionEnabled)
        {
            if (string.IsNullOrWhiteSpace(noOfDaysNumber))
            {
                schJobsNoOfDaysValidator.ErrorMessage = "No of days cannot be empty. Please enter no of days. Valid values are between 1 and 999";
                args.IsValid = false;
            }
            else
            {
                if (!int.TryParse(noOfDaysNumber, out noOfDays))
                {
                    schJobsNoOfDaysValidator.ErrorMessage = "Please enter a valid no of days. Valid values are between 1 and 999";
                    args.IsValid = false;
                    return;
                }
        
                if(noOfDays < 1 || noOfDays > 999)
                {
                    schJobsNoOfDaysValidator.ErrorMessage = "Please enter a valid no of days. Valid values are between 1 and 999";
                    args.IsValid = false;
                }        
            }
        }
    }


    protected void ValidateScheduleJobsDeletiontime(object sender, ServerValidateEventArgs args)
    {
        // Checked only while scheduled deletion is enabled; a blank time or one longer than five
        // characters fails at once.
        bool isScheduleDeletionEnabled = EnableJobDeletionCheck.Checked;
        string dtime = deletionTime.Text;
        dtime = dtime.Trim();

        args.IsValid = true;

        if(isScheduleDeletionEnabled)
        {
            if(string.IsNullOrWhiteSpace(dtime) || dtime.Length > 5)
            {
                schJobsDeletionTimeValidator.ErrorMessage = "Please enter a valid time for deletion. Time should be in HH:MM format";
                args.IsValid = false;
                return;
            }

            // The colon must be the second or third character, so "7:05" and "07:05" pass this
            // step while ":30" and "123:4" do not. The split must give exactly two parts, both
            // integers, with hour 0 to 23 and minute 0 to 59: "7:05" gives hour 7 and minute 5 and
            // is valid, "24:00" fails the range test, and "7:5:1" fails the two-part test.
            int coloidx = dtime.IndexOf(':');

            if((coloidx == 1) || (coloidx == 2))
            {
                string[]res = dtime.Split(new char[]{':'}, StringSplitOptions.None);
                if(res.Length == 2)
                {
                    int hr = 0;
                    int min = 0;
                    bool isHr = int.TryParse(res[0], out hr);
                    bool isMin = int.TryParse(res[1], out min);

                    if(isHr)
                    {
                        if(isMin)
                        {
                            if((hr >= 0) && (hr < 24) && (min >= 0) && (min  < 60))
                            {
                                //Ok
                                dtime = string.Format("{0:D2}:{1:D2}", hr, min);
                            }
                            else
                            {
                                schJobsDeletionTimeValidator.ErrorMessage = "Please enter a valid time for deletion. Hour sould be 00 to 23 and Minute should be 00 to 59";
                                args.IsValid = false;
                            }
                        }
                        else
                        {
                            schJobsDeletionTimeValidator.ErrorMessage = "Please enter a valid time for deletion. Time should be in HH:MM format";
                            args.IsValid = false;
                        }
                    }
                    else
                    {
                        schJobsDeletionTimeValidator.ErrorMessage = "Please enter a valid time for deletion. Time should be in HH:MM format";
                        args.IsValid = false;
                    }

                }
                else
                {
                    schJobsDeletionTimeValidator.ErrorMessage = "Please enter a valid time for deletion. Time should be in HH:MM format";
                    args.IsValid = false;
                }                
            }   
            else
            {
                schJobsDeletionTimeValidator.ErrorMessage = "Please enter a valid time for deletion. Time should be in HH:MM format";
                args.IsValid = false;
            }
        }
    }

    protected void ValidateScheduleJobsBackupFolderPath(object sender, ServerValidateEventArgs args)
    {
        // Checked only when deletion, report deletion and backup are all enabled. The folder is
        // read from the selector of the current mode and must be non-blank, not an http or ftp
        // location, and an existing directory.
        bool isScheduleDeletionEnabled = EnableJobDeletionCheck.Checked;
        bool deleteJobFolder = DeleteJobReportCheck.Checked;
        bool isJobBackupEnabled = BackupDeletedJobsCheck.Checked;
        string backupLocation = string.Empty;
        args.IsValid = true;

        if(isServerFileSelector)
        {
            backupLocation = ScheduledDeleteServerFileSelector.Path;
        }
        else
        {
            backupLocation = ScheduledDeleteFileSelector.Path;
        }

        if(isScheduleDeletionEnabled)
        {
            if(deleteJobFolder)
            {
                if(isJobBackupEnabled)
                {
                    if(string.IsNullOrWhiteSpace(backupLocation))
                    {
                        schJobsBackupPathValidator.ErrorMessage = "Backup file location is invalid. Please enter a valid file path";
                        args.IsValid = false;
                        return;
                    }

                    if(PathExtensions.IsHttp(backupLocation) || PathExtensions.IsFtp(backupLocation))
                    {
                        schJobsBackupPathValidator.ErrorMessage = "Backup file location is invalid. Http and Ftp protocols are not supported";
                        args.IsValid = false;
                        return;
                    }

                    // Directory.Exists runs on the web server, so the folder must be reachable
                    // from that machine.
                    if(!Directory.Exists(backupLocation))
                    {
                        schJobsBackupPathValidator.ErrorMessage = "Backup file location does not exist. Please provide an existing folder location";
                        args.IsValid = false;
                    }
                }
            }            
        }
    }

    protected void btnScheduleJobDeleteSave_Click(object sender, EventArgs e) 
    {
        // Page.IsValid includes the three scheduled-deletion validators above; any failure stops
        // the save.
        if(!Page.IsValid)
        {
            return;
        }

        // Starts from the stored values, so a field whose section is switched off keeps its stored
        // value: with deletion disabled only the enable flag changes, and with deletion on but
        // report deletion off the backup flag and folder stay as stored.
        Dictionary<string, string> prevDeletionInfo = objSP.GetScheduledJobDeletionInfo();
        bool enableScheduledJobDeletion = bool.TrueString.Equals(prevDeletionInfo.GetValueFromKey("EnableScheduledJobDeletion"));
        string noOfDaysOlderJobs = prevDeletionInfo.GetValueFromKey("NoOfDaysOlderJobs");
        string scheduledDeletionTime = prevDeletionInfo.GetValueFromKey("ScheduledDeletionTime");
        bool deleteJobReport = bool.TrueString.Equals(prevDeletionInfo.GetValueFromKey("DeleteJobReport"));
        bool backupDeletedJobsReport = bool.TrueString.Equals(prevDeletionInfo.GetValueFromKey("BackupDeletedJobsReport"));
        string backupReportLocation = prevDeletionInfo.GetValueFromKey("BackupReportLocation");

        enableScheduledJobDeletion = EnableJobDeletionCheck.Checked;
        if(enableScheduledJobDeletion)
        {
            noOfDaysOlderJobs = noOfDaysOlder.Text;
            if(noOfDaysOlderJobs != null)
            {
                noOfDaysOlderJobs = noOfDaysOlderJobs.Trim();
            }

            scheduledDeletionTime = deletionTime.Text;
            if(scheduledDeletionTime != null)
            {
                scheduledDeletionTime = scheduledDeletionTime.Trim();
            }

            deleteJobReport = DeleteJobReportCheck.Checked;
            if(deleteJobReport)
            {
                backupDeletedJobsReport = BackupDeletedJobsCheck.Checked;

                if(backupDeletedJobsReport)
                {
                    if(isServerFileSelector)
                    {
                        backupReportLocation = ScheduledDeleteServerFileSelector.Path;
                    }
                    else
                    {
                        backupReportLocation = ScheduledDeleteFileSelector.Path;
                    }
                }
            }
        }

        objSP.SaveScheduledJobDeletionInfo(enableScheduledJobDeletion, noOfDaysOlderJobs, scheduledDeletionTime,
                                            deleteJobReport, backupDeletedJobsReport, backupReportLocation);

    }

    #endregion

    private void toggleMulticoreSupport()
    {
        // The presenter's reply becomes the label text; timer1 runs only while that text reads "In
        // progress...".
        lblMulticoreSupport.Text = objSP.toggleMultiCore();

        bool val = lblMulticoreSupport.Text != "In progress...";
        timer1.Enabled = !val;
    }

    private void ToggleEBUCoreMode()
    {
        // Flips the stored EBU display mode between "1" and "0" by writing 0 or 1. timer1 then
        // runs only while lblEBUCodeMode reads "In progress...".
        if (objSP.GetEBUTestCodeDisplayMode() == "1")
        {
            //Switch from master to test code mode
            objSP.SetEBUTestCodeDisplayMode(0);
        }
        else
        {
            //Switch from test code to master code mode
            objSP.SetEBUTestCodeDisplayMode(1);
        }

        bool val = lblEBUCodeMode.Text != "In progress...";
        timer1.Enabled = !val;
    }



    /// <summary>
    /// Set the growing file getting true or false
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ch_enableGrowingFileMode_CheckedChanged(object sender, EventArgs e)
    {
        // Stores the growing-file flag as soon as the box changes; the result of the store is not
        // shown.
        CheckBox cBox = sender as CheckBox;
        IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.SetGrowingFileEnabled(cBox.Checked);
    }


    public static void RestartService(string serviceName, int timeoutMilliseconds)
    {
        // Stops and restarts a Windows service within one overall time budget: the start wait gets
        // whatever the stop left, so with 10 000 ms and a stop taking 3 000 ms the start may wait
        // 7 000 ms. Environment.TickCount gives the elapsed milliseconds. Every exception, a
        // time-out or a missing service included, is swallowed, so the caller gets no signal.
        ServiceController service = new ServiceController(serviceName);
        try
        {
            int millisec1 = Environment.TickCount;
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

            service.Stop();
            service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

            // count the rest of the timeout
            int millisec2 = Environment.TickCount;
            timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

            service.Start();
            service.WaitForStatus(ServiceControllerStatus.Running, timeout);
        }
        catch
        {

        }
    }

    public static void StopService(string serviceName, int timeoutMilliseconds)
    {
        // Stops the named service and waits up to the timeout for the Stopped state; errors and
        // time-outs are swallowed, so callers carry on regardless.
        ServiceController service = new ServiceController(serviceName);
        try
        {
            int millisec1 = Environment.TickCount;
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

            service.Stop();
            service.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
        }
        catch
        {

        }
    }

    public static void StartService(string serviceName, int timeoutMilliseconds)
    {
        // Starts the named service and waits up to the timeout for the Running state; errors and
        // time-outs are swallowed as in StopService.
        ServiceController service = new ServiceController(serviceName);
        try
        {
            int millisec1 = Environment.TickCount;
            TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

            service.Start();
            service.WaitForStatus(ServiceControllerStatus.Running, timeout);
        }
        catch
        {

        }
    }
    public static void terminateVU()
    {
        // Ends processes named "VU" one at a time: while any exist, the first one returned gets
        // Close and then Kill. Any exception ends the loop without a message.
        try
        {

            while (System.Diagnostics.Process.GetProcessesByName("VU").Length > 0)
            {
                System.Diagnostics.Process.GetProcessesByName("VU")[0].Close();
                System.Diagnostics.Process.GetProcessesByName("VU")[0].Kill();
            }
        }
        catch
        {

        }
    }


    private void RestoreQuarantineLocation()
    {
        // Fills both quarantine selectors from SettingsPresenter's static values, which one value
        // shared by every request, and puts the section back into its locked state: checkbox and
        // server selector disabled, button reading "Edit", save disabled.
        enableQurantineCheckBox.Checked = SettingsPresenter.EnableQuarantine;
        string location = SettingsPresenter.QuarantineLocation;
        quarantineFolderSelector.Path = location;
        c_quarantineFolderSelector.Path = location;
        enableQurantineCheckBox.Enabled = false;
        quarantineFolderSelector.Enabled = false;
        editButton.Text = "Edit";
        saveButton.Enabled = false;
    }

    protected void OnEditQuarantineLocation(object sender, EventArgs e)
    {
        // The button text is the state: "Edit" unlocks the checkbox and server selector and
        // becomes "Cancel"; "Cancel" reloads the stored values and locks again.
        Button button = sender as Button;
        if (button.Text == "Edit")
        {
            enableQurantineCheckBox.Enabled = true;
            quarantineFolderSelector.Enabled = true;
            button.Text = "Cancel";
            saveButton.Enabled = true;
        }
        else
        {
            RestoreQuarantineLocation();
        }
    }

    protected void OnSaveQuarantine(object sender, EventArgs e)
    {

        // The location comes from the selector matching the current mode: the server selector by
        // default, the client one when isServerFileSelector is false.
        string location = quarantineFolderSelector.Path;
        if (!isServerFileSelector)
        {
            location = c_quarantineFolderSelector.Path;
        }
        SetQuarantineLocation(enableQurantineCheckBox.Checked, location);
    }

    private void SetQuarantineLocation(bool enable, string location)
    {
        // The static presenter values change only when the store reports success, and the controls
        // are reset from them either way, so a failed save shows the previous settings again.
        if (objSP.SetQuarantineLocation(enable, location))
        {
            SettingsPresenter.EnableQuarantine = enable;
            SettingsPresenter.QuarantineLocation = location;
        }
        RestoreQuarantineLocation();
    }

    protected void OnDeleteQuarantine(object sender, EventArgs e)
    {
        // Removing the quarantine stores it as disabled with an empty location.
        SetQuarantineLocation(false, string.Empty);
    }

    #region File Browser control mode
    private bool toggleBrowseControlMode()
    {
        // Flips stored mode "0" (server) to 1 (client) and back, and mirrors the new mode into the
        // ViewState property whether or not the store worked. timer2 runs only while
        // lblFileSelectorChangeStatus reads "In progress...". Returns the store's result, which
        // btnToggleFileSelector_Click uses to decide on a redirect.
        bool status = false;

        //Set the mode
        if (CommonProcess.Instance.GetBrowserControlMode().Equals("0"))
        {
            //set the client file browser
            status = CommonProcess.Instance.SetBrowserControlMode(1);
            isServerFileSelector = false;
        }
        else
        {
            //set the server file browser
            status = CommonProcess.Instance.SetBrowserControlMode(0);
            isServerFileSelector = true;
        }

        // update the UI
        bool val = lblFileSelectorChangeStatus.Text != "In progress...";
        timer2.Enabled = !val;

        return status;
    }



    private static void showHideGridViewFileSelector(GridViewRowEventArgs e, string fileSelectorID, bool isServerFileSelector)
    {
        // In a grid row, shows the server selector with the given ID and hides its client twin,
        // whose ID has a "c_" prefix, or the other way round; for "customResutlsXSLFilePath" the
        // twin is "c_customResutlsXSLFilePath". Either may be absent from the row.
        UserControl fileSelector = (UserControl_ServerFileSelector)e.Row.FindControl(fileSelectorID);
        if (fileSelector != null)
        {
            fileSelector.Visible = isServerFileSelector;
        }

        UserControl fileSelectorClient = (UserControl_FileSelector)e.Row.FindControl("c_" + fileSelectorID);
        if (fileSelectorClient != null)
        {
            fileSelectorClient.Visible = !isServerFileSelector;
        }
    }

    #endregion

    protected void btnCheckTemplateCC_Click(object sender, EventArgs e)
    {
        // Server.Transfer runs templateCC.aspx within the same request, so the browser's address
        // stays on this page.
        Server.Transfer("templateCC.aspx?mode=0");
    }


    protected void btnCheckJavaCompatability_Click(object sender, EventArgs e)
    {
        Response.Redirect("checkBrowserJavaSupport.aspx");
    }

    [System.Web.Services.WebMethod]
    public static bool IsProLicense()
    {
        // True when the validator's license type is "Pro" in any case.
        TemplateSKUVerTestsValidator validator = new TemplateSKUVerTestsValidator();
        return validator.GetLicType.Equals("Pro", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Web method to revert the Focus on current panel.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [System.Web.Services.WebMethod]
    public static string RegisterPanel(string id)
    {
        // Stores and returns the text after the last '#' in id, so "settings#ldapPanel" stores
        // "ldapPanel"; without a '#', LastIndexOf gives -1 and the whole string is kept. Any
        // exception, such as a null id, returns an empty string.
        string panelID = string.Empty;
        try
        {
            string tempString = id.Substring(id.LastIndexOf("#") + 1, id.Length - id.LastIndexOf("#") - 1);
            System.Web.HttpContext.Current.Session["panelID"] = tempString;
            panelID = tempString;
        }
        catch
        {
            panelID = "";
        }
        return panelID;
    }

    [System.Web.Services.WebMethod]
    public static string GetCurrentPanel()
    {
        // Returns the id stored by RegisterPanel, or an empty string when nothing is stored or
        // Session cannot be read.
        string panelID = string.Empty;
        try
        {
            if (System.Web.HttpContext.Current.Session["panelID"] != null)
            {
                panelID = System.Web.HttpContext.Current.Session["panelID"].ToString();
            }
        }
        catch
        {
            panelID = "";
        }
        return panelID;
    }

    [System.Web.Services.WebMethod]
    public static bool SaveFileIntegrityValue(string val)
    {
        // val must be text Convert.ToBoolean accepts, such as "true" or "False"; other text throws
        // and, like a failed store or a missing user name, comes back as false.
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        bool isFileIntegritySettingSaved = true;
        try
        {
            string username = System.Web.HttpContext.Current.Session["UserName"].ToString();
            if (!IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.SetCheckFileIntegrity(Convert.ToBoolean(val), username))
            {
                isFileIntegritySettingSaved = false;
            }

        }
        catch
        {
            isFileIntegritySettingSaved = false;
        }
        return isFileIntegritySettingSaved;
    }

    [System.Web.Services.WebMethod]
    public static bool SaveMultiCoreValue(string val)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        // Each call flips the multicore setting and restarts the slave service with the same stop,
        // process cleanup and start steps as btnToggleMultiCoreSupport_Click.
        bool isMultiCoreSettingSaved = true;
        try
        {
            SettingsPresenter settingPresenter = new SettingsPresenter();
            settingPresenter.toggleMultiCore();
            string serviceName = settingPresenter.getSlaveServiceName();
            StopService(serviceName, (10 * 1000));
            terminateVU();
            StartService(serviceName, (10 * 1000));
        }
        catch
        {
            isMultiCoreSettingSaved = false;
        }
        return isMultiCoreSettingSaved;
    }

    [System.Web.Services.WebMethod]
    public static bool SaveEBUCoreModeValue(string val)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        // Each call flips the stored EBU mode between "1" and "0"; true comes back unless an
        // exception occurs.
        SettingsPresenter settingPresenter = new SettingsPresenter();
        bool isSaved = true;
        try
        {
            if (settingPresenter.GetEBUTestCodeDisplayMode() == "1")
            {
                //Switch from master to test code mode
                settingPresenter.SetEBUTestCodeDisplayMode(0);
            }
            else
            {
                //Switch from test code to master code mode
                settingPresenter.SetEBUTestCodeDisplayMode(1);
            }
        }
        catch
        {
            isSaved = false;
        }
        return isSaved;
    }

    [System.Web.Services.WebMethod]
    public static bool SaveFileSelectorModeValue(string val)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        // Each call flips the stored browser control mode between "0" and 1 and returns the
        // store's result; the page's ViewState copy changes only after a reload.
        SettingsPresenter settingPresenter = new SettingsPresenter();
        bool isSaved = true;
        try
        {
            if (CommonProcess.Instance.GetBrowserControlMode().Equals("0"))
            {
                isSaved = CommonProcess.Instance.SetBrowserControlMode(1);
            }
            else
            {
                isSaved = CommonProcess.Instance.SetBrowserControlMode(0);
            }
        }
        catch
        {
            isSaved = false;
        }
        return isSaved;
    }

    [System.Web.Services.WebMethod]
    public static bool SaveMD5HashCreationModeValue(string val)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        SettingsPresenter settingPresenter = new SettingsPresenter();
        bool isSaved = true;
        try
        {
            // Convert.ToBoolean(val) sets the MD5 option; text it rejects returns false.
            settingPresenter.SetMD5HashOption(Convert.ToBoolean(val));
        }
        catch
        {
            isSaved = false;
        }
        return isSaved;
    }

    [System.Web.Services.WebMethod]
    public static bool DeleteHotFolder(string val, string val1)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        string hotFolderMessage = "";

        // val is the numeric hot-folder id and val1 the URL-encoded rule name, decoded here. Any
        // message from the presenter counts as failure.
        int id = Convert.ToInt32(val);
        string ruleName = System.Web.HttpUtility.UrlDecode(val1);

        HotFolderPresenter hotFolderPresenter = new HotFolderPresenter();
        bool isSaved = true;
        try
        {
            hotFolderPresenter.DeleteHotFolder(id, ruleName, ref hotFolderMessage);

            if (hotFolderMessage.Length > 0)
            {
                isSaved = false;
            }
        }
        catch
        {
            isSaved = false;
        }
        return isSaved;

    }

    [System.Web.Services.WebMethod]
    public static bool SaveGrowingFileOptions(string val)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        bool isSaved = true;
        try
        {
            // Stores the growing-file flag from val; unreadable text or a failed store returns
            // false.
            if (!IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.SetGrowingFileEnabled(Convert.ToBoolean(val)))
            {
                isSaved = false;
            }
        }
        catch
        {
            isSaved = false;
        }
        return isSaved;
    }

    [System.Web.Services.WebMethod]
    public static List<Dictionary<string, object>> GetDataFromDB()
    {
        // Returns a new empty list to admin sessions and null to others.
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        List<Dictionary<string, object>> table = new List<Dictionary<string, object>>();
        return table;
    }

    protected void btnSequenceFileReadWaitDuration_Click(object sender, EventArgs e)
    {
        // Saves wait duration, frame rate and skip frames in that order and stops at the first
        // failure, with one failure message for all. For duration "abc" nothing is saved; for a
        // valid duration and skip frames "x", duration and frame rate are already stored when the
        // failure message appears.
        int sequenceFileReadWaitDuration = 0;
        int sequenceFileSkipFrames = 0;
        bool result = false;
        if (int.TryParse(txtSequenceFileReadWaitDuration.Text, out sequenceFileReadWaitDuration))
        {
            //Set the duration
            result = objSP.SetSequenceFileReadWaitDuration(sequenceFileReadWaitDuration);

            if (result)
            {
                //Save the framerate
                result = objSP.SetSequenceFileFrameRate(ddlFrameRateSequenceWait.SelectedValue);

                if (result)
                {
                    if (int.TryParse(txtSequenceFileSkipFrames.Text, out sequenceFileSkipFrames))
                    {
                        //Set the Sequence File skip frames
                        result = objSP.SetSequenceFileSkipFrames(sequenceFileSkipFrames);

                        if (result)
                        {
                            lblSequenceFileReadWaitDuration.Text = "Setting has been saved successfully";
                            return;
                        }
                    }
                }

            }
        }
        lblSequenceFileReadWaitDuration.Text = "Saving the setting failed";

    }

    #region Advanced Audio Report


    protected void AdvAudRepGen_changed(object sender, EventArgs e)
    {
        // Stores the advanced audio report flag as soon as the box changes.
        SettingsPresenter o = new SettingsPresenter();
        o.SetAdvancedAudioReportEnabled(AdvAudRepGen.Checked);
    }

    #endregion

    #region Custom Report



    protected void btnCustomReport_Click(object sender, EventArgs e)
    {
        bool chkCustomReportEnabledVal = chkCustomReportEnabled.Checked;
        string strWebsiteTextVal = txtWebsiteText.Text;
        string strWebsiteLinkVal = txtWebsiteLink.Text;
        string strMailTextVal = txtMailText.Text;
        string strMailLinkVal = txtMailLink.Text;
        string strImagePath = string.Empty;
        // The server selector's path wins when it is non-empty; otherwise the client selector's
        // path is used.
        if (serverFSLogoImage.Path.Length > 0)
        {
            strImagePath = serverFSLogoImage.Path;
        }
        else
        {
            strImagePath = clientFSLogoImage.Path;
        }

        if (strImagePath.Length > 0)
        {
            // A non-empty path must end with "jpg" or "png" after trimming and lower-casing, so
            // "logo.JPG " passes and "logo.gif" returns without saving anything.
            if (
                (!strImagePath.Trim().ToLower().EndsWith("jpg")) 
                && (!strImagePath.Trim().ToLower().EndsWith("png"))
                )
            return;
                        
        }

        SettingsPresenter o = new SettingsPresenter();
        o.SaveCustomReportInfomration(chkCustomReportEnabledVal, strImagePath, strWebsiteTextVal, strWebsiteLinkVal, strMailTextVal, strMailLinkVal);
    }
    #endregion

    #region  XML Output folder settings

    public static bool HasFolderWritePermission(string directoryName)
    {
        // Returns true exactly when the name is non-empty and Directory.Exists reports the
        // directory; any exception gives false.
        bool ret = false;
        try
        {
            if ((string.IsNullOrEmpty(directoryName)) || (!Directory.Exists(directoryName)))
            {
                ret = false;
            }
            else
            {
                ret = true;
            }
        }
        catch
        {
            ret = false;
        }
        return ret;
    }



    protected void ValidateIxtavikFolderPath(object sender, ServerValidateEventArgs args)
    {
        // When the Ixtavik report is enabled, its trimmed folder must be non-empty and pass
        // IsAuroraPdfReportFolderPathValid; when disabled, the folder is not checked.
        if (chkIxtavikReport.Checked)
        {
            string strPath = null;

            if (sfsXMLOutputFolderPathSelector.Path != null)
            {
                strPath = sfsXMLOutputFolderPathSelector.Path.Trim();
            }

            if (string.IsNullOrEmpty(strPath))
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = CommonProcess.Instance.IsAuroraPdfReportFolderPathValid(strPath);
            }
        }
        else
        {
            args.IsValid = true;
        }
    }

    protected void ValidatePSEFolderPath(object sender, ServerValidateEventArgs args)
    {
        // Same rule as ValidateIxtavikFolderPath, for the PSE certificate folder.
        if (chkPseReport.Checked)
        {
            string strPath = null;

            if (pseReportPathSelector.Path != null)
            {
                strPath = pseReportPathSelector.Path.Trim();
            }

            if (string.IsNullOrEmpty(strPath))
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = CommonProcess.Instance.IsAuroraPdfReportFolderPathValid(strPath);
            }
        }
        else
        {
            args.IsValid = true;
        }
    }


    protected void ValidateAuroraReportFolderPath(object sender, ServerValidateEventArgs args)
    {
        // Checked whatever the checkbox state: the trimmed folder must be non-empty, must not
        // start with "ftp:" in any case, and must pass IsAuroraPdfReportFolderPathValid, each
        // failure setting its message.
        string strPath = null;

        if (sfsAuroraReportPathSelector.Path != null)
        {
            strPath = sfsAuroraReportPathSelector.Path.Trim();
        }

        if (string.IsNullOrEmpty(strPath))
        {
            args.IsValid = false;
            auroraReportPathValidator.ErrorMessage = "Aurora Report Folder Path is empty. please provide valid folder path.";
            return;
        }

        if (strPath.StartsWith("ftp:", StringComparison.OrdinalIgnoreCase))
        {
            args.IsValid = false;
            auroraReportPathValidator.ErrorMessage = "Ftp path is not supported. Please enter a valid path.";
        }
        else
        {
            args.IsValid = CommonProcess.Instance.IsAuroraPdfReportFolderPathValid(strPath);

            if (!args.IsValid)
            {
                auroraReportPathValidator.ErrorMessage = "Aurora Report Folder Path is empty. please provide valid folder path.";
            }
        }
    }

    protected void ValidateAuroraPDFFolderPath(object sender, ServerValidateEventArgs args)
    {
        // When the PDF report is enabled: an empty folder is valid and keeps the configured one. A
        // given folder must pass IsAuroraPdfReportFolderPathValid, and if it differs from the
        // system ReportPath the file-name format must not be blank.
        if (chkAuroraPdfReport.Checked)
        {
            auroraPdfReportFolderValidator.ErrorMessage = "Pdf Report Folder Path is not valid. please provide valid folder path.";

            string strPath = null;

            if (auroraPdfReportPathSelector.Path != null)
            {
                strPath = auroraPdfReportPathSelector.Path.Trim();
            }
            if (string.IsNullOrEmpty(strPath))
            {
                args.IsValid = true;// client wants to use the configured path. hence its valid
                return;
            }

            args.IsValid = CommonProcess.Instance.IsAuroraPdfReportFolderPathValid(strPath);

            if (args.IsValid)
            {
                string originalSavePath = CommonProcess.Instance.GetSystemConfigurationProperty("ReportPath");
                if (!strPath.Equals(originalSavePath))
                {
                    //Save path has been changed, hence check whether the pdf file format is empty or not
                    string pdfFileFormat = pdfFormatInput.Value;
                    if (string.IsNullOrWhiteSpace(pdfFileFormat))
                    {
                        auroraPdfReportFolderValidator.ErrorMessage = "PDF report filename format cannot be empty when default configuration is changed on 'PDF Report Folder Path'";
                        args.IsValid = false;
                    }
                }
            }
        }
        else
        {
            args.IsValid = true;
        }
    }

    /// <summary>
    /// {0} is filled with the product name in Page_Load; the %FILE_NAME%, %PRODUCT% and %JOB_ID%
    /// macros are shown to the user as literal text.
    /// </summary>
    private const string pdfFileDescriptionFormat = "You can use %FILE_NAME%, %PRODUCT% and %JOB_ID% macros to form PDF file name format, i.e. \"%PRODUCT%-Report-Job-%JOB_ID%-File-%FILE_NAME%.pdf\" corresponds to file name like \"{0}-Report-Job-679-File-Aladdin_trailer_ATT.ts.pdf\".";

    protected void btnSaveXMLOutputFolder_Click(object sender, EventArgs e)
    {
        // All report validators must pass first.
        if (!Page.IsValid) return;

        bool chkAuroraReportVal = chkAuroraReport.Checked;
        string auroraReportPathVal = string.Empty;
        bool isAuroraReportFolderChanged = false;
        string oldAuroraReportFolderPath = hfAuroraReportPath.Value;

        if (sfsAuroraReportPathSelector.Path != null)
        {
            auroraReportPathVal = sfsAuroraReportPathSelector.Path.Trim();

            // The compare ignores case, and an unchanged folder keeps the stored text exactly:
            // stored "D:\Reports" and typed "d:\reports" count as unchanged, so "D:\Reports" is
            // saved. A null selector path also counts as unchanged.
            if (!oldAuroraReportFolderPath.Equals(auroraReportPathVal, StringComparison.OrdinalIgnoreCase))
            {
                isAuroraReportFolderChanged = true;
            }

        }

        if (!isAuroraReportFolderChanged)
        {
            auroraReportPathVal = oldAuroraReportFolderPath;
        }

        bool chkAudioLoudnessCorrectionCSVLogEnabledVal = chkAudioLoudnessCorrectionCSVLogEnabled.Checked;
        string strDolbyLoudnessPathVal = string.Empty;

        if (sfsDolbyLoudnessPathSelector.Path != null)
        {
            strDolbyLoudnessPathVal = sfsDolbyLoudnessPathSelector.Path.Trim();
        }

        bool chkIxtavikReportVal = chkIxtavikReport.Checked;

        //Postpond the ixtavik path reset
        if (!chkIxtavikReportVal)
        {
            // A disabled Ixtavik report gets back the folder loaded on first load, so what the
            // user typed into the disabled field is not saved.
            sfsXMLOutputFolderPathSelector.Path = hfCerfiyReportFolderPath.Value;
        }

        // The report type is saved as the selected index, the same form
        // SetXMLOutputCompatibilityInfomation parses on load.
        int ddlIxtavikReportTypeVal = ddlIxtavikReportType.SelectedIndex;

        //typeid start from zero

        string xmlOutputFolderPathSelectorVal = string.Empty;

        if (sfsXMLOutputFolderPathSelector.Path != null)
        {
            xmlOutputFolderPathSelectorVal = sfsXMLOutputFolderPathSelector.Path.Trim();
        }

        bool fimsEBUReportVal = chkFIMSEBUReport.Checked;

        bool chkPseReportVal = chkPseReport.Checked;
        string sfsPSEOutputFolderPathSelectorVal = pseReportPathSelector.Path.Trim();
        string pseFileReportFormat = pseFileFormat.Value;

        string sfslPdfPathSelectorVal = auroraPdfReportPathSelector.Path.Trim();
        bool chAuroraPdfReportVal = chkAuroraPdfReport.Checked;

        string pdfFileReportFormat = pdfFormatInput.Value;

        try
        {
            //Configure report directory, only if the aurora report folder is changed
            if (isAuroraReportFolderChanged)
            {
                // The report directory is reconfigured only for a changed Aurora folder, before
                // the settings are stored; the hidden field then holds the new folder so the next
                // save compares against it.
                hfAuroraReportPath.Value = auroraReportPathVal;
                ReportProcess.Instance.ConfigureReportDirectory(auroraReportPathVal);
            }

            objSP.SaveXMLOutputCompatibilityInfo(chkAuroraReportVal, auroraReportPathVal,
                                                    chkIxtavikReportVal, ddlIxtavikReportTypeVal.ToString(), xmlOutputFolderPathSelectorVal,
                                                    fimsEBUReportVal,
                                                    chkAudioLoudnessCorrectionCSVLogEnabledVal, strDolbyLoudnessPathVal,
                                                    chkPseReportVal, sfsPSEOutputFolderPathSelectorVal, pseFileReportFormat,
                                                    chAuroraPdfReportVal, sfslPdfPathSelectorVal, pdfFileReportFormat);

        }
        catch (Exception ex)
        {
            // Any failure is logged and shown through the Aurora report validator's message.
            EventLogger.WriteToEventLog("Failed to save the details " + ex.ToString(), "Web.UI", EventLogEntryType.Information, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
            auroraReportPathValidator.IsValid = false;
            auroraReportPathValidator.ErrorMessage = "Error while saving the details. Please retry.";
        }
    }


    protected void btnQCEventLocationInfo_Click(object sender, EventArgs e)
    {
        string QCEFrameCount = chkboxQCEventsFrameCount.Checked.ToString();
        // bool.ToString gives "True" or "False", matching the exact "True" test used on load; GOP
        // is sent as "false", which never equals "True", so its box loads unchecked.
        string QCEGOP = "false";                                                    // disable gop is has this value always now
        string QCEMSRuntime = chkboxQCEventsMSRuntime.Checked.ToString();
        string QCEFrameTimecodeRelToStartTimeCode = chkboxQCEventsFrameTimecodeRelativeToStart.Checked.ToString();
        string QCEFrameTimecodeRelFromStartTimeCode = chkboxQCEventsFrameTimecodeRelativeFromStart.Checked.ToString();

        objSP.SetQCEventLocationInfo(QCEFrameCount, QCEGOP, QCEMSRuntime, QCEFrameTimecodeRelToStartTimeCode, QCEFrameTimecodeRelFromStartTimeCode);
    }

    protected void TemplateMoveOverrideEmpty_Check(object sender, EventArgs e)
    {
        // Works inside the row that holds the clicked checkbox: the override checkbox beside it
        // decides whether the success and error folder selectors are hidden (checked) or shown.
        // The server or client selector ids are used according to isServerFileSelector.
        bool transposeChecked;
        UserControl successFS, errorFS;

        CheckBox currentCheckBox = (CheckBox)sender;
        transposeChecked = ((CheckBox)currentCheckBox.NamingContainer.FindControl("chkTemplateMoveOverrideEdit")).Checked;

        if (isServerFileSelector)
        {
            successFS = (UserControl)currentCheckBox.NamingContainer.FindControl("fileSelectorSuccessFolder");
            errorFS = (UserControl)currentCheckBox.NamingContainer.FindControl("fileSelectorErrorFolder");
        }
        else
        {
            successFS = (UserControl)currentCheckBox.NamingContainer.FindControl("c_fileSelectorSuccessFolder"); 
            errorFS = (UserControl)currentCheckBox.NamingContainer.FindControl("c_fileSelectorErrorFolder");
        }

        if (transposeChecked)
        {
            successFS.Visible = false;
            errorFS.Visible = false;      
        }
        else
        {
            successFS.Visible = true;     
            errorFS.Visible = true;         
        }

    }

    /// <summary>
    /// Builds the compare-jobs bit mode from two script values. jobsMode below 2 adds SHOW_JOBS;
    /// any jobsMode other than 1 adds comparison bits, compMode 1 for reference, 2 for downstream,
    /// 3 for both, and any value outside 1 to 3 falls back to reference. So (0, 3) gives jobs plus
    /// both, (1, x) jobs only, and (2, 2) downstream only.
    /// </summary>
    [System.Web.Services.WebMethod]
    public static void SetCompareJobsShowMode(int jobsMode, int compMode)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return;
        int mode = 0;
        if (jobsMode < 2)
        {
            mode |= CompareJobsShowMode.SHOW_JOBS;
        }

        if (jobsMode != 1)
        {
            if (compMode == 1 || compMode == 3)
            {
                mode |= CompareJobsShowMode.SHOW_COMPARISON_REFERENCE;
            }

            if (compMode == 2 || compMode == 3)
            {
                mode |= CompareJobsShowMode.SHOW_COMPARISON_DOWNSTREAM;
            }

            if (compMode <= 0 || compMode > 3)
            {
                mode |= CompareJobsShowMode.SHOW_COMPARISON_REFERENCE;
            }
        }

        ResultAnalyticsPresenter o = new ResultAnalyticsPresenter();
        o.SetCompareJobsShowMode(mode);
    }

    [System.Web.Services.WebMethod]
    public static void SetCompareJobsAccuracy(string accuracy)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return;
        ResultAnalyticsPresenter o = new ResultAnalyticsPresenter();
        o.SetCompareJobsAccuracy(accuracy);
    }
    [System.Web.Services.WebMethod]
    public static HotFolderContract[] GetHotFolders(string id)
    {
        // Returns the hot folders with zero-width spaces inserted into the paths and template
        // name, so long values can wrap in the browser.
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        HotFolderPresenter o = new HotFolderPresenter();

        HotFolderContract[] folders = o.GetHotFolders();

        for (int i = 0; i < folders.Count(); i++)
        {
            folders[i].SuccessPath = PrepareLongNameForWrapping(folders[i].SuccessPath);
            folders[i].ErrorPath = PrepareLongNameForWrapping(folders[i].ErrorPath);
            folders[i].HotFolderPath = PrepareLongNameForWrapping(folders[i].HotFolderPath);
            folders[i].TemplateName = PrepareLongNameForWrapping(folders[i].TemplateName);
        }

        return folders;
    }

    private static string PrepareLongNameForWrapping(string path)
    {
        // Appends a zero-width space (U+200B) after each character whose index is a positive
        // multiple of 5, so "ABCDEFGHIJKL" becomes "ABCDEF", "GHIJK" and "L" joined by breaks.
        // Null or empty input returns an empty string.
        if (string.IsNullOrEmpty(path)) return "";

        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < path.Length; i++)
        {
            sb.Append(path[i]);
            if ((i > 0) && (i % 5 == 0)) sb.Append('\u200B');
        }
        return sb.ToString();
    }

    [System.Web.Services.WebMethod]
    public static bool ExecuteLuceneIndex()
    {
        // The result-analytics page methods below each pass straight to a new
        // ResultAnalyticsPresenter after the admin check and return its result.
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        ResultAnalyticsPresenter o = new ResultAnalyticsPresenter();
        return o.CreateInitialReportsIndex();
    }

    [System.Web.Services.WebMethod]
    public static bool CleanAndExecuteLuceneIndex()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        ResultAnalyticsPresenter o = new ResultAnalyticsPresenter();
        return o.CleanAndCreateInitialReportsIndex();
    }

    [System.Web.Services.WebMethod]
    public static ResultAnalyticsContract GetProgressStatus()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        ResultAnalyticsPresenter p = new ResultAnalyticsPresenter();
        return p.GetProgressStatus();

    }

    [System.Web.Services.WebMethod]
    public static bool CancelResultAnalyticsIndexing()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        ResultAnalyticsPresenter p = new ResultAnalyticsPresenter();
        return p.CancelResultAnalyticsIndexing();
    }

    [System.Web.Services.WebMethod]
    public static string SaveIndexLocation(string location)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        // The location arrives URL-encoded from script and is decoded before it is stored; the
        // presenter's text reply is returned.
        location = System.Web.HttpUtility.UrlDecode(location);

        ResultAnalyticsPresenter o = new ResultAnalyticsPresenter();
        return o.SetResultAnalyticsIndexLocation(location);
    }

    [System.Web.Services.WebMethod]
    public static string GetResultAnalyticsIndexLocation()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        ResultAnalyticsPresenter o = new ResultAnalyticsPresenter();
        return o.GetResultAnalyticsIndexLocation();
    }

    [System.Web.Services.WebMethod]
    public static string GetResultAnalyticsIndexOperationStatus()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        ResultAnalyticsPresenter o = new ResultAnalyticsPresenter();
        return o.GetResultAnalyticsIndexOperationStatus();
    }

    [System.Web.Services.WebMethod]
    public static bool GetResultAnalyticsEnabled()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        ResultAnalyticsPresenter o = new ResultAnalyticsPresenter();
        return o.GetResultComparisonEnabled();
    }
    #endregion


    /// <summary>
    /// Core counts per VU as text for script; a failed admin check returns a default instance whose
    /// properties are null, while admins get the presenter's values.
    /// </summary>
    public struct VUCoreCountInfo
    {
        public string CoreCountPerVU { get; set; }
        public string MaxCoreCountPerVU { get; set; }
    }

    [System.Web.Services.WebMethod]
    public static VUCoreCountInfo GetCoreCountInfo()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return new VUCoreCountInfo();
        VUCoreCountInfo info = new VUCoreCountInfo()
        {
            CoreCountPerVU = "",
            MaxCoreCountPerVU = ""
        };

        SettingsPresenter o = new SettingsPresenter();
        info.CoreCountPerVU = o.GetCoreCountPerVU();
        info.MaxCoreCountPerVU = o.MaxCoreCountPerVU();

        return info;
    }

    [System.Web.Services.WebMethod]
    public static bool SaveCoreCountPerVU(int coreCount)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        SettingsPresenter o = new SettingsPresenter();
        // The count is stored as its decimal text; the presenter's result is returned.
        return o.SetCoreCountPerVU(coreCount.ToString());
    }

    /// <summary>
    /// Ftp credentials handling codes
    /// </summary>
    /// <returns></returns>
    [System.Web.Services.WebMethod]
    public static string GetFtpFilePathCredentialsData()
    {
        // The FTP, S3 and CIFS credential methods share one pattern: a new
        // FilePathCredentialsPresenter per call, with get, delete, save and validate; delete
        // returns the presenter's message text.
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.GetFtpFilePathCredentialsData();

    }
    [System.Web.Services.WebMethod]
    public static string DeleteFtpFilePathCredential(int id)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        string strReturnValue = string.Empty;
        o.DeleteFilePathCredentials(id, ref strReturnValue);
        return strReturnValue;
    }
    [System.Web.Services.WebMethod]
    public static FilePathCredentialContract GetFtpFilePathCredentials(int id)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.GetFilePathCredentialsById(id);
    }
    [System.Web.Services.WebMethod]
    public static string SaveFtpFilePathCredentials(int id, string path, string userName, string password)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        int returnID = 0;
        string returnTextValue = string.Empty;
        // returnID starts at 0, so "0" comes back when the presenter sets no id; the presenter's
        // message text is not passed on.
        o.SaveFilePathCredentials(id, path, userName, password, ref returnID, ref returnTextValue);
        return returnID.ToString();
    }
    [System.Web.Services.WebMethod]
    public static bool ValidateFtpFilePathCredentials(string path, string userName, string password)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.CheckFTPLocationValid(path, userName, password);
    }
    [System.Web.Services.WebMethod]
    public static string GetS3FilePathCredentialsData()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.GetS3FilePathCredentialsData();
    }
    [System.Web.Services.WebMethod]
    public static string DeleteS3FilePathCredential(int id)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        string strReturnValue = string.Empty;
        o.DeleteS3FilePathCredentials(id, ref strReturnValue);
        return strReturnValue;
    }
    [System.Web.Services.WebMethod]
    public static S3FilePathCredentialContract GetS3FilePathCredentials(int id)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.GetS3FilePathCredentialsById(id);
    }
    [System.Web.Services.WebMethod]
    public static string SaveS3FilePathCredentials(int id, string endpointUrl, string accessKey, string secretKey, string bucketName, string signatureVersion)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        int returnID = 0;
        string returnTextValue = string.Empty;
        o.SaveS3FilePathCredentials(id, endpointUrl, accessKey, secretKey, bucketName, signatureVersion, ref returnID, ref returnTextValue);
        return returnID.ToString();
    }
    [System.Web.Services.WebMethod]
    public static bool ValidateS3FilePathCredentials(string endpointUrl, string accessKey, string secretKey, string bucketName, string signatureVersion)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.CheckS3LocationValid(endpointUrl, accessKey, secretKey, bucketName, signatureVersion);
    }
    [System.Web.Services.WebMethod]
    public static string GetCifsFilePathCredentialsData()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.GetCifsFilePathCredentialsData();

    }
    [System.Web.Services.WebMethod]
    public static string DeleteCifsFilePathCredential(int id)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        string strReturnValue = string.Empty;
        o.DeleteCifsFilePathCredentials(id, ref strReturnValue);
        return strReturnValue;
    }
    [System.Web.Services.WebMethod]
    public static CifsFilePathCredentialContract GetCifsFilePathCredentials(int id)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.GetCifsFilePathCredentialsById(id);
    }
    [System.Web.Services.WebMethod]
    public static string SaveCifsFilePathCredentials(int id, string path, string userName, string password)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        int returnID = 0;
        string returnTextValue = string.Empty;
        o.SaveCifsFilePathCredentials(id, path, userName, password, ref returnID, ref returnTextValue);
        return returnID.ToString();
    }
    [System.Web.Services.WebMethod]
    public static bool ValidateCifsFilePathCredentials(string path, string userName, string password)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        return o.CheckCifsLocationValid(path, userName, password);
    }
    [System.Web.Services.WebMethod]
    public static bool GetServersideBrowserControlModeEnabled()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        CommonProcess.Instance.GetBrowserControlMode();
        if (CommonProcess.Instance.GetBrowserControlMode() == "0") return true;
        return false;
    }
    /// <summary>
    /// Script-side copy of the scheduled-deletion settings, read the same way as
    /// SetScheduledJobDeletionDetails, plus whether the server-side selector is in use.
    /// </summary>
    public struct ScheduledJobDeleteInfo
    {
        public bool EnableScheduledJobDeletion { get; set; }
        public string NoOfDaysOlderJobs { get; set; }
        public string ScheduledDeletionTime { get; set; }
        public bool DeleteJobReport { get; set; }
        public bool BackupDeletedJobsReport { get; set; }
        public string BackupReportLocation { get; set; }
        public bool IsServerFileSelector { get; set; }
        public string ScheduledJobDeleteStatus { get; set; }
    }

    [System.Web.Services.WebMethod]
    public static ScheduledJobDeleteInfo GetScheduledJobDeletionInfo()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return new ScheduledJobDeleteInfo();
        ScheduledJobDeleteInfo info = new ScheduledJobDeleteInfo();

        SettingsPresenter p = new SettingsPresenter();
        Dictionary<string, string> jobDeletionInfo = p.GetScheduledJobDeletionInfo();

        info.EnableScheduledJobDeletion = bool.TrueString.Equals(jobDeletionInfo.GetValueFromKey("EnableScheduledJobDeletion"));
        info.NoOfDaysOlderJobs = jobDeletionInfo.GetValueFromKey("NoOfDaysOlderJobs");
        info.ScheduledDeletionTime = jobDeletionInfo.GetValueFromKey("ScheduledDeletionTime");
        info.DeleteJobReport = bool.TrueString.Equals(jobDeletionInfo.GetValueFromKey("DeleteJobReport")); 
        info.BackupDeletedJobsReport = bool.TrueString.Equals(jobDeletionInfo.GetValueFromKey("BackupDeletedJobsReport"));
        info.BackupReportLocation = jobDeletionInfo.GetValueFromKey("BackupReportLocation");
        // Mode "0" is the server-side selector.
        info.IsServerFileSelector = CommonProcess.Instance.GetBrowserControlMode() == "0" ? true : false;
        info.ScheduledJobDeleteStatus = jobDeletionInfo.GetValueFromKey("ScheduledJobDeletionStatus");

        return info;
    }

    [System.Web.Services.WebMethod]
    public static string GetScheduledJobDeletionStatus()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        SettingsPresenter o = new SettingsPresenter();
        return o.GetScheduledJobDeletionStatus();
    }
    
    [System.Web.Services.WebMethod]
    public static bool CheckCredentialsAdded(string path, string userName, string password)
    {
        // Returns false when a CIFS credential with exactly this path already exists, compared
        // ordinally and so case-sensitively, and true otherwise; "\\srv\Share" and "\\srv\share"
        // count as different paths.
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        FilePathCredentialsPresenter o = new FilePathCredentialsPresenter();
        List<CifsFilePathCredentialContract> credentials = o.GetCifsFilePathCredentials();
        foreach (CifsFilePathCredentialContract c in credentials)
        {
            if (path.Equals(c.Path, StringComparison.Ordinal))
            {
                return false;
            }
        }
        return true;
    }

    private static TableCell CreateCell()
    {
        var cell = new TableCell();
        return (cell);
    }

    [System.Web.Services.WebMethod]
    public static bool ChangeForceStereoPair(bool val)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        // GetASM(false) reuses the session's map, building one only if the session has none; the
        // flag is then stored along with the map.
        ASMlib.AudioServiceMap asm = GetASM(false);
        asm.ForceStereoPairs = val;
        UpdateASM(asm);
        return true;
    }

    [System.Web.Services.WebMethod]
    public static bool ChangeServiceSelection(int tracks, int item, int idx, bool val)
    {
        // Finds the track by TrackCount and the item by Type in the session's map; the item must
        // be the selected one, and a miss at any step returns false without storing anything.
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        ASMlib.AudioServiceMap asm = GetASM(false);

        ASMlib.ServiceMapTrack tr = asm.Tracks.FirstOrDefault(e => e.TrackCount == tracks);

        if (tr == null)
            return false;

        ASMlib.ServiceMapItem it = tr.Items.FirstOrDefault(e => e.Type == item);

        if (it == null || !it.Selected)
            return false;

        // An idx at or beyond the service count gives null and so false.
        ASMlib.ServiceSelection s = it.Services.Count > idx ? it.Services[idx] : null;

        if (s == null)
            return false;

        s.Selected = val;

        UpdateASM(asm);
        return true;
    }

    [System.Web.Services.WebMethod]
    public static bool SelectItem(int tracks, int item)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        // Selects an item in a track of the session's map and stores the map only after confirming
        // that the track now reports that item as selected; otherwise false comes back and nothing
        // is stored.
        ASMlib.AudioServiceMap asm = GetASM(false);

        ASMlib.ServiceMapTrack tr = asm.Tracks.FirstOrDefault(e => e.TrackCount == tracks);

        if (tr == null)
            return false;

        ASMlib.ServiceMapItem it = tr.Items.FirstOrDefault(e => e.Type == item);

        if (it == null)
            return false;

        tr.SelectItem(item);

        if (it.Type != tr.GetSelected().Type)
            return false;

        UpdateASM(asm);

        return true;
    }

    private static void AddForceStereoChckBox(Table tab, ASMlib.AudioServiceMap asm)
    {
        
        // A single row spanning the table's three columns holds the force-stereo checkbox; its
        // click runs ForceStereoPairClick in script without a postback, and its label comes from
        // the map's ForceStereoStr.
        TableRow row = new TableRow();
        row.ID = "forcestereorow";
        tab.Rows.Add(row);
        TableCell cell = CreateCell();
        cell.ID = "forcestereorowcell";
        cell.ColumnSpan = 3;
        row.Controls.Add(cell);

        CheckBox cb = new CheckBox();
        cb.ID = "chckboxforcestereo";
        cb.Attributes.Add("onclick", "ForceStereoPairClick(this)");
        cell.Controls.Add(cb);
        cb.Text = asm.ForceStereoStr;
        cb.TextAlign = TextAlign.Right;
        cb.Checked = asm.ForceStereoPairs;
        cb.Enabled = true;
        cb.Visible = true;

    }

    private static Label CreateLabel(string id, string txt)
    {
        return new Label() { 
            ID = id,
            Text = txt,
            Visible = true
        };
    }

    private static void AddHeader(Table tab)
    {
        // Header row with the three column titles, styled bold with the "well" class.
        TableRow row = new TableRow();
        row.ID = "headerrow";
        row.Attributes.Add("style", "font-weight:bold;");
        row.Attributes.Add("class", "well");
        tab.Rows.Add(row);
        TableCell cell = CreateCell();
        cell.ID = "trackcell";
        cell.Controls.Add(CreateLabel("tracklbl", "Track Count"));
        cell.Attributes.Add("style", "padding:4px 10px 4px 10px");
        row.Controls.Add(cell);

        cell = CreateCell();
        cell.ID = "svcmapcell";
        cell.Controls.Add(CreateLabel("svcmaplbl", "Service Map"));
        cell.Attributes.Add("style", "padding:4px 10px 4px 10px");
        row.Controls.Add(cell);

        cell = CreateCell();
        cell.ID = "avasvcmapcell";
        cell.Controls.Add(CreateLabel("avasvcmaplbl", "Available Services"));
        cell.Attributes.Add("style", "padding:4px 10px 4px 10px");
        row.Controls.Add(cell);
    }

    private static void Fill_asm_table(System.Web.UI.WebControls.PlaceHolder ph, ASMlib.AudioServiceMap asm)
    {

        // Clears the placeholder first so repeated calls within a request do not stack tables,
        // then adds the force-stereo row, the header and one row per track.
        Table tab = new Table();
        tab.ID = "asm_config_table";
        tab.CssClass = "table table-condensed table-bordered table-hover";
        tab.Attributes.Add("style", "width:50%;");

        ph.Controls.Clear();
        tab.Rows.Clear();

        AddForceStereoChckBox(tab, asm);

        AddHeader(tab);

        foreach (ASMlib.ServiceMapTrack tr in asm.Tracks)
        {
            TableRow row = new TableRow();
            // Ids encode the track count, item type and service index, so track 2, item type 1,
            // service 0 gives "asmchkb_2_1_0"; ids stay stable as long as the map keeps the same
            // tracks and items.
            row.ID = "track_row_" + tr.TrackCount;

            TableCell right_cell = CreateCell();            
            right_cell.Attributes.Add("style", "text-align:center;");            
            right_cell.Attributes.Add("class", "well");
            right_cell.ID = "track_row_c1_" + tr.TrackCount;

            
            TableCell mid_cell = CreateCell();
            mid_cell.ID = "track_row_c2_" + tr.TrackCount;
            mid_cell.Attributes.Add("style", "vertical-align:top");

            TableCell left_cell = CreateCell();
            left_cell.ID = "track_row_c3_" + tr.TrackCount;            
            left_cell.Attributes.Add("style", "vertical-align:top");

            // The first cell (right_cell) holds the track name, the middle cell one radio button
            // per item, and the last cell (left_cell) one div of service checkboxes per item.
            row.Cells.Add(right_cell);
            row.Cells.Add(mid_cell);
            row.Cells.Add(left_cell);

            tab.Rows.Add(row);

            Label lb = new Label();
            lb.ID = "trackname_" + tr.TrackCount;
            lb.Text = tr.Name;
            lb.Visible = true;

            right_cell.Controls.Add(lb);
            

            
            foreach (ASMlib.ServiceMapItem it in tr.Items)
            {
                RadioButton rb = new RadioButton();
                rb.ID = "asmrb_" + tr.TrackCount + "_" + it.Type;
                rb.Visible = true;                
                rb.Enabled = true;
                rb.AutoPostBack = false;
                rb.TextAlign = TextAlign.Right;
                rb.Text = it.Name;
                rb.Checked = it.Selected;                
                // One radio group per track, so only one item per track can be chosen; the click
                // passes the track count and item type that SelectItem looks up.
                rb.GroupName = "asmrbrow_" + tr.TrackCount;
                rb.Attributes.Add("onclick", "ServiceItemClick(" + tr.TrackCount + ", " + it.Type + ")");

                mid_cell.Controls.Add(rb);
                mid_cell.Controls.Add(new LiteralControl("<br />"));

                HtmlGenericControl w = new HtmlGenericControl("div");
                w.ID = "asmrowdiv_" + tr.TrackCount + "_" + it.Type;
                // Only the selected item's service div is displayed at first; the others are
                // rendered but hidden with display none.
                w.Style.Add("display", it.Selected ? "block" : "none");

                left_cell.Controls.Add(w);

                for (int i = 0; i < it.Services.Count; ++i)
                {
                    CheckBox cb = new CheckBox();
                    cb.ID = "asmchkb_" + tr.TrackCount + "_" + it.Type + "_" + i;
                    cb.Checked = it.Services[i].Selected;
                    cb.Visible = true;                    
                    cb.Enabled = true;
                    cb.AutoPostBack = false;
                    cb.TextAlign = TextAlign.Right;
                    cb.Text = it.Services[i].Name;
                    // The click passes track count, item type, service index and the box itself,
                    // the same keys ChangeServiceSelection looks up, with no postback.
                    cb.Attributes.Add("onclick", "ServiceSelectionClick(" + tr.TrackCount + ", " + it.Type + ", " + i + ", this)");

                    w.Controls.Add(cb);
                    w.Controls.Add(new LiteralControl("<br />"));
                }
            }
        }

        ph.Controls.Add(tab);
    }

    protected void OnAc3CrcDisabledChange(object sender, EventArgs e)
    {
        SettingsPresenter o = new SettingsPresenter();
        // Stores the AC3 CRC check flag as soon as the box changes.
        o.SetGlobalAc3CrcCheckDisabled(disableAc3CrcSync.Checked);
    }

    protected void FingerPrintCmpEnabled_changed(object sender, EventArgs e)
    {
        SettingsPresenter o = new SettingsPresenter();
        o.SetAnalyticsFingerprintCompareEnabled(FingerPrintCmpEnabled.Checked);
    }

    protected void DecryptedLocationSelectedChanged(object sender, EventArgs e)
    {
        // The external-folder browser follows the radio choice, and the key location is stored at
        // once with the same-folder flag and the browser's current path.
        BrowsdecryptLocation.Enabled = decryptionSetExtFolder.Checked;
        SettingsPresenter o = new SettingsPresenter();
        o.SetDecryptionKeyLocation(decryptionSetSameFolder.Checked, BrowsdecryptLocation.Path);
    }

    protected void DecryptedLocationExternalSelected(object sender, EventArgs e)
    {
        // Attached in Page_Load on every request; an empty path is ignored, any other path is
        // stored as an external key folder.
        if (string.IsNullOrEmpty(BrowsdecryptLocation.Path))
            return;
        SettingsPresenter o = new SettingsPresenter();
        o.SetDecryptionKeyLocation(false, BrowsdecryptLocation.Path);
    }

    protected void CalcTimecodeBasedOnFrameNum_Changed(object sender, EventArgs e)
    {
        SettingsPresenter o = new SettingsPresenter();
        o.SetCalcTimecodeBasedOnFrameNum(CalcTimecodeBasedOnFrameNum.Checked);
    }

    #region ldap
    protected void LDAPTestConnection_Click(object sender, EventArgs e)
    {
        ldapStatus.Text = "";
        UserPresenter up = new UserPresenter();
        // Tries to bind with the typed login DN and password; failure details go to the event log.
        if (up.LDAPLogin(ldapLoginDN.Text, ldapPassword.Text))
        {
            ldapStatus.Text = "Connection succesfull";
            ldapStatus.ForeColor = Color.Green;
        }
        else
        {
            ldapStatus.Text = "Connection error. See Event Viewer for details.";
            ldapStatus.ForeColor = Color.Red;
        }
    }
    protected void SearchResultSelectHeader_Click(object sender, EventArgs e)
    {
        // Copies the header checkbox state to every result row; row 0 is the header, and the
        // checkbox is the first control of each row's first cell.
        bool state = ((CheckBox)((TableCell)ldapSearchResult.Rows[0].Controls[0]).Controls[0]).Checked;
        for (int i = 1; i < ldapSearchResult.Rows.Count; ++i)
        {
            ((CheckBox)((TableCell)ldapSearchResult.Rows[i].Controls[0]).Controls[0]).Checked = state;
        }
    }

    private void CreateLDAPSearchResultTableHeader(string[] columns)
    {
        // Clears the result table and adds a header row whose first cell is the select-all
        // checkbox, followed by one title per column.
        ldapSearchResult.Rows.Clear();
        TableHeaderRow hdr = new TableHeaderRow();

        TableHeaderCell cell = new TableHeaderCell();
        CheckBox cselect = new CheckBox();
        cselect.ID = "SelectAllLDAPUsersCheck";
        cell.Controls.Add(cselect);
        hdr.Cells.Add(cell);

        foreach (string st in columns)
        {
            cell = new TableHeaderCell();
            System.Web.UI.WebControls.Label l = new System.Web.UI.WebControls.Label();
            l.Text = st;
            cell.Controls.Add(l);
            hdr.Cells.Add(cell);

        }
        ldapSearchResult.Rows.Add(hdr);
    }

    private string ColumnToUserContract(string colName, UserContract usr, string status)
    {
        // Maps a column title to the matching user field; "Status" takes the status passed in,
        // "Active" is IsActive as text, and unknown titles give an empty string.
        string val = string.Empty;

        switch (colName)
        {
            case "DistinguishedName":
                val = usr.DistinguishedName;
                break;
            case "UserName":
                val = usr.UserName;
                break;
            case "FirstName":
                val = usr.FirstName;
                break;
            case "LastName":
                val = usr.LastName;
                break;
            case "Email":
                val = usr.Email;
                break;
            case "Notification":
                val = usr.NotificationType;
                break;
            case "UserType":
                val = usr.UserType;
                break;
            case "Active":
                val = usr.IsActive.ToString();
                break;
            case "Status":
                val = status;
                break;
            default: val = string.Empty;
                break;
        }

        return val;
    }

    private bool FillLDAPSearchResultTable(List<UserContract> users, string status, string[] columns, bool startDark)
    {
        // Adds one row per user with a checkbox cell and one cell per column, shading every other
        // row light gray. The returned flag lets stripes continue across lists: starting light
        // with three users gives light, dark, light and returns true. Users with no user name get
        // a disabled checkbox and a red user-name cell.
        bool startingDark = startDark;
        TableRow row;
        TableCell usrCell;
        CheckBox chckBox;
        System.Web.UI.WebControls.Label label;
        foreach (UserContract u in users)
        {
            row = new TableRow();
            row.BackColor = startingDark ? Color.LightGray : row.BackColor;
            startingDark = !startingDark;

            usrCell = new TableHeaderCell();
            chckBox = new CheckBox();
            if (string.IsNullOrEmpty(u.UserName))
                chckBox.Enabled = false;

            usrCell.Controls.Add(chckBox);
            row.Cells.Add(usrCell);

            foreach (string col in columns)
            {
                usrCell = new TableCell();
                label = new System.Web.UI.WebControls.Label();
                label.Text = ColumnToUserContract(col, u, status);
                usrCell.Controls.Add(label);
                if (col == "UserName" && string.IsNullOrEmpty(u.UserName))
                    usrCell.BackColor = Color.Red;
                row.Cells.Add(usrCell);
            }
            ldapSearchResult.Rows.Add(row);

        } 

        return startingDark;
    }

    private void ShowResults()
    {
        // Rebuilds the result table from the import response in ViewState and returns early when
        // there is none. Users are listed as new, then update, then conflict, and DesisionUsers is
        // filled in the same order, so table row i (after the header) is list entry i - 1, the
        // mapping both save paths rely on.
        LDAPImportResponce rsp = this.ViewState["ImportResponce"] as LDAPImportResponce;

        if (rsp == null)
            {
                return;
            }
        List<UserContract> desisionUsers = new List<UserContract>();
        string[] columns ={ "Status", "DistinguishedName", "UserName", "FirstName", "LastName", "Email", "Notification", "UserType", "Active"};
        CreateLDAPSearchResultTableHeader(columns);

        bool startingDark = false;
        desisionUsers.AddRange(rsp.ImportList);
        startingDark = FillLDAPSearchResultTable(rsp.ImportList,
                                                    "New User",
                                                    columns, 
                                                    startingDark);
        desisionUsers.AddRange(rsp.UpdateList);
        startingDark = FillLDAPSearchResultTable(rsp.UpdateList,
                                                    "Update",
                                                    columns, 
                                                    startingDark);
        desisionUsers.AddRange(rsp.ConflictList);
        startingDark = FillLDAPSearchResultTable(rsp.ConflictList,
                                                    "Conflict", 
                                                    columns, 
                                                    startingDark);
        Session["DesisionUsers"] = desisionUsers;
        ldapImportSave.Visible = true;
    }

    protected void LDAPImport_Click(object sender, EventArgs e)
    {
        // Clears earlier results and the decision list before the new import, so an import failure
        // cannot leave old rows behind.
        ldapImportStatus.Text = "";
        ldapSearchResult.Rows.Clear();
        Session["DesisionUsers"] = new List<UserContract>();
        this.ViewState["ImportResponce"] = null;

        UserPresenter up = new UserPresenter();
        LDAPImportResponce rsp;
        rsp = up.LDAPImport(ldapLoginDN.Text, ldapPassword.Text);
        // Kept for the page's later loads, which show the users that need a decision.
        this.ViewState["ImportResponce"] = rsp;
        ShowResults();
        if (rsp.Status == LDAPImportStatus.Successful)
        {
            ldapImportStatus.Text = "Import successful";
            ldapImportStatus.ForeColor = Color.Green;
        }
        else
        {
            ldapImportStatus.Text = rsp.Error;
            ldapImportStatus.ForeColor = Color.Red;
        }
    }

    protected void LDAPSaveServerSettings_Click(object sender, EventArgs e)
    {
        // Server text must be non-empty and the port an integer from 0 to 65535; each failure
        // shows its own marker and nothing is stored until both pass.
        bool ok = true;
        ldapPortValidator.Visible = false;
        ldapServerValidator.Visible = false;
        
        if (string.IsNullOrEmpty(ldapServer.Text))
        {
            ok = false;
            ldapServerValidator.Visible = true;
        }

        int port;
        bool portOk = int.TryParse(ldapPort.Text, out port);

        if (!portOk || (port < 0 || port > 65535))
        {
            ok = false;
            ldapPortValidator.Visible = true;
        }

        if (ok)
        {
            LDAPServerSettings lp = new LDAPServerSettings();
            lp.Server = ldapServer.Text;
            lp.UseSSL = ldapUseSSl.Checked;
            lp.Port = port;
            UserPresenter up = new UserPresenter();
            up.SetLDAPServer(lp);
        }
    }

    protected void LDAPldapSearchTemplateSave_Click(object sender, EventArgs e)
    {
        // Search start DN, search template and user-name mapping are required; the policy values
        // are parsed back from the enum names the dropdowns were filled with on first load.
        bool ok = true;
        ldapSearchStartDNValidator.Visible = false;
        ldapSearchTemplateValidator.Visible = false;
        ldapMapNameValidator.Visible = false;

        if (string.IsNullOrEmpty(ldapSearchStartDN.Text))
        {
            ok = false;
            ldapSearchStartDNValidator.Visible = true;
        }

        if (string.IsNullOrEmpty(ldapSerchTemplate.Text))
        {
            ok = false;
            ldapSearchTemplateValidator.Visible = true;
        }
        if (string.IsNullOrEmpty(txtLdapMapName.Text))
        {
            ok = false;
            ldapMapNameValidator.Visible = true;
        }

        if (ok)
        {
            LDAPSearchSettings lp = new LDAPSearchSettings();

            lp.SearchDN = ldapSearchStartDN.Text;
            lp.SearchTemplate = ldapSerchTemplate.Text;
            lp.Email = txtLdapMapEmail.Text;
            lp.FirstName = txtLdapMapFirstName.Text;
            lp.LastName = txtLdapMapLastName.Text;
            lp.UserName = txtLdapMapName.Text;
            lp.ConflictPolicy = (LDAPConflictType)Enum.Parse(typeof(LDAPConflictType), ldapConflictPolicy.SelectedValue);
            lp.ImportPolicy = (LDAPImportType)Enum.Parse(typeof(LDAPImportType), ldapImportPolicy.SelectedValue);
            lp.UpdatePolicy = (LDAPUpdateType)Enum.Parse(typeof(LDAPUpdateType), ldapUpdatePolicy.SelectedValue);
            lp.Notification = ddlLDAPNotificationType.SelectedValue;
            lp.UserType = ddlLDAPUserType.SelectedValue;
            lp.Active = ddlLDAPActiveUser.SelectedValue;

            UserPresenter up = new UserPresenter();
            up.SetLDAPSearchSettings(lp);
        }
    }

    /// <summary>
    /// names holds one flag per table row, index 0 being the header, which is not read here: with
    /// three users the array has length 4 and names[1] to names[3] select users[0] to users[2]. A
    /// length mismatch clears the decision list and returns an error; the list is cleared before
    /// the store in every other case too.
    /// </summary>
    [System.Web.Services.WebMethod(EnableSession=true)]
    public static string LDAPImportSaveAjax(bool[] names)
    {
        List<UserContract> users = System.Web.HttpContext.Current.Session["DesisionUsers"] as List<UserContract>;
        if (users.Count != names.Length - 1)
        {
            System.Web.HttpContext.Current.Session["DesisionUsers"] = new List<UserContract>();
            return "Internal error. See event viewer for details";
        }

        List<UserContract> saveUsers = new List<UserContract>();
        for (int i = 1; i < names.Length; ++i)
        {
            if (names[i])
            {
                saveUsers.Add(users[i-1]);
            }
        }
        UserPresenter up = new UserPresenter();
        string err = string.Empty;
        System.Web.HttpContext.Current.Session["DesisionUsers"] = new List<UserContract>();
        if (!up.UpdateUsers(saveUsers, ref err))
        {
            return "Internal error. See event viewer for details" + "::" + err;
        }
        return "Operation successful";
    }

    /// <summary>
    /// The table's rows, header included, must number one more than the decision list, or the
    /// import state is cleared with an error. The header checkbox saves every listed user;
    /// otherwise row i saves users[i - 1]. After the store, whatever its outcome, the table,
    /// ViewState response and decision list are cleared.
    /// </summary>
    protected void LDAPImportSave_Click(object sender, EventArgs e)
    {
        ldapStatus.Text = "";
        List<UserContract> users = Session["DesisionUsers"] as List<UserContract>;
        if (users.Count != ldapSearchResult.Rows.Count - 1)
        {
            ldapStatus.Text = "Internal error. See event viewer for details";
            ldapStatus.ForeColor = Color.Red;
            ldapImportSave.Visible = false;
            this.ViewState["ImportResponce"] = null;
            Session["DesisionUsers"] = new List<UserContract>();
            return;
        }

        List<UserContract> saveUsers = new List<UserContract>();

        // check the first checkbox to decide whether to update/add all or selected ones
        if (((CheckBox)((TableCell)ldapSearchResult.Rows[0].Controls[0]).Controls[0]).Checked)
        {
            saveUsers = users;
        }
        else
        {

            for (int i = 1; i < ldapSearchResult.Rows.Count; ++i)
            {
                if (((CheckBox)((TableCell)ldapSearchResult.Rows[i].Controls[0]).Controls[0]).Checked)
                {
                    saveUsers.Add(users[i-1]);
                }
            }
        }
        UserPresenter up = new UserPresenter();
        string err = string.Empty;
        if (!up.UpdateUsers(saveUsers, ref err))
        {
            ldapStatus.Text = "Internal error. See event viewer for details" + "::" + err;
            ldapStatus.ForeColor = Color.Red;
        }
        else
        {
            ldapStatus.Text = "Operation successful";
            ldapStatus.ForeColor = Color.Green;
        }
        ldapImportSave.Visible = false;
        this.ViewState["ImportResponce"] = null;
        Session["DesisionUsers"] = new List<UserContract>();
        ldapSearchResult.Rows.Clear();
    }

    #endregion ldap

    protected void MultiTenantCheck_CheckedChanged(object sender, EventArgs e)
    {
        // Stores the multi-tenant flag; the onclick hook added on first load lets
        // ConfirmMultiTenant cancel the click before it gets here.
        objSP.SetMultiTenantUsing(MultiTenantCheck.Checked);
    }

    //Start of DXW
    [System.Web.Services.WebMethod]
    public static DXWConfigurationContract[] GetDXWConfigurations()
    {        
        // Returns the watch-folder configurations with zero-width spaces inserted into the folder
        // path and both file expressions for wrapping.
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        DXWConfigPresenter o = new DXWConfigPresenter();
        DXWConfigurationContract[] dxwConfigurations = o.GetDXWConfigurationDetails();

        for (int i = 0; i < dxwConfigurations.Count(); i++)
        {
            dxwConfigurations[i].FolderPath = PrepareLongNameForWrapping(dxwConfigurations[i].FolderPath);
            dxwConfigurations[i].RegExForAudioFiles = PrepareLongNameForWrapping(dxwConfigurations[i].RegExForAudioFiles);
            dxwConfigurations[i].RegExForVideoFiles = PrepareLongNameForWrapping(dxwConfigurations[i].RegExForVideoFiles);
        }
        return dxwConfigurations;
    }

    [System.Web.Services.WebMethod]
    public static DXWConfigurationContract GetDXWConfigurationForId(int id)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        DXWConfigPresenter o = new DXWConfigPresenter();
        // Only the folder paths get wrap points; the audio and video expressions are returned as
        // stored.
        DXWConfigurationContract dxwConfigurations = o.GetDXWConfigurationForId(id);
        dxwConfigurations.FolderPath = PrepareLongNameForWrapping(dxwConfigurations.FolderPath);
        dxwConfigurations.RegExForAudioFiles = dxwConfigurations.RegExForAudioFiles;        
        dxwConfigurations.RegExForVideoFiles = dxwConfigurations.RegExForVideoFiles;
        dxwConfigurations.UserDefinedFolderPath = PrepareLongNameForWrapping(dxwConfigurations.UserDefinedFolderPath);
        return dxwConfigurations;
    }


    [System.Web.Services.WebMethod]
    public static string GetDXWConfigurationsData()
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return null;
        DXWConfigPresenter o = new DXWConfigPresenter();
        return o.GetDXWConfigurationsData();
    }


    [System.Web.Services.WebMethod]
    public static bool ValidateDXWConfiguration(string DxwFolderPath, string RegExForAudioFiles, 
        string RegExForVideoFiles, byte LocationPreference, string UserDefinedFolderPath)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        DXWConfigPresenter o = new DXWConfigPresenter();
        return o.ValidateDXWConfiguration(DxwFolderPath, RegExForAudioFiles, RegExForVideoFiles);
    }

    [System.Web.Services.WebMethod]
    public static bool SaveDXWConfiguration(string Id, string DxwFolderPath, string RegExForAudioFiles, 
        string RegExForVideoFiles, byte LocationPreference, string UserDefinedFolderPath)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        DXWConfigPresenter o = new DXWConfigPresenter();

        // Strips trailing separators from the folder, e.g. "C:\Watch\" becomes "C:\Watch"; TrimEnd
        // removes every trailing one. Location preference 1 keeps the user-defined folder with the
        // same trimming, and any other preference stores it empty.
        string directorySeparator = PathExtensions.GetDirectorySeparatorForPath(DxwFolderPath);
        if (DxwFolderPath.EndsWith(directorySeparator))
        {
            DxwFolderPath = DxwFolderPath.TrimEnd(directorySeparator.ToArray());
        }

        if (LocationPreference == 1)
        {
            string dirSep = PathExtensions.GetDirectorySeparatorForPath(UserDefinedFolderPath);
            if (UserDefinedFolderPath.EndsWith(dirSep))
            {
                UserDefinedFolderPath = UserDefinedFolderPath.TrimEnd(dirSep.ToArray());
            }
        }
        else
        {
            UserDefinedFolderPath = string.Empty;
        }

        return o.AddOrEditDXWConfiguration(Id, DxwFolderPath, RegExForAudioFiles, RegExForVideoFiles,
            LocationPreference, UserDefinedFolderPath);
    }


    [System.Web.Services.WebMethod]
    public static bool DeleteDXWConfiguration(string Id)
    {
        if (!TemplateEditorSingle.IsAdminSession())
            return false;
        DXWConfigPresenter o = new DXWConfigPresenter();
        return o.DeleteDXWConfiguration(Id);
    }

    //End of DXW


}
