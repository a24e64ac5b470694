/*
 * An admin-only page that lists existing templates and converts a legacy template into separate
 * branch profiles plus a new template that points at them. It offers three web-method entry
 * points: the full import, a single-branch import, and a three-source branch preparation. All
 * three go through ImportBranchInternal, which names each branch after the source template and
 * reuses any profile that already has that name. GetBranchXml and the Fill* helpers copy settings
 * from the legacy template model into each profile model. ImportTemplate then joins the four
 * profile ids into a template that lists the profile files, saves it, and repoints hot folder
 * references from the old template id to the new one.
 */
using App_Code;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Presenter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Xml;

public partial class TemplateLegacyImport : System.Web.UI.Page
{
    /// <summary>
    /// Rebuilt from scratch on each LoadTemplates call, so it holds only the rows of the most
    /// recent bind.
    /// </summary>
    public List<TempalteGVFormat> templatesGV = new List<TempalteGVFormat>();

    #region : events:
    /// <summary>
    /// Checks run in order: admin session, then license, then the first-load grid bind.
    /// Response.Redirect(string) ends the response, so nothing after a failed check runs.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session value and any UserType other than "admin" are treated alike; case and
        // surrounding spaces are ignored.
        if (Session["UserType"] == null || Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
        {
            Response.Redirect("Login.aspx");
        }

        // NOTE: License Key Check, do not remove
        string licValue = CommonProcess.Instance.GetFeature(IXMEBEX.Aurora.Shared.Product.Features.LicClientServices);
        // The feature value is read as a string and must hold a true value for the page to stay.
        if (!licValue.HasTrueString())
        {
            Response.Redirect("AuroraVerifier.aspx");
        }
        // Binding only on the first request keeps the grid state that postbacks restore.
        if (!IsPostBack)
        {
            LoadTemplates();
        }
        // Runs on every request, postbacks included, after the access checks.
        TemplateLegacyImportPresenter.Init();
    }
    /// <summary>
    /// Clears the grid, reloads every template, keeps only Id and Name, and binds the rows sorted
    /// by name.
    /// </summary>
    private void LoadTemplates()
    {
        gvTemplates.DataSource = null;
        gvTemplates.DataBind();

        var processTemplates = new NewTemplateProcess().GetAllTemplates();

        templatesGV = new List<TempalteGVFormat>();

        foreach (Template t in processTemplates)
        {
            TempalteGVFormat temp = new TempalteGVFormat();
            temp.Id = t.Id;
            temp.Name = t.Name;
            templatesGV.Add(temp);
        }
        // The sort affects only the bound copy; templatesGV stays in load order.
        gvTemplates.DataSource = templatesGV.OrderBy(items => items.Name).ToList();

        gvTemplates.DataBind();
    }

    protected void OnRowDataBound(object sender, System.Web.UI.WebControls.GridViewRowEventArgs e)
    {        
    }
    #endregion : events :

    #region : methods :

