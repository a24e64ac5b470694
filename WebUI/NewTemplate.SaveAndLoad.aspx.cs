/*
 * Loads, saves, deletes and validates test templates stored as XML, and maps template contents
 * onto the page's controls. Saving builds XML with GenerateXML_new and passes it to
 * NewTemplateProcess to create or update a template. The XML that comes back is then reloaded
 * through LoadXMLNew, FillTemplateDDL and loadXMLPreview. Loading fetches the XML for a chosen id
 * and validates it, then either loads it or, when isFixTemplate is set, removes the failing tests
 * and validates again. Subtest nodes are parked in the session dictionary "SubtestsDefs", keyed by
 * Setup id. Both helpers that use it expect Session to already hold that dictionary, because they
 * cast it and use it without a null check.
 */
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;


public partial class NewTemplate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{

    /// <summary>
    /// The positions in rptItemTests are fixed: item 0 holds a text box, items 1 and 2 each hold
    /// one checkbox option, and items 3 and 4 each hold a checkbox at inner row 0 and a text box at
    /// inner row 1. The branches below decide which of these options end up ticked.
    /// </summary>
    private void PopulateTest6002Data(XmlNode testNodes, Repeater rptItemTests)
    {
        Repeater repeaterOuter3 = rptItemTests.Items[0].FindControl("rptTestArgs") as Repeater;
        TextBox txtTest3 = repeaterOuter3.Items[0].FindControl("defaultTxtBox") as TextBox;
        // maxSilentSeconds is required here, since a missing attribute gives null and reading
        // Value throws.
        txtTest3.Text = testNodes.Attributes["maxSilentSeconds"].Value;

        // A missing useAll attribute counts as "true", so a node with no useAll ticks item 1,
        // unticks item 2 and clears items 3 and 4.
        if (testNodes.Attributes["useAll"] == null || testNodes.Attributes["useAll"].Value.Equals("true", StringComparison.OrdinalIgnoreCase))
        {
            repeaterOuter3 = rptItemTests.Items[1].FindControl("rptTestArgs") as Repeater;
            CheckBoxList chk4 = repeaterOuter3.Items[0].FindControl("defaultChkList") as CheckBoxList;
            chk4.Items[0].Selected = true;

            repeaterOuter3 = rptItemTests.Items[2].FindControl("rptTestArgs") as Repeater;
            CheckBoxList chk5 = repeaterOuter3.Items[0].FindControl("defaultChkList") as CheckBoxList;
            chk5.Items[0].Selected = false;

            DeselectTest6002ConditionalItems(rptItemTests);
        }
        else if (testNodes.Attributes["useOnlyAllChannels"] != null && testNodes.Attributes["useOnlyAllChannels"].Value.Equals("true", StringComparison.OrdinalIgnoreCase))
        {
            // This branch runs only when useAll is present and is not "true", so
            // useOnlyAllChannels="true" wins even if useAll="false".
            repeaterOuter3 = rptItemTests.Items[2].FindControl("rptTestArgs") as Repeater;
            CheckBoxList chk5 = repeaterOuter3.Items[0].FindControl("defaultChkList") as CheckBoxList;
            chk5.Items[0].Selected = true;

            repeaterOuter3 = rptItemTests.Items[1].FindControl("rptTestArgs") as Repeater;
            CheckBoxList chk4 = repeaterOuter3.Items[0].FindControl("defaultChkList") as CheckBoxList;
            chk4.Items[0].Selected = false;

            DeselectTest6002ConditionalItems(rptItemTests);
        }
        else if(testNodes.Attributes["useAll"] != null && testNodes.Attributes["useAll"].Value.Equals("false", StringComparison.OrdinalIgnoreCase))
        {
            // This branch is reached when useAll is "false" and useOnlyAllChannels is not "true".
            // Any other useAll value (for example "maybe") matches no branch, so only the item 0
            // text box changes.
            repeaterOuter3 = rptItemTests.Items[1].FindControl("rptTestArgs") as Repeater;
            CheckBoxList chk4 = repeaterOuter3.Items[0].FindControl("defaultChkList") as CheckBoxList;
            chk4.Items[0].Selected = false;

            repeaterOuter3 = rptItemTests.Items[2].FindControl("rptTestArgs") as Repeater;
            CheckBoxList chk5 = repeaterOuter3.Items[0].FindControl("defaultChkList") as CheckBoxList;
            chk5.Items[0].Selected = false;

            repeaterOuter3 = rptItemTests.Items[3].FindControl("rptTestArgs") as Repeater;
            CheckBoxList chk6 = repeaterOuter3.Items[0].FindControl("defaultChkList") as CheckBoxList;

            // The checkbox is ticked by the mere presence of the attribute, even when its value is
            // empty. The value itself goes into the text box on the next row.
            chk6.Items[0].Selected = testNodes.Attributes["useOnlyChannels"] != null;
            TextBox txt6 = repeaterOuter3.Items[1].FindControl("defaultTxtBox") as TextBox;
            txt6.Text = testNodes.Attributes["useOnlyChannels"] != null ? testNodes.Attributes["useOnlyChannels"].Value : string.Empty;

            repeaterOuter3 = rptItemTests.Items[4].FindControl("rptTestArgs") as Repeater;
            CheckBoxList chk7 = repeaterOuter3.Items[0].FindControl("defaultChkList") as CheckBoxList;
            chk7.Items[0].Selected = testNodes.Attributes["useOnlyStreams"] != null;
            TextBox txt7 = repeaterOuter3.Items[1].FindControl("defaultTxtBox") as TextBox;
            txt7.Text = testNodes.Attributes["useOnlyStreams"] != null ? testNodes.Attributes["useOnlyStreams"].Value : string.Empty;

        }
    }
    /// <summary>
    /// Unticks and empties both the channel row (item 3) and the stream row (item 4). This stops
    /// values from an earlier load staying visible when the chosen branch makes those rows not
    /// apply.
    /// </summary>
    private static void DeselectTest6002ConditionalItems(Repeater rptItemTests)
    {
        // Clear the options for Use Only Channel(s)
	    Repeater innerRepeater = rptItemTests.Items[3].FindControl("rptTestArgs") as Repeater;
        CheckBoxList cblParam = innerRepeater.Items[0].FindControl("defaultChkList") as CheckBoxList;
        cblParam.Items[0].Selected = false;
        TextBox txtValue = innerRepeater.Items[1].FindControl("defaultTxtBox") as TextBox;
        txtValue.Text = string.Empty;

        // Clear the options for Use Only Stream(s)
        innerRepeater = rptItemTests.Items[4].FindControl("rptTestArgs") as Repeater;
        cblParam = innerRepeater.Items[0].FindControl("defaultChkList") as CheckBoxList;
        cblParam.Items[0].Selected = false;
        txtValue = innerRepeater.Items[1].FindControl("defaultTxtBox") as TextBox;
        txtValue.Text = string.Empty;
    }

