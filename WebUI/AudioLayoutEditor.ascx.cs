/*
 * Edits one audio layout profile in an ASP.NET user control, keeping the working copy as an
 * AudioServiceMapView in session under "asm_profile". Page_Load copies that object into the
 * controls. The postback handlers change its channel maps and services and then rebind the nested
 * repeaters. The static web methods, called from page script, load a profile into the session
 * object, serialize it back to template XML to save or export it, and delete or look up profiles.
 * A static dictionary from profile id to name is shared by every request. It is replaced whenever
 * the dropdown is rebound, and every lookup by name reads it. Most handlers and save paths do
 * nothing, or report failure, until Page_Load or a load call has put a map into session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using ASMlib;
using IXMEBEX.Aurora.Web.Data.Properties;
using System.Data;
using System.Diagnostics;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Web.Business.Logic;
using System.Web.Services;
using IXMEBEX.Aurora.Web.Business.Presenter;
using System.Globalization;
using IXMEBEX.Aurora.Shared;
using System.Text;
using App_Code;

public partial class AudioLayoutEditor : UserControl
{
    //Radio button values for Files_Location options
    private const String PutFileInReportFolder = "1";
    /// <summary>
    /// These strings are the stored CorrectedAudioFileLocationMode values. Page_Load checks the
    /// radio button whose value matches. The value "3" also makes AudioLayout_Validate require a
    /// non-blank path.
    /// </summary>
    private const String PutFileInOrignialLoc = "2";
    private const String PutFileInUserDefinedLoc = "3";

    //ASM mismtach policy values values
    private const String ASMMisMatchContinueProcessValue = "1";
    /// <summary>
    /// These are the stored ASMMismatchAlertType values. Page_Load checks the radio button that
    /// matches, and a blank value falls back to the continue option.
    /// </summary>
    private const String ASMMisMatchRaiseAndContinueValue = "2";
    private const String ASMMisMatchRaiseAndStopValue = "3";

    /// <summary>
    /// The channel tokens are separated by single spaces. LoadAudioChannelOrder splits on ' ', so
    /// this default yields six list items, Left through Right Surround. Loaders use it whenever a
    /// profile carries no channel order.
    /// </summary>
    private const String DefaultAudioChannelOrder = "L R C LFE Ls Rs";

    // to store dropdown list id, name in dictionary will help to perform operations on dropdownlist with ASP
    private static Dictionary<int, string> profileDictionary = new Dictionary<int, string>();
    // instances of the presenter and responses
    private ProfilePresenter profilePresenter = new ProfilePresenter();
    /// <summary>
    /// This is read once, when the class is first initialized. It holds the culture of that first
    /// thread, not the culture of each later request.
    /// </summary>
    public static string NumberDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

    /// <summary>
    /// Returns the session's map object. If none exists, a new one is created and stored; if one
    /// exists, the same instance is reset in place through ClearSelected. Every load path starts
    /// here, so a loaded profile is applied onto a cleared object that stays under the same session
    /// key.
    /// </summary>
    public static AudioServiceMapView GetClearASM()
    {
        AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
        if (asm == null)
        {
            asm = new AudioServiceMapView();
            // Storing the new object here lets every later handler and web method that reads
            // "asm_profile" find it.
            HttpContext.Current.Session["asm_profile"] = asm;
        }
        else
            asm.ClearSelected();
        return asm;
    }

    /// <summary>
    /// Sends non-admin users to the login page. It skips its own binding on the clean-button
    /// postback. On first load it fills the dropdown, clears the session map and sets the default
    /// channel order. On other postbacks it reuses the session map and resyncs the dropdown when
    /// the profile count has changed. It then copies the session values into every option control.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing UserType counts as not admin. The comparison trims the value and lowercases
        // it, so " Admin " passes. Response.Redirect with a single argument ends the response, so
        // nothing below runs for a rejected user.
        if (Session["UserType"] == null || Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
        {
            Response.Redirect("Login.aspx");
        }

        // Page_Load runs before click handlers. Returning here stops it from rebinding the
        // controls from the old session values during the clean postback, and leaves
        // btnAudioMapClean_Click to reset and re-render the map.
        if (IsPostBack && IsPostBackOnAudioLayoutActions(this.Page))
            return;

        AudioServiceMapView asm = null;

        // extract audio layout id from query string.
        int audioLayoutId = ProfileEditorInfo.GetInstance().GetProfileIdFromQueryString(Request);

        // persist the profile information in the session only on initial loading of the editor.
        // the dataset for the profile information is used on the page to bind to the UI
        if (!IsPostBack)
        {
            // fill in the audioLayout dropdown for load editor only if it is not a postback.
            // this fires on clicking cancel button
            FillProfilesDropDown();

            // This is call from javascript and binds an on change event to the dropdown.
            this.ddlAudioLayout.Attributes.Add("onChange", "return OnAudioLayoutDropDownChange(this);");
            // Opening the editor resets the session map. The query-string id below only selects a
            // dropdown entry and does not load that profile's data.
            asm = GetClearASM();

            // by default the checkbox has to be checked unless it is being overriden by the loaded profile
            this.cbUseMetadataForChannelOrder.Checked = true;

            // This fills the list with the default order first. When a session map exists, the
            // binding further down replaces it with the map's own order.
            LoadAudioChannelOrder(DefaultAudioChannelOrder);
        }
        else
        {
            // On a postback the map is taken as it is. If the session has expired it is null, and
            // the else branch further down resets the visible fields.
            asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
            // refill the profiles dropdown on postback is mandatory to support multiple instance of editors across browsers.
            // lets take the following scenario, where this if condition checks for whether the drop down is updated or not
            // Say if editor A was opened when the dropdown was [a, b, c], when editor B was opened the dropdown was also updated to [a, b, c, d]
            // When B is saved, it fires an event to update any other opened editor that a new profile has been added to the dropdown.
            // So when A receives the event to refill the dropdown, it will make this call because count(dropdown) != count(items)
            List<ProfileContract> profiles = this.profilePresenter.GetProfilesAudioLayoutReportingByVisibility(true);
            // One is subtracted for the "Select" placeholder that RefillProfilesDropDown inserts.
            // With items [Select, a, b, c] the count is 3, so a presenter list of four profiles
            // triggers a refill.
            int currentProfilesCount = this.ddlAudioLayout.Items.Count - 1;
            if (currentProfilesCount != profiles.Count)
                this.RefillProfilesDropDown(profiles);
        }

        // Based on the param in the querystring, load a particular profile
        if (audioLayoutId > 0)
        {
            // Key 0 belongs to the placeholder and is excluded by the > 0 test. An id that is
            // missing from the shared dictionary, or whose name is empty, leaves the dropdown
            // selection unchanged.
            if (profileDictionary.ContainsKey(audioLayoutId))
            {
                string value = "";
                bool success = profileDictionary.TryGetValue(audioLayoutId, out value);
                if (success)
                {
                    if (!String.IsNullOrEmpty(value))
                    {
                        // Clearing the selection first leaves exactly one item marked selected
                        // once SelectedValue is set.
                        this.ddlAudioLayout.ClearSelection();
                        this.ddlAudioLayout.SelectedValue = audioLayoutId.ToString();
                    }
                }
            }
        }

        // on the intial load of the page in non-postback state
        // 1. populate the repeater with the initial data.
        // 2. show/hide the empty channelMap message on the grid depending on if the repeater has any data
        if (!IsPostBack && asm != null)
        {
            // The outer repeater gets one item per ChannelMap row, and
            // audioMapRepeat_ItemDataBound fills each item's nested service repeaters. Later
            // postbacks rebind through RefreshPanel or the ItemCommand handlers instead.
            this.audioMapRepeat.DataSource = asm.AsmDataSet.Tables["ChannelMap"];
            this.audioMapRepeat.DataBind();
            // The flag is true only when there are no channel map rows. Because it is assigned to
            // Visible, the empty-data row shows only for an empty map.
            bool hideEmptyChannelMapMessage = asm.ChannelMapTable.Rows.Count != 0 ? false : true;
            this.trEmptyDataMessage.Visible = hideEmptyChannelMapMessage;
        }

        // bind the profile information to the editor page if the asmObject is not null
        if (asm != null)
        {
            // bind the name of the profile
            this.divAudioLayoutNameLarge.InnerText = asm.ProfileName;
            // The name header is hidden for a map that has no profile name.
            if (string.IsNullOrEmpty(asm.ProfileName))
                TemplateNameHeader.Visible = false;
            else
            {
                TemplateNameHeader.Visible = true;
                // The match is on display text, so the dropdown follows the profile held in
                // session. This overrides the query-string selection made above when the names
                // differ.
                var listItem = this.ddlAudioLayout.Items.FindByText(asm.ProfileName);
                if (listItem != null)
                {
                    this.ddlAudioLayout.SelectedValue = listItem.Value;
                }
            }

            // bind the avgLoudness option
            this.templateDefaults_ddlAvgLoundnessDefaults.SelectedValue = asm.AvgLoundnessMode;

            // bind the file location option
            String fileLocationOption = asm.CorrectedAudioFileLocationMode;
            // Each radio is compared ordinally and ignoring case. A stored value other than "1",
            // "2" or "3" leaves all three unchecked, whereas the null-session branch defaults to
            // the report folder.
            FileInReportFolder.Checked = (String.Equals(PutFileInReportFolder, fileLocationOption, StringComparison.OrdinalIgnoreCase)) ? true : false;
            FileInOrgLoc.Checked = (String.Equals(PutFileInOrignialLoc, fileLocationOption, StringComparison.OrdinalIgnoreCase)) ? true : false;
            FileInUserLoc.Checked = (String.Equals(PutFileInUserDefinedLoc, fileLocationOption, StringComparison.OrdinalIgnoreCase)) ? true : false;
            userDefinedLocation.Path = asm.CorrectedAudioFilesLocationPath;

            // bind the asm mismatch policy option
            string asmMismatchPolicyOption = asm.ASMMismatchAlertType;
            // The radios follow the same matching rule as the file location radios. A null or
            // whitespace value is caught by the check just below and checks the continue option.
            ASMMisMatchContinueProcess.Checked = (String.Equals(ASMMisMatchContinueProcessValue, asmMismatchPolicyOption, StringComparison.OrdinalIgnoreCase)) ? true : false;
            ASMMisMatchRaiseAndContinue.Checked = (String.Equals(ASMMisMatchRaiseAndContinueValue, asmMismatchPolicyOption, StringComparison.OrdinalIgnoreCase)) ? true : false;
            ASMMisMatchRaiseAndStop.Checked = (String.Equals(ASMMisMatchRaiseAndStopValue, asmMismatchPolicyOption, StringComparison.OrdinalIgnoreCase)) ? true : false;

            // Default it to ContinueProcessValue
            if (String.IsNullOrWhiteSpace(asmMismatchPolicyOption))
            {
                ASMMisMatchContinueProcess.Checked = true;
            }
            
            // bind the channel order option
            cbUseMetadataForChannelOrder.Checked = asm.UseMetadataForChannelOrder;
            // An empty stored order falls back to the default inside LoadAudioChannelOrder.
            LoadAudioChannelOrder(asm.AudioChannelOrder);
        }
        // in the default case blank out the textbox, but this is a corner case.
        else
        {
            // Without a session map, the name, loudness mode "1", file location radios and path
            // are reset. The mismatch radios and the channel order list keep whatever they held.
            this.divAudioLayoutNameLarge.InnerText = "";
            this.templateDefaults_ddlAvgLoundnessDefaults.SelectedValue = "1";
            FileInReportFolder.Checked = true; //Set Default value as PutFileInReportFolder
            FileInOrgLoc.Checked = false;
            FileInUserLoc.Checked = false;
            userDefinedLocation.Path = "";
            TemplateNameHeader.Visible = false;
        }

        // remove all validation results
        this.validationErrorList.Controls.Clear();

        // Update the error panel even if there are no errors. this avoids having a loading state
        // for the error panel whenever an error result is rendered.
        errorPanel.Update();
    }

    /// <summary>
    /// Rebuilds the list box from a space-separated token string, keeping token order, so "R L C"
    /// gives Right, Left, Center. Matching is case-sensitive. Tokens outside the six known ones,
    /// such as "l" or "Lc", are dropped silently. A repeated token adds a repeated item.
    /// </summary>
    private void LoadAudioChannelOrder(string audioChannelOrder)
    {
        if(string.IsNullOrEmpty(audioChannelOrder))
            audioChannelOrder = DefaultAudioChannelOrder;
        listboxChannelOrder.Items.Clear();
        // Splitting on a single space turns "L  R" into "L", "", "R". The empty token matches no
        // case and is skipped.
        string[] channels = audioChannelOrder.Split(' ');
        foreach (var channel in channels)
        {
            switch(channel)
            {
                case "L":
                    ListItem lItem = new ListItem("Left", "L");
                    listboxChannelOrder.Items.Add(lItem);
                    break;
                case "R":
                    ListItem rItem = new ListItem("Right", "R");
                    listboxChannelOrder.Items.Add(rItem);
                    break;
                case "C":
                    ListItem cItem = new ListItem("Center", "C");
                    listboxChannelOrder.Items.Add(cItem);
                    break;
                case "LFE":
                    ListItem lfeItem = new ListItem("Low-Frequency Effects", "LFE");
                    listboxChannelOrder.Items.Add(lfeItem);
                    break;
                case "Ls":
                    ListItem lsItem = new ListItem("Left Surround", "Ls");
                    listboxChannelOrder.Items.Add(lsItem);
                    break;
                case "Rs":
                    ListItem rsItem = new ListItem("Right Surround", "Rs");
                    listboxChannelOrder.Items.Add(rsItem);
                    break;
            }
        }
    }

    /// <summary>
    /// Does the reverse of LoadAudioChannelOrder. It joins the item values in list order with
    /// spaces, so items Left and Right give "L R". An empty list box returns the default order.
    /// </summary>
    private string GetAudioChannelOrder()
    {
        string audioChannelOrder = DefaultAudioChannelOrder;
        if (listboxChannelOrder.Items != null && listboxChannelOrder.Items.Count > 0)
        {
            StringBuilder channelOrderBuilder = new StringBuilder();
            foreach (var listItem in listboxChannelOrder.Items)
            {
                channelOrderBuilder.Append(((ListItem)listItem).Value);
                channelOrderBuilder.Append(" ");
            }
            // Trim removes the trailing space appended after the last value.
            audioChannelOrder = channelOrderBuilder.ToString().Trim();
        }
        return audioChannelOrder;
    }

    /// <summary>
    /// Since we are by default enabling the Update Panel to perform any async postback, we need to specifically check
    /// if certain operation should be handled differently.
    /// </summary>
    /// <param name="page"></param>
    /// <returns></returns>
    private bool IsPostBackOnAudioLayoutActions(Page page)
    {
        bool isRefreshClick = false;
        // __EVENTTARGET carries the UniqueID of the control that raised the postback. The literal
        // here is the clean button's full UniqueID, so renaming the button or any of its naming
        // containers breaks the match.
        string eventTarget = page.Request.Params.Get("__EVENTTARGET");
        if ((!String.IsNullOrEmpty(eventTarget)) && ("ctl00$ContentPlaceHolderMain$audioEditor$audioMapCleanBtn".Equals(eventTarget, StringComparison.OrdinalIgnoreCase)))
            isRefreshClick = true;
        return isRefreshClick;
    }

    /// <summary>
    /// Re-renders from whatever map is currently in session.
    /// </summary>
    private void RefreshPanel()
    {
        AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
        RefreshPanel(asm);
    }

    /// <summary>
    /// Rebinds the outer repeater and sets the empty-map row from the row count. It then asks the
    /// UpdatePanel to re-render in the current asynchronous postback. A null map binds no rows and
    /// shows the empty message.
    /// </summary>
    private void RefreshPanel(AudioServiceMapView asm)
    {
        bool hideEmptyChannelMapMessage = false;
        if (asm != null)
        {
            this.audioMapRepeat.DataSource = asm.AsmDataSet.Tables["ChannelMap"];
            this.audioMapRepeat.DataBind();
            hideEmptyChannelMapMessage = asm.ChannelMapTable.Rows.Count != 0 ? false : true;
        }
        else
        {
            this.audioMapRepeat.DataSource = null;
            this.audioMapRepeat.DataBind();
            hideEmptyChannelMapMessage = true;
        }
        this.trEmptyDataMessage.Visible = hideEmptyChannelMapMessage;
        this.audioMapUpdatePanel.Update();
    }

    /// <summary>
    /// Re-renders the session map without changing it.
    /// </summary>
    protected void btnAudioMapRefresh_Click(Object sender, EventArgs eventArg)
    {
        RefreshPanel();
    }

    /// <summary>
    /// Resets the session map, or creates one, and re-renders it. Page_Load returned early for this
    /// button, so this handler is the only binding in that request.
    /// </summary>
    protected void btnAudioMapClean_Click(Object sender, EventArgs eventArg)
    {
        AudioServiceMapView asm = AudioLayoutEditor.GetClearASM();
        RefreshPanel(asm);
    }

    /// <summary>
    /// Adds a channel map with the entered channel count. The count is parsed again and held to
    /// 1..32 here, even though ChannelCount_Validate applies the same range. Nothing happens when
    /// the session map is gone.
    /// </summary>
    protected void btnAddChannel_Click(Object sender, EventArgs eventArg)
    {
        // This stops when any validator on the page failed, including the duplicate-count check in
        // ChannelCount_Validate.
        if (!this.Page.IsValid)
            return;
        string val = channelcountinput.Text;
        int st = 0;
        bool flag = int.TryParse(val, out st);
        if (flag && st > 0 && st <= 32)
        {
            AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
            if (asm != null)
            {
                // CreateNewChannelMap takes the channel count, and the new map's row appears after
                // the rebind in RefreshPanel.
                asm.CreateNewChannelMap(st);
                this.RefreshPanel(asm);
            }
        }
    }

    /// <summary>
    /// Server validation for the channel count box. It rejects, in this order, an empty value, text
    /// that is not an int, a number outside 1..32, and a count that an existing channel map already
    /// has. With a six-channel map present, "6" fails and "8" passes.
    /// </summary>
    protected void ChannelCount_Validate(Object sender, ServerValidateEventArgs eventArg)
    {
        // if Channel count is empty then invalidate
        string value = eventArg.Value.Trim();
        // The value is trimmed first, so whitespace-only input counts as empty.
        if (value.Length == 0)
        {
            this.channelCountValidator.ErrorMessage = "Channel count shouldn't be empty.";
            eventArg.IsValid = false;
            return;
        }

        // if it is not a number, then invalidate
        int channelCount = -1;
        bool channelCountResult = int.TryParse(value, out channelCount);
        if (channelCountResult)
        {
            // validate the digit to accept only in the range of 1 to 32
            if (channelCount >= 1 && channelCount <= 32)
            {
                AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
                if (asm != null)
                {
                    // This counts existing rows whose ChannelCount equals the input. As a result,
                    // at most one channel map per channel count can be added through this editor.
                    int count = asm.ChannelMapTable.AsEnumerable().Where(eachRow => eachRow.Field<int>("ChannelCount") == channelCount).Count();
                    if (count > 0)
                    {
                        this.channelCountValidator.ErrorMessage = "Failed to add. Channel count '" + channelCount + "' is already added.";
                        eventArg.IsValid = false;
                        return;
                    }
                    else
                    {
                        eventArg.IsValid = true;
                    }
                }
                else
                {
                    // With no session map the input is rejected without changing the validator's
                    // message.
                    eventArg.IsValid = false;
                }
            }
            else
            {
                this.channelCountValidator.ErrorMessage = "Channel count should be a valid number between 1 to 32.";
                eventArg.IsValid = false;
            }
            return;
        }

        // Reached when TryParse fails, for example on "abc" or on "99999999999", which overflows
        // int.
        this.channelCountValidator.ErrorMessage = "Channel count should be a valid number between 1 to 32.";
        eventArg.IsValid = false;
    }

    /// <summary>
    /// Sets the stereo-pair flag on the session map from script. FillProfile later writes it into
    /// the template as stereopairintoasm. The method returns true whether or not a session map
    /// existed.
    /// </summary>
    [WebMethod()]
    public static bool ChangeForceStereoPair(Boolean val)
    {

        if (HttpContext.Current.Session["asm_profile"] != null)
        {
            ((AudioServiceMapView)HttpContext.Current.Session["asm_profile"]).ForceStereoPairs = val;
            return true;
        }
        return true;
    }

    /// <summary>
    /// Loads the presenter's profile list, passing true as the visibility filter, and binds it.
    /// Page_Load calls this on first load only; postbacks go straight to RefillProfilesDropDown
    /// when the count differs.
    /// </summary>
    private void FillProfilesDropDown()
    {
        // Since this is a dropdown that is one on page load, it is mandatory that the profiles that are fetched contain the profiles that for the type
        // AUDIO_LAYOUT
        // AUDIO_LAYOUT_AND_REPORTING
        List<ProfileContract> profiles = this.profilePresenter.GetProfilesAudioLayoutReportingByVisibility(true);

        // refill the drop down
        this.RefillProfilesDropDown(profiles);
    }

    /// <summary>
    /// Inserts the placeholder into the caller's list, so the list is changed in place. It binds
    /// the list, then builds a fresh id-to-name dictionary and assigns it to the static field. That
    /// dictionary is shared by every user and request until the next refill.
    /// </summary>
    private void RefillProfilesDropDown(List<ProfileContract> profiles)
    {
        // add a empty element to the drop down to enable the default select item.
        profiles.Insert(0, new ProfileContract(null) { Id = 0, Name = "Select" });

        // bind the data to the dropdown list
        this.ddlAudioLayout.DataSource = profiles;
        // The dropdown shows Name and stores Id as the value, which is why Page_Load can select an
        // entry with the id's string.
        this.ddlAudioLayout.DataTextField = "Name";
        this.ddlAudioLayout.DataValueField = "Id";

        // this postback will cause the dropdown selecteditem to be set to the original item that was. this is more like viewstate, this is a component limitation. 
        this.ddlAudioLayout.DataBind();

        // refill the dictionary
        Dictionary<int, string> newProfileDictionary = new Dictionary<int, string>();
        // The placeholder is included under key 0. A lookup for the name "Select" therefore
        // returns 0, the same id a missing name gets from a default KeyValuePair.
        foreach (ProfileContract profile in profiles)
        {
            newProfileDictionary.Add(profile.Id, profile.Name);
        }
        // Assigning a fully built dictionary replaces the whole map at once, instead of clearing
        // and refilling the shared instance in place.
        profileDictionary = newProfileDictionary;
    }

    // Main repeater which holds the list of repeaters together
    protected void audioMapRepeat_ItemCommand(Object source, RepeaterCommandEventArgs eventArg)
    {
        // Handles the two commands raised from a channel map row. Each change is made on the
        // session map, followed by a rebind of the outer repeater, the empty-row toggle and a
        // panel update.
        if (!this.Page.IsValid)
            return;
        try
        {
            // The command argument is the channel map number to remove. An empty or non-numeric
            // argument does nothing.
            if (eventArg.CommandName.ToString() == "DeleteChannelMap")
            {
                if (eventArg.CommandArgument.ToString() != "")
                {
                    AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
                    if (asm != null)
                    {
                        string snum = eventArg.CommandArgument.ToString();
                        int num = 0;
                        bool check = int.TryParse(snum, out num);
                        if (check)
                        {
                            asm.DeleteChannelMap(num);
                            this.audioMapRepeat.DataSource = asm.AsmDataSet.Tables["ChannelMap"];
                            this.audioMapRepeat.DataBind();
                            bool hideEmptyChannelMapMessage = asm.ChannelMapTable.Rows.Count != 0 ? false : true;
                            this.trEmptyDataMessage.Visible = hideEmptyChannelMapMessage;

                            audioMapUpdatePanel.Update();
                        }
                    }
                }
            }
            else if (eventArg.CommandName.ToString() == "AddService")
            {
                if (eventArg.CommandArgument.ToString() != "")
                {
                    string snum = eventArg.CommandArgument.ToString();
                    int num = 0;
                    bool check = int.TryParse(snum, out num);
                    if (check)
                    {
                        // The services dropdown is looked up inside the same repeater item that
                        // raised the command. Index 0 is treated as the unselected entry, so only
                        // a real choice adds a service.
                        DropDownList ddl = (DropDownList)eventArg.Item.FindControl("itemServicesDropDown");
                        if (ddl.SelectedIndex > 0)
                        {
                            AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
                            if (asm != null)
                            {
                                string selectedServiceIndex = ddl.SelectedItem.Value;
                                int newind = 0;
                                // The selected value is parsed as a service index, and a failed
                                // parse leaves 0. GetServiceName turns that index into the name
                                // that CreateNewService adds to channel map num.
                                int.TryParse(selectedServiceIndex, out newind);
                                string name = asm.GetServiceName(newind);
                                asm.CreateNewService(num, name, true);
                                this.audioMapRepeat.DataSource = asm.AsmDataSet.Tables["ChannelMap"];
                                this.audioMapRepeat.DataBind();
                                bool hideEmptyChannelMapMessage = asm.ChannelMapTable.Rows.Count != 0 ? false : true;
                                this.trEmptyDataMessage.Visible = hideEmptyChannelMapMessage;

                                audioMapUpdatePanel.Update();
                            }
                        }
                    }
                }
            }
        }
        catch(Exception ex)
        {
            // Errors are written to the event log by message only. The page is neither updated nor
            // told, so the user sees the previous state.
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }

    /// <summary>
    /// For each channel map row, selects the services whose ChannelMapNoForeignKey equals that
    /// row's ChannelMapNo. It copies them to a new table and binds both the service repeater and
    /// the label repeater. A map with no services binds null, and both repeaters render no items.
    /// </summary>
    protected void audioMapRepeat_ItemDataBound(Object sender, RepeaterItemEventArgs eventArg)
    {
        try
        {
            AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
            if (asm != null)
            {
                // DataItem is a DataRowView because the outer repeater is bound to a DataTable.
                string strCurrChannelMapNo = ((DataRowView)eventArg.Item.DataItem)["ChannelMapNo"].ToString();
                int currChannelMapNo = -1;
                // A failed parse leaves -1, which matches no service rows.
                int.TryParse(strCurrChannelMapNo, out currChannelMapNo);
                Repeater servicesRepeat = (Repeater)eventArg.Item.FindControl("servicesRepeat");
                Repeater servicesLabelRepeat = (Repeater)eventArg.Item.FindControl("servicesLabelRepeat");
                var currChannelMapResult = asm.ServicesTable.AsEnumerable().Where(eachRow => eachRow.Field<int>("ChannelMapNoForeignKey") == currChannelMapNo);
                DataTable currChannelMapServicesTable = null;
                // CopyToDataTable throws on an empty sequence, so the Any check is what allows a
                // map with no services.
                if (currChannelMapResult.Any())
                    currChannelMapServicesTable = currChannelMapResult.CopyToDataTable<DataRow>();
                servicesRepeat.DataSource = currChannelMapServicesTable;
                servicesRepeat.DataBind();
                servicesLabelRepeat.DataSource = currChannelMapServicesTable;
                servicesLabelRepeat.DataBind();
            }
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }

    // Repeater which holds list of service repeaters
    protected void servicesRepeat_ItemCommand(Object source, RepeaterCommandEventArgs eventArg)
    {
        try
        {
            // The argument has the form "channelMap|service": "2|5" calls DeleteService(2, 5). An
            // argument without '|' makes the second index throw, and the exception is logged by
            // the catch below.
            if (eventArg.CommandName.ToString() == "DeleteService")
            {
                if (eventArg.CommandArgument.ToString() != "")
                {
                    string schanMapAndService = eventArg.CommandArgument.ToString();
                    string[] channelMapService = schanMapAndService.Split('|');
                    int channelMapId = -1;
                    int serviceId = -1;
                    bool check = int.TryParse(channelMapService[0], out channelMapId);
                    if (check)
                    {
                        check = int.TryParse(channelMapService[1], out serviceId);
                        if (check)
                        {
                            AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
                            if (asm != null)
                            {
                                asm.DeleteService(channelMapId, serviceId);
                                this.audioMapRepeat.DataSource = asm.AsmDataSet.Tables["ChannelMap"];
                                this.audioMapRepeat.DataBind();
                                // Deleting a service leaves the channel map rows unchanged, so the
                                // empty-map message needs no update here.
                                audioMapUpdatePanel.Update();
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }

    protected void servicesRepeat_ItemDataBound(Object sender, RepeaterItemEventArgs e)
    {
    }

    /// <summary>
    /// Saves the session map as template XML. An existing name with a positive id updates that id's
    /// XML. Any other case creates a new AudioLayoutReporting profile: for example, id 0 with an
    /// existing name, or id 7 with a new name (which gets a new id). A non-empty message from the
    /// presenter ends the call with status false and that message as the heading.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static OperationResponse SaveProfile(int id, String name, String correctedAudioFilesLocationValue)
    {
        ProfilePresenter profilePresenter = new ProfilePresenter();
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        try
        {
            AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
            if (asm != null)
            {
                AuroraProfile.AudioLayout.Template atemplate = new AuroraProfile.AudioLayout.Template();
                atemplate.name = name;
                atemplate.Default = FillProfile(correctedAudioFilesLocationValue);
                //Update if profile already exist - otherwide add a new one
                bool bExist = profilePresenter.CheckProfileNameExists(name);
                // The XML is serialized once, before the branch, so the update and create paths
                // store identical content.
                string xml = atemplate.xmlSerialize();
                int newProfileID = 0; //outvalue
                if (bExist && id > 0)
                {
                    newProfileID = id;
                    profilePresenter.UpdateProfileXml(newProfileID, xml);
                }
                else //New profile
                {
                    string message = string.Empty;
                    profilePresenter.SaveProfile(0, name, true, (int)ProfileType.AudioLayoutReporting, xml, ref newProfileID, ref message);
                    if (!String.IsNullOrEmpty(message))
                    {
                        response.Heading = message;
                        response.OperationStatus = false;
                        return response;
                    }
                }
                response.Heading = "Profile \"" + name + "\" has been saved";
                response.OperationStatus = true;
                // The client receives the saved name and the resulting id, which is the passed id
                // on update and the presenter's id on create.
                response.ReturnVariables = new List<string> { name, newProfileID.ToString() };
            }
            else
            {
                response.OperationStatus = false;
                // A missing map means the session expired or no map was ever created for it.
                response.Heading = "An error occured while saving the profile, Error : Session Expired";
            }

        }
        catch (Exception ex)
        {
            response.OperationStatus = false;
            response.Heading = "An error occured while saving the profile, Error :" + ex.Message;
        }
        return response;
    }

    /// <summary>
    /// Copies the session map into a Default: stereo-pair flag, service map string, loudness mode,
    /// location mode, channel order, metadata flag and mismatch alert type. It reads the session
    /// map without a null check, so callers check for it first, as SaveProfile and ExportProfile
    /// do.
    /// </summary>
    private static AuroraProfile.AudioLayout.Default FillProfile(String correctedAudioFilesLocationValue)
    {
        AuroraProfile.AudioLayout.Default def = new AuroraProfile.AudioLayout.Default();
        AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
        AuroraProfile.AudioLayout.Audio_ServiceMap asmap = new AuroraProfile.AudioLayout.Audio_ServiceMap();
        asmap.stereopairintoasm = asm.ForceStereoPairs;
        asmap.Value = asm.GetAudioServiceMapString();
        def.AudioServiceMap = asmap;
        // This method writes the string "False" for the AC3 CRC mode no matter what the map holds.
        def.TemplateAC3CRCMode = "False";
        def.TemplateAvgAudioLoudnessMode = asm.AvgLoundnessMode;
        
        def.CorrectedAudioFilesLocationMode = asm.CorrectedAudioFileLocationMode;
        // The path comes from the caller, not from CorrectedAudioFilesLocationPath in session, so
        // the value the browser sends is the value saved.
        def.CorrectedAudioFilesLocationValue = correctedAudioFilesLocationValue;
        def.AudioChannelOrder = asm.AudioChannelOrder;
        // Setting the Specified flag makes XmlSerializer write the metadata element. The load
        // methods treat an unspecified element as true.
        def.UseMetadataForChannelOrderSpecified = true;
        def.UseMetadataForChannelOrder = asm.UseMetadataForChannelOrder ? AuroraProfile.AudioLayout.UseMetadataForChannelOrder.True : AuroraProfile.AudioLayout.UseMetadataForChannelOrder.False;

        def.ASMMismatchAlertType = asm.ASMMismatchAlertType;

        return def;
    }

    [WebMethod()]
    public static OperationResponse LoadProfile(int profileId)
    {
        // Loads by id; the second argument is passed as false.
        return AudioLayoutEditor.LoadInternalProfile(profileId, false);
    }

    [WebMethod()]
    public static OperationResponse LoadProfileByName(string profileName)
    {
        // The match is exact and case-sensitive. An unknown name yields the default pair, so id 0
        // goes to GetProfileById, and the name "Select" resolves to 0 in the same way.
        int profileId = profileDictionary.FirstOrDefault(p => p.Value == profileName).Key;
        return AudioLayoutEditor.LoadInternalProfile(profileId, false);
    }

    /// <summary>
    /// Fetches the profile and deserializes its XML into a Template. It clears the session map and
    /// applies the stored service map, then copies the defaults onto the map with fallbacks. The
    /// status stays false until every step succeeds. A missing profile reports "Internal Error",
    /// and an exception puts its message in ErrorDescription.
    /// </summary>
    [WebMethod()]
    public static OperationResponse LoadInternalProfile(int profileId, bool fixTemplate)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        ProfilePresenter profilePresenter = new ProfilePresenter();
        response.OperationStatus = false;
        try
        {
            ProfileContract theprofile = profilePresenter.GetProfileById(profileId);
            if (theprofile != null)
            {
                response.ReturnVariables = new List<string>();
                string xml = theprofile.Xml;
                AuroraProfile.AudioLayout.Template tmplte = xml.XmlDeserialize<AuroraProfile.AudioLayout.Template>();
                AuroraProfile.AudioLayout.Default def = tmplte.Default;
                AuroraProfile.AudioLayout.Audio_ServiceMap amap = def.AudioServiceMap;
                AudioServiceMapView asm = AudioLayoutEditor.GetClearASM();
                // The stereo flag and map string are the ones FillProfile produced with
                // ForceStereoPairs and GetAudioServiceMapString, so a save followed by a load
                // round-trips through this string.
                asm.ApplyNewMap(amap.stereopairintoasm, amap.Value);
                HttpContext.Current.Session["asm_profile"] = asm;

                // A missing mode becomes "1", the report folder. It is written back into def, so
                // the returned ReturnObjs also carry "1".
                if (string.IsNullOrEmpty(def.CorrectedAudioFilesLocationMode))
                {
                    def.CorrectedAudioFilesLocationMode = PutFileInReportFolder; //Default Value
                }

                asm.AvgLoundnessMode = def.TemplateAvgAudioLoudnessMode;
                asm.CorrectedAudioFileLocationMode = def.CorrectedAudioFilesLocationMode;
                asm.CorrectedAudioFilesLocationPath = def.CorrectedAudioFilesLocationValue;
                asm.ProfileName = theprofile.Name;
                asm.ASMMismatchAlertType = def.ASMMismatchAlertType;

                // An absent element means true, which matches the checkbox default Page_Load sets
                // on first load.
                if (!def.UseMetadataForChannelOrderSpecified)
                {
                    asm.UseMetadataForChannelOrder = true;
                }
                else
                {
                    // Both True and True1 count as true; any other enum value gives false.
                    asm.UseMetadataForChannelOrder = def.UseMetadataForChannelOrder == AuroraProfile.AudioLayout.UseMetadataForChannelOrder.True || def.UseMetadataForChannelOrder == AuroraProfile.AudioLayout.UseMetadataForChannelOrder.True1 ? true : false;
                }

                if (string.IsNullOrEmpty(def.AudioChannelOrder))
                {
                    asm.AudioChannelOrder = DefaultAudioChannelOrder;
                }
                else
                {
                    asm.AudioChannelOrder = def.AudioChannelOrder;
                }
                // The client reads these five entries by position: name, id, loudness mode,
                // location mode, location value.
                response.ReturnObjs = new List<Object> { theprofile.Name, 
                theprofile.Id.ToString(), 
                def.TemplateAvgAudioLoudnessMode, 
                        def.CorrectedAudioFilesLocationMode, 
                        def.CorrectedAudioFilesLocationValue };
                        response.OperationStatus = true;
            }
            else
            {
                response.ErrorDescription = "Internal Error";
            }
        }
        catch (Exception ex)
        {
            response.ErrorDescription = ex.Message;
        }
        return response;
    }

    /// <summary>
    /// The presenter reports success as a bool. On false, its message becomes ErrorDescription; on
    /// success the deleted id is returned.
    /// </summary>
    [WebMethod()]
    public static OperationResponse DeleteProfile(int profileId)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        ProfilePresenter profilePresenter = new ProfilePresenter();
        try
        {
            string message = string.Empty; //out param not in use
            if (profilePresenter.DeleteProfile(profileId, ref message))
            {
                response.OperationStatus = true;
                response.ReturnVariables = new List<string> { profileId.ToString() };
                response.Heading = "Profile deleted successfully";
                response.Description = "Profile with Id : " + profileId + " was deleted successfully";

            }
            else
            {
                response.OperationStatus = false;
                response.ErrorDescription = message;
            }
        }
        catch (Exception ex)
        {
            response.OperationStatus = false;
            response.ErrorDescription = ex.Message.ToString();
        }
        return response;
    }

    /// <summary>
    /// OperationStatus reports only that the lookup ran. The answer is in ReturnVariables[1] as
    /// "True" or "False", for example ["Stereo", "True"] for a taken name.
    /// </summary>
    [WebMethod()]
    public static OperationResponse CheckProfileNameExists(string profileName)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        ProfilePresenter profilePresenter = new ProfilePresenter();
        try
        {
            bool ret = profilePresenter.CheckProfileNameExists(profileName);
            response.OperationStatus = true;
            response.ReturnVariables = new List<string> { profileName, ret.ToString() };
            if (ret)
            {
                response.Heading = "Profile name already exists";
            }
            else
            {
                response.Heading = "Profile does not exist";
            }
        }
        catch (Exception ex)
        {
            response.OperationStatus = false;
            response.ErrorDescription = ex.Message.ToString();
        }
        return response;
    }

    /// <summary>
    /// Builds the same template a save would build, serializes it and returns the result of
    /// ToBase64String as the only return variable. Any exception gives status false with no
    /// message.
    /// </summary>
    [WebMethod()]
    public static OperationResponse ExportProfile(string name, String correctedAudioFilesLocationValue)
    {
        OperationResponse response = new OperationResponse { Identifier = Guid.NewGuid(), Description = "Exports profile" };
        try
        {
            AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
            if (asm != null)
            {
                AuroraProfile.AudioLayout.Default def = FillProfile(correctedAudioFilesLocationValue);
                AuroraProfile.AudioLayout.Template tmplte = new AuroraProfile.AudioLayout.Template() { name = name, Default = def };
                response.ReturnVariables = new List<string>();
                response.ReturnVariables.Add(tmplte.xmlSerialize().ToBase64String());
                response.OperationStatus = true;
            }
            else
            {
                response.OperationStatus = false;
            }
        }
        catch
        {
            response.OperationStatus = false;
        }
        return response;
    }

    /// <summary>
    /// Reads the id left in session under "TransferProfileImportId" and removes the key, so the id
    /// is returned once and later calls return 0. A value that does not parse also gives 0, and the
    /// key is still removed.
    /// </summary>
    [WebMethod()]
    public static int GetImportedProfileId()
    {
        int profileId = 0;
        if (HttpContext.Current.Session["TransferProfileImportId"] != null)
        {
            int.TryParse(HttpContext.Current.Session["TransferProfileImportId"].ToString(), out profileId);
            HttpContext.Current.Session.Remove("TransferProfileImportId");
        }
        return profileId;
    }

    /// <summary>
    /// Returns a response whose ReturnObjs hold a single empty string list. OperationStatus is left
    /// at its default.
    /// </summary>
    [WebMethod()]
    public static OperationResponse GetInitilizationInformation()
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        List<string> Empty = new List<string>();
        response.ReturnObjs = new List<Object> { Empty };
        return response;
    }

    /// <summary>
    /// Stores the current local time under "HeartBeat" in session and returns the session lifetime
    /// in milliseconds for the script's timer.
    /// </summary>
    [WebMethod()]
    public static int SetSessionHeartBeat()
    {
        HttpContext.Current.Session["HeartBeat"] = System.DateTime.Now;
        return HttpContext.Current.Session.Timeout * 60 * 1000; // Session timeout is typically in minutes. Set to 20 mins by default. So set the heart beat of the js as teh total interval in milliseconds. 
    }

    /// <summary>
    /// Filters the shared dictionary's names with the text typed so far.
    /// </summary>
    [WebMethod()]
    public static List<string> GetProfileListForDropDown(string nval)
    {
        return GetFilteredProfileList(nval, profileDictionary);
    }

    /// <summary>
    /// Starts from every name in the dictionary, including the "Select" placeholder. A non-empty
    /// nval keeps the names containing it, ignoring case. If nothing is left, nval itself is
    /// returned as the only entry. With [Select, Stereo, Surround], "ur" gives [Surround] and "xyz"
    /// gives ["xyz"].
    /// </summary>
    public static List<string> GetFilteredProfileList(string nval, Dictionary<int, string> profileList)
    {
        List<string> filteredList = new List<string>();
        foreach (KeyValuePair<int, string> kvp in profileList)
        {
            string pname = kvp.Value;
            filteredList.Add(pname);
        }
        if (!string.IsNullOrEmpty(nval))
        {
            filteredList = filteredList.FindAll(p => (p.ToLower().Contains(nval.ToLower())));
        }
        if (filteredList.Count == 0)
        {
            filteredList.Add(nval);
        }
        return filteredList;
    }

    [WebMethod()]
    public static void SetProfileListForDropDown(string nval)
    {

    }

    /// <summary>
    /// Tries the URL-decoded name first, then the raw name, with exact matches; no match gives 0.
    /// "My%20Layout" finds "My Layout" on the first try. "A+B" decodes to "A B", which does not
    /// match, so the raw lookup finds "A+B".
    /// </summary>
    [WebMethod()]
    public static int GetProfileIdFromProfileName(string profileName)
    {
        int profileId = 0;
        {
            String name = System.Web.HttpUtility.UrlDecode(profileName);
            KeyValuePair<int, string> item = profileDictionary.ToList().Find(p => p.Value == name);
            profileId = item.Key;
        }
        if (profileId == 0)
            profileId = profileDictionary.ToList().Find(p => p.Value == profileName).Key;

        return profileId;
    }

    /// <summary>
    /// Validates the stored XML, then loads the profile into session whether or not validation
    /// passed. An invalid profile is therefore still applied to the session map, and the response
    /// is marked failed with the validation message. An exception during loading leaves status
    /// false with its message.
    /// </summary>
    public static OperationResponse LoadInternalAudioLayoutBranch(int profileId, bool fixTemplate)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        ProfilePresenter profilePresenter = new ProfilePresenter();
        response.OperationStatus = false;
        try
        {
            string errorMsg = string.Empty;
            bool isValid = AudioLayoutEditor.ValidateAudioLayoutDetails(profileId, profilePresenter, out errorMsg);

            AudioLayoutEditor.GetAudioLayoutObject(profileId, profilePresenter, ref response);
            
            if (!isValid )
            {
                response.OperationStatus = false;
                response.ErrorDescription = errorMsg;
            }
        }
        catch (Exception ex)
        {
            response.ErrorDescription = ex.Message;
        }
        return response;
    }

    /// <summary>
    /// Returns true only when the profile exists and ValidateProfileXml accepts its XML as
    /// AudioLayoutReporting. errorMsg stays empty on success. On failure it holds a not-found,
    /// invalid or load-failure message, and exceptions are turned into the load-failure message.
    /// </summary>
    public static bool ValidateAudioLayoutDetails(int audioLayoutId, ProfilePresenter presenter, out string errorMsg)
    {
        bool theReturn = false;
        string tempMsg = String.Empty;
        errorMsg = tempMsg;
        try
        {
            ProfileContract theprofile = presenter.GetProfileById(audioLayoutId);

            if (theprofile != null)
            {
                List<ValidationError> validationErrors = new List<ValidationError>();
                theReturn = presenter.ValidateProfileXml(theprofile.Xml, ref validationErrors, ProfileType.AudioLayoutReporting);
                if (!theReturn)
                {
                    // A name ending in "_Invisible_AudioLayout", or a null name, gets the generic
                    // text. For example, "X_Invisible_AudioLayout" yields "Invalid data present in
                    // Audio Layout and Reporting."
                    if (theprofile.Name != null && !theprofile.Name.EndsWith("_Invisible_AudioLayout"))
                    {
                        errorMsg = "Audio Layout and Reporting \"" + theprofile.Name + "\" is invalid.";
                    }
                    else
                    {
                        errorMsg = "Invalid data present in Audio Layout and Reporting.";
                    }
                }
            }
            else
            {
                theReturn = false;
                errorMsg = "Audio Layout and Reporting not found.";
            }
        }
        catch (Exception)
        {
            theReturn = false;
            errorMsg = "Failed to load Audio Layout and Reporting.";
        }
        return theReturn;
    }

    /// <summary>
    /// This is a small optimized version. When we are loading templates all along, let this be just called.
    /// </summary>
    /// <param name="audioLayoutId"></param>
    /// <param name="presenter"></param>
    /// <param name="retResponse"></param>
    public static void LoadAudioLayoutBranchDetails(int audioLayoutId, ProfilePresenter presenter, ref TemplateLoadResponse retResponse)
    {
        // Loads the profile into session and copies the eight ReturnObjs entries, by position,
        // into retResponse. On failure retResponse is left untouched. An exception part-way keeps
        // the fields already assigned and is swallowed.
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        response.OperationStatus = false;
        try
        {

            AudioLayoutEditor.GetAudioLayoutObject(audioLayoutId, presenter, ref response);
            if (response.OperationStatus)
            {
                retResponse.audioLayoutName = ((List<Object>)response.ReturnObjs)[0] as String;
                retResponse.audioLayoutId = ((List<Object>)response.ReturnObjs)[1] as String;
                retResponse.audioLayoutAvgAudioLoudnessMode = ((List<Object>)response.ReturnObjs)[2] as String;
                retResponse.audioLayoutCorrectedAudioFilesLocationMode = ((List<Object>)response.ReturnObjs)[3] as String;
                retResponse.audioLayoutCorrectedAudioFilesLocationValue = ((List<Object>)response.ReturnObjs)[4] as String;
                bool visibility = false;
                // Visibility arrives as text. bool.TryParse accepts "True" or "False" in any case,
                // and anything else gives false.
                bool.TryParse(((List<Object>)response.ReturnObjs)[5] as String, out visibility);
                retResponse.audioLayoutVisibility = visibility;
                // Index 6 holds a boxed bool put there by GetAudioLayoutObject, so it is unboxed
                // directly.
                retResponse.audioLayoutUseMetadataForChannelOrder = (bool)((List<Object>)response.ReturnObjs)[6];
                retResponse.audioLayoutAudioChannelOrder = ((List<Object>)response.ReturnObjs)[7] as String;
            }
        }
        catch (Exception)
        {
            response.OperationStatus = false;
        }
    }

    /// <summary>
    /// Performs the same load steps as LoadInternalProfile. It also records the profile's
    /// visibility and returns eight entries in ReturnObjs. A missing profile sets only
    /// ErrorDescription and leaves the status as the caller set it.
    /// </summary>
    private static void GetAudioLayoutObject(int profileId, ProfilePresenter presenter, ref OperationResponse returnReponseObj)
    {
        ProfileContract theprofile = presenter.GetProfileById(profileId);
        if (theprofile != null)
        {
            returnReponseObj.ReturnVariables = new List<string>();
            string visibility = theprofile.Visibility.ToString();
            string xml = theprofile.Xml;
            AuroraProfile.AudioLayout.Template tmplte = xml.XmlDeserialize<AuroraProfile.AudioLayout.Template>();
            AuroraProfile.AudioLayout.Default def = tmplte.Default;
            AuroraProfile.AudioLayout.Audio_ServiceMap amap = def.AudioServiceMap;
            AudioServiceMapView asm = GetClearASM();
            asm.ApplyNewMap(amap.stereopairintoasm, amap.Value);
            HttpContext.Current.Session["asm_profile"] = asm;

            if (string.IsNullOrEmpty(def.CorrectedAudioFilesLocationMode))
            {
                def.CorrectedAudioFilesLocationMode = PutFileInReportFolder; //Default Value
            }

            asm.AvgLoundnessMode = def.TemplateAvgAudioLoudnessMode;
            asm.CorrectedAudioFileLocationMode = def.CorrectedAudioFilesLocationMode;
            asm.CorrectedAudioFilesLocationPath = def.CorrectedAudioFilesLocationValue;
            asm.ProfileName = theprofile.Name;
            asm.ASMMismatchAlertType = def.ASMMismatchAlertType;

            if (!def.UseMetadataForChannelOrderSpecified)
            {
                asm.UseMetadataForChannelOrder = true;
            }
            else
            {
                asm.UseMetadataForChannelOrder = def.UseMetadataForChannelOrder == AuroraProfile.AudioLayout.UseMetadataForChannelOrder.True || def.UseMetadataForChannelOrder == AuroraProfile.AudioLayout.UseMetadataForChannelOrder.True1 ? true : false;
            }

            if (string.IsNullOrEmpty(def.AudioChannelOrder))
            {
                asm.AudioChannelOrder = DefaultAudioChannelOrder;
            }
            else
            {
                asm.AudioChannelOrder = def.AudioChannelOrder;
            }

            // LoadAudioLayoutBranchDetails reads indexes 0 to 7 in this order, so adding or moving
            // an entry means changing both methods. The last two come from the session map after
            // its defaults were applied.
            returnReponseObj.ReturnObjs = new List<Object> { theprofile.Name, 
                theprofile.Id.ToString(), 
                def.TemplateAvgAudioLoudnessMode, 
                def.CorrectedAudioFilesLocationMode, 
                def.CorrectedAudioFilesLocationValue,
                visibility,
                asm.UseMetadataForChannelOrder,
                asm.AudioChannelOrder };
            returnReponseObj.OperationStatus = true;
        }
        else
        {
            returnReponseObj.ErrorDescription = "Internal Error";
        }
    }

    /// <summary>
    /// Works like SaveProfile but passes visibility to both the update and the create call. It adds
    /// a third return variable telling whether an existing profile was updated. With id 7 and a
    /// taken name the result is [name, "7", "True"]; a new profile gives "False" with the new id.
    /// </summary>
    public static OperationResponse SaveAudioLayout(int id, String name, String correctedAudioFilesLocationValue, bool visibility)
    {
        ProfilePresenter profilePresenter = new ProfilePresenter();
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        try
        {
            AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
            if (asm != null)
            {
                AuroraProfile.AudioLayout.Template atemplate = new AuroraProfile.AudioLayout.Template();
                atemplate.name = name;
                atemplate.Default = FillAudioLayout(correctedAudioFilesLocationValue);
                //Update if audioLayout already exist - otherwide add a new one
                bool bExist = profilePresenter.CheckProfileNameExists(name);
                string xml = atemplate.xmlSerialize();
                int newAudioLayoutId = 0; //outvalue
                // The initial value is overwritten in both branches below.
                string isUpdating = bool.TrueString;
                if (bExist && id > 0)
                {
                    isUpdating = bool.TrueString;
                    newAudioLayoutId = id;
                    profilePresenter.UpdateProfileXml(newAudioLayoutId, xml, visibility);
                }
                else //New profile
                {
                    isUpdating = bool.FalseString;
                    string message = string.Empty;
                    profilePresenter.SaveProfile(0, name, true, (int)ProfileType.AudioLayoutReporting, xml, visibility, ref newAudioLayoutId, ref message);
                    if (!String.IsNullOrEmpty(message))
                    {
                        response.Heading = message;
                        response.OperationStatus = false;
                        return response;
                    }
                }
                response.Heading = "Profile \"" + name + "\" has been saved";
                response.OperationStatus = true;
                response.ReturnVariables = new List<string> { name, newAudioLayoutId.ToString(), isUpdating };
            }
            else
            {
                response.OperationStatus = false;
                response.Heading = "An error occured while saving the profile, Error : Session Expired";
            }

        }
        catch (Exception ex)
        {
            response.OperationStatus = false;
            response.Heading = "An error occured while saving the profile, Error :" + ex.Message;
        }
        return response;
    }

    /// <summary>
    /// Builds the same Default as FillProfile, field by field, so any change to the saved fields
    /// has to be made in both methods.
    /// </summary>
    private static AuroraProfile.AudioLayout.Default FillAudioLayout(String correctedAudioFilesLocationValue)
    {
        AuroraProfile.AudioLayout.Default def = new AuroraProfile.AudioLayout.Default();
        AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
        AuroraProfile.AudioLayout.Audio_ServiceMap asmap = new AuroraProfile.AudioLayout.Audio_ServiceMap();
        asmap.stereopairintoasm = asm.ForceStereoPairs;
        asmap.Value = asm.GetAudioServiceMapString();
        def.AudioServiceMap = asmap;
        def.TemplateAC3CRCMode = "False";
        def.TemplateAvgAudioLoudnessMode = asm.AvgLoundnessMode;

        def.CorrectedAudioFilesLocationMode = asm.CorrectedAudioFileLocationMode;
        def.CorrectedAudioFilesLocationValue = correctedAudioFilesLocationValue;
        def.AudioChannelOrder = asm.AudioChannelOrder;
        def.UseMetadataForChannelOrderSpecified = true;
        def.UseMetadataForChannelOrder = asm.UseMetadataForChannelOrder ? AuroraProfile.AudioLayout.UseMetadataForChannelOrder.True : AuroraProfile.AudioLayout.UseMetadataForChannelOrder.False;
        
        def.ASMMismatchAlertType = asm.ASMMismatchAlertType;

        return def;
    }

    /// <summary>
    /// Returns a list whose first element is "True" or "False", followed by the error messages.
    /// Each channel map's ChannelCount is compared with the count GetAddedChannelsCount reports for
    /// it. Having no maps is an error, as is user-defined location mode with a blank path. A
    /// missing session map produces no errors and so "True".
    /// </summary>
    public static List<string> AudioLayout_Validate()
    {
        List<string> errorsList = new List<string>();
        String LessChannelServicesError = "{0} channel map has less no of services";
        String MoreChannelServicesError = "{0} channel map has more no of services.";
        String NoChanelMapAvailableError = "Audio channel map is not configured. Please configure it.";
        String BackEndTroubleError = "Error during validation the data, please try the operation again.";
        String emptyUserDefinedLocationError = "User defined location cannot be empty.";

        try
        {
            AudioServiceMapView asm = (AudioServiceMapView)HttpContext.Current.Session["asm_profile"];
            if (asm != null)
            {
                if (asm.ChannelMapTable.Rows.Count > 0)
                {
                    foreach (var eachRow in asm.ChannelMapTable.AsEnumerable())
                    {
                        int channelMapNo = eachRow.Field<int>("ChannelMapNo");
                        int channelCount = eachRow.Field<int>("ChannelCount");

                        // A six-channel map reporting four here adds "6 channel map has less no of
                        // services". Reporting eight adds the "more" message. An equal count adds
                        // nothing.
                        int servicesCount = asm.GetAddedChannelsCount(channelMapNo);

                        if (servicesCount > channelCount)
                        {
                            errorsList.Add(string.Format(MoreChannelServicesError, channelCount));
                        }
                        else if (servicesCount < channelCount)
                        {
                            errorsList.Add(string.Format(LessChannelServicesError, channelCount));
                        }
                    }
                }
                else
                {
                    errorsList.Add(NoChanelMapAvailableError);
                }

                // The mode must equal "3" exactly. Together with an empty or whitespace-only path,
                // that gives the empty-location error.
                if (string.Equals(asm.CorrectedAudioFileLocationMode, PutFileInUserDefinedLoc) && string.IsNullOrWhiteSpace(asm.CorrectedAudioFilesLocationPath))
                {
                    errorsList.Add(emptyUserDefinedLocationError);
                }
            }
        }
        catch (Exception ex)
        {
            errorsList.Add(BackEndTroubleError);
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
        // since with the basevalidator the osuccess value is bound to the property isvalid, we set it to false if we have any errors, there by match the way
        // the page validation works for all its validators.
        if (errorsList.Count > 0)
        {
            // The leading flag lets the caller read overall validity from element 0, the way
            // IsValid works for the page's validators.
            errorsList.Insert(0, Boolean.FalseString);
        }
        else
        {
            errorsList.Insert(0, Boolean.TrueString);
        }
        return errorsList;
    }
}
