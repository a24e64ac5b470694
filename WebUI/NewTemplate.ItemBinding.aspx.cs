/*
 * Binds the template editor's nested repeaters and adds client-side script to their controls.
 * Binding runs as a cascade. ShowTemplateItems resets _templateId to 0 and binds the category
 * repeaters, the category row handler binds that category's items, the item row handler binds the
 * item's tests, and the test row handler binds arguments and conditions. Ids pass down through
 * Session["categoryId"] and Session["itemId"]; each handler overwrites its key just before the
 * child rows are built, so child scripts see the current parent row. Default values come from the
 * page's s-prefixed string fields and are copied into each row and into page-level preview
 * controls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Template;
using IXMEBEX.Aurora.Shared;

public partial class NewTemplate : System.Web.UI.Page
{
    /// <summary>
    /// Queues AddTestIdValidatorErrorMsg() to run when the page loads. The true argument makes
    /// ASP.NET wrap the call in script tags, and the "loadcmplt" key means a second registration
    /// with the same type and key in one request is ignored.
    /// </summary>
    protected void Page_LoadComplete()
    {
        ClientScript.RegisterStartupScript(GetType(), "loadcmplt", "AddTestIdValidatorErrorMsg()", true);
    }

    private void CaptureClientEvents()
    {
        // Walks the nesting category, item, test and argument in rendered order. FindControl
        // searches only the current row's naming container, so each level must look inside its own
        // RepeaterItem rather than the page.
        foreach (RepeaterItem item in rptItemCategory.Items)
        {
            Repeater rptItems = item.FindControl("rptItems") as Repeater;
            // Every category row must contain an rptItems repeater, and every item row an
            // rptItemTest, because these casts are used without a null check.
            foreach (RepeaterItem item1 in rptItems.Items)
            {
                Repeater rptItemTest = item1.FindControl("rptItemTest") as Repeater;
                foreach (RepeaterItem item2 in rptItemTest.Items)
                {
                    DropDownList ddlOperator = item2.FindControl("ddlRelOperator") as DropDownList;

                    // A test row without an operator list just gets no onchange handler for it.
                    if (ddlOperator != null)
                    {
                        ddlOperator.Attributes.Add("onchange", "dropDownListOnChangeEvent(this)");
                    }
                    // Argument rows sit one level deeper, inside each test row, so each one gets
                    // its own FindControl lookups.
                    Repeater rptArgs = item2.FindControl("rptTestArgs") as Repeater;
                    foreach (RepeaterItem item3 in rptArgs.Items)
                    {
                        //variants
                        ListBox multiSelectListBox = item3.FindControl("defaultMultiSelectListBox") as ListBox;
                        // Each variant is null-checked, so an argument row that lacks a given
                        // control type skips that handler and moves on to the next.
                        if (multiSelectListBox != null)
                        {
                            multiSelectListBox.Attributes.Add("onchange", "multiSelectListBoxOnChangeEvent(this)");
                        }
                        CheckBoxList chkList = item3.FindControl("defaultChkList") as CheckBoxList;

                        if (chkList != null)
                        {
                            foreach (ListItem li in chkList.Items)
                            {
                                // Handlers go on each ListItem rather than the list, so every
                                // checkbox passes itself and its own display text to the script,
                                // with true as a third argument.
                                li.Attributes.Add("onclick", "checkBoxChangeEvent(this,'" + li.Text + "', true)");
                            }
                        }
                        RadioButtonList radioButtonList = item3.FindControl("defaultRdbtn") as RadioButtonList;
                        if (radioButtonList != null)
                        {
                            foreach (ListItem li in radioButtonList.Items)
                            {
                                // Same per-option wiring as the checkbox list, but the radio
                                // handler takes only the element and its text.
                                li.Attributes.Add("onclick", "radioButtonChangeEvent(this,'" + li.Text + "')");
                            }
                        }
                        DropDownList dropDownList = item3.FindControl("dropDownList") as DropDownList;
                        if (dropDownList != null)
                        {
                            // Argument drop-downs share the operator list's
                            // dropDownListOnChangeEvent handler.
                            dropDownList.Attributes.Add("onchange", "dropDownListOnChangeEvent(this)");
                        }
                    }
                    Repeater rptConditions = item2.FindControl("rptConditions") as Repeater;
                    foreach (RepeaterItem items4 in rptConditions.Items)
                    {
                    }
                }
            }
        }
    }

    private void FillTemplateDDL()
    {
        NewTemplateProcess process = new NewTemplateProcess();
        List<Template> templates = new List<Template>();

        // The placeholder is inserted before the fetched templates, so ddlTemplate opens on
        // "Select" with value "0". Real templates follow in the order GetAllTemplates returns
        // them.
        templates.Add(new Template { Id = "0", Name = "Select", IsSmart = false });
        templates.AddRange(process.GetAllTemplates());

        ddlTemplate.DataSource = templates;
        // Name is shown to the user and Id becomes each option's posted value.
        ddlTemplate.DataTextField = "Name";
        ddlTemplate.DataValueField = "Id";
        ddlTemplate.DataBind();
    }

    void GenerateCategoryMenu()
    {
        List<ItemCategory> itemCategoryList = _ntp.GetItemCategories();
        // A null category list leaves the menu untouched instead of failing; an empty list also
        // adds nothing.
        if (itemCategoryList != null)
        {
            BuildCategoryMenu(itemCategoryList);
        }
    }

    void BuildCategoryMenu(List<ItemCategory> itemCategoryList)
    {
        // Menu items are appended to whatever categoryMenu already holds, in list order, so
        // calling this twice without clearing the menu duplicates entries.
        for (int index = 0; index < itemCategoryList.Count; index++)
        {
            ItemCategory itemCategory = itemCategoryList[index];
            MenuItem item = new MenuItem
            {
                Text = itemCategory.CategoryName,
                Value = itemCategory.CategoryID.ToString()
            };

            // Clicking runs client script instead of navigating. For a CategoryID of 7 the link
            // becomes javascript:CategoryMenuitemClicked('7');.
            item.NavigateUrl = "javascript:CategoryMenuitemClicked('" + 
                itemCategory.CategoryID.ToString() + "');";
            categoryMenu.Items.Add(item);
        }
    }

    public void ShowTemplateItems()
    {
        // Resetting _templateId to 0 before binding means the nested handlers, which read this
        // field, pass 0 to BindItems and BindItemTests.
        _templateId = 0;
        // populate CategoryItems display area
        _ntp.BindItemCategories(rptItemCategory, _templateId);

        // populate CategoryItems preview area
        _ntp.BindItemCategories(rptItemCategoryPreview, _templateId);
    }

    protected void rptItemCategory_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows carry no data controls, so only data rows are
        // processed.
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Repeater rptItems = e.Item.FindControl("rptItems") as Repeater;
            var hfld = (HiddenField)e.Item.FindControl("hfCategoryId");
            var oldValue = hfld.Value.Trim();
            // Stored before this category's items are bound below, because rptItems_ItemDataBound
            // reads Session["categoryId"] when building its buttons' scripts. Each category row
            // overwrites the value in turn.
            Session["categoryId"] = oldValue;

            TextBox txtItemPreRollHRS = e.Item.FindControl("txtItemPreRollHRSDefaults") as TextBox;
            TextBox txtItemPreRollMIN = e.Item.FindControl("txtItemPreRollMINDefaults") as TextBox;
            TextBox txtItemPreRollSEC = e.Item.FindControl("txtItemPreRollSECDefaults") as TextBox;
            TextBox txtItemPreRollMSC = e.Item.FindControl("txtItemPreRollMSCDefaults") as TextBox;

            TextBox txtItemPostRollHRS = e.Item.FindControl("txtItemPostRollHRSDefaults") as TextBox;
            TextBox txtItemPostRollMIN = e.Item.FindControl("txtItemPostRollMINDefaults") as TextBox;
            TextBox txtItemPostRollSEC = e.Item.FindControl("txtItemPostRollSECDefaults") as TextBox;
            TextBox txtItemPostRollMSC = e.Item.FindControl("txtItemPostRollMSCDefaults") as TextBox;

            TextBox txtSpotCheckItemHRS = e.Item.FindControl("txtSpotCheckItemHRSDefaults") as TextBox;
            TextBox txtSpotCheckItemMIN = e.Item.FindControl("txtSpotCheckItemMINDefaults") as TextBox;
            TextBox txtSpotCheckItemSECe = e.Item.FindControl("txtSpotCheckItemSECDefaults") as TextBox;
            TextBox txtSpotCheckItemMSC = e.Item.FindControl("txtSpotCheckItemMSCDefaults") as TextBox;
            DropDownList ddlSpotCheck = e.Item.FindControl("ddlSpotCheckDefaults") as DropDownList;
            // Options are added each time the row is bound. Display text differs from the value;
            // for example, "Read Entire File" posts "NoSpotCheck".
            ddlSpotCheck.Items.Add(new ListItem { Text = "Read Entire File", Value = "NoSpotCheck" });
            ddlSpotCheck.Items.Add(new ListItem { Text = "Start Mid End", Value = "StartMidEnd" });
            ddlSpotCheck.Items.Add(new ListItem { Text = "Start Only", Value = "StartOnly" });
            ddlSpotCheck.Items.Add(new ListItem { Text = "Mid Only", Value = "MidOnly" });
            ddlSpotCheck.Items.Add(new ListItem { Text = "End Only", Value = "EndOnly" });
            ddlSpotCheck.Items.Add(new ListItem { Text = "Start End Only", Value = "StartEndOnly" });
            ddlSpotCheck.Attributes.Add("onchange", "defaultstextBoxOnChangeEvent(this)");

            // Text on a DropDownList returns the selected value, and with no selection set it
            // falls back to the first option, so the preview gets "NoSpotCheck" rather than the
            // display text. The preview controls are single page-level controls, so each category
            // row overwrites them and the last bound category's values remain.
            ddlSpotCheckDefaultsPreview.Text = ddlSpotCheck.Text;

            TextBox txtReportInfo = e.Item.FindControl("txtReportInfoDefaults") as TextBox;
            TextBox txtReportWarning = e.Item.FindControl("txtReportWarningDefaults") as TextBox;
            TextBox txtReportError = e.Item.FindControl("txtReportErrorDefaults") as TextBox;
            TextBox txtReportAbort = e.Item.FindControl("txtReportAbortDefaults") as TextBox;

            TextBox txtStopReportAfter = e.Item.FindControl("txtStopReportAfterDefaults") as TextBox;
            TextBox txtBlackLevel = e.Item.FindControl("txtBlackLevelDefaults") as TextBox;
            TextBox txtWhiteLevel = e.Item.FindControl("txtWhiteLevelDefaults") as TextBox;

            // Each chained assignment puts the same page-level default into both the row's
            // editable box and the shared preview box; the inner assignment runs first and its
            // value is reused.
            txtItemPreRollHRSDefaultsPreview.Text = txtItemPreRollHRS.Text = sPreRollHRS;
            txtItemPreRollMINDefaultsPreview.Text = txtItemPreRollMIN.Text = sPreRollMIN;
            txtItemPreRollSECDefaultsPreview.Text = txtItemPreRollSEC.Text = sPreRollSEC;
            txtItemPreRollMSCDefaultsPreview.Text = txtItemPreRollMSC.Text = sPreRollMSC;

            txtItemPostRollHRSDefaultsPreview.Text = txtItemPostRollHRS.Text = sPostRollHRS;
            txtItemPostRollMINDefaultsPreview.Text = txtItemPostRollMIN.Text = sPostRollMIN;
            txtItemPostRollSECDefaultsPreview.Text = txtItemPostRollSEC.Text = sPostRollSEC;
            txtItemPostRollMSCDefaultsPreview.Text = txtItemPostRollMSC.Text = sPostRollMSC;

            txtSpotCheckItemHRSDefaultsPreview.Text = txtSpotCheckItemHRS.Text = sSpotCheckHRS;
            txtSpotCheckItemMINDefaultsPreview.Text = txtSpotCheckItemMIN.Text = sSpotCheckMIN;
            txtSpotCheckItemSECDefaultsPreview.Text = txtSpotCheckItemSECe.Text = sSpotCheckSEC;
            txtSpotCheckItemMSCDefaultsPreview.Text = txtSpotCheckItemMSC.Text = sSpotCheckMSC;

            txtReportInfoDefaultsPreview.Text = txtReportInfo.Text = sInfo;
            txtReportWarningDefaultsPreview.Text = txtReportWarning.Text = sWarning;
            txtReportErrorDefaultsPreview.Text = txtReportError.Text = sError;
            txtReportAbortDefaultsPreview.Text = txtReportAbort.Text = sAbort;

            txtStopReportAfterDefaultsPreview.Text = txtStopReportAfter.Text = sStopReport;
            txtBlackLevelDefaultsPreview.Text = txtBlackLevel.Text = sBlackLevel;
            txtWhiteLevelDefaultsPreview.Text = txtWhiteLevel.Text = sWhiteLevel;

            DropDownList ddlAC3CRC = e.Item.FindControl("ddlAC3CRCDefaults") as DropDownList;
            ddlAC3CRC.Items.Add(new ListItem { Text = "Active", Value = "0" });
            ddlAC3CRC.Items.Add(new ListItem { Text = "Inactive", Value = "1" });
            ddlAC3CRC.Attributes.Add("onchange", "defaultstextBoxOnChangeEvent(this)");
            // No option is marked selected, so SelectedItem resolves to the first one and the
            // preview reads "Active".
            ddlAC3CRCDefaultsPreview.Text = ddlAC3CRC.SelectedItem.Text;

            DropDownList ddlAvgLoundness = e.Item.FindControl("ddlAvgLoundnessDefaults") as DropDownList;
            ddlAvgLoundness.Items.Add(new ListItem { Text = "ATSC A/85", Value = "1" });
            ddlAvgLoundness.Items.Add(new ListItem { Text = "R128 Program", Value = "2" });
            ddlAvgLoundness.Items.Add(new ListItem { Text = "ARIB TR-B32", Value = "3" });
            ddlAvgLoundness.Items.Add(new ListItem { Text = "FTVA OP-59", Value = "4" });
            ddlAvgLoundness.Attributes.Add("onchange", "defaultstextBoxOnChangeEvent(this)");
            // As with the AC3 list, the preview takes the first option, "ATSC A/85".
            ddlAvgLoundnessDefaultsPreview.Text = ddlAvgLoundness.SelectedItem.Text;

            // specific to Title Card items
            TextBox ddlTitleCardLocTxt = e.Item.FindControl("ddlTitleCardLocTxt") as TextBox;
            DropDownList ddlTitleCardLoc = e.Item.FindControl("ddlTitleCardLoc") as DropDownList;
            // The first option is explicitly selected, so the preview shows the textbox text, two
            // spaces, then "No Title card"; a textbox holding "120" gives "120  No Title card".
            ddlTitleCardLoc.Items.Add(new ListItem { Text = "No Title card", Value = "0", Selected = true });
            ddlTitleCardLoc.Items.Add(new ListItem { Text = "Frame count from beginning", Value = "1" });
            ddlTitleCardLoc.Items.Add(new ListItem { Text = "PTS location", Value = "2" });
            ddlTitleCardLoc.Items.Add(new ListItem { Text = "TCR location", Value = "3" });
            ddlTitleCardLoc.Attributes.Add("onchange", "changeRegExAndLabelTitleCard(this)");
            ddlTitleCardLocPreview.Text = ddlTitleCardLocTxt.Text + "  " + ddlTitleCardLoc.SelectedItem.Text;
            // The textbox and the drop-down call the same changeRegExAndLabelTitleCard handler, so
            // editing either one triggers it.
            ddlTitleCardLocTxt.Attributes.Add("onchange", "changeRegExAndLabelTitleCard(this)");

            // Convert.ToInt32 throws FormatException if the trimmed hidden-field value is empty or
            // not numeric. The items are bound only after Session["categoryId"] has been set for
            // this row.
            _ntp.BindItems(rptItems, System.Convert.ToInt32(oldValue), _templateId);
        }
    }

    protected void rptItems_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType== ListItemType.AlternatingItem)
        {
            Item item = (Item)e.Item.DataItem;
            Panel pnlItem = e.Item.FindControl("pnlItem") as Panel;
            // Inactive items skip everything below. Their panel keeps its markup visibility, and
            // their tests are never bound.
            if (item.IsActive)
            {
                pnlItem.Visible = true;
                Panel pnlItemPrePostRoll = e.Item.FindControl("pnlItemPrePostRoll") as Panel;
                DropDownList ddlSpotCheck = e.Item.FindControl("ddlSpotCheck") as DropDownList;
                Repeater rptItemTest = e.Item.FindControl("rptItemTest") as Repeater;
                ImageButton btnHelp = e.Item.FindControl("btnHelp") as ImageButton;
                LinkButton lnkBtnHelp = e.Item.FindControl("lnkBtnHelp") as LinkButton;
                Button addWithDefault = e.Item.FindControl("addWithDefault") as Button;
                Button btnAddOrOverrideDefaults = e.Item.FindControl("btn_addOrOverrideDefaults") as Button;
                Button btnRemoveTestFromTemplate = e.Item.FindControl("btnRemoveTestFromTemplate") as Button;

                Button overrideDefaults = e.Item.FindControl("overrideDefaults") as Button;
                Button cancelOverrideDefaults = e.Item.FindControl("cancelOverrideDefaults") as Button;
                var hfld = (HiddenField)e.Item.FindControl("hfItemId");
                var oldValue = hfld.Value.Trim();
                // Set before the client scripts below are built, because they read it back from
                // session. Each item row overwrites the value.
                Session["itemId"] = oldValue;
                TextBox txtItemPreRollHRS = e.Item.FindControl("txtItemPreRollHRS") as TextBox;
                TextBox txtItemPreRollMIN = e.Item.FindControl("txtItemPreRollMIN") as TextBox;
                TextBox txtItemPreRollSEC = e.Item.FindControl("txtItemPreRollSEC") as TextBox;
                TextBox txtItemPreRollMSC = e.Item.FindControl("txtItemPreRollMSC") as TextBox;

                TextBox txtItemPostRollHRS = e.Item.FindControl("txtItemPostRollHRS") as TextBox;
                TextBox txtItemPostRollMIN = e.Item.FindControl("txtItemPostRollMIN") as TextBox;
                TextBox txtItemPostRollSEC = e.Item.FindControl("txtItemPostRollSEC") as TextBox;
                TextBox txtItemPostRollMSC = e.Item.FindControl("txtItemPostRollMSC") as TextBox;

                TextBox txtSpotCheckItemHRS = e.Item.FindControl("txtSpotCheckItemHRS") as TextBox;
                TextBox txtSpotCheckItemMIN = e.Item.FindControl("txtSpotCheckItemMIN") as TextBox;
                TextBox txtSpotCheckItemSEC = e.Item.FindControl("txtSpotCheckItemSEC") as TextBox;
                TextBox txtSpotCheckItemMSC = e.Item.FindControl("txtSpotCheckItemMSC") as TextBox;

                TextBox txtReportInfo = e.Item.FindControl("txtReportInfo") as TextBox;
                TextBox txtReportWarning = e.Item.FindControl("txtReportWarning") as TextBox;
                TextBox txtReportError = e.Item.FindControl("txtReportError") as TextBox;
                TextBox txtReportAbort = e.Item.FindControl("txtReportAbort") as TextBox;

                TextBox txtStopReportAfter = e.Item.FindControl("txtStopReportAfter") as TextBox;
                TextBox txtBlackLevel = e.Item.FindControl("txtBlackLevel") as TextBox;
                TextBox txtWhiteLevel = e.Item.FindControl("txtWhiteLevel") as TextBox;

                // Item rows receive the same page-level defaults as the category defaults row, but
                // have no preview copies.
                txtItemPreRollHRS.Text = sPreRollHRS;
                txtItemPreRollMIN.Text = sPreRollMIN;
                txtItemPreRollSEC.Text = sPreRollSEC;
                txtItemPreRollMSC.Text = sPreRollMSC;

                txtItemPostRollHRS.Text = sPostRollHRS;
                txtItemPostRollMIN.Text = sPostRollMIN;
                txtItemPostRollSEC.Text = sPostRollSEC;
                txtItemPostRollMSC.Text = sPostRollMSC;

                txtSpotCheckItemHRS.Text = sSpotCheckHRS;
                txtSpotCheckItemMIN.Text = sSpotCheckMIN;
                txtSpotCheckItemSEC.Text = sSpotCheckSEC;
                txtSpotCheckItemMSC.Text = sSpotCheckMSC;

                txtReportInfo.Text = sInfo;
                txtReportWarning.Text = sWarning;
                txtReportError.Text = sError;
                txtReportAbort.Text = sAbort;

                txtStopReportAfter.Text = sStopReport;
                txtBlackLevel.Text = sBlackLevel;
                txtWhiteLevel.Text = sWhiteLevel;

                // With a HelpId of "A12", the link opens ./Help/A12.htm through openNewWindow. The
                // trailing return false stops the postback, and the image button is hidden in
                // favour of the link. Without a HelpId, both controls keep their markup
                // visibility.
                if (!String.IsNullOrEmpty(item.HelpId))
                {
                    string url = "./Help/" + item.HelpId + ".htm";
                    lnkBtnHelp.OnClientClick = "javascript:openNewWindow('" + url + "');return false";
                    lnkBtnHelp.Visible = true;
                    btnHelp.Visible = false;
                }

                // Unlike the category defaults list, these options use the same string for text
                // and value, and the handler fires on blur rather than on change.
                ddlSpotCheck.Items.Add("NoSpotCheck");
                ddlSpotCheck.Items.Add("StartMidEnd");
                ddlSpotCheck.Items.Add("StartOnly");
                ddlSpotCheck.Items.Add("MidOnly");
                ddlSpotCheck.Items.Add("EndOnly");
                ddlSpotCheck.Items.Add("StartEndOnly");
                ddlSpotCheck.Attributes.Add("onblur", "dropDownListOnChangeEvent(this)");

                // The session values are written into the script text at bind time. A later click
                // therefore passes the category and item ids of this row, not whatever session
                // holds when the click happens.
                addWithDefault.OnClientClick = "javascript:addDefaultsItemSelected(this,'" + Session["categoryId"] + "','" + Session["itemId"] + "', 'true');return false;";
                // With UseSubmitBehavior false the button renders as a plain button that posts
                // back through script. The return false after deleteItem stops that script, so the
                // click is handled only on the client.
                btnRemoveTestFromTemplate.UseSubmitBehavior = false;
                btnRemoveTestFromTemplate.OnClientClick = "javascript:deleteItem(this,'" + oldValue + "');return false;";

                // Only pre/post-roll items show their roll panel and the add/override button, and
                // get the override and cancel click scripts. For other items, these controls keep
                // their markup state.
                if (item.IsPrePostRoll)
                {
                    pnlItemPrePostRoll.Visible = true;
                    btnAddOrOverrideDefaults.Visible = true;
                    btnAddOrOverrideDefaults.OnClientClick = "javascript:ShowHideAddOrOverrideDefaults(this,'" + Session["itemId"] + "');return false;";

                    overrideDefaults.OnClientClick = "javascript:overrideDefaultsItem(this,'" + Session["categoryId"] + "','" + Session["itemId"] + "');return false;";
                    cancelOverrideDefaults.OnClientClick = "javascript:cancelDefaultsItem(this,'" + Session["categoryId"] + "','" + Session["itemId"] + "');return false;";
                }

                // Tests are bound for active items only, using this item's id and the same
                // _templateId passed for the items.
                _ntp.BindItemTests(rptItemTest, System.Convert.ToInt32(oldValue), _templateId);
            }
        }
    }

    protected void rptItemTest_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType== ListItemType.AlternatingItem)
        {
            Panel pnlChkDoSave = e.Item.FindControl("pnlChkDoSave") as Panel;
            Panel pnlTestName = e.Item.FindControl("pnlTestName") as Panel;
            UpdatePanel pnlRelationOperator = e.Item.FindControl("pnlRelationOperator") as UpdatePanel;
            Label lblTestName = e.Item.FindControl("lblTestName") as Label;
            Label lblTestSeparator = e.Item.FindControl("lblTestSeparator") as Label;
            CheckBox chkDoSave = e.Item.FindControl("chkDoSave") as CheckBox;
            DropDownList ddlOperator = e.Item.FindControl("ddlRelOperator") as DropDownList;
            Test test = (Test)e.Item.DataItem;
            // Inactive tests keep their markup state, and their arguments and conditions are not
            // bound.
            if (test.IsActive)
            {
                // The checkbox still gets its enabled and checked state even though its panel is
                // hidden; controls inside an invisible panel are not rendered to the client.
                pnlChkDoSave.Visible = false;
                chkDoSave.Enabled = test.IsEnabled;
                chkDoSave.Checked = test.IsSelected;
                pnlTestName.Visible = true;
                lblTestName.Text = test.TestName;
                lblTestSeparator.Text = test.Separator;
                // Both branches bind and preselect the operator list the same way. Only the
                // visibility of pnlRelationOperator differs, so a hidden operator list still holds
                // its selection on the server.
                if (test.IsHideRelOperator == false)
                {
                    pnlRelationOperator.Visible = true;
                    ddlOperator.DataSource = test.RelationalOperatorList;
                    ddlOperator.DataTextField = "Name";
                    ddlOperator.DataValueField = "Code";
                    ddlOperator.DataBind();
                    int i;
                    // Finds the first operator flagged as selected. For the flags false, true,
                    // true, the loop stops at i = 1 and the second operator becomes SelectedIndex.
                    for (i = 0; i < test.RelationalOperatorList.Count; i++)
                    {
                        TestRelationalOperator op = test.RelationalOperatorList[i];
                        if (op.IsSelected == true)
                        {
                            break;
                        }
                    }
                    // If no operator is marked selected, i ends equal to the list count, which is
                    // one past the last index, so the selection is left as bound.
                    if (i < test.RelationalOperatorList.Count)
                    {
                        ddlOperator.SelectedIndex = i;
                    }
                }
                else
                {
                    // The hidden branch uses the same first-flagged-operator scan, so the
                    // server-side value stays consistent whether or not the list is shown.
                    pnlRelationOperator.Visible = false;
                    ddlOperator.DataSource = test.RelationalOperatorList;
                    ddlOperator.DataTextField = "Name";
                    ddlOperator.DataValueField = "Code";
                    ddlOperator.DataBind();
                    int i;
                    for (i = 0; i < test.RelationalOperatorList.Count; i++)
                    {
                        TestRelationalOperator op = test.RelationalOperatorList[i];
                        if (op.IsSelected == true)
                        {
                            break;
                        }
                    }
                    if (i < test.RelationalOperatorList.Count)
                    {
                        ddlOperator.SelectedIndex = i;
                    }
                }
                Repeater rptTestArgs = e.Item.FindControl("rptTestArgs") as Repeater;
                Repeater rptConditions = e.Item.FindControl("rptConditions") as Repeater;
                // Arguments and conditions bind directly from the test object. CaptureClientEvents
                // later looks for the variant controls inside these rptTestArgs rows.
                rptTestArgs.DataSource = test.ArgumentsList;
                rptTestArgs.DataBind();
                rptConditions.DataSource = test.CondtionsList;
                rptConditions.DataBind();
            }
        }
    }
}
