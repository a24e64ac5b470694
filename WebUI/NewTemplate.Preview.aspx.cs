/*
 * Fills a read-only preview of a template from its XML. loadXMLPreview shows the Default node,
 * then walks every item of every category repeater, builds that item's Setup id from its hidden
 * fields and passes each matching Setup node to PopulatePreviewData. That method either lays out
 * the fixed five-row form of test 6002 or, for other items, matches the item's tests and arguments
 * to nested repeater rows by position and copies attribute values into labels. Every write goes
 * through FindControl on repeater items, so the repeaters must already be bound with the expected
 * row layout before loadXMLPreview runs.
 */
using System;
using System.Globalization;
using System.Xml;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using IXMEBEX.Aurora.Web.Business.Presenter;

public partial class NewTemplate : System.Web.UI.Page
{
    /// <summary>
    /// One presenter per page instance; PopulatePreviewData asks it for an item's tests.
    /// </summary>
    IXMEBEX.Aurora.Web.Business.Presenter.NewTemplatePresenter _ntp = new IXMEBEX.Aurora.Web.Business.Presenter.NewTemplatePresenter();

    #region Page Events

    string test_to_find = "";
    /// <summary>
    /// Static, so one copy of each value is shared by every instance of this page in the
    /// application domain. Times are kept as text, with two-digit hour, minute and second parts and
    /// three-digit millisecond parts.
    /// </summary>
    private static string prerollHRS = "00";
    private static string prerollMIN = "00";
    private static string prerollSEC = "00";
    private static string prerollMSC = "000";
    private static string postrollHRS = "00";
    private static string postrollMIN = "00";
    private static string postrollSEC = "00";
    private static string postrollMSC = "000";
    private static string ynPostRoll = "No";
    private static string ynPreRoll = "No";
    private static string spotcheckHRS = "00";
    private static string spotcheckMIN = "00";
    private static string spotcheckSEC = "30";
    private static string spotcheckMSC = "000";
    private static string spotCheck = "OFF";
    private static string spotcheckMode = "NoSpotCheck";
    private static string infoLevel = "0";
    private static string warningLevel = "0";
    private static string errorLevel = "-1";
    private static string abortLevel = "0";
    private static string stopReport = "100";
    private static string blackLevel = "23";
    private static string whiteLevel = "235";

