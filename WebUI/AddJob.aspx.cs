/*
 * Runs the page for adding a verification job: the user picks a template in ddlSelect, chooses a
 * container file through the server-side or client-side file selector, loads its streams into
 * grdStreams with btnProceed, and then saves the job with btnAdd or btnAddSelected. Paths and
 * credentials flow from the selectors through GetPathHandler and getPathWithoutCredentails; the
 * full path is kept in session while only the credential-free form is shown. The session also
 * holds the job-id list and the last chosen id, which the static web methods read for
 * autocomplete. The template list and name dictionary are static fields refilled on each first
 * (non-postback) load and read by the web methods and by the smart-template checks. ViewState
 * carries the chosen TemplateID, a JobId and a display path between postbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.Web.Business.Logic;
using System.Net;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Business;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Data.OleDb;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using System.Data.SqlClient;
using App_Code;
/// <summary>
/// Implements IRequiresSessionState because the static ids, lastId and selectedFilePath properties
/// read HttpContext.Current.Session directly.
/// </summary>
public class AddJob : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected UserControl_Navigation Navigation1;
    protected System.Web.UI.WebControls.Label lblMsg;
    protected System.Web.UI.UpdatePanel updMessage;
    protected System.Web.UI.WebControls.DropDownList ddlSelect;
    protected System.Web.UI.WebControls.ImageButton btnEdit;
    protected System.Web.UI.HtmlControls.HtmlGenericControl TemplateContent;
    protected System.Web.UI.UpdatePanel upSelect;
    protected UserControl_ServerFileSelector fileSelector;
    protected UserControl_FileSelector cfileSelector;
    protected System.Web.UI.WebControls.Label lblSelectedFile;
    protected System.Web.UI.WebControls.Label txtFilePath;
    protected System.Web.UI.WebControls.Label lblFileMessage;
    protected System.Web.UI.HtmlControls.HtmlInputText combobox;
    protected System.Web.UI.UpdatePanel UpdatePanel1;
    protected System.Web.UI.WebControls.LinkButton btnProceed;
    protected System.Web.UI.UpdatePanel updGrid;
    /// <summary>
    /// Holds the truncation flag the presenter reports in FillContainerStreams ("No" unless the
    /// presenter changes it); it posts back and is passed to SaveJob.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField IsTruncatedHiddenField;
    /// <summary>
    /// Holds the 4K-video flag from FillContainerStreams, defaulting to "No", and is passed to
    /// SaveJob.
    /// </summary>
    protected System.Web.UI.WebControls.HiddenField Is4KVideoInFile;
    protected System.Web.UI.WebControls.GridView grdStreams;
    protected System.Web.UI.WebControls.LinkButton btnAdd;
    protected System.Web.UI.WebControls.LinkButton btnAddSelected;
    protected System.Web.UI.WebControls.Panel pnlStep3;

    /// <summary>
    /// Refreshed from CommonService on every Page_Load, postbacks included.
    /// </summary>
    public bool ResultComparisonEnabled;

    private IXMEBEX.Aurora.Web.Business.Presenter.AddJobPresenter objAddJobPresenter = new AddJobPresenter();
    private AuroraVerifierPresenter objAuroraVer = new AuroraVerifierPresenter();

    private static string selectednodePath = string.Empty;
    /// <summary>
    /// Static, so one copy serves every request and user in the application; each non-postback load
    /// replaces it. ShowTemplateCont and btnProceed search it for smart templates.
    /// </summary>
    private static List<Template> templsList = new List<Template>();
    /// <summary>
    /// Maps template id to name; static for the same reason as templsList, and read by the template
    /// web methods without a page instance.
    /// </summary>
    private static Dictionary<int, string> templateDictionary = new Dictionary<int, string>();


    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }
    protected Global ApplicationInstance
    {
        get
        {
            return (Global)this.Context.ApplicationInstance;
        }
    }
    /// <summary>
    /// Result code from CheckAndAddTrackDetails that btnProceed treats as an IMF package whose
    /// ASSETMAP.xml is missing or unreadable.
    /// </summary>
    private const int ValidIMFFileButAssetMapXMLNotValid = 5;

    /// <summary>
    /// Gets the List for Send to Autotextbox
    /// </summary>
    /// <param name="nval">Enter nval</param>
    /// <returns></returns>
    [WebMethod(EnableSession = true)]
    public static List<String> GetList(String nval)
    {
        //Take every  idString and convert it to string. Here eList is for text inside the textbox
        List<String> eList = new List<String>();
        foreach (var id in ids)
            eList.Add(id.ToString());

        if (!String.IsNullOrEmpty(nval))
            eList = eList.FindAll(a => a.Contains(nval));

        if (eList.Count == 0)
            eList.Add(nval);

        return eList;

    }

    [WebMethod(EnableSession = true)]
    public static void Selected(String nval)
    {
        lastId = 0;
        try
        {
            lastId = Int32.Parse(nval);
            if (!ids.Contains(lastId))
                ids.Add(lastId);
        }
        catch
        {
            lastId = 0;
        }
    }

    /// <summary>
    /// Creates and stores an empty list the first time it is read, so the getter never returns null
    /// within a session.
    /// </summary>
    private static List<int> ids
    {
        get
        {
            System.Web.SessionState.HttpSessionState session = HttpContext.Current.Session;
            List<int> value = session["AddJob.Ids"] as List<int>;
            if (value == null)
            {
                value = new List<int>();
                session["AddJob.Ids"] = value;
            }
            return value;
        }
        set { HttpContext.Current.Session["AddJob.Ids"] = value; }
    }
    /// <summary>
    /// Reads as 0 when nothing is stored or the stored value is not an int; 0 means no job chosen.
    /// </summary>
    private static int lastId
    {
        get
        {
            object value = HttpContext.Current.Session["AddJob.LastId"];
            return value is int ? (int)value : 0;
        }
        set { HttpContext.Current.Session["AddJob.LastId"] = value; }
    }
    /// <summary>
    /// Holds the full path as selected, which may include credentials; reads as "" when unset, and
    /// both add handlers treat "" as no file chosen.
    /// </summary>
    private static string selectedFilePath
    {
        get
        {
            string value = HttpContext.Current.Session["AddJob.SelectedFilePath"] as string;
            return value ?? "";
        }
        set { HttpContext.Current.Session["AddJob.SelectedFilePath"] = value; }
    }
    /// <summary>
    /// Wired to the server file selector on every load; replaces the session id list with the ids
    /// the presenter returns for the typed path.
    /// </summary>
    private void OnFilePathChanged(object sender, EventArgs e)
    {
        string path = (sender as System.Web.UI.WebControls.TextBox).Text;
        ids = objAddJobPresenter.GetIDsByPath(path);
    }

    /// <summary>
    /// The change handler is registered on every request, postbacks included, so the selector event
    /// can reach OnFilePathChanged.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        ResultComparisonEnabled = CommonService.Instance.GetResultComparisonEnabled();
        fileSelector.SetOnChangeHandler(OnFilePathChanged);
        
        if (lastId != 0)
            combobox.Value = lastId.ToString();
        else
            combobox.Value = "";

        try
        {
            ddlSelect.Visible = true;
            if (!IsPostBack)
            {
                // The dictionary is built in a local and assigned only after the loop, so a
                // duplicate template id (Dictionary.Add throws) leaves the previous static list
                // and dictionary in place; the exception ends in the empty catch below.
                List<Template> loadedTemplates = this.objAddJobPresenter.FillTemplateList(ddlSelect);
                Dictionary<int, string> loadedDictionary = new Dictionary<int, string>();
                foreach (Template objTemplate in loadedTemplates)
                {
                    loadedDictionary.Add(Convert.ToInt32(objTemplate.Id), objTemplate.Name);
                }
                templsList = loadedTemplates;
                templateDictionary = loadedDictionary;
                // An empty JobId does not parse as an int, so the add handlers fall back to the
                // combobox value.
                this.ViewState["JobId"] = "";
                {
                    // Reprocess mode: loads the earlier job by the jobId query value and
                    // preselects its template and container path.
                    if (Request["reProcess"] != null)
                    {
                        JobContract jobInfo = objAuroraVer.GetJobInfo(Convert.ToInt64(Request["jobId"]));

                        // A template still in the list is selected and previewed; id 0 selects the
                        // generate option; any other missing id falls back to the first item.
                        if (ddlSelect.Items.FindByValue(jobInfo.ProfileTemplateId.ToString()) != null)
                        {
                            ddlSelect.SelectedValue = jobInfo.ProfileTemplateId.ToString();
                            ViewState["TemplateID"] = ddlSelect.SelectedValue;
                            ViewState["JobId"] = null;
                            ShowTemplateCont();
                        }
                        else if (jobInfo.ProfileTemplateId == 0)
                        {
                            ddlSelect.Items.FindByText("Generate Output Template").Selected = true;
                        }
                        else if(ddlSelect.Items.Count >0)
                        {
                            ddlSelect.SelectedIndex = 0;
                        }

                        string containerPath = jobInfo.ContainerPath;
                        if (containerPath != null && containerPath.IsPresignedUrl())
                        {
                            try
                            {
                                Uri uriResult = new Uri(containerPath);
                                string strPath = uriResult.Scheme + "://" + uriResult.Authority + uriResult.AbsolutePath;

                                fileSelector.Path = containerPath;
                                this.ViewState["path"] = strPath;
                            }
                            catch (Exception ex)
                            {
                            }
                        }
                        else
                        {
                            // Session keeps the combined path with any credentials; the label,
                            // ViewState and selector get the credential-free form.
                            selectedFilePath = Path.Combine(jobInfo.ContainerPath, jobInfo.ContainerName).Trim();
                            string path = getPathWithoutCredentails(selectedFilePath);
                            txtFilePath.Text = path;
                            this.ViewState["path"] = path;
                            fileSelector.Path = path;
                        }
                    }
                    else
                    {
                        lblMsg.Text = string.Empty;
                        updMessage.Update();
                    }

                    loadDefaultServerFileSelectorCookie();
                }
            }
        }
        catch
        {

        }

        // Sits outside the try, so it runs even when template loading fails; a fresh visit clears
        // the session id list and last id.
        if (!this.IsPostBack)
        {            
            lastId = 0;
            ids = new List<int>();
            //Checks browser control mode from config.
            if (CommonProcess.Instance.GetBrowserControlMode().Equals("0"))
            {
                fileSelector.Visible = true;
            }
            else
            {
                cfileSelector.Visible = true;
            }
        }
    }

    /// <summary>
    /// Adds the job
    /// </summary>
    /// <param name="sender">btn add job</param>
    /// <param name="e"></param>
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        try
        {
            string errorMessage = string.Empty;
            bool isGenerateOPTemplate = ddlSelect.SelectedValue.Equals("Generate Output Template") && ddlSelect.SelectedIndex == ddlSelect.Items.Count - 1;

            if (!(Session["UserId"] == null) && ((ViewState["TemplateID"] != null) || isGenerateOPTemplate))
            {
                string fileName = string.Empty;
                string ftpDownloadFolderPath = CommonProcess.Instance.GetAuroraReportFolderPath();

                String selectedPath = selectedFilePath;
                string finalFilePath = "";
                if (selectedPath != "" && IsValidFile(selectedPath))
                {
                    if (selectedPath.IsPresignedUrl())
                    {
                        Uri uriResult = new Uri(selectedPath);
                        string[] segments = uriResult.Segments;
                        fileName = segments[segments.Length - 1];
                        finalFilePath = selectedPath;
                    }
                    else
                    {
                        fileName = Path.GetFileName(selectedPath);
                        finalFilePath = selectedPath.Remove(selectedPath.Length - fileName.Length);
                    }
                    /** over-writing job if reprocesing **/
                    int id = 0;
                    // A numeric ViewState JobId wins; otherwise a numeric combobox value is used,
                    // and either one selects the SaveJob overload that overwrites that job id.
                    // With JobId "" and combobox "42", id becomes 42.
                    if ((ViewState["JobId"] != null && int.TryParse(ViewState["JobId"].ToString(), out id)) || int.TryParse(this.combobox.Value, out id))
                    {
                        // Template id "0" is sent when the generate-output option is chosen.
                        objAddJobPresenter.SaveJob(Session["UserId"].ToString(), isGenerateOPTemplate ? "0" : this.ViewState["TemplateID"].ToString(), finalFilePath, fileName, ftpDownloadFolderPath, grdStreams, lblMsg, isGenerateOPTemplate, id, IsTruncatedHiddenField.Value, Is4KVideoInFile.Value);
                    }
                    else
                    {
                        objAddJobPresenter.SaveJob(Session["UserId"].ToString(), isGenerateOPTemplate ? "0" : this.ViewState["TemplateID"].ToString(), finalFilePath, fileName, ftpDownloadFolderPath, grdStreams, lblMsg, isGenerateOPTemplate, IsTruncatedHiddenField.Value, Is4KVideoInFile.Value);
                    }
                    // Passing false to Redirect lets the method run to its end without aborting
                    // the thread; errorMessage is still "" so no alert is added.
                    this.ViewState["TemplateID"] = null;
                    /** Navigate to AuroraVerifier page **/
                    Response.Redirect("AuroraVerifier.aspx", false);


                }
                else
                    errorMessage = "The given path's format is not supported.";
                if (errorMessage != "")
                {
                    // The message is placed inside a Bootstrap dismissable alert span and shown
                    // through updMessage.
                    lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>" + errorMessage + "</span>";
                    updMessage.Update();
                }
            }
        }
        catch (Exception ex)
        {

            lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>" + ex.Message + "</span>";
            updMessage.Update();
        }
    }

    /// <summary>
    /// Add selected job to DB
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnAddSelected_Click(object sender, EventArgs e)
    {
        try
        {
            string errorMessage = string.Empty;
            if (!(Session["UserId"] == null) && !(ViewState["TemplateID"] == null))
            {
                string finalFilePath = string.Empty;
                string fileName = string.Empty;
                string ftpDownloadFolderPath = CommonProcess.Instance.GetAuroraReportFolderPath();
                bool isGenerateOPTemplate = false;
                if (selectedFilePath != "" && IsValidFile(selectedFilePath))
                {
                    isGenerateOPTemplate = ddlSelect.SelectedValue.Equals("Generate Output Template") && ddlSelect.SelectedIndex == ddlSelect.Items.Count - 1;
                    if (selectedFilePath.IsPresignedUrl())
                    {
                        Uri uriResult = new Uri(selectedFilePath);
                        string[] segments = uriResult.Segments;
                        fileName = segments[segments.Length - 1];
                        finalFilePath = selectedFilePath;
                    }
                    else
                    {
                        fileName = Path.GetFileName(selectedFilePath);
                        // The folder is obtained by deleting the file-name text from the path and
                        // trimming whitespace.
                        finalFilePath = selectedFilePath.Replace(fileName, "").Trim();
                    }

                    /** over-writing job if reprocesing **/
                    int id = 0;
                    if ((ViewState["JobId"] != null && int.TryParse(ViewState["JobId"].ToString(), out id)) || int.TryParse(this.combobox.Value, out id))
                    {
                        objAddJobPresenter.SaveJob(Session["UserId"].ToString(), ViewState["TemplateID"].ToString(), finalFilePath, fileName, ftpDownloadFolderPath, grdStreams, lblMsg, isGenerateOPTemplate, id, IsTruncatedHiddenField.Value, Is4KVideoInFile.Value);
                    }
                    else
                    {
                        objAddJobPresenter.SaveJob(Session["UserId"].ToString(), ViewState["TemplateID"].ToString(), finalFilePath, fileName, ftpDownloadFolderPath, grdStreams, lblMsg, isGenerateOPTemplate, IsTruncatedHiddenField.Value, Is4KVideoInFile.Value);
                    }
                    this.ViewState["TemplateID"] = null;
                    pnlStep3.Visible = false; // initially to false
                    // Redirect with false lets the handler finish normally instead of aborting the
                    // request.
                    Response.Redirect("AddJob.aspx", false);


                }
                else
                    errorMessage = "The given path's format is not supported.";
                if (errorMessage != "")
                {
                    lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>" + errorMessage + "</span>";
                    updMessage.Update();
                }
            }

        }
        catch (Exception ex)
        {

            lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>" + ex.Message + "</span>";
            updMessage.Update();
        }
    }


    protected void btnEdit_Click(object sender, EventArgs e)
    {
        // Passes the selected item's value (the template id) as the TemplateName query parameter
        // of the template editor.
        Response.Redirect("~/NewTemplate.aspx?TemplateName=" + ddlSelect.SelectedValue);
    }
    /// <summary>
    /// Proceeds the request
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnProceed_Click(object sender, EventArgs e)
    {
        string Path = fileSelector.Path;
        bool Valid = false;
        string scheme = "";
        int index = Path.IndexOf("//");

        if (index != -1)
        {
            scheme = Path.Substring(0, index);
        }
        if (!String.IsNullOrEmpty(scheme))
        {
            scheme = scheme.ToLower();
        }

        // StartsWith("http") already covers https.
        if (scheme.StartsWith("http") || scheme.StartsWith("https"))
        {
            string newPath = Path.Substring(index + 1);
            int colonIndex = newPath.IndexOf(":");
            int atTheRateindex = newPath.IndexOf("@");
            if (colonIndex != -1 && atTheRateindex != -1)
                Valid = true;
            else
            {
                Path = GetPathHandler.GetS3PathWithCredentials(Path, scheme);
                if (!string.IsNullOrEmpty(Path)) Valid = true;
            }
        }
        else
        {
            // An empty FTP result falls back to the client-side selector's path, which must then
            // pass IsValidFile (template chosen, path non-empty).
            Path = GetPathHandler.GetFtpPathWithCredentials(Path);

            if (Path.Length <= 0)
            {
                Path = cfileSelector.Path;
            }
            Valid = IsValidFile(Path);
        }

        if (Valid)
        {
            string trackDetailsFilePath = string.Empty;

            // The presenter reports a result code and the track-details file path that
            // FillContainerStreams later uses.
            int result = CheckAndAddTrackDetails(Path, out trackDetailsFilePath);

            if (result == ValidIMFFileButAssetMapXMLNotValid)
            {
                lblSelectedFile.Visible = false;
                pnlStep3.Visible = false;
                lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>ASSETMAP.xml file is not found or Error while reading ASSETMAP.xml</span>";
            }
            else
            {
                lblSelectedFile.Visible = true;
                var resp = FillContainerStreams(Path, trackDetailsFilePath);
                try
                {
                    if (resp)
                    {
                        //if templ=smart template given logical check for filename check with file all  contens
                        var tempObj = templsList.Find(a => a.Id.Equals(ddlSelect.SelectedValue));

                        // Only when streams loaded and the selected template is smart; Math.Abs
                        // turns a negative id such as "-7" into 7 before the presenter resolves
                        // the template name.
                        if (tempObj != null && tempObj.IsSmart)
                        {
                            lblMsg.Text = "<span class=\"alert alert-success alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>\"" + objAddJobPresenter.ProcessSmartTemplate(Math.Abs(Convert.ToInt32(ddlSelect.SelectedValue)), Path) + "\" template will be used</span>";

                        }
                    }
                }
                catch (Exception ex)
                {
                    lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>" + ex.Message + "</span>";
                }
            }
            updMessage.Update();
        }
        else
            lblSelectedFile.Visible = false;
        // Clears the selector so the next render does not carry this path; the full path is kept
        // in session by FillContainerStreams.
        fileSelector.Path = "";
    }

    private int CheckAndAddTrackDetails(string fileNamePath, out string trackDetailsFilePath)
    {
        return objAddJobPresenter.CheckAndAddTrackDetails(fileNamePath, out trackDetailsFilePath);
    }

    /// <summary>
    /// Renders the selected template into TemplateContent: smart templates get a fixed label,
    /// others the presenter's "simple" print-preview XML, with an id of -1 when the value does not
    /// parse; any failure shows a fallback message.
    /// </summary>
    protected void ShowTemplateCont()
    {
        try
        {
            var tempObj = templsList.Find(a => a.Id.Equals(ddlSelect.SelectedValue));

            if (tempObj != null && tempObj.IsSmart)
            {

                TemplateContent.InnerHtml = "Smart template format";
            }
            else
            {
                int templSid = -1;
                var val = ddlSelect.SelectedValue;
                if (!Int32.TryParse(val, out templSid))
                    templSid = -1;

                TemplatePresenter templPsnt = new TemplatePresenter();
                string xml = templPsnt.GetTemplatePrintPreviewXml(templSid, "simple");

                TemplateContent.InnerHtml = xml;
            }
        }
        catch (Exception ex)
        {
            TemplateContent.InnerHtml = "Template data can not be loaded.";
        }
    }


    /// <summary>
    /// Clears the grid and hides step 3 first so streams from an earlier template never show with a
    /// new one. Index 0 is the placeholder and clears TemplateID.
    /// </summary>
    protected void ddlSelect_SelectedIndexChanged(object sender, EventArgs e)
    {
        grdStreams.DataSource = null;
        grdStreams.DataBind();

        pnlStep3.Visible = false; //initially to false
        updGrid.Update();

        lblMsg.Text = string.Empty;
        if (ddlSelect.SelectedIndex != 0)
        {
            bool isGenerateOPTemplate = ddlSelect.SelectedValue.Equals("Generate Output Template") && ddlSelect.SelectedIndex == ddlSelect.Items.Count - 1;
            // A normal template stores its value as TemplateID; the generate option stores 1, and
            // both paths go on to ShowTemplateCont.
            if (!isGenerateOPTemplate)
            {
                ViewState["TemplateID"] = ddlSelect.SelectedValue;
                isGenerateOPTemplate = true;
            }
            else
                ViewState["TemplateID"] = 1;

            if (isGenerateOPTemplate)
            {
                if (Request["reProcess"] != null)
                {
                    // In reprocess mode the display path is restored from ViewState, which
                    // Page_Load filled on the first load.
                    txtFilePath.Text = this.ViewState["path"].ToString();
                }

                ShowTemplateCont();
            }
            else
            {
                this.ViewState["TemplateID"] = null;
                txtFilePath.Text = string.Empty;
                lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>Selected template is invalid.</span>";
            }
        }
        else
        {
            this.ViewState["TemplateID"] = null;
            txtFilePath.Text = string.Empty;
        }

        updMessage.Update();
        UpdatePanel1.Update();
    }

    private string getPathWithoutCredentails(string Path)
    {
        string withoutCredentialsPath = Path;
        try
        {
            if (Path.IsFtp() || Path.IsHttp())
            {
                if (Path.IsPresignedUrl())
                {
                    try
                    {
                        Uri uriResult = new Uri(Path);
                        withoutCredentialsPath = uriResult.Scheme + "://" + uriResult.Authority + uriResult.AbsolutePath;
                        return withoutCredentialsPath;
                    }
                    catch (Exception ex)
                    {
                        return withoutCredentialsPath;
                    }
                }


                int index = Path.IndexOf("//");

                string protocol = Path.Substring(0, index + 2);
                string path = Path.Substring(index + 2);

                // With no "@", the Substring call throws and the outer catch returns the path
                // unchanged.
                int indexOfAtrate = path.IndexOf("@");
                string credentails = path.Substring(0, indexOfAtrate);
                int colonIndex = credentails.IndexOf(":");

                if (colonIndex != -1 && indexOfAtrate != -1)
                    withoutCredentialsPath = protocol + path.Substring(indexOfAtrate + 1);
              
            }

        }
        catch (Exception ex)
        {
        }
        return withoutCredentialsPath;
    }

    /// <summary>
    /// Fills the container streams.
    /// </summary>
    /// <param name="Path">The path.</param>
    private bool FillContainerStreams(string Path, string imfDatabaseXmlFilePath)
    {
        bool filed = false;
        txtFilePath.Text = getPathWithoutCredentails(Path);
        selectedFilePath = Path;
        pnlStep3.Visible = false; // initially to false

        lblMsg.Text = string.Empty;
        updMessage.Update();

        try
        {
            string truncatedContent = "No";
            string is4KVideoInFile = "No";
            objAddJobPresenter.FillContainerStrems(Path, grdStreams, true, ref truncatedContent, ref is4KVideoInFile, imfDatabaseXmlFilePath);
            // The flags are written before the row check, so they hold the presenter's values even
            // when the grid ends up empty.
            this.IsTruncatedHiddenField.Value = truncatedContent;
            this.Is4KVideoInFile.Value = is4KVideoInFile;
            pnlStep3.Visible = true;
            updGrid.Update();
            filed = true;
            if (grdStreams.Rows.Count == 0)
            {
                pnlStep3.Visible = false;
                lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>File cannot be verified because it does not have any contents (Video, Audio or Text)</span>";
                filed = false;
            }

        }
        catch (Exception ex)
        {
            filed = false;
            lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\"><button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>" + ex.Message + "</span>";
        }
        UpdatePanel1.Update();

        return filed;
    }

    public static bool IsValidPath(string path)
    {
        Regex driveCheck = new Regex(@"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");
        return driveCheck.IsMatch(path);
    }
    /// <summary>
    /// Uses the same pattern as IsValidPath.
    /// </summary>
    public static bool IsValidPathFromTextBox(string path)
    {
        Regex driveCheck = new Regex(@"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$");
        return driveCheck.IsMatch(path);
    }

    /// <summary>
    /// Fails with a message in lblFileMessage when the placeholder template (index 0) is selected
    /// or the path is empty; beyond these two checks it returns true without opening the file.
    /// </summary>
    private bool IsValidFile(string filePath)
    {
        lblFileMessage.Text = string.Empty;
        bool Result = false;

        if (this.ddlSelect.SelectedIndex == 0)
        {
            lblFileMessage.Text = "Please select a template.";
            return Result;
        }
        else if (filePath == "")
        {
            lblFileMessage.Text = "Please select a container.";
            return Result;
        }

        try
        {
            Result = true;

        }
        catch (WebException ex)
        {
            FtpWebResponse response = (FtpWebResponse)ex.Response;

            if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            {
                lblFileMessage.Text = "File is not exist";
            }
            else
            {
                lblFileMessage.Text = ex.Message;
            }
        }
        catch (Exception ex)
        {
            lblFileMessage.Text = ex.Message;
        }

        return Result;
    }

    /// <summary>
    /// Writes the configured default folder only when the selector cookie is missing or empty, so a
    /// non-empty value the browser already has is kept.
    /// </summary>
    private void loadDefaultServerFileSelectorCookie()
    {
        string cookieName = "__bwsdialog_path";
        HttpCookie cookie = new HttpCookie(cookieName);

        cookie = Request.Cookies[cookieName];
        if (cookie != null && cookie.Value != null)
        {
            if (cookie.Value.Length == 0)
            {
                writeCookie(cookieName);
            }
        }
        else
        {
            writeCookie(cookieName);
        }
    }
    private void writeCookie(string cookieName)
    {

        HttpCookie ourCookie = new HttpCookie(cookieName);

        DateTime now = DateTime.Now;
        // 31 × 24 × 60 = 44,640 minutes, so the cookie expires 31 days from now.
        DateTime aMonthFromNow = now.AddMinutes(31 * 24 * 60);


        ourCookie.Value = CommonProcess.Instance.GetServerFileSelectorDefaultLocation();
        ourCookie.Expires = aMonthFromNow;
        Response.Cookies.Add(ourCookie);
    }

    [WebMethod]
    public static string GetServersideMappings()
    {
        string mappingMessage = string.Empty;
        
        Dictionary<string, string> netWorkDrives = CommonProcess.Instance.GetNetworkDrives();

        int mappingsCount = 1;

        foreach (KeyValuePair<string, string> mapping in netWorkDrives)
        {

            mappingMessage = mappingMessage + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + mappingsCount + ".&nbsp;" + mapping.Key + ":&nbsp;-&nbsp;" + mapping.Value + "<br/>";
            mappingsCount++;
        }

        if (mappingMessage.Length <= 0)
        {
            mappingMessage = "No server-side network path mappings found.";
        }
        else
        {
            mappingMessage = "Server-side path mappings <br/><br/>" + mappingMessage;
        }

        return mappingMessage;
    }

    [WebMethod]
    public static List<String> GetTemplateListForDropDown(String nval)
    {

        return GetFilteredTempalteList(nval, templateDictionary);
    }

    /// <summary>
    /// Filters template names by case-insensitive substring, e.g. {"HD Master", "SD Proxy"} with
    /// "hd" gives ["HD Master"]; with no match the typed text is returned as the only entry.
    /// </summary>
    public static List<String> GetFilteredTempalteList(String nval, Dictionary<int, string> templateList)
    {
        List<String> templListForDropDownIn = new List<String>();

        foreach (KeyValuePair<int, string> pair in templateList)
        {
            string templateName = pair.Value;
            templListForDropDownIn.Add(templateName);
        }

        if (!String.IsNullOrEmpty(nval))
            templListForDropDownIn = templListForDropDownIn.FindAll(a => a.ToLower().Contains(nval.ToLower()));

        if (templListForDropDownIn.Count == 0)
            templListForDropDownIn.Add(nval);

        return templListForDropDownIn;
    }

    [WebMethod]
    public static void SetTemplateListForDropDown(String nval)
    {

    }
    [WebMethod]
    public static int GetTemplateIDFromTemplateName(string templateName)
    {
        templateName = HttpUtility.UrlDecode(templateName);
        int templateId = 0;
        foreach (KeyValuePair<int, string> pair in templateDictionary)
        {
            if (pair.Value == templateName)
            {
                templateId = pair.Key;
                break;
            }
        }

        return templateId;
    }
}
