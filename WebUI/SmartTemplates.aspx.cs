/*
 * Runs an admin-only web page where a user builds a rule set as rows of controls created in code,
 * saves it as SmartTemplate XML, and loads it back. Each row is a fixed set of controls inside the
 * phRow placeholder, and every control ID ends in the row index. Page_Load recreates rows 0
 * through testControlCount on every postback so that ViewState, posted values and change events
 * reach them. The ViewState list _liSelectedTest remembers which kind of value control each row
 * needs. The change handlers show, hide and reset controls and append rows, and they cascade by
 * calling one another directly. On save, parseControls turns the rows into nested conditionGroup
 * objects, and xmlDocFromObject and addConditionNode write them as UseTemplate or MoveContainer
 * elements holding And, Or and Condition nodes; the XML is schema-checked and count-checked before
 * NewTemplateProcess stores it, and LoadControlsFromXML rebuilds rows from stored XML.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.Serialization;
using App_Code;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.Web.Business.Presenter;

#endregion

public partial class SmartTemplates : Page
{
    #region Declarations

    /// <summary>
    /// Picks the label style and the fade delay in the three-argument confirmationMsg. info and
    /// validation both fall to its gray default branch with the standard delay.
    /// </summary>
    public enum msgType
    {
        info,
        success,
        warning,
        error,
        validation
    } ;

    /// <summary>
    /// Tells findControlByIndex which control of a row to read. Most members map to an ID prefix
    /// such as ddlOperator_ or fsClientBrowser_, while testDDL and val have their own lookups
    /// because their controls need a different cast.
    /// </summary>
    public enum controlType
    {
        testDDL,
        op,
        val,
        groupAction,
        template,
        postAction,
        secondTemplate,
        streamPIDScope,
        moveContainer,
        secondMoveContainer
    } ;

    private enum coperatorType
    {
        exact,
        range
    } ;

    /// <summary>
    /// These two strings are item values in the test and action lists, and they are also the
    /// markers that the parsing, loading, cleanup and validation code compare against. They must
    /// stay identical everywhere or groups stop being recognised.
    /// </summary>
    private static string _startGroupText = "START GROUP";
    private static string _endGroupText = "END GROUP";

    /// <summary>
    /// Default classes for created text boxes and lists. Validation replaces them with the error
    /// class or ddlGeneric once a save is attempted.
    /// </summary>
    private static string _cssTextBox = "form-control input-md";
    private static string _cssDDL = "form-control input-md";
    /// <summary>
    /// Validation group shared by the validators that textBoxValidation creates and by its
    /// ValidationSummary, so the summary lists exactly those messages.
    /// </summary>
    private static string _vSummaryGrup = "mainValidationGroup";
    /// <summary>
    /// Element name of the XML root and of the XPath lookups in xmlDocFromObject and
    /// addConditionNode. isXMLTestCountValid and LoadControlsFromXML spell SmartTemplate out
    /// literally, so changing this field alone would break checking and loading.
    /// </summary>
    private static string _XMLRootNodeName = "SmartTemplate";
    /// <summary>
    /// Fallback value of the root's name attribute, used when the Save As box is empty.
    /// </summary>
    private static string _SmartTemplateName = "MXFSmartTemplate";
    private static string smartTemplateNamePrefix = "ST_";
    /// <summary>
    /// Static, so one value is shared by every page instance and survives between requests. Only
    /// showDebugControls reads and writes it.
    /// </summary>
    private static int debugControlId = 0;
    /// <summary>
    /// Label inserted into the messages shown to the user.
    /// </summary>
    private static string _smartTemplpateLabel = "Smart Test Plan";
    /// <summary>
    /// One NewTemplateProcess per page instance. All listing, loading, saving, updating and
    /// deleting of stored smart templates goes through it.
    /// </summary>
    private NewTemplateProcess _templateProcess = new NewTemplateProcess();
    /// <summary>
    /// Not kept in ViewState, so it starts false on every request. addControl and the test handler
    /// set it, and addControl reads it when it builds a row's action list. Inside a group the list
    /// offers END GROUP; outside a group it offers USE TEMPLATE and MOVE.
    /// </summary>
    private bool _insideGroup;
    /// <summary>
    /// Next id handed out by parseControls to elements and groups. btnSave_Click resets it to 0
    /// before each block, so ids are unique only within a block.
    /// </summary>
    private int _controlID;

    #endregion

    #region Properties

    /// <summary>
    /// To store the number of controls dynamically created
    /// </summary>
    private int testControlCount
    {
        // Holds the index of the last row, not a count. The rebuild and cleanup loops run from 0
        // through this value inclusive, so 0 means one row. When ViewState holds nothing it reads
        // as 0.
        get
        {
            if (ViewState["testControlCount"] != null)
            {
                return (int)ViewState["testControlCount"];
            }
            return 0;
        }
        set { ViewState["testControlCount"] = value; }
    }

    /// <summary>
    /// To store the tests selected in the dynamically created controls
    /// </summary>
    private List<selectedTest> _liSelectedTest
    {
        get
        {
            // The getter stores a new empty list in ViewState on first read. Because the stored
            // object is returned, Add, Remove and RemoveAll on the result change the stored list
            // directly. ViewState requires selectedTest to be serializable.
            if (ViewState["liSelectedTest"] == null) ViewState["liSelectedTest"] = new List<selectedTest>();

            return (List<selectedTest>)ViewState["liSelectedTest"];
        }
        set { ViewState["liSelectedTest"] = value; }
    }

    #endregion Properties

    #region Helpers

    /// <summary>
    /// Method to Initialize the page. Called on init, before page initialize
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Page_Init(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Method called when the page is loaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // A session whose UserType is missing or is not admin (trimmed, case-insensitive) is sent
        // to Login.aspx. Response.Redirect with one argument ends the response, so nothing below
        // runs for that session.
        if (Session["UserType"] == null || Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
        {
            Response.Redirect("Login.aspx");
        }

        // Hidden on every request; showDebugControls writes into it.
        TextBox1.Visible = false;
        if (!IsPostBack)
        {
            // loadST carries a template name, set by the redirect at the end of btnSave_Click. The
            // list is filled with that name selected, and its stored XML is loaded into rows.
            if (Request.QueryString["loadST"] != null)
            {
                string LoadText = Server.UrlDecode(Request.QueryString["loadST"].ToString());
                loadSmartTemplateDropDown(LoadText);
                // The selected value is the stored template Id bound by loadSmartTemplateDropDown.
                // If the name was not in the list, the Select entry with value -1 stays selected
                // instead.
                string strSmartTemUseTemplate = _templateProcess.GetXMLForCurrenttemplate(Convert.ToInt32(ddlSmartTemplateList.SelectedItem.Value));
                LoadControlsFromXML(strSmartTemUseTemplate);
                // isNew comes from a bool concatenated into the query string, so it arrives as
                // True or False. Only True produces the saved wording; a missing parameter also
                // gives the loaded wording.
                if (Request.QueryString["isNew"] != null)
                {
                    if (Request.QueryString["isNew"].ToString().Equals("True"))
                        confirmationMsg(true, ddlSmartTemplateList.SelectedItem.Text + " has been saved",
                                        msgType.success);
                    else
                        confirmationMsg(true, ddlSmartTemplateList.SelectedItem.Text + " has been loaded",
                                        msgType.success);
                }
                else
                    confirmationMsg(true, ddlSmartTemplateList.SelectedItem.Text + " has been loaded", msgType.success);
            }
            else
            {
                // First visit without a name: the list is filled with nothing chosen and a single
                // empty row 0 is built. testControlCount keeps its default of 0.
                loadSmartTemplateDropDown(string.Empty);
                addControl(0);
            }
        }
        else
        {
            // Rows created in code are not part of the page markup, so on every postback they are
            // rebuilt with identical IDs before the change handlers run. This lets posted
            // selections, ViewState and SelectedIndexChanged events reach them. Each row's value
            // control is rebuilt as a list or a text box according to its entry in
            // _liSelectedTest.
            for (int i = 0; i <= testControlCount; i++)
            {
                addControl(i);
            }
        }
    }

    /// <summary>
    /// Event is raised after the page load event. Used for cleanup operations
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_LoadComplete(object sender, EventArgs e)
    {
        // LoadComplete runs after the change handlers, so rows those handlers appended by raising
        // testControlCount are cleaned as well.
        for (int i = 0; i <= testControlCount; i++)
        {
            cleanControls(i);
        }
    }

    /// <summary>
    /// To show/hide the save button
    /// </summary>
    /// <param name="i"></param>
    private void ShowHideSaveButton(int i)
    {
        // Save is enabled only when row i has an otherwise template list with something past
        // Select at index 0. If the list is missing, or still on Select, Save is disabled.
        var ddlPostGroup = (DropDownList)phRow.FindControl("ddlOtherwiseTemplate_" + i);
        if (ddlPostGroup != null && ddlPostGroup.SelectedIndex > 0)
        {
            btnSave.Enabled = true;
        }
        else
        {
            btnSave.Enabled = false;
        }
    }

    /// <summary>
    /// To add a horizontal line on AndIf or OrIf selection
    /// </summary>
    /// <param name="idx"></param>
    private void ShowHorizontalSeparator(int idx)
    {
        // Looks at the row before idx. After a START GROUP row it reveals the hidden spacer above
        // that row (only from idx 2 on). After an END GROUP row it reveals the spacer below that
        // row. addControl creates both spacer literals hidden.
        var ddlGroup = (DropDownList)phRow.FindControl("ddlTest_" + (idx - 1));
        if (ddlGroup != null && ddlGroup.SelectedItem != null && ddlGroup.SelectedItem.Value.Equals(_startGroupText))
        {
            if (idx > 1)
            {
                var lc = (LiteralControl)phRow.FindControl("lcRowHorzLine_" + (idx - 1));
                if (lc != null)
                {
                    lc.Visible = true;
                }
            }
        }
        if (ddlGroup != null && ddlGroup.SelectedItem != null && ddlGroup.SelectedItem.Value.Equals(_endGroupText))
        {
            var lc = (LiteralControl)phRow.FindControl("lcRowHorzBLine_" + (idx - 1));
            if (lc != null)
            {
                lc.Visible = true;
            }
        }
    }

    /// <summary>
    /// Method to fill We dynamically created drop downs with group start and group end items
    /// </summary>
    /// <param name="ddlGroupAction"> DropDownList</param>
    /// <param name="isWithinGroup"> Boolean flag to check if the control is within a group</param>
    protected void addGroupActionItems(ref DropDownList ddlGroupAction, bool isWithinGroup)
    {
        // Inside a group the list is Select, END GROUP, AND IF, OR IF. Outside a group it is
        // Select, AND IF, OR IF, USE TEMPLATE, MOVE. So a row can close a group only inside one,
        // and can finish a block with a template or a move only outside one.
        ddlGroupAction.Items.Add("Select");
        if (isWithinGroup)
        {
            ddlGroupAction.Items.Add(_endGroupText);
        }
        ddlGroupAction.Items.Add("AND IF");
        ddlGroupAction.Items.Add("OR IF");
        if (!isWithinGroup)
        {
            ddlGroupAction.Items.Add("USE TEMPLATE");
            ddlGroupAction.Items.Add("MOVE");
        }
    }

    /// <summary>
    /// Method to fill logical operators
    /// </summary>
    /// <param name="ddlOperators"> DropDownList</param>
    protected void addDDLOperatorItems(ref DropDownList ddlOperators, string testName)
    {
        // Fixed width of 180 pixels. The values EQ, NE, CN, LT, GT, LE and GE become the operator
        // attribute of each Condition, and LoadControlsFromXML selects by these values, so they
        // must not change.
        ddlOperators.Width = 180;
        ddlOperators.Items.Add("Select");
        // Text-like tests get Equal and Not Equal, and File Base Name also gets Contains. Any
        // other name gets the six comparison operators, and so does a null name from a row with no
        // recorded test, since a null switch value reaches default.
        switch (testName)
        {
            case "File Base Name":
                ddlOperators.Items.Add(new ListItem { Text = "Equal", Value = "EQ" });
                ddlOperators.Items.Add(new ListItem { Text = "Not Equal", Value = "NE" });
                ddlOperators.Items.Add(new ListItem { Text = "Contains", Value = "CN" });
                break;
            case "File Extension":
            case "Container Format":
            case "Container Profile/Format":
            case "Video Bit Rate Mode":
            case "Video Chroma Profile":
            case "Video Codec":
            case "Video Aspect Ratio":
            case "Video Color Space":
            case "Video Level":
            case "Video Profile":
            case "Video Wrapping":
            case "Video Scan Order":
            case "Video Scan Type":
            case "Format Commercial":
            case "Audio Bit Rate Mode":
            case "Audio Codec":
            case "Audio Wrapping":
            case "Audio Wrapping Type":
            case "Ancillary Data Format":
            case "Ancillary Data Muxing Mode":
            case "MXF Company Name":
            case "MXF Product Name":
            case "MXF Version":
                ddlOperators.Items.Add(new ListItem { Text = "Equal", Value = "EQ" });
                ddlOperators.Items.Add(new ListItem { Text = "Not Equal", Value = "NE" });
                break;
            default:
                ddlOperators.Items.Add(new ListItem { Text = "Less Than", Value = "LT" });
                ddlOperators.Items.Add(new ListItem { Text = "Greater Than", Value = "GT" });
                ddlOperators.Items.Add(new ListItem { Text = "Equal", Value = "EQ" });
                ddlOperators.Items.Add(new ListItem { Text = "Less Than or Equal To", Value = "LE" });
                ddlOperators.Items.Add(new ListItem { Text = "Greater Than or Equal To", Value = "GE" });
                ddlOperators.Items.Add(new ListItem { Text = "Not Equal", Value = "NE" });
                break;
        }
    }

    /// <summary>
    /// Method to fill Stream PID scope drop down list
    /// </summary>
    /// <param name="ddlStreamPIDScope"> DropDownList</param>
    protected void addStreamPIDScope(ref DropDownList ddlStreamPIDScope)
    {
        // ALL and ANY are written as the streamPID attribute of a Condition and selected by value
        // when loading.
        ddlStreamPIDScope.ToolTip = "Select 'ANY' to match against any stream, 'ALL' to match against all streams.";

        ddlStreamPIDScope.Items.Add("Select");
        ddlStreamPIDScope.Items.Add("ALL");
        ddlStreamPIDScope.Items.Add("ANY");
    }

    /// <summary>
    /// Method to fill parameter list
    /// </summary>
    /// <param name="ddlTest"> DropDownList</param>
    /// <param name="mode"> Contains a number between 1:4, specifying when to add groupstart/end </param>
    /// 1 - Both start and end 
    /// 2 - start only
    /// 3 - end only
    /// 4 - end only
    protected void addDDLTestItems(ref DropDownWithGroup ddlTest, int mode)
    {
        // Index 0 is always Select. Index 1 is the group marker whenever the mode adds one: mode 1
        // adds both markers, mode 2 only START GROUP, and modes 3 and 4 only END GROUP. addControl
        // passes 2, 3 or 4, and ddlGroupAction_SelectedIndexChanged relies on index 1 being END
        // GROUP in modes 3 and 4.
        ddlTest.Items.Add("Select");
        if (mode == 1)
        {
            ddlTest.Items.Add(_startGroupText);
            ddlTest.Items.Add(_endGroupText);
        }
        if (mode == 2)
        {
            ddlTest.Items.Add(_startGroupText);
        }
        if (mode == 3)
        {
            ddlTest.Items.Add(_endGroupText);
        }
        if (mode == 4)
        {
            ddlTest.Items.Add(_endGroupText);
        }
        // Item values are the test names themselves. They are written as the parameter attribute
        // and matched by value when loading, and the switch statements in this page key on the
        // same strings. Renaming a test therefore means changing every one of those places, and
        // templates saved under the old name will no longer load.
        ddlTest.AddItemGroup("File");
        ddlTest.Items.Add("File Base Name");
        ddlTest.Items.Add("File Creation Date");
        ddlTest.Items.Add("File Extension");
        ddlTest.Items.Add("File Modified Date");
        ddlTest.Items.Add("File Size");

        ddlTest.AddItemGroup("Container");
        ddlTest.Items.Add("Container Ancillary Program Count");
        ddlTest.Items.Add("Container Audio Program Count");
        ddlTest.Items.Add("Container Dolby Program Count");
        ddlTest.Items.Add("Container Bit Rate");
        ddlTest.Items.Add("Container Duration");
        ddlTest.Items.Add("Container Encoded Date");
        ddlTest.Items.Add("Container Format");
        ddlTest.Items.Add("Container Profile/Format");
        ddlTest.Items.Add("Container Total Program Count");
        ddlTest.Items.Add("Container Video Program Count");
        ddlTest.Items.Add("MXF Company Name");
        ddlTest.Items.Add("MXF Product Name");
        ddlTest.Items.Add("MXF Version");

        ddlTest.AddItemGroup("Video");
        ddlTest.Items.Add("Video Active Picture Height");
        ddlTest.Items.Add("Video Active Picture Width");
        ddlTest.Items.Add("Video Aspect Ratio");
        ddlTest.Items.Add("Video Bit Depth");
        ddlTest.Items.Add("Video Bit Rate");
        ddlTest.Items.Add("Video Bit Rate Mode");
        ddlTest.Items.Add("Video Chroma Profile");
        ddlTest.Items.Add("Video Codec");
        ddlTest.Items.Add("Video Color Space");
        ddlTest.Items.Add("Video Duration");
        ddlTest.Items.Add("Video Frame Rate");
        ddlTest.Items.Add("Video Level");
        ddlTest.Items.Add("Video Profile");
        ddlTest.Items.Add("Video Scan Order");
        ddlTest.Items.Add("Video Scan Type");
        ddlTest.Items.Add("Video Wrapping");
        ddlTest.Items.Add("Format Commercial");

        ddlTest.AddItemGroup("Audio");
        ddlTest.Items.Add("Audio Bit Depth");
        ddlTest.Items.Add("Audio Bit Rate");
        ddlTest.Items.Add("Audio Bit Rate Mode");
        ddlTest.Items.Add("Audio Channel Count");
        ddlTest.Items.Add("Audio Codec");
        ddlTest.Items.Add("Audio Duration");
        ddlTest.Items.Add("Audio Sample Rate");
        ddlTest.Items.Add("Audio Wrapping");
        ddlTest.Items.Add("Audio Wrapping Type");

        ddlTest.AddItemGroup("Ancillary Data");
        ddlTest.Items.Add("Ancillary Data Format");
        ddlTest.Items.Add("Ancillary Data Muxing Mode");
    }

    /// <summary>
    /// Method to fill the templates into each drop down
    /// </summary>
    /// <param name="ddlTemplate"></param>
    protected void addDDLTemplateItems(ref DropDownList ddlTemplate)
    {
        // The list binds the template Name as both text and value. The Ids given here (0 for
        // Select, -2 and -1 for the extra entries) therefore never reach the page.
        var presenter = new TemplatePresenter();
        var templatelist = new List<ProfileTemplateContract>();
        templatelist.Add(new ProfileTemplateContract(null)
         {
             Id = 0,
             Name = "Select"
         });

        // Only the otherwise list gets DO NOTHING and MOVE. The check reads the control's ID, so
        // callers must set ID before calling. The MOVE value is what
        // ddlOtherwiseTemplate_SelectedIndexChanged and LoadControlsFromXML look for.
        if (ddlTemplate.ID.Contains("ddlOtherwiseTemplate_"))
        {
            templatelist.Add(new ProfileTemplateContract(null)
            {
                Id = -2,
                Name = "DO NOTHING"
            });
            templatelist.Add(new ProfileTemplateContract(null)
            {
                Id = -1,
                Name = "MOVE"
            });
        }

        // Stored templates follow the fixed entries, so index 0 is Select in both kinds of list
        // and handlers can reset a list by setting SelectedIndex to 0.
        templatelist.AddRange(presenter.GetTemplates());
        ddlTemplate.DataSource = templatelist;
        ddlTemplate.DataTextField = "Name";
        ddlTemplate.DataValueField = "Name";
        ddlTemplate.DataBind();
    }

    /// <summary>
    /// Method to fill the post group drop downs
    /// </summary>
    /// <param name="ddlGroupAction"></param>
    protected void addPostGroupActionItems(ref DropDownList ddlGroupAction)
    {
        // NEW IF makes the next row start another block. OTHERWISE opens the row's second template
        // list and cuts off the rows after it.
        ddlGroupAction.Items.Add("Select");
        ddlGroupAction.Items.Add("NEW IF");
        ddlGroupAction.Items.Add("OTHERWISE");
    }

    #endregion

    #region EventHandlers

    /// <summary>
    /// Test selection event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlNew_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Runs when a row's test list changes. The row index comes from findIndex on the sender,
        // and every related control is found by its prefix plus that index.
        var ddlTest = (DropDownList)sender;
        // Any choice past Select, including the two group markers, first rebuilds the row's value
        // control and operator list for that choice, which also updates the row's entry in
        // _liSelectedTest.
        if (ddlTest.SelectedItem != null && ddlTest.SelectedIndex > 0)
        {
            int ID = ddlTest.findIndex();
            testNameParameterTypeChange(ID);
            operatorParamterTypeChange(ID);
        }
        string s;
        // A START GROUP row carries no test of its own. Its operator, value, scope and action are
        // reset and hidden, and a new row is appended as the group's first member. The value
        // control is a TextBox at this point because testNameParameterTypeChange just rebuilt it
        // through its default branch.
        if (ddlTest.SelectedItem != null && ddlTest.SelectedItem.Value == _startGroupText)
        {
            //Handle Group Start Logic
            _insideGroup = true;
            int ID = ddlTest.findIndex();
            s = ID.ToString();
            var ddlOp = (DropDownList)phRow.FindControl("ddlOperator_" + s);
            ddlOp.SelectedIndex = 0;
            ddlOp.Visible = false;
            var controlType = _liSelectedTest.Find(c => c.ID == ID).controlType;
            if (controlType == "DropDownList")
            {
                var dropDown = (DropDownList)phRow.FindControl("txtVal_" + s);
                dropDown.SelectedIndex = 0;
                dropDown.Visible = false;
            }

            if (_liSelectedTest.Find(c => c.ID == ID).controlType == "TextBox")
            {
                var txtTestVal = (TextBox)phRow.FindControl("txtVal_" + s);
                txtTestVal.Text = "";
                txtTestVal.Visible = false;
            }
            var ddlStreamPIDScope = (DropDownList)phRow.FindControl("ddlStreamPIDScope_" + s);
            ddlStreamPIDScope.SelectedIndex = 0;
            ddlStreamPIDScope.Visible = false;

            ddlOp = (DropDownList)phRow.FindControl("ddlGroupAction_" + s);
            ddlOp.SelectedIndex = 0;
            //Fire selectedIndex changed to clean the GroupAction details 
            ddlGroupAction_SelectedIndexChanged(ddlOp, e);
            ddlOp.Visible = false;


            //Add new control

            testControlCount += 1;
            // testControlCount is the last row index, so incrementing it first gives the new row
            // the next free index. Page_Load recreates that row on the following postback.
            addControl(testControlCount);
        }

        // An END GROUP row also hides its operator, value and scope, but its action list stays
        // visible. The action chosen on this row is the one that joins the whole group to what
        // follows.
        if (ddlTest.SelectedItem != null && ddlTest.SelectedItem.Value == _endGroupText)
        {
            //Handle Group End Logic
            _insideGroup = false;
            string ID = ddlTest.findIndexString();
            s = ID;
            var ddlOp = (DropDownList)phRow.FindControl("ddlOperator_" + s);
            ddlOp.SelectedIndex = 0;
            ddlOp.Visible = false;
            var txtTestVal = (TextBox)phRow.FindControl("txtVal_" + s);
            txtTestVal.Text = "";
            txtTestVal.Visible = false;
            var ddlStreamPIDScope = (DropDownList)phRow.FindControl("ddlStreamPIDScope_" + s);
            ddlStreamPIDScope.SelectedIndex = 0;
            ddlStreamPIDScope.Visible = false;
            ddlOp = (DropDownList)phRow.FindControl("ddlGroupAction_" + s);
            ddlOp.SelectedIndex = 0;
            //Fire selectedIndex changed to clean the GroupAction details 
            ddlGroupAction_SelectedIndexChanged(ddlOp, e);
            ddlOp.Visible = true;
        }
        // A normal test, or a return to Select, shows the row's operator, scope and action lists
        // again.
        if (ddlTest.SelectedItem != null && ddlTest.SelectedItem.Value != _startGroupText &&
            ddlTest.SelectedItem.Value != _endGroupText)
        {
            int ID = ddlTest.findIndex();

            Control ddlOp = phRow.FindControl("ddlOperator_" + ID);
            ddlOp.Visible = true;

            Control txtTestVal = phRow.FindControl("txtVal_" + ID);
            ddlOp.Visible = true;

            Control ddlStreamPIDScope = phRow.FindControl("ddlStreamPIDScope_" + ID);
            ddlStreamPIDScope.Visible = true;

            Control ddlGroupAction = phRow.FindControl("ddlGroupAction_" + ID);
            ddlGroupAction.Visible = true;

            // Walks back over earlier rows until it reaches a START GROUP row or a missing row,
            // showing each row's action list again. Example: choosing a test on row 5 with START
            // GROUP on row 2 shows the action lists of rows 4 and 3 and then stops.
            for (int i = 1; phRow.FindControl("ddlTest_" + (ID - i)) != null; i++)
            {
                var dl = (DropDownWithGroup)phRow.FindControl("ddlTest_" + (ID - i));
                if (dl.SelectedItem != null && dl.SelectedItem.Value == _startGroupText)
                {
                    break;
                }
                if (dl.SelectedItem != null && dl.SelectedItem.Value != _startGroupText)
                {
                    Control ddlGroupNextAction = phRow.FindControl("ddlGroupAction_" + (ID - i));
                    ddlGroupNextAction.Visible = true;
                }
            }
        }
    }

    /// <summary>
    /// Group action selection event.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlGroupAction_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Handles a row's action list and cascades. It shows or hides the template list and the
        // move-folder box, appends rows, and calls ddlTemplate_SelectedIndexChanged so the
        // dependent post-action and otherwise lists are reset as well.
        var ddl = (DropDownList)sender;
        if (ddl.SelectedItem != null)
        {
            // AND IF and OR IF join this row to the next one.
            if (ddl.SelectedItem.Value == "AND IF" || ddl.SelectedItem.Value == "OR IF")
            {
                int ID = ddl.findIndex();
                if (phRow.FindControl("ddlTest_" + ID) != null)
                {
                    var ddlTest = (DropDownWithGroup)phRow.FindControl("ddlTest_" + ID);
                    // On an END GROUP row, the chosen joiner is copied to the row just before it
                    // (the group's last member) and that row's list is hidden. Both rows then
                    // carry the same AND IF or OR IF.
                    if (ddlTest.SelectedIndex > 0 && ddlTest.SelectedItem.Value == _endGroupText)
                    {
                        //If the next control is and End Group
                        // check if the previous control was in another group, if so, make the selected value of it's group action as the selected value of this drop down.

                        int newID = ID - 1;
                        //Check if prev control is group Test!!!
                        if (phRow.FindControl("ddlTest_" + newID) != null)
                        {
                            var ddlTestGroup = (DropDownWithGroup)phRow.FindControl("ddlTest_" + newID);
                            if (ddlTestGroup.SelectedIndex > 0 && ddlTestGroup.SelectedItem.Value != _startGroupText)
                            {
                                var ddlGroupAction = (DropDownList)phRow.FindControl("ddlGroupAction_" + newID);
                                // ListItem equality compares both text and value, so IndexOf finds
                                // the matching entry in the other row's list.
                                ddlGroupAction.SelectedIndex = ddlGroupAction.Items.IndexOf(ddl.SelectedItem);
                                ddlGroupAction.Visible = false;
                            }
                        }
                    }
                }
                // A row is appended only when there is no next row yet, and panleNewTest is shown
                // at the same time.
                if (phRow.FindControl("ddlTest_" + (ID + 1)) == null)
                {
                    panleNewTest.Visible = true;
                    testControlCount += 1;
                    addControl(testControlCount);
                }
                // A joining row cannot finish with a template or a move, so the template list is
                // reset through its handler and hidden, and the folder box is emptied and hidden.
                var ddlTemplate = (DropDownList)phRow.FindControl("ddlTemplate_" + ddl.findIndexString());
                ddlTemplate.SelectedIndex = 0;
                ddlTemplate.Visible = false;
                ddlTemplate_SelectedIndexChanged(ddlTemplate, e);

                var fsClientBrowser = (TextBox)phRow.FindControl("fsClientBrowser_" + ddl.findIndexString());
                if (fsClientBrowser != null)
                {
                    fsClientBrowser.Text = "";
                    fsClientBrowser.Visible = false;
                    var fsClientButton = (Button)phRow.FindControl("fsClientBrowserButton_" + ddl.findIndexString());
                    if (fsClientButton != null)
                    {
                        fsClientButton.Visible = false;
                    }
                }
            }
        }
        // END GROUP chosen as an action closes the group with a new row. When this is the last
        // row, addControl finds the START GROUP above and sees END GROUP on this row, so it builds
        // the new row in mode 4, where item 1 is END GROUP. Setting index 1 and calling the test
        // handler then turns the new row into the closing row, with its action list built outside
        // the group.
        if (ddl.SelectedItem != null && ddl.SelectedItem.Value == _endGroupText)
        {
            //hide the action ddl
            ddl.Visible = false;
            testControlCount += 1;
            addControl(testControlCount);
            var ddlTest = (DropDownList)phRow.FindControl("ddlTest_" + testControlCount);
            ddlTest.SelectedIndex = 1; //set the index to next item.
            ddlNew_SelectedIndexChanged(ddlTest, e);
        }

        // USE TEMPLATE shows the template list and clears any move folder.
        if (ddl.SelectedItem != null && ddl.SelectedItem.Value == "USE TEMPLATE")
        {
            var fsClientBrowser = (TextBox)phRow.FindControl("fsClientBrowser_" + ddl.findIndexString());
            if (fsClientBrowser != null)
            {
                fsClientBrowser.Text = "";
                fsClientBrowser.Visible = false;
                var fsClientButton = (Button)phRow.FindControl("fsClientBrowserButton_" + ddl.findIndexString());
                if (fsClientButton != null)
                {
                    fsClientButton.Visible = false;
                }
            }
            var ddlTemplate = (DropDownList)phRow.FindControl("ddlTemplate_" + ddl.findIndexString());
            ddlTemplate.Visible = true;
        }

        // MOVE shows the folder box and its button, and resets and hides the template list
        // together with its dependants.
        if (ddl.SelectedItem != null && ddl.SelectedItem.Value == "MOVE")
        {
            var fsClientBrowser = (TextBox)phRow.FindControl("fsClientBrowser_" + ddl.findIndexString());
            var fsClientButton = (Button)phRow.FindControl("fsClientBrowserButton_" + ddl.findIndexString());
            fsClientButton.Visible = true;
            fsClientBrowser.Visible = true;
            var ddlTemplate = (DropDownList)phRow.FindControl("ddlTemplate_" + ddl.findIndexString());
            if (ddlTemplate != null)
            {
                ddlTemplate.SelectedIndex = 0;
                ddlTemplate_SelectedIndexChanged(ddlTemplate, e);
                ddlTemplate.Visible = false;
            }
        }

        // A return to Select clears and hides both endings.
        if (ddl.SelectedItem != null && ddl.SelectedIndex == 0)
        {
            var ddlTemplate = (DropDownList)phRow.FindControl("ddlTemplate_" + ddl.findIndexString());
            ddlTemplate.SelectedIndex = 0;
            ddlTemplate_SelectedIndexChanged(ddlTemplate, e);
            ddlTemplate.Visible = false;
            var fsClientBrowser = (TextBox)phRow.FindControl("fsClientBrowser_" + ddl.findIndexString());
            if (fsClientBrowser != null)
            {
                fsClientBrowser.Text = "";
                fsClientBrowser.Visible = false;
                var fsClientButton = (Button)phRow.FindControl("fsClientBrowserButton_" + ddl.findIndexString());
                if (fsClientButton != null)
                {
                    fsClientButton.Visible = false;
                }
            }
        }
    }

    /// <summary>
    /// Operator selection event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlOperator_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Stream PID scope changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlStreamPIDScope_SelectedIndexChanged(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Selected template changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlTemplate_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The same row's post-action list appears only once a real template is chosen. Going back
        // to Select resets that list to index 0 and runs its handler first, so the otherwise
        // controls are cleared before the list is hidden.
        var ddlTemplate = (DropDownList)sender;
        var ddlPostGroup = (DropDownList)phRow.FindControl("ddlPostAction_" + ddlTemplate.findIndexString());
        if (ddlTemplate.SelectedItem != null && ddlTemplate.SelectedIndex > 0)
        {
            ddlPostGroup.Visible = true;
        }
        else
        {
            ddlPostGroup.SelectedIndex = 0;
            ddlPostAction_SelectedIndexChanged(ddlPostGroup, e);
            ddlPostGroup.Visible = false;
        }
    }

    /// <summary>
    /// Applies the same rule as ddlTemplate_SelectedIndexChanged to the move folder: non-empty text
    /// reveals the post-action list, and empty text resets and hides it. The box posts back
    /// automatically, so this runs when its text changes.
    /// </summary>
    private void fsClientBrowser_TextChanged(object sender, EventArgs e)
    {
        var tb = (TextBox)sender;
        var ddlPostGroup = (DropDownList)phRow.FindControl("ddlPostAction_" + tb.findIndexString());
        if (tb != null && tb.Text.Length > 0)
        {
            ddlPostGroup.Visible = true;
        }
        else
        {
            ddlPostGroup.SelectedIndex = 0;
            ddlPostAction_SelectedIndexChanged(ddlPostGroup, e);
            ddlPostGroup.Visible = false;
        }
    }

    /// <summary>
    /// Post Group action selection changed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlPostAction_SelectedIndexChanged(object sender, EventArgs e)
    {
        // NEW IF appends a following row when none exists. OTHERWISE reveals the second template
        // list and truncates the rows after this one.
        var ddlPostAction = (DropDownList)sender;

        if (ddlPostAction.SelectedItem != null && ddlPostAction.SelectedItem.Value == "NEW IF")
        {
            if (phRow.FindControl("ddlTest_" + (ddlPostAction.findIndex() + 1)) == null)
            {
                testControlCount += 1;
                addControl(testControlCount);
            }
        }
        if (ddlPostAction.SelectedItem != null && ddlPostAction.SelectedItem.Value == "OTHERWISE")
        {
            var ddlTemplate = (DropDownList)phRow.FindControl("ddlOtherwiseTemplate_" + ddlPostAction.findIndexString());
            ddlTemplate.Visible = true;
            // testControlCount becomes this row's index, so the next rebuild in Page_Load stops at
            // this row and the later rows disappear. Their entries in _liSelectedTest are dropped
            // to match.
            testControlCount = ddlPostAction.findIndex();
            // For example, with entries for rows 0 to 4 and OTHERWISE on row 2, the entries for
            // rows 3 and 4 are removed.
            _liSelectedTest.RemoveAll(c => c.ID > testControlCount);
        }
        // Select or NEW IF means there is no otherwise branch, so the otherwise list is reset
        // through its own handler and hidden.
        if (ddlPostAction.SelectedItem != null)
        {
            if (ddlPostAction.SelectedIndex == 0 || ddlPostAction.SelectedItem.Value == "NEW IF")
            {
                var ddlTemplate =
                    (DropDownList)phRow.FindControl("ddlOtherwiseTemplate_" + ddlPostAction.findIndexString());
                ddlTemplate.SelectedIndex = 0;
                ddlOtherwiseTemplate_SelectedIndexChanged(ddlTemplate, e);
                ddlTemplate.Visible = false;
            }
        }
    }

    protected void ddlOtherwiseTemplate_SelectedIndexChanged(object sender, EventArgs e)
    {
        // MOVE in the otherwise list reveals the second folder box and its button. Any other
        // choice empties and hides them, so the folder text read at save time is empty.
        var ddlOtherWise = (DropDownList)sender;
        if (ddlOtherWise.SelectedItem != null && ddlOtherWise.SelectedItem != null &&
            ddlOtherWise.SelectedItem.Value == "MOVE")
        {
            var fsClientBrowser = (TextBox)phRow.FindControl("fsClientOtherwiseBrowser_" + ddlOtherWise.findIndexString());
            fsClientBrowser.Visible = true;
            var fsClientButton = (Button)phRow.FindControl("fsClientBrowserOtherwiseButton_" + ddlOtherWise.findIndexString());
            if (fsClientButton != null)
            {
                fsClientButton.Visible = true;
            }
        }
        else
        {
            var fsClientBrowser = (TextBox)phRow.FindControl("fsClientOtherwiseBrowser_" + ddlOtherWise.findIndexString());
            if (fsClientBrowser != null)
            {
                fsClientBrowser.Text = string.Empty;
                fsClientBrowser.Visible = false;
                var fsClientButton = (Button)phRow.FindControl("fsClientBrowserOtherwiseButton_" + ddlOtherWise.findIndexString());
                if (fsClientButton != null)
                {
                    fsClientButton.Visible = false;
                }
            }
        }

    }

    private void fsClientOtherwiseBrowser_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Loads the selected smart template after validating its XML
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ddlSmartTemplateList_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (ddlSmartTemplateList.isSelectionValid())
        {
            int templateID = Convert.ToInt32(ddlSmartTemplateList.SelectedItem.Value.ToString());
            string xmlTemplate = _templateProcess.GetXMLForCurrenttemplate(templateID);
            var liValidationErrors = new List<ValidationError>();


            // The stored XML must pass both ValidateXml and isXMLTestCountValid before any rows
            // are replaced. On failure only the error message is shown and the current rows stay
            // as they are.
            bool isXmlValid = CommonProcess.Instance.ValidateXml(xmlTemplate, ref liValidationErrors);
            isXmlValid &= isXMLTestCountValid(xmlTemplate);
            if (!isXmlValid)
                confirmationMsg(true, _smartTemplpateLabel + " failed validation", msgType.error);
            else
            {
                LoadControlsFromXML(xmlTemplate);
                confirmationMsg(true, _smartTemplpateLabel + " '" + ddlSmartTemplateList.SelectedItem.Text + "'  has been loaded", msgType.success);
            }
        }
    }

    /// <summary>
    /// Method to change the text box value of test paramters based on test parameters
    /// </summary>
    /// <param name="ID"></param>
    private void testNameParameterTypeChange(int ID)
    {
        // Replaces the row's value control in place. Its position in phRow is taken, the control
        // is removed, and the new one is inserted at the same position so it stays in its table
        // cell between the literals. The new control keeps the ID txtVal_ plus the row index
        // whatever its type.
        int txtIndex = phRow.Controls.IndexOf(phRow.FindControl("txtVal_" + ID));
        if (txtIndex >= 0)
        {
            phRow.Controls.RemoveAt(txtIndex);
        }
        var ddlValues = new DropDownList();
        var txtValues = new TextBox { CssClass = _cssTextBox };
        txtValues.ID = "txtVal_" + ID;
        string regEx = "";
        string tooltip = "";
        var ddlTest = (DropDownWithGroup)phRow.FindControl("ddlTest_" + ID);

        // Tests with a fixed set of values get a list from getDropDownElements; every other name,
        // including the group markers, gets a text box with its pattern and tooltip. File
        // Extension, Video Aspect Ratio, Video Chroma Profile and the MXF fields are not in this
        // case list, so they get text boxes even though their operators are limited to Equal and
        // Not Equal.
        switch (ddlTest.SelectedItem.Value)
        {
            case "Container Format":
            case "Container Profile/Format":
            case "Video Bit Rate Mode":
            case "Video Codec":
            case "Video Color Space":
            case "Video Level":
            case "Video Profile":
            case "Video Wrapping":
            case "Video Scan Order":
            case "Video Scan Type":
            case "Format Commercial":
            case "Audio Bit Rate Mode":
            case "Audio Codec":
            case "Audio Wrapping":
            case "Audio Wrapping Type":
            case "Ancillary Data Format":
            case "Ancillary Data Muxing Mode":
                ddlValues = getDropDownElements(ddlTest.SelectedItem.Value, ID);
                phRow.Controls.AddAt(txtIndex, ddlValues);
                break;
            default:
                regEx = getRegularExpression(ID);
                tooltip = getTootip(ID);
                txtValues.ToolTip = tooltip;
                phRow.Controls.AddAt(txtIndex, txtValues);
                break;
        }
        // Each row has at most one entry: any earlier entry for the row is removed before the new
        // one is added. controlType is the type name of the control just inserted, TextBox or
        // DropDownList. addControl, findControlByIndex and textBoxValidation all branch on that
        // string.
        if (_liSelectedTest.IndexOf(_liSelectedTest.Find(c => c.ID == ID)) >= 0)
            _liSelectedTest.Remove(_liSelectedTest.Find(c => c.ID == ID));
        _liSelectedTest.Add(new selectedTest
        {
            ID = ID,
            testName = ddlTest.SelectedItem.Value,
            controlType = phRow.FindControl("txtVal_" + ID).GetType().Name,
            regEx = regEx,
            toolTip = tooltip
        });
    }

    /// <summary>
    /// Method to change the drop down value of test paramters based on test selection
    /// </summary>
    /// <param name="ID"></param>
    private void operatorParamterTypeChange(int ID)
    {
        // Applies the same remove-and-insert-at-the-same-position step to the operator list, so
        // the operators always match the newly chosen test.
        int i = phRow.Controls.IndexOf(phRow.FindControl("ddlOperator_" + ID));
        if (i >= 0)
        {
            phRow.Controls.RemoveAt(i);
        }
        var ddlOp = new DropDownList();
        ddlOp.ID = "ddlOperator_" + ID;
        ddlOp.CssClass = _cssDDL;
        var ddlTest = (DropDownWithGroup)phRow.FindControl("ddlTest_" + ID);
        addDDLOperatorItems(ref ddlOp, ddlTest.SelectedItem.Value);

        phRow.Controls.AddAt(i, ddlOp);
    }

    /// <summary>
    /// Returns the pattern for the row's value text box, keyed on the selected test name. An empty
    /// string means textBoxValidation adds no validators for that row, not even the required check.
    /// RegularExpressionValidator accepts only a match that spans the whole value, so patterns
    /// without anchors still constrain the entire entry.
    /// </summary>
    private string getRegularExpression(int controlIndex)
    {
        var ddlTest = (DropDownWithGroup)phRow.FindControl("ddlTest_" + controlIndex);
        switch (ddlTest.SelectedItem.Value)
        {
            case "MXF Company Name":
            case "MXF Product Name":
            case "MXF Version":
                return "[0-9 A-Za-z-/\\.]*";

            case "File Base Name":
                return "[0-9A-Za-z:,~!@#$%^&*()_.-]*";

            case "File Creation Date":
            case "File Modified Date":
            case "Container Encoded Date":
                // Accepts a four-digit year starting with 19 or 20, a month from 01 to 12 and a
                // day from 01 to 31. The parts can be separated by a dash, space, slash or dot.
                return "^(19|20)\\d\\d[- /.](0[1-9]|1[012])[- /.](0[1-9]|[12][0-9]|3[01])$";

            case "File Extension":
                return "[0-9A-Za-z:,]*";

            case "File Size":
            case "Container Ancillary Program Count":
            case "Container Audio Program Count":
            case "Container Dolby Program Count":
            case "Container Bit Rate":
            case "Container Total Program Count":
            case "Container Video Program Count":
            case "Video Active Picture Height":
            case "Video Active Picture Width":
            case "Video Bit Depth":
            case "Video Bit Rate":
            case "Audio Bit Depth":
            case "Audio Bit Rate":
            case "Audio Channel Count":
                // Example: -12 and 1500 pass. 1,500 fails, because the match stops at the comma
                // and so does not cover the whole value.
                return "^[-+]?[0-9]*";
            case "Container Duration":
            case "Video Duration":
            case "Audio Duration":
                // Example: 1:05:30.250 matches as hours 1, minutes 05, seconds 30 and milliseconds
                // 250. The fraction is optional, so 1:05:30 matches as well.
                return "[0-9]+[:][0-5]?[0-9][:][0-5]?[0-9][.]?[0-9]?[0-9]?[0-9]?";

            case "Video Aspect Ratio":
                // Example: 16:9 and 4:3 match.
                return "[0-9]+[:][0-9]?";

            case "Video Chroma Profile":
                // Example: 4:2:0 matches as three numbers separated by colons.
                return "[0-9]+[:][0-9]+[:][0-9]?";

            case "Video Frame Rate":
                return "((\\d+)(.(\\d+))?)(\\s*,\\s*((\\d+)(.(\\d+))?))*"; //e.g. 25 OR 23.98 OR 29.97
            // Audio Sample Rate has no pattern, so its text box is neither pattern-checked nor
            // required.
            case "Audio Sample Rate": return "";
            default:
                return "";
        }
    }

    /// <summary>
    /// Returns the hint for the row's value box, keyed on the same test names as the pattern.
    /// testNameParameterTypeChange stores it in the row's entry, and addControl puts it into the
    /// title attribute whenever the row is rebuilt. Unlisted names get an empty string.
    /// </summary>
    private string getTootip(int controlIndex)
    {
        var ddlTest = (DropDownWithGroup)phRow.FindControl("ddlTest_" + controlIndex);
        switch (ddlTest.SelectedItem.Value)
        {
            case "MXF Company Name":
            case "MXF Product Name":
            case "MXF Version":
                return "Any alphanumeric value";

            case "File Base Name":
                return
                    "Any alphanumeric value, using * character for a wildcard (example: filename_02.mxf, where the file base name is filename_02)";

            case "File Creation Date":
                return "Any date value in YYYY-MM-DD";

            case "File Extension":
                return
                    "Any alphanumeric value, generally 2-4 characters (examples TS, MPG, MPEG, MXF)";

            case "File Modified Date":
                return "Any date value in YYYY-MM-DD";

            case "File Size":
                return
                    "Any integer value, without commas, expressed in bytes";

            case "Container Ancillary Program Count":
                return
                    "Any integer value";

            case "Container Audio Program Count":
                return
                    "Any integer value";

            case "Container Dolby Program Count":
                return
                    "Any integer value";

            case "Container Bit Rate":
                return
                    "Any integer value, without commas, expressed in bps (bits per second)";

            case "Container Duration":
                return
                    "Any integer value in the HRS:MIN:SEC.MSC expression (milliseconds, .MSC, is optional for entry)";

            case "Container Encoded Date":
                return "Any date value in YYYY-MM-DD";

            case "Container Format":
                return
                    "Transport Stream, Program Stream, MXF, QuickTime/MOV, GXF, ASF/WMV/WMA, LXF, AVI, 3GPP, MP4, FLV, Elementary Stream, DXW, DCP, WebM, R3D";

            case "Container Profile/Format":
                return
                    "OP-Atom, OP-1a, OP-1b, XDCAM 422, D10, P2";

            case "Container Total Program Count":
                return "Any integer value";
            case "Container Video Program Count":
                return "Any integer value";

            case "Video Active Picture Height":
                return "Any integer value, without commas";

            case "Video Active Picture Width":
                return "Any integer value, without commas";

            case "Video Aspect Ratio":
                return
                    "Any integer value in the A:B expression, where A is the width and B is the height. (example 4:3 or 16:9)";

            case "Video Bit Depth":
                return "Any integer value expressed in bits (generally 8 or 10)";

            case "Video Bit Rate":
                return
                    "Any integer value, without commas, expressed in bps (bits per second)";

            case "Video Bit Rate Mode":
                return
                    "CBR or VBR";

            case "Video Chroma Profile":
                return "Any integer value, without commas in the A:B:C expression, where A is Luma, B is Chroma 1, and C is Chroma 2 (example 4:2:0)";

            case "Video Codec":
                return
                    "MPEG 1,MPEG 2,VC-1,H.263,Real Video,Motion JPEG,ProRes,Cineform,MPEG 4 Visual,RAW,WMV,DV,H.264/AVC,JPEG2000,VP-6/7,Avid DNxHD,Dirac,V210,DPX,EXR,RED,H.265/HEVC,Other";

            case "Video Color Space":
                return
                    "YUV, RGB or xvYCC";

            case "Video Duration":
                return
                    "Any integer value in the HRS:MIN:SEC.MSC expression (milliseconds, .MSC, is optional for entry)";

            case "Video Frame Rate":
                return
                    "Any floating point number up to 3 decimal places expressed in fps (frames per second). Example 29.97 or 25 or 23.976";

            case "Video Level":
                return
                    "High, High 1440, Main, Low, L0, L1, L2, L3, L4, Level 1.0, Level 1.1, Level 1.2, Level 2.0, Level 2.1, Level 2.2, Level 3.0, Level 3.1, Level 3.2, Level 4.0, Level 4.1, Level 4.2, Level 5.0, Level 5.1";

            case "Video Profile":
                return
                    "Baseline, Main, Extended, High, Simple, Advanced, Spatially Scalable, SNR Scalable, 4:2:2, Multi-view, No restrictions, Profile-0, Profile-1, D-Cinema 2k, D-Cinema 4k, D-Cinema 2k Scalable, D-Cinema 4k Scalable, Long-term storage, Broadcast Contribution Single Tile Level 1, Broadcast Contribution Single Tile Level 2, Broadcast Contribution Single Tile Level 3, Broadcast Contribution Single Tile Level 4, Broadcast Contribution Single Tile Level 5, Broadcast Contribution Multi-tile Level 5, Broadcast Contribution Multi-tile Reversible Level 6, Broadcast Contribution Multi-tile Reversible Level 7";

            case "Video Scan Order":
                return
                    "TFF or BFF (top field first or bottom field first)";

            case "Video Scan Type":
                return
                    "Interlaced or Progressive";

            case "Video Wrapping":
                return "Frame or Clip";

            case "Format Commercial":
                return "DVCPRO 50,DVCPRO HD,DVCPRO,XDCAM HD 18,XDCAM HD 25,XDCAM HD 35,XDCAM EX 18,XDCAM EX 25,XDCAM EX 35,XDCAM HD422,AVC-Intra,AVC-Intra 50,AVC-Intra 100,AVC-Intra 200,HDV,HDV 720p,HDV 1080i,HDV 1080p,IMX 30,IMX 40,IMX 50,DNxHD 36,DNxHD 100,DNxHD 120,DNxHD 145,DNxHD 185,DNxHD 185x,DNxHD 220,DNxHD 220x,DNxHR LB,DNxHR SQ,DNxHR HQ,DNxHR HQX,DNxHR TR,DNxHR 444";

            case "Audio Bit Depth":
                return
                    "Any integer value expressed in bits (generally 16 or 24)";

            case "Audio Bit Rate":
                return
                    "Any integer value, without commas, expressed in bps (bits per second)";

            case "Audio Bit Rate Mode":
                return
                    "CBR or VBR";

            case "Audio Channel Count":
                return
                    "Any integer value";

            case "Audio Codec":
                return
                    "PCM Audio,Dolby E,ADPCM,Real Audio,MPEG Audio,MP3,AAC,Dolby AC-3,Vorbis,WMA,FLAC,Dolby TrueHD/MLP,Dolby E-AC3,Other";

            case "Audio Duration":
                return
                    "Any integer value in the HRS:MIN:SEC.MSC expression (milliseconds, .MSC, is optional for entry)";

            case "Audio Sample Rate":
                return
                    "Any floating point number up to 1 decimal place, expressed in KHz (example 48 or 44.1)";

            case "Audio Wrapping":
                return
                    "Frame or Clip";

            case "Audio Wrapping Type":
                return
                    "AES, BWF or WAV";

            case "Ancillary Data Format":
                return
                    "EIA-608, EIA-708, DVB Teletext, DVB Subtitles, SMPTE Timed-Text, SCTE128/DTVCC, SCTE35 Ad Insertion";

            case "Ancillary Data Muxing Mode":
                return
                    "CDP, SCTE20, ATSC53, SCTE128, Standalone";
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Builds the value list for enumerated tests. It gets the ID txtVal_ plus the row index, so it
    /// takes the row's value slot. Select is inserted at index 0 after binding, which is why
    /// dropdownValidation treats index 0 as no choice.
    /// </summary>
    private DropDownList getDropDownElements(string testName, int idx)
    {
        var allOptions = new DropDownList { CssClass = _cssDDL };
        allOptions.ID = "txtVal_" + idx;
        var lstElements = new string[1];
        switch (testName)
        {
            case "Container Format":
                lstElements = new[] { "Transport Stream", "Program Stream", "MXF", "QuickTime/MOV", "GXF", "ASF/WMV/WMA", "LXF", "AVI", "3GPP", "MP4", "FLV", "Elementary Stream", "DXW", "DCP", "WebM", "R3D" };
                break;
            case "Container Profile/Format":
                lstElements = new[] { "OP-Atom", "OP-1a", "OP-1b", "XDCAM 422", "D10", "P2" };
                break;

            case "Video Bit Rate Mode":
                lstElements = new[] { "CBR", "VBR" };
                break;
            case "Video Codec":
                lstElements = new[] { "MPEG 1", "MPEG 2", "VC-1", "H.263", "Real Video", "Motion JPEG", "ProRes", "Cineform", "MPEG 4 Visual", "RAW", "WMV", "DV", "H.264/AVC", "JPEG2000", "VP-6/7", "Avid DNxHD", "Dirac", "V210", "DPX", "EXR", "RED", "H.265/HEVC", "Other" };
                break;
            case "Video Color Space":
                lstElements = new[] { "YUV", "RGB", " xvYCC" };
                break;
            case "Video Level":
                lstElements = new[] { "High", "High1440", "Main", "Low", "L0", "L1", "L2", "L3", "L4", "Level 1.0", "Level 1.1", "Level 1.2", "Level 2.0", "Level 2.1", "Level 2.2", "Level 3.0", "Level 3.1", "Level 3.2", "Level 4.0", "Level 4.1", "Level 4.2", "Level 5.0", "Level 5.1" };
                break;
           
            case "Video Profile":
                lstElements = new[] { "Baseline", "Main", "Extended", "High", "Simple", "Advanced", "SpatiallyScalable", "SNRScalable", "4:2:2", "Multi-view" };
                break; 
            case "Video Wrapping":
                lstElements = new[] { "Frame", "Clip" };
                break;
            case "Video Scan Order":
                lstElements = new[] { "TFF", "BFF" };
                break;
            case "Video Scan Type":
                lstElements = new[] { "Interlaced", "Progressive" };
                break;
            case "Format Commercial":
                lstElements = new[] { "DVCPRO 50", "DVCPRO HD", "DVCPRO", "XDCAM HD 18", "XDCAM HD 25", "XDCAM HD 35", "XDCAM EX 18", "XDCAM EX 25", "XDCAM EX 35", "XDCAM HD422", "AVC-Intra", "AVC-Intra 50", "AVC-Intra 100", "AVC-Intra 200", "HDV", "HDV 720p", "HDV 1080i", "HDV 1080p", "IMX 30", "IMX 40", "IMX 50", "DNxHD 36", "DNxHD 100", "DNxHD 120", "DNxHD 145", "DNxHD 185", "DNxHD 185x", "DNxHD 220", "DNxHD 220x", "DNxHR LB", "DNxHR SQ", "DNxHR HQ", "DNxHR HQX", "DNxHR TR", "DNxHR 444" };
                break;
            
            case "Audio Bit Rate Mode":
                lstElements = new[] { "CBR", "VBR" };
                break;
            case "Audio Codec":
                lstElements = new[] { "PCM Audio", "Dolby E", "ADPCM", "Real Audio", "MPEG Audio", "MP3", "AAC", "Dolby AC-3", "Vorbis", "WMA", "FLAC", "Dolby TrueHD/MLP", "Dolby E-AC3", "Other" };
                break;

            case "Audio Wrapping":
                lstElements = new[] { "Frame", "Clip" };
                break;
            case "Audio Wrapping Type":
                lstElements = new[] { "AES", "BWF", "D-10" };
                break;
            case "Ancillary Data Format":
                lstElements = new[] { "EIA-608", "EIA-708", "DVB Teletext", "DVB Subtitles", "SMPTE Timed-Text", "SCTE128/DTVCC", "SCTE35 Ad Insertion" };
                break;
            case "Ancillary Data Muxing Mode":
                lstElements = new[] { "CDP", "SCTE20", "ATSC53", "SCTE128", "Standalone" };
                break;
        }

        // Binding a string array makes each string both text and value. These values are written
        // into the XML and selected by value when loading, so editing one breaks the loading of
        // templates saved with the old text.
        allOptions.DataSource = lstElements;
        allOptions.DataBind();
        allOptions.Items.Insert(0, new ListItem { Text = "Select", Value = "Select" });
        return allOptions;
    }

    /// <summary>
    /// Deprecated: Not being used
    /// </summary>
    protected void createSmartTemplateXML()
    {
        new conditionGroup();
        var group = 0;
        foreach (Control c in phRow.Controls)
        {
            if (c.ID.StartsWith("ddlTest_"))
            {
                var ddl = (DropDownWithGroup)c;
                if (ddl != null && ddl.SelectedIndex > 0 && ddl.SelectedItem.Value.Equals(_startGroupText))
                {
                    group++;
                }
            }
        }
    }

    /// <summary>
    /// Deprecated: Not being used
    /// </summary>
    /// <returns></returns>
    [Obsolete("Not used anymore", true)]
    public conditionGroup parseControls()
    {
        // The Obsolete attribute has its error flag set, so any call to this overload fails to
        // compile. The save path uses parseControls(int) instead.
        var cGroup = new conditionGroup();
        var list = new List<conditionElement>();
        for (int i = 0; i < testControlCount; i++)
        {
            var conditionElement = new conditionElement();
            conditionElement.testName = findControlByIndex(i, controlType.testDDL);
            conditionElement.comparisionOperator = findControlByIndex(i, controlType.op);
            conditionElement.parameterVal = findControlByIndex(i, controlType.val);
            conditionElement.streamPID = findControlByIndex(i, controlType.streamPIDScope);
            conditionElement.groupAction = findControlByIndex(i, controlType.groupAction);
            conditionElement.firstTemplate = findControlByIndex(i, controlType.template);
            conditionElement.postGroupAction = findControlByIndex(i, controlType.postAction);
            conditionElement.otherTemplate = findControlByIndex(i, controlType.secondTemplate);
            list.Add(conditionElement);
        }
        cGroup.conditionElements = list;
        return cGroup;
    }

    /// <summary>
    /// Method to parse the controls under the current index and generate a condition group
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    public conditionGroup parseControls(int i)
    {

        //For Group Logic
        conditionGroup cGroup = new conditionGroup();
        // Turns the rows after row i into a conditionGroup by walking phRow.Controls in page
        // order. Only data controls of rows not yet in addedID qualify. The first such control of
        // a row is its test list, which decides how the row is read; the row is then put into
        // addedID, so its other controls are skipped.
        List<conditionElement> list = new List<conditionElement>();
        List<conditionGroup> groupItems = new List<conditionGroup>();
        foreach (Control c in phRow.Controls)
        {
            if (c.findIndex() > i && validControl(c))
            {
                var ddlPostGroup = ((DropDownList)phRow.FindControl("ddlPostAction_" + (c.findIndex())));

                //Handle New If
                if (ddlPostGroup != null)
                {
                    // A row whose post action is NEW IF ends this block. Every row index is put
                    // into addedID, so no further control qualifies in this call or in any
                    // enclosing call, and the row itself becomes the block's last element.
                    // btnSave_Click then starts the next block after it.
                    if (ddlPostGroup.SelectedItem != null && ddlPostGroup.SelectedItem.Value == "NEW IF")
                    {
                        foreach (Control innerC in phRow.Controls)
                        {
                            addedID.Add(innerC.findIndex());
                        }
                        int index = c.findIndex();
                        var conditionElement = loadConditionElement(index);
                        conditionElement.id = this._controlID;
                        this._controlID++;
                        list.Add(conditionElement);
                        break;
                    }
                }

                //End of New If Logic

                DropDownWithGroup dd = new DropDownWithGroup();
                // For a control other than the test list, dd stays an empty list with no selected
                // item, which sends it to the else branch. There the row's own test list is looked
                // up instead.
                if (c.ID.Contains("ddlTest_"))
                {
                    dd = (DropDownWithGroup)phRow.FindControl(c.ID);
                }
                // A START GROUP row opens a nested group. The recursive call collects the
                // following rows up to and including the matching END GROUP row and returns there,
                // so those rows are already in addedID when this loop reaches them. The START
                // GROUP row itself contributes no element.
                if (dd != null && dd.SelectedItem != null && dd.SelectedItem.Value == _startGroupText)
                {
                    int newIndex = c.findIndex();
                    groupItems.Add(parseControls(newIndex));
                    addedID.Add(newIndex);
                }
                else
                {
                    int newIndex = c.findIndex();
                    if (phRow.FindControl("ddlTest_" + newIndex) != null)
                    {
                        dd = (DropDownWithGroup)phRow.FindControl("ddlTest_" + newIndex);
                        if (dd != null && dd.SelectedItem != null && dd.SelectedItem.Value != _startGroupText)
                        {
                            //For Non Group Item
                            conditionElement conditionElement = loadConditionElement(newIndex);
                            // Ids are handed out in row order, and a group gets its id only when
                            // it closes, after its members. Example: rows A, START GROUP, B, END
                            // GROUP, C give A=0, B=1, END GROUP=2, the group 3, C=4 and the outer
                            // block 5. Sorting ids in addConditionNode then places the group
                            // between A and C.
                            addedID.Add(newIndex);
                            conditionElement.id = this._controlID;
                            this._controlID++;
                            list.Add(conditionElement);

                            // The END GROUP row stays in the group as its last element;
                            // addConditionNode reads the group's joining action from it.
                            if (dd.SelectedItem.Value == _endGroupText)
                            {
                                cGroup.conditionElements = list;
                                cGroup.subgroup = groupItems;
                                cGroup.controlGroupActionPair = GetConditionGroupType(list);
                                cGroup.id = this._controlID;
                                this._controlID++;
                                return cGroup;
                            }
                        }
                    }
                }
            }
        }

        //End of Group Logic
        cGroup.conditionElements = list;
        // Reached at the end of the controls or after a NEW IF break. The group built here is the
        // block-level group.
        cGroup.subgroup = groupItems;
        cGroup.controlGroupActionPair = GetConditionGroupType(list);
        cGroup.id = this._controlID;
        this._controlID++;
        return cGroup;
    }

    private ControlGroupActionPair GetConditionGroupType(List<conditionElement> liCondElements)
    {
        // Works out what a block does when it matches (validCondition) and when it does not
        // (invalidCondition). Later elements overwrite earlier ones, and within one element a move
        // folder wins over a template because it is checked second. A template name of Select
        // counts as none for validCondition.
        var controlGroupActionPair = new ControlGroupActionPair();
        foreach (var conditionElement in liCondElements)
        {
            if (conditionElement.firstTemplate.Length > 0 && !conditionElement.firstTemplate.Equals("Select"))
                controlGroupActionPair.validCondition = ConditionGroupType.useTemplate;
            if (conditionElement.firstMoveContainer.Length > 0)
                controlGroupActionPair.validCondition = ConditionGroupType.moveContiner;

            if (conditionElement.otherTemplate.Length > 0)
                controlGroupActionPair.invalidCondition = ConditionGroupType.useTemplate;
            if (conditionElement.otherMoveContainer.Length > 0)
                controlGroupActionPair.invalidCondition = ConditionGroupType.moveContiner;
        }
        return controlGroupActionPair;
    }

    /// <summary>
    /// Method to load the condition element 
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    private conditionElement loadConditionElement(int idx)
    {
        // Reads one row into a conditionElement through findControlByIndex, with one scan of phRow
        // per field. Hidden controls are read too, for example Select from a template list nobody
        // touched, and empty text from a hidden folder box.
        return new conditionElement
         {
             testName = findControlByIndex(idx, controlType.testDDL),
             comparisionOperator = findControlByIndex(idx, controlType.op),
             parameterVal = findControlByIndex(idx, controlType.val),
             streamPID = findControlByIndex(idx, controlType.streamPIDScope),
             groupAction = findControlByIndex(idx, controlType.groupAction),
             firstTemplate = findControlByIndex(idx, controlType.template),
             postGroupAction = findControlByIndex(idx, controlType.postAction),
             otherTemplate = findControlByIndex(idx, controlType.secondTemplate),
             firstMoveContainer = findControlByIndex(idx, controlType.moveContainer),
             otherMoveContainer = findControlByIndex(idx, controlType.secondMoveContainer)
         };
    }

    /// <summary>
    /// Method to find the control by index 
    /// </summary>
    /// <param name="index"></param>
    /// <param name="cType"></param>
    /// <returns></returns>
    public string findControlByIndex(int index, controlType cType)
    {
        // Scans every control in phRow and returns from the first whose ID equals the prefix for
        // cType plus the index; with no match it returns an empty string. IDs are compared whole,
        // so index 1 never matches ddlTest_10.
        foreach (Control c in phRow.Controls)
        {
            if (cType.Equals(controlType.testDDL))
            {
                if (c.ID.Equals("ddlTest_" + index))
                {
                    var ddl = (DropDownWithGroup)c;
                    if (ddl != null && ddl.SelectedItem != null)
                    {
                        return ddl.SelectedItem.Value;
                    }
                }
            }

            if (cType.Equals(controlType.op) || cType.Equals(controlType.groupAction) || cType.Equals(controlType.template) ||
                cType.Equals(controlType.postAction) || cType.Equals(controlType.secondTemplate) || cType.Equals(controlType.streamPIDScope))
            {
                string ctrlName = string.Empty;
                if (cType.Equals(controlType.op))
                {
                    ctrlName = "ddlOperator_";
                }
                if (cType.Equals(controlType.groupAction))
                {
                    ctrlName = "ddlGroupAction_";
                }
                if (cType.Equals(controlType.streamPIDScope))
                {
                    ctrlName = "ddlStreamPIDScope_";
                }
                if (cType.Equals(controlType.template))
                {
                    ctrlName = "ddlTemplate_";
                }
                if (cType.Equals(controlType.postAction))
                {
                    ctrlName = "ddlPostAction_";
                }
                if (cType.Equals(controlType.secondTemplate))
                {
                    ctrlName = "ddlOtherwiseTemplate_";
                }
                if (c.ID.Equals(ctrlName + index))
                {
                    var ddl = (DropDownList)c;
                    if (ddl != null && ddl.SelectedItem != null)
                    {
                        // Template lists return the item text and the other lists return the
                        // value. For template lists both are the template name.
                        if (cType.Equals(controlType.template) || cType.Equals(controlType.secondTemplate))
                            return ddl.SelectedItem.Text;
                        return ddl.SelectedItem.Value;
                    }
                }
            }

            if (cType.Equals(controlType.val))
            {
                if (c.ID.Equals("txtVal_" + index))
                {
                    // The value slot holds either a list or a text box under the same ID, so the
                    // cast follows the type recorded for the row in _liSelectedTest.
                    if (_liSelectedTest.Find(cx => cx.ID == index).controlType == "DropDownList")
                    {
                        var dl = (DropDownList)c;
                        if (dl != null)
                        {
                            return dl.SelectedItem.Value;
                        }
                    }
                    else
                    {
                        var tb = (TextBox)c;
                        if (tb != null)
                        {
                            return tb.Text;
                        }
                    }
                }
            }
            // The two move folders are the text of the row's two folder boxes.
            if (cType.Equals(controlType.moveContainer) || cType.Equals(controlType.secondMoveContainer))
            {
                string ctrlName = string.Empty;
                if (cType.Equals(controlType.moveContainer))
                {
                    ctrlName = "fsClientBrowser_";
                }
                if (cType.Equals(controlType.secondMoveContainer))
                {
                    ctrlName = "fsClientOtherwiseBrowser_";
                }
                if (c.ID.Equals(ctrlName + index))
                {
                    var txt = (TextBox)c;
                    if (txt != null)
                    {
                        return txt.Text;
                    }
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Event handler for btnSave event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        // The name comes from the Save As box when it is filled. Otherwise an existing selection
        // is saved under its own name and isNew becomes false, which the redirect passes on so the
        // reloaded page says loaded rather than saved.
        bool isNew = true;
        string Name = string.Empty;
        if (txtSmartTemplateName.Text.Length > 0)
        {
            Name = txtSmartTemplateName.Text;
        }
        else
        {
            if (ddlSmartTemplateList.isSelectionValid())
            {
                isNew = false;
                Name = ddlSmartTemplateList.SelectedItem.Text;
            }
        }
        if (Name.Length > 0)
        {
            // Every test list, and every other list that is visible, must have a choice past
            // Select. Otherwise an error message and a red note are shown and nothing is saved.
            if (!dropdownValidation())
            {
                var lblErr = new Label();
                lblErr.Text = "• One or more dropdowns are not selected with valid values";
                confirmationMsg(true, "Please correct the highlighted errors", msgType.error);
                lblErr.ForeColor = Color.Red;
                phValidation.Controls.Add(lblErr);
                return;
            }
            string templateName = "";

            // Adds and runs the pattern and required validators for text-box rows; the IsValid
            // check below then reflects them.
            textBoxValidation();
            if (Page.IsValid)
            {
                var cG = new conditionGroup();
                var list = new List<conditionGroup>();
                // The number of START GROUP rows must equal the number of END GROUP rows before
                // parsing starts.
                if (checkGroupConformance())
                {
                    // The first block takes rows with an index above -1, so it starts at row 0 and
                    // runs up to the first NEW IF row. Each NEW IF row found in page order then
                    // starts another block, with addedID emptied and ids restarted at 0.
                    _controlID = 0;
                    var cGroup = parseControls(-1);
                    list.Add(cGroup);
                    foreach (Control c in phRow.Controls)
                    {
                        if (c.ID.StartsWith("ddlPostAction_"))
                        {
                            var ddlPostGroup = (DropDownList)c;

                            //Handle New If
                            if (ddlPostGroup != null && ddlPostGroup.SelectedItem != null)
                            {
                                if (ddlPostGroup.SelectedItem.Value == "NEW IF")
                                {
                                    addedID.Clear();
                                    _controlID = 0;
                                    var index = ddlPostGroup.findIndex();
                                    var cGroup1 = parseControls(index);
                                    list.Add(cGroup1);
                                }
                            }
                        }
                    }
                    // The blocks become the subgroups of a wrapper group, and xmlDocFromObject
                    // writes each of them as one UseTemplate or MoveContainer element.
                    cG.subgroup = list;
                    var xmlDoc = xmlDocFromObject(cG);
                    var liValidationErrors = new List<ValidationError>();
                    // The generated XML must pass the same two checks as a loaded one before
                    // anything is stored.
                    bool isXmlValid = CommonProcess.Instance.ValidateXml(xmlDoc, ref liValidationErrors);
                    isXmlValid &= isXMLTestCountValid(xmlDoc);
                    if (!isXmlValid)
                    {
                        confirmationMsg(true, "There were errors in the generated " + _smartTemplpateLabel, msgType.error);
                        return;
                    }
                    else
                    {
                        if (Name.Length > 0)
                        {
                            templateName = Name;
                        }
                        else
                            templateName = smartTemplateNamePrefix + DateTime.Now.Ticks;

                        // If TemplatePresenter reports that a template already uses the name, the
                        // save stops with an error message.
                        if (checkIfTemplateWithSameNameExists(templateName))
                        {
                            confirmationMsg(true, "Template with same name already exists", msgType.error);
                            return;
                        }
                        else
                        {
                            // Smart templates are matched by name without regard to case. With no
                            // match a new one is saved under the session's UserId; with a match
                            // that template's XML is replaced.
                            if (!checkTemplateExists(templateName))
                            {

                                int userId = int.Parse(Session["UserId"].ToString());
                                _templateProcess.SaveXmlTemplate(templateName, (byte)1,
                                                                 DateTime.Now,
                                                                 string.Empty, string.Empty,
                                                                 xmlDoc,userId);
                                confirmationMsg(true, _smartTemplpateLabel + " has been saved as " + templateName, msgType.success);}
                            else
                            {
                                // Overwrites the smart template found by name.
                                var existingTemplate = _templateProcess.GetAllSmartTemplates().Find(p => p.Name.ToLower().Equals(templateName.ToLower()));
                                _templateProcess.UpdateCurrentTemplate(Convert.ToInt32(existingTemplate.Id),
                                                               xmlDoc);
                            }
                        }
                    }
                }
                else
                {
                    confirmationMsg(true, "Start/End groups do not match", msgType.error);
                    return;
                }
                // Passing false lets the current response run to its end instead of stopping here.
                // The target page reloads the template by name and picks its message from isNew.
                Response.Redirect("SmartTemplates.aspx?loadST=" + Server.UrlEncode(templateName) + "&isNew=" + isNew, false);
            }
            else
            {
                confirmationMsg(true, "There were errors in the generated " + _smartTemplpateLabel, msgType.error);
            }
        }
        else
        {
            // With no name at all, the wording depends on whether a stored template is selected.
            if (!ddlSmartTemplateList.isSelectionValid())
                confirmationMsg(true, "Please enter a name for the " + _smartTemplpateLabel + ", use 'Save As'", msgType.warning);
            else
                confirmationMsg(true, "Please enter a name for the " + _smartTemplpateLabel, msgType.warning);
        }
    }

    private bool checkTemplateExists(string name)
    {
        // Looks up a stored smart template by name without regard to case; an empty list returns
        // false at once.
        var templates = _templateProcess.GetAllSmartTemplates();
        if (templates != null && templates.Count == 0)
        {
            return false;
        }

        var selectedTemplate = templates.Find(p => p.Name.ToLower().Equals(name.ToLower()));
        return (selectedTemplate != null);
    }

    private bool checkIfTemplateWithSameNameExists(string name)
    {
        bool exists = false;
        var tp = new TemplatePresenter();
        exists = tp.CheckTemplateNameExists(name);
        return exists;
    }

    /// <summary>
    /// Shows the box to enter a new name
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnSaveAs_Click(object sender, EventArgs e)
    {
        // Reveals the name box. The next Save then takes its text as a new name and saves with
        // isNew true.
        pnlSaveBox.Visible = true;
        btnSaveAs.Visible = false;
    }

    /// <summary>
    /// Event handler for btnDelete_Click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        // Deletes the selected stored template by its Id and removes the entry from the list. The
        // rows on the page stay as they are.
        if (ddlSmartTemplateList.isSelectionValid())
        {
            string Text = ddlSmartTemplateList.SelectedItem.Text;
            var templateID = Convert.ToInt32(ddlSmartTemplateList.SelectedItem.Value.ToString());
            _templateProcess.DeleteSelectedTemplate(templateID);
            ddlSmartTemplateList.Items.Remove(ddlSmartTemplateList.SelectedItem);
            confirmationMsg(true, Text + " has been deleted", msgType.success);
        }
        else
        {
            confirmationMsg(true, "Please select a " + _smartTemplpateLabel + " to delete", msgType.warning);
        }
    }

    /// <summary>
    /// Reloads the page to start a new template
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void btnCreateNew_Click(object sender, EventArgs e)
    {
        // A plain redirect starts a fresh request with no ViewState, so the rows, the recorded
        // tests and the row counter all start over.
        Response.Redirect("SmartTemplates.aspx");
    }

    /// <summary>
    /// Method to fill in the list of all smart templates in the drop down
    /// </summary>
    private void loadSmartTemplateDropDown(string Text)
    {
        // Each entry's text is the template Name and its value is the Id, and a Select entry with
        // value -1 goes first. When Text matches an entry's text that entry is selected; otherwise
        // Select is. The label and the list are made visible only when at least one template
        // exists.
        ddlSmartTemplateList.Items.Clear();
        var templateList = _templateProcess.GetAllSmartTemplates();
        ddlSmartTemplateList.DataSource = templateList;
        ddlSmartTemplateList.DataTextField = "Name";
        ddlSmartTemplateList.DataValueField = "Id";
        ddlSmartTemplateList.DataBind();

        ddlSmartTemplateList.Items.Insert(0, new ListItem { Text = "Select", Value = "-1" });

        if (templateList.Count > 0)
        {
            lblLoad.Visible = true;
            ddlSmartTemplateList.Visible = true;
        }
        if (Text.Length > 0)
        {
            if (ddlSmartTemplateList.Items.FindByText(Text) != null)
            {
                ddlSmartTemplateList.Items.FindByText(Text).Selected = true;
            }
        }
        if (ddlSmartTemplateList.SelectedItem == null)
        {
            ddlSmartTemplateList.Items[0].Selected = true;
        }

    }

    /// <summary>
    /// Method to fill in the validations for textboxes
    /// </summary>
    private void textBoxValidation()
    {
        // Builds two validators in code for every text-box row that has a pattern: a pattern check
        // and a required check. Both use the shared group and Display None, so only the summary
        // shows their messages. Their IDs end in the row index, which is how the loop below finds
        // the text box to recolour.
        var validSummary = new ValidationSummary { ValidationGroup = _vSummaryGrup, Enabled = true, ShowSummary = true };
        foreach (selectedTest ct in _liSelectedTest)
        {
            if (ct.controlType == "TextBox" && ct.regEx != string.Empty)
            {
                var reValidator = new RegularExpressionValidator
                {
                    ID = "regEx_" + ct.ID,
                    ControlToValidate = phRow.FindControl("txtVal_" + ct.ID).ID,
                    ValidationExpression = ct.regEx,
                    ErrorMessage = "'" + ct.testName + "' is not valid<br/>",
                    SetFocusOnError = true,
                    IsValid = false,
                    ValidationGroup = _vSummaryGrup,
                    Display = ValidatorDisplay.None
                };
                phValidation.Controls.Add(reValidator);

                var reqValidator = new RequiredFieldValidator
                {
                    ID = "reqField_" + ct.ID,
                    ControlToValidate = phRow.FindControl("txtVal_" + ct.ID).ID,
                    ErrorMessage = "'" + ct.testName + "' is required<br/>",
                    SetFocusOnError = true,
                    IsValid = false,
                    ValidationGroup = _vSummaryGrup,
                    Display = ValidatorDisplay.None
                };
                phValidation.Controls.Add(reqValidator);
            }

        }

        // Each validator is run at once, and its text box gets the error class or the normal
        // class. The required check is added after the pattern check for the same row, so it
        // decides the final class. Example: an empty box passes the pattern check, since that
        // validator accepts empty input, then fails the required check and ends with the error
        // class.
        foreach (Control ctrl in phValidation.Controls)
        {
            if (ctrl.GetType().Name == "RegularExpressionValidator")
            {
                var rVal = (RegularExpressionValidator)ctrl;
                rVal.Validate();
                if (!rVal.IsValid)
                {
                    var txt = (TextBox)phRow.FindControl("txtVal_" + ctrl.findIndex());
                    txt.CssClass = "defaultSmartTemplateTextBoxStyleErr";                    
                }
                else
                {
                    var txt = (TextBox)phRow.FindControl("txtVal_" + ctrl.findIndex());
                    txt.CssClass = "defaultSmartTemplateTextBoxStyle";                   
                }
            }

            if (ctrl.GetType().Name == "RequiredFieldValidator")
            {
                var rVal = (RequiredFieldValidator)ctrl;
                rVal.Validate();
                if (!rVal.IsValid)
                {
                    var txt = (TextBox)phRow.FindControl("txtVal_" + ctrl.findIndex());
                    txt.CssClass = "defaultSmartTemplateTextBoxStyleErr";                    
                }
                else
                {
                    var txt = (TextBox)phRow.FindControl("txtVal_" + ctrl.findIndex());
                    txt.CssClass = "defaultSmartTemplateTextBoxStyle";                   
                }
            }
 
            
        }

        Page.Validate();
        // The summary lists the messages of failed validators in the shared group, each ending in
        // a line break.
        phValidation.Controls.Add(validSummary);
    }

    private bool dropdownValidation()
    {
        // Plain DropDownList controls count only while visible, but DropDownWithGroup test lists
        // count even when hidden; index 0 or no selection fails. Every checked list gets either
        // the error class or ddlGeneric, so a corrected list loses its highlight on the next try.
        bool isValid = true;
        foreach (Control ctrl in phRow.Controls)
        {
            if (ctrl.GetType().Name.Equals("DropDownList") || ctrl.GetType().Name.Equals("DropDownWithGroup"))
            {
                if (ctrl.GetType().Name.Equals("DropDownList"))
                {
                    if (ctrl.Visible)
                    {
                        var ddl = (DropDownList)ctrl;
                        if (ddl.SelectedIndex <= 0)
                        {
                            isValid = false;
                            ddl.CssClass = "defaultSmartTemplateTextBoxStyleErr";
                        }
                        else
                        {
                            ddl.CssClass = "ddlGeneric";
                        }
                    }
                }
                else
                {
                    var ddl = (DropDownWithGroup)ctrl;
                    if (ddl.SelectedIndex <= 0)
                    {
                        isValid = false;
                        ddl.CssClass = "defaultSmartTemplateTextBoxStyleErr";
                    }
                    else
                    {
                        ddl.CssClass = "ddlGeneric";
                    }
                }
            }
        }
        return isValid;
    }

    /// <summary>
    /// Method to dynamically create controls and add them to the page.
    /// </summary>
    /// <param name="idx"></param>
    public void addControl(int idx)
    {
        //Horizontal Line
        ShowHorizontalSeparator(idx);
        // Builds one full table row of controls for index idx and appends it to phRow. It reads
        // the rows below idx, for the separator, the group search and the action list, so those
        // rows must already exist; Page_Load calls it in increasing order.
        bool foundStart = false;
        var ddlTest = new DropDownWithGroup { CssClass = _cssDDL };
        ddlTest.ID = "ddlTest_" + idx;
        // Finds the nearest earlier row whose test is a group marker. If that is a START GROUP
        // row, the new row is inside the group and its test list offers only END GROUP (mode 3).
        // If the row just before chose END GROUP as its action, mode 4 gives the same list but
        // marks the row outside the group. A nearest END GROUP row, or no row, gives mode 2, so
        // START GROUP is offered only outside a group.
        if (idx != 0)
        {
            for (int e = idx - 1; e >= 0; e--)
            {

                var ddlGroup = new DropDownWithGroup { CssClass = _cssDDL };
                ddlGroup = (DropDownWithGroup)phRow.FindControl("ddlTest_" + e);
                if (ddlGroup != null && ddlGroup.SelectedItem != null && ddlGroup.SelectedItem.Value.Equals(_startGroupText))
                {
                    if (phRow.FindControl("ddlGroupAction_" + (idx - 1)) != null)
                    {
                        var ddlPrevGroupAction = (DropDownList)phRow.FindControl("ddlGroupAction_" + (idx - 1));
                        if (ddlPrevGroupAction.SelectedItem != null &&
                            ddlPrevGroupAction.SelectedItem.Value.Equals(_endGroupText))
                        {
                            addDDLTestItems(ref ddlTest, 4);
                            _insideGroup = false;
                            foundStart = true;
                            break;
                        }
                    }

                    _insideGroup = true;
                    foundStart = true;
                    addDDLTestItems(ref ddlTest, 3);
                    break;
                }
                if (ddlGroup != null && ddlGroup.SelectedItem != null && ddlGroup.SelectedItem.Value.Equals(_endGroupText))
                {
                    _insideGroup = false;
                    foundStart = true;
                    addDDLTestItems(ref ddlTest, 2);
                    break;
                }
            }
            // With no marker above, the row gets mode 2 and _insideGroup keeps whatever the
            // previous call left.
            if (!foundStart)
            {
                addDDLTestItems(ref ddlTest, 2);
            }
        }
        else
        {
            addDDLTestItems(ref ddlTest, 2);
        }
        ddlTest.AutoPostBack = true;
        ddlTest.SelectedIndexChanged += ddlNew_SelectedIndexChanged;

        var ddlOperator = new DropDownList { CssClass = _cssDDL };
        ddlOperator.AutoPostBack = true;
        ddlOperator.ID = "ddlOperator_" + idx;
        ddlOperator.SelectedIndexChanged += ddlOperator_SelectedIndexChanged;

        // The row's recorded test, if any, decides its operator list and its value control, so a
        // rebuilt row looks as it did before the postback.
        var selectedItem = _liSelectedTest.Find(c =>c.ID == idx);
        addDDLOperatorItems(ref ddlOperator, selectedItem.testName);

        Control txt = new TextBox { CssClass = _cssTextBox };

        var controlType = _liSelectedTest.Find(c => c.ID == idx).controlType;
        if (controlType == "DropDownList")
        {
            txt = new DropDownList { CssClass = _cssDDL };
            txt = getDropDownElements(_liSelectedTest.Find(c =>c.ID == idx).testName, idx);
        }

        // A row without a recorded type gets a text box, and its title attribute is set to the
        // recorded tooltip.
        if (controlType == "TextBox" || controlType == null)
        {
            var textBoxValue = new TextBox { CssClass = _cssTextBox };
            textBoxValue.Visible = true;
            textBoxValue.ID = "txtVal_" + idx;
            textBoxValue.Attributes.Add("rel", "tooltip");
            textBoxValue.Attributes.Add("title", _liSelectedTest.Find(c =>c.ID == idx).toolTip);
            txt = textBoxValue;
        }


        var ddlStreamPIDScope = new DropDownList { CssClass = _cssDDL };
        ddlStreamPIDScope.AutoPostBack = true;
        ddlStreamPIDScope.ID = "ddlStreamPIDScope_" + idx;
        ddlStreamPIDScope.SelectedIndexChanged += ddlStreamPIDScope_SelectedIndexChanged;
        addStreamPIDScope(ref ddlStreamPIDScope);

        var ddlGroupAction = new DropDownList { CssClass = _cssDDL };
        ddlGroupAction.AutoPostBack = true;
        ddlGroupAction.Visible = true;
        ddlGroupAction.ID = "ddlGroupAction_" + idx;
        ddlGroupAction.SelectedIndexChanged += ddlGroupAction_SelectedIndexChanged;
        addGroupActionItems(ref ddlGroupAction, _insideGroup);

        var ddlTemplate = new DropDownList { CssClass = _cssDDL, Width = Unit.Point(150) };
        ddlTemplate.AutoPostBack = true;
        ddlTemplate.ID = "ddlTemplate_" + idx;
        ddlTemplate.SelectedIndexChanged += ddlTemplate_SelectedIndexChanged;
        ddlTemplate.Visible = false;
        // Both template lists of a row are filled from TemplatePresenter each time the row is
        // built, which includes every postback rebuild.
        addDDLTemplateItems(ref ddlTemplate);

        // Folder boxes post back when their text changes, which runs fsClientBrowser_TextChanged
        // to show the post-action list.
        var txtclientBrowser = new TextBox { ID = "fsClientBrowser_" + idx, CssClass = _cssTextBox, Visible = false, AutoPostBack = true };
        txtclientBrowser.TextChanged += fsClientBrowser_TextChanged;

        // The button only runs client script. It calls DisplayPagePopupCustomSize to open
        // TemplateEditorFolderBrowse.aspx, with mode=move and this row's index in the query
        // string.
        var buttonclientBrowser = new Button
        {
            ID = "fsClientBrowserButton_" + idx,
            CssClass = _cssTextBox,
            Visible = false,
            Text = "Folder Select",
            OnClientClick =
                "DisplayPagePopupCustomSize(\"./TemplateEditorFolderBrowse.aspx?mode=move&BrowseClientID=" + idx +
                "\", \"BrowsePassLocation\", \"Browse Folder\", false, 400, 130);"
        };

        // Second folder box and button, used for the otherwise branch; the popup is opened with
        // mode=moveOtherwise.
        var txtOWclientBrowser = new TextBox { ID = "fsClientOtherwiseBrowser_" + idx, CssClass = _cssTextBox, Visible = false, AutoPostBack = true };
        txtOWclientBrowser.TextChanged += fsClientOtherwiseBrowser_TextChanged;

        var buttonOTclientBrowser = new Button
        {
            ID = "fsClientBrowserOtherwiseButton_" + idx,
            CssClass = _cssTextBox,
            Visible = false,
            Text = "Folder Select",
            OnClientClick =
                "DisplayPagePopupCustomSize(\"./TemplateEditorFolderBrowse.aspx?mode=moveOtherwise&BrowseClientID=" + idx +
                "\", \"BrowsePassLocation\", \"Browse Folder\", false, 400, 130);"
        };

        var ddlPostAction = new DropDownList { CssClass = _cssDDL };
        ddlPostAction.AutoPostBack = true;
        ddlPostAction.ID = "ddlPostAction_" + idx;
        ddlPostAction.SelectedIndexChanged += ddlPostAction_SelectedIndexChanged;
        ddlPostAction.Visible = false;
        addPostGroupActionItems(ref ddlPostAction);

        var ddlOtherWiseTemplate = new DropDownList { CssClass = _cssDDL, Width = Unit.Point(150) };
        ddlOtherWiseTemplate.AutoPostBack = true;
        ddlOtherWiseTemplate.ID = "ddlOtherwiseTemplate_" + idx;
        ddlOtherWiseTemplate.SelectedIndexChanged += ddlOtherwiseTemplate_SelectedIndexChanged;
        ddlOtherWiseTemplate.Visible = false;
        addDDLTemplateItems(ref ddlOtherWiseTemplate);

        //Horizontal Line
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lcRowHorzLine_" + idx,
            Text = "<TR><TD colspan=\"8\"></TD></TR>",
            Visible = false
        });

        //Opening Row tag
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lcRow" + idx,
            Text = "<TR>",
        });
        // Cells are written as literal TR and TD markup around the controls, eight cells per row;
        // the hidden full-width spacer rows before and after are the ones ShowHorizontalSeparator
        // reveals. This order also fixes the order of the controls in phRow, and parseControls
        // relies on the test list coming first in each row.
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "Col" + 1 + "Row" + idx,
            Text = "<TD style=\"width:15%\">"
        });
        phRow.Controls.Add(ddlTest);
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "Col" + 2 + "Row" + idx,
            Text = "</TD><TD style=\"width:15%\">"
        });
        phRow.Controls.Add(ddlOperator);
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "Col" + 3 + "Row" + idx,
            Text = "</TD><TD style=\"width:15%\">"
        });
        phRow.Controls.Add(txt);
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "Col" + 4 + "Row" + idx,
            Text = "</TD><TD style=\"width:15%\">"
        });
        phRow.Controls.Add(ddlStreamPIDScope);
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "Col" + 5 + "Row" + idx,
            Text = "</TD><TD style=\"width:15%\">"
        });
        phRow.Controls.Add(ddlGroupAction);
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "Col" + 6 + "Row" + idx,
            Text = "</TD><TD style=\"width:15%\">"
        });
        // Cell 6 holds the template list and the move folder box and button; the action handler
        // shows only one of them at a time.
        phRow.Controls.Add(ddlTemplate);
        phRow.Controls.Add(txtclientBrowser);
        phRow.Controls.Add(buttonclientBrowser);
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "Col" + 7 + "Row" + idx,
            Text = "</TD><TD style=\"width:15%\">"
        });
        phRow.Controls.Add(ddlPostAction);

        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "Col" + 8 + "Row" + idx,
            Text = "</TD><TD style=\"width:15%\">"
        });
        // Cell 8 holds the otherwise template list and its folder box and button.
        phRow.Controls.Add(ddlOtherWiseTemplate);
        phRow.Controls.Add(txtOWclientBrowser);
        phRow.Controls.Add(buttonOTclientBrowser);

        //Closing Row tag
        var coloumn = new LiteralControl
         {
             ID = "lc" + "Col" + 9 + "Row" + idx,
             Text = "</TD>"
         };
        phRow.Controls.Add(coloumn);

        phRow.Controls.Add(new LiteralControl
        {
            ID = "lc" + "ERow" + idx,
            Text = "</TR>"
        });

        //Horizontal Line
        phRow.Controls.Add(new LiteralControl
        {
            ID = "lcRowHorzBLine_" + idx,
            Text = "<TR><TD colspan=\"8\"></TD></TR>",
            Visible = false
        });
    }

    /// <summary>
    /// Removes the END GROUP item from the group action of an end group row
    /// </summary>
    private void cleanControls(int i)
    {
        // When an END GROUP row's action list contains END GROUP, it is removed here, so the
        // closing row cannot close the group again. new ListItem(text) takes that text as its
        // value too, so Contains and Remove match the item that addGroupActionItems added.
        DropDownWithGroup dd = (DropDownWithGroup)phRow.FindControl("ddlTest_" + i);
        if (dd != null && dd.SelectedIndex > 0 && dd.SelectedItem.Value == _endGroupText)
        {
            var ddlGroup = (DropDownList)phRow.FindControl("ddlGroupAction_" + i);
            var ddlItem = new ListItem(_endGroupText);
            if (ddlGroup.Items.Contains(ddlItem))
            {
                ddlGroup.Items.Remove(ddlItem);
            }
        }
    }

    /// <summary>
    /// Deprecated: Remove
    /// </summary>
    /// <param name="idx"></param>
    private void removeControlRow(int idx)
    {
        // Controls are collected first and removed afterwards, because removing from
        // phRow.Controls while enumerating it would break the foreach.
        var lstControls = new List<Control>();
        foreach (Control ctrl in phRow.Controls)
        {
            if (ctrl.findIndex() == idx)
            {
                lstControls.Add(ctrl);
            }
        }
        foreach (Control ctrl in lstControls)
        {
            phRow.Controls.Remove(ctrl);
        }
    }

    /// <summary>
    /// Method to check if the control is valid
    /// </summary>
    /// <param name="c"></param>
    /// <returns></returns>
    protected bool validControl(Control c)
    {
        // A row that parseControls has already consumed is rejected first. After that only the
        // eight data-control prefixes qualify, so literals, folder boxes and buttons never start a
        // row in parseControls.
        if (addedID.Contains(c.findIndex()))
        {
            return false;
        }
        bool isValid = false;
        if (c.ID.StartsWith("ddlTest_"))
        {
            isValid = true;
            return isValid;
        }
        if (c.ID.StartsWith("ddlOperator_"))
        {
            isValid = true;
            return isValid;
        }
        if (c.ID.StartsWith("txtVal_"))
        {
            isValid = true;
            return isValid;
        }
        if (c.ID.StartsWith("ddlGroupAction_"))
        {
            isValid = true;
            return isValid;
        }
        if (c.ID.StartsWith("ddlStreamPIDScope_"))
        {
            isValid = true;
            return isValid;
        }
        if (c.ID.StartsWith("ddlTemplate_"))
        {
            isValid = true;
            return isValid;
        }
        if (c.ID.StartsWith("ddlPostAction_"))
        {
            isValid = true;
            return isValid;
        }
        if (c.ID.StartsWith("ddlOtherwiseTemplate_"))
        {
            isValid = true;
            return isValid;
        }
        return isValid;
    }

    /// <summary>
    /// To validate if each start group has an end group
    /// </summary>
    /// <returns></returns>
    private bool checkGroupConformance()
    {
        // Compares only the totals of the two markers. Example: two START GROUP rows and two END
        // GROUP rows pass, while two and one fail.
        int startGroup = 0;
        int endGroup = 0;
        foreach (Control c in phRow.Controls)
        {
            if (c.ID.StartsWith("ddlTest_"))
            {
                var ddl = (DropDownWithGroup)c;
                if (ddl.SelectedItem != null && ddl.SelectedItem.Value == _startGroupText)
                {
                    startGroup++;
                }
                if (ddl.SelectedItem != null && ddl.SelectedItem.Value == _endGroupText)
                {
                    endGroup++;
                }
            }
        }
        if (startGroup == endGroup)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Row indexes that parseControls has already consumed; validControl rejects their controls. A
    /// new list is created for each page instance, and btnSave_Click empties it before each NEW IF
    /// block.
    /// </summary>
    public List<int> addedID = new List<int>();

    #endregion

    #region Public

    public void confirmationMsg(bool visible, string confirmationMsg)
    {
        // The short form always uses the green style and registers no fade script.
        lblMsg.CssClass = "clean-green";
        lblMsg.Text = confirmationMsg;
        lblMsg.Visible = visible;
    }
    public void confirmationMsg(bool visible, string confirmationMsg, msgType status)
    {
        // Fade delay in milliseconds for setTimeout: 12 seconds by default, 18 for errors and 15
        // for warnings. info and validation fall to the gray style with the default delay.
        string timeoutSet = "12000";
        switch (status)
        {
            case msgType.success:
                lblMsg.CssClass = "clean-green";
                break;
            case msgType.error:
                lblMsg.CssClass = "clean-red";
                timeoutSet = "18000";
                break;
            case msgType.warning:
                lblMsg.CssClass = "clean-yellow";
                timeoutSet = "15000";
                break;
            default:
                lblMsg.CssClass = "clean-gray";
                break;
        }
        lblMsg.Text = confirmationMsg;
        lblMsg.Visible = visible;
        // Registers a startup script through ScriptManager against upMain. After the delay it
        // fades the element with id confMsg using jQuery.
        ScriptManager.RegisterStartupScript(upMain, typeof(string), "ShowPopup", @"setTimeout(function () {$('#confMsg').fadeOut('slow');}, " + timeoutSet + @");", true);
    }

    private string xmlDocFromObject(conditionGroup root)
    {
        // Writes the blocks of root as one XML string. The root element gets the xsd namespace
        // declaration, xsi:noNamespaceSchemaLocation pointing at SmartTemplate.xsd, and a name
        // attribute taken from the Save As box or the fixed default. Each block becomes one child
        // element, filled by addConditionNode.
        var xmlDoc = new XmlDocument();
        var xmlNameSpaceMng = new XmlNamespaceManager(xmlDoc.NameTable);
        xmlNameSpaceMng.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");

        // The declaration carries the version only; passing null for encoding and standalone
        // leaves those attributes out.
        XmlDeclaration newChild = xmlDoc.CreateXmlDeclaration("1.0", null, null);
        xmlDoc.AppendChild(newChild);

        XmlElement root1 = xmlDoc.CreateElement(_XMLRootNodeName);
        root1.SetAttribute("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
        XmlAttribute attribute = xmlDoc.CreateAttribute("xsi", "noNamespaceSchemaLocation",
                                                        "http://www.w3.org/2001/XMLSchema-instance");
        attribute.Value = (_XMLRootNodeName + ".xsd");
        root1.SetAttributeNode(attribute);
        if (txtSmartTemplateName.Text.Length > 0)
            root1.SetAttribute("name", txtSmartTemplateName.Text);
        else
            root1.SetAttribute("name", _SmartTemplateName);
        xmlDoc.AppendChild(root1);

        foreach (var subGroup in root.subgroup)
        {
            XmlElement tempValue = null;
            var cgap = subGroup.controlGroupActionPair;
            // A block becomes a UseTemplate element when its matched action is a template, and a
            // MoveContainer element when that action is a move.
            if (cgap.validCondition == ConditionGroupType.useTemplate)
                tempValue = xmlDoc.CreateElement("UseTemplate");

            cgap = subGroup.controlGroupActionPair;
            if (cgap.validCondition == ConditionGroupType.moveContiner)
                tempValue = xmlDoc.CreateElement("MoveContainer");

            // Handle the need to put the root element as a UseTemplate or MoveContainer, based on the selection
            // of the last subgroup... If the last group is "USE TEMPLATE" then we want our root to be "USETEMPLATE" not an
            // "And" or an "OR"
            if (subGroup.subgroup.Count > 0)
            {
                if (subGroup.subgroup[subGroup.subgroup.Count-1].controlGroupActionPair.validCondition ==
                    ConditionGroupType.moveContiner)
                    tempValue = xmlDoc.CreateElement("MoveContainer");
            }

            addConditionNode(subGroup, tempValue, xmlDoc);
            root1.AppendChild(tempValue);
        }

        // Otherwise elements are appended to the root while blocks are still being built, before
        // the block's own element is appended. Moving them to the end places them after every
        // block, where LoadControlsFromXML expects them so it can apply them to the last row it
        // has built.
        var txtOW = xmlDoc.SelectSingleNode("//"+_XMLRootNodeName+"/OtherwizeUseTemplate");
        if (txtOW != null)
        {
            xmlDoc[_XMLRootNodeName].RemoveChild(txtOW);
            xmlDoc[_XMLRootNodeName].InsertAfter(txtOW, xmlDoc[_XMLRootNodeName].LastChild);
        }
        var mvOW = xmlDoc.SelectSingleNode("//" + _XMLRootNodeName + "/OtherwizeMoveContainer");
        if (mvOW != null)
        {
            xmlDoc[_XMLRootNodeName].RemoveChild(mvOW);
            xmlDoc[_XMLRootNodeName].InsertAfter(mvOW, xmlDoc[_XMLRootNodeName].LastChild);
        }
        // The declaration is part of InnerXml, which is one reason LoadControlsFromXML trims the
        // string down to the root before parsing.
        return xmlDoc.InnerXml.ToString();
    }

    private XmlElement addConditionNode(conditionGroup cG, XmlElement useTemplate, XmlDocument xDoc)
    {
        //First Pass
        var liCtrlID = new List<int?>();

        // Collects the ids of the group's direct elements and subgroups and sorts them. Because
        // parseControls numbered them in row order, sorting restores that order, with each
        // subgroup placed at its END GROUP row.
        foreach (conditionElement ce in cG.conditionElements)
        {
            liCtrlID.Add(ce.id);
        }
        foreach (conditionGroup cge in cG.subgroup)
        {
            liCtrlID.Add(cge.id);
        }
        liCtrlID.Sort();

        // Conditions joined by AND IF go into the And holder and those joined by OR IF into the Or
        // holder. The first item writes itself and its successor into its holder, and every later
        // item writes only its successor, so each item is written once. The last item, which
        // carries USE TEMPLATE or MOVE, writes nothing unless it is the only item.
        XmlElement And = xDoc.CreateElement("And");
        XmlElement Or = xDoc.CreateElement("Or");

        //Second Pass
        foreach (int i in liCtrlID)
        {
            //handle condition the of each 
            if (cG.conditionElements.Find(c => c.id == i) != null)
            {
                conditionElement currentCE = cG.conditionElements.Find(c => c.id == i);
                // A group's END GROUP element also carries AND IF or OR IF but is skipped here;
                // the group's joiner is read in the subgroup branch below.
                if (currentCE.groupAction == "AND IF" || currentCE.groupAction == "OR IF")
                {
                    //if the current control is not an EndGroup then go for the next element
                    if (currentCE.testName != _endGroupText)
                    {
                        XmlElement xmlTypeElement;
                        if (currentCE.groupAction == "AND IF")
                        {
                            xmlTypeElement = And;
                        }
                        else
                        {
                            xmlTypeElement = Or;
                        }

                        bool isValidID = isNextElementPresent(liCtrlID, liCtrlID.IndexOf(i) + 1);
                        if (isValidID)
                        {
                            addNode(cG, xDoc, liCtrlID, xmlTypeElement, i, currentCE);
                        }
                        else if (liCtrlID.Count == 1)
                        {
                            //special case where there is only one 
                            addSingleNode(useTemplate, xDoc, currentCE);
                        }
                    }

                }

                // Handles the row that finishes a block; when it is the only item, its condition
                // goes straight into the block element. The name attribute takes the template
                // name, or the move folder when the target is a MoveContainer. When the target is
                // an And or Or holder, which happens inside a nested group, no name is set.
                if (currentCE.groupAction == "USE TEMPLATE" || currentCE.groupAction == "MOVE")
                {
                    if (liCtrlID.Count == 1)
                    {
                        addSingleNode(useTemplate, xDoc, currentCE);
                    }
                    if (useTemplate.Name != "And" && useTemplate.Name != "Or")
                    {
                        useTemplate.SetAttribute("name", currentCE.firstTemplate);
                    }

                    if (useTemplate.Name == "MoveContainer")
                    {                        
                        useTemplate.SetAttribute("name", currentCE.firstMoveContainer);                        
                    }


                    // An otherwise choice becomes an OtherwizeMoveContainer at the root when MOVE
                    // with a folder was picked, and an OtherwizeUseTemplate otherwise. The XPath
                    // check allows at most one element of each kind.
                    if (currentCE.postGroupAction == "OTHERWISE")
                    {
                        if (currentCE.otherTemplate == "MOVE" && currentCE.otherMoveContainer.Length>0)
                        {
                            //Add this only once at the root.
                            if (
                                xDoc.SelectSingleNode("//" + _XMLRootNodeName + "/OtherwizeMoveContainer") ==
                                null)
                            {
                                addOtherWiseMoveContainerNode(xDoc, currentCE);
                            }
                        }
                        else
                        {
                            //Add this only once at the root.
                            if (
                            xDoc.SelectSingleNode("//" + _XMLRootNodeName + "/OtherwizeUseTemplate") ==
                            null)
                            {
                                addOtherWiseNode(xDoc, currentCE);
                            }
                        }
                    }
                }
            }
            //handle it for each group that is declared
            else
            {
                // For a subgroup, the END GROUP element inside it holds the action chosen for the
                // whole group.
                conditionElement currentCE = cG.subgroup.Find(c => c.id == i).conditionElements.Find(c => c.testName == _endGroupText);
                if (currentCE != null)
                {
                    if (currentCE.groupAction == "AND IF" || currentCE.groupAction == "OR IF")
                    {
                        XmlElement xmlTypeElement;
                        if (currentCE.groupAction == "AND IF")
                        {
                            xmlTypeElement = And;
                        }
                        else
                        {
                            xmlTypeElement = Or;
                        }


                        // When another item follows, the group and its successor go into the And
                        // or Or holder through addGroupNode. When the group is the last item, its
                        // content is written straight into the target.
                        bool isValidID = isNextElementPresent(liCtrlID, liCtrlID.IndexOf(i) + 1);
                        if (isValidID)
                        {
                            addGroupNode(cG, xDoc, liCtrlID, xmlTypeElement, i);
                        }
                        else
                        {
                            //no need to add a node for this group.
                            addConditionNode(cG.subgroup.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i)]), useTemplate, xDoc);
                        }

                    }
                    if (currentCE.groupAction == "USE TEMPLATE" || currentCE.groupAction == "MOVE")
                    {
                        // A group that finishes the block sets the block's name from its END GROUP
                        // row. Here a single otherwise element of either kind is allowed, not one
                        // of each.
                        if(liCtrlID.Count==1)
                        {
                            addConditionNode(cG.subgroup.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i)]), useTemplate, xDoc);
                        }
                        useTemplate.SetAttribute("name", currentCE.firstTemplate);
                        if(currentCE.groupAction=="MOVE")
                        {
                            useTemplate.SetAttribute("name", currentCE.firstMoveContainer);
                        }
                        if (currentCE.postGroupAction == "OTHERWISE")
                        {
                            if (currentCE.otherTemplate == "MOVE" && currentCE.otherMoveContainer.Length > 0)
                            {
                                //Add this only once at the root.
                                if (xDoc.SelectSingleNode("//" + _XMLRootNodeName + "/OtherwizeMoveContainer") ==
                                    null && xDoc.SelectSingleNode("//" + _XMLRootNodeName + "/OtherwizeUseTemplate") == null)
                                {
                                    addOtherWiseMoveContainerNode(xDoc, currentCE);
                                }
                            }
                            else
                                if (xDoc.SelectSingleNode("//" + _XMLRootNodeName + "/OtherwizeUseTemplate") ==
                                    null && xDoc.SelectSingleNode("//" + _XMLRootNodeName + "/OtherwizeMoveContainer") == null)
                                {
                                    addOtherWiseNode(xDoc, currentCE);
                                }

                        }
                    }
                }
            }
        }

        // A non-empty And is nested inside a non-empty Or, and the result is attached to the
        // target. Example: rows A with OR IF, B with AND IF and C with USE TEMPLATE give an Or
        // holding conditions A and B followed by an And holding C, all inside UseTemplate.
        if (Or.InnerXml != null && Or.InnerXml != string.Empty)
        {
            if (And.InnerXml != null && And.InnerXml != string.Empty)
            {
                Or.AppendChild(And);
            }
            useTemplate.AppendChild(Or);
        }
        else
        {
            if (And.InnerXml != null && And.InnerXml != string.Empty)
            {
                useTemplate.AppendChild(And);
            }
        }
        return useTemplate;
    }

    private static void addOtherWiseNode(XmlDocument xDoc, conditionElement currentCE)
    {
        // Attaches the node to the first SmartTemplate element in the document; without one, the
        // node is created but never added.
        XmlElement otherWise = xDoc.CreateElement("OtherwizeUseTemplate");
        XmlNodeList roots = xDoc.GetElementsByTagName(_XMLRootNodeName);
        otherWise.SetAttribute("name", currentCE.otherTemplate);
        if (roots.Count > 0)
        {
            roots[0].AppendChild(otherWise);
        }
    }

    private static void addOtherWiseMoveContainerNode(XmlDocument xDoc, conditionElement currentCE)
    {
        // Works like addOtherWiseNode, with the otherwise folder as the name.
        XmlElement otherWise = xDoc.CreateElement("OtherwizeMoveContainer");
        XmlNodeList roots = xDoc.GetElementsByTagName(_XMLRootNodeName);
        otherWise.SetAttribute("name", currentCE.otherMoveContainer);
        if (roots.Count > 0)
        {
            roots[0].AppendChild(otherWise);
        }
    }

    private void addGroupNode(conditionGroup cG, XmlDocument xDoc, List<int?> liCtrlID, XmlElement xmlTypeElement, int i)
    {
        //group trick
        if (cG.conditionElements.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i) + 1]) != null)
        {
            // When the group is the first item, it writes its own content into the holder first.
            // It then writes its successor: a Condition when that is an element, or the successor
            // group's content through recursion when it is another group.
            if (i == liCtrlID[0])
            {
                addConditionNode(cG.subgroup.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i)]), xmlTypeElement, xDoc);
            }
            //if the next element is a condition element
            conditionElement conditionElement = cG.conditionElements.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i) + 1]);
            XmlElement Condition = xDoc.CreateElement("Condition");
            Condition.SetAttribute("parameter", conditionElement.testName);
            Condition.SetAttribute("operator", conditionElement.comparisionOperator);
            Condition.SetAttribute("value", conditionElement.parameterVal);
            Condition.SetAttribute("streamPID", conditionElement.streamPID);

            xmlTypeElement.AppendChild(Condition);
        }
        if (cG.subgroup.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i) + 1]) != null)
        {
            if (i == liCtrlID[0])
            {
                addConditionNode(cG.subgroup.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i)]), xmlTypeElement, xDoc);
            }
            //if the next element is a group element
            addConditionNode(cG.subgroup.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i) + 1]), xmlTypeElement, xDoc);
        }
    }

    private static void addSingleNode(XmlElement useTemplate, XmlDocument xDoc, conditionElement currentCE)
    {
        conditionElement conditionElement = currentCE;
        // The END GROUP marker row produces no Condition. Every other element is written with its
        // parameter, operator, value and streamPID attributes.
        if (currentCE.testName != _endGroupText)
        {
            XmlElement Condition = xDoc.CreateElement("Condition");
            Condition.SetAttribute("parameter", conditionElement.testName);
            Condition.SetAttribute("operator", conditionElement.comparisionOperator);
            Condition.SetAttribute("value", conditionElement.parameterVal);
            Condition.SetAttribute("streamPID", conditionElement.streamPID);
            useTemplate.AppendChild(Condition);
        }
    }

    private void addNode(conditionGroup cG, XmlDocument xDoc, List<int?> liCtrlID, XmlElement xmlTypeElement, int i, conditionElement currentCE)
    {
        //handle group trick
        if (cG.conditionElements.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i) + 1]) != null)
        {
            //if the next element is a condition element
            conditionElement conditionElement = new conditionElement();
            if (i == liCtrlID[0])
            {
                addSingleNode(xmlTypeElement, xDoc, currentCE);
            }
            conditionElement = cG.conditionElements.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i) + 1]);
            addSingleNode(xmlTypeElement, xDoc, conditionElement);
        }
        else
        {
            new conditionElement();
            if (i == liCtrlID[0])
            {
                addSingleNode(xmlTypeElement, xDoc, currentCE);
            }
            //if the next element is a group element
            addConditionNode(cG.subgroup.Find(c => c.id == liCtrlID[liCtrlID.IndexOf(i) + 1]), xmlTypeElement, xDoc);
        }
    }

    /// <summary>
    /// unused
    /// </summary>
    /// <param name="cG"></param>
    /// <param name="i"></param>
    /// <returns></returns>
    private bool isNextElementPresent(conditionGroup cG, int i)
    {
        if (cG.conditionElements.Find(c => c.id == i) != null || cG.subgroup.Find(c => c.id == i) != null)
        {
            return true;
        }
        return false;
    }

    private bool isNextElementPresent(List<int?> liElements, int i)
    {
        // ElementAt throws for any position outside the list, so this is true exactly when i is at
        // least 0 and below Count. Example: with three ids, i = 3 gives false.
        try
        {
            liElements.ElementAt(i);
            return true;
        }
        catch
        {
            return false;
        }
    }

    private static bool isXMLTestCountValid(string xml)
    {
        var xmlDoc = new XmlDocument();
        // A null XmlResolver stops the parser from fetching external resources such as a DTD.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xml);

        // Looks at every block under the SmartTemplate root. The first And or Or found directly
        // inside a block decides the result for the whole document; if there is none, the document
        // passes. A block with a single Condition directly under it therefore passes.
        var liNode = xmlDoc.SelectNodes("/SmartTemplate/*");

        foreach (XmlNode xNode in liNode)
        {
            foreach (XmlNode node in xNode.ChildNodes)
            {
                if (node.Name == "And" || node.Name == "Or")
                    return getTestElementNodeCount(node);
            }
        }
        return true;
    }

    private static bool getTestElementNodeCount(XmlNode xNode)
    {
        // Counts Condition children until it meets a nested And or Or, then returns that node's
        // result instead and drops what it counted. At least two conditions are needed. Example:
        // an And with two Conditions passes, and an Or with one Condition and a nested And holding
        // two passes through the nested And.
        int nCtr = 0;
        if (xNode != null && xNode.HasChildNodes)
        {
            foreach (XmlNode node in xNode.ChildNodes)
            {
                if (node.Name.Equals("Condition"))
                {
                    nCtr++;
                }
                if (node.Name.Equals("And") || node.Name.Equals("Or"))
                {
                    return getTestElementNodeCount(node);
                }
            }
        }
        if (nCtr < 2)
            return false;

        return true;
    }

    /// <summary>
    /// Method generate the controls based on the gioven testplan XML
    /// </summary>
    /// <param name="xml"></param>
    public void LoadControlsFromXML(string xml)
    {
        // Cuts the string down to the SmartTemplate element, dropping the declaration or anything
        // else around it, so that ChildNodes[0] below is the root.
        if (xml.Contains("<SmartTemplate") && xml.Contains("</SmartTemplate>"))
        {
            xml = xml.Substring(xml.IndexOf("<SmartTemplate"),
                               xml.IndexOf("</SmartTemplate>") - xml.IndexOf("<SmartTemplate") +
                               "</SmartTemplate>".Length);
        }
        // All rows, recorded tests and the row counter are reset. While loading, testControlCount
        // counts the rows built so far, which is also the index the next row gets.
        phRow.Controls.Clear();
        _liSelectedTest.Clear();
        testControlCount = 0;
        var xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xml);
        int i = 0;
        if (xmlDoc.HasChildNodes && xmlDoc.ChildNodes[0].HasChildNodes)
        {

            // Each UseTemplate or MoveContainer block adds its rows. i counts blocks, and the last
            // row of a block gets NEW IF while i is below the child count minus one. Example: two
            // blocks followed by one otherwise element give three children, so the first block
            // ends in NEW IF (1 < 2) and the second does not (2 < 2).
            foreach (XmlNode node in xmlDoc.ChildNodes[0])
            {
                if (node.Name == "UseTemplate" || node.Name == "MoveContainer")
                {
                    loadUseTemplateItems(node);
                    i++;
                    if (i < (xmlDoc.ChildNodes[0].ChildNodes.Count - 1))
                    {
                        var ddlPostAction = (DropDownList)phRow.FindControl("ddlPostAction_" + (testControlCount - 1));
                        ddlPostAction.Items.FindByValue("NEW IF").Selected = true;
                        ddlPostAction.Visible = true;
                    }

                }

                // Handle the step where we are loading from the template and we see <OtherwizeUseTemplate name="Template name"/>
                if (node.Name == "OtherwizeUseTemplate")
                {
                    // Otherwise elements come last in the root, so they apply to the last row
                    // built. OTHERWISE is selected and the template is matched by value; if it is
                    // not among the stored templates, an error message is shown.
                    var ddlPostAction = (DropDownList)phRow.FindControl("ddlPostAction_" + (testControlCount - 1));
                    ddlPostAction.Items.FindByValue("OTHERWISE").Selected = true;
                    ddlPostAction.Visible = true;

                    var ddlOtherwiseTemplate = (DropDownList)phRow.FindControl("ddlOtherwiseTemplate_" + (testControlCount - 1));
                    if (ddlOtherwiseTemplate.Items.FindByValue(node.Attributes["name"].Value) != null)
                    {
                        ddlOtherwiseTemplate.Items.FindByValue(node.Attributes["name"].Value).Selected = true;
                    }
                    else
                    {
                        confirmationMsg(true,
                                        "At leaset one template specified in the '" + _smartTemplpateLabel +
                                        "' could not be located on this machine, please re-select valid templates",
                                        msgType.error);
                    }
                    ddlOtherwiseTemplate.Visible = true;
                }

                // Handle the step where we are loading from the template and we see <OtherwizeMoveContainer name="full path to move folder"/>
                if(node.Name== "OtherwizeMoveContainer")
                {
                    // For the move form, MOVE is selected in the otherwise list and the otherwise
                    // folder box is filled from the name attribute, when one is present.
                    var ddlPostAction = (DropDownList)phRow.FindControl("ddlPostAction_" + (testControlCount - 1));
                    ddlPostAction.Items.FindByValue("OTHERWISE").Selected = true;
                    ddlPostAction.Visible = true;

                    var ddlOtherwiseTemplate = (DropDownList)phRow.FindControl("ddlOtherwiseTemplate_" + (testControlCount - 1));
                    ddlOtherwiseTemplate.Items.FindByValue("MOVE").Selected = true;
                    ddlOtherwiseTemplate.Visible = true;

                    var fsClientOtherwiseBrowser = (TextBox)phRow.FindControl("fsClientOtherwiseBrowser_" + (testControlCount - 1));
                    if (fsClientOtherwiseBrowser != null)
                    {
                        if (node.Attributes.Count > 0 && node.Attributes["name"] != null)
                        {
                            fsClientOtherwiseBrowser.Text = node.Attributes["name"].Value;
                            fsClientOtherwiseBrowser.Visible = true;
                            var fsClientOtherwiseButton =
                                    (Button)
                                    phRow.FindControl("fsClientBrowserOtherwiseButton_" + (testControlCount - 1));
                            if (fsClientOtherwiseButton != null)
                            {
                                fsClientOtherwiseButton.Visible = true;
                            }
                        }
                    }
                    
                }



            }
        }
        // Turns the row count into the index of the last row, which is what the rebuild loop in
        // Page_Load expects. A template with no rows leaves -1, so no rows are rebuilt.
        testControlCount -= 1;
    }

    private void loadUseTemplateItems(XmlNode xNode)
    {
        // Walks a block recursively and builds rows in document order at testControlCount. An Or
        // inside an And, or an And inside an Or, first gets a START GROUP row with its other
        // controls hidden. An And or Or directly under the block adds no row.
        foreach (XmlNode node in xNode.ChildNodes)
        {
            if (node.Name == "Or")
            {
                if (node.ParentNode.Name == "And")
                {
                    addControl(testControlCount);
                    var ddl = (DropDownWithGroup)phRow.FindControl("ddlTest_" + testControlCount);
                    ddl.Items.FindByValue(_startGroupText).Selected = true;
                    var op = (DropDownList)phRow.FindControl("ddlOperator_" + testControlCount);
                    op.Visible = false;
                    var scope = (DropDownList)phRow.FindControl("ddlStreamPIDScope_" + testControlCount);
                    scope.Visible = false;
                    var txt = phRow.FindControl("txtVal_" + testControlCount);
                    txt.Visible = false;
                    var groupAction = (DropDownList)phRow.FindControl("ddlGroupAction_" + testControlCount);
                    groupAction.Visible = false;
                    testControlCount++;
                }
                loadUseTemplateItems(node);
            }

            if (node.Name == "And")
            {
                if (node.ParentNode.Name == "Or")
                {
                    addControl(testControlCount);
                    var ddl = (DropDownWithGroup)phRow.FindControl("ddlTest_" + testControlCount);
                    ddl.Items.FindByValue(_startGroupText).Selected = true;
                    var op = (DropDownList)phRow.FindControl("ddlOperator_" + testControlCount);
                    op.Visible = false;
                    var scope = (DropDownList)phRow.FindControl("ddlStreamPIDScope_" + testControlCount);
                    scope.Visible = false;
                    var txt = phRow.FindControl("txtVal_" + testControlCount);
                    txt.Visible = false;
                    var groupAction = (DropDownList)phRow.FindControl("ddlGroupAction_" + testControlCount);
                    groupAction.Visible = false;
                    testControlCount++;
                }
                loadUseTemplateItems(node);
            }

            if (node.Name == "Condition")
            {
                // Each Condition becomes a row. The test is selected by value, the value and
                // operator controls are rebuilt for it exactly as when a user picks the test, and
                // the operator, scope and value are then selected or filled from the attributes.
                addControl(testControlCount);
                var ddl = (DropDownWithGroup)phRow.FindControl("ddlTest_" + testControlCount);
                ddl.Items.FindByValue(node.Attributes["parameter"].Value).Selected = true;
                testNameParameterTypeChange(testControlCount);
                operatorParamterTypeChange(testControlCount);
                var ddlOp = (DropDownList)phRow.FindControl("ddlOperator_" + testControlCount);
                ddlOp.Items.FindByValue(node.Attributes["operator"].Value).Selected = true;
                var ddlStreamPIDScope = (DropDownList)phRow.FindControl("ddlStreamPIDScope_" + testControlCount);
                ddlStreamPIDScope.Items.FindByValue(node.Attributes["streamPID"].Value).Selected = true;

                Control val = phRow.FindControl("txtVal_" + testControlCount);
                if (val.GetType().Name.Equals("TextBox"))
                {
                    var txt = (TextBox)val;
                    txt.Text = node.Attributes["value"].Value;
                }
                else
                {
                    var ddlValue = (DropDownList)val;
                    ddlValue.Items.FindByValue(node.Attributes["value"].Value).Selected = true;
                }

                // The joiner comes from the parent element: AND IF under And and OR IF under Or.
                if (node.ParentNode.Name == "And" || node.ParentNode.Name == "Or")
                {
                    var ddlGroupAtion = (DropDownList)phRow.FindControl("ddlGroupAction_" + testControlCount);
                    if (node.ParentNode.Name == "And")
                    {
                        ddlGroupAtion.Items.FindByValue("AND IF").Selected = true;
                    }
                    else
                    {
                        ddlGroupAtion.Items.FindByValue("OR IF").Selected = true;
                    }
                }
                testControlCount++;

                // After the last Condition of an And nested in an Or, or of an Or nested in an And,
                // an END GROUP row is added. Its action is set to AND IF.
                if (node.ParentNode != null && node.ParentNode.ParentNode != null && (((node.ParentNode.Name == "And" && node.ParentNode.ParentNode.Name == "Or") || (node.ParentNode.Name == "Or" && node.ParentNode.ParentNode.Name == "And")) && node == node.ParentNode.LastChild))
                {
                    addControl(testControlCount);
                    var ddlHidden = (DropDownWithGroup)phRow.FindControl("ddlTest_" + testControlCount);
                    ddlHidden.Items.FindByValue(_endGroupText).Selected = true;
                    var opHidden = (DropDownList)phRow.FindControl("ddlOperator_" + testControlCount);
                    opHidden.Visible = false;
                    var scopeHidden = (DropDownList)phRow.FindControl("ddlStreamPIDScope_" + testControlCount);
                    scopeHidden.Visible = false;
                    var txtHidden = phRow.FindControl("txtVal_" + testControlCount);
                    txtHidden.Visible = false;
                    var groupActionHidden = (DropDownList)phRow.FindControl("ddlGroupAction_" + testControlCount);
                    groupActionHidden.Items.FindByValue("AND IF").Selected = true;
                    testControlCount++;
                }
            }
        }

        // The block's last row gets USE TEMPLATE, which is added to its list if the row was built
        // inside a group without it. Setting SelectedIndex to -1 first clears the joiner selected
        // above, since a DropDownList may not render with two selected items.
        if (xNode.Name == "UseTemplate")
        {
            var ddlGroupAction = (DropDownList)phRow.FindControl("ddlGroupAction_" + (testControlCount - 1));
            if (ddlGroupAction.Items.FindByText("USE TEMPLATE") == null)
            {
                ddlGroupAction.Items.Add("USE TEMPLATE");
            }
            ddlGroupAction.SelectedIndex = -1;
            ddlGroupAction.Items.FindByValue("USE TEMPLATE").Selected = true;
            var ddlUsingTemplate = (DropDownList)phRow.FindControl("ddlTemplate_" + (testControlCount - 1));
            // The template is matched by its text. When it is missing, the error message is shown
            // and the list keeps its current item.
            if (ddlUsingTemplate.Items.FindByText(xNode.Attributes["name"].Value) != null)
            {
                ddlUsingTemplate.Items.FindByText(xNode.Attributes["name"].Value).Selected = true;
            }
            else
            {
                confirmationMsg(true,
                                "At leaset one template specified in the '" + _smartTemplpateLabel +
                                "' could not be located on this machine, please re-select valid templates"
,                                msgType.error);
            }
            ddlUsingTemplate.Visible = true;
        }
        // A MoveContainer block gets MOVE on its last row, and the row's folder box takes the
        // block's name attribute.
        if (xNode.Name == "MoveContainer")
        {
            var ddlGroupAction = (DropDownList)phRow.FindControl("ddlGroupAction_" + (testControlCount - 1));
            if (ddlGroupAction.Items.FindByText("MOVE") == null)
            {
                ddlGroupAction.Items.Add("MOVE");
            }
            ddlGroupAction.SelectedIndex = -1;
            ddlGroupAction.Items.FindByValue("MOVE").Selected = true;

            var txtMoveContainer = (TextBox)phRow.FindControl("fsClientBrowser_" + (testControlCount - 1));
            txtMoveContainer.Text= xNode.Attributes["name"].Value;
            txtMoveContainer.Visible = true;
            var btnMoveContainer = (Button)phRow.FindControl("fsClientBrowserButton_" + (testControlCount - 1));
            if (btnMoveContainer != null)
            {
                btnMoveContainer.Visible = true;
            }
        }        
    }

    /// <summary>
    /// Debugging method
    /// </summary>
    public void showDebugControls()
    {
        // Lists control IDs in TextBox1 and adds a blank line whenever the row index changes;
        // controls for which findIndex gives -1 start no new line. Page_Load hides TextBox1 on
        // every request, so the text is not shown unless that changes.
        TextBox1.Text = string.Empty;
        foreach (Control c in phRow.Controls)
        {
            TextBox1.Text += c.ID + " ";
            int r = c.findIndex();
            if (r != -1 && r != debugControlId)
            {
                TextBox1.Text += Environment.NewLine + Environment.NewLine;
                debugControlId = r;
            }

        }
    }

    #endregion
}
