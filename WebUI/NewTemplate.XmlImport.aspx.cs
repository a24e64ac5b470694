/*
 * Moves template settings between the page's controls and template XML, in both directions.
 * GenerateXML_new walks the nested category and item repeaters and writes one Test/Setup pair for
 * each row flagged as added. btnImportLoadXML_Click hands an uploaded file to
 * NewTemplateProcess.ImportTemplate, then reloads the template dropdown and selects the imported
 * name. LoadXMLNew fills the page back from a document: FillDefaultsArea first, then PopulateData
 * for each Setup whose id matches an item row. While filling, the code appends client IDs to the
 * hfInputFields and hfSelectedTests hidden fields, and it reads and writes the page-level s*
 * fields.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Data;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using IXMEBEX.Aurora.Web.Business.Logic;

public partial class NewTemplate : System.Web.UI.Page
{
    #region NewXML

    /// <summary>
    /// Builds the template XML from the page: a Template root with the schema attributes and name,
    /// then the defaults, then one Test/Setup pair for each item flagged as added. If a step
    /// inside the try fails, the exception is passed on to the caller.
    /// </summary>
    private string GenerateXML_new()
    {
        // The document starts empty; the declaration, the root and its children are added in the
        // steps below.
        XmlDocument xmldoc = new XmlDocument();

        // Version 1.0 with no encoding and no standalone attribute, so the prolog comes out as
        // <?xml version="1.0"?>.
        XmlDeclaration xmldecl = xmldoc.CreateXmlDeclaration("1.0", null, null);



        XmlElement newElem = xmldoc.CreateElement("Template");
        xmldoc.AppendChild(newElem);

        // The declaration is created before the root but attached only after the root exists.
        // InsertBefore puts it ahead of the root, so it is the document's first child and InnerXml
        // opens with it.
        xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

        // The namespace declarations are set as plain attributes on the root, so they appear
        // literally in the output.
        newElem.SetAttribute("xmlns:xsd", "http://www.w3.org/2001/XMLSchema");
        string bas = "http://www.w3.org/2001/XMLSchema-instance";
        newElem.SetAttribute("xmlns:xsi", bas);

        // This overload takes a namespace URI, so the attribute is placed in the schema-instance
        // namespace declared just above, not in no namespace.
        newElem.SetAttribute("noNamespaceSchemaLocation", bas, "CyrerixTemplateSchema.xsd");
        newElem.SetAttribute("name", GetTemplateName());

        //get Defaults
        newElem.AppendChild(GenTemplateDefault(xmldoc));

        // Before this point the Default element from GenTemplateDefault has been appended, so it
        // is the root's first child and every Test element follows it. The import side finds it by
        // tag name.
        try
        {
            // get the top-level repeater control
            foreach (System.Web.UI.WebControls.RepeaterItem item in rptItemCategory.Items)
            {
                // Each category row holds its own item repeater. The as-cast gives null if the
                // control is missing, and the inner loop would then throw.
                Repeater rptItems = item.FindControl("rptItems") as Repeater;

                foreach (System.Web.UI.WebControls.RepeaterItem item2 in rptItems.Items)
                {
                    // Get your data fields & store their values in variables

                    string sHelpId = (item2.FindControl("hfHelpId") as HiddenField).Value;
                    string sHelpIdExtension = (item2.FindControl("hfItemExtraName") as HiddenField).Value;
                    // The extension is joined with a dot only when it is non-empty. For example,
                    // "6002" with "" gives "6002", and "6002" with "A" gives "6002.A". LoadXMLNew
                    // builds Setup ids in the same form, so written and read ids line up.
                    string HelpId = sHelpId + (String.IsNullOrEmpty(sHelpIdExtension) ? sHelpIdExtension : "." + sHelpIdExtension);
                    string TestAddedFlag = (item2.FindControl("hfTestAdded") as HiddenField).Value;

                    // Only the exact lowercase string "true" counts; "True" or an empty value
                    // skips the row.
                    if (TestAddedFlag == "true")
                    {
                        // Each added item gets its own Test element, appended to the root in
                        // repeater order, after the defaults.
                        XmlElement NewTestNode = xmldoc.CreateElement("Test");
                        NewTestNode.SetAttribute("type", "Static");
                        newElem.AppendChild(NewTestNode);

                        XmlElement xmlSetupElement = xmldoc.CreateElement("Setup");
                        NewTestNode.AppendChild(xmlSetupElement);

                        // The Setup is filled from this row's controls, using the combined HelpId
                        // built above.
                        FillSetUpElement(xmlSetupElement, HelpId, item2);

                    }
                }
            }

            // Runs only once every Test element exists, because it works on the whole document.
            template_xml_set_subtests_inf(xmldoc);
        }
        catch
        { throw; }


        // InnerXml is the whole document, declaration included, with no added indentation.
        return xmldoc.InnerXml;
    }

    #endregion NewXML

    #region Common Methods

    /// <summary>
    /// Picks the first dropdown item whose text matches the name, ignoring case. If nothing
    /// matches, the current selection stays as it was.
    /// </summary>
    private void FindByTextCI(string name)
    {
        foreach (System.Web.UI.WebControls.ListItem item in ddlTemplate.Items)
        {
            // Both sides are lowered with the current culture before comparing, so "Demo" and
            // "DEMO" match.
            if (item.Text.ToLower() == name.ToLower())
            {
                ddlTemplate.SelectedValue = item.Value;
                break;
            }
        }
    }

    protected void btnImportLoadXML_Click(object sender, EventArgs e)
    {
        // This only checks that a posted file exists. An empty upload still goes on to
        // ImportTemplate, and its result decides the outcome.
        if (uplTheFile.PostedFile != null)
        {
            bool bValid = true;
            try
            {
                // StreamReader reads the upload as UTF-8 unless a byte-order mark says otherwise.
                StreamReader sr = new StreamReader(uplTheFile.PostedFile.InputStream);
                string uploadedXml = sr.ReadToEnd();
                NewTemplateProcess f = new NewTemplateProcess();
                List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError> verr;
                // The session must hold UserId. A missing or non-numeric value throws, and the
                // catch below ends the import with an error message.
                int userId = int.Parse(Session["UserId"].ToString());
                bValid = f.ImportTemplate(uploadedXml, out verr, userId);
                // The import counts as valid only if ImportTemplate returned true and the error
                // list is empty. For example, true with 2 errors gives false. If verr came back
                // null, Count would throw and the catch would report failure.
                bValid = verr.Count == 0 ? bValid : false;
                if (!bValid)
                {
                    lblImportMsg.Text = "Please select a valid xml file";
                    // The fixed script key means the alert is registered at most once per page
                    // response.
                    ClientScript.RegisterStartupScript(this.GetType(), "UnicID3478328", "<script type=text/javascript> alert(\"Please select a valid xml file\") </script>");
                }
                else
                {

                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver, parsing fetches no external DTDs or entities referenced by
                    // the uploaded text.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(uploadedXml);

                    // Index 1 assumes the declaration is child 0 and the root is child 1. A file
                    // without a declaration, or with a comment before the root, points this at
                    // another node or at nothing, and the resulting exception is caught below.
                    string name = xmlDoc.ChildNodes[1].Attributes["name"].Value;

                    // The dropdown is rebuilt so that the template just imported can appear in it
                    // before the name lookup.
                    FillTemplateDDL();
                    FindByTextCI(name);
                    // Setting SelectedValue in code does not raise the change event, so the
                    // handler is called directly to load the selected template.
                    ddlTemplate_SelectedIndexChanged(ddlTemplate, new EventArgs());
                }
            }
            catch (Exception)
            {
                // Any failure, including a bad session UserId or a malformed file, ends here. This
                // path shows only the label text and no alert.
                lblImportMsg.Text = "The template could not be imported";
            }
        }
    }

    /// <summary>
    /// Builds an XPath 1.0 string literal, which has no escape character, by choosing quotes that
    /// the value does not contain. For example, a'b"c becomes concat('a',"'",'b"c').
    /// </summary>
    private static string ToXPathLiteral(string value)
    {
        // If there is no apostrophe, single quotes can wrap the value as is.
        if (!value.Contains("'"))
            return "'" + value + "'";
        // If there is an apostrophe but no double quote, double quotes wrap it.
        if (!value.Contains("\""))
            return "\"" + value + "\"";
        // If both quote kinds are present, each apostrophe closes the single-quoted piece, is
        // emitted as "'" and reopens, and concat joins the pieces. A null value throws at the
        // first Contains.
        return "concat('" + value.Replace("'", "',\"'\",'") + "')";
    }

    private void LoadXMLNew(XmlDocument xmlDoc)
    {
        XmlNodeList nodeList;

        //Get the defaults area
        nodeList = xmlDoc.GetElementsByTagName("Default");
        // Only the first Default element in the document is used, for the page defaults and later
        // as the UseDefault fallback. If there is none, nodeList[0] is null and FillDefaultsArea
        // throws.
        FillDefaultsArea(nodeList[0]);

        //Now go over the tests.
        for (int i = 0; i < rptItemCategory.Items.Count; i++)
        {
            Repeater rptItems = rptItemCategory.Items[i].FindControl("rptItems") as Repeater;

            for (Int32 j = 0; j < rptItems.Items.Count; j++)
            {
                // The hidden id must parse as an integer. A non-numeric or empty value throws a
                // FormatException and stops the load.
                int testHelpId = Convert.ToInt32(((HiddenField)rptItems.Items[j].FindControl("hfHelpId")).Value);
                string HelpExtensionName = Convert.ToString(((HiddenField)rptItems.Items[j].FindControl("hfItemExtraName")).Value);
                if (string.IsNullOrEmpty(HelpExtensionName))
                {
                    HelpExtensionName = testHelpId.ToString();
                }
                else
                {
                    // Rebuilds the Setup id in the form GenerateXML_new writes. The id is
                    // reformatted from an int here, so a stored "007" is looked up as "7".
                    HelpExtensionName = testHelpId.ToString() + "." + HelpExtensionName;
                }
                // The // path searches the whole document for Setup elements directly under any
                // Test, matching on the id attribute.
                XmlNodeList setupList = xmlDoc.SelectNodes("//Test/Setup[@id=" + ToXPathLiteral(HelpExtensionName) + "]");

                // Every matching Setup is applied. Duplicate ids run PopulateData again on the
                // same row, so later values overwrite earlier ones.
                foreach (XmlNode setup in setupList)
                {
                    //Hidden item ID
                    int testItemId = Convert.ToInt32(((HiddenField)rptItems.Items[j].FindControl("hfItemId")).Value);

                    //Button
                    Button btn = rptItems.Items[j].FindControl("addWithDefault") as Button;

                    // Appends one "clientId,categoryIndex,itemId;" entry per applied Setup. For
                    // example, category 2 and item 15 add "…,2,15;". The string only grows and is
                    // never reset here.
                    hfSelectedTests.Value = hfSelectedTests.Value +
                                        btn.ClientID + "," +
                                        i + "," +
                                        testItemId + ";";

                    // The Default node is passed along so PopulateData can fall back to template
                    // values where the Setup defers to them.
                    PopulateData(testHelpId, setup, rptItems.Items[j], nodeList[0]);
                }
            }

        }

    }

    /// <summary>
    /// Fills one item row from its Setup node: marks the item as added, restores each test's
    /// operator, arguments and conditions from the Setup's attributes (test 6002 by its own rows),
    /// then the item's report levels and rolls from the Setup's Test* elements, or from the
    /// template's Default node where the Setup says "UseDefault".
    /// </summary>
    private void PopulateData(int testHelpId, XmlNode setup, RepeaterItem item, XmlNode defaults)
    {
        ((HiddenField)item.FindControl("hfTestAdded")).Value = "true";
        Repeater rptItemTest = item.FindControl("rptItemTest") as Repeater;
        // Test 6002 is filled by its own routine, from rows laid out differently. Every other test
        // reads attributes straight off the Setup element.
        if (testHelpId == 6002)
        {
            PopulateTest6002Data(setup, rptItemTest);
        }
        else
        {
            foreach (RepeaterItem testItem in rptItemTest.Items)
            {
                DropDownList ddlRelOperator = testItem.FindControl("ddlRelOperator") as DropDownList;
                // The operator is matched by display text, not by value. If the Setup has no
                // minMaxEqual, or the list has no item with that text, the current selection is
                // kept.
                if (ddlRelOperator != null && setup.Attributes["minMaxEqual"] != null && ddlRelOperator.Items.FindByText(setup.Attributes["minMaxEqual"].Value) != null)
                {
                    // ClearSelection comes first because a DropDownList with two selected items
                    // throws when it renders.
                    ddlRelOperator.ClearSelection();
                    ddlRelOperator.Items.FindByText(setup.Attributes["minMaxEqual"].Value).Selected = true;
                }
                foreach (RepeaterItem argItem in ((Repeater)testItem.FindControl("rptTestArgs")).Items)
                {
                    // Each argument row's hidden xmltagname names the Setup attribute to read. A
                    // missing attribute leaves the textbox text unchanged.
                    XmlAttribute attr = setup.Attributes[((HiddenField)argItem.FindControl("xmltagname")).Value];
                    TextBox txtBox = argItem.FindControl("defaultTxtBox") as TextBox;
                    if (attr != null && txtBox != null)
                    {
                        txtBox.Text = attr.Value;
                    }
                }
                // Conditions are looked up by the same hidden-name method. Every test row reads
                // from the one Setup element, so rows that share a tag name get the same value.
                foreach (RepeaterItem condItem in ((Repeater)testItem.FindControl("rptConditions")).Items)
                {
                    XmlAttribute attr = setup.Attributes[((HiddenField)condItem.FindControl("xmltagname")).Value];
                    TextBox txtBoxCond = condItem.FindControl("txtBoxCond") as TextBox;
                    if (attr != null && txtBoxCond != null)
                    {
                        txtBoxCond.Text = attr.Value;
                    }
                }
            }
        }

        // GenTestDefault writes "UseDefault" when hfOverrideDefaults is "false".
        XmlNode info = setup.SelectSingleNode("TestInfoUntilOccurences");
        ((HiddenField)item.FindControl("hfOverrideDefaults")).Value = (info == null || info.InnerText == "UseDefault") ? "false" : "true";
        Control pnlItem = item.FindControl("pnlItem");
        // Each row pairs a textbox ID with an element suffix. The Setup holds "Test"+suffix and
        // the Default node holds "Template"+suffix. For example, row 1 reads
        // TestWarningUntilOccurences into txtReportWarning.
        string[,] levels = { { "txtReportInfo", "InfoUntilOccurences" }, { "txtReportWarning", "WarningUntilOccurences" }, { "txtReportError", "ErrorUntilOccurences" }, { "txtReportAbort", "AbortUntilOccurences" }, { "txtStopReportAfter", "StopTestAfterOccurences" }, { "txtBlackLevel", "BlackLevel" }, { "txtWhiteLevel", "WhiteLevel" } };
        for (int k = 0; k < levels.GetLength(0); k++)
        {
            XmlNode own = setup.SelectSingleNode("Test" + levels[k, 1]);
            // If the Setup lacks the element or says UseDefault, the Template element from the
            // defaults is used instead. If that is missing too, the box keeps its text.
            XmlNode value = (own == null || own.InnerText == "UseDefault") ? defaults.SelectSingleNode("Template" + levels[k, 1]) : own;
            TextBox box = pnlItem.FindControl(levels[k, 0]) as TextBox;
            if (box != null && value != null)
            {
                box.Text = value.InnerText;
            }
        }
        foreach (string roll in new[] { "PreRoll", "PostRoll", "SpotCheck" })
        {
            XmlNode own = setup.SelectSingleNode("Test" + roll);
            // For the rolls, the fallback depends on whether the Setup element has an HRS
            // attribute, not on UseDefault text. The chosen node then supplies all four units.
            XmlNode value = (own == null || own.Attributes["HRS"] == null) ? defaults.SelectSingleNode("Template" + roll) : own;
            foreach (string unit in new[] { "HRS", "MIN", "SEC", "MSC" })
            {
                // Control IDs follow the pattern txtItemPreRollHRS or txtItemPostRollMIN, but spot
                // check uses txtSpotCheckItemSEC. MODE is not copied here.
                TextBox box = pnlItem.FindControl((roll == "SpotCheck" ? "txtSpotCheckItem" : "txtItem" + roll) + unit) as TextBox;
                if (box != null && value != null && value.Attributes[unit] != null)
                {
                    box.Text = value.Attributes[unit].Value;
                }
            }
        }
    }

    /// <summary>
    /// If the node is not named Default, the page-level fields are left as they were and the
    /// controls below are still filled from it.
    /// </summary>
    private void FillDefaultsArea(XmlNode defaultNode)
    {
        // Only a node named Default updates the page fields, and in that case its first three
        // children are read by position.
        if (defaultNode.Name.Equals("Default"))
        {
            // Child 0 is the pre-roll flag, child 1 the post-roll flag and child 2 the spot-check
            // flag. Only the exact text "Yes" copies the matching element's attributes into the
            // page fields.
            if (defaultNode.ChildNodes[0].InnerText == "Yes")
            {
                XmlNode PreRoll = defaultNode.SelectSingleNode("TemplatePreRoll");
                sPreRollHRS = PreRoll.Attributes["HRS"].Value;
                sPreRollMIN = PreRoll.Attributes["MIN"].Value;
                sPreRollSEC = PreRoll.Attributes["SEC"].Value;
                sPreRollMSC = PreRoll.Attributes["MSC"].Value;
            }
            if (defaultNode.ChildNodes[1].InnerText == "Yes")
            {
                XmlNode PostRoll = defaultNode.SelectSingleNode("TemplatePostRoll");
                sPostRollHRS = PostRoll.Attributes["HRS"].Value;
                sPostRollMIN = PostRoll.Attributes["MIN"].Value;
                sPostRollSEC = PostRoll.Attributes["SEC"].Value;
                sPostRollMSC = PostRoll.Attributes["MSC"].Value;
            }
            if (defaultNode.ChildNodes[2].InnerText == "Yes")
            {
                XmlNode SpotCheck = defaultNode.SelectSingleNode("TemplateSpotCheck");
                sSpotCheckMode = SpotCheck.Attributes["MODE"].Value;
                sSpotCheckHRS = SpotCheck.Attributes["HRS"].Value;
                sSpotCheckMIN = SpotCheck.Attributes["MIN"].Value;
                sSpotCheckSEC = SpotCheck.Attributes["SEC"].Value;
                sSpotCheckMSC = SpotCheck.Attributes["MSC"].Value;
            }
            // The remaining children, from index 3 on, are matched by name. Unknown names are
            // ignored. SelectSingleNode returns the first element with that name, so a repeated
            // element still yields its first value.
            for (int i = 3; i < defaultNode.ChildNodes.Count; i++)
            {
                string xmlElement = defaultNode.ChildNodes[i].Name;
                switch (xmlElement)
                {
                    case "TemplateInfoUntilOccurences":
                        sInfo = defaultNode.SelectSingleNode("TemplateInfoUntilOccurences").InnerText;
                        break;
                    case "TemplateWarningUntilOccurences":
                        sWarning = defaultNode.SelectSingleNode("TemplateWarningUntilOccurences").InnerText;
                        break;
                    case "TemplateErrorUntilOccurences":
                        sError = defaultNode.SelectSingleNode("TemplateErrorUntilOccurences").InnerText;
                        break;
                    case "TemplateAbortUntilOccurences":
                        sAbort = defaultNode.SelectSingleNode("TemplateAbortUntilOccurences").InnerText;
                        break;
                    case "TemplateStopTestAfterOccurences":
                        sStopReport = defaultNode.SelectSingleNode("TemplateStopTestAfterOccurences").InnerText;
                        break;
                    case "TemplateBlackLevel":
                        sBlackLevel = defaultNode.SelectSingleNode("TemplateBlackLevel").InnerText;
                        break;
                    case "TemplateWhiteLevel":
                        sWhiteLevel = defaultNode.SelectSingleNode("TemplateWhiteLevel").InnerText;
                        break;
                }
            }
        }

        // If the flag is not "Yes", the textboxes get the page fields, which this method has not
        // changed on this path, so they keep their earlier values. Every control filled below also
        // adds its client ID plus a comma to hfInputFields.
        if (defaultNode.ChildNodes[0].InnerText != "Yes")
        {
            (rptItemCategory.Items[0].FindControl("txtItemPreRollHRSDefaults") as TextBox).Text = sPreRollHRS;
            // hfInputFields only grows. For example, two calls produce "a,b,…,a,b,…," with
            // repeated IDs.
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPreRollHRSDefaults") as TextBox).ClientID + ",";

            (rptItemCategory.Items[0].FindControl("txtItemPreRollMINDefaults") as TextBox).Text = sPreRollMIN;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPreRollMINDefaults") as TextBox).ClientID + ",";
            (rptItemCategory.Items[0].FindControl("txtItemPreRollSECDefaults") as TextBox).Text = sPreRollSEC;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPreRollSECDefaults") as TextBox).ClientID + ",";
            (rptItemCategory.Items[0].FindControl("txtItemPreRollMSCDefaults") as TextBox).Text = sPreRollMSC;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPreRollMSCDefaults") as TextBox).ClientID + ",";
        }
        else
        {
            XmlNode xmlPreRoll = defaultNode.SelectSingleNode("TemplatePreRoll");
            (rptItemCategory.Items[0].FindControl("txtItemPreRollHRSDefaults") as TextBox).Text = xmlPreRoll.Attributes["HRS"].Value;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPreRollHRSDefaults") as TextBox).ClientID + ",";

            (rptItemCategory.Items[0].FindControl("txtItemPreRollMINDefaults") as TextBox).Text = xmlPreRoll.Attributes["MIN"].Value;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPreRollMINDefaults") as TextBox).ClientID + ",";
            (rptItemCategory.Items[0].FindControl("txtItemPreRollSECDefaults") as TextBox).Text = xmlPreRoll.Attributes["SEC"].Value;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPreRollSECDefaults") as TextBox).ClientID + ",";
            (rptItemCategory.Items[0].FindControl("txtItemPreRollMSCDefaults") as TextBox).Text = xmlPreRoll.Attributes["MSC"].Value;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPreRollMSCDefaults") as TextBox).ClientID + ",";
        }
        // Post-roll follows the same rule as pre-roll, keyed on the second child's flag.
        if (defaultNode.ChildNodes[1].InnerText != "Yes")
        {
            (rptItemCategory.Items[0].FindControl("txtItemPostRollHRSDefaults") as TextBox).Text = sPostRollHRS;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPostRollHRSDefaults") as TextBox).ClientID + ",";

            (rptItemCategory.Items[0].FindControl("txtItemPostRollMINDefaults") as TextBox).Text = sPostRollMIN;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPostRollMINDefaults") as TextBox).ClientID + ",";
            (rptItemCategory.Items[0].FindControl("txtItemPostRollSECDefaults") as TextBox).Text = sPostRollSEC;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPostRollSECDefaults") as TextBox).ClientID + ",";
            (rptItemCategory.Items[0].FindControl("txtItemPostRollMSCDefaults") as TextBox).Text = sPostRollMSC;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPostRollMSCDefaults") as TextBox).ClientID + ",";
        }
        else
        {
            XmlNode xmlPostRoll = defaultNode.SelectSingleNode("TemplatePostRoll");
            (rptItemCategory.Items[0].FindControl("txtItemPostRollHRSDefaults") as TextBox).Text = xmlPostRoll.Attributes["HRS"].Value;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPostRollHRSDefaults") as TextBox).ClientID + ",";

            (rptItemCategory.Items[0].FindControl("txtItemPostRollMINDefaults") as TextBox).Text = xmlPostRoll.Attributes["MIN"].Value;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPostRollMINDefaults") as TextBox).ClientID + ",";
            (rptItemCategory.Items[0].FindControl("txtItemPostRollSECDefaults") as TextBox).Text = xmlPostRoll.Attributes["SEC"].Value;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPostRollSECDefaults") as TextBox).ClientID + ",";
            (rptItemCategory.Items[0].FindControl("txtItemPostRollMSCDefaults") as TextBox).Text = xmlPostRoll.Attributes["MSC"].Value;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtItemPostRollMSCDefaults") as TextBox).ClientID + ",";
        }

        // Spot check ignores the third child's flag and always reads TemplateSpotCheck, so that
        // element and its MODE, HRS, MIN, SEC and MSC attributes must exist. If the list has items
        // and none carries MODE's value, setting SelectedValue throws.
        XmlNode xmlSpotCheck = defaultNode.SelectSingleNode("TemplateSpotCheck");
        (rptItemCategory.Items[0].FindControl("ddlSpotCheckDefaults") as DropDownList).SelectedValue = xmlSpotCheck.Attributes["MODE"].Value;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("ddlSpotCheckDefaults") as DropDownList).ClientID + ",";

        (rptItemCategory.Items[0].FindControl("txtSpotCheckItemHRSDefaults") as TextBox).Text = xmlSpotCheck.Attributes["HRS"].Value;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtSpotCheckItemHRSDefaults") as TextBox).ClientID + ",";
        (rptItemCategory.Items[0].FindControl("txtSpotCheckItemMINDefaults") as TextBox).Text = xmlSpotCheck.Attributes["MIN"].Value;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtSpotCheckItemMINDefaults") as TextBox).ClientID + ",";
        (rptItemCategory.Items[0].FindControl("txtSpotCheckItemSECDefaults") as TextBox).Text = xmlSpotCheck.Attributes["SEC"].Value;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtSpotCheckItemSECDefaults") as TextBox).ClientID + ",";
        (rptItemCategory.Items[0].FindControl("txtSpotCheckItemMSCDefaults") as TextBox).Text = xmlSpotCheck.Attributes["MSC"].Value;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtSpotCheckItemMSCDefaults") as TextBox).ClientID + ",";


        (rptItemCategory.Items[0].FindControl("txtReportInfoDefaults") as TextBox).Text = defaultNode.SelectSingleNode("TemplateInfoUntilOccurences").InnerText;
        // Info, Warning, StopTestAfter, BlackLevel and WhiteLevel are read without a null check,
        // so a Default node missing any of them throws.
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtReportInfoDefaults") as TextBox).ClientID + ",";
        (rptItemCategory.Items[0].FindControl("txtReportWarningDefaults") as TextBox).Text = defaultNode.SelectSingleNode("TemplateWarningUntilOccurences").InnerText;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtReportWarningDefaults") as TextBox).ClientID + ",";
        // Error and Abort are the only report levels that fall back to the page fields when the
        // element is absent.
        XmlNode error = defaultNode.SelectSingleNode("TemplateErrorUntilOccurences");
        (rptItemCategory.Items[0].FindControl("txtReportErrorDefaults") as TextBox).Text = error != null ? error.InnerText : sError;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtReportErrorDefaults") as TextBox).ClientID + ",";
        XmlNode abort = defaultNode.SelectSingleNode("TemplateAbortUntilOccurences");
        (rptItemCategory.Items[0].FindControl("txtReportAbortDefaults") as TextBox).Text = abort != null ? abort.InnerText : sAbort;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtReportAbortDefaults") as TextBox).ClientID + ",";
        (rptItemCategory.Items[0].FindControl("txtStopReportAfterDefaults") as TextBox).Text = defaultNode.SelectSingleNode("TemplateStopTestAfterOccurences").InnerText;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtStopReportAfterDefaults") as TextBox).ClientID + ",";
        (rptItemCategory.Items[0].FindControl("txtBlackLevelDefaults") as TextBox).Text = defaultNode.SelectSingleNode("TemplateBlackLevel").InnerText;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtBlackLevelDefaults") as TextBox).ClientID + ",";
        (rptItemCategory.Items[0].FindControl("txtWhiteLevelDefaults") as TextBox).Text = defaultNode.SelectSingleNode("TemplateWhiteLevel").InnerText;
        hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("txtWhiteLevelDefaults") as TextBox).ClientID + ",";

        // The AC3 CRC, average loudness and title card settings are optional. When an element is
        // missing, its control keeps its value and is not added to hfInputFields.
        XmlNode acc3 = defaultNode.SelectSingleNode("TemplateAC3CRCMode");
        if (acc3 != null)
        {
            (rptItemCategory.Items[0].FindControl("ddlAC3CRCDefaults") as DropDownList).SelectedValue = acc3.InnerText;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("ddlAC3CRCDefaults") as DropDownList).ClientID + ",";
        }

        XmlNode avg = defaultNode.SelectSingleNode("TemplateAvgAudioLoudnessMode");
        if (avg != null)
        {
            (rptItemCategory.Items[0].FindControl("ddlAvgLoundnessDefaults") as DropDownList).SelectedValue = avg.InnerText;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("ddlAvgLoundnessDefaults") as DropDownList).ClientID + ",";
        }

        XmlNode titleCardLocationTypeNode = defaultNode.SelectSingleNode("TemplateTitleCardLocationType");
        if (titleCardLocationTypeNode != null)
        {
            (rptItemCategory.Items[0].FindControl("ddlTitleCardLoc") as DropDownList).SelectedValue = titleCardLocationTypeNode.InnerText;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("ddlTitleCardLoc") as DropDownList).ClientID + ",";
        }
        XmlNode titleCardLocationValueNode = defaultNode.SelectSingleNode("TemplateTitleCardLocationValue");
        if (titleCardLocationValueNode != null)
        {
            (rptItemCategory.Items[0].FindControl("ddlTitleCardLocTxt") as TextBox).Text = titleCardLocationValueNode.InnerText;
            hfInputFields.Value = hfInputFields.Value + (rptItemCategory.Items[0].FindControl("ddlTitleCardLocTxt") as TextBox).ClientID + ",";
        }

        //get AudioChannelMap
        XmlNode channelPid = defaultNode.SelectSingleNode("//AudioChannelMap/acm[@channel='C']/@pid");
        (rptItemCategory.Items[0].FindControl("txtacmCch") as TextBox).Text = channelPid == null ? "" : channelPid.InnerText;
        // Because these paths start with //, they search the whole owning document, not just the
        // Default node. A channel with no pid clears its box, and none of these boxes is added to
        // hfInputFields.
        channelPid = defaultNode.SelectSingleNode("//AudioChannelMap/acm[@channel='L']/@pid");
        (rptItemCategory.Items[0].FindControl("txtacmLch") as TextBox).Text = channelPid == null ? "" : channelPid.InnerText;
        channelPid = defaultNode.SelectSingleNode("//AudioChannelMap/acm[@channel='R']/@pid");
        (rptItemCategory.Items[0].FindControl("txtacmRch") as TextBox).Text = channelPid == null ? "" : channelPid.InnerText;
        channelPid = defaultNode.SelectSingleNode("//AudioChannelMap/acm[@channel='SR']/@pid");
        (rptItemCategory.Items[0].FindControl("txtacmSRch") as TextBox).Text = channelPid == null ? "" : channelPid.InnerText;
        channelPid = defaultNode.SelectSingleNode("//AudioChannelMap/acm[@channel='SL']/@pid");
        (rptItemCategory.Items[0].FindControl("txtacmSLch") as TextBox).Text = channelPid == null ? "" : channelPid.InnerText;
        channelPid = defaultNode.SelectSingleNode("//AudioChannelMap/acm[@channel='CH7']/@pid");
        (rptItemCategory.Items[0].FindControl("txtacmCH7ch") as TextBox).Text = channelPid == null ? "" : channelPid.InnerText;
        channelPid = defaultNode.SelectSingleNode("//AudioChannelMap/acm[@channel='CH8']/@pid");
        (rptItemCategory.Items[0].FindControl("txtacmCH8ch") as TextBox).Text = channelPid == null ? "" : channelPid.InnerText;
        // LFE is the last of the eight channels filled, after C, L, R, SR, SL, CH7 and CH8.
        channelPid = defaultNode.SelectSingleNode("//AudioChannelMap/acm[@channel='LFE']/@pid");
        (rptItemCategory.Items[0].FindControl("txtacmLFEch") as TextBox).Text = channelPid == null ? "" : channelPid.InnerText;
    }

    #endregion Common Methods
}
