using System;
using System.Collections;
using AuroraTemplate;
using Item = IXMEBEX.Aurora.Web.Business.Template.Item;
using ItemCategory = IXMEBEX.Aurora.Web.Business.Template.ItemCategory;
using Resource = IXMEBEX.Aurora.Web.Data.Properties.Resource;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using App_Code;
using AuroraProfile;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Business.Template;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using global::AuroraProfile.AudioLayout;
using global::AuroraProfile.DefaultConditions;
using global::AuroraProfile.FileReadConditions;
using global::AuroraProfile.Template;

public partial class TemplateEditorSingle : Page, System.Web.SessionState.IRequiresSessionState
{
  /// <summary>
  /// Catalogue lookup rebuilt from the session's active categories on every non-postback load.
  /// Being static, one instance is shared by all sessions and requests, so the most recent first
  /// load in any session decides what GetSetupElement, FillSetupElement, ValidateUIElements,
  /// AddAllTests and LoadInternalTemplate read.
  /// </summary>
  public static QcTestsInfoFromDB ProfileDb;

  /// <summary>
  /// Id-to-name map of every template plus the "Select" placeholder at key 0. FillTemplatesDropDown
  /// rebuilds it and swaps it in whole. It is static, so it is shared across sessions, and
  /// GetTemplateListForDropDown reads it.
  /// </summary>
  private static System.Collections.Generic.Dictionary<int, string> templateDictionary = new System.Collections.Generic.Dictionary<int, string>();

  /// <summary>
  /// Static id-to-name map that Page_Load, LoadTemplateByName and GetProfileIdFromProfileName use
  /// to translate between template ids and names. A name with no entry resolves to key 0 in those
  /// lookups, because the default KeyValuePair has key 0.
  /// </summary>
  private static System.Collections.Generic.Dictionary<int, string> profileDictionary = new System.Collections.Generic.Dictionary<int, string>();

  private TemplatePresenter templatePresenter = new TemplatePresenter();
  private QcTestsPresenter qcTestsPresenter = new QcTestsPresenter();
  private ProfilePresenter profilePresenter = new ProfilePresenter();

  /// <summary>
  /// Decimal separator of the culture that is current when the type is first initialised, captured
  /// once. ConvertToLocalDecimalSperator rewrites test codes such as "6003.001" to it before
  /// Convert.ToDecimal, and LoadInternalTemplate maps it back to "." when turning Setup ids into
  /// test codes.
  /// </summary>
  public static string NumberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

  /// <summary>
  /// Both flags are set from feature settings on each non-postback load. They are static, so the
  /// last such load in any session sets the value every request sees.
  /// </summary>
  protected static bool DisableAddTestButton = false;
  protected static bool EnableAutoFixConfiguration = false;

  /// <summary>
  /// Typed view over the ProfileTest session entry. When the entry is missing, the getter hands
  /// back a fresh list that is not stored, so items added to it are lost unless the list is
  /// assigned back through the setter.
  /// </summary>
  private System.Collections.Generic.List<TemplateTest> liProfileTests
  {
    get
    {
      if (Session["ProfileTest"] == null)
        return new System.Collections.Generic.List<TemplateTest>();
      return (System.Collections.Generic.List<TemplateTest>)Session["ProfileTest"];
    }
    set { Session["ProfileTest"] = value; }
  }

  /// <summary>
  /// Reads a session list by key, or returns an empty list when the key is absent. The struct
  /// constraint makes every element type passed here (TestParameters, TestItemUIElements,
  /// TestOverrideDefaults) a value type, so List.Find returns a default value rather than null when
  /// nothing matches. When the key exists, the caller gets the very list stored in session, so
  /// in-place edits persist. The empty fallback is not stored, which is why writers such as
  /// AddWithDefaults put the list back explicitly.
  /// </summary>
  public static System.Collections.Generic.List<T> GetListObject<T>(string objName) where T : struct
  {
    var retList = new List<T>();
    if (System.Web.HttpContext.Current.Session[objName] != null)
    {
      retList = (List<T>)System.Web.HttpContext.Current.Session[objName];
    }

    return retList;
  }

  /// <summary>
  /// Typed view over the ProfileAddedTests session entry. As with liProfileTests, the getter
  /// returns an unsaved empty list when the entry is missing, so changes must go through the setter
  /// to reach the session.
  /// </summary>
  private System.Collections.Generic.List<string> liProfileAddedTests
  {
    get
    {
      if (Session["ProfileAddedTests"] == null)
        return new System.Collections.Generic.List<string>();
      return (System.Collections.Generic.List<string>)Session["ProfileAddedTests"];
    }
    set { Session["ProfileAddedTests"] = value; }
  }

