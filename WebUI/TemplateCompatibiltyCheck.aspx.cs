/*
 * Admin page that validates the XML of every template and of each profile attached to it, then
 * shows the results as a grid of templates with a nested grid of profiles per row.
 * CheckCompatability builds templatesGV from presenter data and binds gvTemplates; during that
 * bind, OnRowDataBound finds each row's entry in templatesGV by its key and binds the child grid
 * to its profiles. Because templatesGV is filled only inside CheckCompatability, it must run
 * before the template grid is bound, which happens on the first load and when the check button is
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Business.Logic;
using System.Web.UI.WebControls;

public partial class TemplateCompatibiltyCheck : System.Web.UI.Page
{
    /// <summary>
    /// Rebuilt on each check; OnRowDataBound reads it while gvTemplates is being bound.
    /// </summary>
    public List<TempalteGVFormat> templatesGV=new List<TempalteGVFormat>();
   
    /// <summary>
    /// One template row; HasInvalidBranches is true when any attached profile fails validation,
    /// whatever the template's own result.
    /// </summary>
    public struct TempalteGVFormat
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public bool Valid { get; set; }
        public List<ProfileGVFormat> Profiles { get; set; }
        public string FixString { get; set; }
        public bool HasInvalidBranches { get; set; }
    }

    public struct ProfileGVFormat
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool Valid { get; set; }
        public string Type { get; set; }
        public string FixString { get; set; }
        public string TemplateId { get; set; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserType"] == null ||
               Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
        {
            Response.Redirect("Login.aspx");
        }
        // These session entries are cleared on every request, postbacks included, before any check
        // runs.
        Session.Remove("ProfileAddedTests");
        Session.Remove("ProfileModifiedTestUIElements");
        Session.Remove("ProfileTestOverrideDefaults");
        Session.Remove("ProfileTemplateDefaults");
        Session.Remove("ProfileTransferTemplateImportID");
        Session.Remove("HeartBeat");
        Session.Remove("BrowseFolderName");
        Session.Remove("BrowseFolderMode");
        if (!IsPostBack)
        {
            CheckCompatability();
        }
    }

    private void CheckCompatability()
    {
        // Clears the grid first so an empty grid is shown if loading templates throws.
        gvTemplates.DataSource = null;
        gvTemplates.DataBind();
        TemplatePresenter templatePresenter = new TemplatePresenter();
        ProfilePresenter profilePresenter = new ProfilePresenter();

        var templates = templatePresenter.GetTemplates();
        templatesGV = new List<TempalteGVFormat>();

        foreach (var template in templates)
        {
            var newTemplate = new TempalteGVFormat();

            newTemplate.Id = template.Id.ToString();
            newTemplate.Name = template.Name;

            var results = new List<ValidationError>();
            newTemplate.Valid = templatePresenter.ValidateTemplateXml(template.Xml, ref results);
            // FixString is HTML rendered in the grid: a success label for valid XML, a
            // danger-styled "Fix?" label otherwise.
            newTemplate.FixString = newTemplate.Valid ? "<span class=\" btn-sm btn-success\"> Open in Template Editor </span>" : "<span class=\"btn btn-sm btn-danger\" title=\"Click to Fix\" >Fix? </span>";

            var profiles = new List<ProfileGVFormat>();

            // Only profile slots that are set are added, so a template has between zero and four
            // profiles.
            if (template.ProfileDefault != null)
            {
                profiles.Add(GetProfile(template.ProfileDefault, ProfileType.DefaultConditions, newTemplate.Id));
            }
            if (template.ProfileAudioReport != null)
            {
                profiles.Add(GetProfile(template.ProfileAudioReport, ProfileType.AudioLayoutReporting, newTemplate.Id));
            }
            if (template.ProfileFileRead != null)
            {
                profiles.Add(GetProfile(template.ProfileFileRead, ProfileType.FileReadConditions, newTemplate.Id));
            }
            if (template.ProfileQcTests != null)
            {
                profiles.Add(GetProfile(template.ProfileQcTests, ProfileType.QCTests, newTemplate.Id));
            }

            // Ordering by a bool puts false first, so invalid profiles come before valid ones,
            // then by name: valid "A" and invalid "Z" are listed as Z, A.
            newTemplate.Profiles = profiles.OrderBy(items => items.Valid).ThenBy(items => items.Name).ToList();
            newTemplate.HasInvalidBranches = profiles.Where(items => !items.Valid).Any();

            templatesGV.Add(newTemplate);
        }

        // Templates use the same order: invalid ones first, then by name.
        gvTemplates.DataSource = templatesGV.OrderBy(items => items.Valid).ThenBy(items => items.Name).ToList();
        gvTemplates.DataBind();
    }

    /// <summary>
    /// Builds one profile row; a name ending in the hidden-profile suffix for its own type is shown
    /// as empty, so a QCTests profile named "X_Invisible_FileRead" keeps its name.
    /// </summary>
    private ProfileGVFormat GetProfile(ProfileContract profile, ProfileType type, string templateId)
    {
        var newProfile = new ProfileGVFormat();
        var profilePresenter = new ProfilePresenter();

        newProfile.Id = profile.Id;
        newProfile.Name = profile.Name;
        // A null name is left as null and skips the suffix checks.
        if (profile.Name != null)
        {
            var name = profile.Name;
            if (type == ProfileType.FileReadConditions && name.EndsWith("_Invisible_FileRead"))
            {
                newProfile.Name = string.Empty;
            }
            else if (type == ProfileType.DefaultConditions && name.EndsWith("_Invisible_DefaultCond"))
            {
                newProfile.Name = string.Empty;
            }
            else if (type == ProfileType.AudioLayoutReporting && name.EndsWith("_Invisible_AudioLayout"))
            {
                newProfile.Name = string.Empty;
            }
            else if (type == ProfileType.QCTests && name.EndsWith("_Invisible_QC"))
            {
                newProfile.Name = string.Empty;
            }

        }
        
        newProfile.TemplateId = templateId;
        // Type holds the enum member's name as text.
        newProfile.Type = type.ToString();

        var results = new List<ValidationError>();
        newProfile.Valid = profilePresenter.ValidateProfileXml(profile.Xml,ref results, type);
        
        newProfile.FixString = newProfile.Valid ? "<span class=\" btn-sm btn-success\"> Open in Template Editor </span>" : "<span class=\"btn btn-sm btn-danger\" title=\"Click to Fix\" >Fix? </span>";

        return newProfile;
    }

    protected void btnCheck_Click(object sender, EventArgs e)
    {
        CheckCompatability();
    }

    protected void OnRowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            string templateId = gvTemplates.DataKeys[e.Row.RowIndex].Value.ToString();

            GridView gvChild = e.Row.FindControl("gvProfiles") as GridView;

            // The row's key is matched against the Id strings in templatesGV; with no match,
            // FirstOrDefault returns a default struct whose Profiles is null.
            var newTemplate = templatesGV.Where(items => items.Id == templateId).FirstOrDefault();

            gvChild.DataSource = newTemplate.Profiles;

            gvChild.DataBind();
        }
    }
}