    /// <summary>
    /// Ticks option innerIndex in the checkbox list on the first inner row of item outterIndex.
    /// Other options keep their state, so repeated calls add to the selection rather than replacing
    /// it.
    /// </summary>
    private void FillCheckBox(Repeater outter, Int32 outterIndex, Int32 innerIndex)
    {
        Repeater repeaterOuter = outter.Items[outterIndex].FindControl("rptTestArgs") as Repeater;
        Panel pnlmultiCb = repeaterOuter.Items[0].FindControl("pnlMultiCheckBox") as Panel;
        CheckBoxList chk6 = repeaterOuter.Items[0].FindControl("defaultChkList") as CheckBoxList;
        chk6.Items[innerIndex].Selected = true;
    }


    protected void btnSave_Click(object sender, EventArgs e)
    {

        // A partial page returns without generating or saving anything.
        if (isPartial) return; // Partial

        String xml = this.GenerateXML_new();

        String test = "";
        // The value "New" creates a template; any other value updates the template currently
        // selected in ddlTemplate by its numeric value.
        if (hfIsNewTemplate.Value == "New")
        {
            // The flag is cleared so that a later save takes the update path against the template
            // selected below.
            hfIsNewTemplate.Value = "";
            IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess newTemplateProcess = new IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess();

            byte status = 1;
            // Session["UserId"] must be set to an integer string; otherwise ToString or int.Parse
            // throws before anything is saved.
            int userId = int.Parse(Session["UserId"].ToString());
            // The return value is template XML. The page is rebuilt from it rather than from its
            // own control state, so the controls show what was stored.
            test = newTemplateProcess.SaveXmlTemplate(txtTemplateName.Text, status, DateTime.Now, string.Empty, string.Empty, xml, userId);

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(test);

            LoadXMLNew(xmldoc);
            FillTemplateDDL();
            loadXMLPreview(xmldoc);

            // FindByText is case-sensitive and returns null when the text is not found, in which
            // case the case-insensitive lookup below makes the selection. FillTemplateDDL must run
            // first so that the new name is in the list.
            ListItem newTemplateItem = ddlTemplate.Items.FindByText(txtTemplateName.Text);
            if (newTemplateItem != null) newTemplateItem.Selected = true;
            FindByTextCI(txtTemplateName.Text);

            // The name box is cleared only after both selection lookups above have read it.
            txtTemplateName.Text = "";
            pageUpdPanel.Update();
        }
        else
        {
            IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess newTemplateProcess = new IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess();
            test = newTemplateProcess.UpdateCurrentTemplate(Convert.ToInt32(ddlTemplate.SelectedValue), xml);

            XmlDocument xmldoc = new XmlDocument();
            // The index is captured before FillTemplateDDL rebuilds the list and is restored
            // afterwards. This relies on the rebuilt list keeping the template at the same
            // position.
            Int32 selectedInd = ddlTemplate.SelectedIndex;
            xmldoc.LoadXml(test);

            LoadXMLNew(xmldoc);
            FillTemplateDDL();
            loadXMLPreview(xmldoc);
            ddlTemplate.SelectedIndex = selectedInd;
            pageUpdPanel.Update();
        }




    }
    /// <summary>
    /// Rebuilds the session dictionary from scratch. Each Setup with at least one Subtest child
    /// gets a key equal to its id, holding those nodes; for example, Setup id="5" with two Subtests
    /// gives key "5" mapped to a list of two nodes. Setups without subtests get no key. A repeated
    /// id with subtests makes Add throw, and a Setup without an id attribute throws on reading
    /// Value.
    /// </summary>
    protected void template_xml_get_subtests_inf(XmlDocument xml_template)
    {

        XmlNodeList ItemNodeList = xml_template.SelectNodes("/Template/Test/Setup");
        Dictionary<String, List<XmlNode>> SubtestsDefs = (Dictionary<String, List<XmlNode>>)Session["SubtestsDefs"];
        SubtestsDefs.Clear();
        foreach (XmlNode item in ItemNodeList)
        {
            XmlNodeList Subtests = item.SelectNodes("Subtest");
            if (Subtests.Count > 0)
            {
                SubtestsDefs.Add(item.Attributes["id"].Value, new List<XmlNode>());
            }
            foreach (XmlNode subtest in Subtests)
            {
                SubtestsDefs[item.Attributes["id"].Value].Add(subtest);
            }
        }

    }
    /// <summary>
    /// For each Setup whose id has an entry, deep copies of the stored subtests are appended after
    /// its existing children. ImportNode is needed because the stored nodes belong to the document
    /// they were read from, and appending a node owned by another document throws.
    /// </summary>
    protected void template_xml_set_subtests_inf(XmlDocument xml_template)
    {
        XmlNodeList ItemNodeList = xml_template.SelectNodes("/Template/Test/Setup");
        Dictionary<String, List<XmlNode>> SubtestsDefs = (Dictionary<String, List<XmlNode>>)Session["SubtestsDefs"];

        foreach (XmlNode item in ItemNodeList)
        {
            if (SubtestsDefs.ContainsKey(item.Attributes["id"].Value))
            {
                foreach (XmlNode subtest in SubtestsDefs[item.Attributes["id"].Value])
                {
                    item.AppendChild(xml_template.ImportNode(subtest, true));
                }
            }

        }


    }