  /// <summary>
  /// Checks the session user type, then prepares state in a fixed order. It skips everything for
  /// audio-editor postbacks, clears page session keys on the first request, and asks the client to
  /// load a template named in the query string. On first load it also reads the features, fills the
  /// template drop-down, caches the active catalogue in session and ProfileDb, and picks the file
  /// browser control.
  /// </summary>
  protected void Page_Load(object sender, EventArgs e)
  {
    // Any user type other than "admin" (case and surrounding spaces ignored) is sent to the login
    // page. The one-argument Response.Redirect ends the request, so nothing below runs for such
    // users.
    if (Session["UserType"] == null || Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
    {
      Response.Redirect("Login.aspx");
    }

    // Tells client script whether this request is a postback, so the script can tell an initial
    // render from a re-render.
    hfClientSideIsPostBack.Value = IsPostBack ? "true" : "false";

    // Postbacks raised by the audio editor's own buttons return here. The template selection,
    // session lists and startup script are then left untouched while that editor refreshes.
    if (IsPostBack && IsPostBackOnAudioLayoutActions(Page))
    {
      return;
    }

    // A fresh visit starts from empty working state. The catalogue and every test, override,
    // import, heartbeat and browse key are removed before the catalogue is rebuilt below.
    if (!IsPostBack)
      RemovePageSessionData("all");

    // A positive id from the query string makes the client call loadAutoUserTemplate after the
    // page renders. Zero or less means no template was requested.
    int templateId = ProfileEditorInfo.GetInstance().GetTemplateIdFromQueryString(Request);

    if (templateId > 0)
    {
      ClientScript.RegisterStartupScript(GetType(), "UnicID3478328", "<script type=text/javascript>loadAutoUserTemplate(" + templateId + ")</script>");
    }

    if (!IsPostBack)
    {
      // A feature counts as on when HasTrueString accepts its value. The features are re-read only
      // on non-postback loads.
      string DisableAddTestFeature = CommonProcess.Instance.GetFeature(Features.DISABLE_ADD_TEST_BUTTON);
      DisableAddTestButton = DisableAddTestFeature.HasTrueString();
      string EnableAutoFixFeature = CommonProcess.Instance.GetFeature(Features.AUTOFIX_CONFIGURATION);
      EnableAutoFixConfiguration = EnableAutoFixFeature.HasTrueString();
      FillTemplatesDropDown();
      // Template selection is handled by client script rather than by a server-side change event.
      ddlTemplate.Attributes.Add("onChange", "return OnTemplateDropDownSelectedIndexChange(this);");

      // Write all Categories & Items on session
      System.Collections.Generic.List<ItemCategory> categories = new System.Collections.Generic.List<ItemCategory>();
      // Only active categories are cached. Each one's items are fetched now, so later web methods
      // can filter from session instead of calling the presenter again.
      foreach (ItemCategory cat in qcTestsPresenter.GetItemCategories())
      {
        if (!cat.IsActive)
          continue;

        // call qctestsdb for each category 
        cat.ItemsList = qcTestsPresenter.GetItems(cat.CategoryID, 0);
        categories.Add(cat);
      }
      // ProfileCategoryItems must be written before anything reads it. GetItemsByCategoryId,
      // GetTestNameFromCode and LoadInternalTemplate treat its absence as an empty catalogue.
      Session["ProfileCategoryItems"] = categories;
      // The static lookup is rebuilt from the same list, replacing whatever another session had
      // set.
      ProfileDb = QcTestsInfoFromDB.GetInstance(categories);
      // Chooses which file browse control is visible, based on the configured mode.
      ToggleFileBrowseControl();
    }

		// Selects the drop-down entry whose value equals the name stored for the query-string
		// template id. An id without an entry, or with an empty name, leaves the selection as it
		// is.
		if (templateId > 0 && profileDictionary.ContainsKey(templateId))
		{
			string selectedTemplateName = string.Empty;
			if (profileDictionary.TryGetValue(templateId, out selectedTemplateName))
			{
				if (!string.IsNullOrEmpty(selectedTemplateName))
				{
					ddlTemplate.SelectedValue = selectedTemplateName;
				}
			}

		}
  }

  /// <summary>
  /// Reports whether the postback came from the audio editor's refresh, clean or add-channel
  /// buttons, or from any control whose id starts with the audioMapRepeat prefix. The comparison
  /// ignores case, and a missing or empty event source gives false.
  /// </summary>
  private bool IsPostBackOnAudioLayoutActions(Page page)
  {
    bool paramPresent = false;
    string asmSource = page.Request.Params.Get(postEventSourceID);
    if (!string.IsNullOrEmpty(asmSource))
    {
      if (
      string.Compare(asmSource, "ctl00$ContentPlaceHolderMain$audioEditor$audioMapRefreshBtn", true) == 0
          || string.Compare(asmSource, "ctl00$ContentPlaceHolderMain$audioEditor$audioMapCleanBtn", true) == 0
          || string.Compare(asmSource, "ctl00$ContentPlaceHolderMain$audioEditor$addchannelbutton", true) == 0
                  || asmSource.StartsWith("ctl00$ContentPlaceHolderMain$audioEditor$audioMapRepeat", StringComparison.OrdinalIgnoreCase)
        )
      {
        paramPresent = true;
      }
    }

    return paramPresent;
  }

  /// <summary>
  /// Shows exactly one of the two file selectors: fileSelector when the configured mode is the
  /// string "0", and cfileSelector for any other value.
  /// </summary>
  public void ToggleFileBrowseControl()
  {
    string fileBrowserControlMode = CommonProcess.Instance.GetBrowserControlMode();
    if (fileBrowserControlMode.Equals("0"))
    {
      fileSelector.Visible = true;
    }
    else
    {
      cfileSelector.Visible = true;
    }
  }

  protected void Page_Unload(object sender, EventArgs e)
  {
  }

  /// <summary>
  /// Same admin test as Page_Load, for static web methods that have no page instance. It is true
  /// only for a session whose UserType, trimmed and lower-cased, is "admin". The save and delete
  /// methods return a failed response without acting when this is false.
  /// </summary>
  internal static bool IsAdminSession()
  {
    var session = System.Web.HttpContext.Current.Session;
    return session != null && session["UserType"] != null && Convert.ToString(session["UserType"]).Trim().ToLower() == "admin";
  }

  /// <summary>
  /// Clears page session keys by scope. "all" also drops the cached catalogue; both "all" and
  /// "test" drop the added tests, UI values, override defaults, ProfileDefaults, import id,
  /// heartbeat and browse folder keys. Any other mode removes nothing. ProfileTemplateDefaults and
  /// BrowseClientID are in neither group, so they outlive both scopes.
  /// </summary>
  private static void RemovePageSessionData(string mode)
  {
    if (mode.Equals("all"))
    {
      System.Web.HttpContext.Current.Session.Remove("ProfileCategoryItems");
    }

    if (mode.Equals("test") || mode.Equals("all"))
    {
      System.Web.HttpContext.Current.Session.Remove("ProfileAddedTests");
      System.Web.HttpContext.Current.Session.Remove("ProfileModifiedTestUIElements");
      System.Web.HttpContext.Current.Session.Remove("ProfileTestOverrideDefaults");
      System.Web.HttpContext.Current.Session.Remove("ProfileDefaults");
      System.Web.HttpContext.Current.Session.Remove("TransferProfileImportID");
      System.Web.HttpContext.Current.Session.Remove("HeartBeat");
      System.Web.HttpContext.Current.Session.Remove("BrowseFolderName");
      System.Web.HttpContext.Current.Session.Remove("BrowseFolderMode");
    }
  }

  /// <summary>
  /// Binds all templates, preceded by a "Select" entry with Id 0, then rebuilds templateDictionary
  /// from the same list. Dictionary.Add throws on a repeated id, so template ids must be unique and
  /// none may be 0, since the placeholder takes that key. The finished dictionary replaces the
  /// static field in one assignment, so readers never see a half-built map.
  /// </summary>
  private void FillTemplatesDropDown()
  {
    System.Collections.Generic.List<ProfileTemplateContract> templates = templatePresenter.GetTemplates();
    templates.Insert(0, new ProfileTemplateContract(null) { Id = 0, Name = "Select" });

    ddlTemplate.DataSource = templates;
    ddlTemplate.DataTextField = "Name";
    ddlTemplate.DataValueField = "Id";
    ddlTemplate.DataBind();

    var newTemplateDictionary = new System.Collections.Generic.Dictionary<int, string>();
    foreach (var profileTemplate in templates)
    {
      newTemplateDictionary.Add(profileTemplate.Id, profileTemplate.Name);
    }
    templateDictionary = newTemplateDictionary;
  }

  /// <summary>
  /// Binds correction-action profiles, behind a "Select" entry with Id 0, into the same ddlTemplate
  /// control that otherwise holds templates, replacing its items.
  /// </summary>
  private void FillAutoFixDropDown()
  {
    System.Collections.Generic.List<ProfileContract> profiles = profilePresenter.GetProfilesCorrectionActions();
    profiles.Insert(0, new ProfileContract(null) { Id = 0, Name = "Select" });

    ddlTemplate.DataSource = profiles;
    ddlTemplate.DataTextField = "Name";
    ddlTemplate.DataValueField = "Id";
    ddlTemplate.DataBind();
  }

  /// <summary>
  /// Returns catalogue items from the session cache. Any id other than 100 returns that category's
  /// stored item list itself, so callers share those Item objects. Such an id must exist in the
  /// cache: a missing category makes Find return null, and reading ItemsList then throws. Id 100
  /// instead yields the items of the tests already added.
  /// </summary>
  private static System.Collections.Generic.List<Item> GetItemsByCategoryId(int categoryId)
  {
    System.Collections.Generic.List<Item> itemList = new System.Collections.Generic.List<Item>();
    if (categoryId != 100)
    {
      // get the item list from memory and filter it
      if (System.Web.HttpContext.Current.Session["ProfileCategoryItems"] != null)
      {
        System.Collections.Generic.List<ItemCategory> categories = (System.Collections.Generic.List<ItemCategory>)System.Web.HttpContext.Current.Session["ProfileCategoryItems"];
        itemList = categories.Find(p => p.CategoryID == categoryId).ItemsList;
      }
    }
    else
    {
      // New User List
      if (System.Web.HttpContext.Current.Session["ProfileCategoryItems"] != null)
      {
        System.Collections.Generic.List<ItemCategory> categories = (System.Collections.Generic.List<ItemCategory>)System.Web.HttpContext.Current.Session["ProfileCategoryItems"];
        foreach (ItemCategory category in categories)
        {
          itemList.AddRange(category.ItemsList);
        }
      }

      // For id 100 the result keeps the order of the added list, not the catalogue. With added
      // codes "2015" then "6011", the result is those two items in that order; a code with no
      // catalogue item is skipped.
      var addedList = GetListObject<TestParameters>("ProfileAddedTests");

      System.Collections.Generic.List<Item> newUserList = new System.Collections.Generic.List<Item>();
      foreach (TestParameters testParams in addedList)
      {
        if (itemList.Exists(p => p.FullTestName == testParams.TestCode))
        {
          newUserList.Add(itemList.Find(p => p.FullTestName == testParams.TestCode));
        }
      }

      itemList = newUserList;

    }
    return itemList;
  }

  /// <summary>
  /// Returns the item name from the first cached category whose items contain the code. It returns
  /// an empty string when the cache is absent or no item matches, and LoadInternalTemplate then
  /// stores that empty string as the test name.
  /// </summary>
  private static string GetTestNameFromCode(string testCode)
  {
    string testName;

    if (System.Web.HttpContext.Current.Session["ProfileCategoryItems"] != null)
    {
      System.Collections.Generic.List<ItemCategory> categories = (System.Collections.Generic.List<ItemCategory>)System.Web.HttpContext.Current.Session["ProfileCategoryItems"];

      foreach (ItemCategory cat in categories)
      {
        if (cat.ItemsList.Exists(p => p.FullTestName == testCode))
        {
          testName = cat.ItemsList.Find(p => p.FullTestName == testCode).ItemName;
          return testName;
        }
      }

    }

    return "";
  }

  /// <summary>
  /// Reads override values back out of a loaded Setup for LoadInternalTemplate. A pre-roll set to
  /// UseProfileDefaults means the whole setup uses defaults: isDefault becomes true and an empty
  /// value is returned, which the caller discards. Otherwise every roll, spot-check and reporting
  /// field is copied as text. The test code uses the invariant culture, so a decimal id like
  /// 6003.001 keeps its dot.
  /// </summary>
  private static TestOverrideDefaults GetTestOverrideDefaults(AuroraProfile.QCTests.Setup setupElement, out bool isDefault)
  {
    if (setupElement.TestPreRoll.Value == AuroraProfile.QCTests.ST_TestPreRoll.UseProfileDefaults)
    {
      isDefault = true;
      return new TestOverrideDefaults();
    }

    isDefault = false;

    // Fills a missing IgnoreSpecificErrors on the Setup itself before reading it. This changes the
    // caller's object and gives the two error fields below a source.
    if (setupElement.IgnoreSpecificErrors == null)
    {
      setupElement.IgnoreSpecificErrors = new AuroraProfile.QCTests.IgnoreSpecificErrors
       {
         IgnorableErrorIDs = "",
         SuppressErrorsCompletelySpecified = true,
         SuppressErrorsCompletely = AuroraProfile.QCTests.IgnoreSpecificErrorsSuppressErrorsCompletely.False
       };
    }

    var testOverrideDefaults = new TestOverrideDefaults
    {
      TestCode = Convert.ToString(setupElement.id, System.Globalization.CultureInfo.InvariantCulture),
      Mode = "TestOverrideDefaults",
      ItemPreRollHRS = Convert.ToString(setupElement.TestPreRoll.HRS),
      ItemPreRollMIN = Convert.ToString(setupElement.TestPreRoll.MIN),
      ItemPreRollSEC = Convert.ToString(setupElement.TestPreRoll.SEC),
      ItemPreRollMSC = Convert.ToString(setupElement.TestPreRoll.MSC),
      ItemPostRollHRS = Convert.ToString(setupElement.TestPostRoll.HRS),
      ItemPostRollMIN = Convert.ToString(setupElement.TestPostRoll.MIN),
      ItemPostRollSEC = Convert.ToString(setupElement.TestPostRoll.SEC),
      ItemPostRollMSC = Convert.ToString(setupElement.TestPostRoll.MSC),
      SpotCheck = setupElement.TestSpotCheck.MODE,
      SpotCheckItemHRS = Convert.ToString(setupElement.TestSpotCheck.HRS),
      SpotCheckItemMIN = Convert.ToString(setupElement.TestSpotCheck.MIN),
      SpotCheckItemSEC = Convert.ToString(setupElement.TestSpotCheck.SEC),
      SpotCheckItemMSC = Convert.ToString(setupElement.TestSpotCheck.MSC),
      ThresholdType = setupElement.TestThresholdType,
      ReportInfo = setupElement.TestInfoUntilOccurences,
      ReportWarning = setupElement.TestWarningUntilOccurences,
      ReportError = setupElement.TestErrorUntilOccurences,
      LimitReachedAction = setupElement.TestLimitReachedAction,
      BlackLevel = setupElement.TestBlackLevel,
      WhiteLevel = setupElement.TestWhiteLevel,
      IgnorableErrorIDs = setupElement.IgnoreSpecificErrors.IgnorableErrorIDs,
      SuppressErrorsCompletely = (setupElement.IgnoreSpecificErrors.SuppressErrorsCompletely == AuroraProfile.QCTests.IgnoreSpecificErrorsSuppressErrorsCompletely.True ? true : false)
    };

    return testOverrideDefaults;
  }

  /// <summary>
  /// Builds one QC Test per entry of ProfileAddedTests, in that list's order, each holding the
  /// Setup elements GetSetupElement makes for its code. No added tests gives an empty array, which
  /// serialises as a template without tests.
  /// </summary>
  private static AuroraProfile.QCTests.Test[] GetTestsAdded()
  {

    System.Collections.Generic.List<AuroraProfile.QCTests.Test> auroraTests = new System.Collections.Generic.List<AuroraProfile.QCTests.Test>();
    var addedTests = GetListObject<TestParameters>("ProfileAddedTests");

    foreach (TestParameters tParam in addedTests)
    {
      var setupElements = new System.Collections.Generic.List<AuroraProfile.QCTests.Setup>();
      setupElements.AddRange(GetSetupElement(tParam.TestCode));

      var auroraTest = new AuroraProfile.QCTests.Test();
      auroraTest.type = AuroraProfile.QCTests.TestType.QC;
      auroraTest.Setup = setupElements.ToArray();
      auroraTests.Add(auroraTest);
    }

    return auroraTests.ToArray();
  }

  /// <summary>
  /// Turns one test code's stored UI values into Setup elements. Catalogue arguments and conditions
  /// come from ProfileDb, so Page_Load must have filled it. The distinct instance numbers among the
  /// code's values decide the shape: two or more give one Setup per instance, while zero or one
  /// gives a single Setup built from all of the code's values.
  /// </summary>
  private static System.Collections.Generic.List<AuroraProfile.QCTests.Setup> GetSetupElement(string testCode)
  {
    var setupElements = new System.Collections.Generic.List<AuroraProfile.QCTests.Setup>();

    var liModifiedTestUIElements = GetListObject<TestItemUIElements>("ProfileModifiedTestUIElements");

    var liTestArguments = ProfileDb.GetTestItemArgumentsByTestCode(testCode);
    var liTestConditions = ProfileDb.GetTestItemConditionsByTestCode(testCode);

    var instances = liModifiedTestUIElements.Where(items => items.TestCode == testCode).Select(items => items.InstanceNumber).Distinct().ToList();

    // Example: values stored with instance numbers 1 and 0 sort to 0, 1. Two Setups are made,
    // numbered 0 and 1, each with a count of 2 and only its own instance's values. When all values
    // are on instance 0, the else branch runs and no instance number or count is written.
    if (instances.Count > 1)
    {

      instances.Sort();
      var instanceCount = instances.Count;

      foreach (var instanceNumber in instances)
      {
        // The id goes through ConvertToLocalDecimalSperator because Convert.ToDecimal parses with
        // the current culture. Under a comma culture, "6003.001" becomes "6003,001" and parses as
        // 6003.001; otherwise the dot would be read as a group separator.
        var setupElement = new AuroraProfile.QCTests.Setup
        {
          id = Convert.ToDecimal(ConvertToLocalDecimalSperator(testCode))
        };

        // Defaults are applied before the UI values, so any property that both set ends up with
        // the UI value.
        AddSetupInstanceDetails(setupElement, instanceNumber, instanceCount);
        AddSetupDefaults(setupElement, testCode);
        FillSetupElement(setupElement, testCode, liModifiedTestUIElements.FindAll(p => p.TestCode == testCode && p.InstanceNumber == instanceNumber), liTestArguments, liTestConditions);

        setupElements.Add(setupElement);
      }

    }
    else
    {
      var setupElement = new AuroraProfile.QCTests.Setup
      {
        id = Convert.ToDecimal(ConvertToLocalDecimalSperator(testCode))
      };

      AddSetupDefaults(setupElement, testCode);
      FillSetupElement(setupElement, testCode, liModifiedTestUIElements.FindAll(p => p.TestCode == testCode), liTestArguments, liTestConditions);

      setupElements.Add(setupElement);
    }

    return setupElements;
  }

  /// <summary>
  /// Writes the instance number and total count together with their Specified flags. The XML
  /// serialiser only emits these values when the matching Specified flag is true.
  /// </summary>
  private static void AddSetupInstanceDetails(AuroraProfile.QCTests.Setup setupElement, int instanceNumber, int instanceCount)
  {
    setupElement.SetupInstanceNumber = instanceNumber;
    setupElement.SetupInstanceNumberSpecified = true;
    setupElement.SetupInstanceCount = instanceCount;
    setupElement.SetupInstanceCountSpecified = true;
  }

  /// <summary>
  /// Writes roll, spot-check, threshold and error-suppression fields from the session override for
  /// the code. GetTestOverrideDefaultsByTestCode signals "no override stored" with a null TestCode;
  /// in that case every field is set to UseProfileDefaults or the text "UseDefault" and the method
  /// returns. With an override, each group is compared against the entry stored under code "-1".
  /// </summary>
  private static void AddSetupDefaults(AuroraProfile.QCTests.Setup setupElement, string testCode)
  {
    var testOverideDefaults = GetTestOverrideDefaultsByTestCode(testCode);
    if (testOverideDefaults.TestCode == null)
    {
      setupElement.TestPreRoll = new AuroraProfile.QCTests.TestPreRoll { Value = AuroraProfile.QCTests.ST_TestPreRoll.UseProfileDefaults };
      setupElement.TestPostRoll = new AuroraProfile.QCTests.TestPostRoll { Value = AuroraProfile.QCTests.ST_TestPostRoll.UseProfileDefaults };
      setupElement.TestSpotCheck = new AuroraProfile.QCTests.TestSpotCheck { Value = AuroraProfile.QCTests.ST_TestSpotCheck.UseProfileDefaults };
      setupElement.TestThresholdType = "UseDefault";
      setupElement.TestInfoUntilOccurences = "UseDefault";
      setupElement.TestWarningUntilOccurences = "UseDefault";
      setupElement.TestErrorUntilOccurences = "UseDefault";
      setupElement.TestLimitReachedAction = "UseDefault";
      setupElement.TestBlackLevel = "UseDefault";
      setupElement.TestWhiteLevel = "UseDefault";
      setupElement.IgnoreSpecificErrors = new AuroraProfile.QCTests.IgnoreSpecificErrors
      {
        IgnorableErrorIDs = "",
        SuppressErrorsCompletelySpecified = true,
        SuppressErrorsCompletely = AuroraProfile.QCTests.IgnoreSpecificErrorsSuppressErrorsCompletely.False
      };
      setupElement.TestThresholdType = "UseDefault";

      return;
    }

    // Entry "-1" is the reference that each override is measured against. When it is absent, the
    // built-in fallback from GetTestOverrideDefaultsByTestCode is used: all rolls zero and
    // spot-check seconds "30".
    var testOverideTemplateDefaults = GetTestOverrideDefaultsByTestCode("-1");

    bool isPreRollDefault = false;
    bool isPostRollDefault = false;
    bool isSpotCheckDefault = false;

    // A group counts as changed when any of its fields differs as text from the reference.
    // Example: an override pre-roll of "00","00","05","000" against a reference of
    // "00","00","00","000" differs in seconds, so the pre-roll gets UseTestDefaults; identical
    // text keeps UseTemplateDefaults. Because the comparison is on text, "5" and "05" count as
    // different.
    if ((testOverideDefaults.ItemPreRollHRS != testOverideTemplateDefaults.ItemPreRollHRS) ||
       (testOverideDefaults.ItemPreRollMIN != testOverideTemplateDefaults.ItemPreRollMIN) ||
       (testOverideDefaults.ItemPreRollSEC != testOverideTemplateDefaults.ItemPreRollSEC) ||
       (testOverideDefaults.ItemPreRollMSC != testOverideTemplateDefaults.ItemPreRollMSC))
    {
      isPreRollDefault = true;
    }

    if ((testOverideDefaults.ItemPostRollHRS != testOverideTemplateDefaults.ItemPostRollHRS) ||
       (testOverideDefaults.ItemPostRollMIN != testOverideTemplateDefaults.ItemPostRollMIN) ||
       (testOverideDefaults.ItemPostRollSEC != testOverideTemplateDefaults.ItemPostRollSEC) ||
       (testOverideDefaults.ItemPostRollMSC != testOverideTemplateDefaults.ItemPostRollMSC))
    {
      isPostRollDefault = true;
    }

    if ((testOverideDefaults.SpotCheck != testOverideTemplateDefaults.SpotCheck) ||
       (testOverideDefaults.SpotCheckItemHRS != testOverideTemplateDefaults.SpotCheckItemHRS) ||
       (testOverideDefaults.SpotCheckItemMIN != testOverideTemplateDefaults.SpotCheckItemMIN) ||
       (testOverideDefaults.SpotCheckItemSEC != testOverideTemplateDefaults.SpotCheckItemSEC) ||
       (testOverideDefaults.SpotCheckItemMSC != testOverideTemplateDefaults.SpotCheckItemMSC))
    {
      isSpotCheckDefault = true;
    }

    AuroraProfile.QCTests.ST_TestPreRoll prdst = AuroraProfile.QCTests.ST_TestPreRoll.UseTemplateDefaults;
    if (isPreRollDefault)
    {
      prdst = AuroraProfile.QCTests.ST_TestPreRoll.UseTestDefaults;
    }

    // The numbers are written whichever Value was chosen. Hours and milliseconds go through
    // Convert.ToInt16, minutes and seconds through Convert.ToSByte. Non-numeric text throws
    // FormatException, and a minute or second above 127 throws OverflowException, failing the
    // whole save.
    setupElement.TestPreRoll = new AuroraProfile.QCTests.TestPreRoll()
    {
      Value = prdst,
      HRS = Convert.ToInt16(testOverideDefaults.ItemPreRollHRS),
      HRSSpecified = true,
      MIN = Convert.ToSByte(testOverideDefaults.ItemPreRollMIN),
      MINSpecified = true,
      SEC = Convert.ToSByte(testOverideDefaults.ItemPreRollSEC),
      SECSpecified = true,
      MSC = Convert.ToInt16(testOverideDefaults.ItemPreRollMSC),
      MSCSpecified = true
    };

    AuroraProfile.QCTests.ST_TestPostRoll postRollDefaults = AuroraProfile.QCTests.ST_TestPostRoll.UseTemplateDefaults;
    if (isPostRollDefault)
    {
      postRollDefaults = AuroraProfile.QCTests.ST_TestPostRoll.UseTestDefaults;
    }
    setupElement.TestPostRoll = new AuroraProfile.QCTests.TestPostRoll()
    {
      Value = postRollDefaults,
      HRS = Convert.ToInt16(testOverideDefaults.ItemPostRollHRS),
      HRSSpecified = true,
      MIN = Convert.ToSByte(testOverideDefaults.ItemPostRollMIN),
      MINSpecified = true,
      SEC = Convert.ToSByte(testOverideDefaults.ItemPostRollSEC),
      SECSpecified = true,
      MSC = Convert.ToInt16(testOverideDefaults.ItemPostRollMSC),
      MSCSpecified = true
    };

    AuroraProfile.QCTests.ST_TestSpotCheck spotCheckDefaults = AuroraProfile.QCTests.ST_TestSpotCheck.UseTemplateDefaults;
    if (isSpotCheckDefault)
    {
      spotCheckDefaults = AuroraProfile.QCTests.ST_TestSpotCheck.UseTestDefaults;
    }

    // MODE is copied as stored; only the Value choice depends on the comparison above.
    setupElement.TestSpotCheck = new AuroraProfile.QCTests.TestSpotCheck()
    {
      Value = spotCheckDefaults,
      MODE = testOverideDefaults.SpotCheck,
      HRS = Convert.ToInt16(testOverideDefaults.SpotCheckItemHRS),
      HRSSpecified = true,
      MIN = Convert.ToSByte(testOverideDefaults.SpotCheckItemMIN),
      MINSpecified = true,
      SEC = Convert.ToSByte(testOverideDefaults.SpotCheckItemSEC),
      SECSpecified = true,
      MSC = Convert.ToInt16(testOverideDefaults.SpotCheckItemMSC),
      MSCSpecified = true
    };
    setupElement.TestThresholdType = testOverideDefaults.ThresholdType;
    setupElement.TestInfoUntilOccurences = testOverideDefaults.ReportInfo;
    setupElement.TestWarningUntilOccurences = testOverideDefaults.ReportWarning;
    setupElement.TestErrorUntilOccurences = testOverideDefaults.ReportError;
    setupElement.TestLimitReachedAction = testOverideDefaults.LimitReachedAction;
    setupElement.TestBlackLevel = testOverideDefaults.BlackLevel;
    setupElement.TestWhiteLevel = testOverideDefaults.WhiteLevel;

    var suppressErrorsCompletely = (testOverideDefaults.SuppressErrorsCompletely) ? AuroraProfile.QCTests.IgnoreSpecificErrorsSuppressErrorsCompletely.True : AuroraProfile.QCTests.IgnoreSpecificErrorsSuppressErrorsCompletely.False;
    setupElement.IgnoreSpecificErrors = new AuroraProfile.QCTests.IgnoreSpecificErrors
    {
      IgnorableErrorIDs = testOverideDefaults.IgnorableErrorIDs,
      SuppressErrorsCompletelySpecified = true,
      SuppressErrorsCompletely = suppressErrorsCompletely
    };

    // A null threshold type from the override is written as "0" instead of being left empty.
    if (testOverideDefaults.ThresholdType == null)
    {
      setupElement.TestThresholdType = "0";
    }
    else
    {
      setupElement.TestThresholdType = testOverideDefaults.ThresholdType;
    }
  }

  /// <summary>
  /// Parses a label such as "Apply this test for the service type: Any on service number(s): *"
  /// into a type and a list. The type is the text between the last "service type:" and the last
  /// "on"; the list is everything after the last "service number(s):". That example gives type
  /// "Any" and list "*", and newlines become semicolons, so a list "1\n2" becomes "1;2". Empty
  /// input leaves the incoming ref values as they were, apart from the newline replacement. Both
  /// labels must be present and the list part must contain no "on", or the computed positions are
  /// wrong.
  /// </summary>
  private static void SplitServiceTypeAndList(string totalString, ref string serviceListVal, ref string serviceTypeVal)
  {
    if (totalString.Length > 0)
    {
      string serviceTypeStr = "service type:";
      int startPos = totalString.LastIndexOf(serviceTypeStr);
      startPos = startPos + serviceTypeStr.Length;
      int endPos = totalString.LastIndexOf("on");
      serviceTypeVal = totalString.Substring(startPos, endPos - startPos).Trim();

      serviceTypeStr = "service number(s):";
      startPos = totalString.LastIndexOf(serviceTypeStr);
      startPos = startPos + serviceTypeStr.Length;
      serviceListVal = totalString.Substring(startPos, totalString.Length - startPos).Trim();
    }
    serviceListVal = serviceListVal.Replace("\n", ";");
    serviceTypeVal = serviceTypeVal.Replace("\n", ";");
  }
  /// <summary>
  /// Copies each stored UI value of one Setup into that Setup through its catalogue argument. The
  /// argument is matched on ArgumentID, and its UIType picks the handling. List-style types add
  /// listVal entries, single-value types set the property named by XmlName, and relational text
  /// boxes also write the operator, either to minMaxEqual or into the property name in place of
  /// "*". Values whose argument is not found are still checked against the conditions at the end.
  /// </summary>
  private static void FillSetupElement(AuroraProfile.QCTests.Setup setupElement, string testCode, System.Collections.Generic.List<TestItemUIElements> liModifiedTestUIElements,
   System.Collections.Generic.List<TestArgument> liTestArguments, System.Collections.Generic.List<TestCondition> liTestConditions)
  {
    foreach (var testUIElements in liModifiedTestUIElements)
    {
      TestArgument testUIArg = liTestArguments.Find(p => p.TestArgId == testUIElements.ArgumentID);

      // List Controls - multiselect, checkbox
      if (testUIArg != null && (testUIArg.UIType == 2 || testUIArg.UIType == 7))
      {
        // Multi-value controls store their selections joined by "~". Each non-blank part becomes
        // its own listVal entry.
        string[] selectedValues = GetSelectedElements(testUIElements.Value);
        foreach (string uiListValue in selectedValues)
        {
          if (uiListValue.Trim().Length > 0)
          {
            AddSetupListVal(ref setupElement, uiListValue, testUIArg);
          }
        }
      }

      // Text Area Control
      if (testUIArg != null && (testUIArg.UIType == 8 || testUIArg.UIType == 10))
      {
        // Text-area style values are written unchanged to the property named by XmlName.
        SetupSetFieldValue(ref setupElement, testUIElements.Value, testUIArg.XmlName);
      }

      // *****Checkbox Single Control, version-1
      if (testUIArg != null && (testUIArg.UIType == 3 || testUIArg.UIType == 14))
      {
        // For type 3, every selection counts as a list value; for type 14, only the "insvalue" and
        // "group" options are list-style. XmlNameOptions then decides. "nextisvalue" adds the
        // first option only when it equals the first selection, "insvalue" and "group" set the
        // property to the first selection, and any other option adds each non-blank selection to
        // listVal when list-style.
        string[] selectedValues = GetSelectedElements(testUIElements.Value);
        bool isList = true;

        if (testUIArg.UIType == 14)
          isList = testUIArg.XmlNameOptions.ToLower().Equals("insvalue") || testUIArg.XmlNameOptions.ToLower().Equals("group") ? true : false;


        //Checkbox Single Control, version-1
        if (testUIArg.XmlNameOptions.ToLower().Equals("nextisvalue"))
        {
          if (isList)
          {
            if (testUIArg.OptionsList[0].Value == selectedValues[0])
              AddSetupListVal(ref setupElement, testUIArg.OptionsList[0].Value, testUIArg);
          }
        }
        else if (testUIArg.XmlNameOptions.ToLower().Equals("insvalue") || testUIArg.XmlNameOptions.ToLower().Equals("group"))
        {
          SetupSetFieldValue(ref setupElement, selectedValues[0], testUIArg.XmlName);
        }
        else if (isList)
        {
          foreach (string uiListValue in selectedValues)
          {
            if (uiListValue.Trim().Length > 0)
            {
              AddSetupListVal(ref setupElement, uiListValue, testUIArg);
            }
          }
        }
      }

      // Version 2 => Drop Down Control ensures only one item will be selected at any time
      if (testUIArg != null && (testUIArg.UIType == 4 || testUIArg.UIType == 5))
      {
        // Single-choice controls hold exactly one value, written straight to the property.
        SetupSetFieldValue(ref setupElement, testUIElements.Value, testUIArg.XmlName);
      }

      // Audio Layout Panning Info. Display Info only, no logic to handle selection
      if (testUIArg != null && testUIArg.UIType == 9)
      {
        // The panning text is stored in the Setup as semicolon-separated lines.
        // LoadInternalTemplate turns the semicolons back into newlines.
        string majorInfoStr = testUIElements.Value;
        majorInfoStr = majorInfoStr.Replace("\n", ";");
        SetupSetFieldValue(ref setupElement, majorInfoStr, testUIArg.XmlName);
      }

      // Service selection is written only when the parent test hides relational operators and the
      // argument's option is "split". The label text is parsed, and the type and list go to
      // XmlName with "*" replaced by "Type" and "List" respectively. An empty part is not written.
      if (testUIArg != null && testUIArg.UIType == 11 && testUIArg.XmlName != null && testUIArg.XmlName.Length > 0)
      {
        bool isHideRelational = ProfileDb.GetParentTestFromArgumentId(testUIArg.TestArgId, testCode).IsHideRelOperator;

        if (isHideRelational && !string.IsNullOrEmpty(testUIArg.XmlNameOptions) && testUIArg.XmlNameOptions.ToLower().Equals("split"))
        {

          string serviceListVal = "", serviceTypeVal = "";
          SplitServiceTypeAndList(testUIElements.Value, ref serviceListVal, ref serviceTypeVal);


          if (serviceListVal.Length > 0)
          {
            SetupSetFieldValue(ref setupElement, serviceListVal, testUIArg.XmlName.Replace("*", "List"));
          }
          if (serviceTypeVal.Length > 0)
          {
            SetupSetFieldValue(ref setupElement, serviceTypeVal, testUIArg.XmlName.Replace("*", "Type"));
          }
        }
      }

      // Single Text Box Control
      if (testUIArg != null && testUIArg.UIType == 1 && testUIArg.XmlName != null && testUIArg.XmlName.Length > 0)
      {
        // Text boxes with an empty value are skipped here, as are condition text boxes (an ID
        // containing "Condition_"); conditions are handled at the end of the loop.
        if (!string.IsNullOrEmpty(testUIElements.Value) && !testUIElements.ID.Contains("Condition_"))
        {
          bool isHideRelational = ProfileDb.GetParentTestFromArgumentId(testUIArg.TestArgId, testCode).IsHideRelOperator;

          // With relational operators hidden, a plain argument (no XmlNameOptions) sets its
          // property directly.
          if (isHideRelational && string.IsNullOrEmpty(testUIArg.XmlNameOptions))
          {
            SetupSetFieldValue(ref setupElement, testUIElements.Value, testUIArg.XmlName);
          }

          // Added for combining two unique Arg controls (Apply this test if the file has:, is more than |
          if (isHideRelational && !string.IsNullOrEmpty(testUIArg.XmlNameOptions))
          {
            // Joins two arguments that share one XmlName: the one with a separator supplies the
            // first part, and the one without supplies the second. Example: first value "5",
            // separator "|" and partner value "10" give "5|10", which LoadInternalTemplate later
            // splits back on the separator. The partner must exist in both the argument list and
            // the stored values.
            if (testUIArg.XmlNameOptions.ToLower().Equals("combine") && testUIArg.Separator != null && testUIArg.Separator.Length > 0)
            {
              var combinedValue = string.Empty;
              combinedValue = testUIElements.Value + testUIArg.Separator;
              var commonArgs = liTestArguments.FindAll(p => p.XmlName == testUIArg.XmlName);
              var combineSecondPartArgID = commonArgs.Find(x => string.IsNullOrEmpty(x.Separator) || x.Separator.Length <= 0).TestArgId;
              var combineSecondPartValue = combinedValue + liModifiedTestUIElements.FindAll(p => p.TestCode == testCode).Find(p => p.ArgumentID == combineSecondPartArgID).Value;

              SetupSetFieldValue(ref setupElement, combineSecondPartValue, testUIArg.XmlName);
            }
          }

          // With relational operators shown, each value text box has a sibling element whose ID
          // starts with "relationalOperator" and holds Max, Min or Eq. The sibling is not written
          // on its own; it is read only through its value box.
          if (!isHideRelational)
          {
            if (!testUIElements.ID.StartsWith("relational"))
            {
              // Plain argument: the operator code is translated (Max to Maximum, Min to Minimum,
              // Eq to EqualTo) and written to minMaxEqual, then the value is written to XmlName.
              // The operator is looked up among the values passed in for this Setup.
              if (string.IsNullOrEmpty(testUIArg.XmlNameOptions))
              {
                // Texts
                List<TestItemUIElements> filter_testUIElements = liModifiedTestUIElements.FindAll(p => p.TestCode == testCode);
                TestItemUIElements ope_testUIElement = filter_testUIElements.Find(p => p.ArgumentID == testUIArg.TestArgId && p.ID.StartsWith("relationalOperator"));
                string relationlOpValue = ope_testUIElement.Value;
                string relationlOpValueString = GetRelationalOperatorValueFromCode(relationlOpValue);
                SetupSetFieldValue(ref setupElement, relationlOpValueString, "minMaxEqual");
                SetupSetFieldValue(ref setupElement, testUIElements.Value, testUIArg.XmlName);

              }
              else if (testUIArg.XmlNameOptions.ToLower().Contains("replace"))
              {
                // Replace Texts
                if (!testUIElements.ID.StartsWith("relationalOperator"))
                {
                  // "replace": the operator code is substituted for "*" in XmlName. So XmlName
                  // "level*" with operator "Max" writes the value to the property levelMax, and
                  // nothing goes to minMaxEqual.
                  List<TestItemUIElements> filter_testUIElements = liModifiedTestUIElements.FindAll(p => p.TestCode == testCode);
                  var rOps = filter_testUIElements.Find(p => p.ArgumentID == testUIArg.TestArgId && p.ID.StartsWith("relationalOperator") == false);
                  string cv = rOps.Value;
                  string rel = filter_testUIElements.Find(p => p.ArgumentID == testUIArg.TestArgId && p.ID.StartsWith("relationalOperator")).Value;
                  string xxx = testUIArg.XmlName.Replace("*", rel);
                  SetupSetFieldValue(ref setupElement, cv, xxx);
                }
              }
              else if (testUIArg.XmlNameOptions.ToLower().Contains("time"))
              {
                // If the argument contains "Time", split the HH:mm:ss.nnn using the "." and ":" delimiters.
                List<TestItemUIElements> filter_testUIElements1 = liModifiedTestUIElements.FindAll(p => p.TestCode == testCode);
                // Time arguments write the operator to minMaxEqual, then split the value on ":"
                // and ".". For example, "01:02:03.456" gives HRS 01, MIN 02, SEC 03 and MSC 456
                // through AppendTimeToSetup.
                TestItemUIElements ope_testUIElement1 = filter_testUIElements1.Find(p => p.ArgumentID == testUIArg.TestArgId && p.ID.StartsWith("relationalOperator"));
                string timeRelationlOpValue = ope_testUIElement1.Value;
                string timeRelationlOpValueString = GetRelationalOperatorValueFromCode(timeRelationlOpValue);
                SetupSetFieldValue(ref setupElement, timeRelationlOpValueString, "minMaxEqual");
                string[] splited = testUIElements.Value.Split(new[] { ":", "." }, StringSplitOptions.RemoveEmptyEntries);
                AppendTimeToSetup(ref setupElement, splited);

              }
            }
          }

          // Any text-box argument that has options also adds its value as a listVal entry, on top
          // of whatever was set above.
          if (testUIArg.OptionsList != null && testUIArg.OptionsList.Count > 0)
          {
            AddSetupListVal(ref setupElement, testUIElements.Value, testUIArg);
          }
        }
      }

      // for conditions
      TestCondition testUICond = liTestConditions.Find(p => p.ConditionId == testUIElements.ArgumentID);
      // Conditions share the ArgumentID field with arguments. The "Condition_" marker in the ID
      // tells them apart, and only non-empty condition values are written, to the condition's
      // XmlName.
      if (testUICond != null && testUIElements.ID.Contains("Condition_"))
      {
        if (!string.IsNullOrEmpty(testUIElements.Value))
        {
          SetupSetFieldValue(ref setupElement, testUIElements.Value, testUICond.XmlName);
        }
      }
    }
  }
  /// <summary>
  /// Writes the four time parts only when there are exactly four. "01:02:03" gives three parts and
  /// writes nothing, leaving those fields unset.
  /// </summary>
  private static void AppendTimeToSetup(ref AuroraProfile.QCTests.Setup setupElement, string[] splited)
  {
    if (splited.Length == 4)
    {
      SetupSetFieldValue(ref setupElement, splited[0], "HRS");
      SetupSetFieldValue(ref setupElement, splited[1], "MIN");
      SetupSetFieldValue(ref setupElement, splited[2], "SEC");
      SetupSetFieldValue(ref setupElement, splited[3], "MSC");
    }
    return;
  }
  /// <summary>
  /// Translates operator codes to the names stored in minMaxEqual. Any other input, null included,
  /// gives an empty string, which matches no enum member in SetupSetFieldValue and so leaves the
  /// property unset.
  /// </summary>
  private static string GetRelationalOperatorValueFromCode(string relationlOpValue)
  {
    var relationlOpValueString = "";

    switch (relationlOpValue)
    {
      case "Max":
        relationlOpValueString = "Maximum";
        break;
      case "Min":
        relationlOpValueString = "Minimum";
        break;
      case "Eq":
        relationlOpValueString = "EqualTo";
        break;
    }
    return relationlOpValueString;
  }

  /// <summary>
  /// Sets the Setup property whose name equals XmlName, converting the text to that property's
  /// type, and sets the matching "&lt;name&gt;Specified" flag when one exists. A name that is not a
  /// writable property is ignored. Enum properties accept either an XmlEnum name or a member name;
  /// text matching neither leaves the property unset.
  /// </summary>
  private static void SetupSetFieldValue(ref AuroraProfile.QCTests.Setup setupElement, string UIElementValue, string XmlName)
  {
    PropertyInfo pSetup = typeof(AuroraProfile.QCTests.Setup).GetProperty(XmlName);

    if (pSetup != null && pSetup.CanWrite)
    {
      var isEnumType = typeof(Enum).IsAssignableFrom(pSetup.PropertyType);
      if (isEnumType)
      {
        var customAttributeField = GetEnumFieldFromXMLCustomAttribute(UIElementValue, pSetup);
        if (customAttributeField != null)
        {
          pSetup.SetValue(setupElement, Enum.Parse(pSetup.PropertyType, customAttributeField.Name), null);

          // Set the isSpecified property as well. eg => minMaxEqual & minMaxEqualSpecified
          var pSetupSpecified = typeof(AuroraProfile.QCTests.Setup).GetProperty(XmlName + "Specified");

          if (pSetupSpecified != null && pSetupSpecified.CanWrite)
            pSetupSpecified.SetValue(setupElement, true, null);
        }
      }
      else
      {
        try
        {
          // Decimal text is moved to the local separator first, because Convert.ChangeType parses
          // with the current culture.
          if (pSetup.PropertyType.FullName == "System.Decimal")
          {
            UIElementValue = ConvertToLocalDecimalSperator(UIElementValue);
          }

          // Conversion or assignment failures are caught and dropped, so invalid text leaves the
          // property unset. The Specified flag is set only after a successful assignment, so it
          // stays false in that case too.
          var tt = Convert.ChangeType(UIElementValue, pSetup.PropertyType);
          pSetup.SetValue(setupElement, tt, null);

          var pSetupSpecified = typeof(AuroraProfile.QCTests.Setup).GetProperty(XmlName + "Specified");

          if (pSetupSpecified != null && pSetupSpecified.CanWrite)
            pSetupSpecified.SetValue(setupElement, true, null);
        }
        catch (Exception ex)
        {
          string msg = ex.Message;
        }
      }
    }
  }

  /// <summary>
  /// Returns cross-argument rules keyed by category, and only test code "2020" has any. Its ten
  /// argument ids are paired in order, (486,487), (488,489) and so on, into five rules numbered 1
  /// to 5. Each rule is true when both arguments' values are "false", and the rules are joined with
  /// "and".
  /// </summary>
  private static System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ConditionOnArguments>> LoadConditionsOnArguments(string testCode)
  {
    var conditionDictionay = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ConditionOnArguments>>();

    switch (testCode)
    {
      case "2020":
        {
          var subTitlerCond = new System.Collections.Generic.List<ConditionOnArguments>();
          var testArguments = new[] { 486, 487, 488, 489, 490, 491, 492, 493, 494, 495 };
          var j = 0;
          for (var i = 0; i < 5; i++)
          {
            subTitlerCond.Add(new ConditionOnArguments
            {
              ConditionId = i + 1,
              TestArgId1 = testArguments[j],
              TestArgId2 = testArguments[j + 1],
              CategoryName = "Captions",
              Condition1 = "==false",
              Condition2 = "==false",
              AdditionalCondition = "and",
              ErrorMessage = "Select atleast one check box"
            });

            j = j + 2;
          }
          conditionDictionay["Captions"] = subTitlerCond;
          break;
        }
    }
    return conditionDictionay;
  }

  /// <summary>
  /// Evaluates the rules from LoadConditionsOnArguments against the supplied values. Within a
  /// category, each rule is true when both arguments equal the text after "==", and the results are
  /// folded with the rule's joiner. A category whose folded result is true counts as one error,
  /// with the last rule's message. For "2020", that means an error only when all ten arguments are
  /// "false". A missing argument comes back as a default value whose Value is not "false", which
  /// makes its rule false.
  /// </summary>
  private static void ValidateConditionsList(string testCode, System.Collections.Generic.List<TestItemUIElements> liTestValidation, out int errElementCount, out string errDescription)
  {
    var conditionDictionay = LoadConditionsOnArguments(testCode);
    var errMsg = string.Empty;
    var errCount = 0;

    foreach (var categories in conditionDictionay)
    {
      var validationResult = true;
      var validationErrMsg = string.Empty;

      foreach (var condition in categories.Value)
      {
        var uiCon = liTestValidation.Find(p => p.ArgumentID == condition.TestArgId1);
        bool con1Eval = true;
        if (condition.Condition1.StartsWith("=="))
        {
          var checkValue = condition.Condition1.Substring(2);
          con1Eval = con1Eval && (uiCon.Value == checkValue);
        }

        uiCon = liTestValidation.Find(p => p.ArgumentID == condition.TestArgId2);
        if (condition.Condition2.StartsWith("=="))
        {
          var checkValue = condition.Condition2.Substring(2);
          con1Eval = con1Eval && (uiCon.Value == checkValue);
        }

        if (condition.AdditionalCondition.ToLower() == "and")
        {
          validationResult = validationResult && con1Eval;
        }
        else if (condition.AdditionalCondition.ToLower() == "or")
        {
          validationResult = validationResult || con1Eval;
        }
        else
        {
          validationResult = con1Eval;
        }
        validationErrMsg = condition.ErrorMessage;
      }

      if (validationResult)
      {
        errCount++;
        errMsg = errMsg + validationErrMsg + "<br/><br/>";
      }
    }
    errElementCount = errCount;
    errDescription = errMsg;
  }

  /// <summary>
  /// Checks a test's submitted values against catalogue rules, then against the test's registered
  /// validation delegate. It returns false with the summed count and concatenated messages when
  /// anything fails. Otherwise it returns true with the outputs left at 0 and empty. When there are
  /// no values for the code, only test "3051" is still passed to its delegate.
  /// </summary>
  private static bool ValidateUIElements(string testCode, List<TestItemUIElements> uIElements, out int errElementCount, out string errDescription)
  {
    var errMsg = string.Empty;
    var errCount = 0;

    errElementCount = errCount;
    errDescription = errMsg;

    var liTestValidation = uIElements.FindAll(p => p.TestCode == testCode);

    if (liTestValidation.Count > 0)
    {
      var liTestArguments = ProfileDb.GetTestItemArgumentsByTestCode(testCode);
      foreach (var testUIItem in liTestValidation)
      {
        TestArgument testUIArg = liTestArguments.Find(p => p.TestArgId == testUIItem.ArgumentID);

        // If the argument is an operator we don't validate it. We will validate the values it compares.
        if (testUIArg != null && (testUIArg.UIType != 3 && testUIArg.UIType != 14) && (testUIArg.UIType != 4) && (testUIArg.UIType != 5) && (testUIArg.UIType != 7) && !(testUIItem.ID.StartsWith("relationalOperator")))
        {
          // Choice controls (types 3, 4, 5, 7, 14) and operator selectors are not checked. Type 2
          // is checked only when it is frameRateAndFormat, which must be non-blank, and type 9
          // must be non-blank. Types 8, 10 and 11 are not checked, and every other type with a
          // non-empty value must match ValidExpression.
          if (testUIArg.UIType == 2)
          {
            if ("frameRateAndFormat".Equals(testUIArg.XmlName, StringComparison.OrdinalIgnoreCase))
            {
              if (string.IsNullOrWhiteSpace(testUIItem.Value.Trim()))
              {
                errCount++;
                errMsg = errMsg + testUIArg.ErrorMessage; //Frame Rate And Format cannot be empty;
              }
            }
          }
          else if (testUIArg.UIType == 9)
          {
            if (string.IsNullOrWhiteSpace(testUIItem.Value.Trim()))
            {
              errCount++;
              errMsg = errMsg + testUIArg.XmlName + " cannot be empty<br/><br/>";
            }
          }
          else if (!testUIArg.UIType.Equals(8) && !testUIArg.UIType.Equals(10))
          {
            if (!testUIArg.UIType.Equals(11))
            {
              if (testUIItem.Value.Trim().Length > 0)
              {
                // A value passes only when the first regex match covers the whole trimmed value.
                // Example: ValidExpression "[0-9]+" against "12a" first matches "12", whose length
                // 2 is not 3, so an error is recorded; "123" passes through the continue. An empty
                // ValidExpression skips the check.
                if (!string.IsNullOrEmpty(testUIArg.ValidExpression.Trim()))
                {
                  // validates the expression
                  MatchCollection matches = Regex.Matches(testUIItem.Value.Trim(), testUIArg.ValidExpression.Trim());
                  if (matches != null && matches.Count > 0)
                  {
                    if (matches[0].Value.Length > 0)
                    {
                      if (matches[0].Value.Length == testUIItem.Value.Trim().Length)
                        continue;
                    }
                  }
                  errCount++;
                  errMsg = errMsg + testUIArg.XmlName + " is not valid<br/>" + testUIArg.ErrorMessage + "<br/><br/>";
                }
              }
            }
          }
        }
      }

      // For any additional checks, call the presenter, which will call model based on the testcode
      int errorCount = 0;
      var errorMessage = string.Empty;

      // The delegate is looked up by test code, and a null result fails the "is Validation" test
      // and is skipped. A MissingFieldException is counted as one error with its message. Any
      // other exception is only logged and does not fail validation.
      Validation validateDelegate = UIValidator.GetValidationDelegate(testCode);

      if (validateDelegate is Validation)
      {
        try
        {
          validateDelegate(testCode, ref liTestValidation, out errorCount, out errorMessage);
        }
        catch (System.MissingFieldException exx)
        {
          errorCount += 1;
          errorMessage += exx.Message;
          EventLogger.WriteToEventLog(exx.Message, "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
        }
        catch (System.Exception e)
        {
          EventLogger.WriteToEventLog("Exception on validation. " + e.Message, "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
        }
      }

      if (errorCount > 0)
      {
        errCount += errorCount;
        errMsg += errorMessage;
      }
      if (errCount > 0)
      {
        errElementCount = errCount;
        errDescription = errMsg;
        return false;
      }
    }

    else if (testCode == "3051")
    {
      // For any additional checks, call the presenter, which will call model based on the testcode
      int errorCount = 0;
      var errorMessage = string.Empty;

      Validation validateDelegate = UIValidator.GetValidationDelegate(testCode);

      if (validateDelegate is Validation)
      {
        try
        {
          validateDelegate(testCode, ref liTestValidation, out errorCount, out errorMessage);
        }
        catch (System.Exception e)
        {
          EventLogger.WriteToEventLog("Exception on validation. " + e.Message, "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
        }
      }

      if (errorCount > 0)
      {
        errElementCount = errorCount;
        errDescription = errorMessage;
        return false;
      }
    }
    return true;
  }
  /// <summary>
  /// Applies hard-coded per-test rules to fixed element ids; codes without a case pass. Each failed
  /// rule adds one to errCount and one message and sets the result to false, so all failures are
  /// reported together rather than stopping at the first.
  /// </summary>
  private static bool ValidateTestCustomRequirement(string testCode, System.Collections.Generic.List<TestItemUIElements> uIElements, out int errCount, out string errMsg)
  {
    var rstVal = true;
    var liTestValidation = uIElements.FindAll(p => p.TestCode == testCode);
    errCount = 0;
    errMsg = string.Empty;
    switch (testCode)
    {
      case "8001":
      case "8002":
      case "8003":
      case "8004":
      case "8005":
        {
          var startsAtValue = string.Empty;
          var startsAtModeValue = string.Empty;
          var startsAtModeUI = string.Empty;
          var continuesForValue = string.Empty;
          var continuesForModeValue = string.Empty;
          var continuesForModeUI = string.Empty;
          var startsAtMode = string.Empty;
          var startsAtUI = string.Empty;
          var continuesForMode = string.Empty;
          var continuesForUI = string.Empty;

          // Each of 8001 to 8005 names its own eight element ids; the rules below are the same for
          // all five.
          if (testCode == "8001")
          {
            startsAtUI = "textbox_8001_215_228";
            continuesForUI = "textbox_8001_228_250";
            startsAtMode = "radio_8001_215_229";
            continuesForMode = "radio_8001_228_251";
            startsAtModeUI = "textbox_8001_216_230";
            continuesForModeUI = "textbox_8001_229_252";
            startsAtModeValue = "radio_8001_216_231";
            continuesForModeValue = "radio_8001_229_253";
          }

          if (testCode == "8002")
          {
            startsAtUI = "textbox_8002_217_232";
            continuesForUI = "textbox_8002_231_254";
            startsAtMode = "radio_8002_217_233";
            continuesForMode = "radio_8002_231_255";
            startsAtModeUI = "textbox_8002_218_234";
            continuesForModeUI = "textbox_8002_232_256";
            startsAtModeValue = "radio_8002_218_235";
            continuesForModeValue = "radio_8002_232_257";
          }

          if (testCode == "8003")
          {
            startsAtUI = "textbox_8003_219_236";
            continuesForUI = "textbox_8003_234_258";
            startsAtMode = "radio_8003_219_237";
            continuesForMode = "radio_8003_234_259";
            startsAtModeUI = "textbox_8003_220_238";
            continuesForModeUI = "textbox_8003_235_260";
            startsAtModeValue = "radio_8003_220_239";
            continuesForModeValue = "radio_8003_235_261";
          }

          if (testCode == "8004")
          {
            startsAtUI = "textbox_8004_221_240";
            continuesForUI = "textbox_8004_237_262";
            startsAtMode = "radio_8004_221_241";
            continuesForMode = "radio_8004_237_263";
            startsAtModeUI = "textbox_8004_222_242";
            continuesForModeUI = "textbox_8004_238_264";
            startsAtModeValue = "radio_8004_222_243";
            continuesForModeValue = "radio_8004_238_265";
          }

          if (testCode == "8005")
          {
            startsAtUI = "textbox_8005_223_244";
            continuesForUI = "textbox_8005_240_266";
            startsAtMode = "radio_8005_223_245";
            continuesForMode = "radio_8005_240_267";
            startsAtModeUI = "textbox_8005_224_246";
            continuesForModeUI = "textbox_8005_241_268";
            startsAtModeValue = "radio_8005_224_247";
            continuesForModeValue = "radio_8005_241_269";
          }

          // Radio values are read by prefix, because LoadInternalTemplate gives radio ids an extra
          // "_" plus instance suffix. Text-box values are read by exact id.
          startsAtValue = GetValueFromUIElement(liTestValidation, startsAtUI);
          continuesForValue = GetValueFromUIElement(liTestValidation, continuesForUI);
          var startsAtType = GetValueFromUIElementForRadioButton(liTestValidation, startsAtMode);
          var continuesForType = GetValueFromUIElementForRadioButton(liTestValidation, continuesForMode);
          var startsAtModeText = GetValueFromUIElement(liTestValidation, startsAtModeUI);
          var continuesForModeText = GetValueFromUIElement(liTestValidation, continuesForModeUI);
          var startsAtModeType = GetValueFromUIElementForRadioButton(liTestValidation, startsAtModeValue);
          var continuesForModeType = GetValueFromUIElementForRadioButton(liTestValidation, continuesForModeValue);
          // A start or continue value without its type chosen is reported as a missing StartsAt
          // type. Mode text without its mode type is reported as a missing ContinuesFor type.
          if ((startsAtValue.Length > 0 && startsAtType.Length <= 0) || (continuesForValue.Length > 0 && continuesForType.Length <= 0))
          {
            errCount++;
            errMsg = errMsg + "'StartsAt' type not selected<br/><br/>";
            rstVal = false;
          }
          if ((startsAtModeText.Length > 0 && startsAtModeType.Length <= 0) || (continuesForModeText.Length > 0 && continuesForModeType.Length <= 0))
          {
            errCount++;
            errMsg = errMsg + "'ContinuesFor' type not selected<br/><br/>";
            rstVal = false;
          }
          // The StartsAt format follows its radio. Timecode needs the whole value to match
          // hours:mm:ss with a one-to-three digit fraction, such as "1:05:09.25". The two seconds
          // modes need a non-negative decimal such as "2.5", so "2." fails. Anything else,
          // including no selection, needs digits only; because "^[0-9]*" can match empty, an empty
          // value fails there.
          if (GetValueFromUIElementForRadioButton(liTestValidation, startsAtMode).Equals("Timecode"))
          {
            var matches = Regex.Matches(startsAtValue.Trim(), "[0-9]+[:][0-5]?[0-9][:][0-5]?[0-9][.][0-9][0-9]?[0-9]?");
            if (matches == null || matches.Count <= 0 || matches[0].Value.Length <= 0 || matches[0].Value.Length != startsAtValue.Trim().Length)
            {

              errCount++;
              errMsg = errMsg + "'StartsAt' value is not valid timecode<br/><br/>";
              rstVal = false;
            }
          }
          else if (GetValueFromUIElementForRadioButton(liTestValidation, startsAtMode).Equals("Seconds From Start") || GetValueFromUIElementForRadioButton(liTestValidation, startsAtMode).Equals("Seconds From End"))
          {
            var matches = Regex.Matches(startsAtValue.Trim(), @"^([0-9]*[.])?[0-9]+$");
            if (matches == null || matches.Count <= 0 || matches[0].Value.Length <= 0 || matches[0].Value.Length != startsAtValue.Trim().Length)
            {
              errCount++;
              errMsg = errMsg + "'StartsAt' value is not a float value<br/><br/>";
              rstVal = false;
            }
          }
          else
          {
            var matches = Regex.Matches(startsAtValue.Trim(), "^[0-9]*");
            if (matches == null || matches.Count <= 0 || matches[0].Value.Length <= 0 || matches[0].Value.Length != startsAtValue.Trim().Length)
            {
              errCount++;
              errMsg = errMsg + "'StartsAt' value is not an integer<br/><br/>";
              rstVal = false;
            }
          }
          // The second value is checked only once its mode has been chosen, against the same three
          // formats.
          if (GetValueFromUIElementForRadioButton(liTestValidation, continuesForMode).Length > 0)
          {
            if (GetValueFromUIElementForRadioButton(liTestValidation, continuesForMode).Equals("Timecode"))
            {
              var matches = Regex.Matches(continuesForValue.Trim(), "[0-9]+[:][0-5]?[0-9][:][0-5]?[0-9][.][0-9][0-9]?[0-9]?");
              if (matches == null || matches.Count <= 0 || matches[0].Value.Length <= 0 || matches[0].Value.Length != continuesForValue.Trim().Length)
              {
                errCount++;
                errMsg = errMsg + "Second 'StartsAt' value is not valid timecode<br/><br/>";
                rstVal = false;
              }
            }
            else if (GetValueFromUIElementForRadioButton(liTestValidation, continuesForMode).Equals("Seconds From Start") || GetValueFromUIElementForRadioButton(liTestValidation, continuesForMode).Equals("Seconds From End"))
            {
              var matches = Regex.Matches(continuesForValue.Trim(), @"^([0-9]*[.])?[0-9]+$");
              if (matches == null || matches.Count <= 0 || matches[0].Value.Length <= 0 || matches[0].Value.Length != continuesForValue.Trim().Length)
              {
                errCount++;
                errMsg = errMsg + "'StartsAt' value is not a float value<br/><br/>";
                rstVal = false;
              }
            }
            else
            {
              var matches = Regex.Matches(continuesForValue.Trim(), @"^[0-9]*");
              if (matches == null || matches.Count <= 0 || matches[0].Value.Length <= 0 || matches[0].Value.Length != continuesForValue.Trim().Length)
              {
                errCount++;
                errMsg = errMsg + "Second 'StartsAt' value is not an integer<br/><br/>";
                rstVal = false;
              }
            }
          }
          break;
        }
      case "6003.001":
        {
          if (GetValueFromUIElement(liTestValidation, "textbox_6003.001_94_92").Length > 0 && Convert.ToDouble(GetValueFromUIElement(liTestValidation, "textbox_6003.001_94_92")) > 0)
          {
            errCount++;
            errMsg = errMsg + "'Peak Level' cannot be greater than 0<br/><br/>";
            rstVal = false;
          }
          break;
        }
      case "6003.009":
        {
          if (GetValueFromUIElement(liTestValidation, "textbox_6003.009_198_213").Length > 0 && Convert.ToDouble(GetValueFromUIElement(liTestValidation, "textbox_6003.009_198_213")) > 0)
          {
            errCount++;
            errMsg = errMsg + "'Peak Level' cannot be greater than 0<br/><br/>";
            rstVal = false;
          }
          break;
        }
      case "6011":
        {
          // Same rule for 6011, but parsed with Convert.ToInt32, so a decimal value such as "-1.5"
          // throws instead of being compared.
          if (GetValueFromUIElement(liTestValidation, "textbox_6011_186_200").Length > 0 && Convert.ToInt32(GetValueFromUIElement(liTestValidation, "textbox_6011_186_200")) > 0)
          {
            errCount++;
            errMsg = errMsg + "'Instantaneous - Minimum' cannot be greater than 0<br/><br/>";
            rstVal = false;
          }
          break;
        }
      case "6012":
        {
          // At least one dropout option must be ticked; a ticked option's stored value equals its
          // own name. Minimum duration, release ratio and both audio levels are always required.
          // Maximum duration and attack ratio are required only when the DRTA option is ticked.
          var DropoutOptions_DRTA = "checkbox_6012_264_295_0";
          var DropoutOptions_DWRTA = "checkbox_6012_264_295_1";
          var MinimumDuration = "textbox_6012_258_289";
          var MaximumDuration = "textbox_6012_259_290";
          var ReleaseRatio = "textbox_6012_260_291";
          var AttackRatio = "textbox_6012_261_292";
          var DropoutAudioLevel = "textbox_6012_262_293";
          var AvgAudioLevel = "textbox_6012_263_294";

          int count = 0;
          if (GetValueFromUIElement(liTestValidation, DropoutOptions_DRTA) == "DRTA")
            count++;
          if (GetValueFromUIElement(liTestValidation, DropoutOptions_DWRTA) == "DWRTA")
            count++;

          if (count == 0)
          {
            errCount++;
            errMsg = errMsg + "Please select at least one \"Dropout Option\"<br/><br/>";
            rstVal = false;
          }

          if (GetValueFromUIElement(liTestValidation, MinimumDuration).Length <= 0)
          {
            errCount++;
            errMsg = errMsg + "\"Minimum duration\" is required<br/><br/>";
            rstVal = false;
          }
          if (GetValueFromUIElement(liTestValidation, DropoutOptions_DRTA) == "DRTA")
          {
            if (GetValueFromUIElement(liTestValidation, MaximumDuration).Length <= 0)
            {
              errCount++;
              errMsg = errMsg + "\"Maximum duration\" is required for Option \"Dropout With Return to Audio\"<br/><br/>";
              rstVal = false;
            }
            if (GetValueFromUIElement(liTestValidation, AttackRatio).Length <= 0)
            {
              errCount++;
              errMsg = errMsg + "\"Attack ratio\" is required for Option \"Dropout With Return to Audio\"<br/><br/>";
              rstVal = false;
            }
          }
          if (GetValueFromUIElement(liTestValidation, ReleaseRatio).Length <= 0)
          {
            errCount++;
            errMsg = errMsg + "\"Release Ratio\" is required<br/><br/>";
            rstVal = false;
          }
          if (GetValueFromUIElement(liTestValidation, DropoutAudioLevel).Length <= 0)
          {
            errCount++;
            errMsg = errMsg + "\"Dropout Audio Level\" is required<br/><br/>";
            rstVal = false;
          }
          if (GetValueFromUIElement(liTestValidation, AvgAudioLevel).Length <= 0)
          {
            errCount++;
            errMsg = errMsg + "\"Average Audio Level\" is required<br/><br/>";
            rstVal = false;
          }

          break;
        }
      case "2015":
        {
          // Counts checkbox elements whose value is "MD5" or "SHA-1"; a count of zero is an error.
          // Each value is looked up again by exact id, so a repeated id always reads its first
          // occurrence.
          int noOfChecksSelected = 0;
          foreach (var value in liTestValidation)
          {
            if (value.ID.StartsWith("checkbox_"))
            {
              string HashType = GetValueFromUIElement(liTestValidation, value.ID);
              if (HashType != null)
              {
                if ("MD5".Equals(HashType) || "SHA-1".Equals(HashType))
                  noOfChecksSelected++;
              }
            }
          }

          if (noOfChecksSelected == 0)
          {
            errCount++;
            errMsg = errMsg + "No checkboxes selected<br/><br/>";
            rstVal = false;
          }
          break;
        }
      default:
        rstVal = true;
        break;
    }
    return rstVal;
  }

  /// <summary>
  /// Returns the trimmed value of the first element whose ID starts with the prefix, or an empty
  /// string. The element type is a struct, so Find returns a default value instead of null when
  /// nothing matches. IndexOf of that default is -1, which is how absence is detected.
  /// </summary>
  private static string GetValueFromUIElementForRadioButton(System.Collections.Generic.List<TestItemUIElements> uIElements, string uiElementIndex)
  {
    string value = string.Empty;
    if (uIElements.IndexOf(uIElements.Find(p => p.ID.StartsWith(uiElementIndex))) != -1)
    {
      if (uIElements.Find(p => p.ID.StartsWith(uiElementIndex)).Value.Length > 0)
      {
        value = uIElements.Find(p => p.ID.StartsWith(uiElementIndex)).Value;
      }
    }
    return value.Trim();
  }

  /// <summary>
  /// Exact-ID counterpart of the radio lookup. The same IndexOf check detects absence, and an empty
  /// result means either missing or empty.
  /// </summary>
  private static string GetValueFromUIElement(System.Collections.Generic.List<TestItemUIElements> uIElements, string uiElementIndex)
  {
    string value = string.Empty;
    if (uIElements.IndexOf(uIElements.Find(p => p.ID == uiElementIndex)) != -1)
    {
      if (uIElements.Find(p => p.ID == uiElementIndex).Value.Length > 0)
      {
        value = uIElements.Find(p => p.ID == uiElementIndex).Value;
      }
    }
    return value.Trim();
  }

  /// <summary>
  /// True when the element's value parses as a double within min and max, both inclusive. A
  /// missing, empty or unparsable value gives false. Parsing uses the current culture.
  /// </summary>
  private static bool DoubleRangeValidator(System.Collections.Generic.List<TestItemUIElements> uiElementsFiltered, string elementID, double min, double max)
  {
    double number;
    bool success = Double.TryParse(GetValueFromUIElement(uiElementsFiltered, elementID), out number);
    if (!success || number > max || number < min)
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// Appends one listVal entry to the Setup, with the property named by the argument's XmlName set.
  /// Enum properties go through the XmlEnum lookup; other types store the option's display text
  /// from ExtractTextDescriptionFromEnumText. Errors inside the try are swallowed, and since the
  /// append happens after it, an entry is added even when its property could not be set. Nothing is
  /// added when XmlName is not a writable listVal property.
  /// </summary>
  private static void AddSetupListVal(ref AuroraProfile.QCTests.Setup setupElement, string UIElementValue, TestArgument testUIArg)
  {
    PropertyInfo pSetupListElement = typeof(AuroraProfile.QCTests.listVal).GetProperty(testUIArg.XmlName);
    if (pSetupListElement != null && pSetupListElement.CanWrite)
    {
      AuroraProfile.QCTests.listVal sListElement = new AuroraProfile.QCTests.listVal();
      try
      {
        bool isEnumType = typeof(Enum).IsAssignableFrom(pSetupListElement.PropertyType);

        if (isEnumType)
        {
          var customAttributeField = GetEnumFieldFromXMLCustomAttribute(UIElementValue, pSetupListElement);
          if (customAttributeField != null)
          {
            pSetupListElement.SetValue(sListElement, Enum.Parse(pSetupListElement.PropertyType, customAttributeField.Name), null);
          }
        }
        else
        {
          // Convert.ChangeType acts only as a check here. A value the property type cannot take
          // throws and skips the assignment, while the assignment itself stores the option's
          // display text.
          var tt = Convert.ChangeType(UIElementValue, pSetupListElement.PropertyType);
          // this line extracts the id for the item since we need to pass out only the text portion
          // to the setup element because it will be used in the non-interactive client executable
          pSetupListElement.SetValue(sListElement, ExtractTextDescriptionFromEnumText(testUIArg, UIElementValue), null);
        }

        // Set the isSpecified property as well. eg => endAtMin & endAtMinSpecified
        var pSetupListElementSpec = typeof(AuroraProfile.QCTests.listVal).GetProperty(testUIArg.XmlName + "Specified");
        if (pSetupListElementSpec != null && pSetupListElementSpec.CanWrite)
          pSetupListElementSpec.SetValue(sListElement, true, null);
      }
      catch
      {
      }

      // Arrays cannot grow, so the existing entries are copied to a list, the new one is added and
      // a new array is stored; n entries become n+1.
      if (setupElement.listVal == null)
      {
        var setupValuesArray = new System.Collections.Generic.List<AuroraProfile.QCTests.listVal>();
        setupElement.listVal = setupValuesArray.ToArray();
      }

      var temp = setupElement.listVal.ToList();
      temp.Add(sListElement);
      setupElement.listVal = temp.ToArray();
    }
  }

  /// <summary>
  /// Splits a "~"-joined selection. "a~b~" gives [a, b], "a" gives [a], "" gives a single empty
  /// string, and "~" alone gives an empty array because empty parts are dropped.
  /// </summary>
  private static string[] GetSelectedElements(string UIValue)
  {
    System.Collections.Generic.List<string> elements = new System.Collections.Generic.List<string>();
    if (UIValue.Length > 0 && UIValue.Contains("~"))
      elements = UIValue.Split(new[] { "~" }, StringSplitOptions.RemoveEmptyEntries).ToList();
    if (!UIValue.Contains("~"))
      elements.Add(UIValue);

    return elements.ToArray();
  }

  /// <summary>
  /// Finds the enum member of the property's type that the UI text names. A member that carries
  /// attributes matches only on its XmlEnum name; a member without attributes matches on its own
  /// name. Comparison is case-sensitive, and null is returned when nothing matches. Every attribute
  /// on an attributed member is cast to XmlEnumAttribute, so any other attribute type there throws.
  /// </summary>
  private static System.Reflection.FieldInfo GetEnumFieldFromXMLCustomAttribute(string customAttrValue, PropertyInfo pSetupListElementVal)
  {
    FieldInfo result = null;

    foreach (var element in pSetupListElementVal.PropertyType.GetFields())
    {
      if (element.GetCustomAttributes(true).Length > 0)
      {
        foreach (var customAttr in element.GetCustomAttributes(true))
        {
          XmlEnumAttribute xmlEnumAttribute = (XmlEnumAttribute)customAttr;
          if (xmlEnumAttribute.Name == customAttrValue)
          {
            return result = element;
          }
        }
      }
      else if (element.Name.Equals(customAttrValue))
      {
        return result = element;
      }
    }
    return result;
  }

  /// <summary>
  /// Maps a value back to the matching option's display text. Option values are compared with
  /// spaces removed and case ignored, so "twowords" against the option "Two Words" returns "Two
  /// Words". Without options or a match, the input is returned unchanged.
  /// </summary>
  private static string ExtractTextDescriptionFromEnumText(TestArgument argument, string enumValue)
  {
    if (argument.OptionsList != null && argument.OptionsList.Count > 0)
    {
      if (argument.OptionsList.Exists(p => p.Value.Replace(" ", string.Empty).Trim().ToLower() == enumValue.ToLower()))
      {
        enumValue = argument.OptionsList.Find(p => p.Value.Replace(" ", string.Empty).Trim().ToLower() == enumValue.ToLower()).Value;
      }
    }
    return enumValue;
  }

  /// <summary>
  /// Removes from the profile XML every Test that contains a Setup whose id equals an error's
  /// testId, so only the failing tests are dropped. Each Test is removed from the document element,
  /// so only Tests that are its direct children can go. A removal that throws, for example when one
  /// Test is hit twice, is caught and written to the console. The resolver is cleared, so loading
  /// fetches no external resources.
  /// </summary>
  private static string CorrectTemplateXML(string templateXML, System.Collections.Generic.List<ValidationError> err)
  {
    XmlDocument tempDoc = new XmlDocument();
    tempDoc.XmlResolver = null;
    tempDoc.LoadXml(templateXML);
    foreach (var element in err)
    {
      XmlNodeList nodes = tempDoc.SelectNodes("//Test/Setup[@id=" + (element.testId) + "]");

      foreach (XmlNode node in nodes)
      {
        try
        {
          var root = tempDoc.DocumentElement;
          root.RemoveChild(node.ParentNode);
        }
        catch (System.Exception e)
        {
          System.Console.WriteLine(e.StackTrace);
        }
      }
    }

    templateXML = tempDoc.InnerXml;
    return templateXML;
  }

  /// <summary>
  /// Rewrites both "." and "," to the local separator unless the text already contains it. With ","
  /// as separator, "6003.001" becomes "6003,001". With ".", "1,5" becomes "1.5", but "1,000.5" is
  /// returned unchanged because it already contains a dot.
  /// </summary>
  private static string ConvertToLocalDecimalSperator(string value)
  {
    if (!value.Contains(NumberDecimalSeparator))
    {
      if (value.Contains("."))
      {
        value = value.Replace(".", NumberDecimalSeparator);
      }
      if (value.Contains(","))
      {
        value = value.Replace(",", NumberDecimalSeparator);
      }
    }

    return value;
  }

  #region Web Services

  /// <summary>
  /// Lists a category's items for the client, each flagged with whether its code is already added,
  /// sorted by DisplayOrder. Passing -1 reuses the category remembered in session from the previous
  /// call; any other id is remembered for next time. Auto-fix option lists are filled before
  /// returning.
  /// </summary>
  [WebMethod]
  public static System.Collections.Generic.List<TemplateTest> LoadTemplateTest(int categoryID)
  {
    if (categoryID != -1)
    {
      System.Web.HttpContext.Current.Session["ProfileCurrentCategory"] = categoryID;
    }
    else if (System.Web.HttpContext.Current.Session["ProfileCurrentCategory"] != null)
    {
      // The stored id is read back with Convert.ToInt16, so ids above 32767 throw.
      categoryID = Convert.ToInt16(System.Web.HttpContext.Current.Session["ProfileCurrentCategory"].ToString());
    }

    var addedTests = GetListObject<TestParameters>("ProfileAddedTests");


    System.Collections.Generic.List<TemplateTest> templateTestList = new System.Collections.Generic.List<TemplateTest>();

    System.Collections.Generic.List<Item> TestItemList = GetItemsByCategoryId(categoryID);

    // A copy is sorted so the cached category list keeps its order; the Item objects themselves
    // are shared with the cache.
    System.Collections.Generic.List<Item> tempItemList = new System.Collections.Generic.List<Item>();
    foreach (Item _item in TestItemList)
    {
      tempItemList.Add(_item);
    }

    TestItemList = tempItemList.OrderBy(p => p.DisplayOrder).ToList();

    foreach (var _item in TestItemList)
    {
      var exists = false;
      if (addedTests.Exists(p => p.TestCode == _item.FullTestName))
        exists = true;

      templateTestList.Add(new TemplateTest
      {
        TestEntity = _item,
        TestAdded = exists
      });
    }

    FillAutoFixControlOptions(templateTestList);

    return templateTestList;
  }

  /// <summary>
  /// For items with an auto-fix control, fills each type-10 "autoFixOptions" argument that has at
  /// most one option with every correction-action profile, using the profile name as both Name and
  /// Value. The arguments belong to the cached catalogue items, so the added options persist in
  /// session. Once two or more options exist, the count guard stops later calls from adding them
  /// again.
  /// </summary>
  private static void FillAutoFixControlOptions(System.Collections.Generic.List<TemplateTest> liTests)
  {

    foreach (var autofixTest in liTests.FindAll(t => t.TestEntity.HasAutoFixControl))
    {
      if (autofixTest.TestEntity != null)
      {
        foreach (var testItem in autofixTest.TestEntity.TestList)
        {
          foreach (var arguments in testItem.ArgumentsList)
          {
            if (arguments.UIType == 10)
            {
              switch (arguments.XmlName)
              {
                case "autoFixOptions":
                  if (arguments.OptionsList.Count <= 1)
                  {
                    var profilePresenter = new ProfilePresenter();
                    var profiles = profilePresenter.GetProfilesCorrectionActions();
                    foreach (var profile in profiles)
                    {
                      var profileOption = new Option();
                      profileOption.Name = profile.Name;
                      profileOption.Value = profile.Name;
                      profileOption.Label = string.Empty;
                      profileOption.ID = 0;
                      profileOption.IsSelected = false;
                      arguments.OptionsList.Add(profileOption);
                    }
                  }
                  break;
              }
            }
          }
        }
      }
    }
  }


	/// <summary>
	/// Parses a service label for the client with SplitServiceTypeAndList. "Apply this test for the
	/// service type: Any on service number(s): *" returns type "Any" and list "*".
	/// </summary>
	[WebMethod]
	public static ServicesForTest LoadServiceOptions(string optionName)
	{
		ServicesForTest serviceObject = new ServicesForTest();
		var serviceName = "";
		var serviceType = "";
		TemplateEditorSingle.SplitServiceTypeAndList(optionName, ref serviceName, ref serviceType);
		serviceObject.serviceList = serviceName;
		serviceObject.serviceType = serviceType;
		return serviceObject;
	}


  /// <summary>
  /// Returns all correction-action profiles, plus the one whose name matches optionName ignoring
  /// case. That one is deserialised after the presenter strips loudness correction from its XML.
  /// Profile stays null, and Id unset, when there is no match or the matching profile's XML is
  /// empty.
  /// </summary>
  [WebMethod]
  public static AutoFixOption LoadAutoFixOptions(string optionName)
  {
    var ppresenter = new ProfilePresenter();
    var profiles = ppresenter.GetProfilesCorrectionActions();
    var autoFixOption = new AutoFixOption();
    autoFixOption.Profiles = profiles;
    autoFixOption.Profile = null;
    if (profiles.Count > 0)
    {
      var profile = profiles.Where(items => items.Name.ToLower() == optionName.ToLower()).FirstOrDefault();
      if (profile != null)
      {
        if (!string.IsNullOrEmpty(profile.Xml))
        {
          autoFixOption.Id = profile.Id;
          string profileXml = ppresenter.RemoveLoudnessCorrectionInALC(profile.Xml);
          autoFixOption.Profile = profileXml.XmlDeserialize<global::AuroraProfile.AutoFixCorrection.Profile>();
        }
      }
    }

    return autoFixOption;
  }

  /// <summary>
  /// Loads a correction profile by id and deserialises it through FillAutoFixOption. It returns
  /// null when the presenter yields no profile or the XML does not deserialise.
  /// </summary>
  [WebMethod]
  public static global::AuroraProfile.AutoFixCorrection.Profile LoadAutoFixOption(int optionId)
  {
    var ppresenter = new ProfilePresenter();
    var profile = ppresenter.GetProfileById(optionId);
    return FillAutoFixOption(ppresenter, profile);
  }

  /// <summary>
  /// Resolves the name to an id through the presenter, then loads the profile the same way as
  /// LoadAutoFixOption.
  /// </summary>
  [WebMethod]
  public static global::AuroraProfile.AutoFixCorrection.Profile LoadAutoFixOptionByName(string optionName)
  {
    var ppresenter = new ProfilePresenter();

    var optionId = ppresenter.GetProfileIdByName(optionName);
    var profile = ppresenter.GetProfileById(optionId);

    return FillAutoFixOption(ppresenter, profile);
  }

  /// <summary>
  /// A null profile, or XML that fails to deserialise, gives null. Deserialisation exceptions are
  /// swallowed.
  /// </summary>
  private static global::AuroraProfile.AutoFixCorrection.Profile FillAutoFixOption(ProfilePresenter presenter, ProfileContract profile)
  {
    global::AuroraProfile.AutoFixCorrection.Profile autoFix = null;
    if (profile != null)
    {
      string profileXml = presenter.RemoveLoudnessCorrectionInALC(profile.Xml);
      try
      {
        autoFix = profileXml.XmlDeserialize<global::AuroraProfile.AutoFixCorrection.Profile>();
      }
      catch { }
    }

    return autoFix;
  }

  /// <summary>
  /// Admin-only delete; non-admin callers get OperationStatus false with no message. On success the
  /// deleted id is returned. On failure the presenter's error text, or the exception message, goes
  /// into ErrorDescription.
  /// </summary>
  [WebMethod]
  public static OperationResponse DeleteAutoFixOption(int optionId)
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    if (!IsAdminSession())
    {
      response.OperationStatus = false;
      return response;
    }
    var pp = new ProfilePresenter();
    try
    {
      string error = string.Empty;
      var opStatus = pp.DeleteProfile(optionId, ref error);
      if (opStatus)
      {
        response.OperationStatus = true;
        response.ReturnVariables = new System.Collections.Generic.List<string> { optionId.ToString() };
        response.Heading = "AutoFix option deleted successfully";
        response.Description = "Profile with Id : " + optionId + " was deleted successfully";
      }
      else
      {
        response.OperationStatus = false;
        response.ErrorDescription = error;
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
  /// Builds a correction profile from the posted loudness correction and metering fields and stores
  /// it as XML. An existing name with a positive id updates that profile's XML in place. Otherwise
  /// a new CorrectionActions profile is saved, and any presenter error is returned as the heading.
  /// ReturnVariables carries the name and the stored id.
  /// </summary>
  [WebMethod]
  public static OperationResponse SaveAutoFixOption(int id, string name, string loudnessCorrectionMode, string correctionThreshold,
      string lineModeDRCProfile, string normalizationPeakLimit, string normalizationPeakLimitMeasure, string normalizationTarget,
        string rfModeDRCProfile, string loudnessMeteringMode, string speachThreshold, string truePeakDCBlock, string truePeakEmphasis)
  {
    if (!IsAdminSession())
      return new OperationResponse { Identifier = Guid.NewGuid(), OperationStatus = false };
    var ppresenter = new ProfilePresenter();
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    try
    {
      var profile = new global::AuroraProfile.AutoFixCorrection.Profile();
      profile.name = name;
      profile.DolbySettings = new AuroraProfile.AutoFixCorrection.DolbySettings();
      profile.DolbySettings.DolbyLoudnessCorrection = new global::AuroraProfile.AutoFixCorrection.DolbyLoudnessCorrection();
      profile.DolbySettings.DolbyLoudnessCorrection.mode = loudnessCorrectionMode;
      profile.DolbySettings.DolbyLoudnessCorrection.CorrectionThreshold = correctionThreshold;
      profile.DolbySettings.DolbyLoudnessCorrection.LineModeDRCProfile = lineModeDRCProfile;
      profile.DolbySettings.DolbyLoudnessCorrection.NormalizationPeakLimit = normalizationPeakLimit;
      profile.DolbySettings.DolbyLoudnessCorrection.NormalizationPeakLimitMeasure = normalizationPeakLimitMeasure;
      profile.DolbySettings.DolbyLoudnessCorrection.NormalizationTarget = normalizationTarget;
      profile.DolbySettings.DolbyLoudnessCorrection.RFModeDRCProfile = rfModeDRCProfile;
      profile.DolbySettings.DolbyLoudnessMetering = new global::AuroraProfile.AutoFixCorrection.DolbyLoudnessMetering();
      profile.DolbySettings.DolbyLoudnessMetering.mode = loudnessMeteringMode;
      profile.DolbySettings.DolbyLoudnessMetering.SpeachThreshold = speachThreshold;
      profile.DolbySettings.DolbyLoudnessMetering.TruePeakDCBlock = truePeakDCBlock;
      profile.DolbySettings.DolbyLoudnessMetering.TruePeakEmphasis = truePeakEmphasis;

      var exists = ppresenter.CheckProfileNameExists(name);
      string profileXml = profile.xmlSerialize();
      int profileId = 0;
      // An existing name with id 0 goes to SaveProfile rather than to an update.
      if (exists && id > 0)
      {
        profileId = id;
        ppresenter.UpdateProfileXml(profileId, profileXml);
      }
      else
      {
        string error = string.Empty;
        ppresenter.SaveProfile(0, name, true, (int)IXMEBEX.Aurora.Web.Business.Logic.ProfileType.CorrectionActions, profileXml, ref profileId, ref error);
        if (!String.IsNullOrEmpty(error))
        {
          response.Heading = error;
          response.OperationStatus = false;
          return response;
        }
      }

      response.Heading = "AutoFix Option \"" + name + "\" has been saved";
      response.OperationStatus = true;
      response.ReturnVariables = new System.Collections.Generic.List<string> { name, profileId.ToString() };
    }
    catch (Exception ex)
    {
      response.OperationStatus = false;
      response.Heading = "An error occured while saving the profile, Error :" + ex.Message;
    }
    return response;
  }

  /// <summary>
  /// Adds or updates one test in the session working set. Unless generateOutputMode is "1", the
  /// values are validated first; a failure returns [testCode, total error count, messages] without
  /// touching session. Otherwise the code joins ProfileAddedTests once, the list is re-sorted by
  /// code, and the test's stored UI values are replaced by the submitted ones.
  /// </summary>
  [WebMethod]
  public static OperationResponse AddWithDefaults(string testCode, string testName, System.Collections.Generic.List<TestItemUIElements> uIElements, string generateOutputMode)
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };

    var modifyTestReponse = new ModifyTestReponse();
    var liProfileTestParameters = GetListObject<TestParameters>("ProfileAddedTests");

    string retString = string.Empty;
    retString = testCode;

    if (generateOutputMode != "1")
    {
      int uiErrCount = 0;
      int additionalErrCount = 0;
      string uiErrmsg = string.Empty;
      string addtionalErrmsg = string.Empty;
      var validationStatus = ValidateUIElements(testCode, uIElements, out uiErrCount, out uiErrmsg);
      // &= on bools evaluates both sides, so the custom checks run and report even after the UI
      // checks have failed.
      validationStatus &= TemplateEditorSingle.ValidateTestCustomRequirement(testCode, uIElements, out additionalErrCount, out addtionalErrmsg);
      if (!validationStatus)
      {
        response.OperationStatus = false;
        response.ReturnVariables = new System.Collections.Generic.List<string>();
        response.ReturnVariables.Add(testCode);
        response.ReturnVariables.Add((uiErrCount + additionalErrCount).ToString());
        response.ReturnVariables.Add(uiErrmsg + addtionalErrmsg);
        return response;
      }
    }

    if (!liProfileTestParameters.Exists(p => p.TestCode.Equals(retString)))
      liProfileTestParameters.Add(new TestParameters{ TestCode = retString, TestName = testName });

    // Sorting uses the default string comparer on the code, so "10" sorts before "2". This order
    // is the one GetTestsAdded writes to the profile.
    liProfileTestParameters = liProfileTestParameters.OrderBy(x => x.TestCode).ToList();
    System.Web.HttpContext.Current.Session["ProfileAddedTests"] = liProfileTestParameters;

    modifyTestReponse.liCurrentlyAddedTest = liProfileTestParameters;
    modifyTestReponse.InvokerTestCode = testCode;

    var liModifedUIElements = GetListObject<TestItemUIElements>("ProfileModifiedTestUIElements");
    // Every test code present in the submission loses all its previous values before the new ones
    // are added, so a submission replaces rather than merges. An empty submission clears the
    // values for testCode, leaving only defaults for it.
    if (uIElements.Count > 0)
    {
      foreach (var uiElement in uIElements)
      {
        liModifedUIElements.RemoveAll(p => p.TestCode == uiElement.TestCode);
      }
      foreach (var ele in uIElements)
      {
        liModifedUIElements.Add(ele);
      }
    }
    else
    {
      liModifedUIElements.RemoveAll(p => p.TestCode == testCode);
    }

    // Written back because GetListObject's empty fallback is not stored in session.
    System.Web.HttpContext.Current.Session["ProfileModifiedTestUIElements"] = liModifedUIElements;

    response.OperationStatus = true;
    response.ReturnObjs = new System.Collections.Generic.List<object>();
    response.ReturnObjs.Add(modifyTestReponse);

    return response;
  }

  /// <summary>
  /// Replaces the added-test list with every active item across ProfileDb's categories,
  /// de-duplicated by code and sorted by code. Items are read through GetItemsByCategoryId, so they
  /// come from the session cache for each listed category id. Stored UI values and overrides are
  /// left as they were.
  /// </summary>
  [WebMethod]
  public static OperationResponse AddAllTests()
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };

    var modifyTestReponse = new ModifyTestReponse();

    var categories = ProfileDb.GetCategoryList();
    var categoryItems = new System.Collections.Generic.List<Item>();

    var liProfileTestParameters = new System.Collections.Generic.List<TestParameters>();

    foreach (var cat in categories)
    {
      categoryItems.AddRange(TemplateEditorSingle.GetItemsByCategoryId(cat.CategoryID));
    }

    categoryItems = categoryItems.FindAll(p => p.IsActive);
    foreach (var test in categoryItems)
    {
      if (!liProfileTestParameters.Any(p => p.TestCode == test.FullTestName))
        liProfileTestParameters.Add(new TestParameters { TestCode = test.FullTestName, TestName = test.ItemName });
    }

    liProfileTestParameters = liProfileTestParameters.OrderBy(x => x.TestCode).ToList();
    System.Web.HttpContext.Current.Session["ProfileAddedTests"] = liProfileTestParameters;

    modifyTestReponse.liCurrentlyAddedTest = liProfileTestParameters;
    modifyTestReponse.InvokerTestCode = "All";

    response.OperationStatus = true;
    response.ReturnObjs = new System.Collections.Generic.List<object>();
    response.ReturnObjs.Add(modifyTestReponse);

    return response;
  }

  /// <summary>
  /// Drops a test code and all its stored UI values. Both lists are edited in place inside session,
  /// so nothing is written back. When a key is absent, the edit lands on a throwaway empty list
  /// that has nothing to remove. Overrides stored for the code remain.
  /// </summary>
  [WebMethod]
  public static OperationResponse RemoveTest(string testCode)
  {
    var response = new OperationResponse { OperationStatus = true, Identifier = Guid.NewGuid() };
    try
    {
      ModifyTestReponse modifyTestReponse = new ModifyTestReponse();

      var liProfileTestParameters = TemplateEditorSingle.GetListObject<TestParameters>("ProfileAddedTests");
      if (liProfileTestParameters.Exists(p => p.TestCode.Equals(testCode)))
      {
        liProfileTestParameters.Remove(liProfileTestParameters.Find(p => p.TestCode == testCode));
      }

      modifyTestReponse.liCurrentlyAddedTest = liProfileTestParameters;
      modifyTestReponse.InvokerTestCode = testCode;

      var liModifiedTestUIElements = TemplateEditorSingle.GetListObject<TestItemUIElements>("ProfileModifiedTestUIElements");
      if (liModifiedTestUIElements != null)
        liModifiedTestUIElements.RemoveAll(p => p.TestCode == testCode);

      response.OperationStatus = true;
      response.ReturnObjs = new System.Collections.Generic.List<object>();
      response.ReturnObjs.Add(modifyTestReponse);
    }
    catch
    {
      response.OperationStatus = false;
    }

    return response;
  }

  [WebMethod]
  public static System.Collections.Generic.List<TestItemUIElements> GetTemplateUIElementsValue()
  {
    System.Collections.Generic.List<TestItemUIElements> liModifiedTestUIElements = TemplateEditorSingle.GetListObject<TestItemUIElements>("ProfileModifiedTestUIElements");
    return liModifiedTestUIElements;
  }

  /// <summary>
  /// Returns only the values for one code, across all its instances.
  /// </summary>
  [WebMethod]
  public static System.Collections.Generic.List<TestItemUIElements> GetTemplateUIElementsValueByTestCode(string testCode)
  {
    System.Collections.Generic.List<TestItemUIElements> liModifiedTestUIElements = TemplateEditorSingle.GetListObject<TestItemUIElements>("ProfileModifiedTestUIElements");

    return liModifiedTestUIElements.FindAll(p => p.TestCode == testCode);
  }

  /// <summary>
  /// Returns all override defaults together with the UI values of the requested codes. When no UI
  /// values are stored, the response carries the empty full list instead.
  /// </summary>
  [WebMethod]
  public static TestModificationWithOverrides GetTemplateUIElementsValueByTestCodeList(System.Collections.Generic.List<string> testCodes)
  {
    var liModifiedTestUIElements = new System.Collections.Generic.List<TestItemUIElements>();
    var matchingTestUIElements = new System.Collections.Generic.List<TestItemUIElements>();
    var liTestOverrideDefaults = new System.Collections.Generic.List<TestOverrideDefaults>();
    liModifiedTestUIElements = TemplateEditorSingle.GetListObject<TestItemUIElements>("ProfileModifiedTestUIElements");
    liTestOverrideDefaults = TemplateEditorSingle.GetListObject<TestOverrideDefaults>("ProfileTestOverrideDefaults");
    var responseObj = new TestModificationWithOverrides { liTestOverrideDefaults = liTestOverrideDefaults };
    responseObj.liTestUIelements = liModifiedTestUIElements;
    if (liModifiedTestUIElements.Count > 0)
    {
      matchingTestUIElements.AddRange(liModifiedTestUIElements.FindAll(p => testCodes.Contains(p.TestCode)));
      responseObj.liTestUIelements = matchingTestUIElements;
    }
    return responseObj;
  }

  /// <summary>
  /// Stores one override record posted as a positional string list. Indexes 0 to 21 are shared:
  /// code, pre-roll h/m/s/ms, post-roll h/m/s/ms, spot-check mode and h/m/s/ms, info, warning and
  /// error counts, limit action, black and white level, ignorable ids and the suppress flag.
  /// TestOverrideDefaults mode then reads index 22 as the threshold type. TemplateDefaults mode
  /// reads 22 to 24 as loudness, title card text and location.
  /// </summary>
  [WebMethod]
  public static OperationResponse AddTestOverrideDefaults(string mode, System.Collections.Generic.List<string> testOverrideDefaultValues)
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    response.OperationStatus = true;
    response.ReturnVariables = new System.Collections.Generic.List<string>();

    var key = "";
    // The mode picks the session key, so the two modes are kept in separate lists.
    if (mode.Equals("TestOverrideDefaults"))
    {
      key = "ProfileTestOverrideDefaults";
    }
    if (mode.Equals("TemplateDefaults"))
    {
      key = "ProfileTemplateDefaults";
    }

    var testOverrideDefaults = GetListObject<TestOverrideDefaults>(key);

    var _testOverrideDefaults = new TestOverrideDefaults
    {
      TestCode = testOverrideDefaultValues[0],
      ItemPreRollHRS = testOverrideDefaultValues[1],
      ItemPreRollMIN = testOverrideDefaultValues[2],
      ItemPreRollSEC = testOverrideDefaultValues[3],
      ItemPreRollMSC = testOverrideDefaultValues[4],
      ItemPostRollHRS = testOverrideDefaultValues[5],
      ItemPostRollMIN = testOverrideDefaultValues[6],
      ItemPostRollSEC = testOverrideDefaultValues[7],
      ItemPostRollMSC = testOverrideDefaultValues[8],
      SpotCheck = testOverrideDefaultValues[9],
      SpotCheckItemHRS = testOverrideDefaultValues[10],
      SpotCheckItemMIN = testOverrideDefaultValues[11],
      SpotCheckItemSEC = testOverrideDefaultValues[12],
      SpotCheckItemMSC = testOverrideDefaultValues[13],
      ReportInfo = testOverrideDefaultValues[14],
      ReportWarning = testOverrideDefaultValues[15],
      ReportError = testOverrideDefaultValues[16],
      LimitReachedAction = testOverrideDefaultValues[17],
      BlackLevel = testOverrideDefaultValues[18],
      WhiteLevel = testOverrideDefaultValues[19],
      IgnorableErrorIDs = testOverrideDefaultValues[20],
      SuppressErrorsCompletely = (testOverrideDefaultValues[21] == AuroraProfile.QCTests.IgnoreSpecificErrorsSuppressErrorsCompletely.True.ToString()) ? true : false,
    };

    if (mode.Equals("TemplateDefaults"))
    {
      _testOverrideDefaults.Mode = "TemplateDefaults";
      _testOverrideDefaults.AvgLoundnessDefaults = testOverrideDefaultValues[22];
      _testOverrideDefaults.TitleCardLocTxt = testOverrideDefaultValues[23];
      _testOverrideDefaults.TitleCardLoc = testOverrideDefaultValues[24];
    }

    if (mode.Equals("TestOverrideDefaults"))
    {
      _testOverrideDefaults.ThresholdType = testOverrideDefaultValues[22];
    }

    // Struct equality removes the first record equal to the found one, which is that same record,
    // so each code keeps a single record per list.
    if (testOverrideDefaults.Exists(p => p.TestCode == testOverrideDefaultValues[0]))
    {
      testOverrideDefaults.Remove(testOverrideDefaults.Find(p => p.TestCode == testOverrideDefaultValues[0]));
    }

    testOverrideDefaults.Add(_testOverrideDefaults);

    System.Web.HttpContext.Current.Session[key] = testOverrideDefaults;

    // For test overrides, the response also says whether the test is already in ProfileAddedTests,
    // as [mode, code, "TestAlreadyAdded" or "TestNotAdded"].
    if (mode.Equals("TemplateDefaults"))
    {
      response.ReturnVariables.Add("TemplateDefaults");
    }
    else
    {
      response.ReturnVariables.Add("TestOverrideDefaults");
      var liProfileTestParameters = TemplateEditorSingle.GetListObject<TestParameters>("ProfileAddedTests");
      if (liProfileTestParameters.Exists(p => p.TestCode == _testOverrideDefaults.TestCode))
      {
        response.ReturnVariables.Add(_testOverrideDefaults.TestCode);
        response.ReturnVariables.Add("TestAlreadyAdded");
      }
      else
      {
        response.ReturnVariables.Add(_testOverrideDefaults.TestCode);
        response.ReturnVariables.Add("TestNotAdded");
      }
    }

    return response;
  }

  /// <summary>
  /// Returns the stored override for a code, or built-in defaults with a null TestCode.
  /// AddSetupDefaults reads that null TestCode as "no override". The same fallback serves as the
  /// reference values when code "-1" has no entry.
  /// </summary>
  [WebMethod]
  public static TestOverrideDefaults GetTestOverrideDefaultsByTestCode(string testCode)
  {
    var testOverrideDefaults = TemplateEditorSingle.GetListObject<TestOverrideDefaults>("ProfileTestOverrideDefaults");

    if (testOverrideDefaults.Exists(p => p.TestCode == testCode))
    {
      return testOverrideDefaults.Find(p => p.TestCode == testCode);
    }

    return new TestOverrideDefaults
    {
      TestCode = null,
      BlackLevel = "16",
      WhiteLevel = "235",
      ItemPostRollHRS = "00",
      ItemPostRollMIN = "00",
      ItemPostRollMSC = "000",
      ItemPostRollSEC = "00",
      ItemPreRollHRS = "00",
      ItemPreRollMIN = "00",
      ItemPreRollMSC = "000",
      ItemPreRollSEC = "00",
      ReportError = "100",
      ReportInfo = "0",
      ReportWarning = "0",
      ThresholdType = "0",
      LimitReachedAction = "2",
      SpotCheck = "NoSpotCheck",
      SpotCheckItemHRS = "00",
      SpotCheckItemMIN = "00",
      SpotCheckItemMSC = "000",
      SpotCheckItemSEC = "30",
      IgnorableErrorIDs = "",
      SuppressErrorsCompletely = false
    };
  }

  [WebMethod]
  public static int GetAddedTestCount()
  {
    var addedTestsList = GetListObject<TestParameters>("ProfileAddedTests");

    return addedTestsList.Count;
  }

  /// <summary>
  /// Runs file read, default conditions, audio layout and QC test validation and merges their
  /// messages. Any failing part sets OperationStatus to false and adds its heading, underlined. The
  /// corrected audio location is pushed into the session audio map first, so the audio check sees
  /// the posted value.
  /// </summary>
  [WebMethod(EnableSession = true)]
  public static OperationResponse ValidateTemplate(int templateId, string templateName,
      FileReadCondInputs fileRead, DefaultConditionInputs defaultCond, AudioLayoutsInputs audioLayout)
  {
    if (System.Web.HttpContext.Current.Session["asm_profile"] != null)
    {
      var refreshedProfile = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      refreshedProfile.CorrectedAudioFilesLocationPath = audioLayout.correctedAudioFilesLocationValue;
    }

    var response = new OperationResponse();
    response.Identifier = Guid.NewGuid();
    response.OperationStatus = true;
    response.ReturnVariables = new System.Collections.Generic.List<string>();

    var response4FileRead = FileReadConditionsEditor.ValidateFileReadBranch(fileRead.id, fileRead.name, fileRead.templatePostRoll, fileRead.templatePreRoll, fileRead.templateSpotCheck, fileRead.templateSpotCheckMode, fileRead.somEom, fileRead.Visibility);
    if (!response4FileRead.OperationStatus)
    {
      response.OperationStatus = response4FileRead.OperationStatus;
      response.ReturnVariables.Add("<u>" + response4FileRead.Heading + " </u><br>");
    }

    var defCon = DefaultConditionsEditor.ValidateDefaultCon(defaultCond);

    if (!defCon.OperationStatus)
    {
      response.OperationStatus = defCon.OperationStatus;
      response.ReturnVariables.Add("<u>" + defCon.Heading + " </u><br>");
    }

    var audioLayOut = AudioLayoutEditor.AudioLayout_Validate();

    // The audio check returns a list whose first entry is not shown and whose further entries are
    // messages; a single entry means valid. With three entries, the header is added, then entry 1,
    // then entry 2 with a trailing break, and entries 1 and 2 also go to ReturnObjs.
    if (audioLayOut.Count > 1)
    {
      int globalCount = audioLayOut.Count;
      response.OperationStatus = false;
      response.ReturnVariables.Add("<u>Audio Layout and Reporting is invalid</u>");
      response.ReturnObjs = new List<object>();
      for (int i = 1; i < globalCount; i++)
      {
        if (i == globalCount - 1)
        {
          response.ReturnVariables.Add(audioLayOut[i] + "<br>");
        }
        else
        {
          response.ReturnVariables.Add(audioLayOut[i]);
        }

        response.ReturnObjs.Add(audioLayOut[i]);
      }
    }

    var qtRes = ValidateQCBranch(templateName);
    if (!qtRes.OperationStatus)
    {
      response.OperationStatus = qtRes.OperationStatus;
      response.ReturnVariables.AddRange(qtRes.ReturnVariables);
    }

    // The heading reports success only when all four parts passed; the audio part passes only with
    // exactly one entry.
    if (response4FileRead.OperationStatus && defCon.OperationStatus && qtRes.OperationStatus && audioLayOut.Count == 1)
    {
      response.Heading = "Validation success";
    }
    else
    {
      response.Heading = "Validation failed for the template.";
    }

    return response;
  }


  /// <summary>
  /// Saves the template's four branches, then the template row that references them. The QC branch
  /// is saved under the name plus "_Invisible_QC". Each other branch either uses the id the client
  /// picked or is saved as an invisible branch, which updates the template's current invisible
  /// branch when an existing template is saved again. A branch failure returns at once and keeps
  /// branches already saved. Invisible branches replaced by a picked branch are deleted only after
  /// the template itself is saved.
  /// </summary>
  [WebMethod(EnableSession = true)]
  public static OperationResponse SaveTemplate(int templateId, string templateName,
      FileReadCondInputs fileRead, DefaultConditionInputs defaultCond, AudioLayoutsInputs audioLayout)
  {
    if (!IsAdminSession())
      return new OperationResponse { Identifier = Guid.NewGuid(), OperationStatus = false };
    var pp = new ProfilePresenter();
    var tp = new TemplatePresenter();
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    int templateAudioReportId = -1;
    int templateDefaultId = -1;
    int templateFileReadId = -1;
    int profileQcTestsId = -1;

    int transferedFileReadProfileId = -1;
    int transferedDefaultCondProfileId = -1;
    int transferedAudioReportProfileId = -1;

    ProfileTemplateContract template = null;
    try
    {
      // A positive id means an existing template is being saved again, so its current branches are
      // fetched to decide what to update or replace.
      var isPostBackRender = (templateId > 0) ? true : false;
      if (isPostBackRender)
        template = tp.GetTemplateById(templateId);

      var qcBranchName = templateName + @"_Invisible_QC";
      var qtRes = SaveQCBranch(qcBranchName);
      if (qtRes.OperationStatus)
      {
        // Branch saves return [name, id]; index 1 is the stored id.
        var ss = qtRes.ReturnVariables[1];
        profileQcTestsId = Int32.Parse(ss);
      }
      else
      {
        EventLogger.WriteToEventLog("An Error occured while saving the QC Branch for template " + templateName, "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
        response.OperationStatus = qtRes.OperationStatus;
        response.Heading = qtRes.Heading;
        return response;
      }

      // The client picked a stored branch. If the template's current file read branch is
      // invisible, it is remembered for deletion after a successful save.
      if (fileRead.id > 0)
      {
        templateFileReadId = fileRead.id;
        if (isPostBackRender && template.ProfileFileRead != null && !template.ProfileFileRead.Visibility)
          transferedFileReadProfileId = template.ProfileFileRead.Id;
      }
      else
      {
        var updateId = 0;
        var fileReadOutputBranchName = templateName + @"_Invisible_FileRead";
        // Reuses the existing invisible branch's id and name, so that branch is updated in place
        // instead of a second one being created.
        if (isPostBackRender && template != null && !template.ProfileFileRead.Visibility)
        {
          updateId = template.ProfileFileReadId;
          fileReadOutputBranchName = template.ProfileFileRead.Name;
        }

        var fileReadResult = SaveFileReadBranch(updateId, fileReadOutputBranchName, fileRead.templatePostRoll, fileRead.templatePreRoll, fileRead.templateSpotCheck, fileRead.templateSpotCheckMode, fileRead.somEom, fileRead.Visibility);
        if (fileReadResult.OperationStatus)
        {
          var ss = fileReadResult.ReturnVariables[1];
          templateFileReadId = Int32.Parse(ss);
        }
        else
        {
          EventLogger.WriteToEventLog("An Error occured while saving the File Read Branch for template " + templateName, "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
          response.OperationStatus = fileReadResult.OperationStatus;
          response.Heading = "An Error occured while saving the template : " + templateName;
          return response;
        }
      }

      if (defaultCond.Id > 0)
      {
        templateDefaultId = defaultCond.Id;
        if (isPostBackRender && template.ProfileDefault != null && !template.ProfileDefault.Visibility)
          transferedDefaultCondProfileId = template.ProfileDefault.Id;
      }
      else
      {
        var updateId = 0;
        var defaultConBranchName = templateName + @"_Invisible_DefaultCond";
        if (isPostBackRender && template != null && !template.ProfileDefault.Visibility)
        {
          updateId = template.ProfileDefaultId;
          defaultConBranchName = template.ProfileDefault.Name;
        }

        // The input object itself carries the id and name into SaveDefaultCon.
        defaultCond.Id = updateId;
        defaultCond.Name = defaultConBranchName;
        var defCondRes = SaveDefaultCon(defaultCond);

        if (defCondRes.OperationStatus)
        {
          var ss = defCondRes.ReturnVariables[1];
          templateDefaultId = Int32.Parse(ss);
        }
        else
        {
          EventLogger.WriteToEventLog("An Error occured while saving the Default Conditions Branch for template " + templateName, "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
          response.OperationStatus = defCondRes.OperationStatus;
          response.Heading = "An Error occured while saving the template : " + templateName;
          return response;
        }
      }

      if (audioLayout.id > 0)
      {
        templateAudioReportId = audioLayout.id;
        if (isPostBackRender && template.ProfileAudioReport != null && !template.ProfileAudioReport.Visibility)
          transferedAudioReportProfileId = template.ProfileAudioReport.Id;
      }
      else
      {
        var updateId = 0;
        var audioReportBranchName = templateName + @"_Invisible_AudioLayout";
        if (isPostBackRender && template != null && !template.ProfileAudioReport.Visibility)
        {
          updateId = template.ProfileAudioReportId;
          audioReportBranchName = template.ProfileAudioReport.Name;
        }

        var audioResult = SaveAudioLayout(updateId,
            audioReportBranchName,
            audioLayout.correctedAudioFilesLocationValue, audioLayout.Visibility);

        if (audioResult.OperationStatus)
        {
          var ss = audioResult.ReturnVariables[1];
          templateAudioReportId = Int32.Parse(ss);
        }
        else
        {
          EventLogger.WriteToEventLog("An Error occured while saving the Audio Layout Branch for template " + templateName, "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
          response.OperationStatus = audioResult.OperationStatus;
          response.Heading = "An Error occured while saving the template : " + templateName;
          return response;
        }
      }

      var retRes = SaveTemplateInDB(templateId, templateName,
          templateAudioReportId, templateDefaultId, profileQcTestsId, templateFileReadId);

      // Cleanup runs only after the template references the new branches. A failed delete is
      // logged and does not fail the save.
      if (retRes.OperationStatus)
      {
        // cleanup unused transfered profiles
        if (transferedFileReadProfileId != -1)
        {
          var error = "";
          var retVal = pp.DeleteProfile(transferedFileReadProfileId, ref error);
          if (!retVal)
          {
            EventLogger.WriteToEventLog("Failed to delete the invisble branch id " + transferedFileReadProfileId + " while saving the template", "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
          }
        }

        if (transferedDefaultCondProfileId != -1)
        {
          var error = "";
          var retVal = pp.DeleteProfile(transferedDefaultCondProfileId, ref error);
          if (!retVal)
          {
            EventLogger.WriteToEventLog("Failed to delete the invisble branch id " + transferedDefaultCondProfileId + " while saving the template", "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
          }
        }

        if (transferedAudioReportProfileId != -1)
        {
          var error = "";
          var retVal = pp.DeleteProfile(transferedAudioReportProfileId, ref error);
          if (!retVal)
          {
            EventLogger.WriteToEventLog("Failed to delete the invisble branch id " + transferedAudioReportProfileId + " while saving the template", "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
          }
        }

        response.Heading = "Template \"" + templateName + "\" has been saved";
        response.OperationStatus = true;
        response.ReturnVariables = new System.Collections.Generic.List<string> { retRes.ReturnVariables[0], retRes.ReturnVariables[1] };
      }
      else
      {
        EventLogger.WriteToEventLog("An Error occured while saving the template " + templateName, "Web.UI",
              System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
        response.OperationStatus = retRes.OperationStatus;
        response.Heading = retRes.Heading;
      }
    }
    catch (Exception ex)
    {
      response.OperationStatus = false;
      response.Heading = "An error occured while saving the template, Error :" + ex.Message;
    }
    return response;
  }

  /// <summary>
  /// Serialises the session's added tests into a QC profile and stores it under the given name. The
  /// profile with that name is updated when one exists; otherwise a new QCTests profile is saved.
  /// Returns [name, id] for SaveTemplate, and presenter errors come back as the heading.
  /// </summary>
  [WebMethod(EnableSession = true)]
  public static OperationResponse SaveQCBranch(string templateName)
  {
    if (!IsAdminSession())
      return new OperationResponse { Identifier = Guid.NewGuid(), OperationStatus = false };
    var ppresenter = new ProfilePresenter();
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    try
    {
      var qcTestsProfile = GetProfileFromMemory(templateName);

      var exists = ppresenter.CheckProfileNameExists(templateName);
      var id = ppresenter.GetProfileIdByName(templateName);

      string profileXml = qcTestsProfile.xmlSerialize();
      int profileId = 0;

      // The id is looked up by name, so an existing profile of that name is updated in place.
      if (exists && id > 0)
      {
        profileId = id;
        ppresenter.UpdateProfileXml(profileId, profileXml, false);
      }
      else
      {
        var pErr = string.Empty;
        ppresenter.SaveProfile(0, templateName, true, (int)IXMEBEX.Aurora.Web.Business.Logic.ProfileType.QCTests, profileXml, false, ref profileId, ref pErr);
        if (!String.IsNullOrEmpty(pErr))
        {
          response.Heading = pErr;
          response.OperationStatus = false;
          return response;
        }
      }

      response.Heading = "Profile \"" + templateName + "\" has been saved";
      response.OperationStatus = true;
      response.ReturnVariables = new System.Collections.Generic.List<string> { templateName, profileId.ToString() };
    }
    catch (Exception ex)
    {
      response.OperationStatus = false;
      response.Heading = "An error occured while saving the profile, Error :" + ex.Message;
    }
    return response;
  }

  /// <summary>
  /// Builds the template XML from the four branch ids and stores it. It updates the existing
  /// template when the name exists and an id is given, and otherwise saves a new one. Returns
  /// [name, template id].
  /// </summary>
  public static OperationResponse SaveTemplateInDB(int id, string name, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
  {
    var tpresenter = new TemplatePresenter();
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    try
    {
      // Runs before anything is written, so a name clash with one of the chosen branches leaves
      // stored templates untouched.
      if (tpresenter.CheckTemplateHasBranchWithName(name, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId))
      {
        response.OperationStatus = false;
        response.Heading = "Cannot reuse the template name that is already selected for ‘File Read Conditions’, or ‘Default Conditions’ or ‘Audio Layout and Reporting’";
        return response;
      }

      var template = new global::AuroraProfile.Template.Template();
      template.name = name;
      template.Branches = FillTemplate(profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);

      var exists = tpresenter.CheckTemplateNameExists(name);
      string templateXml = template.xmlSerialize();
      int templateId = 0;
      if (exists && id > 0)
      {
        templateId = id;
        tpresenter.UpdateTemplateXml(templateId, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
      }
      else
      {
        string error = string.Empty;
        tpresenter.SaveTemplate(0, name, true, templateXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId, ref templateId, ref error);
      }

      response.Heading = "Template \"" + name + "\" has been saved";
      response.OperationStatus = true;
      response.ReturnVariables = new System.Collections.Generic.List<string> { name, templateId.ToString() };
    }
    catch (Exception ex)
    {
      response.OperationStatus = false;
      response.Heading = "An error occured while saving the Template, Error :" + ex.Message;
    }
    return response;
  }

  /// <summary>
  /// Each branch id becomes a reference to that profile's file name. Ids of zero or less, and
  /// profiles the presenter does not return, leave that branch null.
  /// </summary>
  private static Branches FillTemplate(int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
  {
    var branches = new Branches
    {
      AudioLayoutAndReporting = GetBranchDetail(profileAudioReportId),
      DefaultConditions = GetBranchDetail(profileDefaultId),
      FileReadConditions = GetBranchDetail(profileFileReadId),
      QCTests = GetBranchDetail(profileQcTestsId)
    };

    return branches;
  }

  /// <summary>
  /// The reference is the profile name plus ".xml"; for example, a profile named
  /// "Clip_Invisible_QC" gives "Clip_Invisible_QC.xml".
  /// </summary>
  private static branch GetBranchDetail(int profileId)
  {
    branch profileDetail = null;
    if (profileId > 0)
    {
      var pp = new ProfilePresenter();
      var profile = pp.GetProfileById(profileId);
      if (profile != null)
      {
        profileDetail = new branch
        {
          file = profile.Name + ".xml"
        };
      }
    }
    return profileDetail;
  }

  /// <summary>
  /// Builds an in-memory QC template named profileName from the session's added tests and stored
  /// values. Nothing is saved here.
  /// </summary>
  private static global::AuroraProfile.QCTests.Template GetProfileFromMemory(string profileName)
  {
    var template = new global::AuroraProfile.QCTests.Template
    {
      name = profileName,
      Test = GetTestsAdded()
    };

    return template;
  }

  [WebMethod]
  public static OperationResponse LoadTemplate(int templateID)
  {
    var fixTemplate = false;
    return LoadInternalTemplate(templateID, fixTemplate);
  }

  /// <summary>
  /// Looks the name up in profileDictionary. An unknown name gives id 0, which is then loaded like
  /// any other id.
  /// </summary>
  [WebMethod]
  public static OperationResponse LoadTemplateByName(string templateName)
  {

    var templateId = profileDictionary.FirstOrDefault(p => p.Value == templateName).Key;

    return LoadInternalTemplate(templateId, false);
  }

  /// <summary>
  /// Loads a stored template into the editor. It fills the other three branches into the response,
  /// checks them, and validates the QC profile, dropping failing tests when fixTemplate is true. On
  /// success it rebuilds ProfileAddedTests, ProfileModifiedTestUIElements and
  /// ProfileTestOverrideDefaults from the profile's Setup elements. The UI ids created here are the
  /// ones FillSetupElement and the validators read, so both sides must agree on the prefix and id
  /// scheme.
  /// </summary>
  [WebMethod]
  public static OperationResponse LoadInternalTemplate(int templateID, bool fixTemplate)
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    var tpresenter = new TemplatePresenter();
    var ppresenter = new ProfilePresenter();

    var templateLoadResponse = new TemplateLoadResponse();
    ProfileTemplateContract template = tpresenter.GetTemplateById(templateID);

    templateLoadResponse.templateId = template.Id.ToString();
    templateLoadResponse.templateName = template.Name;

    FileReadConditionsEditor.LoadFileReadBranchDetails(template.ProfileFileReadId, ppresenter, ref templateLoadResponse);
    DefaultConditionsEditor.LoadDefaultCondBranchDetails(template.ProfileDefaultId, ppresenter, ref templateLoadResponse);
    AudioLayoutEditor.LoadAudioLayoutBranchDetails(template.ProfileAudioReportId, ppresenter, ref templateLoadResponse);

    var branchValidations = new List<string>();

    // Branch problems are collected and reported, but they do not stop the load.
    string fileReadValidation;
    if (!FileReadConditionsEditor.ValidateFileReadBranchDetails(template.ProfileFileReadId, ppresenter, out fileReadValidation))
      branchValidations.Add("<u>" + fileReadValidation + " </u><br>");

    string defaultCondValidation;
    if (!DefaultConditionsEditor.ValidateDefaultCondBranchDetails(template.ProfileDefaultId, ppresenter, out defaultCondValidation))
      branchValidations.Add("<u>" + defaultCondValidation + " </u><br>");

    string auduoLayoutValidation;
    if (!AudioLayoutEditor.ValidateAudioLayoutDetails(template.ProfileAudioReportId, ppresenter, out auduoLayoutValidation))
      branchValidations.Add("<u>" + auduoLayoutValidation + " </u><br>");

    var profileQcTestsId = template.ProfileQcTestsId;
    var qcTestsProfile = ppresenter.GetProfileById(profileQcTestsId);

    if (qcTestsProfile == null)
    {
      response.OperationStatus = false;
      response.ErrorDescription = "Profile is not found.";
      return response;
    }

    string profileXml = qcTestsProfile.Xml;
    // Profiles of the QCTests type pass through OrganizeOldTests, and the rewritten XML is used
    // when it reports a change.
    if ((int)IXMEBEX.Aurora.Web.Business.Logic.ProfileType.QCTests == qcTestsProfile.ProfileTypeId)
    {
      string newProfileXML = string.Empty;
      var sortedTest = ppresenter.OrganizeOldTests(qcTestsProfile.ProfileTypeId, profileXml, ref newProfileXML);

      if (sortedTest)
        profileXml = newProfileXML;
    }

    // Profiles whose name contains "-branch.QCTests-Out" get one validation pass here. They are
    // repaired when fixTemplate is true; otherwise the grouped errors are returned together with
    // the template id.
    if (qcTestsProfile.Name.Contains("-branch.QCTests-Out"))
    {
      // this is the out profile, no more validation
      var err = new System.Collections.Generic.List<ValidationError>();
      if (!ppresenter.ValidateProfileXml(profileXml, ref err, IXMEBEX.Aurora.Web.Business.Logic.ProfileType.QCTests))
      {
        if (fixTemplate)
        {
          profileXml = CorrectTemplateXML(profileXml, err);
        }
        else
        {
          response.OperationStatus = false;
          response.Heading = "There are " + err.Count + " error(s). This profile is not valid.";
          response.ReturnVariables = new System.Collections.Generic.List<string>();

          var groupedErrors = GetGroupedErrors(err);
          var errorstring = (err.Count == 1) ? "error" : "errors";

          response.ReturnVariables.Add(templateID.ToString());

          response.ReturnVariables.Add("<u>" + err.Count + " " + errorstring + " found</u><br>");
          foreach (DictionaryEntry testFields in groupedErrors)
          {
            response.ReturnVariables.Add("<u>Test " + testFields.Key + "</u><br/>" + testFields.Value);
          }

          return response;
        }
      }
    }
    else if (fixTemplate)
    {
      var err = new System.Collections.Generic.List<ValidationError>();
      if (!ppresenter.ValidateProfileXml(profileXml, ref err, IXMEBEX.Aurora.Web.Business.Logic.ProfileType.QCTests))
      {
        profileXml = CorrectTemplateXML(profileXml, err);
      }
    }
    // Final validation after any repair. Failing with fixTemplate true means the repair was not
    // enough. Otherwise the errors are grouped by test and the branch messages are appended.
    var validationEr = new System.Collections.Generic.List<ValidationError>();
    if (!ppresenter.ValidateProfileXml(profileXml, ref validationEr, IXMEBEX.Aurora.Web.Business.Logic.ProfileType.QCTests))
    {
      if (fixTemplate)
      {
        response.OperationStatus = false;
        response.ErrorDescription = "Failed to fix the template. Please create a new template.";
        return response;
      }
      else
      {

        response.OperationStatus = false;
        response.ReturnVariables = new System.Collections.Generic.List<string>();

        var errorstring = (validationEr.Count == 1) ? "error" : "errors";

        response.ReturnVariables.Add(templateID.ToString());

        response.ReturnVariables.Add("<u>" + validationEr.Count + " " + errorstring + " found</u><br>");

        var groupedErrors = GetGroupedErrors(validationEr);
        foreach (DictionaryEntry testFields in groupedErrors)
        {
          response.ReturnVariables.Add("<u>Test " + testFields.Key + "</u><br/>" + testFields.Value);
        }

        // Appended branches validation error
        if (branchValidations.Count > 0)
        {
          response.ReturnVariables.AddRange(branchValidations);
        }

        return response;
      }
    }

    response.OperationStatus = true;

    #region Rehydrate Session Variables
    // ReturnVariables becomes [name, id] of the template as stored; a lookup failure is swallowed
    // here.
    try
    {
      var savedTemplge = tpresenter.GetTemplateById(templateID);
      var templName = new List<string>();
      templName.Add(savedTemplge.Name);
      templName.Add(savedTemplge.Id.ToString());
      response.ReturnVariables = templName;
    }
    catch (Exception ex)
    {
      ex.ToString();
    }

    var qcTests = profileXml.XmlDeserialize<global::AuroraProfile.QCTests.Template>();
    if (qcTests == null)
    {
      response.OperationStatus = false;
      response.ErrorDescription = "Profile is not found.";
      return response;
    }


    if (branchValidations.Count > 0)
    {
      response.ReturnVariables.AddRange(branchValidations);
    }

    var addedTests = new System.Collections.Generic.List<TestParameters>();
    var modifiedTestUI = new System.Collections.Generic.List<TestItemUIElements>();
    var testOverrides = new System.Collections.Generic.List<TestOverrideDefaults>();

    // Each Setup j of each Test yields values tagged with instance number j, matching how
    // GetSetupElement numbers instances on save. The Setup id is printed in the current culture
    // and the local separator is swapped for ".", so 6003,001 becomes the code "6003.001".
    foreach (var test in qcTests.Test)
    {
      for (int j = 0; j < test.Setup.Length; j++)
      {
        var setupElements = new System.Collections.Generic.List<string>();

        var testID = test.Setup[j].id.ToString().Replace(NumberDecimalSeparator, ".");
        // A code enters the added list once, however many Setups it has.
        if (!addedTests.Any(t => t.TestCode == testID))
        {
          addedTests.Add(new TestParameters { TestCode = testID, TestName = GetTestNameFromCode(testID) });
        }

        if (System.Web.HttpContext.Current.Session["ProfileCategoryItems"] != null)
        {
          var categories = ProfileDb.GetCategoryList();

          foreach (ItemCategory cat in categories)
          {
            foreach (Item item in cat.ItemsList)
            {
              if (item.FullTestName == testID)
              {
                foreach (var ce in item.TestList)
                {
                  foreach (var argument in ce.ArgumentsList)
                  {
                    // attrSet says whether the profile actually sets this argument. Scalar
                    // arguments use "<XmlName>Specified" on the Setup. List-style arguments (types
                    // 2 and 7, and 3 or 14 unless "insvalue") count as set when any listVal entry
                    // has that flag. If reading fails, the flag stays true.
                    var attrSet = true;
                    try
                    {
                      var useListValues = true;
                      if ((argument.UIType != 3 && argument.UIType != 14) || argument.XmlNameOptions.Equals("insvalue"))
                      {
                        if (argument.UIType != 2 && argument.UIType != 7)
                        {
                          attrSet = Convert.ToBoolean((test.Setup[j].GetPropValue(argument.XmlName + "Specified")).ToString());
                          useListValues = false;
                        }
                      }

                      if (useListValues)
                      {
                        foreach (var instance in test.Setup[j].listVal)
                        {
                          attrSet = Convert.ToBoolean((instance.GetPropValue(argument.XmlName + "Specified")).ToString());
                          if (attrSet)
                            break;
                        }
                      }
                    }
                    catch { }
                    // UI ids are a prefix plus "code_testId_argumentId", as in
                    // textbox_6011_186_200. Radio ids also get "_" plus j+1, which is why the
                    // custom validator reads radios by prefix.
                    var elementId = testID + "_" + ce.TestId + "_" + argument.TestArgId;
                    if (argument.UIType == 8 || argument.UIType == 10)
                    {
                      var id = "dropbox_";
                      var value = test.Setup[j].GetPropValue(argument.XmlName).ToString();
                      if (attrSet)
                      {
                        modifiedTestUI.Add(new TestItemUIElements
                        {
                          ID = id + elementId,
                          ItemTestName = "TestItemName",
                          TestCode = testID,
                          Value = value,
                          ArgumentID = argument.TestArgId,
                          InstanceNumber = j
                        });
                      }
                    }
                    if (argument.UIType == 1 || argument.UIType == 4
                            || argument.UIType == 5)
                    {
                      var id = "";
                      if (argument.UIType == 1)
                      {
                        id = "textbox_";
                      }

                      if (argument.UIType == 4)
                      {
                        id = "radio_";
                        elementId = elementId + "_" + (j + 1);
                      }
                      if (argument.UIType == 5)
                      {
                        id = "dropdown_";
                      }
                      var value = "";
                      // For "replace", the value comes from the first of the Eq, Max and Min
                      // variants whose Specified flag is set.
                      if (argument.XmlNameOptions == "replace")
                      {
                        bool valueFound = false;
                        if (!valueFound && (bool)test.Setup[j].GetPropValue(argument.XmlName.Replace("*", "Eq") + "Specified"))
                        {
                          value = test.Setup[j].GetPropValue(argument.XmlName.Replace("*", "Eq")).ToString();
                          valueFound = true;
                        }
                        if (!valueFound && (bool)test.Setup[j].GetPropValue(argument.XmlName.Replace("*", "Max") + "Specified"))
                        {
                          value = test.Setup[j].GetPropValue(argument.XmlName.Replace("*", "Max")).ToString();
                          valueFound = true;
                        }
                        if (!valueFound && (bool)test.Setup[j].GetPropValue(argument.XmlName.Replace("*", "Min") + "Specified"))
                        {
                          value = test.Setup[j].GetPropValue(argument.XmlName.Replace("*", "Min")).ToString();
                          valueFound = true;
                        }
                      }
                      // Combined arguments split the stored text on the separator. The argument
                      // that owns the separator takes the part before it and its partner the part
                      // after, so "5|10" gives "5" and "10". The partner takes the separator from
                      // the sibling argument with the same XmlName.
                      if (argument.XmlNameOptions.Equals("combine") && argument.UIType == 1)
                      {
                        value = test.Setup[j].GetPropValue(argument.XmlName).ToString();
                        var separatorValue = "";
                        if (!string.IsNullOrEmpty(argument.Separator))
                        {
                          separatorValue = argument.Separator;
                        }
                        else
                        {
                          separatorValue = ce.ArgumentsList.Find(p => p.XmlName == argument.XmlName && !string.IsNullOrEmpty(p.Separator) && p.XmlNameOptions == "combine").Separator;
                        }
                        if (value.Contains(separatorValue))
                        {
                          var combinedValues = value.Split(new[] { separatorValue }, StringSplitOptions.None);
                          if (combinedValues != null && combinedValues.Length >= 2)
                          {
                            if (!string.IsNullOrEmpty(argument.Separator))
                            {
                              value = combinedValues[0];
                            }
                            else
                            {
                              value = combinedValues[1];
                            }
                          }
                        }
                      }

                      // Time arguments rebuild the text from HRS, MIN, SEC and MSC; 1, 2, 3 and
                      // 456 give "1:2:3.456", which splits back into four parts on save.
                      if (argument.XmlNameOptions.Equals("time") && argument.UIType == 1)
                      {
                        value = test.Setup[j].GetPropValue("HRS") + ":" +
                                test.Setup[j].GetPropValue("MIN") + ":" +
                                test.Setup[j].GetPropValue("SEC") + "." +
                                test.Setup[j].GetPropValue("MSC");
                      }

                      if (string.IsNullOrEmpty(argument.XmlNameOptions))
                      {
                        value = test.Setup[j].GetPropValue(argument.XmlName).ToString();
                        value = ExtractTextDescriptionFromEnumText(argument, value);
                      }
                      // Text, radio and drop-down arguments always get an element. An unset one
                      // gets an empty value, so its control renders blank.
                      if (attrSet)
                      {
                        modifiedTestUI.Add(new TestItemUIElements
                        {
                          ID = id + elementId,
                          ItemTestName = "TestItemName",
                          TestCode = testID,
                          Value = value,
                          ArgumentID = argument.TestArgId,
                          InstanceNumber = j
                        });
                      }
                      else
                      {
                        modifiedTestUI.Add(new TestItemUIElements
                        {
                          ID = id + elementId,
                          ItemTestName = "TestItemName",
                          TestCode = testID,
                          Value = "",
                          ArgumentID = argument.TestArgId,
                          InstanceNumber = j
                        });
                      }
                    }

                    if (argument.UIType == 9)
                    {
                      var id = "textarea_";
                      var value = test.Setup[j].GetPropValue(argument.XmlName).ToString();
                      // Semicolons written on save are turned back into newlines for the text
                      // area.
                      value = value.Replace(";", "\n");
                      if (attrSet)
                      {
                        modifiedTestUI.Add(new TestItemUIElements
                        {
                          ID = id + elementId,
                          ItemTestName = "TestItemName",
                          TestCode = testID,
                          Value = value,
                          ArgumentID = argument.TestArgId,
                          InstanceNumber = j
                        });
                      }
                    }

                    if (argument.UIType == 2 || argument.UIType == 3 || argument.UIType == 14 || argument.UIType == 7)
                    {
                      var value = "";
                      var id = "";
                      if (argument.UIType == 2 || argument.UIType == 7)
                      {
                        id = "multiselect_";
                      }
                      if (argument.UIType == 3)
                      {
                        id = "checkbox_";
                      }
                      if (argument.UIType == 14)
                      {
                        id = "checkboxsingle_";
                      }
                      // List values come from listVal, except for type 14, which reads the
                      // property itself. From listVal, only values that are options of the
                      // argument are kept, joined by "~" with per-argument duplicates skipped, so
                      // entries "A", "B", "A" give "A~B". From the property, comma-separated parts
                      // are mapped to display text and joined by ",".
                      if (test.Setup[j].listVal != null && argument.UIType != 14)
                      {
                        foreach (var SubValue in test.Setup[j].listVal)
                        {
                          string enumValue = SubValue.GetPropValue(argument.XmlName).ToString();

                          if (enumValue.Length > 0 && !setupElements.Contains(argument.TestArgId + enumValue))
                          {
                            if (argument.OptionsList.IndexOf(argument.OptionsList.Find(p => p.Value == enumValue)) != -1)
                            {
                              value = value + enumValue + "~";
                              setupElements.Add(argument.TestArgId + enumValue);
                            }
                          }
                        }
                        if (value.Length > 1)
                        {
                          value = value.Substring(0, value.Length - 1);
                        }
                      }
                      else
                      {
                        var arguments = test.Setup[j].GetPropValue(argument.XmlName).ToString().Split(',');
                        foreach (var argu in arguments)
                        {
                          string enumValue = ExtractTextDescriptionFromEnumText(argument, argu);

                          if (enumValue.Length > 0 && !setupElements.Contains(argument.TestArgId + enumValue))
                          {
                            value = value + enumValue + ",";
                            setupElements.Add(argument.TestArgId + enumValue);
                          }
                        }
                        if (value.Length > 1 && value.EndsWith(","))
                        {
                          value = value.Substring(0, value.Length - 1);
                        }
                      }
                      if (attrSet)
                      {
                        modifiedTestUI.Add(new TestItemUIElements
                        {
                          ID = id + elementId,
                          ItemTestName = "TestItemName",
                          TestCode = testID,
                          Value = value.Trim(),
                          ArgumentID = argument.TestArgId,
                          InstanceNumber = j
                        });
                      }
                    }

                    // Service labels are rebuilt as the text SplitServiceTypeAndList parses. The
                    // "List" property is read into serviceTypeVal and the "Type" property into
                    // serviceListVal, and serviceListVal is then placed after "service type:", so
                    // the Type property still lands in the type position. Without both values, the
                    // "Any ... *" default text is used.
                    if (argument.UIType == 11 && argument.XmlNameOptions.ToLower() == "split")
                    {
                      var serviceTypeVal = "";
                      var serviceListVal = "";

                      serviceTypeVal = test.Setup[j].GetPropValue(argument.XmlName.Replace("*", "List")).ToString();
                      serviceListVal = test.Setup[j].GetPropValue(argument.XmlName.Replace("*", "Type")).ToString();

                      var id = "servicelabel_";
                      var txt = "Apply this test for the service type: Any on service number(s): *";
                      if (serviceTypeVal.Length > 0 && serviceListVal.Length > 0)
                      {
                        txt = "Apply this test for the service type: " + serviceListVal + " on service number(s): " + serviceTypeVal;
                      }

                      elementId = elementId + "_" + (j + 1);
                      modifiedTestUI.Add(new TestItemUIElements
                      {
                        ID = id + elementId,
                        ItemTestName = "TestItemName",
                        TestCode = testID,
                        Value = txt.Trim(),
                        ArgumentID = argument.TestArgId,
                        InstanceNumber = j
                      });
                    }

                    // When the test shows relational operators, the operator element is rebuilt.
                    // For "replace" it comes from whichever of Eq, Min and Max is specified, with
                    // later checks winning, so Max beats Min and Eq. Otherwise it comes from
                    // minMaxEqual, with EqualTo, Maximum and Minimum mapped back to Eq, Max and
                    // Min.
                    if (!ce.IsHideRelOperator)
                    {
                      var value = "";
                      if (argument.XmlNameOptions.ToLower() == "replace")
                      {
                        Type setupType = typeof(global::AuroraProfile.QCTests.Setup);
                        if ((bool)setupType.GetProperty(argument.XmlName.Replace("*", "Eq") + "Specified").GetValue(test.Setup[j], null))
                        {
                          value = "Eq";
                        }
                        if ((bool)setupType.GetProperty(argument.XmlName.Replace("*", "Min") + "Specified").GetValue(test.Setup[j], null))
                        {
                          value = "Min";
                        }
                        if ((bool)setupType.GetProperty(argument.XmlName.Replace("*", "Max") + "Specified").GetValue(test.Setup[j], null))
                        {
                          value = "Max";
                        }
                      }
                      else
                      {
                        Type setupType1 = typeof(global::AuroraProfile.QCTests.Setup);
                        if ((bool)setupType1.GetProperty("minMaxEqualSpecified").GetValue(test.Setup[j], null))
                        {
                          value = setupType1.GetProperty("minMaxEqual").GetValue(test.Setup[j], null).ToString();
                          if (value.Equals("EqualTo"))
                          {
                            value = "Eq";
                          }
                          if (value.Equals("Maximum"))
                          {
                            value = "Max";
                          }
                          if (value.Equals("Minimum"))
                          {
                            value = "Min";
                          }
                        }
                      }
                      if (attrSet)
                      {
                        modifiedTestUI.Add(new TestItemUIElements
                        {
                          ID = "relationalOperator_" + testID + "_" + ce.TestId + "_" + argument.TestArgId,
                          ItemTestName = "TestItemName",
                          TestCode = testID,
                          Value = value,
                          ArgumentID = argument.TestArgId,
                          InstanceNumber = j
                        });
                      }
                    }
                  }
                  // Every condition gets a "textbox_Condition_" element whether or not it is set.
                  // The "Condition_" marker is what FillSetupElement uses to treat the element as
                  // a condition on save.
                  foreach (var condition in ce.CondtionsList)
                  {
                    var elementId = testID + "_" + ce.TestId + "_" + condition.ConditionId;
                    var id = "";
                    id = "textbox_Condition_";
                    var value = "";
                    value = test.Setup[j].GetPropValue(condition.XmlName).ToString();
                    modifiedTestUI.Add(new TestItemUIElements
                    {
                      ID = id + elementId,
                      ItemTestName = "TestItemName",
                      TestCode = testID,
                      Value = value,
                      ArgumentID = condition.ConditionId,
                      InstanceNumber = j
                    });
                  }
                }
              }
            }
          }
        }

        // Overrides are kept only for Setups that do not use profile defaults, and only the first
        // such Setup per code contributes.
        var isDefault = false;
        var testOverrideDefaults = TemplateEditorSingle.GetTestOverrideDefaults(test.Setup[j], out isDefault);
        if (!isDefault)
        {
          if (!testOverrides.Exists(p => p.TestCode == testOverrideDefaults.TestCode))
          {
            testOverrides.Add(testOverrideDefaults);
          }
        }

      }
    }

    // The three lists replace whatever the session held, so a load discards unsaved edits.
    System.Web.HttpContext.Current.Session["ProfileAddedTests"] = addedTests;
    System.Web.HttpContext.Current.Session["ProfileModifiedTestUIElements"] = modifiedTestUI;
    System.Web.HttpContext.Current.Session["ProfileTestOverrideDefaults"] = testOverrides;

    templateLoadResponse.liCurrentlyAddedTest = addedTests;
    templateLoadResponse.InvokerTestCode = "0";

    var healingString = string.Empty;
    string faildReason = string.Empty;

    response.ReturnObjs = new System.Collections.Generic.List<object> { templateLoadResponse, null, healingString, faildReason };
    #endregion

    return response;
  }

  /// <summary>
  /// Groups error attributes by test id into "&lt;attr&gt; is not valid&lt;br/&gt;" lines, so two
  /// errors on test 2015 give one entry with two lines. Test id "0" on anything other than a Setup
  /// element is labelled "Template Defaults". Hashtable enumeration order is unspecified, so
  /// callers list the groups in no fixed order.
  /// </summary>
  private static System.Collections.Hashtable GetGroupedErrors(System.Collections.Generic.List<ValidationError> err)
  {
    var errList = new Hashtable();
    errList.Clear();

    foreach (var item in err)
    {
      string testId = item.testId;
      string attName = item.attributeName;

      if (testId == "0" && !item.elementName.Equals("Setup"))
      {
        testId = "Template Defaults";
      }

      if (errList.ContainsKey(testId))
      {
        errList[testId] = errList[testId] + attName + " is not valid<br/>";
      }
      else
      {
        errList.Add(testId, attName + " is not valid<br/>");
      }
    }

    return errList;
  }

  /// <summary>
  /// Loads with fixTemplate true, so failing tests are removed from the loaded XML. The stored
  /// profile is not rewritten here.
  /// </summary>
  [WebMethod]
  public static OperationResponse FixTemplate(int templateID)
  {
    return LoadInternalTemplate(templateID, true);
  }

  /// <summary>
  /// Admin-only. The id is passed to the profile presenter's DeleteProfile, and success returns
  /// that id.
  /// </summary>
  [WebMethod]
  public static OperationResponse DeleteTemplate(int templateID)
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    if (!IsAdminSession())
    {
      response.OperationStatus = false;
      return response;
    }
    var pp = new ProfilePresenter();
    try
    {
      string error = string.Empty;
      var opStatus = pp.DeleteProfile(templateID, ref error);
      if (opStatus)
      {
        response.OperationStatus = true;
        response.ReturnVariables = new System.Collections.Generic.List<string> { templateID.ToString() };
        response.Heading = "Branch deleted successfully";
        response.Description = "Branch with Id : " + templateID + " was deleted successfully";
      }
      else
      {
        response.OperationStatus = false;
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
  /// Checks regular templates first, then smart test plans by case-insensitive name.
  /// ReturnVariables holds the name and "True" or "False"; a match in either sets "True", with a
  /// heading that says which kind matched.
  /// </summary>
  [WebMethod]
  public static OperationResponse CheckTemplateNameExists(string templateName)
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    var tpresenter = new TemplatePresenter();
    try
    {
      var retVal = tpresenter.CheckTemplateNameExists(templateName);
      response.OperationStatus = true;
      var checkExistsInSmart = checkIfSmartTemplateWithSameNameExists(templateName);
      if (retVal)
        response.Heading = "Template name already exists";
      else if (checkExistsInSmart)
      {
        response.Heading = "Smart Test Plan with same name already exists";
        retVal = checkExistsInSmart;
      }
      else
        response.Heading = "Template does not exist";

      response.ReturnVariables = new System.Collections.Generic.List<string> { templateName, retVal.ToString() };
    }
    catch (Exception ex)
    {
      response.OperationStatus = false;
      response.ErrorDescription = ex.Message.ToString();
    }
    return response;
  }

  /// <summary>
  /// False when the presenter returns null or no plans; otherwise true on a case-insensitive exact
  /// name match.
  /// </summary>
  private static bool checkIfSmartTemplateWithSameNameExists(string templateName)
  {
    var tpresenter = new NewTemplateProcess();
    var existingSmartTemplates = tpresenter.GetAllSmartTemplates();

    var duplicateTemplateExists = false;
    if (existingSmartTemplates != null)
    {
      if (existingSmartTemplates.Count > 0)
      {
        var checkTemplateName = templateName;
        var ss = existingSmartTemplates.Find(p => p.Name.ToLower().Equals(checkTemplateName.ToLower()));
        if (ss == null)
        {
          duplicateTemplateExists = false;
        }
        else
        {
          duplicateTemplateExists = true;
        }
      }
    }
    return duplicateTemplateExists;
  }

  /// <summary>
  /// Accepts the defaults object and returns false without storing anything.
  /// </summary>
  [WebMethod]
  public static bool AddTemplateDefaults(AuroraTemplate.Default defaultsObj)
  {

    return false;
  }

  /// <summary>
  /// Reads the import id only once: it is removed after reading, so a second call returns 0. A
  /// value that does not parse also gives 0.
  /// </summary>
  [WebMethod]
  public static int GetImportedTemplateID()
  {

    var templateId = 0;
    if (System.Web.HttpContext.Current.Session["TransferProfileImportId"] != null)
    {
      Int32.TryParse(System.Web.HttpContext.Current.Session["TransferProfileImportId"].ToString(), out templateId);
      System.Web.HttpContext.Current.Session.Remove("TransferProfileImportId");
    }

    return templateId;
  }

  /// <summary>
  /// Hands the folder name, mode and client id to the client once, then clears them. Only present
  /// values are added, so positions shift: with only the mode set, the list is just [mode].
  /// </summary>
  [WebMethod]
  public static OperationResponse GetBrowseFolderName()
  {
    var response = new OperationResponse();
    try
    {
      response.Identifier = Guid.NewGuid();
      var folderData = new System.Collections.Generic.List<string>();

      if (System.Web.HttpContext.Current.Session["BrowseFolderName"] != null)
      {
        folderData.Add(System.Web.HttpContext.Current.Session["BrowseFolderName"].ToString());
      }
      if (System.Web.HttpContext.Current.Session["BrowseFolderMode"] != null)
      {
        folderData.Add(System.Web.HttpContext.Current.Session["BrowseFolderMode"].ToString());
      }
      if (System.Web.HttpContext.Current.Session["BrowseClientID"] != null)
      {
        folderData.Add(System.Web.HttpContext.Current.Session["BrowseClientID"].ToString());
      }


      System.Web.HttpContext.Current.Session.Remove("BrowseFolderName");
      System.Web.HttpContext.Current.Session.Remove("BrowseFolderMode");
      System.Web.HttpContext.Current.Session.Remove("BrowseClientID");

      response.OperationStatus = true;
      response.ReturnObjs = new System.Collections.Generic.List<object> { folderData };
    }
    catch
    {
      response.OperationStatus = false;
    }

    return response;
  }

  /// <summary>
  /// Returns an empty string list inside ReturnObjs.
  /// </summary>
  [WebMethod]
  public static OperationResponse GetInitilizationInformation()
  {
    var response = new OperationResponse();
    response.Identifier = Guid.NewGuid();
    var initInfo = new System.Collections.Generic.List<string>();

    response.ReturnObjs = new System.Collections.Generic.List<object> { initInfo };
    return response;
  }

  /// <summary>
  /// Stores, under ProfileSubtestInfo, a list of 20 references to one and the same subtest info
  /// object for code "200".
  /// </summary>
  [WebMethod]
  public static void GetSubTestInformationByTestCode()
  {
    System.Collections.Generic.List<QcTestSubTestInfo> subtestInfoList = new System.Collections.Generic.List<QcTestSubTestInfo>();
    var subtestList = new System.Collections.Generic.List<AuroraProfile.QCTests.Subtest>();
    var subTestInfo = new QcTestSubTestInfo
    {
      Subtests = subtestList,
      TestCode = "200"
    };

    for (int i = 0; i < 20; i++)
    {
      subtestInfoList.Add(subTestInfo);
    }

    System.Web.HttpContext.Current.Session["ProfileSubtestInfo"] = subtestInfoList;

  }

  /// <summary>
  /// Clears the "test" group of session keys; the catalogue stays cached.
  /// </summary>
  [WebMethod]
  public static OperationResponse ClearAllTestTemplateSession()
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    try
    {
      RemovePageSessionData("test");
      response.OperationStatus = true;
    }
    catch
    {
      response.OperationStatus = false;
    }
    return response;
  }

  /// <summary>
  /// Records the current time in session and returns the session timeout in milliseconds, so a
  /// 20-minute timeout gives 1,200,000.
  /// </summary>
  [WebMethod]
  public static int SetSessionHeartBeat()
  {
    System.Web.HttpContext.Current.Session["HeartBeat"] = DateTime.Now;
    return System.Web.HttpContext.Current.Session.Timeout * 60 * 1000;
  }

  /// <summary>
  /// Saves an inactive template built from the current session tests, then queues a job for the
  /// given file with it. The file name arrives URL-encoded; after decoding it is split into folder
  /// and name, so "C:\media\clip.mxf" gives source "C:\media\" and name "clip.mxf". Errors from
  /// SaveJob come back through the label's text. Any exception, such as a missing UserId in
  /// session, yields a plain failure.
  /// </summary>
  [WebMethod]
  public static OperationResponse GenerateOutputTemplate(string fileName)
  {
    var response = new OperationResponse
    {
      Identifier = Guid.NewGuid(),
      Description = "Generate output profile operation",
      OperationStatus = true,
    };

    try
    {
      // Save a new inactive profile
      var templateName = "Generate Output Template";
      var error = string.Empty;
      var profileId = 0;
      // A returned id of 0 is treated as a failed save, and the error text set by that call is
      // returned.
      profileId = SaveInactiveGenerateOutputTemplate(templateName, ref error);

      if (profileId == 0)
      {
        response.OperationStatus = false;
        response.ErrorDescription = error;

        return response;
      }

      fileName = System.Web.HttpUtility.UrlDecode(fileName);

      var content_streams = new Label();
      var presenter = new AddJobPresenter();
      var output_streams_grid = new System.Web.UI.WebControls.GridView();
      var IsSOMEOMFoundForOutput = "No";
      var IsEOMFoundForOutput = "No";

      presenter.FillContainerStrems(fileName, output_streams_grid, true, ref IsSOMEOMFoundForOutput, ref IsEOMFoundForOutput);

      var strSource = string.Empty;
      var strFileName = string.Empty;
      var streamsUNCPath = ConfigurationManager.AppSettings["ReportFolderPath"];
      if (fileName != "")
      {
        strFileName = Path.GetFileName(fileName);
        strSource = fileName.Remove(fileName.Length - strFileName.Length);

        presenter.SaveJob(System.Web.HttpContext.Current.Session["UserId"].ToString(), profileId.ToString(),
          strSource,
          strFileName, streamsUNCPath,
          output_streams_grid, content_streams, true, IsSOMEOMFoundForOutput, IsEOMFoundForOutput);
        error = content_streams.Text;
      }

      if (error != "")
      {
        response.OperationStatus = false;
        response.ErrorDescription = error;
      }
      else
      {
        response.ReturnObjs = new System.Collections.Generic.List<object> { "Generate profile operation added successfully." };
      }
    }
    catch
    {
      response.OperationStatus = false;
    }

    return response;
  }

  [WebMethod]
  public static System.Collections.Generic.List<string> GetTemplateListForDropDown(string nval)
  {
    return GetFilteredTemplateList(nval, templateDictionary);
  }

  /// <summary>
  /// Returns the names containing nval, ignoring case, or all names when nval is empty. An empty
  /// result becomes [nval], so the client always gets at least one entry. With names "Select" and
  /// "Abc", nval "ab" gives ["Abc"] and "zz" gives ["zz"]. The "Select" placeholder is among the
  /// names.
  /// </summary>
  public static System.Collections.Generic.List<string> GetFilteredTemplateList(string nval, System.Collections.Generic.Dictionary<int, string> templateList)
  {
    var returnList = new System.Collections.Generic.List<string>();

    foreach (var template in templateList)
    {
      var templateName = template.Value;

      returnList.Add(templateName);
    }

    if (!string.IsNullOrEmpty(nval))
    {
      returnList = returnList.FindAll(p => p.ToLower().Contains(nval.ToLower()));
    }

    if (returnList.Count == 0) // empty List, no results found, just add the nval to list
    {
      returnList.Add(nval);
    }

    return returnList;
  }

  [WebMethod]
  public static void SetTemplateListForDropDown(string nval)
  {

  }

  /// <summary>
  /// Tries the URL-decoded name first, then the raw name, and returns 0 when neither is in
  /// profileDictionary.
  /// </summary>
  [WebMethod]
  public static int GetProfileIdFromProfileName(string profileName)
  {
    int profileId;
    string correctedString = System.Web.HttpUtility.UrlDecode(profileName);
    var profile = profileDictionary.ToList().Find(p => p.Value == correctedString);
    profileId = profile.Key;

    if (profileId == 0)
      profileId = profileDictionary.ToList().Find(p => p.Value == profileName).Key;

    return profileId;
  }

  /// <summary>
  /// Builds the four branch XMLs plus a template that references them by output names, and hands
  /// them to the template presenter in one call. The QC branch keeps only each Setup's attributes:
  /// child elements are removed, so list values, rolls and error settings are dropped.
  /// GenerateOutputTemplate treats a returned 0 as failure, with error set by the presenter.
  /// </summary>
  private static int SaveInactiveGenerateOutputTemplate(string templateName, ref string error)
  {
    var outputProfileId = 0;

    var profilePresenter = new ProfilePresenter();

    var qcTestsOutputProfileName = profilePresenter.GetOutputProfileName(templateName, ProfileType.QCTests);
    var qcTestsProfile = GetProfileFromMemory(qcTestsOutputProfileName);

    var profileXml = qcTestsProfile.xmlSerialize();

    var xDoc = System.Xml.Linq.XDocument.Parse(profileXml);
    // Removes the child elements of Setup elements and keeps the Setup attributes. Only elements
    // whose name is exactly "Setup", with no namespace, are matched.
    xDoc.Descendants("Setup").Elements().Where(p => p.Name != "Setup").Remove();
    profileXml = xDoc.ToString();

    var defaultsProfileXml = GetInactiveProfileDefault(templateName);
    var fileReadProfileXml = GetInactiveProfileFileRead(templateName);
    var audioReportProfileXml = GetInactiveProfileAudioReport(templateName);
    var templateXml = GetInactiveTemplate(templateName);

    var tpresenter = new TemplatePresenter();

    outputProfileId = tpresenter.SaveOutputInactiveTemplate(defaultsProfileXml, fileReadProfileXml, audioReportProfileXml, profileXml, templateName, templateXml, ref error);

    return outputProfileId;
  }

  /// <summary>
  /// Default conditions branch with fixed values, named by GetOutputProfileName for the template.
  /// </summary>
  private static string GetInactiveProfileDefault(string templateName)
  {
    var profilePresenter = new ProfilePresenter();
    var defaultsProfileXml = string.Empty;
    
    var profileOutput = new AuroraProfile.DefaultConditions.Template();
    profileOutput.name = profilePresenter.GetOutputProfileName(templateName, ProfileType.DefaultConditions);
    var profileoutputDefaults = new AuroraProfile.DefaultConditions.Default();
    profileoutputDefaults.TemplateThresholdType = global::AuroraProfile.DefaultConditions.TemplateThresholdType.ErrorUntil;
    profileoutputDefaults.TemplateErrorUntilOccurences = -1 ;
    profileoutputDefaults.TemplateLimitReachedAction = 0 ;
    profileoutputDefaults.TemplateBlackLevel = 23;
    profileoutputDefaults.TemplateWhiteLevel = 235 ;
    profileoutputDefaults.TemplateInfoUntilOccurences = 0;
    profileoutputDefaults.TemplateWarningUntilOccurences =  0;
    profileoutputDefaults.TemplateTitleCardLocationType = global::AuroraProfile.DefaultConditions.TemplateTitleCardLocationType.InsertFirstFrameOfVideoPriorToStart;
    profileoutputDefaults.TemplateTitleCardLocationTypeSpecified = true;
    profileoutputDefaults.TemplateTitleCardLocationValue =  string.Empty ;
    profileoutputDefaults.TemplateFrameInfoEnabledSpecified =  true;
    profileoutputDefaults.TemplateFrameInfoEnabled = global::AuroraProfile.DefaultConditions.TemplateFrameInfoEnabled.None;
    profileOutput.Default = profileoutputDefaults;

    defaultsProfileXml = profileOutput.xmlSerialize();
    return defaultsProfileXml;
  }

  /// <summary>
  /// File read branch with fixed roll and spot-check values, each set to use profile defaults.
  /// </summary>
  private static string GetInactiveProfileFileRead(string templateName)
  {
    var profilePresenter = new ProfilePresenter();
    var fileReadProfileXml = string.Empty;

    var fileReadProfileDefaults = new AuroraProfile.FileReadConditions.Template();
    fileReadProfileDefaults.name = profilePresenter.GetOutputProfileName(templateName, ProfileType.FileReadConditions);
    var fileReadProfile = new global::AuroraProfile.FileReadConditions.Default();

    TimeRoll tpreroll = new TimeRoll("00:00:00:0000");
    TimeRoll tpostroll = new TimeRoll("00:00:00:0000");
    TimeRoll tspotroll = new TimeRoll("00:00:30:0000");

    global::AuroraProfile.FileReadConditions.TemplatePostRoll postRoll = new global::AuroraProfile.FileReadConditions.TemplatePostRoll();
    postRoll.HRS = tpreroll.GetHour();
    postRoll.HRSSpecified = true;
    postRoll.MIN = tpreroll.GetMinute();
    postRoll.MINSpecified = true;
    postRoll.SEC = tpreroll.GetSecond();
    postRoll.SECSpecified = true;
    postRoll.MSC = tpreroll.GetMsecond();
    postRoll.MSCSpecified = true;
    postRoll.Value = global::AuroraProfile.FileReadConditions.ST_TemplatePostRoll.UseProfileDefaults;
    fileReadProfile.TemplatePostRoll = postRoll;

    global::AuroraProfile.FileReadConditions.TemplatePreRoll preRoll = new global::AuroraProfile.FileReadConditions.TemplatePreRoll();
    preRoll.HRS = tpostroll.GetHour();
    preRoll.HRSSpecified = true;
    preRoll.MIN = tpostroll.GetMinute();
    preRoll.MINSpecified = true;
    preRoll.SEC = tpostroll.GetSecond();
    preRoll.SECSpecified = true;
    preRoll.MSC = tpostroll.GetMsecond();
    preRoll.MSCSpecified = true;
    preRoll.Value = global::AuroraProfile.FileReadConditions.ST_TemplatePreRoll.UseProfileDefaults;
    fileReadProfile.TemplatePreRoll = preRoll;

    global::AuroraProfile.FileReadConditions.TemplateSpotCheck spotCheck = new global::AuroraProfile.FileReadConditions.TemplateSpotCheck();
    spotCheck.HRS = tspotroll.GetHour();
    spotCheck.MIN = tspotroll.GetMinute();
    spotCheck.SEC = tspotroll.GetSecond();
    spotCheck.MSC = tspotroll.GetMsecond();
    spotCheck.Value = global::AuroraProfile.FileReadConditions.ST_TemplateSpotCheck.UseProfileDefaults;
    spotCheck.MODE = global::AuroraProfile.FileReadConditions.TemplateSpotCheckMODE.Last10seconds;
    fileReadProfile.TemplateSpotCheck = spotCheck;

    fileReadProfileDefaults.Default = fileReadProfile;

    fileReadProfileXml = fileReadProfileDefaults.xmlSerialize();
    return fileReadProfileXml;
  }

  /// <summary>
  /// Audio layout branch built from a fresh audio service map serialised through its ToString, plus
  /// fixed AC3 CRC and average loudness modes.
  /// </summary>
  private static string GetInactiveProfileAudioReport(string templateName)
  {
    var profilePresenter = new ProfilePresenter();
    var audioReportProfileXml = string.Empty;

    var audioReportProfileDefaults = new AuroraProfile.AudioLayout.Template();
    audioReportProfileDefaults.name =  profilePresenter.GetOutputProfileName(templateName, ProfileType.AudioLayoutReporting);
    var audioLayoutDefaults = new global::AuroraProfile.AudioLayout.Default();

    ASMlib.AudioServiceMap tasm = new ASMlib.AudioServiceMap(false);

    var audioServiceMap = new global::AuroraProfile.AudioLayout.Audio_ServiceMap();
    audioServiceMap.stereopairintoasm =  tasm.ForceStereoPairs ;
    audioServiceMap.Value = tasm.ToString();
    audioLayoutDefaults.AudioServiceMap =  audioServiceMap;
    audioLayoutDefaults.TemplateAC3CRCMode =  "False";
    audioLayoutDefaults.TemplateAvgAudioLoudnessMode =  "1";

    audioReportProfileDefaults.Default = audioLayoutDefaults;

    audioReportProfileXml = audioReportProfileDefaults.xmlSerialize();
    return audioReportProfileXml;
  }

  /// <summary>
  /// Branch references use the same GetOutputProfileName names as the three builders above and the
  /// QC profile, each plus ".xml", so the template points at the branches saved with it.
  /// </summary>
  private static string GetInactiveTemplate(string templateName)
  {
    var profilePresenter = new ProfilePresenter();
    var qcTests = profilePresenter.GetOutputProfileName(templateName, ProfileType.QCTests);
    var audioReport = profilePresenter.GetOutputProfileName(templateName, ProfileType.AudioLayoutReporting);
    var fileRead = profilePresenter.GetOutputProfileName(templateName, ProfileType.FileReadConditions);
    var defaults = profilePresenter.GetOutputProfileName(templateName, ProfileType.DefaultConditions);
    
    var template = new AuroraProfile.Template.Template();
    template.name = templateName;
    var branches = new AuroraProfile.Template.Branches();
    branches.AudioLayoutAndReporting = new AuroraProfile.Template.branch { file = audioReport + ".xml" };
    branches.DefaultConditions = new AuroraProfile.Template.branch { file = defaults + ".xml" };
    branches.FileReadConditions = new AuroraProfile.Template.branch { file = fileRead + ".xml" };
    branches.QCTests = new AuroraProfile.Template.branch { file = qcTests + ".xml" };
    template.Branches = branches;

    string templateXml = template.xmlSerialize();
        return templateXml;
  }
  #endregion

  #region Load Profile Methods

  /// <summary>
  /// Reports whether any profile already has the name, as [name, "True" or "False"].
  /// </summary>
  [WebMethod]
  public static OperationResponse CheckBranchNameExists(string profileName)
  {
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    var ppresenter = new ProfilePresenter();
    try
    {
      var retVal = ppresenter.CheckProfileNameExists(profileName);
      response.OperationStatus = true;
      response.ReturnVariables = new System.Collections.Generic.List<string> { profileName, retVal.ToString() };
      if (retVal)
        response.Heading = "Name already exists in File read conditions or Default conditions or Audio layout & reporting";
      else
        response.Heading = "Branch does not exist";

    }
    catch (Exception ex)
    {
      response.OperationStatus = false;
      response.ErrorDescription = ex.Message.ToString();
    }
    return response;
  }

  /// <summary>
  /// Serialises the session tests the way SaveQCBranch does and validates the XML without saving.
  /// On failure it returns the error count and the grouped errors. Exceptions are logged as
  /// warnings and reported as invalid.
  /// </summary>
  [WebMethod(EnableSession = true)]
  public static OperationResponse ValidateQCBranch(string templateName)
  {
    var ppresenter = new ProfilePresenter();
    var response = new OperationResponse { Identifier = Guid.NewGuid() };
    try
    {
      var qcTestsProfile = GetProfileFromMemory(templateName);

      var tempProfile = qcTestsProfile.xmlSerialize();
      var err = new System.Collections.Generic.List<ValidationError>();
      if (ppresenter.ValidateProfileXml(tempProfile, ref err, IXMEBEX.Aurora.Web.Business.Logic.ProfileType.QCTests))
      {
        response.Heading = "QC Tests is valid";
        response.OperationStatus = true;
      }
      else
      {
        response.OperationStatus = false;
        response.Heading = "QC Tests is invalid. There are " + err.Count + " error(s).";
        response.ReturnVariables = new System.Collections.Generic.List<string>();
        var groupedErrors = GetGroupedErrors(err);

        var errorstring = (err.Count == 1) ? "error" : "errors";
        response.ReturnVariables.Add("<u>" + err.Count + " " + errorstring + " found in test</u><br>");

        foreach (DictionaryEntry testFields in groupedErrors)
        {
          response.ReturnVariables.Add("<u>Test " + testFields.Key + "</u><br/>" + testFields.Value);
        }
      }
    }
    catch (Exception ex)
    {
      response.OperationStatus = false;
      response.Heading = "QC Tests is invalid. An error occured while validating the qc tests";
      EventLogger.WriteToEventLog("An error occured while validating the qc tests" + ex.Message, "Web.UI",
              System.Diagnostics.EventLogEntryType.Warning, Resource.EventViewerFolder);
    }

    return response;
  }

  [WebMethod]
  public static OperationResponse LoadFileReadBranch(int profileId)
  {
    var fixTemplate = false;
    return FileReadConditionsEditor.LoadInternalFileReadBranch(profileId, fixTemplate);
  }

  /// <summary>
  /// Save methods here require an admin session; the load and validate methods do not.
  /// </summary>
  [WebMethod(EnableSession = true)]
  public static OperationResponse SaveFileReadBranch(int id, string name, string templatePostRoll, string templatePreRoll, string templateSpotCheck, string templateSpotCheckMode, System.Collections.Generic.List<App_Code.SomEomItem> somEom, bool visibility)
  {
    if (!IsAdminSession())
      return new OperationResponse { Identifier = Guid.NewGuid(), OperationStatus = false };
    return FileReadConditionsEditor.SaveFileReadBranch(id, name, templatePostRoll, templatePreRoll, templateSpotCheck, templateSpotCheckMode, somEom, visibility);
  }


  [WebMethod]
  public static OperationResponse LoadDefaultConBranch(int profileId)
  {
    var fixTemplate = false;
    return DefaultConditionsEditor.LoadInternalDefaultConBranch(profileId, fixTemplate);
  }

  [WebMethod(EnableSession = true)]
  public static OperationResponse SaveDefaultCon(DefaultConditionInputs defaultCond)
  {
    if (!IsAdminSession())
      return new OperationResponse { Identifier = Guid.NewGuid(), OperationStatus = false };
    return DefaultConditionsEditor.SaveDefaultCon(defaultCond);
  }

  [WebMethod()]
  public static bool ValidateEmailOptions(int emailEvent, string emailTo, int attachments)
  {
    return DefaultConditionsEditor.ValidateEmailOptions(emailEvent, emailTo, attachments);
  }

  [WebMethod]
  public static OperationResponse LoadAudioLayoutBranch(int profileId)
  {
    var fixTemplate = false;
    return AudioLayoutEditor.LoadInternalAudioLayoutBranch(profileId, fixTemplate);
  }

  [WebMethod(EnableSession = true)]
  public static OperationResponse SaveAudioLayout(int id, string name, string correctedAudioFilesLocationValue, bool visibility)
  {
    if (!IsAdminSession())
      return new OperationResponse { Identifier = Guid.NewGuid(), OperationStatus = false };
    return AudioLayoutEditor.SaveAudioLayout(id, name, correctedAudioFilesLocationValue, visibility);
  }

  /// <summary>
  /// Pushes the posted location into the session audio map before validating, as ValidateTemplate
  /// does.
  /// </summary>
  [WebMethod()]
  public static System.Collections.Generic.List<String>
      AudioLayout_Validate(string audioLocationValue)
  {
    if (System.Web.HttpContext.Current.Session["asm_profile"] != null)
    {
      var refreshedProfile = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      refreshedProfile.CorrectedAudioFilesLocationPath = audioLocationValue;
    }
    return AudioLayoutEditor.AudioLayout_Validate();
  }

  /// <summary>
  /// These setters edit the session audio map in place and do nothing when none is stored; they
  /// return true either way.
  /// </summary>
  [WebMethod()]
  public static bool ChangeCorrectedAudioFileLocationMode(string val)
  {
    if (System.Web.HttpContext.Current.Session["asm_profile"] != null)
    {
      var refreshedProfile = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      refreshedProfile.CorrectedAudioFileLocationMode = val;
    }
    return true;
  }


  [WebMethod]
  public static bool ASMMismatchAlertOptionChanged(string val)
  {
    if (System.Web.HttpContext.Current.Session["asm_profile"] != null)
    {
      var refreshedProfile = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      refreshedProfile.ASMMismatchAlertType = val;
    }
    return true;
  }

  [WebMethod]
  public static bool UseMetadataCheckChanged(string val)
  {
    if (System.Web.HttpContext.Current.Session["asm_profile"] != null)
    {
      var refreshedProfile = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      refreshedProfile.UseMetadataForChannelOrder = Convert.ToBoolean(val);
    }
    return true;
  }

  [WebMethod]
  public static bool ChangeAudioChannelOrder(string val)
  {
    if (System.Web.HttpContext.Current.Session["asm_profile"] != null)
    {
      var refreshedProfile = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      refreshedProfile.AudioChannelOrder = val;
    }
    return true;
  }

  [WebMethod]
  public static bool ChangeCorrectedAudioFileLocation(string val)
  {
    if (System.Web.HttpContext.Current.Session["asm_profile"] != null)
    {
      var refreshedProfile = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      refreshedProfile.CorrectedAudioFilesLocationPath = val;
    }
    return true;
  }

  /// <summary>
  /// Sets ServiceSelected on every service row of the session audio map that has the given channel
  /// map and service number. Errors, such as a null field read by Field&lt;Int32&gt;, are logged,
  /// and the call still returns true.
  /// </summary>
  [WebMethod]
  public static bool ServiceCheckboxChanged(bool serviceCheck, int channelMapNo, int serviceNo)
  {
    try
    {
      var currentAsm = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      if (currentAsm != null)
      {
        var rows = currentAsm.ServicesTable.AsEnumerable().Where(eachRow => eachRow.Field<Int32>("ChannelMapNoForeignKey") == channelMapNo && eachRow.Field<Int32>("ServiceNo") == serviceNo);
        var listRows = rows.ToList();

        foreach (DataRow aRow in listRows)
        {
          aRow.SetField("ServiceSelected", serviceCheck);
        }
      }
    }
    catch (Exception ex)
    {
      EventLogger.WriteToEventLog(ex.Message, "Web.UI", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
    }
    return true;
  }

  /// <summary>
  /// Sets the averaged loudness mode on the session audio map, with the same logging and result as
  /// ServiceCheckboxChanged.
  /// </summary>
  [WebMethod]
  public static bool AvgLoudnessChanged(string avgLoudnessMode)
  {
    try
    {
      var currentAsm = (ASMlib.AudioServiceMapView)System.Web.HttpContext.Current.Session["asm_profile"];
      if (currentAsm != null)
      {
        currentAsm.AvgLoundnessMode = avgLoudnessMode;
      }
    }
    catch (Exception ex)
    {
      EventLogger.WriteToEventLog(ex.Message, "Web.UI", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
    }

    return true;
  }
  #endregion
}
