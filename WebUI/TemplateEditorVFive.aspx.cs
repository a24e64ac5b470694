/*
 * An admin-only ASP.NET page where users build templates from four profile selections. It also
 * exposes static page methods that the browser script calls to save, load, delete, export and look
 * up templates. Page_Load checks the session user type and handles a positive TemplateId query
 * value: it either registers a startup script that loads the template on the client, or redirects
 * to the editor page that matches the profile's type. On the first request it binds the template
 * dropdown and four profile dropdowns, each led by a "Select" entry with Id 0. The template fill
 * also replaces a static id-to-name dictionary that the name-based lookups read, so those lookups
 * see whatever the latest first-time page load stored.
 */
using System;
using System.Web;
using System.Data;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using AuroraProfile.Template;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Services;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Services;
using System.IO;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.Globalization;

using App_Code;

using IXMEBEX.Aurora.Shared;


using System.Threading;

public partial class TemplateEditorVFive : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected UserControl_Navigation Navigation1;
    protected HtmlInputText ddlTemplateHybrid;
    protected DropDownList ddlTemplate;
    protected DropDownList ddlProfileFileReadConditions;
    protected DropDownList ddlProfileDefaultConditions;
    protected DropDownList ddlProfileAudioLayoutReporting;
    protected DropDownList ddlProfileQcTests;
    protected UserControl_ServerFileSelector fileSelector;
    protected UserControl_FileSelector cfileSelector;

    /// <summary>
    /// Used only by the dropdown fill; the static web methods have no page instance, so each
    /// creates its own TemplatePresenter.
    /// </summary>
    private IXMEBEX.Aurora.Web.Business.Presenter.TemplatePresenter templatePresenter = new IXMEBEX.Aurora.Web.Business.Presenter.TemplatePresenter();

    /// <summary>
    /// Typed access to the request's profile object; the cast throws InvalidCastException if the
    /// runtime supplies another type.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// Same pattern for the application object, cast to Global.
    /// </summary>
    protected Global ApplicationInstance
    {
        get
        {
            return (Global)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Order matters: the access check runs first, then query handling may redirect, and only a
    /// surviving first request binds the dropdowns.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Put user code to initialize the page here

        if (Session["UserType"] == null || Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
            Response.Redirect("Login.aspx");

        // IsTemplate is true only when the type value equals "template" ignoring case; without it
        // a TemplateId is treated as a profile id.
        bool IsTemplate = false;
        string RequestType;

        if (Request.QueryString["type"] != null)
        {
            RequestType = Request.QueryString["type"].ToString();
            IsTemplate = RequestType.ToLower() == "template";
        }

        int ProfileId = 0;
        if (Request.QueryString["TemplateId"] != null)
        {
            string TemplateId = Request.QueryString["TemplateId"].ToString();
            // TryParse sets ProfileId to 0 on failure, so TemplateId=abc skips the whole block
            // below, just as a missing value does.
            int.TryParse(TemplateId, out ProfileId);
        }
        if (ProfileId > 0)
        {
            if (IsTemplate)
                ClientScript.RegisterStartupScript(this.GetType(), "UnicID3478328", "<script type=text/javascript>loadAutoUserTemplate(" + ProfileId + ")</script>");
            else
            {
                ProfilePresenter p = new ProfilePresenter();
                ProfileContract file = p.GetProfileById(ProfileId);
                if (file != null)
                {
                    // Response.Redirect ends the response by throwing ThreadAbortException, which
                    // the runtime raises again after this catch, so the redirects still take
                    // effect.
                    try
                    {
                        // A ProfileTypeId that matches none of the four cases causes no redirect,
                        // and the page renders as the template editor.
                        switch ((ProfileType)file.ProfileTypeId)
                        {
                            case ProfileType.AudioLayoutReporting:
                                Response.Redirect("ProfileEditorAudioNewLayout.aspx?ProfileId=" + ProfileId.ToString());
                                break;
                            case ProfileType.DefaultConditions:
                                Response.Redirect("ProfileEditorDefault.aspx?ProfileId=" + ProfileId.ToString());
                                break;
                            case ProfileType.FileReadConditions:
                                Response.Redirect("ProfileEditorFileRead.aspx?ProfileId=" + ProfileId.ToString());
                                break;
                            case ProfileType.QCTests:
                                Response.Redirect("ProfileEditorQC.aspx?ProfileId=" + ProfileId.ToString());
                                break;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        // Binding only on the first request lets view state keep the user's dropdown choices on
        // postback; rebinding would reset them to "Select".
        if (!IsPostBack)
        {
            FillTemplatesDropDown();
            FillProfilesDropDowns();
            // The client handler's return value decides whether the change proceeds in the
            // browser.
            ddlTemplate.Attributes.Add("onChange", "return OnTemplateDropDownSelectedIndexChange(this);");
            ToggleFileBrowseControl();
        }


    }

    /// <summary>
    /// method to fill templates in templates dropdown list
    /// </summary>
    private void FillTemplatesDropDown()
    {
        // The placeholder with Id 0 goes into both the dropdown and the dictionary, so key 0 maps
        // to "Select"; template ids must not repeat or clash with 0, because Dictionary.Add throws
        // on a duplicate key.
        List<ProfileTemplateContract> templates = this.templatePresenter.GetTemplates();
        templates.Insert(0, new ProfileTemplateContract(null) { Id = 0, Name = "Select" });
        ddlTemplate.DataSource = templates;
        ddlTemplate.DataTextField = "Name";
        ddlTemplate.DataValueField = "Id";
        ddlTemplate.DataBind();

        //template dictionary to hold templateid and templatename globally
        Dictionary<int, string> dictionary = new Dictionary<int, string>();
        foreach (ProfileTemplateContract s in templates)
        {
            dictionary.Add(s.Id, s.Name);
        }
        // The field is static, so this assignment replaces the lookup table for every later web
        // method call in the app domain, not only this user's.
        templateDictionary = dictionary;
    }

    /// <summary>
    /// method to fill profile dropdowns
    /// </summary>
    private void FillProfilesDropDowns()
    {
        ProfilePresenter p = new ProfilePresenter();
        List<ProfileContract> profiles = p.GetProfiles();
        // Each list is filtered to one profile type and sorted by name, then gets a leading
        // "Select" with Id 0; the client sends that 0 back for no selection, and GetProfileBranch
        // turns it into a null branch.
        List<ProfileContract> defaultProfiles = profiles.Where(items => items.ProfileTypeId == (int)ProfileType.DefaultConditions).OrderBy(items => items.Name).ToList();
        defaultProfiles.Insert(0, new ProfileContract(null) { Id = 0, Name = "Select" });
        ddlProfileDefaultConditions.DataSource = defaultProfiles;
        ddlProfileDefaultConditions.DataTextField = "Name";
        ddlProfileDefaultConditions.DataValueField = "Id";
        ddlProfileDefaultConditions.DataBind();

        List<ProfileContract> fileReadProfiles = profiles.Where(items => items.ProfileTypeId == (int)ProfileType.FileReadConditions).OrderBy(items => items.Name).ToList();
        fileReadProfiles.Insert(0, new ProfileContract(null) { Id = 0, Name = "Select" });
        ddlProfileFileReadConditions.DataSource = fileReadProfiles;
        ddlProfileFileReadConditions.DataTextField = "Name";
        ddlProfileFileReadConditions.DataValueField = "Id";
        ddlProfileFileReadConditions.DataBind();

        List<ProfileContract> audioLayoutAndReportingProfiles = profiles.Where(items => items.ProfileTypeId == (int)ProfileType.AudioLayoutReporting).OrderBy(items => items.Name).ToList();
        audioLayoutAndReportingProfiles.Insert(0, new ProfileContract(null) { Id = 0, Name = "Select" });
        ddlProfileAudioLayoutReporting.DataSource = audioLayoutAndReportingProfiles;
        ddlProfileAudioLayoutReporting.DataTextField = "Name";
        ddlProfileAudioLayoutReporting.DataValueField = "Id";
        ddlProfileAudioLayoutReporting.DataBind();

        List<ProfileContract> qcTestsProfiles = profiles.Where(items => items.ProfileTypeId == (int)ProfileType.QCTests).OrderBy(items => items.Name).ToList();
        qcTestsProfiles.Insert(0, new ProfileContract(null) { Id = 0, Name = "Select" });
        ddlProfileQcTests.DataSource = qcTestsProfiles;
        ddlProfileQcTests.DataTextField = "Name";
        ddlProfileQcTests.DataValueField = "Id";
        ddlProfileQcTests.DataBind();
    }

    /// <summary>
    /// Profile browse control hosting
    /// </summary>
    public void ToggleFileBrowseControl()
    {
        //Refactored to business logic layer singleton object instead 
        //so that we could remove code bloat from page contorllers
        if (CommonProcess.Instance.GetBrowserControlMode().Equals("0"))
            fileSelector.Visible = true;
        else
            cfileSelector.Visible = true;
    }


    #region webmethods


    /// <summary>
    /// save template
    /// </summary>
    /// <param name="id"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    [WebMethod(true)]
    public static OperationResponse SaveTemplate(int id, string name, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
    {
        // WebMethod(true) enables session state for this call, which the admin check below needs.
        TemplatePresenter templatePresenter = new TemplatePresenter();

        OperationResponse operationResponse = new OperationResponse();
        operationResponse.Identifier = Guid.NewGuid();
        // A non-admin caller gets a failed response with no heading or description.
        if (!TemplateEditorSingle.IsAdminSession())
        {
            operationResponse.OperationStatus = false;
            return operationResponse;
        }
        try
        {
            //template name already exists
            if (templatePresenter.CheckTemplateHasBranchWithName(name, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId))
            {
                operationResponse.OperationStatus = false;
                operationResponse.Heading = "Error14";                
                return operationResponse;
            }

            AuroraProfile.Template.Template template = new AuroraProfile.Template.Template();

            template.name = name;

            // Each positive profile id becomes a branch pointing at that profile's file; ids of 0
            // leave that branch null.
            template.Branches = FillTemplate(profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);

            bool templateExists = templatePresenter.CheckTemplateNameExists(name);

            //serialize template
            string templateXml = template.xmlSerialize();
            int toBeExistingTemplateId = 0;
            // Only an existing name combined with a positive id updates in place. A new name with
            // id 5, or an existing name with id 0, falls to the insert path, where SaveTemplate is
            // called with id 0 and returns the new id through the ref parameter.
            if (templateExists && id > 0)
            {
                //update the xml for previously saved template (used while updating on aurora transfer site)
                toBeExistingTemplateId = id;

                templatePresenter.UpdateTemplateXml(toBeExistingTemplateId, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
            }
            else
            {
                string templateFileLocation = string.Empty;
                templatePresenter.SaveTemplate(0, name, true, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId, ref toBeExistingTemplateId, ref templateFileLocation);
            }


            operationResponse.Heading = string.Format("Template \"{0}\" has been saved", name);
            operationResponse.OperationStatus = true;
            // The client receives the name first and the stored template id second, both as
            // strings.
            operationResponse.ReturnVariables = new List<string> { name, toBeExistingTemplateId.ToString() };
        }
        catch (Exception exc)
        {
            operationResponse.OperationStatus = false;
            // Any exception becomes a failed response whose heading carries the exception message.
            operationResponse.Heading = "An error occured while saving the Template, Error :" + exc.Message;
        }

        return operationResponse;
    }

    /// <summary>
    /// create profile branch
    /// </summary>
    /// <param name="profileId"></param>
    /// <returns></returns>
    private static branch GetProfileBranch(int profileId)
    {
        // The result is null when the id is 0 or less or no profile is found; otherwise the file
        // is the profile name plus ".xml", so a profile named "QC A" gives "QC A.xml".
        branch profileBranch = null;

        if (profileId > 0)
        {
            ProfilePresenter p = new ProfilePresenter();
            ProfileContract profile = p.GetProfileById(profileId);
            if (profile != null)
            {
                profileBranch = new branch()
                {
                    file = profile.Name + ".xml"
                };
            }
        }

        return profileBranch;
    }

    /// <summary>
    /// method to create a template from user selected dropdowns
    /// </summary>
    /// <returns></returns>
    private static Branches FillTemplate(int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
    {
        // All four arguments are ints, so callers must keep the signature order, which differs
        // from the order of the assignments below.
        Branches branches = new Branches();
        branches.AudioLayoutAndReporting = GetProfileBranch(profileAudioReportId);
        branches.DefaultConditions = GetProfileBranch(profileDefaultId);
        branches.FileReadConditions = GetProfileBranch(profileFileReadId);
        branches.QCTests = GetProfileBranch(profileQcTestsId);

        return branches;
    }


    /// <summary>
    /// get default branches names in an array
    /// </summary>
    /// <returns></returns>
    [WebMethod]
    public static OperationResponse GetDefaultBranches()
    {
        // No session or admin check and no try block here, so a presenter exception reaches the
        // caller as a failed page-method call.
        OperationResponse operationResponse = new OperationResponse();
        operationResponse.Identifier = System.Guid.NewGuid();


        ProfilePresenter profilePresenter = new ProfilePresenter();

        // The three defaults are found by fixed profile names; none is fetched for QC tests.
        int defaultFileReadProfileId = profilePresenter.GetProfileIdByName("File Read Condition Default");
        int defaultConditionsProfileId = profilePresenter.GetProfileIdByName("Default Conditions Default");
        int audioLayoutProfileId = profilePresenter.GetProfileIdByName("Audio Layout and Reporting Default");

        operationResponse.OperationStatus = true;
        // The client reads the results by position: file read, default conditions, audio layout.
        operationResponse.ReturnVariables = new List<string>() { defaultFileReadProfileId.ToString(), defaultConditionsProfileId.ToString(), audioLayoutProfileId.ToString() };

        return operationResponse;
    }

    /// <summary>
    /// fill browse control from a template
    /// </summary>
    /// <param name="templateId"></param>
    /// <returns></returns>
    [WebMethod]
    public static OperationResponse LoadTemplate(int templateId)
    {
        //by default we want to load only internal templates
        bool fixTemplate = false;

        // Delegates with fixTemplate set to false.
        return LoadInternalTemplate(templateId, fixTemplate);
    }


    /// <summary>
    /// fill browse control from a template
    /// </summary>
    /// <param name="templateName"></param>
    /// <returns></returns>
    [WebMethod]
    public static OperationResponse LoadTemplateByName(string templateName)
    {
        // FirstOrDefault on a dictionary returns a default pair with Key 0 when no name matches
        // exactly and case-sensitively, so an unknown name is looked up as template id 0.
        int templateId = templateDictionary.FirstOrDefault(p => p.Value == templateName).Key;

        //by default we want to load only internal templates
        bool fixTemplate = false;

        return LoadInternalTemplate(templateId, fixTemplate);
    }

    [WebMethod]
    public static OperationResponse LoadInternalTemplate(int templateId, bool fixTemplate)
    {
        OperationResponse operationResponse = new OperationResponse();
        operationResponse.Identifier = Guid.NewGuid();

        TemplatePresenter templatePresenter = new TemplatePresenter();

        // The status starts false and becomes true only when the template is found.
        operationResponse.OperationStatus = false;

        #region initializations
        try
        {
            #region get template
            ProfileTemplateContract template = templatePresenter.GetTemplateById(templateId);
            #endregion

            if (template != null)
            {
                // Name and id go back as strings, and the full contract goes in ReturnObjs for the
                // client to fill its controls.
                operationResponse.ReturnVariables = new List<string>() { template.Name, template.Id.ToString() };
                operationResponse.ReturnObjs = new List<object>() { template };
                operationResponse.OperationStatus = true;
            }
            else
                operationResponse.ErrorDescription = "Internal Error";

        }
        catch (Exception e)
        {
            operationResponse.ErrorDescription = e.Message;
        }
        #endregion
        return operationResponse;
    }

    /// <summary>
    /// delete template
    /// </summary>
    /// <param name="templateId"></param>
    /// <returns></returns>
    [WebMethod(true)]
    public static OperationResponse DeleteTemplate(int templateId)
    {
        OperationResponse operationResponse = new OperationResponse();
        operationResponse.Identifier = System.Guid.NewGuid();
        // Session-based admin check, the same as SaveTemplate; non-admins get a bare failure.
        if (!TemplateEditorSingle.IsAdminSession())
        {
            operationResponse.OperationStatus = false;
            return operationResponse;
        }
        TemplatePresenter templatePresenter = new TemplatePresenter();
        try
        {
            string msg = string.Empty;
            // On a false result the presenter reports the reason through msg, which becomes the
            // error description.
            if (templatePresenter.DeleteTemplate(templateId, ref msg))
            {
                operationResponse.OperationStatus = true;
                operationResponse.ReturnVariables = new List<string>() { templateId.ToString() };
                operationResponse.Heading = "Template deleted successfully";
                operationResponse.Description = "Template with Id : " + templateId + " was deleted successfully";
            }
            else
            {
                operationResponse.OperationStatus = false;
                operationResponse.ErrorDescription = msg;
            }
        }
        catch (Exception e)
        {
            operationResponse.OperationStatus = false;
            operationResponse.ErrorDescription = e.Message.ToString();
        }
        return operationResponse;
    }

    /// <summary>
    /// check template name exists or not
    /// </summary>
    /// <param name="templateName"></param>
    /// <returns></returns>
    [WebMethod]
    public static OperationResponse CheckTemplateNameExists(string templateName)
    {
        OperationResponse operationResponse = new OperationResponse();
        operationResponse.Identifier = System.Guid.NewGuid();
        TemplatePresenter templatePresenter = new TemplatePresenter();
        try
        {
            bool templateExists = templatePresenter.CheckTemplateNameExists(templateName);
            // OperationStatus true means only that the check ran; whether the name exists is in
            // the second entry, "True" or "False" from bool.ToString.
            operationResponse.OperationStatus = true;
            operationResponse.ReturnVariables = new List<string>() { templateName, templateExists.ToString() };
            if (templateExists)
                operationResponse.Heading = "Template name already exists";
            else
                operationResponse.Heading = "Template does not exist";
        }
        catch (Exception e)
        {
            operationResponse.OperationStatus = false;
            operationResponse.ErrorDescription = e.Message.ToString();
        }
        return operationResponse;
    }

    /// <summary>
    /// export selected template
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    [WebMethod]
    public static OperationResponse ExportTemplate(string name, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
    {
        // Nothing is written here. After the same branch-name check as SaveTemplate, the response
        // carries the name passed through the ToBase64String extension.
        OperationResponse operationResponse = new OperationResponse() { Identifier = Guid.NewGuid(), Description = "Exports template" };
        try
        {
            if (!string.IsNullOrEmpty(name))
            {
                TemplatePresenter templatePresenter = new TemplatePresenter();
                if (templatePresenter.CheckTemplateHasBranchWithName(name, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId))
                {
                    operationResponse.OperationStatus = false;
                    operationResponse.Heading = "Error14";                    
                    return operationResponse;
                }

                operationResponse.ReturnVariables = new List<string>();
                operationResponse.ReturnVariables.Add(name.ToBase64String());
                operationResponse.OperationStatus = true;
            }
            else
            {
                // A null or empty name returns a failure with no heading, and so does any
                // exception, through the bare catch below.
                operationResponse.OperationStatus = false;
            }
        }
        catch
        {
            operationResponse.OperationStatus = false;
        }

        return operationResponse;
    }

    /// <summary>
    /// Get imported template Id
    /// </summary>
    /// <returns></returns>
    [WebMethod]
    public static int GetImportedTemplateId()
    {
        int templateId = 0;

        // The value is read once and then removed, so a second call returns 0; a non-numeric value
        // also yields 0 and is still removed.
        if (HttpContext.Current.Session["TransferTemplateImportId"] != null)
        {
            int.TryParse(HttpContext.Current.Session["TransferTemplateImportId"].ToString(), out templateId);
            HttpContext.Current.Session.Remove("TransferTemplateImportId");
        }
        return templateId;
    }
    #endregion

    #region other public methods

    [WebMethod]
    public static OperationResponse GetInitilizationInformation()
    {
        // The response holds a single empty list in ReturnObjs and leaves OperationStatus unset.
        OperationResponse operationResponse = new OperationResponse();
        operationResponse.Identifier = System.Guid.NewGuid();

        List<string> myData = new List<string>();


        operationResponse.ReturnObjs = new List<object>() { myData };


        return operationResponse;
    }


    #endregion

    #region HeartBeat
    [WebMethod]
    public static int SetSessionHeartBeat()
    {
        // Records the time of this ping and returns the session timeout in milliseconds, so a
        // 20-minute timeout returns 1,200,000.
        HttpContext.Current.Session["HeartBeat"] = DateTime.Now;
        return (HttpContext.Current.Session.Timeout * 60 * 1000);
    }
    #endregion

    /// <summary>
    /// A static initializer runs once per app domain, so this takes the culture of whichever thread
    /// first touches the class, not that of each request.
    /// </summary>
    public static string NumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;


    /// <summary>
    /// Empty until a first-time page load fills it; before that, name lookups return 0 and
    /// filtering returns only the typed text.
    /// </summary>
    private static Dictionary<int, string> templateDictionary = new Dictionary<int, string>();

    /// <summary>
    /// get template list for auto complete dropdown
    /// </summary>
    /// <param name="nval"></param>
    /// <returns></returns>
    [WebMethod()]
    public static List<string> GetTemplateListForDropDown(string nval)
    {
        //Get the template list on findings the match
        return GetFilteredTemplateList(nval, templateDictionary);
    }

    public static List<string> GetFilteredTemplateList(string nval, Dictionary<int, string> templateList)
    {
        // The list copies every name, including the "Select" placeholder, in dictionary
        // enumeration order.
        List<string> templates = new List<string>();

        //To store the retrieved template in the dropdown
        string templateName;

        foreach (KeyValuePair<int, string> s in templateList)
        {
            templateName = s.Value;
            templates.Add(templateName);
        }

        if (!string.IsNullOrEmpty(nval))
        {
            // A case-insensitive substring match: with names [Select, News HD], "hd" returns [News
            // HD].
            templates = templates.FindAll(p => p.ToLower().Contains(nval.ToLower()));
        }

        if (templates.Count == 0)
        {
            // When nothing matches, the typed text itself is returned, so "zz" gives ["zz"] and a
            // null with an empty dictionary gives [null].
            templates.Add(nval);
        }

        return templates;
    }

    [WebMethod()]
    public static void SetTemplateListForDropDown(string nval)
    {
    }

    /// <summary>
    /// get template id from template name
    /// </summary>
    /// <param name="templateName"></param>
    /// <returns></returns>
    [WebMethod]
    public static int GetTemplateIdFromTemplateName(string templateName)
    {
        //decode template name
        string name = HttpUtility.UrlDecode(templateName);

        // Find returns a default pair with Key 0 when no exact match exists, which is the same key
        // as the "Select" placeholder.
        int templateId = templateDictionary.ToList().Find(p => p.Value == name).Key;

        // Falls back to the raw text when the decoded name misses; "A+B" decodes to "A B", so a
        // template literally named "A+B" is found only by this second lookup.
        if (templateId == 0)
            templateId = templateDictionary.ToList().Find(p => p.Value == templateName).Key;

        return templateId;
    }
}
