/*
 * Code-behind for a page that edits test templates. On first load it builds the category menu and
 * the template list, then loads the template named by the TemplateName or TemplateNameText request
 * parameter. On asynchronous postbacks from most controls it rebuilds the template XML, validates
 * it and marks the failing validators. Pre-roll, post-roll and spot check times are held as
 * zero-padded strings with integer views, next to report level and picture level strings. On every
 * load it also shows the print link only when a template is selected and registers a script that
 * opens the first category.
 */
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.XPath;
using System.ServiceProcess;
using System.Linq.Expressions;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

public partial class NewTemplate : System.Web.UI.Page
{
    #region private variables

    private int _templateId = 0;
    /// <summary>
    /// Reset to false at the start of every Page_Load.
    /// </summary>
    private bool isPartial = false;

    #endregion private variables

    #region public properties
    public int iPreRollHRS
    {
        // Converts the padded text back to a number, e.g. "05" gives 5; a null string gives 0 and
        // non-numeric text throws FormatException.
        get { return Convert.ToInt32(sPreRollHRS); }
    }

    public int iPreRollMIN
    {
        get { return Convert.ToInt32(sPreRollMIN); }
    }

    public int iPreRollSEC
    {
        get { return Convert.ToInt32(sPreRollSEC); }
    }

    public int iPreRollMSC
    {
        get { return Convert.ToInt32(sPreRollMSC); }
    }

    public int iPostRollHRS
    {
        get { return Convert.ToInt32(sPostRollHRS); }
    }

    public int iPostRollMIN
    {
        get { return Convert.ToInt32(sPostRollMIN); }
    }

    public int iPostRollSEC
    {
        get { return Convert.ToInt32(sPostRollSEC); }
    }

    public int iPostRollMSC
    {
        get { return Convert.ToInt32(sPostRollMSC); }
    }

    /// <summary>
    /// Returns <tt>true</tt> if the query string marks
    /// the template as one to be fixed.
    /// </summary>
    public bool isFixTemplate
    {
        get {
            // The comparison is exact and case-sensitive, so only "Y" counts; "y" or "Yes" give
            // false, and a missing key gives false through the null check.
            if (Request.QueryString["fixTemplate"] != null && Request.QueryString["fixTemplate"].ToString().Equals("Y")) {
                    return true;
              }
        return false;
        }
    }
    #endregion public properties

