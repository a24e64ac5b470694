using AuroraProfile.DefaultConditions;
using Template = AuroraProfile.DefaultConditions.Template;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using System;
using System.Linq;
using System.Web.UI;
using System.Web;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text.RegularExpressions;

public class HotFolderInsertEdit : System.Web.UI.Page
{
    protected HiddenField hfMode;
    protected HiddenField hfUseTemplateLocation;
    protected HiddenField hfFileSelectorType;
    protected HiddenField hfForeignKeyAppliedField;
    protected Label lblHotFolderTitle;
    protected UserControl_ServerFileSelector fileSelectorHotFolder;
    protected UserControl_FileSelector c_fileSelectorHotFolder;
    protected RequiredFieldValidator reqtxtEmptyHostName;
    protected CheckBox SubfoldersEditCheck;
    protected TextBox IncludeFiltersText;
    protected TextBox ExcludeFiltersText;
    protected DropDownList ddlTemplate;
    protected RequiredFieldValidator reqtxtEmptyTemplate;
    protected CheckBox LeaveFilesInPlace;
    protected HtmlInputCheckBox chkTemplateMoveOverride;
    protected UserControl_ServerFileSelector fileSelectorSuccessFolder;
    protected UserControl_FileSelector c_fileSelectorSuccessFolder;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected UserControl_ServerFileSelector fileSelectorErrorFolder;
    protected UserControl_FileSelector c_fileSelectorErrorFolder;
    protected RequiredFieldValidator RequiredFieldValidator2;
    protected CheckBox cbMoveReportFiles;
    protected RadioButton rbMoveAllReportFiles;
    protected RadioButton rbMovePDFReportFilesOnly;
    protected HtmlTable moveReportFilesTable;
    protected CheckBox cbMoveSidecarFiles;
    protected DropDownList ddlSort;
    protected RequiredFieldValidator reqSortServer;
    protected DropDownList ddlPriority;
    protected RequiredFieldValidator reqPriorityServer;
    protected HtmlForm form1;

    /// <summary>
    /// One presenter shared by every request and every user, because the field is static; the
    /// static web methods below reuse it.
    /// </summary>
    public static HotFolderPresenter objHP = new HotFolderPresenter();

    public struct TemplatePathes
    {
        public string SuccPath;
        public string ErrPath;
    }

