/*
 * Lets an admin pick, load, check and save "file read conditions" profiles. The page fills a
 * drop-down from ProfilePresenter and copies the same id-to-name pairs into a static dictionary,
 * which the static web methods then use for name filtering and name-to-id lookups. Loading takes a
 * profile's stored XML, turns it into a FileReadConditions Template and hands back its Default
 * branch inside an OperationResponse. Saving goes the other way: raw form strings are built into a
 * Default branch by FillFileReadConditionsBranch, serialized, checked by ValidateProfileXml, and
 * then either update an existing profile or create a new one.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Globalization;

using System.ServiceModel;
using System.ServiceModel.Channels;

using System.Web.Services;

using System.IO;
using System.Xml.Serialization;

using App_Code;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using ValidationResult = IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.Properties;

public class FileReadConditionsEditor : System.Web.UI.UserControl
{
    protected DropDownList ddlFileRead;

    ProfilePresenter profilePresenter = new ProfilePresenter();

    /// <summary>
    /// Read once, when the type is first used, from the culture of the thread running at that
    /// moment; later culture changes do not affect it.
    /// </summary>
    public static string NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    /// <summary>
    /// Static, so one instance is shared by every request and user of this control. Each fill from
    /// FillProfilesDropDown replaces it, and the web methods read whatever was stored last.
    /// </summary>
    static Dictionary<int, string> profileDictionary = new Dictionary<int, string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Only a session whose UserType, trimmed and lower-cased, equals "admin" may continue. A
        // missing value or any other value is sent to the login page.
        if (Session["UserType"] == null || Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
        {
            Response.Redirect("Login.aspx");
        }

        // Taken on every request, postbacks included, so the query-string profile is selected
        // again each time the page loads.
        int selectedProfileId = ProfileEditorInfo.GetInstance().GetProfileIdFromQueryString(Request);

        if (!IsPostBack)
        {
            // Runs only on the first load. Postbacks rely on view state for the list items and on
            // the static dictionary kept from the last fill.
            FillProfilesDropDown();
            ddlFileRead.Attributes.Add("onChange", "return OnFileReadDropDownChange(this);");
        }

        if (selectedProfileId > 0)
        {
            // The id is selected only if it is among the profiles last loaded and its name is not
            // empty. This avoids setting a SelectedValue that has no matching item in the list.
            if (profileDictionary.ContainsKey(selectedProfileId))
            {
                string selectedProfileName = "";
                bool status = profileDictionary.TryGetValue(selectedProfileId, out selectedProfileName);
                if (status && !string.IsNullOrEmpty(selectedProfileName))
                {
                    // Clears any earlier selection before the requested item is chosen.
                    ddlFileRead.ClearSelection();
                    ddlFileRead.SelectedValue = selectedProfileId.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Binds the profiles returned with visibility true to the drop-down, with a "Select" entry of
    /// Id 0 at the top. It then rebuilds the shared dictionary from the same list, "Select"
    /// included.
    /// </summary>
    private void FillProfilesDropDown()
    {
        List<ProfileContract> profileList = profilePresenter.GetProfilesFileReadConditionsByVisibility(true);
        // Inserted before both the bind and the dictionary build, so index 0 of the list and key 0
        // of the dictionary both stand for "no profile".
        profileList.Insert(0, new ProfileContract(null) { Id = 0, Name = "Select" });

        ddlFileRead.DataSource = profileList;
        ddlFileRead.DataTextField = "Name";
        ddlFileRead.DataValueField = "Id";
        ddlFileRead.DataBind();

        Dictionary<int, string> newProfileDictionary = new Dictionary<int, string>();
        foreach (ProfileContract profile in profileList)
        {
            // Dictionary.Add throws on a repeated key. Two profiles with the same Id would stop
            // the fill before the shared dictionary is replaced.
            newProfileDictionary.Add(profile.Id, profile.Name);
        }
        // The new dictionary is built in full and only then swapped in, so readers never see a
        // half-filled map.
        profileDictionary = newProfileDictionary;
    }

    [WebMethod]
    public static List<string> GetProfileListForDropDown(string nval)
    {
        return GetFilteredProfileList(nval, profileDictionary);
    }

    /// <summary>
    /// Returns the names whose lower-cased text contains the lower-cased search text. With a null
    /// or empty search, all names are returned, "Select" included. If nothing matches, the search
    /// text itself is returned as the only item. Example: names {"Select","News_A","Promo"} with
    /// "a" give {"News_A"}, and with "zz" give {"zz"}.
    /// </summary>
    public static List<string> GetFilteredProfileList(string nval, Dictionary<int, string> profileList)
    {
        List<string> fileList = new List<string>();
        foreach (KeyValuePair<int, string> profilePair in profileList)
        {
            string profile = profilePair.Value;
            fileList.Add(profile);
        }

        if (!string.IsNullOrEmpty(nval))
        {
            fileList = fileList.FindAll(p => p.ToLower().Contains(nval.ToLower()));
        }

        if (fileList.Count == 0)
        {
            // On an empty dictionary with a null search, this adds a null entry.
            fileList.Add(nval);
        }

        return fileList;
    }

    [WebMethod]
    public static void SetProfileListForDropDown(string nval)
    {
    }

    /// <summary>
    /// Maps a name back to its id through the shared dictionary. It tries the URL-decoded name
    /// first, then the raw name.
    /// </summary>
    [WebMethod]
    public static int GetProfileIdFromProfileName(string profileName)
    {
        string decodedName = HttpUtility.UrlDecode(profileName);

        // List.Find returns a default pair (Key 0) when no entry matches, so 0 means "not found".
        // The "Select" entry also maps to 0.
        var profile = profileDictionary.ToList().Find(p => p.Value == decodedName);
        var profileId = profile.Key;

        // A decoded name that finds nothing falls back to an exact match on the undecoded text.
        // For example, a name sent with "+" or "%20" in it that is stored in that literal form
        // still resolves.
        if (profileId == 0)
        {
            profileId = profileDictionary.ToList().Find(p => p.Value == profileName).Key;
        }

        return profileId;
    }

    [WebMethod]
    public static OperationResponse LoadProfile(int profileId)
    {

        bool fixTemplate = false;
        return LoadInternalProfile(profileId, fixTemplate);
    }

    /// <summary>
    /// Fetches the profile, deserializes its XML and returns its Default branch in ReturnObjs[0],
    /// with name and id in ReturnVariables. OperationStatus is true only if all of that succeeds. A
    /// missing profile gives "Internal Error", and any exception puts its message in
    /// ErrorDescription.
    /// </summary>
    [WebMethod]
    public static OperationResponse LoadInternalProfile(int profileId, bool fixTemplate)
    {
        OperationResponse result = new OperationResponse();
        result.Identifier = Guid.NewGuid();
        ProfilePresenter presenter = new ProfilePresenter();

        result.OperationStatus = false;

        try
        {
            ProfileContract profile = presenter.GetProfileById(profileId);
            if (profile != null)
            {
                result.ReturnVariables = new List<string>() { profile.Name, profile.Id.ToString() };
                string xml = profile.Xml;

                AuroraProfile.FileReadConditions.Template template = xml.XmlDeserialize<AuroraProfile.FileReadConditions.Template>();

                AuroraProfile.FileReadConditions.Default def = template.Default;

                result.ReturnObjs = new List<object>() { def };
                result.OperationStatus = true;
            }
            else
            {
                result.ErrorDescription = "Internal Error";
            }
        }
        catch (Exception exp)
        {
            result.ErrorDescription = exp.Message;
        }

        return result;
    }

    /// <summary>
    /// Returns true only when the profile exists and its stored XML passes ValidateProfileXml for
    /// the FileReadConditions type. Every failure path sets errorMsg and returns false instead of
    /// throwing.
    /// </summary>
    public static bool ValidateFileReadBranchDetails(int fileReadId, ProfilePresenter presenter, out string errorMsg)
    {
        bool status = false;

        errorMsg = string.Empty;

        try
        {
            ProfileContract profile = presenter.GetProfileById(fileReadId);

            if (profile != null)
            {
                List<ValidationResult> validationResults = new List<ValidationResult>();
                status = presenter.ValidateProfileXml(profile.Xml, ref validationResults, ProfileType.FileReadConditions);
                if (!status)
                {
                    // Profiles with a null name, or a name ending in "_Invisible_FileRead", get a
                    // generic message that leaves the name out.
                    if (profile.Name != null && !profile.Name.EndsWith("_Invisible_FileRead"))
                    {
                        errorMsg = "File Read Conditions \"" + profile.Name + "\" is invalid.";
                    }
                    else
                    {
                        errorMsg = "Invalid data present in File Read Conditions.";
                    }
                }
            }
            else
            {
                status = false;
                errorMsg = "File Read Conditions not found.";
            }
        }
        catch
        {
            status = false;
            errorMsg = "Failed to load File Read Conditions.";
        }

        return status;
    }


    /// <summary>
    /// Copies name, id, visibility and the Default branch into retResponse, but only when
    /// GetFileReadObject succeeds. On a missing profile or an exception, retResponse is left as the
    /// caller passed it in.
    /// </summary>
    public static void LoadFileReadBranchDetails(int fileReadId, ProfilePresenter presenter, ref TemplateLoadResponse retResponse)
    {
        OperationResponse fileReadResponseObj = new OperationResponse();
        fileReadResponseObj.Identifier = Guid.NewGuid();

        fileReadResponseObj.OperationStatus = false;

        try
        {
            GetFileReadObject(fileReadId, presenter, ref fileReadResponseObj);

            if (fileReadResponseObj.OperationStatus)
            {
                retResponse.fileReadName = fileReadResponseObj.ReturnVariables[0];
                retResponse.fileReadId = fileReadResponseObj.ReturnVariables[1];

                bool visibility = false;
                // If ReturnVariables[2] fails to parse, TryParse sets the flag to false.
                bool.TryParse(fileReadResponseObj.ReturnVariables[2], out visibility);
                retResponse.fileReadVisibility = visibility;

                retResponse.fileRead = (AuroraProfile.FileReadConditions.Default)((List<object>)fileReadResponseObj.ReturnObjs)[0];
            }
        }
        catch
        {
            fileReadResponseObj.OperationStatus = false;
        }
    }

    /// <summary>
    /// Runs validation and loading separately. The profile object is loaded even when validation
    /// fails, so callers may get ReturnVariables and ReturnObjs filled together with
    /// OperationStatus false and the validation message.
    /// </summary>
    public static OperationResponse LoadInternalFileReadBranch(int profileId, bool fixTemplate)
    {
        ProfilePresenter presenter = new ProfilePresenter();
        OperationResponse fileReadResponseObj = new OperationResponse();

        fileReadResponseObj.Identifier = Guid.NewGuid();

        fileReadResponseObj.OperationStatus = false;

        try
        {
            string errorMsg;
            // Validation comes before loading so that errorMsg is ready to override the true
            // status GetFileReadObject sets.
            bool status = ValidateFileReadBranchDetails(profileId, presenter, out errorMsg);

            GetFileReadObject(profileId, presenter, ref fileReadResponseObj);

            if (!status)
            {
                fileReadResponseObj.OperationStatus = false;
                fileReadResponseObj.ErrorDescription = errorMsg;
            }
        }
        catch (Exception exp)
        {
            fileReadResponseObj.OperationStatus = false;
            fileReadResponseObj.ErrorDescription = exp.Message;
        }

        return fileReadResponseObj;
    }

    /// <summary>
    /// Shared loader that fills the caller's response. ReturnVariables holds {Name, Id, Visibility}
    /// as strings in that order, and LoadFileReadBranchDetails reads them by those indexes. An
    /// exception from the lookup or deserialization goes up to the caller.
    /// </summary>
    private static void GetFileReadObject(int profileId, ProfilePresenter presenter, ref OperationResponse returnReponseObj)
    {
        ProfileContract profile = presenter.GetProfileById(profileId);
        if (profile != null)
        {
            returnReponseObj.ReturnVariables = new List<string>() { profile.Name, profile.Id.ToString(), profile.Visibility.ToString() };
            string xml = profile.Xml;

            AuroraProfile.FileReadConditions.Template template = xml.XmlDeserialize<AuroraProfile.FileReadConditions.Template>();

            AuroraProfile.FileReadConditions.Default def = template.Default;

            returnReponseObj.ReturnObjs = new List<object>() { def };

            returnReponseObj.OperationStatus = true;
        }
        else
        {
            returnReponseObj.ErrorDescription = "Internal Error";
        }
    }

    /// <summary>
    /// Builds the template from the form values in the same way SaveFileReadBranch does and checks
    /// the serialized XML without storing it. The result is reported through Heading and
    /// OperationStatus, and exceptions are logged as warnings rather than thrown.
    /// </summary>
    public static OperationResponse ValidateFileReadBranch(int id, string name, string templatePostRoll, string templatePreRoll,
                                      string templateSpotCheck, string templateSpotCheckMode,
                                      List<SomEomItem> somEom, bool visibility)
    {
        ProfilePresenter presenter = new ProfilePresenter();
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        try
        {
            var xmlTemplate = new AuroraProfile.FileReadConditions.Template
            {
                name = name,
                Default = FillFileReadConditionsBranch(templatePostRoll, templatePreRoll, templateSpotCheck, templateSpotCheckMode, somEom)
            }.xmlSerialize();

            List<ValidationResult> validationResults = new List<ValidationResult>();
            if (presenter.ValidateProfileXml(xmlTemplate, ref validationResults, ProfileType.FileReadConditions))
            {
                response.Heading = "File Read Conditions is valid";
                response.OperationStatus = true;
            }
            else
            {
                response.Heading = "Invalid data present in File Read Conditions.";
                response.OperationStatus = false;
            }
        }
        catch (Exception exp)
        {
            response.OperationStatus = false;
            response.Heading = "File Read Conditions is invalid. An error occured while validating the file read conditions";

            EventLogger.WriteToEventLog("An error occured while validating the file read conditions" + exp.Message, "Web.UI", System.Diagnostics.EventLogEntryType.Warning, Resource.EventViewerFolder);
        }

        return response;
    }

    /// <summary>
    /// Builds, serializes and validates the template, then stores it. An existing profile is
    /// updated only when its name already exists and a positive id is given; every other case
    /// creates a new profile. On success, ReturnVariables holds {name, id, "True" or "False"}, the
    /// last value telling whether an update was done.
    /// </summary>
    public static OperationResponse SaveFileReadBranch(int id, string name, string templatePostRoll, string templatePreRoll,
                                     string templateSpotCheck, string templateSpotCheckMode,
                                     List<SomEomItem> somEom, bool visibility)
    {
        ProfilePresenter presenter = new ProfilePresenter();
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();

        try
        {
            AuroraProfile.FileReadConditions.Template template = new AuroraProfile.FileReadConditions.Template();
            template.name = name;
            template.Default = FillFileReadConditionsBranch(templatePostRoll, templatePreRoll, templateSpotCheck, templateSpotCheckMode, somEom);

            // The name check runs before validation, but its result is only used after validation
            // has passed.
            bool nameExists = presenter.CheckProfileNameExists(name);

            string xml = template.xmlSerialize();
            List<ValidationResult> validationResults = new List<ValidationResult>();
            bool status = presenter.ValidateProfileXml(xml, ref validationResults, ProfileType.FileReadConditions);

            // Invalid XML returns early, so nothing is written.
            if (!status)
            {
                response.Heading = "Values in File Read Conditions are not valid. Please correct it and try again.";
                response.OperationStatus = false;
                return response;
            }

            int nameId = 0;
            string editing = System.Boolean.TrueString;

            if (nameExists && id > 0)
            {
                editing = System.Boolean.TrueString;
                nameId = id;
                // Updates by the caller's id, not by the id of the profile whose name matched.
                presenter.UpdateProfileXml(nameId, xml, visibility);
            }
            else
            {
                editing = System.Boolean.FalseString;
                string associatedProfile = string.Empty;
                // SaveProfile sends back the new id through nameId. A non-empty associatedProfile
                // means the save was refused, and that text becomes the error heading.
                presenter.SaveProfile(0, name, true, (int)ProfileType.FileReadConditions, xml, visibility, ref nameId, ref associatedProfile);
                if (!String.IsNullOrEmpty(associatedProfile))
                {
                    response.Heading = associatedProfile;
                    response.OperationStatus = false;
                    return response;
                }
            }

            response.Heading = "Profile \"" + name + "\" has been saved";
            response.OperationStatus = true;

            response.ReturnVariables = new List<string>() { name, nameId.ToString(), editing };

        }
        catch (Exception exp)
        {
            response.OperationStatus = false;
            response.Heading = "An error occured while saving the profile, Error :" + exp.Message;
        }

        return response;
    }

    /// <summary>
    /// Turns the form strings into a Default branch. Post-roll, pre-roll and spot-check times are
    /// split into hours, minutes, seconds and milliseconds by TimeRoll. The spot-check mode is
    /// matched by its exact name, and each SOM/EOM row becomes one AnalyzeSegment.
    /// </summary>
    private static AuroraProfile.FileReadConditions.Default FillFileReadConditionsBranch(string templatePostRoll, string templatePreRoll,
                                     string templateSpotCheck, string templateSpotCheckMode, List<SomEomItem> somEom)
    {
        AuroraProfile.FileReadConditions.Default fileRead = new AuroraProfile.FileReadConditions.Default();

        TimeRoll tPostRoll = new TimeRoll(templatePostRoll);
        TimeRoll tPreRoll = new TimeRoll(templatePreRoll);
        TimeRoll tSpotCheck = new TimeRoll(templateSpotCheck);

        AuroraProfile.FileReadConditions.TemplatePostRoll postRoll = new AuroraProfile.FileReadConditions.TemplatePostRoll();
        postRoll.HRS = tPostRoll.GetHour();
        // The *Specified flags are set so the XML serializer writes these values. Without them,
        // the elements would be left out.
        postRoll.HRSSpecified = true;
        postRoll.MIN = tPostRoll.GetMinute();
        postRoll.MINSpecified = true;
        postRoll.SEC = tPostRoll.GetSecond();
        postRoll.SECSpecified = true;
        postRoll.MSC = tPostRoll.GetMsecond();
        postRoll.MSCSpecified = true;
        postRoll.Value = AuroraProfile.FileReadConditions.ST_TemplatePostRoll.Item00;
        fileRead.TemplatePostRoll = postRoll;

        AuroraProfile.FileReadConditions.TemplatePreRoll preRoll = new AuroraProfile.FileReadConditions.TemplatePreRoll();
        preRoll.HRS = tPreRoll.GetHour();
        preRoll.HRSSpecified = true;
        preRoll.MIN = tPreRoll.GetMinute();
        preRoll.MINSpecified = true;
        preRoll.SEC = tPreRoll.GetSecond();
        preRoll.SECSpecified = true;
        preRoll.MSC = tPreRoll.GetMsecond();
        preRoll.MSCSpecified = true;
        preRoll.Value = AuroraProfile.FileReadConditions.ST_TemplatePreRoll.Item00;
        fileRead.TemplatePreRoll = preRoll;

        AuroraProfile.FileReadConditions.TemplateSpotCheck spotCheck = new AuroraProfile.FileReadConditions.TemplateSpotCheck();
        spotCheck.HRS = tSpotCheck.GetHour();
        spotCheck.MIN = tSpotCheck.GetMinute();
        spotCheck.SEC = tSpotCheck.GetSecond();
        spotCheck.MSC = tSpotCheck.GetMsecond();
        spotCheck.Value = AuroraProfile.FileReadConditions.ST_TemplateSpotCheck.Item00;
        // Matching is case-sensitive. Any other string, null included, leaves MODE at the enum's
        // default value.
        switch (templateSpotCheckMode)
        {
            case "NoSpotCheck":
                spotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.NoSpotCheck;
                break;
            case "StartMidEnd":
                spotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.StartMidEnd;
                break;
            case "StartOnly":
                spotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.StartOnly;
                break;
            case "MidOnly":
                spotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.MidOnly;
                break;
            case "EndOnly":
                spotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.EndOnly;
                break;
            case "StartEndOnly":
                spotCheck.MODE = AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.StartEndOnly;
                break;
            default:

                break;
        }
        fileRead.TemplateSpotCheck = spotCheck;


        // With a null list, AnalyzeSegment is not set at all. An empty list produces an empty
        // array.
        if (somEom != null)
        {
            AuroraProfile.FileReadConditions.AnalyzeSegment[] analyseSegment = new AuroraProfile.FileReadConditions.AnalyzeSegment[somEom.Count];

            int segmentIndex = 0;

            foreach (SomEomItem item in somEom)
            {

                AuroraProfile.FileReadConditions.AnalyzeSegment segment = new AuroraProfile.FileReadConditions.AnalyzeSegment();

                // Joins the four parts as given, without padding or checks. For example,
                // "01","02","03","040" becomes "01:02:03:040".
                segment.SOM = string.Join(":", new[] { item.SomHRS, item.SomMIN, item.SomSEC, item.SomMSC });
                segment.EOM = string.Join(":", new[] { item.EomHRS, item.EomMIN, item.EomSEC, item.EomMSC });

                analyseSegment[segmentIndex] = segment;

                segmentIndex += 1;
            }

            fileRead.AnalyzeSegment = analyseSegment;

        }

        return fileRead;
    }


}