    #region Page Event
    protected void Page_Load(object sender, EventArgs e)
    {
        // Holds the ID of the control that raised the current async postback. It is compared with
        // client IDs whose underscores are replaced by dollar signs, the separator used in that
        // source ID.
        string sUpdPnlEventTargetID = ScriptManager.GetCurrent(this.Page).AsyncPostBackSourceElementID.ToString();

        if (sUpdPnlEventTargetID == ddlTemplate.ClientID.Replace("_", "$") || sUpdPnlEventTargetID == btnSave.ClientID.Replace("_", "$"))
        {
            // After a template change or a save, the client is asked to run LoadSelectedTests once
            // the panel update arrives.
            ScriptManager.RegisterStartupScript(this.pageUpdPanel, typeof(string), "ShowPopup", "LoadSelectedTests();", true);
        }
        isPartial = false;
        // Cleared on every request so an earlier validation message is not shown again; it is set
        // below only when validation fails.
        UnknownError.Value = "";

        if (!IsPostBack)
        {
            // Set Session["SubtestsDefs"]
            Session["SubtestsDefs"] = new Dictionary<string, List<System.Xml.XmlNode>>();

            ShowTemplateItems();

            GenerateCategoryMenu();

            FillTemplateDDL();

            ValidationPassed.Value = "false";

            // A template loads only when the parameter matches one of the dropdown values, so
            // unknown IDs are ignored; the matched value must still parse as an integer.
            if (!string.IsNullOrEmpty(Request.Params["TemplateName"]) && ddlTemplate.Items.FindByValue(Request.Params["TemplateName"]) != null)
            {
                loadtemplate(Convert.ToInt32(Request.Params["TemplateName"]));

                ddlTemplate.SelectedValue = Request.Params["TemplateName"];
            }

            // This lookup by display text runs after the lookup by value, so when both parameters
            // match, this template is the one left loaded and selected.
            if (!string.IsNullOrEmpty(Request.Params["TemplateNameText"]) &&
                ddlTemplate.Items.FindByText(Request.Params["TemplateNameText"]) != null)
            {
                ListItem item = ddlTemplate.Items.FindByText(Request.Params["TemplateNameText"]);
                if (item != null)
                {
                    loadtemplate(Convert.ToInt32(item.Value));

                    ddlTemplate.SelectedValue = item.Value;
                }
            }
        }
        else
        {
            // Validation runs only for async postbacks raised by controls other than the template
            // dropdown and the save, import and delete buttons.
            if (sUpdPnlEventTargetID.Trim() != ddlTemplate.ClientID.Replace("_", "$").Trim() &&
                sUpdPnlEventTargetID.Trim() != btnSave.ClientID.Replace("_", "$").Trim() &&
                sUpdPnlEventTargetID.Trim() != btnImportLoadXML.ClientID.Replace("_", "$").Trim() &&
                sUpdPnlEventTargetID.Trim() != btnDelete.ClientID.Replace("_", "$").Trim() &&
                ScriptManager.GetCurrent(this.Page).IsInAsyncPostBack
                )
            {
                List<ValidationError> ValidationList = new List<ValidationError>();

                string sXML = GenerateXML_new();

                bool bIsValid = CommonProcess.Instance.ValidateXml(sXML, ref ValidationList);

                // bool.ToString gives "True" or "False"; lowering it yields "true" or "false", the
                // same form set on first load.
                ValidationPassed.Value = bIsValid.ToString().ToLower();

                if (!bIsValid)
                {
                    UnknownError.Value = "Template is not valid.\n";
                    LightErrorValidators(ValidationList);
                }
                // The main panel is refreshed whether or not validation passed, so cleared or
                // newly lit validators reach the browser.
                mainUpdPanel.Update();
            }
        }

        // Index 0 counts as no template chosen; any other selection shows the print link, e.g.
        // value 12 opens templatePrintPreview.aspx?id=12.
        if (ddlTemplate != null && ddlTemplate.SelectedIndex != 0) {
            lnkBtnPrintTemplate.Visible = true;
            lnkBtnPrintTemplate.Attributes.Add("onClick", "popitup('templatePrintPreview.aspx?id=" + ddlTemplate.SelectedValue + "');");
        } else {
            lnkBtnPrintTemplate.Visible = false;
        }

        // Registered on every load, not only the first, so category 0 is opened after each full
        // page render.
        ClientScript.RegisterStartupScript(GetType(), "StartUp", "<script type=text/javascript> CategoryMenuitemClicked(0) </script>");

        CaptureClientEvents();

    }
    #endregion

    // Function to find all the errors for a testid
    private bool find_all_errors_by_testid(ValidationError el)
    {
        // Acts as a predicate over validation errors; its result depends on test_to_find being set
        // before the call.
        return el.testId == test_to_find;
    }

    #region private Data

    #region Pre/Post roll dependencies
    public string sPreRollHRS
    {
        get { return prerollHRS; }
        // Pads to two digits, e.g. "5" becomes "05"; longer text is kept as given, and a null
        // value throws NullReferenceException.
        set { prerollHRS = value.PadLeft(2, '0'); }
    }

    public string sPreRollMIN
    {
        get { return prerollMIN; }
        set { prerollMIN = value.PadLeft(2, '0'); }
    }

    public string sPreRollSEC
    {
        get { return prerollSEC; }
        set { prerollSEC = value.PadLeft(2, '0'); }
    }

    public string sPreRollMSC
    {
        get { return prerollMSC; }
        // Milliseconds pad to three digits, e.g. "7" becomes "007" and "45" becomes "045".
        set { prerollMSC = value.PadLeft(3, '0'); }
    }

    public string sPostRollHRS
    {
        get { return postrollHRS; }
        set { postrollHRS = value.PadLeft(2, '0'); }
    }