    /// <summary>
    /// _templateId is reset and the template items are shown before anything else. An index of 0
    /// stops there, so nothing is fetched or loaded.
    /// </summary>
    public void loadtemplate(Int32 templ_ind)
    {
        _templateId = 0;
        ShowTemplateItems();
        if (templ_ind != 0)
        {
            // hfIsPageRefreshed is overwritten only when hfMenuCategory has a value; an empty
            // category leaves the previous value in place.
            if (!String.IsNullOrEmpty(hfMenuCategory.Value))
            {
                hfIsPageRefreshed.Value = hfMenuCategory.Value;
            }
            Int32 index = templ_ind;
            IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess newTemplateProcess = new IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess();
            String xml = newTemplateProcess.GetXMLForCurrenttemplate(index);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.LoadXml(xml);
            List<ValidationError> lstErrors = new List<ValidationError>();

            // On failure, ValidateXml fills lstErrors through the ref parameter, and
            // CorrectTemplateXML uses that list to choose which tests to remove.
            if (IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.ValidateXml(xml, ref lstErrors))
            {
                template_xml_get_subtests_inf(xmldoc);
                LoadXMLNew(xmldoc);
                loadXMLPreview(xmldoc);
                CaptureClientEvents();
            }
            else
            {
                if (isFixTemplate)
                {
                    CorrectTemplateXML(xmldoc, lstErrors);

                    // This is set to "true" whether or not the corrected XML passes the second
                    // validation inside CorrectTemplateXML.
                    ValidationPassed.Value = "true";
                }
                else
                {
                    // The script key is fixed, so the alert is registered only once per request
                    // even if this path runs twice.
                    ClientScript.RegisterStartupScript(this.GetType(), "UnicID3476327", "<script type=text/javascript> alert(\"Template doesn't satisfy the schema\") </script>");
                    ValidationPassed.Value = "false";
                }
            }
        }
    }