    private bool isServerFileSelector
    {
        get
        {
            // A missing ViewState entry counts as true, so the server file selector is the default
            // until something stores false.
            return (this.ViewState["isServerFileBrowser"] == null || Convert.ToBoolean(this.ViewState["isServerFileBrowser"]));
        }
        set
        {
            this.ViewState["isServerFileBrowser"] = value;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The mode is copied on every request, postbacks included, so client script can read it
        // from the hidden field.
        if (Request.QueryString["mode"] != null)
        {
            hfMode.Value = Request.QueryString["mode"].ToString();
        }

        if (!IsPostBack)
        {
            // The browser mode is set before the data is loaded, so both selector sets exist and
            // both get the same paths.
            SetBrowserMode();
            //bind the data to all the dropdowns
            PopulateDropdowns();
            if (Request.QueryString["mode"] != null)
            {
                if (Request.QueryString["mode"] == "1") // send request came for Adding New HotFolder
                {
                    LoadCleanHotFolder();
                    fileSelectorHotFolder.Enabled = true;
                    c_fileSelectorHotFolder.Enabled = true;
                    lblHotFolderTitle.Text = "Add New Hot-Folder";
                    hfForeignKeyAppliedField.Value = bool.TrueString;
                    IncludeFiltersText.Enabled = true;
                    ExcludeFiltersText.Enabled = true;
                }
                if (Request.QueryString["mode"] == "2") // send request came for Edit HotFolder
                {
                    fileSelectorHotFolder.Enabled = false;
                    c_fileSelectorHotFolder.Enabled = false;
                    IncludeFiltersText.Enabled = false;
                    ExcludeFiltersText.Enabled = false;
                }
                if (Request.QueryString["mode"] == "4") // send request came for Clone HotFolder
                {
                    LoadCleanHotFolder();
                    fileSelectorHotFolder.Enabled = true;
                    c_fileSelectorHotFolder.Enabled = true;
                    lblHotFolderTitle.Text = "Clone Existing Hot-Folder";
                    IncludeFiltersText.Enabled = true;
                    ExcludeFiltersText.Enabled = true;
                }

                // Mode 3 (view) has no block of its own above; it only loads the stored values and
                // sets the title here.
                if (Request.QueryString["mode"] == "2" || Request.QueryString["mode"] == "3" || Request.QueryString["mode"] == "4")  // send request came for Edit, View or Clone HotFolder
                {
                    // Without an id, edit, view and clone show empty or default fields; a
                    // non-numeric id makes Convert.ToInt32 throw.
                    if (Request.QueryString["id"] != null)
                    {
                        string hfid = Request.QueryString["id"];
                        LoadHotFolderItemInfo(Convert.ToInt32(hfid));
                    }
                    if (Request.QueryString["mode"] == "2")
                    {
                        // change the aspx.cs page title
                        lblHotFolderTitle.Text = "Edit Hot-Folder Settings";
                    }
                    if (Request.QueryString["mode"] == "3")
                    {
                        //change the aspx.cs Page Title 
                        lblHotFolderTitle.Text = "View Hot-Folder Details";
                    }

                }
                // A clone is always saved with the foreign key flag set to true, whatever the
                // source folder stored.
                if (Request.QueryString["mode"] == "4")
                {
                    hfForeignKeyAppliedField.Value = bool.TrueString;
                }

            }
        }

    }

    /// <summary>
    /// Populate the data to Templates, Sort and Priority dropdowns
    /// </summary>
    private void PopulateDropdowns()
    {
        // The binding runs only while the template list is empty, so a second call does not add
        // duplicate items.
        if (ddlTemplate.Items.Count <= 0)
        {
            objHP.BindTemplateDropDown(ddlTemplate);
            objHP.BindHotfolderSortDropDown(ddlSort);
            objHP.BindHotfolderPriorityDropDown(ddlPriority);
  
        }

    }

    /// <summary>
    /// For Add New HotFolder option, load all the values with empty
    /// success and error path, MoveReportFiles, MoveSidecarFiles are unchecked,
    /// </summary>
    protected void LoadCleanHotFolder()
    {
        // Clear the value for Hotfolder textbox
        fileSelectorHotFolder.Path = "";
        // Clear the value for Success folder textbox
        fileSelectorSuccessFolder.Path = "";
        // Clear the value for Error folder textbox
        fileSelectorErrorFolder.Path = "";

        // Clear the value for Hotfolder textbox
        c_fileSelectorHotFolder.Path = "";
        // Clear the value for Success folder textbox
        c_fileSelectorSuccessFolder.Path = "";
        // Clear the value for Error folder textbox
        c_fileSelectorErrorFolder.Path = "";
        // Clear the value for SubfolderEdit field
        SubfoldersEditCheck.Checked = false;
        //Clear the value for UseTeamplete Override Checked Flag
        hfUseTemplateLocation.Value = Convert.ToString(false);

        //Refresh the Move Report file value
        cbMoveReportFiles.Checked = false;
        //Refresh the Move Report file radio button control values - initially it'll be all radiocontrol Checked. other will be unchecked 
        rbMoveAllReportFiles.Checked = true;
        // Report moving is off, but "all report files" stays preselected so that turning it on
        // gives a sensible default.
        rbMovePDFReportFilesOnly.Checked = false;

        //Hide the movefilereports table - div
        moveReportFilesTable.Style["display"] = "none";

        //Clear the Sidecar flag 
        cbMoveSidecarFiles.Checked = false;

        // Reset the LeaveFilesInPlace
        SetInPlace(false);

        // Clear filters
        IncludeFiltersText.Text = string.Empty;
        ExcludeFiltersText.Text = string.Empty;
    }

    /// <summary>
    /// Get the Success Path for the hotfolder
    /// </summary>
    /// <param name="hf">hot folder configuration</param>
    /// <returns>path for the success folder</returns>
    private string GetHotFolderSucPath(HotFolderContract hf)
    {
        // When the template location is used, the paths come from the template's default profile
        // and not from the stored success path. If the template has no profile XML or no default
        // section, the code falls back to the stored path.
        if (hf.UseTemplateMoveContainerLocation)
        {
            string xml = objHP.GetTemplateDefaultProfileXml(Convert.ToInt32(hf.TemplateId));

            if (!string.IsNullOrEmpty(xml))
            {
                Template template = xml.XmlDeserialize<Template>();
                if (template != null && template.Default != null)
                {
                    return template.Default.TemplateTestsPassedMoveLocation;
                }
            }
        }
        return hf.SuccessPath;
    }

     /// <summary>
    /// Get the Error Path for the hotfolder
    /// </summary>
    /// <param name="hf">hot folder configuration</param>
    /// <returns>path for the error folder</returns>
    private string GetHotFolderErrPath(HotFolderContract hf)
    {
        // Same fallback rule as the success path: template default first, then the stored error
        // path.
        if (hf.UseTemplateMoveContainerLocation)
        {
            string xml = objHP.GetTemplateDefaultProfileXml(Convert.ToInt32(hf.TemplateId));

            if (!string.IsNullOrEmpty(xml))
            {
                Template template = xml.XmlDeserialize<Template>();
                if (template != null && template.Default != null)
                {
                    return template.Default.TemplateTestsFailedMoveLocation;
                }
            }
        }
        return hf.ErrorPath;
    }

    /// <summary>
    /// Toggle the status of control depends on the parameter passed
    /// </summary>
    protected void SetInPlace(bool inPlace)
    {
        fileSelectorSuccessFolder.Enabled = !inPlace; 
        fileSelectorErrorFolder.Enabled = !inPlace;
        c_fileSelectorSuccessFolder.Enabled = !inPlace;
        c_fileSelectorErrorFolder.Enabled = !inPlace;
        // chkTemplateMoveOverride is an HTML input, so it is switched with Disabled, the opposite
        // of Enabled.
        chkTemplateMoveOverride.Disabled = inPlace;

        cbMoveReportFiles.Enabled = !inPlace;
        rbMoveAllReportFiles.Enabled = !inPlace;
        rbMovePDFReportFilesOnly.Enabled = !inPlace;
        cbMoveSidecarFiles.Enabled = !inPlace;
        // Setting the checkbox here keeps it in step with the enabled state of the controls above.
        LeaveFilesInPlace.Checked = inPlace;
    }

    /// <summary>
    /// Leaving files in place always wins: the folder selectors stay disabled even when the
    /// template location is not used.
    /// </summary>
    protected void SetSuccErrFromTemplate(bool isSelected, bool isLeaveFilesInPlace)
    {
        if (isLeaveFilesInPlace)
        {
            isSelected = true;
            fileSelectorSuccessFolder.Enabled = !isSelected;
            fileSelectorErrorFolder.Enabled = !isSelected;
            c_fileSelectorSuccessFolder.Enabled = !isSelected;
            c_fileSelectorErrorFolder.Enabled = !isSelected;
        }
        else
        {
            fileSelectorSuccessFolder.Enabled = !isSelected;
            fileSelectorErrorFolder.Enabled = !isSelected;
            c_fileSelectorSuccessFolder.Enabled = !isSelected;
            c_fileSelectorErrorFolder.Enabled = !isSelected;
        }
    }

    /// <summary>
    /// Based on the hotfolder Id, pull the information about the hotfolder
    /// and dislay in the UI
    /// </summary>
    /// <param name="id"></param>
    protected void LoadHotFolderItemInfo(int id)
    {
        var hotFolders = from p in objHP.GetHotFolders()
                         where p.Id == id
                         select p;
        // Throws if no hot folder has this id. If ids are repeated, the first match is used.
        var hf = hotFolders.ToList()[0];
        fileSelectorHotFolder.Path = hf.HotFolderPath;
        fileSelectorSuccessFolder.Path = GetHotFolderSucPath(hf);
        fileSelectorErrorFolder.Path = GetHotFolderErrPath(hf);

        c_fileSelectorHotFolder.Path = hf.HotFolderPath;
        c_fileSelectorSuccessFolder.Path = GetHotFolderSucPath(hf);
        c_fileSelectorErrorFolder.Path = GetHotFolderErrPath(hf);

        SubfoldersEditCheck.Checked = hf.Subfolders;
        hfUseTemplateLocation.Value = Convert.ToString(hf.UseTemplateMoveContainerLocation);
        // Any Cascaded value other than these two is shown as "PDF report files only".
        if (hf.Cascaded == (int)CascadeOption.MOVE_ALL_REPORT)
        {
            cbMoveReportFiles.Checked = true;
            rbMoveAllReportFiles.Checked = true;
            rbMovePDFReportFilesOnly.Checked = false;

            moveReportFilesTable.Style["display"] = "block";
        }
        else if (hf.Cascaded == (int)CascadeOption.DO_NOT_MOVE_REPORT)
        {
            cbMoveReportFiles.Checked = false;
            rbMoveAllReportFiles.Checked = true;
            rbMovePDFReportFilesOnly.Checked = false;

            moveReportFilesTable.Style["display"] = "none";
        }
        else
        {
            cbMoveReportFiles.Checked = true;
            rbMoveAllReportFiles.Checked = false;
            rbMovePDFReportFilesOnly.Checked = true;

            moveReportFilesTable.Style["display"] = "block";
        }
        cbMoveSidecarFiles.Checked = hf.MoveSidecarFiles;
        hfForeignKeyAppliedField.Value = hf.ForeignKeyApplied.ToString();
        // If the stored value is not in a list, IndexOf returns -1 and the list is left with no
        // selection.
        ddlTemplate.SelectedIndex = ddlTemplate.Items.IndexOf(ddlTemplate.Items.FindByValue(hf.TemplateId.ToString()));
        ddlPriority.SelectedIndex = ddlPriority.Items.IndexOf(ddlPriority.Items.FindByValue(hf.Priority.ToString()));
        ddlSort.SelectedIndex = ddlSort.Items.IndexOf(ddlSort.Items.FindByValue(hf.SortMode.ToString()));

        // SetInPlace must run before SetSuccErrFromTemplate, because SetInPlace enables the
        // selectors and the next call disables them again when the template location applies.
        SetInPlace(hf.LeaveFilesInPlace);

        bool isSelected = false;
        // The flag is read back from the hidden field set above, so it matches what the client
        // script sees.
        string isSel = hfUseTemplateLocation.Value;
        if (!String.IsNullOrWhiteSpace(isSel))
        {
            isSelected = (Boolean.TrueString.Equals(isSel, StringComparison.OrdinalIgnoreCase));
        }
        SetSuccErrFromTemplate(isSelected, hf.LeaveFilesInPlace);

        IncludeFiltersText.Text = hf.IncludeFilters;
        ExcludeFiltersText.Text = hf.ExcludeFilters;
    }

    /// <summary>
    /// When checkbox(chkTemplateMoveOverride) changes, make Success and Error folder selector controls
    /// visible and invisible based on the checkbox status
    /// </summary>
    protected void TemplateMoveOverrideEmpty_Check(object sender, EventArgs e)
    {
        // The checkbox is looked up by the ID "chkTemplateMoveOverrideEdit" inside the sender's
        // naming container, and the folder selectors are found by ID in the same container.
        bool isChecked = ((CheckBox)((CheckBox)sender).NamingContainer.FindControl("chkTemplateMoveOverrideEdit")).Checked;
        UserControl successFolderControl;
        UserControl errorFolderControl;
        // Only the selector set for the current browser mode is shown or hidden.
        if (isServerFileSelector)
        {
            successFolderControl = (UserControl)((CheckBox)sender).NamingContainer.FindControl("fileSelectorSuccessFolder");
            errorFolderControl = (UserControl)((CheckBox)sender).NamingContainer.FindControl("fileSelectorErrorFolder");
        }
        else
        {
            successFolderControl = (UserControl)((CheckBox)sender).NamingContainer.FindControl("c_fileSelectorSuccessFolder");
            errorFolderControl = (UserControl)((CheckBox)sender).NamingContainer.FindControl("c_fileSelectorErrorFolder");
        }
        // if check box is checked
        if (isChecked) 
        {
            successFolderControl.Visible = false;
            errorFolderControl.Visible = false;
        }
        else
        {
            successFolderControl.Visible = true;
            errorFolderControl.Visible = true;
        }
    }

    /// <summary>
    /// Based on the User Selector Mode(computer dir or server dir) show/hide the
    /// folder select controls
    /// </summary>
    private void SetBrowserMode()
    {
        CommonProcess commonProcessObj = CommonProcess.Instance;
        // The configured mode is compared as a string against the enum's integer value, for
        // example "1" when the enum value is 1.
        if (commonProcessObj.GetBrowserControlMode().Equals(((int)BraowserContro.ServerFileBrowser).ToString()))
        {
            // The hidden field tells client script which selector set to read paths from.
            hfFileSelectorType.Value = ((int)BraowserContro.ServerFileBrowser).ToString();
            
            ((Control)fileSelectorHotFolder).Visible = true;
            ((Control)fileSelectorSuccessFolder).Visible = true;
            ((Control)fileSelectorErrorFolder).Visible = true;

            ((Control)c_fileSelectorHotFolder).Visible = false;
            ((Control)c_fileSelectorSuccessFolder).Visible = false;
            ((Control)c_fileSelectorErrorFolder).Visible = false;

        }
        else  //computer file system
        {
            hfFileSelectorType.Value = ((int)BraowserContro.ComputerFileSystemBrowser).ToString();
            isServerFileSelector = false;
            //hide server file selector
            ((Control)fileSelectorHotFolder).Visible = false;
            ((Control)fileSelectorSuccessFolder).Visible = false;
            ((Control)fileSelectorErrorFolder).Visible = false;
            //show computer file system
            ((Control)c_fileSelectorHotFolder).Visible = true;
            ((Control)c_fileSelectorSuccessFolder).Visible = true;
            ((Control)c_fileSelectorErrorFolder).Visible = true;
        }
    }

    /// <summary>
    /// Validate the include-exclude filters. If success, blank means just matches with the
    /// naming convention string. If fail, shows the user input regex string on UI
    /// </summary>
    /// <param name="includeFilters"></param>
    /// <param name="excludeFilters"></param>
    /// <returns>OperationResponse (P-N)</returns>
    [System.Web.Services.WebMethod]
    public static App_Code.OperationResponse ValidateHotFolder(string includeFilters, string excludeFilters)
    {
        App_Code.OperationResponse response = new App_Code.OperationResponse();
        response.Identifier = Guid.NewGuid();
        response.OperationStatus = true;
        // Filters arrive URL-encoded. A null, empty or blank filter is accepted without checking.
        if (includeFilters != null && includeFilters.Length > 0)
        {
            string strRegPatt = HttpUtility.UrlDecode(includeFilters);
            //Trim	any	spaces	from 	the 	beginning 	and 	end
            strRegPatt = strRegPatt.Trim();
            if (!String.IsNullOrWhiteSpace(strRegPatt))
            {
                // The 250-character limit applies after decoding and trimming.
                if (strRegPatt.Length <= 250)
                {
                    response.OperationStatus = VerifyRegEx(strRegPatt);
                    if (!response.OperationStatus)
                    {
                        response.ErrorDescription = "Include Filter is configured with invalid regular expression. please correct it.";
                    }
                }
                else
                {
                    response.OperationStatus = false;
                    response.ErrorDescription = "Maximum allowed characters in the include filter is 250. please correct it.";
                }
            }
            else
            {
                response.OperationStatus = true;
            }

        }

        // If the include filter fails, the method returns at once, so only the first error is
        // reported.
        if (!response.OperationStatus)
        {
            return response;
        }

        if (excludeFilters != null && excludeFilters.Length > 0)
        {
            string strRegPatt = HttpUtility.UrlDecode(excludeFilters);
            //Trim	any	spaces	from 	the 	beginning 	and 	end
            strRegPatt = strRegPatt.Trim();
            if (!String.IsNullOrWhiteSpace(strRegPatt))
            {
                if (strRegPatt.Length <= 250)
                {
                    response.OperationStatus = VerifyRegEx(strRegPatt);
                    if (!response.OperationStatus)
                    {
                        response.ErrorDescription = "Exclude Filter is configured with invalid regular expression. please correct it.";
                    }
                }
                else
                {
                    response.OperationStatus = false;
                    response.ErrorDescription = "Maximum allowed characters in the exclude filter is 250. please correct it.";
                }
            }
            else
            {
                response.OperationStatus = true;
            }

        }

        return response;
    }

    /// <summary>
    /// Verify the Regular Expression string is valid or not
    /// </summary>
    /// <param name="regexPattern"></param>
    /// <returns></returns>
    public static bool VerifyRegEx(string regexPattern)
    {
        bool ret = true;
        if (regexPattern != null && regexPattern.Trim().Length > 0)
        {
            try
            {
                // Matching against an empty string is enough to make the constructor parse the
                // pattern; a bad pattern throws ArgumentException.
                Regex.Match("", regexPattern);
                ret = true;
            }
            catch (ArgumentException)
            {
                // The regex is invalid.
                ret = false;
            }
        }
        else
        {
            // An empty or blank pattern counts as invalid here; ValidateHotFolder filters these
            // out before calling this method.
            ret = false;
        }
        return ret;
    }


    /// <summary>
    /// Function to add a new HotFolder to Database
    /// </summary>
    /// <param name="hfPath"></param>
    /// <param name="templateID"></param>
    /// <param name="successhfPath"></param>
    /// <param name="errorPath"></param>
    /// <param name="useTemplateLocation"></param>
    /// <param name="moveFileInfo"></param>
    /// <param name="subfolders"></param>
    /// <param name="sort"></param>
    /// <param name="priority"></param>
    /// <param name="leaveInPlace"></param>
    /// <param name="foreignKeyApplied"></param>
    /// <param name="includeFilters"></param>
    /// <param name="excludeFilters"></param>
    /// <param name="moveSidecarFiles"></param>
    /// <returns></returns>
    [System.Web.Services.WebMethod]
    public static bool AddNewHotFolder(string hfPath, int templateID, string successhfPath, string errorPath, bool useTemplateLocation,
        int moveFileInfo, bool subfolders, int sort, int priority, bool leaveInPlace, bool foreignKeyApplied,
        string includeFilters, string excludeFilters, bool moveSidecarFiles)
    {
        bool addHotFolder = true;

        string hfPath1 = HttpUtility.UrlDecode(hfPath);
        string successhfPath1 = HttpUtility.UrlDecode(successhfPath);
        string errorPath1 = HttpUtility.UrlDecode(errorPath);

        long outval = 0;
        string strErrorMsg = string.Empty;
        try
        {
            // Throws when the session has no UserId; the catch below turns that into a false
            // result.
            int userId = int.Parse(HttpContext.Current.Session["UserId"].ToString());
            HotFolderPresenter objHP = new HotFolderPresenter();
            string includeFilters1 = null;
            if (includeFilters != null)
            {
                includeFilters1 = HttpUtility.UrlDecode(includeFilters);
                //Trim	any	spaces	from 	the 	beginning 	and 	end
                includeFilters1 = includeFilters1.Trim();
                // Blank filters are stored as null, not as an empty string.
                if (String.IsNullOrWhiteSpace(includeFilters1))
                {
                    includeFilters1 = null;
                }
            }
            string excludeFilters1 = null;
            if (excludeFilters != null)
            {
                excludeFilters1 = HttpUtility.UrlDecode(excludeFilters);
                //Trim	any	spaces	from 	the 	beginning 	and 	end
                excludeFilters1 = excludeFilters1.Trim();
                if (String.IsNullOrWhiteSpace(excludeFilters1))
                {
                    excludeFilters1 = null;
                }
            }
            // The returned value replaces outval. Any error text returned by the presenter counts
            // as a failure, even if no exception was thrown.
            outval = objHP.SaveHotFolder(ref outval, userId, hfPath1, templateID, successhfPath1, errorPath1, moveFileInfo, subfolders,
                        sort, priority, useTemplateLocation, leaveInPlace, foreignKeyApplied, includeFilters1, excludeFilters1, moveSidecarFiles, ref strErrorMsg);
            if (strErrorMsg.Length > 0)
            {
                addHotFolder = false;
            }
        }
        catch
        {
            // Every exception is swallowed; the caller only receives false, with no reason given.
            addHotFolder = false;
        }
        return addHotFolder;
    }

    /// <summary>
    /// Get the default move location configured in template configuration page.
    /// Assumption: Failed and Passed move location will get moved together.
    /// </summary>
    /// <param name="templateId">Template identifier</param>
    /// <returns>TemplatePathes structure. Both succ and err path value will be empty (string.Empty) if the built-in framework 
    /// is unable to find an associated template default profile settings.
    /// </returns>
    [System.Web.Services.WebMethod]
    public static TemplatePathes GetTemplatePathes(string templateId)
    {
        // A default struct is returned when there is no profile; both paths are then null, not
        // string.Empty.
        TemplatePathes pathes = new TemplatePathes();
        string xml = objHP.GetTemplateDefaultProfileXml(Convert.ToInt32(templateId));

        if (!string.IsNullOrEmpty(xml))
        {
            Template template = xml.XmlDeserialize<Template>();
            if (template != null && template.Default != null)
            {
                pathes.ErrPath = template.Default.TemplateTestsFailedMoveLocation;
                pathes.SuccPath = template.Default.TemplateTestsPassedMoveLocation;
            }
        }

        return pathes;
    }
}