    #region Preview methods
    /// <summary>
    /// Test 6002 uses fixed rows. Row 0 is the max silent seconds text, row 1 the "any channels"
    /// choice, row 2 the "only all channels" choice, and rows 3 and 4 the specific channels and
    /// streams, each as a check label in item 0 and a text in item 1.
    /// </summary>
    private void PopulateTest6002PreviewData(XmlNode testNodes, Repeater rptItemTestsPreview)
    {
        Repeater RptTestArgsPreview = null;
        Panel pnlUseAllPreview = null;

        Panel pnlTestNamePreview = null;
        Label lblTestNamePreview = null;

        #region Static Controls
        //Max Silent Seconds
        RptTestArgsPreview = rptItemTestsPreview.Items[0].FindControl("rptTestArgsPreview") as Repeater;

        // The rows must exist, and so must the maxSilentSeconds attribute, because each lookup
        // result and the attribute's Value are used without a null check.
        pnlTestNamePreview = rptItemTestsPreview.Items[0].FindControl("pnlTestNamePreview") as Panel;
        pnlTestNamePreview.Visible = true;

        lblTestNamePreview = rptItemTestsPreview.Items[0].FindControl("lblTestNamePreview") as Label;
        lblTestNamePreview.Visible = true;

        pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlTextBoxPreview") as Panel;
        pnlUseAllPreview.Visible = true;

        (RptTestArgsPreview.Items[0].FindControl("defaultTxtBoxPreview") as Label).Text = testNodes.Attributes["maxSilentSeconds"].Value;
        (RptTestArgsPreview.Items[0].FindControl("defaultTxtBoxPreview") as Label).Visible = true;
        #endregion
        // useAll is tested first, so a Setup with useAll true and useOnlyAllChannels true shows
        // the "any channels" row. A missing useAll counts as true.
        if (testNodes.Attributes["useAll"] == null || testNodes.Attributes["useAll"].Value.Equals("true", StringComparison.OrdinalIgnoreCase))
        {

            RptTestArgsPreview = rptItemTestsPreview.Items[1].FindControl("rptTestArgsPreview") as Repeater;
            pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
            Label lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
            pnlUseAllPreview.Visible = lblUseAll.Visible = true;
            lblUseAll.Text = "Applies to any channels of any streams";

            RptTestArgsPreview = rptItemTestsPreview.Items[2].FindControl("rptTestArgsPreview") as Repeater;
            pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
            lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
            pnlUseAllPreview.Visible = lblUseAll.Visible = false;
            lblUseAll.Text = "";

            // Rows 3 and 4 are hidden and emptied so that no values remain from an earlier Setup.
            PopulateTest6002PreviewDataConditionalItems(rptItemTestsPreview);

        }
        else if (testNodes.Attributes["useOnlyAllChannels"] != null && testNodes.Attributes["useOnlyAllChannels"].Value.Equals("true", StringComparison.OrdinalIgnoreCase))
        {

            RptTestArgsPreview = rptItemTestsPreview.Items[1].FindControl("rptTestArgsPreview") as Repeater;
            pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
            Label lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
            pnlUseAllPreview.Visible = lblUseAll.Visible = false;
            lblUseAll.Text = "";

            RptTestArgsPreview = rptItemTestsPreview.Items[2].FindControl("rptTestArgsPreview") as Repeater;
            pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
            lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
            pnlUseAllPreview.Visible = lblUseAll.Visible = true;
            lblUseAll.Text = "Applies olnly to all channels of any streams";

            PopulateTest6002PreviewDataConditionalItems(rptItemTestsPreview);
        }
        else if (testNodes.Attributes["useAll"] != null && testNodes.Attributes["useAll"].Value.Equals("false", StringComparison.OrdinalIgnoreCase))
        {

            RptTestArgsPreview = rptItemTestsPreview.Items[1].FindControl("rptTestArgsPreview") as Repeater;
            pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
            Label lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
            pnlUseAllPreview.Visible = lblUseAll.Visible = false;
            lblUseAll.Text = "";

            RptTestArgsPreview = rptItemTestsPreview.Items[2].FindControl("rptTestArgsPreview") as Repeater;
            pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
            lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
            pnlUseAllPreview.Visible = lblUseAll.Visible = false;
            lblUseAll.Text = "";

            //Activate channels
            RptTestArgsPreview = rptItemTestsPreview.Items[3].FindControl("rptTestArgsPreview") as Repeater;
            pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
            lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
            // Row 3 is shown only when useOnlyChannels exists. The text on the next lines reads
            // that attribute only when the row is visible, so a missing attribute is never
            // dereferenced.
            pnlUseAllPreview.Visible = lblUseAll.Visible = (testNodes.Attributes["useOnlyChannels"] != null) ? true : false;
            lblUseAll.Text = "Applies to specific channels in a stream";
            pnlUseAllPreview = RptTestArgsPreview.Items[1].FindControl("pnlTextBoxPreview") as Panel;
            pnlUseAllPreview.Visible = lblUseAll.Visible;
            (RptTestArgsPreview.Items[1].FindControl("defaultTxtBoxPreview") as Label).Text = (lblUseAll.Visible) ? testNodes.Attributes["useOnlyChannels"].Value : string.Empty;
            (RptTestArgsPreview.Items[1].FindControl("defaultTxtBoxPreview") as Label).Visible = lblUseAll.Visible;


            //Activate stream IDs
            RptTestArgsPreview = rptItemTestsPreview.Items[4].FindControl("rptTestArgsPreview") as Repeater;
            pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
            lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
            // Row 4 follows the same rule with useOnlyStreams. For example, useOnlyStreams="1,3"
            // with no useOnlyChannels shows only row 4, with text "1,3".
            pnlUseAllPreview.Visible = lblUseAll.Visible = (testNodes.Attributes["useOnlyStreams"] != null) ? true : false;
            lblUseAll.Text = "Applies to a specific streams";
            pnlUseAllPreview = RptTestArgsPreview.Items[1].FindControl("pnlTextBoxPreview") as Panel;
            pnlUseAllPreview.Visible = lblUseAll.Visible;
            (RptTestArgsPreview.Items[1].FindControl("defaultTxtBoxPreview") as Label).Text = (lblUseAll.Visible) ? testNodes.Attributes["useOnlyStreams"].Value : string.Empty;
            (RptTestArgsPreview.Items[1].FindControl("defaultTxtBoxPreview") as Label).Visible = lblUseAll.Visible;
        }
    }
    /// <summary>
    /// Hides the check and text panels of rows 3 and 4 and clears their text. It leaves the text
    /// labels' own Visible flags unchanged.
    /// </summary>
    private void PopulateTest6002PreviewDataConditionalItems(Repeater rptItemTestsPreview)
    {
        Repeater RptTestArgsPreview = null;

        Panel pnlUseAllPreview = null;
        //Activate channels
        RptTestArgsPreview = rptItemTestsPreview.Items[3].FindControl("rptTestArgsPreview") as Repeater;
        pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
        Label lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
        pnlUseAllPreview.Visible = lblUseAll.Visible = false;
        pnlUseAllPreview = RptTestArgsPreview.Items[1].FindControl("pnlTextBoxPreview") as Panel;
        pnlUseAllPreview.Visible = false;
        (RptTestArgsPreview.Items[1].FindControl("defaultTxtBoxPreview") as Label).Text = string.Empty;


        //Activate stream IDs
        RptTestArgsPreview = rptItemTestsPreview.Items[4].FindControl("rptTestArgsPreview") as Repeater;
        pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlMultiCheckBoxPreview") as Panel;
        lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;
        pnlUseAllPreview.Visible = lblUseAll.Visible = false;
        pnlUseAllPreview = RptTestArgsPreview.Items[1].FindControl("pnlTextBoxPreview") as Panel;
        pnlUseAllPreview.Visible = false;
        (RptTestArgsPreview.Items[1].FindControl("defaultTxtBoxPreview") as Label).Text = string.Empty;


    }
    /// <summary>
    /// Appends data to a comma-separated list in the group row's check label. node 0 starts a new
    /// list. For example, calls with (0, "A") and then (1, "B") give "A, B".
    /// </summary>
    private void PopulatePreviewGroupData(Repeater rptItemTestsPreview, int node, string data, int groupIndex)
    {
        Repeater RptTestArgsPreview = null;
        Panel pnlUseAllPreview = null;

        RptTestArgsPreview = rptItemTestsPreview.Items[groupIndex].FindControl("rptTestArgsPreview") as Repeater;

        pnlUseAllPreview = RptTestArgsPreview.Items[0].FindControl("pnlTextBoxPreview") as Panel;
        Label lblUseAll = RptTestArgsPreview.Items[0].FindControl("defaultChkListPreview") as Label;

        if (node == 0)
        {
            lblUseAll.Text = "";
        }
        pnlUseAllPreview.Visible = true;
        lblUseAll.Visible = true;
        // The separator is added only when text already exists, so the first value has no leading
        // comma.
        lblUseAll.Text = lblUseAll.Text + (lblUseAll.Text == "" ? "" : ", ") + data;

    }
    /// <summary>
    /// Always shows the text panel and label. A null attr leaves the label's existing text in
    /// place.
    /// </summary>
    private void PopulateTextBox(RepeaterItem item, XmlAttribute attr)
    {
        Panel pnlUseAllPreview = null;

        pnlUseAllPreview = item.FindControl("pnlTextBoxPreview") as Panel;
        pnlUseAllPreview.Visible = true;

        if (attr != null)
        {
            (item.FindControl("defaultTxtBoxPreview") as Label).Text = attr.Value;
        }
        (item.FindControl("defaultTxtBoxPreview") as Label).Visible = true;

    }
    /// <summary>
    /// Shows the name and the first condition row of test row idx, and puts value in that
    /// condition's text label. Only condition item 0 is touched.
    /// </summary>
    private void FillCondition(Repeater rptItemTestsPreview, int idx, string value)
    {
        Repeater RptTestConditionsPreview = null;

        Panel pnlTestNamePreview = null;
        Label lblTestNamePreview = null;

        Panel PnlConditionPreview = null;
        Label lblCondMsgPreview = null;
        Label lblCondSeperatorPreview = null;
        Label lblCondNamePreview = null;
        Label txtBoxCondPreview = null;

        RptTestConditionsPreview = rptItemTestsPreview.Items[idx].FindControl("rptConditionsPreview") as Repeater;

        pnlTestNamePreview = rptItemTestsPreview.Items[idx].FindControl("pnlTestNamePreview") as Panel;
        pnlTestNamePreview.Visible = true;
        lblTestNamePreview = rptItemTestsPreview.Items[idx].FindControl("lblTestNamePreview") as Label;
        lblTestNamePreview.Visible = true;

        PnlConditionPreview = RptTestConditionsPreview.Items[0].FindControl("pnlConditionPreview") as Panel;
        PnlConditionPreview.Visible = true;
        lblCondNamePreview = RptTestConditionsPreview.Items[0].FindControl("lblCondNamePreview") as Label;
        lblCondNamePreview.Visible = true;
        txtBoxCondPreview = RptTestConditionsPreview.Items[0].FindControl("txtBoxCondPreview") as Label;
        txtBoxCondPreview.Visible = true; txtBoxCondPreview.Text = value;
        lblCondMsgPreview = RptTestConditionsPreview.Items[0].FindControl("lblCondMsgPreview") as Label;
        lblCondMsgPreview.Visible = true;
        lblCondSeperatorPreview = RptTestConditionsPreview.Items[0].FindControl("lblCondSeperatorPreview") as Label;
        lblCondSeperatorPreview.Visible = true;

    }
    /// <summary>
    /// Shows one preview item row from its Setup node: test 6002 by its own rows; for the other
    /// tests each argument and the first condition whose attribute the Setup holds, the attribute
    /// named as the catalogue names it for that item's tests, which bind the rows in that order.
    /// </summary>
    private void PopulatePreviewData(int id, XmlNode node, RepeaterItem item, int index)
    {
        Repeater rptItemTestPreview = item.FindControl("rptItemTestPreview") as Repeater;
        if (id == 6002)
        {
            PopulateTest6002PreviewData(node, rptItemTestPreview);
            return;
        }
        // Convert.ToInt32 throws on an empty or non-numeric hidden value, so every item row must
        // carry a numeric item id.
        int itemId = Convert.ToInt32(((HiddenField)item.FindControl("hfItemIdPreview")).Value);
        var tests = _ntp.GetItemTests(itemId, _templateId);
        // Both counts bound the loop, so a catalogue with more tests than bound rows, or the
        // reverse, fills only the rows the two share.
        for (int idx = 0; idx < tests.Count && idx < rptItemTestPreview.Items.Count; idx++)
        {
            Repeater rptArgs = rptItemTestPreview.Items[idx].FindControl("rptTestArgsPreview") as Repeater;
            // Argument k of test idx maps to argument row k. The order of the catalogue list and
            // of the bound rows must match.
            for (int k = 0; k < tests[idx].ArgumentsList.Count && k < rptArgs.Items.Count; k++)
            {
                // Attributes are found by each argument's XmlName. An argument absent from the
                // Setup leaves its row untouched.
                XmlAttribute attr = node.Attributes[tests[idx].ArgumentsList[k].XmlName];
                if (attr != null)
                {
                    PopulateTextBox(rptArgs.Items[k], attr);
                }
            }
            // Only the first condition is shown, and only when the Setup holds its attribute.
            if (tests[idx].CondtionsList.Count > 0 && node.Attributes[tests[idx].CondtionsList[0].XmlName] != null)
            {
                FillCondition(rptItemTestPreview, idx, node.Attributes[tests[idx].CondtionsList[0].XmlName].Value);
            }
        }
    }