    private void CorrectTemplateXML(XmlDocument xmlDoc, List<ValidationError> err)
    {
        foreach (ValidationError e in err)
        {
            XmlNodeList nodelst = xmlDoc.SelectNodes("//Test/Setup[@id=" + e.testId + "]");
            foreach (XmlNode n in nodelst)
            {
                // This assumes the Test is a direct child of the root element. A Test nested any
                // deeper would make RemoveChild throw.
                xmlDoc.DocumentElement.RemoveChild(n.ParentNode);
                String reason = String.Empty;

                // The reason is appended only when the error type's string form is not empty.
                if (e.type.ToString().Length > 0)
                    reason = ", Reason : " + e.type.ToString();

                DisplayCustomMessageInValidationSummary("Removed Test : " + e.testId + ", Error attribute : " + e.attributeName + reason);
            }
        }

        List<ValidationError> lstErrors = new List<ValidationError>();
        string newxml = xmlDoc.InnerXml;
        if (IXMEBEX.Aurora.Web.Business.Logic.CommonProcess.Instance.ValidateXml(newxml, ref lstErrors))
        {
            template_xml_get_subtests_inf(xmlDoc);
            LoadXMLNew(xmlDoc);
            loadXMLPreview(xmlDoc);
            CaptureClientEvents();
        }
    }

    /// <summary>
    /// Every validator is reset before the "UserInput" group runs, so failures left from the
    /// previous template do not carry over. After that, the selected value is parsed as the
    /// template id to load.
    /// </summary>
    protected void ddlTemplate_SelectedIndexChanged(object sender, EventArgs e)
    {

        ValidationPassed.Value = "true";
        foreach (BaseValidator validator in Page.Validators)
        {
            validator.IsValid = true;
        }
        Page.Validate("UserInput");

        loadtemplate(Int32.Parse(ddlTemplate.SelectedValue));
    }

    private void Reshow()
    {
        // Redirects to the page with the selected template's value as the TemplateName query
        // parameter.
        Response.Redirect("~/NewTemplate.aspx?TemplateName=" + ddlTemplate.SelectedValue);
    }

