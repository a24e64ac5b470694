/*
 * Fills the controls of nested repeater rows for editing test arguments and conditions, fills a
 * read-only preview tree of categories, items, tests, arguments and conditions, and streams
 * generated template XML as a download. The preview binding is chained: each category row has _ntp
 * bind its item repeater, each active item row has _ntp bind its test repeater, and each active
 * test row binds its argument and condition repeaters straight from the test's lists. Argument
 * rows make visible the one panel that matches UIType: 1 text box, 2 multi-select list, 3 check
 * box list, 4 radio list, 5 drop-down. Export needs isPartial to be false and takes the file name
 * from the Template element's name attribute.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using IXMEBEX.Aurora.Web.Business.Template;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Business.Presenter;

public partial class NewTemplate : System.Web.UI.Page
{
    /// <summary>
    /// Binds one editable argument row. Header and footer rows are skipped by the item-type check.
    /// The row's hidden fields receive XmlName and XmlNameOptions, the message label is shown, and
    /// then only the panel for UIType is made visible and filled. A UIType outside 1 to 5 shows no
    /// input panel, only the message and the separator.
    /// </summary>
    protected void rptTestArgs_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Panel pnlTextBox = e.Item.FindControl("pnlTextBox") as Panel;
            UpdatePanel pnlMultiSelectListBox = e.Item.FindControl("pnlMultiSelectListBox") as UpdatePanel;
            UpdatePanel pnlMultiCheckBox = e.Item.FindControl("pnlMultiCheckBox") as UpdatePanel;
            Panel pnlRadioButtonList = e.Item.FindControl("PnlRadioButtonList") as Panel;
            Panel pnlSeperator = e.Item.FindControl("pnlSeperator") as Panel;
            Panel pnlDropDownList = e.Item.FindControl("pnlDropDownList") as Panel;
            Panel pnlTestMsg = e.Item.FindControl("pnlTestMsg") as Panel;
            Label lblName = e.Item.FindControl("lblName") as Label;
            Label lblFunction = e.Item.FindControl("lblFunction") as Label;
            Label lblTestMsg = e.Item.FindControl("lblTestMsg") as Label;
            Label lblSeperator = e.Item.FindControl("lblSeperator") as Label;            
            TextBox defaultTxtBox = e.Item.FindControl("defaultTxtBox") as TextBox;
            ListBox defaultMultiSelectListBox = e.Item.FindControl("defaultMultiSelectListBox") as ListBox;
            Label multiSelectListBoxName = e.Item.FindControl("multiSelectListBoxName") as Label;
            CheckBoxList defaultChkList = e.Item.FindControl("defaultChkList") as CheckBoxList;
            RadioButtonList defaultRdbtn = e.Item.FindControl("defaultRdbtn") as RadioButtonList;
            DropDownList dropDownList = e.Item.FindControl("dropDownList") as DropDownList;
            RegularExpressionValidator revDefaultTxtBox = e.Item.FindControl("revDefaultTxtBox") as RegularExpressionValidator;
            TestArgument testArg = (TestArgument)e.Item.DataItem;
            // Trim makes a separator of only spaces count as empty, so the separator panel at the
            // end stays untouched for it.
            string Separator = ((HiddenField)e.Item.FindControl("hfSeparator")).Value.Trim();
            if (testArg != null)
            {
                HiddenField hfTagName = (HiddenField)e.Item.FindControl("xmltagname");
                hfTagName.Value = testArg.XmlName;
                hfTagName = (HiddenField)e.Item.FindControl("xmltagoptions");
                hfTagName.Value = testArg.XmlNameOptions;
                pnlTestMsg.Visible = true;
                lblTestMsg.Text = testArg.Label;

                switch (testArg.UIType)
                {
                    case 1:
                        pnlTextBox.Visible = true;
                        defaultTxtBox.Text = testArg.Value;
                        // The validator gets this argument's own pattern and error text and is
                        // switched on for text-box arguments.
                        revDefaultTxtBox.ValidationExpression = testArg.ValidExpression;
                        revDefaultTxtBox.Text = testArg.ErrorMessage;
                        revDefaultTxtBox.Enabled = true;
                        break;
                    case 2:
                        // For type 2, Value is used as the list's caption, not as its selection;
                        // an empty Value hides the caption label.
                        if (testArg.Value.Length > 0)
                        {
                            multiSelectListBoxName.Text = testArg.Value + ":";
                            // These two captions publish the list box's ClientID as a page script
                            // variable so client script can reach those lists.
                            // RegisterClientScriptBlock ignores a second block with the same type
                            // and key, so if several rows carry the same caption only the first
                            // row's ID is emitted.
                            if (testArg.Value == "Ancillary Data Wrapping/Muxing Mode")
                            {
                                ClientScript.RegisterClientScriptBlock(this.GetType(), "AncillaryDataMultiBox1", string.Format("var ancillaryDataMultiBox1ID = '{0}';", defaultMultiSelectListBox.ClientID), true);
                            }
                            else if (testArg.Value == "Ancillary Data Type")
                            {
                                ClientScript.RegisterClientScriptBlock(this.GetType(), "AncillaryDataMultiBox2", string.Format("var ancillaryDataMultiBox2ID = '{0}';", defaultMultiSelectListBox.ClientID), true);
                            }
                        }
                        else
                            multiSelectListBoxName.Visible = false;
                        pnlMultiSelectListBox.Visible = true;
                        defaultMultiSelectListBox.DataSource = testArg.OptionsList;
                        defaultMultiSelectListBox.DataTextField = "Name";
                        defaultMultiSelectListBox.DataValueField = "Value";
                        defaultMultiSelectListBox.DataBind();
                        // Selection is copied by index, which relies on DataBind creating one list
                        // item per option in the same order. For options [A, B*, C*] items 1 and 2
                        // end up selected.
                        for (int k = 0; k < testArg.OptionsList.Count; k++)
                        {
                            Option option = testArg.OptionsList[k];
                            if (option.IsSelected)
                            {
                                defaultMultiSelectListBox.Items[k].Selected = true;
                            }
                        }
                        break;
                    case 3:
                        pnlMultiCheckBox.Visible = true;
                        defaultChkList.DataSource = testArg.OptionsList;
                        defaultChkList.DataTextField = "Name";
                        defaultChkList.DataValueField = "Value";
                        defaultChkList.DataBind();
                        // Same index-based copy as the list box; every selected option is kept
                        // because a check box list allows several.
                        for (int k = 0; k < testArg.OptionsList.Count; k++)
                        {
                            Option option = testArg.OptionsList[k];
                            if (option.IsSelected)
                            {
                                defaultChkList.Items[k].Selected = true;
                            //Not to break as it is MultiSelect type
                        }
                        }
                        break;

                    case 4:
                        pnlRadioButtonList.Visible = true;
                        defaultRdbtn.DataSource = testArg.OptionsList;
                        defaultRdbtn.DataTextField = "Name";
                        defaultRdbtn.DataValueField = "Value";
                        defaultRdbtn.DataBind();
                        // A radio list holds one choice, so the loop stops at the first selected
                        // option: for [A, B*, C*] only B is selected.
                        for (int k = 0; k < testArg.OptionsList.Count; k++)
                        {
                            Option option = testArg.OptionsList[k];
                            if (option.IsSelected)
                            {
                                defaultRdbtn.Items[k].Selected = true;
                                break;
                            }
                        }
                        break;

                    case 5:
                        pnlDropDownList.Visible = true;
                        dropDownList.DataSource = testArg.OptionsList;
                        dropDownList.DataTextField = "Name";
                        dropDownList.DataValueField = "Value";
                        dropDownList.DataBind();
                        // j is declared outside the loop so its value survives the break; with [A,
                        // B*, C*] the loop stops at j = 1 and that becomes the drop-down's
                        // SelectedIndex.
                        int j = 0;
                        for (; j < testArg.OptionsList.Count; j++)
                        {
                            Option option = testArg.OptionsList[j];
                            if (option.IsSelected)
                            {
                                break;
                            }
                        }
                        dropDownList.SelectedIndex = j;
                        break;
                }

                if (Separator != "")
                {
                    pnlSeperator.Visible = true;
                    lblSeperator.Text = Separator;
                }

            }
        }
    }

    /// <summary>
    /// Binds one editable condition row: hidden fields get the XML name and options, the name and
    /// label are shown, the text box gets a value, and the validator is configured. Unlike argument
    /// rows, DataItem is used without a null check.
    /// </summary>
    protected void rptConditions_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)

        {
            Panel pnlCondition = e.Item.FindControl("pnlCondition") as Panel;
            Label lblCondName = e.Item.FindControl("lblCondName") as Label;
            Label lblCondMsg = e.Item.FindControl("lblCondMsg") as Label;
            Label lblCondSeperator = e.Item.FindControl("lblCondSeperator") as Label;
            TextBox txtBoxCond = e.Item.FindControl("txtBoxCond") as TextBox;
            RegularExpressionValidator revCond = e.Item.FindControl("revtxtBoxCond") as RegularExpressionValidator;
            IXMEBEX.Aurora.Web.Business.Template.TestCondition item = (IXMEBEX.Aurora.Web.Business.Template.TestCondition)e.Item.DataItem;
            string Separator = ((HiddenField)e.Item.FindControl("hfSeparator")).Value.Trim();
            HiddenField hfTagName = (HiddenField)e.Item.FindControl("xmltagname");
            hfTagName.Value = item.XmlName;
            hfTagName = (HiddenField)e.Item.FindControl("xmltagoptions");
            hfTagName.Value = item.XmlNameOptions;
            {
                pnlCondition.Visible = true;
                lblCondName.Text = item.ConditionName;
                lblCondMsg.Text = item.Label;
                // Null and empty both fall back to the default, so ConditonValue "" with
                // DefaultValue "10" shows "10".
                if(item.ConditonValue != null && item.ConditonValue != "")
                {
                     txtBoxCond.Text = item.ConditonValue;
                }
                else
                {
                    txtBoxCond.Text = item.DefaultValue;
                }            
                // With no pattern the validator is switched off, so any text passes for this
                // condition.
                if (item.ValidExpression != null && item.ValidExpression != "")
                {
                    revCond.Enabled = true;
                    revCond.ValidationExpression = item.ValidExpression;
                    revCond.Text = item.ErrorMessage;
                }
                else
                {
                    revCond.Enabled = false;
                }
                // The separator is assigned even when empty, whereas argument rows leave the
                // separator panel alone in that case.
                lblCondSeperator.Text = Separator;

            }
        }
    }
    
    /// <summary>
    /// Preview category row: the category id comes from the row's hidden field and is passed with
    /// _templateId to _ntp.BindItems, which fills the nested item repeater. Convert.ToInt32 throws
    /// FormatException if the field is empty or non-numeric.
    /// </summary>
    protected void rptItemCategoryPreview_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Repeater itemRepeater = e.Item.FindControl("rptItemsPreview") as Repeater;
            string categoryId = ((HiddenField)e.Item.FindControl("hfCategoryIdPreview")).Value.Trim();
            _ntp.BindItems(itemRepeater, Convert.ToInt32(categoryId), _templateId);
        }
    }

    /// <summary>
    /// Preview item row. Inactive items are left unbound, so their tests never appear in the
    /// preview.
    /// </summary>
    protected void rptItemsPreview_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Item item = (Item)e.Item.DataItem;
            if (item.IsActive)
            {
                Label itemPreRoll = e.Item.FindControl("lblItemPreRollPreview") as Label;
                Label itemPostRoll = e.Item.FindControl("lblItemPostRollPreview") as Label;

                Repeater testRepeater = e.Item.FindControl("rptItemTestPreview") as Repeater;

                Button btnAddWithDefault = e.Item.FindControl("addWithDefaultPreview") as Button;
                string itemId = ((HiddenField)e.Item.FindControl("hfItemIdPreview")).Value.Trim();
                // Each active item overwrites this session entry, so after binding it holds the
                // last active item's id; the argument preview rows read it.
                Session["itemId"] = itemId;
                btnAddWithDefault.UseSubmitBehavior = false;
                // The button runs the client deleteItem function with this item's id, and return
                // false stops the click from posting back.
                btnAddWithDefault.OnClientClick = "javascript:deleteItem(this,'" + @itemId + "');return false;";
                _ntp.BindItemTests(testRepeater, Convert.ToInt32(itemId), _templateId);
            }
        }
    }

    /// <summary>
    /// Preview test row: for an active test it sets the name, separator and relational operator
    /// display, then binds the test's argument and condition lists into the nested repeaters.
    /// Inactive tests show nothing.
    /// </summary>
    protected void rptItemTestPreview_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Panel chkDoSavePanel = e.Item.FindControl("pnlChkDoSavePreview") as Panel;
            Panel testNamePanel = e.Item.FindControl("pnlTestNamePreview") as Panel;
            Panel relOpPanel = e.Item.FindControl("pnlRelationOperatorPreview") as Panel;
            Label testNameLabel = e.Item.FindControl("lblTestNamePreview") as Label;
            Label seperatorLabel = e.Item.FindControl("lblTestSeparatorPreview") as Label;
            CheckBox chkDoSave = e.Item.FindControl("chkDoSavePreview") as CheckBox;
            Label relOp = e.Item.FindControl("ddlRelOperatorPreview") as Label;
            IXMEBEX.Aurora.Web.Business.Template.Test test = (IXMEBEX.Aurora.Web.Business.Template.Test)e.Item.DataItem;

            if (test.IsActive)
            {
                // The save check box panel is hidden in the preview, although the check box still
                // takes the test's enabled and selected state.
                chkDoSavePanel.Visible = false;
                
                chkDoSave.Enabled = test.IsEnabled;
                chkDoSave.Checked = test.IsSelected;
                testNamePanel.Visible = true;
                testNameLabel.Text = test.TestName;
                seperatorLabel.Text = test.Separator;

                // When the operator is hidden its label is also cleared; otherwise only the first
                // operator's name is shown, and an empty or null list leaves the label text as it
                // was.
                if (test.IsHideRelOperator)
                {
                    relOpPanel.Visible = false;
                    relOp.Text = "";
                }
                else
                {
                    relOpPanel.Visible = true;

                    if (test.RelationalOperatorList != null && test.RelationalOperatorList.Count > 0)
                        relOp.Text = test.RelationalOperatorList[0].Name;
                }
                

                Repeater testArgRepeater = e.Item.FindControl("rptTestArgsPreview") as Repeater;
                Repeater testConditionRepeater = e.Item.FindControl("rptConditionsPreview") as Repeater;

                // Binding these repeaters raises their ItemDataBound for each element, which is
                // where each argument and condition preview row gets filled.
                testArgRepeater.DataSource = test.ArgumentsList;
                testArgRepeater.DataBind();

                testConditionRepeater.DataSource = test.CondtionsList;
                testConditionRepeater.DataBind();

            }
        }
    }

    /// <summary>
    /// Preview argument row built from labels instead of inputs. Only the text type shows a value
    /// (DefaultValue, not Value as in the editable row); the four list types show their panel with
    /// an empty label.
    /// </summary>
    protected void rptTestArgsPreview_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
        {
            Panel pnlTextBox = e.Item.FindControl("pnlTextBoxPreview") as Panel;
            Panel pnlMultiSelectListBox = e.Item.FindControl("pnlMultiSelectListBoxPreview") as Panel;
            Panel pnlMultiCheckBox = e.Item.FindControl("pnlMultiCheckBoxPreview") as Panel;
            Panel pnlRadioButtonList = e.Item.FindControl("PnlRadioButtonListPreview") as Panel;
            Panel pnlSeperator = e.Item.FindControl("pnlSeperatorPreview") as Panel;
            Panel pnlDropDownList = e.Item.FindControl("pnlDropDownListPreview") as Panel;
            Panel pnlTestMsg = e.Item.FindControl("pnlTestMsgPreview") as Panel;
            Label lblName = e.Item.FindControl("lblNamePreview") as Label;
            Label lblFunction = e.Item.FindControl("lblFunctionPreview") as Label;
            Label lblTestMsg = e.Item.FindControl("lblTestMsgPreview") as Label;
            Label lblSeperator = e.Item.FindControl("lblSeperatorPreview") as Label;
            Label defaultTxtBox = e.Item.FindControl("defaultTxtBoxPreview") as Label;
            Label defaultMultiSelectListBox = e.Item.FindControl("defaultMultiSelectListBoxPreview") as Label;
            Label defaultChkList = e.Item.FindControl("defaultChkListPreview") as Label;
            Label defaultRdbtn = e.Item.FindControl("defaultRdbtnPreview") as Label;
            Label dropDownList = e.Item.FindControl("dropDownListPreview") as Label;
           
            TestArgument testArg = (TestArgument)e.Item.DataItem;
            string Separator = ((HiddenField)e.Item.FindControl("hfSeparatorPreview")).Value.Trim();
            if (testArg != null)
            {
                pnlTestMsg.Visible = true;
                // Session["itemId"] must already have been set by an active item row, since
                // ToString on a missing entry throws NullReferenceException.
                ClientScript.IsStartupScriptRegistered(Session["itemId"].ToString());
                switch (testArg.UIType)
                {
                    case 1:
                        pnlTextBox.Visible = true;
                        defaultTxtBox.Text = testArg.DefaultValue;
                        break;
                    case 2:
                        pnlMultiSelectListBox.Visible = true;
                        defaultMultiSelectListBox.Text = "";
                        break;
                    case 3:
                        pnlMultiCheckBox.Visible = true;
                        defaultChkList.Text = "";
                        break;

                    case 4:
                        pnlRadioButtonList.Visible = true;
                        defaultRdbtn.Text = "";
                        break;

                    case 5:
                        pnlDropDownList.Visible = true;
                        dropDownList.Text = "";
                        break;
                }

                // As in the editable row, the separator panel is shown only for a non-blank
                // separator.
                if (Separator != "")
                {
                    pnlSeperator.Visible = true;
                    lblSeperator.Text = Separator;
                }

            }
        }
    }

    /// <summary>
    /// Preview condition row: same value fallback as the editable row (ConditonValue, else
    /// DefaultValue), shown in a label, with no validator and no hidden XML fields.
    /// </summary>
    protected void rptConditionsPreview_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)

        {
            Panel pnlCondition = e.Item.FindControl("pnlConditionPreview") as Panel;
            Label lblCondName = e.Item.FindControl("lblCondNamePreview") as Label;
            Label lblCondMsg = e.Item.FindControl("lblCondMsgPreview") as Label;
            Label lblCondSeperator = e.Item.FindControl("lblCondSeperatorPreview") as Label;
            Label txtBoxCond = e.Item.FindControl("txtBoxCondPreview") as Label;
            IXMEBEX.Aurora.Web.Business.Template.TestCondition item = (IXMEBEX.Aurora.Web.Business.Template.TestCondition)e.Item.DataItem;
            string Separator = ((HiddenField)e.Item.FindControl("hfSeparatorPreview")).Value.Trim();

            {
                pnlCondition.Visible = true;
                lblCondName.Text = item.ConditionName;
                lblCondMsg.Text = item.Label;
                if (item.ConditonValue != null && item.ConditonValue != "")
                {
                    txtBoxCond.Text = item.ConditonValue;
                }
                else
                {
                    txtBoxCond.Text = item.DefaultValue;
                }
                lblCondSeperator.Text = Separator;

            }
        }
    }


    protected void categoryMenuItem_Click(object sender, MenuEventArgs e)
    {
    }

    /// <summary>
    /// Sends the generated template as an XML download; when isPartial is set it returns and writes
    /// nothing.
    /// </summary>
    protected void btnExport_Click(object sender, EventArgs e)
    {
        if (isPartial)
            return;

        string xml = GenerateXML_new();
        string fileName = "";
        // Any failure here, whether the XML does not parse or the root has no name attribute so
        // catNode is null, falls back to the fixed name. For <Template name="Demo"> the file is
        // Demo.xml.
        try
        {
            XmlDocument xDoc = new XmlDocument();

            xDoc.LoadXml(xml);
            XmlNode catNode = xDoc.SelectSingleNode("/Template/@name");
            fileName = catNode.Value + ".xml";
        }
        catch
        {
            fileName = "New Template.xml";
        }
        
        Response.ContentType = "text/xml";
        // The name is placed inside quotes unchanged, so a name with spaces still comes through as
        // a single file name.
        Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + fileName + "\"");
        Response.Write(xml);
        // Response.End stops the rest of the page from processing, so only the XML reaches the
        // client.
        Response.End();
    }    

    /// <summary>
    /// The name is chosen by precedence: "New Template", replaced by the drop-down's text when its
    /// value is not "0", replaced in turn by the text box when it is visible and non-empty. With
    /// drop-down "Basic" and text box "Mine" the result is "Mine".
    /// </summary>
    private string GetTemplateName()
    {
        string templateName = "New Template";
        if (ddlTemplate.SelectedValue != "0")
            templateName = ddlTemplate.SelectedItem.Text;
        if (txtTemplateName.Visible && !string.IsNullOrEmpty(txtTemplateName.Text))
        {
            templateName = txtTemplateName.Text;
        }
        return templateName;
    }
    /// <summary>
    /// Writes the four time parts as HRS, MIN, SEC and MSC attributes on the given element; a null
    /// element is ignored and nothing is written.
    /// </summary>
    private void AppentTimeAttr(XmlElement add_to, string hrs, string min, string sec, string msc)
    {
        //Check to make sure a node was passed.
        if (add_to == null) return;

        XmlDocument doc = add_to.OwnerDocument;

        //Append the Attributes to the Current Node.
        add_to.SetAttribute("HRS", hrs);
        // SetAttribute replaces an existing attribute of the same name, so calling this twice on
        // one element keeps only the last values.
        add_to.SetAttribute("MIN", min);
        add_to.SetAttribute("SEC", sec);
        add_to.SetAttribute("MSC", msc);
        return;
    }


}