    public struct TempalteGVFormat
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Turns one legacy template into four branch profiles and a new template. For a template named
    /// "News", the profiles are "News Tests", "News Audio Layout", "News Defaults" and "News Read
    /// Conditions", and the new template is also named "News". The first failing step throws its
    /// status text, and the catch below returns it as the error. A returned response never carries
    /// a thrown exception.
    /// </summary>
    [WebMethod]
    public static OperationResponse ImportTemplate(int templateId)
    {
        var response = new OperationResponse();
        response.Identifier = Guid.NewGuid();

        try
        {
            var templateProcess = new NewTemplateProcess();

            string templateXml = templateProcess.GetXMLForCurrenttemplate(templateId);

            string status = string.Empty;

            //Check Template Xml as aurora template format
            AuroraTemplate.Template oTemplate = templateXml.XmlDeserialize<AuroraTemplate.Template>();
            
            // Deserialization yielding null is how malformed or non-matching XML is detected;
            // nothing is written in that case.
            if (oTemplate == null)
            {
                status = " has invalid template Xml format";
                response.OperationStatus = false;
                response.ErrorDescription = status;
                return response;
            }

            //Check if template name already exists
            string templateName = oTemplate.name;
            
            TemplatePresenter templatePresenter = new TemplatePresenter();
            
            // An existing template with the same name counts as a successful no-op: the status is
            // true and the message goes in ReturnVariables.
            if (templatePresenter.CheckTemplateNameExists(templateName))
            {
                status = templateName + " template already exists";
                response.OperationStatus = true;
                response.ErrorDescription = string.Empty;
                response.ReturnVariables = new List<string>() { status };
            }
            else
            {
                // Handle Branches
                //QCTests Branch
                string qcTestsBranch = string.Empty;
                // The same status variable is passed by ref to all four calls, so after a failure
                // it holds only the failing branch's message. Profiles saved by earlier branches
                // stay saved; a later retry finds them by name and reuses their ids.
                int profileQcTestsId = ImportBranchInternal(templateXml, ref status, ProfileType.QCTests, ref qcTestsBranch);
                if (profileQcTestsId == 0) throw new Exception(status);

                //Audio Report Branch
                string audioReportBrnach = string.Empty;
                int profileAudioReportId = ImportBranchInternal(templateXml, ref status, ProfileType.AudioLayoutReporting, ref audioReportBrnach);
                if (profileAudioReportId == 0) throw new Exception(status);

                //Default Branch
                string defaultBranch = string.Empty;
                int profileDefaultId = ImportBranchInternal(templateXml, ref status, ProfileType.DefaultConditions, ref defaultBranch);
                if (profileDefaultId == 0) throw new Exception(status);
                
                //FileRead Branch
                string fileReadBranch = string.Empty;
                int profileFileReadId = ImportBranchInternal(templateXml, ref status, ProfileType.FileReadConditions, ref fileReadBranch);
                if (profileFileReadId == 0) throw new Exception(status);

                //Set branches into one template
                string oTemplateXml = new AuroraProfile.Template.Template 
                { 
                    name = templateName, 
                    Branches = FillTemplate(profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId) 
                }
                .xmlSerialize();



                //Save the new created template
                int newTemplateId = 0;
                

                // The saved template XML lists each branch as "<profile name>.xml" via
                // FillTemplate. newTemplateId and status are filled by the save through ref.
                if (templatePresenter.SaveTemplate(0, templateName, true, oTemplateXml, profileAudioReportId,
                    profileDefaultId, profileQcTestsId, profileFileReadId, ref newTemplateId, ref status))
                {
                    // Requires a numeric UserId in the session; a missing or non-numeric value
                    // throws and is reported through the catch.
                    int userId = int.Parse(System.Web.HttpContext.Current.Session["UserId"].ToString());
                    TemplateLegacyImportPresenter.UpdateHotFolderReference(templateId, newTemplateId, userId);

                    status = templateName + " template processed successfully";
                    response.OperationStatus = true;
                    response.ErrorDescription = string.Empty;
                    response.ReturnVariables = new List<string>() { status };
                }
                else
                {                   
                    response.OperationStatus = false;
                    response.ErrorDescription = status;
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions thrown by the branch steps land here with the status text as their
            // message.
            response.OperationStatus = false;
            response.ErrorDescription = ex.Message;
        }

        return response;
    }

    /// <summary>
    /// Returns null when the id is not positive or no profile is found; otherwise returns a branch
    /// whose file is the profile name plus ".xml", e.g. "News Tests.xml".
    /// </summary>
    private static AuroraProfile.Template.branch GetProfileBranch(int profileId)
    {
        AuroraProfile.Template.branch branch = null;
        if (profileId > 0)
        {
            ProfilePresenter profilePresenter = new ProfilePresenter();
            var profile = profilePresenter.GetProfileById(profileId);
            if (profile != null)
            {
                branch = new AuroraProfile.Template.branch { file = profile.Name + ".xml" };
            }
        }
        return branch;
    }

    /// <summary>
    /// Each slot resolves independently, so a slot whose id does not resolve to a profile is left
    /// null while the others are filled.
    /// </summary>
    private static AuroraProfile.Template.Branches FillTemplate(int profileAudioReportId,
        int profileDefaultId, int profileQcTestsId, int profileFileReadId)
    {
        return new AuroraProfile.Template.Branches()
        {
            AudioLayoutAndReporting = GetProfileBranch(profileAudioReportId),
            DefaultConditions = GetProfileBranch(profileDefaultId),
            FileReadConditions = GetProfileBranch(profileFileReadId),
            QCTests = GetProfileBranch(profileQcTestsId)
        };
    }

    /// <summary>
    /// Builds three branches, each from a different source template: defaults, audio layout and
    /// file read. All three are attempted even if an earlier one fails, so successful ones stay
    /// saved. On success ReturnVariables holds the three ids and then the three branch names, in
    /// that order.
    /// </summary>
    [WebMethod]
    public OperationResponse PrepareTemplateBranches(int defaultTemplateId, int audioLayoutTemplateId, int fileReadTemplateId)
    {
        var response = new OperationResponse();
        response.Identifier = Guid.NewGuid();

        try
        {
            var templateProcess = new NewTemplateProcess();

            string defaultTemplateXml = templateProcess.GetXMLForCurrenttemplate(defaultTemplateId);

            string status = string.Empty;
            string branchName = string.Empty;

            // Each branch gets its own status and name variables so that all three messages
            // survive for the combined error.
            int profileDefaultId = ImportBranchInternal(defaultTemplateXml, ref status, ProfileType.DefaultConditions, ref branchName);

            string audioTemplateXml = templateProcess.GetXMLForCurrenttemplate(audioLayoutTemplateId);

            string status2 = string.Empty;
            string branchName2 = string.Empty;

            int profileAudioReportId = ImportBranchInternal(audioTemplateXml, ref status2, ProfileType.AudioLayoutReporting, ref branchName2);

            string readTemplateXml = templateProcess.GetXMLForCurrenttemplate(fileReadTemplateId);

            string status3 = string.Empty;
            string branchName3 = string.Empty;

            int profileFileReadId = ImportBranchInternal(readTemplateXml, ref status3, ProfileType.FileReadConditions, ref branchName3);

            // The error joins the three statuses with "|", e.g. "News Defaults branch processed
            // successfully|Error: ...|..." when only the audio branch fails.
            if (profileDefaultId == 0 || profileAudioReportId == 0 || profileFileReadId == 0)
            {

                response.OperationStatus = false;
                response.ErrorDescription = status + "|" + status2 + "|" + status3;
            }
            else
            {                              
                response.OperationStatus = true;
                response.ErrorDescription = string.Empty;
                response.ReturnVariables = new List<string>() { profileDefaultId.ToString(),  profileAudioReportId.ToString(),
                 profileFileReadId.ToString(), branchName,branchName2,branchName3};
            }

        }
        catch (Exception ex)
        {
            response.OperationStatus = false;
            response.ErrorDescription = ex.Message;
        }
        return response;

    }

    /// <summary>
    /// Imports one branch chosen by branchType; see GetBranchType for the accepted strings. A null
    /// or empty template XML is rejected before any parsing.
    /// </summary>
    [WebMethod]
    public static OperationResponse ImportBranch(int templateId, string branchType)
    {
        var response = new OperationResponse();
        response.Identifier = Guid.NewGuid();

        try
        {
            var templateProcess = new NewTemplateProcess();

            string templateXml = templateProcess.GetXMLForCurrenttemplate(templateId);

            //Check if the template XML is blank
            if (string.IsNullOrEmpty(templateXml))
            {
                response.OperationStatus = false;
                response.ErrorDescription = "Template is not found";
            }
            else
            {
                string status = string.Empty;
                string branchName = string.Empty;

                // An unrecognized branchType maps to ProfileType.Template. For that type the name
                // gets no suffix and GetBranchXml returns an empty string.
                int profileId = ImportBranchInternal(templateXml, ref status, GetBranchType(branchType), ref branchName);

                if (profileId == 0)
                {                    
                    response.OperationStatus = false;
                    response.ErrorDescription = status;
                }
                else
                {
                    
                    response.OperationStatus = true;
                    response.ErrorDescription = string.Empty;
                    // Success also covers the case where the branch already existed; the status
                    // text tells the two cases apart.
                    response.ReturnVariables = new List<string>() { status, branchName};
                }
            }
        }
        catch (Exception ex)
        {
            response.OperationStatus = false;
            response.ErrorDescription = ex.Message;
        }

        return response;
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "Audio" falls to the default case.
    /// </summary>
    private static ProfileType GetBranchType(string mode)
    {
        switch (mode)
        {
            case "audio":
                return ProfileType.AudioLayoutReporting;
            case "default":
                return ProfileType.DefaultConditions;
            case "read":
                return ProfileType.FileReadConditions;
            case "tests":
                return ProfileType.QCTests;
            default:
                return ProfileType.Template;
        }
    }

    /// <summary>
    /// Returns the id of the branch profile, or 0 on failure, with a message in status. branchName
    /// is set to the computed name once the XML parses. A name that already exists returns the
    /// existing profile's id without comparing its content. Exceptions are caught here and turned
    /// into an "Error: " status, so callers see only the 0.
    /// </summary>
    private static int ImportBranchInternal(string templateXml, ref string status, ProfileType profileType, ref string branchName)
    {
        int profileId = 0;

        try
        {
            //Check Template Xml as aurora template format
            AuroraTemplate.Template oTemplate = templateXml.XmlDeserialize<AuroraTemplate.Template>();

            if (oTemplate == null)
            {
                // The message is prefixed with the caller's branchName, because the computed name
                // is only set after this check.
                status = branchName + " has invalid template Xml format";
                return 0;
            }

            //Check if branch name already exists
            branchName = GetBranchName(oTemplate, profileType);

            ProfilePresenter profilePresenter = new ProfilePresenter();

            if (profilePresenter.CheckProfileNameExists(branchName))
            {
                status = branchName + " branch already exists";
                // Reuse by name is what makes a repeated import idempotent for branches already
                // created.
                profileId = profilePresenter.GetProfileIdByName(branchName);
            }
            else
            {
                var profileXml = GetBranchXml(templateXml, profileType, branchName);

                // If the save returns false, profileId keeps whatever the save left in it and
                // status keeps the save's own message.
                if (profilePresenter.SaveProfile(0, branchName, true, (int)profileType, profileXml, ref profileId, ref status))
                {
                    status = branchName + " branch processed successfully";
                }
            }
        }
        catch (Exception ex)
        {
            status = "Error: " + ex.Message;
        }

        return profileId;
    }


    /// <summary>
    /// Appends a fixed suffix per branch type to the template name; other types return the bare
    /// name.
    /// </summary>
    private static string GetBranchName(AuroraTemplate.Template template, ProfileType profileType)
    {
        string name = template.name;
        switch (profileType)
        {
            case ProfileType.AudioLayoutReporting:
                name += " Audio Layout";
                break;
            case ProfileType.DefaultConditions:
                name += " Defaults";
                break;
            case ProfileType.QCTests:
                name += " Tests";
                break;
            case ProfileType.FileReadConditions:
                name += " Read Conditions";
                break;
        }
        return name;
    }

    /// <summary>
    /// QC tests keep the raw legacy XML, only reshaped; the other three types are rebuilt from the
    /// deserialized model. Unlisted types yield an empty string.
    /// </summary>
    private static string GetBranchXml(string templateXml, ProfileType profileType, string branchName)
    {
        string profileXml = string.Empty;
        // Deserializes again rather than taking the caller's object, so this method depends only
        // on the XML text.
        AuroraTemplate.Template oTemplate = templateXml.XmlDeserialize<AuroraTemplate.Template>();

        switch (profileType)
        {
            case ProfileType.AudioLayoutReporting:
                profileXml = new AuroraProfile.AudioLayout.Template
                {
                    name = branchName,
                    Default = FillAudioLayoutProfile(oTemplate)
                }
                .xmlSerialize();
                break;
            case ProfileType.DefaultConditions:
                profileXml = new AuroraProfile.DefaultConditions.Template
                {
                    name = branchName,
                    Default = FillDefaultProfile(oTemplate)
                }
                .xmlSerialize();
                break;
            case ProfileType.FileReadConditions:
                profileXml = new AuroraProfile.FileReadConditions.Template
                {
                    name = branchName,
                    Default = FillFileReadProfile(oTemplate)
                }
                .xmlSerialize();
                break;
            case ProfileType.QCTests:
                profileXml = FillQcTestProfile(templateXml, branchName);
                break;
        }

        return profileXml;
    }
    /// <summary>
    /// Returns null when the legacy template has no Default section or no audio service map;
    /// otherwise copies the map and the two audio modes.
    /// </summary>
    private static AuroraProfile.AudioLayout.Default FillAudioLayoutProfile(AuroraTemplate.Template template)
    {
        if (template.Default == null ||
            template.Default.AudioServiceMap == null)
            return null;

        var oProfilePatternDefault = new AuroraProfile.AudioLayout.Default();
        var audioServiceMap = new AuroraProfile.AudioLayout.Audio_ServiceMap();
        var templateAudioPatternDefault = template.Default.AudioServiceMap;

        audioServiceMap.stereopairintoasm = templateAudioPatternDefault.stereopairintoasm;
        audioServiceMap.Value = templateAudioPatternDefault.Value;

        oProfilePatternDefault.AudioServiceMap = audioServiceMap;

        oProfilePatternDefault.TemplateAC3CRCMode = template.Default.TemplateAC3CRCMode;

        oProfilePatternDefault.TemplateAvgAudioLoudnessMode = template.Default.TemplateAvgAudioLoudnessMode;

        return oProfilePatternDefault;
    }
    /// <summary>
    /// Copies defaults across and derives the limit-reached action. Title card location and frame
    /// info enums are mapped member by member because the two models use separate enum types.
    /// </summary>
    private static AuroraProfile.DefaultConditions.Default FillDefaultProfile(AuroraTemplate.Template template)
    {
        if (template.Default == null)
            return null;

        var oProfileDefaults = new AuroraProfile.DefaultConditions.Default();

        oProfileDefaults.TemplateErrorUntilOccurences = template.Default.TemplateErrorUntilOccurences;

        oProfileDefaults.TemplateLimitReachedAction = 0;

        // Any occurrence limit of zero or above turns the action on: -1 gives 0, while 0 or 5
        // gives 1.
        if (oProfileDefaults.TemplateErrorUntilOccurences > -1)
            oProfileDefaults.TemplateLimitReachedAction = 1;

        oProfileDefaults.TemplateBlackLevel = template.Default.TemplateBlackLevel;

        oProfileDefaults.TemplateWhiteLevel = template.Default.TemplateWhiteLevel;

        oProfileDefaults.TemplateInfoUntilOccurences = template.Default.TemplateInfoUntilOccurences;

        oProfileDefaults.TemplateWarningUntilOccurences = template.Default.TemplateWarningUntilOccurences;

        // A source value outside these four cases leaves the profile field at its default value.
        switch (template.Default.TemplateTitleCardLocationType)
        {
            case AuroraTemplate.TemplateTitleCardLocationType.AtSecTC:
                oProfileDefaults.TemplateTitleCardLocationType = AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.AtSecTC;
                break;
            case AuroraTemplate.TemplateTitleCardLocationType.AutoDetect:
                oProfileDefaults.TemplateTitleCardLocationType = AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.AutoDetect;
                break;
            case AuroraTemplate.TemplateTitleCardLocationType.BeforeSpot:
                oProfileDefaults.TemplateTitleCardLocationType = AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.BeforeSpot;
                break;
            case AuroraTemplate.TemplateTitleCardLocationType.ClosestToSpot:
                oProfileDefaults.TemplateTitleCardLocationType = AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.ClosestToSpot;
                break;
        }
        oProfileDefaults.TemplateTitleCardLocationTypeSpecified = template.Default.TemplateTitleCardLocationTypeSpecified;

        oProfileDefaults.TemplateTitleCardLocationValue = template.Default.TemplateTitleCardLocationValue;

        oProfileDefaults.TemplateFrameInfoEnabledSpecified = template.Default.TemplateFrameInfoEnabledSpecified;
        // Only on maps to on; every other source value becomes off.
        oProfileDefaults.TemplateFrameInfoEnabled = template.Default
            .TemplateFrameInfoEnabled == AuroraTemplate.TemplateFrameInfoEnabled.on
            ? AuroraProfile.DefaultConditions.TemplateFrameInfoEnabled.on
            : AuroraProfile.DefaultConditions.TemplateFrameInfoEnabled.off;

        return oProfileDefaults;
    }

    /// <summary>
    /// Builds post-roll, pre-roll and spot-check settings in that order. If any of the three is
    /// missing from the legacy Default, the whole read-conditions section becomes null, and parts
    /// already copied are discarded.
    /// </summary>
    private static AuroraProfile.FileReadConditions.Default FillFileReadProfile(AuroraTemplate.Template template)
    {
        if (template.Default == null)
            return null;

        var oProfileReadCondition = new AuroraProfile.FileReadConditions.Default();


        // Returns null here before pre-roll and spot check are even inspected.
        if (template.Default.TemplatePostRoll == null)
        {
            return null;
        }
        var templatePostRoll = template.Default.TemplatePostRoll;
        var profilePostRoll = new AuroraProfile.FileReadConditions.TemplatePostRoll();
        profilePostRoll.HRS = templatePostRoll.HRS;
        profilePostRoll.HRSSpecified = templatePostRoll.HRSSpecified;
        profilePostRoll.MIN = templatePostRoll.MIN;
        profilePostRoll.MINSpecified = templatePostRoll.MINSpecified;
        profilePostRoll.SEC = templatePostRoll.SEC;
        profilePostRoll.SECSpecified = templatePostRoll.SECSpecified;
        profilePostRoll.MSC = templatePostRoll.MSC;
        profilePostRoll.MSCSpecified = templatePostRoll.MSCSpecified;
        switch (templatePostRoll.Value)
        {
            case AuroraTemplate.ST_TemplatePostRoll.Frames: profilePostRoll.Value = AuroraProfile.FileReadConditions.ST_TemplatePostRoll.Frames; break;
            case AuroraTemplate.ST_TemplatePostRoll.Timecode: profilePostRoll.Value = AuroraProfile.FileReadConditions.ST_TemplatePostRoll.Timecode; break;
            case AuroraTemplate.ST_TemplatePostRoll.Off: profilePostRoll.Value = AuroraProfile.FileReadConditions.ST_TemplatePostRoll.Off; break;
        }

        oProfileReadCondition.TemplatePostRoll = profilePostRoll;

        if (template.Default.TemplatePreRoll == null)
        {
            return null;
        }
        var templatePreRoll = template.Default.TemplatePreRoll;
        var profilePreRoll = new AuroraProfile.FileReadConditions.TemplatePreRoll();
        profilePreRoll.HRS = templatePreRoll.HRS;
        profilePreRoll.HRSSpecified = templatePreRoll.HRSSpecified;
        profilePreRoll.MIN = templatePreRoll.MIN;
        profilePreRoll.MINSpecified = templatePreRoll.MINSpecified;
        profilePreRoll.SEC = templatePreRoll.SEC;
        profilePreRoll.SECSpecified = templatePreRoll.SECSpecified;
        profilePreRoll.MSC = templatePreRoll.MSC;
        profilePreRoll.MSCSpecified = templatePreRoll.MSCSpecified;
        switch (templatePreRoll.Value)
        {
            case AuroraTemplate.ST_TemplatePreRoll.Frames: profilePreRoll.Value = AuroraProfile.FileReadConditions.ST_TemplatePreRoll.Frames; break;
            case AuroraTemplate.ST_TemplatePreRoll.Timecode: profilePreRoll.Value = AuroraProfile.FileReadConditions.ST_TemplatePreRoll.Timecode; break;
            case AuroraTemplate.ST_TemplatePreRoll.Off: profilePreRoll.Value = AuroraProfile.FileReadConditions.ST_TemplatePreRoll.Off; break;
        }
        oProfileReadCondition.TemplatePreRoll = profilePreRoll;
        if (template.Default.TemplateSpotCheck == null)
        {
            return null;
        }
        var templateSpotCheck = template.Default.TemplateSpotCheck;
        var profileSpotCheck = new AuroraProfile.FileReadConditions.TemplateSpotCheck();
        profileSpotCheck.HRS = templateSpotCheck.HRS;
        profileSpotCheck.MIN = templateSpotCheck.MIN;
        profileSpotCheck.SEC = templateSpotCheck.SEC;
        profileSpotCheck.MSC = templateSpotCheck.MSC;
        // Spot check copies only the time values, with no Specified flags, then maps both enums by
        // member name.
        switch (templateSpotCheck.Value)
        {
            case AuroraTemplate.ST_TemplateSpotCheck.All: profileSpotCheck.Value = AuroraProfile.FileReadConditions.ST_TemplateSpotCheck.All; break;
            case AuroraTemplate.ST_TemplateSpotCheck.One: profileSpotCheck.Value = AuroraProfile.FileReadConditions.ST_TemplateSpotCheck.One; break;
            case AuroraTemplate.ST_TemplateSpotCheck.Nimber: profileSpotCheck.Value = AuroraProfile.FileReadConditions.ST_TemplateSpotCheck.Nimber; break;
        }
        // A mode outside these cases leaves the profile field at its default value.
        switch (templateSpotCheck.MODE)
        {
            case AuroraTemplate.TemplateSpotCheckMODE.FrameAccurate: profileSpotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.FrameAccurate; break;
            case AuroraTemplate.TemplateSpotCheckMODE.GlitchFree: profileSpotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.GlitchFree; break;
            case AuroraTemplate.TemplateSpotCheckMODE.Both: profileSpotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.Both; break;
            case AuroraTemplate.TemplateSpotCheckMODE.Sampled: profileSpotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.Sampled; break;
            case AuroraTemplate.TemplateSpotCheckMODE.Quick: profileSpotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.Quick; break;
            case AuroraTemplate.TemplateSpotCheckMODE.Both_HighQuality: profileSpotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.Both_HighQuality; break;
        }


        oProfileReadCondition.TemplateSpotCheck = profileSpotCheck;

        return oProfileReadCondition;
    }

    /// <summary>
    /// Makes the QC test profile by editing the legacy XML itself: it renames the root and drops
    /// the Default section, whose settings go to the other branches.
    /// </summary>
    private static string FillQcTestProfile(string templateXml, string branchName)
    {
        string profileXml = string.Empty;
        var prodileInXml = new XmlDocument();
        // With no resolver, external DTDs and entities referenced by the XML are not fetched
        // during LoadXml.
        prodileInXml.XmlResolver = null;
        prodileInXml.LoadXml(templateXml);

        var rootNode = prodileInXml.SelectSingleNode("//Template");
        if (rootNode != null)
        {
            // A Template element with no name attribute throws here; ImportBranchInternal reports
            // it as an "Error: " status.
            rootNode.Attributes["name"].Value = branchName;
        }

        // The XPath looks for a Default element directly under a Template element; a document
        // without one is left as is.
        var noDefaultNode = prodileInXml.SelectSingleNode("//Template/Default");
        if (noDefaultNode != null)
        {
            prodileInXml.SelectSingleNode("//Template").RemoveChild(noDefaultNode);
        }
        // InnerXml serializes the whole document, so any XML declaration in the source is kept.
        profileXml = prodileInXml.InnerXml;
        return profileXml;
    }

    #endregion : methods :
}