    public string sPostRollMIN
    {
        get { return postrollMIN; }
        set { postrollMIN = value.PadLeft(2, '0'); }
    }

    public string sPostRollSEC
    {
        get { return postrollSEC; }
        set { postrollSEC = value.PadLeft(2, '0'); }
    }

    public string sPostRollMSC
    {
        get { return postrollMSC; }
        set { postrollMSC = value.PadLeft(3, '0'); }
    }

    public string sPostRoll
    {
        // Stored as given, with no padding or conversion.
        get { return ynPostRoll; }
        set { ynPostRoll = value; }
    }


    public string sPreRoll
    {
        get { return ynPreRoll; }
        set { ynPreRoll = value; }
    }
    #endregion

    #region Spotcheck dependencies
    public string sSpotCheckHRS
    {
        get { return spotcheckHRS; }
        set { spotcheckHRS = value.PadLeft(2, '0'); }
    }

    public string sSpotCheckMIN
    {
        get { return spotcheckMIN; }
        set { spotcheckMIN = value.PadLeft(2, '0'); }
    }

    public string sSpotCheckSEC
    {
        get { return spotcheckSEC; }
        set { spotcheckSEC = value.PadLeft(2, '0'); }
    }

    public string sSpotCheckMSC
    {
        get { return spotcheckMSC; }
        set { spotcheckMSC = value.PadLeft(3, '0'); }
    }

    public int iSpotCheckHRS
    {
        // Same parsing as the roll values: "09" gives 9, and a null string gives 0.
        get { return Convert.ToInt32(sSpotCheckHRS); }
    }

    public int iSpotCheckMIN
    {
        get { return Convert.ToInt32(sSpotCheckMIN); }
    }

    public int iSpotCheckSEC
    {
        get { return Convert.ToInt32(sSpotCheckSEC); }
    }

    public int iSpotCheckMSC
    {
        get { return Convert.ToInt32(sSpotCheckMSC); }
    }

    public string sSpotCheck
    {
        get { return spotCheck; }
        set { spotCheck = value; }
    }

    public string sSpotCheckMode
    {
        get { return spotcheckMode; }
        set { spotcheckMode = value; }
    }

    #endregion

    #region ReportGen Fields

    /// <summary>
    /// Level values are kept unpadded, and each has an integer view that parses them on every read.
    /// </summary>
    public string sInfo
    {
        get { return infoLevel; }
        set { infoLevel = value; }
    }

    public int iInfo
    {
        // Parses on each read, so non-numeric text set here throws FormatException only when iInfo
        // is read.
        get { return Convert.ToInt32(sInfo); }
    }

    public string sWarning
    {
        get { return warningLevel; }
        set { warningLevel = value; }
    }

    public int iWarning
    {
        get { return Convert.ToInt32(sWarning); }
    }

    public string sError
    {
        get { return errorLevel; }
        set { errorLevel = value; }
    }

    public int iError
    {
        get { return Convert.ToInt32(sError); }
    }

    public string sAbort
    {
        get { return abortLevel; }
        set { abortLevel = value; }
    }

    public int iAbort
    {
        get { return Convert.ToInt32(sAbort); }
    }

    public string sStopReport
    {
        get { return stopReport; }
        set { stopReport = value; }
    }

    public int iStopReport
    {
        get { return Convert.ToInt32(sStopReport); }
    }

    #endregion

    #region Picture dependencies
    /// <summary>
    /// Picture levels follow the same pattern: text stored as set, with a parsed integer view.
    /// </summary>
    public string sBlackLevel
    {
        get { return blackLevel; }
        set { blackLevel = value; }
    }

    public int iBlackLevel
    {
        get { return Convert.ToInt32(sBlackLevel); }
    }

    public string sWhiteLevel
    {
        get { return whiteLevel; }
        set { whiteLevel = value; }
    }

    public int iWhiteLevel
    {
        get { return Convert.ToInt32(sWhiteLevel); }
    }
    #endregion

    
    #endregion

}