    private void loadXMLPreview(XmlDocument xmlDoc)
    {
        // Only the first Default element is used. When none exists, the XmlNodeList indexer
        // returns null.
        XmlNodeList nodelist = xmlDoc.GetElementsByTagName("Default");

        FillDefaultsPreviewArea(nodelist[0]);

        for (int j = 0; j < rptItemCategoryPreview.Items.Count; j++)
        {
            Repeater rptTestsPreview = (Repeater)this.rptItemCategoryPreview.Items[j].FindControl("rptItemsPreview");

            for (int i = 0; i < rptTestsPreview.Items.Count; i++)
            {
                // The id is the help id; an optional extra name becomes a decimal part. For
                // example, help id 6002 with extra "1" gives "6002.1", and with no extra gives
                // "6002".
                int id = Convert.ToInt32(((HiddenField)rptTestsPreview.Items[i].FindControl("hfHelpIdPreview")).Value);
                string helpextraId = Convert.ToString(((HiddenField)rptTestsPreview.Items[i].FindControl("hfItemExtraNamePreview")).Value);

                if (string.IsNullOrEmpty(helpextraId))
                {
                    helpextraId = id.ToString();
                }
                else
                {
                    helpextraId = id.ToString() + "." + helpextraId;
                }

                double setupId;
                // Only a value made of a sign, digits and a decimal point passes, read in
                // invariant culture. For example, extra "a" gives "6002.a", which fails, so that
                // row is skipped. The check keeps the id a plain number before it goes unquoted
                // into the XPath.
                if (!double.TryParse(helpextraId, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out setupId))
                {
                    continue;
                }

                // The literal is a number, so XPath compares @id numerically.
                // "//Test/Setup[@id=6002.1]" also matches id="6002.10".
                XmlNodeList n = xmlDoc.SelectNodes("//Test/Setup[@id=" + helpextraId + "]");

                foreach (XmlNode node in n)
                {
                    // Each matching Setup is applied in document order, so with several matches
                    // the later ones overwrite fields that the earlier ones set.
                    PopulatePreviewData(id, node, rptTestsPreview.Items[i], i);
                }
            }
        }
    }
    #endregion

    #region Helper methods
    /// <summary>
    /// Each call adds one list item to phCustomError. The message is placed in the markup as given.
    /// </summary>
    private void DisplayCustomMessageInValidationSummary(string message)
    {
        this.phCustomError.Controls.Add(new LiteralControl() { Text = "<li>" + message + "</li>", Visible = true });
    }
    #endregion

    #endregion

}
