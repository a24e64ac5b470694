/*
 * Runs the admin editor for Default Conditions profiles. On page load it sends any session that is
 * not an admin to the login page, fills the drop-down with the profiles from
 * GetProfilesDefaultActionsByVisibility(true), and selects the profile given in the query string.
 * The static profileDictionary is rebuilt on each first load and is also read by the web method
 * that filters profile names for the client. Static helpers load a stored profile, deserialize the
 * Default section of its XML and check it against the DefaultConditions schema, reporting through
 * an OperationResponse. Saving goes the other way: FillDefaultCon maps the flat inputs onto a
 * Default object, which is wrapped in a Template, serialized, validated and then used to update or
 * create the profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AuroraProfile;
using AuroraProfile.DefaultConditions;
using Template = AuroraProfile.DefaultConditions.Template;
using System.Text.RegularExpressions;
using System.Globalization;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using System.ServiceModel;
using IXMEBEX.Aurora.Shared.Errors;
using System.Diagnostics;
using App_Code;
using IXMEBEX.Aurora.Shared;
using System.Xml;
using System.Xml.Xsl;
using System.Web.Services;
using IXMEBEX.Aurora.Web.Data;

public class DefaultConditionsEditor : UserControl
{
    protected DropDownList ddlDefault;
    protected UserControl_ServerFileSelector templateTestsPassedMoveLocation;
    protected UserControl_ServerFileSelector templateTestsFailedMoveLocation;

    /// <summary>
    /// One presenter per control instance, used by the page-lifecycle methods; the static helpers
    /// create their own or take one as an argument.
    /// </summary>
    ProfilePresenter profilePresenter = new ProfilePresenter();
    /// <summary>
    /// Captured once, when the class is first initialized, from the culture current at that moment,
    /// so later per-request culture changes do not update it.
    /// </summary>
    public static string NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    /// <summary>
    /// Maps profile Id to name. Being static, it is shared by every instance and request and by the
    /// static web methods, and holds whatever the most recent FillProfilesDropDown built.
    /// </summary>
    private static Dictionary<int, string> profileDictionary = new Dictionary<int, string>();
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected Global ApplicationInstance
    {
        get { return (Global)Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing session value and any role other than "admin" (compared trimmed and
        // case-insensitively) both lead to the redirect; Response.Redirect(url) ends the current
        // response by default, so the code below does not run for them.
        if (Session["UserType"] == null || (Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin"))
        {
            Response.Redirect("Login.aspx");
        }

        ProfileEditorInfo profileEditorInfo = ProfileEditorInfo.GetInstance();
        int profileId = profileEditorInfo.GetProfileIdFromQueryString(Request);

        //If Page is Loded for First Time
        if (!IsPostBack)
        {
            // Binding only on the first load lets postbacks keep the items restored from view
            // state and leaves the static dictionary as it was built then.
            FillProfilesDropDown();
            ddlDefault.Attributes.Add("onChange", "return OnDefaultConDropDownChange(this);");
        }
        // The guard profileId > 0 skips the "Select" placeholder, whose Id is 0. An Id not found
        // in the dictionary leaves the current selection unchanged, so the drop-down never has to
        // hold a value it lacks.
        if (profileId > 0 && profileDictionary.ContainsKey(profileId))
        {
            string profileName = "";
            bool exists = profileDictionary.TryGetValue(profileId, out profileName);
            if (exists && !string.IsNullOrEmpty(profileName))
            {
                // ClearSelection runs before setting SelectedValue so the control ends up with a
                // single selected item.
                ddlDefault.ClearSelection();
                ddlDefault.SelectedValue = profileId.ToString();
            }
        }
    }

    /// <summary>
    /// used to fill profiles in dropdown
    /// </summary>
    private void FillProfilesDropDown()
    {
        List<ProfileContract> profilesList = profilePresenter.GetProfilesDefaultActionsByVisibility(true);

        // The placeholder goes in at index 0 so it is both the first drop-down item and an entry
        // in the dictionary built below; a fetched profile that also had Id 0 would clash with it
        // there.
        profilesList.Insert(0, new ProfileContract(null) { Id = 0, Name = "Select" });

        ddlDefault.DataSource = profilesList;
        ddlDefault.DataTextField = "Name";
        ddlDefault.DataValueField = "Id";
        ddlDefault.DataBind();

        // The new dictionary is built in full and then swapped into the static field, so readers
        // see either the old map or the complete new one. If Add throws on a duplicate Id, the
        // previous map stays in place.
        Dictionary<int, string> newProfileDictionary = new Dictionary<int, string>();
        foreach (ProfileContract p in profilesList)
        {
            newProfileDictionary.Add(p.Id, p.Name);

        }
        profileDictionary = newProfileDictionary;
    }

    [WebMethod]
    public static int GetProfileIdFromProfileName(string profileName)
    {
        return 1;
    }

    [WebMethod]
    public static List<string> GetProfileListForDropDown(string nval)
    {
        // Filters against the shared static dictionary, so the result reflects the last drop-down
        // fill on any request, not only the caller's.
        return GetFilteredProfileList(nval, profileDictionary);

    }

    /// <summary>
    /// Returns every name in profileList (including the "Select" placeholder when present) whose
    /// lowercase form contains nval in lowercase. For example, with {0:"Select", 5:"News",
    /// 7:"Sports"}, "NE" gives ["News"] and "xyz" gives ["xyz"].
    /// </summary>
    public static List<string> GetFilteredProfileList(string nval, Dictionary<int, string> profileList)
    {
        List<string> profileListValues = new List<string>();
        foreach (var p in profileList)
        {
            var pro = p.Value; profileListValues.Add(pro);
        }

        // A null or empty nval skips filtering and returns all names.
        if (!string.IsNullOrEmpty(nval))
        {
            profileListValues = profileListValues.FindAll(p => p.ToLower().Contains(nval.ToLower()));
        }

        // When nothing matches, the search text itself is returned as the only item, so the list
        // is never empty. With an empty dictionary and a null nval, that single item is null.
        if (profileListValues.Count == 0)
        {
            profileListValues.Add(nval);
        }
        return profileListValues;
    }

    [WebMethod]
    public static void SetProfileListForDropDown(string nval)
    {

    }

    /// <summary>
    /// used to validate email options.
    /// mutiple emails should be seperated by commas or semicolons
    /// </summary>
    [WebMethod]
    public static bool ValidateEmailOptions(int emailEvent, string emailTo, int attachments)
    {
        // A null, empty or whitespace-only recipient string is rejected before any splitting.
        if (String.IsNullOrWhiteSpace(emailTo))
        {
            return false;
        }

        bool isEmailValid = true;
        string[] emails = emailTo.Split(',', ';');
        if (emails.Length > 0)
        {
            foreach (string email in emails)
            {
                string emailTemp = email.Trim();
                // A leading "(CC)" or "(BC)" marker, in any letter case, is cut off before the
                // address is checked. A marker with nothing after it is kept whole and then fails
                // the regex.
                if (emailTemp.ToUpper().StartsWith("(CC)"))
                {
                    if (emailTemp.Length > 4)
                    {
                        emailTemp = emailTemp.Substring(4);
                    }
                }
                else if (emailTemp.ToUpper().StartsWith("(BC)"))
                {
                    if (emailTemp.Length > 4)
                    {
                        emailTemp = emailTemp.Substring(4);
                    }
                }

                // The first bad address stops the loop and makes the whole list invalid.
                if (!IsEmailValid(emailTemp))
                {
                    isEmailValid = false;
                    break;
                }
            }
        }
        else
        {
            isEmailValid = false;
        }
        return isEmailValid;
    }

    private static bool IsEmailValid(string emailaddress)
    {
        bool isValid = false;
        try
        {
            // The pattern allows either a quoted local part or a dotted local part that may not
            // hold consecutive dots, followed by either a bracketed IPv4 literal or dotted domain
            // labels ending in a 2–24 character label. Matching ignores case and has a 250 ms
            // timeout.
            isValid = Regex.IsMatch(emailaddress, @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase, TimeSpan.FromMilliseconds(250));
        }
        catch (Exception)
        {
            // A match timeout or any other exception from the regex call counts as an invalid
            // address, not an error.
            isValid = false;
        }
        return isValid;
    }

    /// <summary>
    /// Loads the profile by Id and validates its stored XML against the DefaultConditions schema.
    /// It returns true only when the profile exists and passes; otherwise errorMsg says why.
    /// </summary>
    public static bool ValidateDefaultCondBranchDetails(int defaultCondId, ProfilePresenter presenter, out string errorMsg)
    {
        bool returnStatus = false;
        errorMsg = String.Empty;
        try
        {
            ProfileContract profileContract = presenter.GetProfileById(defaultCondId);

            if (profileContract != null)
            {
                List<ValidationError> validationErrorsInSchema = new List<ValidationError>();
                returnStatus = presenter.ValidateProfileXml(profileContract.Xml, ref validationErrorsInSchema,
                                                                     ProfileType.DefaultConditions);
                if (!returnStatus)
                {
                    // The profile name appears in the message only when it is non-null and does
                    // not end with "_Invisible_DefaultCond"; in the other cases a generic message
                    // is used.
                    errorMsg = profileContract.Name != null && !profileContract.Name.EndsWith("_Invisible_DefaultCond") ? "Default Conditions \"" + profileContract.Name + "\" is invalid." : "Invalid data present in Default Conditions.";
                }
            }
            else
            {
                returnStatus = false;
                errorMsg = "Default Conditions not found.";
            }
        }
        catch
        {
            returnStatus = false;
            errorMsg = "Failed to load Default Conditions.";
        }
        return returnStatus;
    }

    public static void LoadDefaultCondBranchDetails(int defaultCondId, ProfilePresenter presenter, ref TemplateLoadResponse retResponse)
    {
        OperationResponse returnReponseObj = new OperationResponse()
                                           {
                                               Identifier = Guid.NewGuid(),
                                               OperationStatus = false
                                           };
        try
        {
            // On success, ReturnVariables holds name, Id and visibility text in that order, and
            // ReturnObjs[0] holds the Default object; the indexes below rely on that order.
            GetDefaultCondObject(defaultCondId, presenter, ref returnReponseObj);
            if (returnReponseObj.OperationStatus)
            {
                retResponse.defaultCondName = returnReponseObj.ReturnVariables[0];
                retResponse.defaultCondId = returnReponseObj.ReturnVariables[1];
                bool visibility = false;
                // Visibility text that does not parse leaves the flag false.
                Boolean.TryParse(returnReponseObj.ReturnVariables[2], out visibility);
                retResponse.defaultCondVisibility = visibility;
                retResponse.defaultCond = (Default)((List<object>)returnReponseObj.ReturnObjs)[0];
            }
        }
        catch
        {
            returnReponseObj.OperationStatus = false;
        }
    }

    /// <summary>
    /// Returns the profile's Default data together with its validation result, so a caller can
    /// still show the contents of a profile that fails validation, along with the message.
    /// </summary>
    public static OperationResponse LoadInternalDefaultConBranch(int profileId, bool fixTemplate)
    {
        OperationResponse returnReponseObj = new OperationResponse()
                                           {
                                               Identifier = Guid.NewGuid()
                                           };
        ProfilePresenter presenter = new ProfilePresenter();
        returnReponseObj.OperationStatus = false;
        try
        {
            string errorMsg;
            bool status = ValidateDefaultCondBranchDetails(profileId, presenter, out errorMsg);
            // GetDefaultCondObject sets OperationStatus to true whenever the profile is found, so
            // the validation result must be applied after this call; checking it earlier would let
            // that true hide a failed validation.
            GetDefaultCondObject(profileId, presenter, ref returnReponseObj);
            if (!status)
            {
                returnReponseObj.OperationStatus = false;
                returnReponseObj.ErrorDescription = errorMsg;
            }
        }
        catch (Exception ex)
        {
            // The status stays false here because it was set before the try. Validation catches
            // its own exceptions, so this catch mostly sees failures from loading or
            // deserializing.
            returnReponseObj.ErrorDescription = ex.Message;
        }
        return returnReponseObj;
    }

    /// <summary>
    /// Fills the response with the profile's name, Id and visibility, plus the Default section from
    /// deserializing its XML as a Template. It sets OperationStatus true only after both succeed. A
    /// missing profile leaves the status untouched and sets only the error text.
    /// </summary>
    static void GetDefaultCondObject(int profileId, ProfilePresenter presenter, ref OperationResponse returnReponseObj)
    {
        ProfileContract profileContract = presenter.GetProfileById(profileId);
        if (profileContract != null)
        {
            returnReponseObj.ReturnVariables = new List<string>() { profileContract.Name, profileContract.Id.ToString(), profileContract.Visibility.ToString() };
            string xml = profileContract.Xml;
            Template xmlDeserializedTemplate = xml.XmlDeserialize<Template>();
            Default defaultCond = xmlDeserializedTemplate.Default;
            returnReponseObj.ReturnObjs = new List<object>() { defaultCond };
            returnReponseObj.OperationStatus = true;
        }
        else
            returnReponseObj.ErrorDescription = "Internal Error";
    }

    /// <summary>
    /// Checks the inputs without saving them: it builds a Template from them, serializes it, and
    /// validates it against the DefaultConditions schema. Only the heading and status go back to
    /// the caller.
    /// </summary>
    public static OperationResponse ValidateDefaultCon(DefaultConditionInputs defaultCond)
    {
        ProfilePresenter presenter = new ProfilePresenter();
        OperationResponse returnResponse = new OperationResponse() { Identifier = Guid.NewGuid() };
        try
        {
            Template xmlObject = new Template();
            xmlObject.name = defaultCond.Name;
            xmlObject.Default = FillDefaultCon(defaultCond);
            string xml = xmlObject.xmlSerialize();
            List<ValidationError> validationErrorsInSchema = new List<ValidationError>();
            if (presenter.ValidateProfileXml(xml, ref validationErrorsInSchema, ProfileType.DefaultConditions))
            {
                returnResponse.Heading = "Default Conditions is valid";
                returnResponse.OperationStatus = true;
            }
            else
            {
                returnResponse.Heading = "Default Conditions is invalid";
                returnResponse.OperationStatus = false;
            }
        }
        catch (Exception ex)
        {
            returnResponse.OperationStatus = false;
            returnResponse.Heading = "Default Conditions is invalid. An error occured while validating the default conditions";
            // Failures are logged as warnings and reported through the response instead of being
            // thrown.
            EventLogger.WriteToEventLog("An error occured while validating the default conditions" + ex.Message, "Web.UI", EventLogEntryType.Warning, IXMEBEX.Aurora.Web.Data.Properties.Resource.EventViewerFolder);
        }
        return returnResponse;
    }

    public static OperationResponse SaveDefaultCon(DefaultConditionInputs defaultCond)
    {
        ProfilePresenter presenter = new ProfilePresenter();
        OperationResponse returnResponse = new OperationResponse() { Identifier = Guid.NewGuid() };
        try
        {
            Template xmlObject = new Template();
            xmlObject.name = defaultCond.Name;
            xmlObject.Default = FillDefaultCon(defaultCond);
            // The name check runs before validation, but its result is used only after the XML
            // passes, so invalid input is never written.
            bool isExistedProfile = presenter.CheckProfileNameExists(defaultCond.Name);
            string xml = xmlObject.xmlSerialize();
            List<ValidationError> validationErrorsInSchema = new List<ValidationError>();
            if (!presenter.ValidateProfileXml(xml, ref validationErrorsInSchema, ProfileType.DefaultConditions))
            {
                returnResponse.Heading = "Values in Default Conditions are not valid. Please correct it and try again.";
                returnResponse.OperationStatus = false;
                return returnResponse;
            }
            int newProfileid = 0;
            string isSuccess = Boolean.TrueString;
            // An update needs both an existing name and a positive Id. An existing name with Id 0
            // goes to SaveProfile instead, which can reject it through profileValidationMessage.
            if (isExistedProfile && defaultCond.Id > 0)
            {
                isSuccess = Boolean.TrueString;
                newProfileid = defaultCond.Id;
                // Example: name exists and Id is 12, so profile 12 gets the new XML and
                // visibility, and the response variables become [name, "12", "True"].
                presenter.UpdateProfileXml(newProfileid, xml, defaultCond.Visibility);
            }
            else
            {
                // On this path the third response variable becomes "False", which marks a newly
                // created profile rather than an update.
                isSuccess = Boolean.FalseString;
                string profileValidationMessage = String.Empty;
                presenter.SaveProfile(0, defaultCond.Name, true, (int)ProfileType.DefaultConditions,
                                               xml, defaultCond.Visibility, ref newProfileid, ref profileValidationMessage);
                // A non-empty message from SaveProfile is taken as a rejection and becomes the
                // response heading; newProfileid is then not reported.
                if (!String.IsNullOrEmpty(profileValidationMessage))
                {
                    returnResponse.Heading = profileValidationMessage;
                    returnResponse.OperationStatus = false;
                    return returnResponse;
                }
            }
            returnResponse.Heading = "Profile \"" + defaultCond.Name + "\" has been saved";
            returnResponse.OperationStatus = true;
            // Callers read name, saved Id and the "True"/"False" update marker from these three
            // positions.
            returnResponse.ReturnVariables = new List<string>() { defaultCond.Name, newProfileid.ToString(), isSuccess };
        }
        catch (Exception ex)
        {
            returnResponse.OperationStatus = false;
            returnResponse.Heading = "An error occured while saving the profile, Error :" + ex.Message;
        }
        return returnResponse;
    }

    /// <summary>
    /// Converts the flat integer, boolean and string inputs into the serializable Default object.
    /// Each enum or flag field gets its matching ...Specified flag set to true, so that
    /// XmlSerializer writes that element.
    /// </summary>
    static Default FillDefaultCon(DefaultConditionInputs defaultCond)
    {
        Default def = new Default();
        // Only 1 selects black/white levels; any other value, including out-of-range ones, selects
        // the silence threshold.
        if (defaultCond.TemplateThresholdType == 1)
        {
            def.TemplateThresholdType = AuroraProfile.DefaultConditions.TemplateThresholdType.BlackWhiteLevels;
            def.TemplateThresholdTypeSpecified = true;
        }
        else
        {
            def.TemplateThresholdType = AuroraProfile.DefaultConditions.TemplateThresholdType.SilenceThreshold;
            def.TemplateThresholdTypeSpecified = true;
        }
        def.TemplateErrorUntilOccurences = defaultCond.TemplateErrorUntilOccurences;
        def.TemplateLimitReachedAction = defaultCond.TemplateLimitReachedAction;
        def.TemplateBlackLevel = defaultCond.TemplateBlackLevel;
        def.TemplateWhiteLevel = defaultCond.TemplateWhiteLevel;
        def.TemplateSilenceThreshold = defaultCond.TemplateSilenceThreshold;
        def.TemplateInfoUntilOccurences = defaultCond.TemplateInfoUntilOccurences;
        def.TemplateWarningUntilOccurences = defaultCond.TemplateWarningUntilOccurences;
        def.TemplateTestsFailedMoveLocation = defaultCond.TemplateTestsFailedMoveLocation;
        def.TemplateTestsPassedMoveLocation = defaultCond.TemplateTestsPassedMoveLocation;
        // Codes 0–3 map to First, Second, Penultimate and Last. Any other code leaves the enum at
        // its default value while the Specified flag below is still set, so that default is what
        // gets serialized.
        switch (defaultCond.TemplateTitleCardLocationType)
        {
            case 0: def.TemplateTitleCardLocationType = AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.First;
                break;
            case 1: def.TemplateTitleCardLocationType = AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.Second;
                break;
            case 2: def.TemplateTitleCardLocationType = AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.Penultimate;
                break;
            case 3: def.TemplateTitleCardLocationType = AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.Last;
                break;
        }
        def.TemplateTitleCardLocationTypeSpecified = true;
        def.TemplateTitleCardLocationValue = defaultCond.TemplateTitleCardLocationValue;

        def.TemplateFrameInfoEnabledSpecified = true;
        def.TemplateFrameInfoEnabled = defaultCond.TemplateFrameInfoEnabled ? AuroraProfile.DefaultConditions.TemplateFrameInfoEnabled.True : AuroraProfile.DefaultConditions.TemplateFrameInfoEnabled.False;

        def.TemplateIncludeLumaRGBHistogramSpecified = true;
        def.TemplateIncludeLumaRGBHistogram = defaultCond.TemplateIncludeLumaRGBHistogram ? AuroraProfile.DefaultConditions.TemplateIncludeLumaRGBHistogram.True : AuroraProfile.DefaultConditions.TemplateIncludeLumaRGBHistogram.False;

        def.TemplateIncludeHDRAreaGraphSpecified = true;
        def.TemplateIncludeHDRAreaGraph = defaultCond.TemplateIncludeHDRAreaGraph ? AuroraProfile.DefaultConditions.TemplateIncludeHDRAreaGraph.True : AuroraProfile.DefaultConditions.TemplateIncludeHDRAreaGraph.False;

        def.TemplateApplyFilterToLuminanceSpecified = true;
        def.TemplateApplyFilterToLuminance = defaultCond.TemplateApplyFilterToLuminance ? AuroraProfile.DefaultConditions.TemplateApplyFilterToLuminance.True : AuroraProfile.DefaultConditions.TemplateApplyFilterToLuminance.False;

        def.TemplateFrameSamplingFrameRateTypeSpecified = true;
        // 0 maps to the base frame rate and 1 to a user-defined rate; any other code leaves the
        // enum at its default value.
        switch (defaultCond.TemplateFrameSamplingFrameRateType)
        {
            case 0: def.TemplateFrameSamplingFrameRateType = AuroraProfile.DefaultConditions.TemplateFrameSamplingFrameRateType.BaseFrameRate;
                break;
            case 1: def.TemplateFrameSamplingFrameRateType = AuroraProfile.DefaultConditions.TemplateFrameSamplingFrameRateType.UserDefinedFrameRate;
                break;
        }
        // The rate text is kept only for the user-defined type (1); any other type stores an empty
        // string so no stale rate is saved.
        if (defaultCond.TemplateFrameSamplingFrameRateType == 1)
        {
            def.TemplateFrameSamplingFrameRate = defaultCond.TemplateFrameSamplingFrameRate;
        }
        else
        {
            def.TemplateFrameSamplingFrameRate = "";
        }

        def.TemplateIncludeHDRLimitGraphSpecified = true;
        def.TemplateIncludeHDRLimitGraph = defaultCond.TemplateIncludeHDRLimitGraph ? AuroraProfile.DefaultConditions.TemplateIncludeHDRLimitGraph.True : AuroraProfile.DefaultConditions.TemplateIncludeHDRLimitGraph.False;

        def.TemplateEnableScriptExecutionAtStartSpecified = true;
        def.TemplateEnableScriptExecutionAtStart = defaultCond.TemplateEnableScriptExecutionAtStart ? AuroraProfile.DefaultConditions.TemplateEnableScriptExecutionAtStart.True : AuroraProfile.DefaultConditions.TemplateEnableScriptExecutionAtStart.False;

        def.TemplateScriptExePathAtStart = defaultCond.TemplateScriptExePathAtStart;
        def.TemplateScriptAdditionalArgsAtStart = defaultCond.TemplateScriptAdditionalArgsAtStart;

        def.TemplateEnableScriptExecutionSpecified = true;
        def.TemplateEnableScriptExecution = defaultCond.TemplateEnableScriptExecution ? AuroraProfile.DefaultConditions.TemplateEnableScriptExecution.True : AuroraProfile.DefaultConditions.TemplateEnableScriptExecution.False;

        def.TemplateScriptExePath = defaultCond.TemplateScriptExePath;
        def.TemplateScriptAdditionalArgs = defaultCond.TemplateScriptAdditionalArgs;

        // EmailOptions must not be null, because its Length is read. An empty array leaves
        // def.EmailOptions unset, so no email elements are serialized.
        if (defaultCond.EmailOptions.Length > 0)
        {
            def.EmailOptions = new EmailOptionDetail[defaultCond.EmailOptions.Length];
            int j = 0;
            // Each entry is copied in order into the array slot with the same index. Both event
            // and attachment flags are marked specified so they always serialize.
            foreach (DefaultCondEmailOptions testemailoption in defaultCond.EmailOptions)
            {
                EmailOptionDetail tempEmailOption = new EmailOptionDetail();
                tempEmailOption.emailEventSpecified = true;
                tempEmailOption.emailEvent = testemailoption.EmailEvent;
                tempEmailOption.emailTo = testemailoption.EmailTo;
                tempEmailOption.attachmentsSpecified = true;
                tempEmailOption.attachments = testemailoption.AttachPdf;
                def.EmailOptions[j] = tempEmailOption;
                j++;
            }
        }
        return def;
    }
}