    protected void btnDelete_Click(object sender, EventArgs e)
    {
        IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess newTemplateProcess = new IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess();
        try
        {
            // After a successful delete, the page redirects with TemplateName=0. If an exception
            // is caught, its message goes into UnknownError and mainUpdPanel is refreshed.
            newTemplateProcess.DeleteSelectedTemplate(Convert.ToInt32(ddlTemplate.SelectedValue));
            Response.Redirect("~/NewTemplate.aspx?TemplateName=0");
        }
        catch (Exception err)
        {
            UnknownError.Value = err.Message;
            mainUpdPanel.Update();
        }
        
    }


    /// <summary>
    /// The first two child nodes act as positional flags for pre-roll and post-roll.
    /// TemplateSpotCheck and the info, warning, stop, black level and white level nodes are read
    /// without null checks, so each must exist. Error, abort, audio channel map, AC3 and loudness
    /// entries are optional.
    /// </summary>
    private void FillDefaultsPreviewArea(XmlNode nodeList)
    {
        // PreRoll

        if (nodeList.ChildNodes[0].InnerText != "Yes")
        {
            // Only the exact text "Yes" reads the TemplatePreRoll attributes. Anything else,
            // including "yes", shows the page's prerollHRS to prerollMSC values.
            txtItemPreRollHRSDefaultsPreview.Text = prerollHRS;
            txtItemPreRollMINDefaultsPreview.Text = prerollMIN;
            txtItemPreRollSECDefaultsPreview.Text = prerollSEC;
            txtItemPreRollMSCDefaultsPreview.Text = prerollMSC;
        }
        else
        {
            XmlNode preRoll = nodeList.SelectSingleNode("TemplatePreRoll");
            txtItemPreRollHRSDefaultsPreview.Text = preRoll.Attributes["HRS"].Value;
            txtItemPreRollMINDefaultsPreview.Text = preRoll.Attributes["MIN"].Value;
            txtItemPreRollSECDefaultsPreview.Text = preRoll.Attributes["SEC"].Value;
            txtItemPreRollMSCDefaultsPreview.Text = preRoll.Attributes["MSC"].Value;
        }

        // PostRoll

        if (nodeList.ChildNodes[1].InnerText != "Yes")
        {
            // The second child governs post-roll in the same way, falling back to the postroll
            // fields.
            txtItemPostRollHRSDefaultsPreview.Text = postrollHRS;
            txtItemPostRollMINDefaultsPreview.Text = postrollMIN;
            txtItemPostRollSECDefaultsPreview.Text = postrollSEC;
            txtItemPostRollMSCDefaultsPreview.Text = postrollMSC;
        }
        else
        {
            XmlNode postRoll = nodeList.SelectSingleNode("TemplatePostRoll");
            txtItemPostRollHRSDefaultsPreview.Text = postRoll.Attributes["HRS"].Value;
            txtItemPostRollMINDefaultsPreview.Text = postRoll.Attributes["MIN"].Value;
            txtItemPostRollSECDefaultsPreview.Text = postRoll.Attributes["SEC"].Value;
            txtItemPostRollMSCDefaultsPreview.Text = postRoll.Attributes["MSC"].Value;
        }

        // TemplateSpotCheck

        XmlNode spotCheck = nodeList.SelectSingleNode("TemplateSpotCheck");
        // The spot check node needs all five attributes, MODE, HRS, MIN, SEC and MSC; a missing
        // one throws on Value.
        ddlSpotCheckDefaultsPreview.Text = spotCheck.Attributes["MODE"].Value;
        txtSpotCheckItemHRSDefaultsPreview.Text = spotCheck.Attributes["HRS"].Value;
        txtSpotCheckItemMINDefaultsPreview.Text = spotCheck.Attributes["MIN"].Value;
        txtSpotCheckItemSECDefaultsPreview.Text = spotCheck.Attributes["SEC"].Value;
        txtSpotCheckItemMSCDefaultsPreview.Text = spotCheck.Attributes["MSC"].Value;

        // Report

        txtReportInfoDefaultsPreview.Text = nodeList.SelectSingleNode("TemplateInfoUntilOccurences").InnerText;
        // The info and warning nodes are required; a missing one throws on InnerText.
        txtReportWarningDefaultsPreview.Text = nodeList.SelectSingleNode("TemplateWarningUntilOccurences").InnerText;

        //Error & Abort

        var xmlEr = nodeList.SelectSingleNode("TemplateErrorUntilOccurences");
        // An absent error or abort node falls back to the page's sError or sAbort value.
        txtReportErrorDefaultsPreview.Text = (xmlEr != null) ? xmlEr.InnerText : sError;

        var xmlAb = nodeList.SelectSingleNode("TemplateAbortUntilOccurences");
        txtReportAbortDefaultsPreview.Text = (xmlAb != null) ? xmlAb.InnerText : sAbort;

        // The stop-after and black/white level nodes are required in the same way.
        txtStopReportAfterDefaultsPreview.Text = nodeList.SelectSingleNode("TemplateStopTestAfterOccurences").InnerText;

        // Black and white levels
        txtBlackLevelDefaultsPreview.Text = nodeList.SelectSingleNode("TemplateBlackLevel").InnerText;
        txtWhiteLevelDefaultsPreview.Text = nodeList.SelectSingleNode("TemplateWhiteLevel").InnerText;


        // AudioChannelMap
        XmlNode acm_xml;
        // A path starting with "//" searches the whole document, not only under nodeList, and
        // takes the first acm for that channel in document order. Selecting the pid attribute
        // gives its value as InnerText; a missing channel leaves the box empty.
        acm_xml = nodeList.SelectSingleNode("//AudioChannelMap/acm[@channel='C']/@pid");
        txtacmCchPreview.Text = (acm_xml != null ? acm_xml.InnerText : "");

        acm_xml = nodeList.SelectSingleNode("//AudioChannelMap/acm[@channel='L']/@pid");
        txtacmLchPreview.Text = (acm_xml != null ? acm_xml.InnerText : "");

        acm_xml = nodeList.SelectSingleNode("//AudioChannelMap/acm[@channel='R']/@pid");
        txtacmRchPreview.Text = (acm_xml != null ? acm_xml.InnerText : "");

        acm_xml = nodeList.SelectSingleNode("//AudioChannelMap/acm[@channel='SR']/@pid");
        txtacmSRchPreview.Text = (acm_xml != null ? acm_xml.InnerText : "");

        acm_xml = nodeList.SelectSingleNode("//AudioChannelMap/acm[@channel='SL']/@pid");
        txtacmSLchPreview.Text = (acm_xml != null ? acm_xml.InnerText : "");

        acm_xml = nodeList.SelectSingleNode("//AudioChannelMap/acm[@channel='CH7']/@pid");
        txtacmCH7chPreview.Text = (acm_xml != null ? acm_xml.InnerText : "");

        acm_xml = nodeList.SelectSingleNode("//AudioChannelMap/acm[@channel='CH8']/@pid");
        txtacmCH8chPreview.Text = (acm_xml != null ? acm_xml.InnerText : "");

        acm_xml = nodeList.SelectSingleNode("//AudioChannelMap/acm[@channel='LFE']/@pid");
        txtacmLFEchPreview.Text = (acm_xml != null ? acm_xml.InnerText : "");


        // ddlAC3CRCDefaults and ddlAvgLoundnessDefaults
        
        var ac3crcDefaults = nodeList.SelectSingleNode("TemplateAC3CRCMode");
        // When the AC3 CRC node is absent, the control keeps its previous value.
        if (ac3crcDefaults != null)
        {
            ddlAC3CRCDefaults.Text = ac3crcDefaults.InnerText;
        }

        // The same variable is reused for the loudness node, which is likewise optional.
        ac3crcDefaults = nodeList.SelectSingleNode("TemplateAvgAudioLoudnessMode");
        if (ac3crcDefaults != null)
        {
            ddlAvgLoundnessDefaults.Text = ac3crcDefaults.InnerText;
        }
    }
}
