/*
 * Builds XML fragments that describe a template's settings from the controls posted back on the
 * NewTemplate page. GenTemplateDefault reads the template-wide inputs from the first item of
 * rptItemCategory and returns a Default element. FillSetUpElement walks one category item's nested
 * repeaters of tests, arguments and conditions, writing attributes and listVal children onto a
 * setup element the caller supplies. It then calls GenTestDefault to append that test's own
 * pre-roll, post-roll, spot-check and threshold elements. AddListValElement and the AppentTimeAttr
 * helper work on elements from the caller's document; nothing here saves the XML, so callers
 * decide where the results go.
 */
using IXMEBEX.Aurora.Shared;
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Business;


public partial class NewTemplate : System.Web.UI.Page {
    /// <summary>
    /// Every input is read from rptItemCategory.Items[0], so the repeater must have at least one
    /// bound item, and that item must contain every named control. A missing control becomes null
    /// through the as-cast, and the first .Text or .SelectedValue read on it throws. The returned
    /// Default element is created by doc but not attached to it; the caller must append it.
    /// </summary>
    private System.Xml.XmlElement GenTemplateDefault(System.Xml.XmlDocument doc) {
        // A null document returns here before any control is looked up.
        if (doc == null) return ((new System.Xml.XmlDocument())).CreateElement("");
        
        XmlElement defaults = doc.CreateElement("Default");
        
        // Each time setting is split over four boxes for hours, minutes, seconds and milliseconds,
        // and they are always tested and passed on together as a quartet.
        TextBox txtItemPreRollHRS = rptItemCategory.Items[0].FindControl("txtItemPreRollHRSDefaults") as TextBox;
        TextBox txtItemPreRollMIN = rptItemCategory.Items[0].FindControl("txtItemPreRollMINDefaults") as TextBox;
        TextBox txtItemPreRollSEC = rptItemCategory.Items[0].FindControl("txtItemPreRollSECDefaults") as TextBox;
        TextBox txtItemPreRollMSC = rptItemCategory.Items[0].FindControl("txtItemPreRollMSCDefaults") as TextBox;
        
        TextBox txtItemPostRollHRS = rptItemCategory.Items[0].FindControl("txtItemPostRollHRSDefaults") as TextBox;
        TextBox txtItemPostRollMIN = rptItemCategory.Items[0].FindControl("txtItemPostRollMINDefaults") as TextBox;
        TextBox txtItemPostRollSEC = rptItemCategory.Items[0].FindControl("txtItemPostRollSECDefaults") as TextBox;
        TextBox txtItemPostRollMSC = rptItemCategory.Items[0].FindControl("txtItemPostRollMSCDefaults") as TextBox;
            
        TextBox txtSpotCheckItemHRS = rptItemCategory.Items[0].FindControl("txtSpotCheckItemHRSDefaults") as TextBox;
        TextBox txtSpotCheckItemMIN = rptItemCategory.Items[0].FindControl("txtSpotCheckItemMINDefaults") as TextBox;
        TextBox txtSpotCheckItemSEC = rptItemCategory.Items[0].FindControl("txtSpotCheckItemSECDefaults") as TextBox;
        TextBox txtSpotCheckItemMSC = rptItemCategory.Items[0].FindControl("txtSpotCheckItemMSCDefaults") as TextBox;

        // There are eight audio channel boxes, one for each channel label written into the map
        // below; each box holds the pid for its channel.
        TextBox txtacmCch = rptItemCategory.Items[0].FindControl("txtacmCch") as TextBox;
        TextBox txtacmLch = rptItemCategory.Items[0].FindControl("txtacmLch") as TextBox;
        TextBox txtacmRch = rptItemCategory.Items[0].FindControl("txtacmRch") as TextBox;
        TextBox txtacmCH7ch = rptItemCategory.Items[0].FindControl("txtacmCH7ch") as TextBox;
        TextBox txtacmCH8ch = rptItemCategory.Items[0].FindControl("txtacmCH8ch") as TextBox;
        TextBox txtacmSLch = rptItemCategory.Items[0].FindControl("txtacmSLch") as TextBox;
        TextBox txtacmSRch = rptItemCategory.Items[0].FindControl("txtacmSRch") as TextBox;
        TextBox txtacmLFEch = rptItemCategory.Items[0].FindControl("txtacmLFEch") as TextBox;


        TextBox txtReportInfo = rptItemCategory.Items[0].FindControl("txtReportInfoDefaults") as TextBox;
        TextBox txtReportWarning = rptItemCategory.Items[0].FindControl("txtReportWarningDefaults") as TextBox;
        TextBox txtReportError = rptItemCategory.Items[0].FindControl("txtReportErrorDefaults") as TextBox;
        TextBox txtReportAbort = rptItemCategory.Items[0].FindControl("txtReportAbortDefaults") as TextBox;
        TextBox txtStopReportAfter = rptItemCategory.Items[0].FindControl("txtStopReportAfterDefaults") as TextBox;

        TextBox txtBlackLevel = rptItemCategory.Items[0].FindControl("txtBlackLevelDefaults") as TextBox;
        TextBox txtWhiteLevel = rptItemCategory.Items[0].FindControl("txtWhiteLevelDefaults") as TextBox;
        
        DropDownList ddlSpotCheck = rptItemCategory.Items[0].FindControl("ddlSpotCheckDefaults") as DropDownList;
        DropDownList ddlAC3CRC    = rptItemCategory.Items[0].FindControl("ddlAC3CRCDefaults") as DropDownList;
        DropDownList ddlAVGLoundness = rptItemCategory.Items[0].FindControl("ddlAvgLoundnessDefaults") as DropDownList;
        DropDownList ddlTitleCardLoc = rptItemCategory.Items[0].FindControl("ddlTitleCardLoc") as DropDownList;
        // Despite its ddl prefix this control is a TextBox, and its text becomes the title card
        // location value.
        TextBox ddlTitleCardLocTxt = rptItemCategory.Items[0].FindControl("ddlTitleCardLocTxt") as TextBox;


        //PreRoll
        XmlElement TemplatePreRoll = doc.CreateElement("TemplatePreRoll");

        // Pre-roll counts as off when each of the four parts is empty or contains no digit 1
        // through 9, so zero padding counts as zero. Example: HRS "00", MIN "", SEC "0", MSC "000"
        // gives "No" with no time attributes. Changing MIN to "05" gives "Yes" and passes all four
        // raw, unparsed strings to AppentTimeAttr. Text with no digits, such as "ab", also counts
        // as zero.
        if ((string.IsNullOrEmpty(txtItemPreRollHRS.Text) || txtItemPreRollHRS.Text.IndexOfAny("123456789".ToCharArray()) < 0) &&
            (string.IsNullOrEmpty(txtItemPreRollMIN.Text) || txtItemPreRollMIN.Text.IndexOfAny("123456789".ToCharArray()) < 0) &&
            (string.IsNullOrEmpty(txtItemPreRollSEC.Text) || txtItemPreRollSEC.Text.IndexOfAny("123456789".ToCharArray()) < 0) &&
            (string.IsNullOrEmpty(txtItemPreRollMSC.Text) || txtItemPreRollMSC.Text.IndexOfAny("123456789".ToCharArray()) < 0))
        {
            TemplatePreRoll.InnerText = "No";
        }
        else
        {
            TemplatePreRoll.InnerText = "Yes";
            AppentTimeAttr(TemplatePreRoll, txtItemPreRollHRS.Text, txtItemPreRollMIN.Text, txtItemPreRollSEC.Text, txtItemPreRollMSC.Text);
        }

        // Children of Default go in a fixed order: pre-roll, post-roll, spot check, the five
        // occurrence limits, black and white levels, AC3 CRC mode, loudness mode, title card type
        // and value, and then the optional AudioChannelMap.
        defaults.AppendChild(TemplatePreRoll);
        
        //PostRoll
        TemplatePreRoll = doc.CreateElement("TemplatePostRoll");
        // This applies the same all-zero test to the post-roll quartet. The TemplatePreRoll
        // variable is reused for every new element from here on, so it no longer refers to the
        // pre-roll element.
        if ((string.IsNullOrEmpty(txtItemPostRollHRS.Text) || txtItemPostRollHRS.Text.IndexOfAny("123456789".ToCharArray()) < 0) &&
            (string.IsNullOrEmpty(txtItemPostRollMIN.Text) || txtItemPostRollMIN.Text.IndexOfAny("123456789".ToCharArray()) < 0) &&
            (string.IsNullOrEmpty(txtItemPostRollSEC.Text) || txtItemPostRollSEC.Text.IndexOfAny("123456789".ToCharArray()) < 0) &&
            (string.IsNullOrEmpty(txtItemPostRollMSC.Text) || txtItemPostRollMSC.Text.IndexOfAny("123456789".ToCharArray()) < 0))
        {
            TemplatePreRoll.InnerText = "No";
        }
        else
        {
            TemplatePreRoll.InnerText = "Yes";
            AppentTimeAttr(TemplatePreRoll, txtItemPostRollHRS.Text, txtItemPostRollMIN.Text, txtItemPostRollSEC.Text, txtItemPostRollMSC.Text);
        }

        defaults.AppendChild(TemplatePreRoll);




        //SpotCheck
        TemplatePreRoll = doc.CreateElement("TemplateSpotCheck");
        // Unlike pre-roll and post-roll, spot check is always "Yes", with the dropdown's value as
        // MODE. Its time parts are passed on even when they are all zero.
        TemplatePreRoll.InnerText = "Yes";
        TemplatePreRoll.SetAttribute("MODE", ddlSpotCheck.SelectedValue);

        AppentTimeAttr(TemplatePreRoll, txtSpotCheckItemHRS.Text, txtSpotCheckItemMIN.Text, txtSpotCheckItemSEC.Text, txtSpotCheckItemMSC.Text);


        defaults.AppendChild(TemplatePreRoll);


        
        // Occurrence limits are copied verbatim with no parse or range check, so an empty box
        // produces an empty element rather than no element.
        TemplatePreRoll = doc.CreateElement("TemplateInfoUntilOccurences");
        TemplatePreRoll.InnerText = txtReportInfo.Text;
        defaults.AppendChild(TemplatePreRoll);

        TemplatePreRoll = doc.CreateElement("TemplateWarningUntilOccurences");
        TemplatePreRoll.InnerText = txtReportWarning.Text;
        defaults.AppendChild(TemplatePreRoll);

        TemplatePreRoll = doc.CreateElement("TemplateErrorUntilOccurences");
        TemplatePreRoll.InnerText = txtReportError.Text;
        defaults.AppendChild(TemplatePreRoll);


        TemplatePreRoll = doc.CreateElement("TemplateAbortUntilOccurences");
        TemplatePreRoll.InnerText = txtReportAbort.Text;
        defaults.AppendChild(TemplatePreRoll);

        TemplatePreRoll = doc.CreateElement("TemplateStopTestAfterOccurences");
        TemplatePreRoll.InnerText = txtStopReportAfter.Text;
        defaults.AppendChild(TemplatePreRoll);


        // Black and white levels are also written as raw text with no numeric check.
        TemplatePreRoll = doc.CreateElement("TemplateBlackLevel");
        TemplatePreRoll.InnerText = txtBlackLevel.Text;
        defaults.AppendChild(TemplatePreRoll);

        TemplatePreRoll = doc.CreateElement("TemplateWhiteLevel");
        TemplatePreRoll.InnerText = txtWhiteLevel.Text;
        defaults.AppendChild(TemplatePreRoll);

        TemplatePreRoll = doc.CreateElement("TemplateAC3CRCMode");
        // Dropdown selections are written as their values, not their display text.
        TemplatePreRoll.InnerText = ddlAC3CRC.SelectedValue;
        defaults.AppendChild(TemplatePreRoll);

        TemplatePreRoll = doc.CreateElement("TemplateAvgAudioLoudnessMode");
        TemplatePreRoll.InnerText = ddlAVGLoundness.SelectedValue;
        defaults.AppendChild(TemplatePreRoll);

        TemplatePreRoll = doc.CreateElement("TemplateTitleCardLocationType");
        TemplatePreRoll.InnerText = ddlTitleCardLoc.SelectedValue;
        defaults.AppendChild(TemplatePreRoll);

        TemplatePreRoll = doc.CreateElement("TemplateTitleCardLocationValue");
        TemplatePreRoll.InnerText = ddlTitleCardLocTxt.Text;
        defaults.AppendChild(TemplatePreRoll);

        //-------------------------
        if (string.IsNullOrEmpty(txtacmCch.Text + 
                                txtacmCH7ch.Text +
                                txtacmCH8ch.Text +
                                txtacmLch.Text +
                                 
                                 txtacmLFEch.Text +
                                             
                                 txtacmRch.Text +
                                 txtacmSLch.Text +
                                 txtacmSRch.Text)) 
        {
            return defaults;
        }

        XmlElement AudioMap = null;

        // Each filled box adds one acm child, with pid taken from the box text and a fixed channel
        // label. Empty boxes are skipped. Channels appear in the order C, CH7, CH8, L, LFE, R, SL,
        // SR, whatever the page layout. Example: only L = "101" and R = "102" gives two acm
        // children, L first and R second.
        TemplatePreRoll = doc.CreateElement("AudioChannelMap");

        if (!string.IsNullOrEmpty(txtacmCch.Text))
        {
            AudioMap = doc.CreateElement("acm");
            AudioMap.SetAttribute("pid", txtacmCch.Text);
            AudioMap.SetAttribute("channel", "C");

            TemplatePreRoll.AppendChild(AudioMap);
        }

        if (!string.IsNullOrEmpty(txtacmCH7ch.Text))
        {
            AudioMap = doc.CreateElement("acm");
            AudioMap.SetAttribute("pid", txtacmCH7ch.Text);
            AudioMap.SetAttribute("channel", "CH7");

            TemplatePreRoll.AppendChild(AudioMap);
        }

        if (!string.IsNullOrEmpty(txtacmCH8ch.Text))
        {
            AudioMap = doc.CreateElement("acm");
            AudioMap.SetAttribute("pid", txtacmCH8ch.Text);
            AudioMap.SetAttribute("channel", "CH8");

            TemplatePreRoll.AppendChild(AudioMap);
        }


        if (!string.IsNullOrEmpty(txtacmLch.Text))
        {
            AudioMap = doc.CreateElement("acm");
            AudioMap.SetAttribute("pid", txtacmLch.Text);
            AudioMap.SetAttribute("channel", "L");

            TemplatePreRoll.AppendChild(AudioMap);
        }

        if (!string.IsNullOrEmpty(txtacmLFEch.Text))
        {
            AudioMap = doc.CreateElement("acm");
            AudioMap.SetAttribute("pid", txtacmLFEch.Text);
            AudioMap.SetAttribute("channel", "LFE");
            TemplatePreRoll.AppendChild(AudioMap);
        }

        if (!string.IsNullOrEmpty(txtacmRch.Text))
        {
            AudioMap = doc.CreateElement("acm");
            AudioMap.SetAttribute("pid", txtacmRch.Text);
            AudioMap.SetAttribute("channel", "R");

            TemplatePreRoll.AppendChild(AudioMap);
        }

        if (!string.IsNullOrEmpty(txtacmSLch.Text))
        {
            AudioMap = doc.CreateElement("acm");
            AudioMap.SetAttribute("pid", txtacmSLch.Text);
            AudioMap.SetAttribute("channel", "SL");

            TemplatePreRoll.AppendChild(AudioMap);
        }

        if (!string.IsNullOrEmpty(txtacmSRch.Text))
        {
            AudioMap = doc.CreateElement("acm");
            AudioMap.SetAttribute("pid", txtacmSRch.Text);
            AudioMap.SetAttribute("channel", "SR");

            TemplatePreRoll.AppendChild(AudioMap);
        }

        if (TemplatePreRoll.ChildNodes.Count > 0)
        {
            defaults.AppendChild(TemplatePreRoll);
        }

        return defaults;
    }

    /// <summary>
    /// Appends ten per-test elements to add_to in this order: TestPreRoll, TestPostRoll,
    /// TestSpotCheck, the five occurrence limits, TestBlackLevel and TestWhiteLevel. Time and
    /// threshold boxes are looked up inside the item's pnlItem, while ddlSpotCheck and
    /// hfOverrideDefaults are looked up on the repeater item itself. Each element is attached first
    /// and filled afterwards, which works because an XmlElement's content can still change after it
    /// is appended.
    /// </summary>
    private void GenTestDefault(XmlElement add_to, RepeaterItem repeaterItem) {
        // A null target returns before any control is read. New elements are created from add_to's
        // owner document so that they can be appended to it.
        if (add_to == null) return;
        XmlDocument doc = add_to.OwnerDocument;
        TextBox txtItemPreRollHRS = repeaterItem.FindControl("pnlItem").FindControl("txtItemPreRollHRS") as TextBox;
        TextBox txtItemPreRollMIN = repeaterItem.FindControl("pnlItem").FindControl("txtItemPreRollMIN") as TextBox;
        TextBox txtItemPreRollSEC = repeaterItem.FindControl("pnlItem").FindControl("txtItemPreRollSEC") as TextBox;
        TextBox txtItemPreRollMSC = repeaterItem.FindControl("pnlItem").FindControl("txtItemPreRollMSC") as TextBox;


        // Only the exact string "false" makes the test follow the template defaults; "true", an
        // empty value or any other value makes the test write its own values. When defaults apply,
        // each of the ten elements gets the text "UseDefault" and no attributes.
        bool UseDefaults = ((HiddenField)repeaterItem.FindControl("hfOverrideDefaults")).Value == "false";

        XmlElement TestPreRoll = doc.CreateElement("TestPreRoll");
        add_to.AppendChild(TestPreRoll);

        if (!UseDefaults)
        {
            // This is the same zero test as at template level but without the null or empty check.
            // An empty box's Text is an empty string, where IndexOfAny returns -1, so an empty box
            // still counts as zero.
            if (
                txtItemPreRollHRS.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtItemPreRollMIN.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtItemPreRollSEC.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtItemPreRollMSC.Text.IndexOfAny("123456789".ToCharArray()) < 0
                )
            {
                TestPreRoll.InnerText = "No";
            }
            else
            {
                TestPreRoll.InnerText = "Yes";
            }

            // Unlike template-level pre-roll, the time parts go to AppentTimeAttr even when the
            // result is "No", so an override with all zeros still carries its four time strings.
            AppentTimeAttr(TestPreRoll, txtItemPreRollHRS.Text, txtItemPreRollMIN.Text, txtItemPreRollSEC.Text, txtItemPreRollMSC.Text);
        }
        else 
        {
            TestPreRoll.InnerText = "UseDefault";
        }



        TextBox txtItemPostRollHRS = repeaterItem.FindControl("pnlItem").FindControl("txtItemPostRollHRS") as TextBox;
        TextBox txtItemPostRollMIN = repeaterItem.FindControl("pnlItem").FindControl("txtItemPostRollMIN") as TextBox;
        TextBox txtItemPostRollSEC = repeaterItem.FindControl("pnlItem").FindControl("txtItemPostRollSEC") as TextBox;
        TextBox txtItemPostRollMSC = repeaterItem.FindControl("pnlItem").FindControl("txtItemPostRollMSC") as TextBox;

        // Post-roll mirrors pre-roll, including writing the time parts for both "Yes" and "No".
        TestPreRoll = doc.CreateElement("TestPostRoll");
        add_to.AppendChild(TestPreRoll);
        if (!UseDefaults)
        {
            if (
                txtItemPostRollHRS.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtItemPostRollMIN.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtItemPostRollSEC.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtItemPostRollMSC.Text.IndexOfAny("123456789".ToCharArray()) < 0
                )
            {
                TestPreRoll.InnerText = "No";
            }
            else
            {
                TestPreRoll.InnerText = "Yes";
            }

            AppentTimeAttr(TestPreRoll, txtItemPostRollHRS.Text, txtItemPostRollMIN.Text, txtItemPostRollSEC.Text, txtItemPostRollMSC.Text);
        }
        else
        {
            TestPreRoll.InnerText = "UseDefault";
        }

        TextBox txtSpotCheckItemHRS = repeaterItem.FindControl("pnlItem").FindControl("txtSpotCheckItemHRS") as TextBox;
        TextBox txtSpotCheckItemMIN = repeaterItem.FindControl("pnlItem").FindControl("txtSpotCheckItemMIN") as TextBox;
        TextBox txtSpotCheckItemSEC = repeaterItem.FindControl("pnlItem").FindControl("txtSpotCheckItemSEC") as TextBox;
        TextBox txtSpotCheckItemMSC = repeaterItem.FindControl("pnlItem").FindControl("txtSpotCheckItemMSC") as TextBox;
        // This dropdown is looked up on the repeater item directly, not inside pnlItem like the
        // time boxes.
        DropDownList ddlSpotCheck = repeaterItem.FindControl("ddlSpotCheck") as DropDownList;

        TestPreRoll = doc.CreateElement("TestSpotCheck");
        add_to.AppendChild(TestPreRoll);
        if (!UseDefaults)
        {
            // The mode comparison comes first, so under StartMidEnd the durations are not
            // consulted and the result is "Yes". Any other mode needs a non-zero digit in at least
            // one part. MODE and the time parts are written for both outcomes.
            if (
                ddlSpotCheck.SelectedValue != "StartMidEnd" && //this mode will pull the pre/post-roll settings for durations
                txtSpotCheckItemHRS.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtSpotCheckItemMIN.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtSpotCheckItemSEC.Text.IndexOfAny("123456789".ToCharArray()) < 0 &&
                txtSpotCheckItemMSC.Text.IndexOfAny("123456789".ToCharArray()) < 0
                )
            {
                TestPreRoll.InnerText = "No";
            }
            else
            {
                TestPreRoll.InnerText = "Yes";
            }
            TestPreRoll.SetAttribute("MODE", ddlSpotCheck.SelectedValue);

            AppentTimeAttr(TestPreRoll, txtSpotCheckItemHRS.Text, txtSpotCheckItemMIN.Text, txtSpotCheckItemSEC.Text, txtSpotCheckItemMSC.Text);

        }
        else
        {
            TestPreRoll.InnerText = "UseDefault";
        }


        // The five limits and two levels follow one pattern: an override writes the box text
        // verbatim, and the defaults case writes "UseDefault".
        TextBox txtReportInfo = repeaterItem.FindControl("pnlItem").FindControl("txtReportInfo") as TextBox;
        TestPreRoll = doc.CreateElement("TestInfoUntilOccurences");
        add_to.AppendChild(TestPreRoll);
        TestPreRoll.InnerText = !UseDefaults ? txtReportInfo.Text : "UseDefault";

        TextBox txtReportWarning = repeaterItem.FindControl("pnlItem").FindControl("txtReportWarning") as TextBox;
        TestPreRoll = doc.CreateElement("TestWarningUntilOccurences");
        add_to.AppendChild(TestPreRoll);
        TestPreRoll.InnerText = !UseDefaults ? txtReportWarning.Text : "UseDefault";

        TextBox txtReportError = repeaterItem.FindControl("pnlItem").FindControl("txtReportError") as TextBox;
        TestPreRoll = doc.CreateElement("TestErrorUntilOccurences");
        add_to.AppendChild(TestPreRoll);
        TestPreRoll.InnerText = !UseDefaults ? txtReportError.Text : "UseDefault";

        TextBox txtReportAbort = repeaterItem.FindControl("pnlItem").FindControl("txtReportAbort") as TextBox;
        TestPreRoll = doc.CreateElement("TestAbortUntilOccurences");
        add_to.AppendChild(TestPreRoll);
        TestPreRoll.InnerText = !UseDefaults ? txtReportAbort.Text : "UseDefault";

        TextBox txtStopReportAfter = repeaterItem.FindControl("pnlItem").FindControl("txtStopReportAfter") as TextBox;
        TestPreRoll = doc.CreateElement("TestStopTestAfterOccurences");
        add_to.AppendChild(TestPreRoll);
        TestPreRoll.InnerText = !UseDefaults ? txtStopReportAfter.Text : "UseDefault";

        TextBox txtBlackLevel = repeaterItem.FindControl("pnlItem").FindControl("txtBlackLevel") as TextBox;
        TestPreRoll = doc.CreateElement("TestBlackLevel");
        add_to.AppendChild(TestPreRoll);
        TestPreRoll.InnerText = !UseDefaults ? txtBlackLevel.Text : "UseDefault";

        TextBox txtWhiteLevel = repeaterItem.FindControl("pnlItem").FindControl("txtWhiteLevel") as TextBox;
        TestPreRoll = doc.CreateElement("TestWhiteLevel");
        add_to.AppendChild(TestPreRoll);
        TestPreRoll.InnerText = !UseDefaults ? txtWhiteLevel.Text : "UseDefault";
    }

    /// <summary>
    /// Appends a new listVal child that carries one attribute, name="value". Repeated calls add
    /// sibling elements rather than overwriting, so a multi-selection under one tag name becomes
    /// several listVal children. For example, choosing "A" and "B" for tag "fmt" gives two listVal
    /// elements, fmt="A" and fmt="B".
    /// </summary>
    private void AddListValElement(XmlElement add_to, string name, string value)
    {
        if (add_to == null) return;
        XmlDocument doc = add_to.OwnerDocument;
        XmlElement listValE = doc.CreateElement("listVal");
        add_to.AppendChild(listValE);
        listValE.SetAttribute(name, value);
    }

    /// <summary>
    /// fills the setup element from all the test conditions of the repeater item
    /// </summary>
    private void FillSetUpElement(XmlElement setup, string testID, RepeaterItem item)
    {
        // A null setup returns with nothing written, and GenTestDefault is not called either.
        if (setup == null) return;
        XmlDocument doc = setup.OwnerDocument;
        // The item passed in must contain rptItemTest, whose items are the conditions of one test.
        Repeater rptTest = item.FindControl("rptItemTest") as Repeater;
        // These two variables are shared across the argument and condition loops, and each
        // iteration reloads them from that item's hidden fields before use.
        string xmltagname = null;
        string xmltagoptions = null;

        // The id is set before any argument attribute, so an argument whose tag name is "id" would
        // replace it through SetAttribute.
        setup.SetAttribute("id", testID);

        //For each condition within a TEST of the template
        foreach (RepeaterItem rptTestItem in rptTest.Items)
        {
            // The operator dropdown and its panel belong to the condition, so every argument
            // inside that condition sees the same operator choice.
            DropDownList ddlRelOperator = rptTestItem.FindControl("ddlRelOperator") as DropDownList;
            UpdatePanel pnlRelationOperator = rptTestItem.FindControl("pnlRelationOperator") as UpdatePanel;
            Repeater rptArguments = rptTestItem.FindControl("rptTestArgs") as Repeater;

            //For each argument within a condition there will be 1 or more arguments
            foreach (RepeaterItem rptArgument in rptArguments.Items)
            {
                // Each argument carries its target attribute name and an options string in hidden
                // fields, and both must exist for these casts. The options string selects which
                // branches below apply.
                xmltagname = ((HiddenField)rptArgument.FindControl("xmltagname")).Value;
                xmltagoptions = ((HiddenField)rptArgument.FindControl("xmltagoptions")).Value;
                
                // The input checks below are separate ifs, not else-ifs, so one argument can write
                // through several visible inputs. A later SetAttribute with the same name replaces
                // the earlier value, while listVal children accumulate. Only inputs whose panel is
                // Visible count, so hidden alternatives with stale selections are ignored.
                ListBox multiLB = rptArgument.FindControl("defaultMultiSelectListBox") as ListBox;
                UpdatePanel pnlMultiLB = rptArgument.FindControl("pnlMultiSelectListBox") as UpdatePanel;

                if (multiLB != null && pnlMultiLB != null && pnlMultiLB.Visible)
                {
                    // This adds one listVal for each selected index, in index order.
                    foreach (var index in multiLB.GetSelectedIndices())
                    {
                        AddListValElement(setup, xmltagname, multiLB.Items[index].Value.ToString());
                    }
                }

                CheckBoxList multiChkBx = rptArgument.FindControl("defaultChkList") as CheckBoxList;
                pnlMultiLB = rptArgument.FindControl("pnlMultiCheckBox") as UpdatePanel;
                if (multiChkBx != null && pnlMultiLB != null && pnlMultiLB.Visible)
                {
                    // With "nextisvalue" the first checkbox acts as a gate. When it is unchecked,
                    // break leaves the argument loop and skips the remaining arguments of this
                    // condition, though the rptConditions loop below still runs. When it is
                    // checked, nothing is written here and the following arguments are processed.
                    // The match is exact after lowercasing.
                    if (xmltagoptions.ToLower() == "nextisvalue")
                    {
                        if (!multiChkBx.Items[0].Selected)
                        {
                            break;
                        }
                    }
                    else if (xmltagoptions.ToLower() == "insvalue")
                    {
                        // With "insvalue" only the first checkbox counts: Boolean.ToString gives
                        // "True" or "False", and lowercasing makes the attribute "true" or
                        // "false".
                        setup.SetAttribute(xmltagname, multiChkBx.Items[0].Selected.ToString().ToLower());
                        
                    }
                    else
                    {
                        // With any other options, each checked item adds a listVal in list order.
                        foreach (ListItem li in multiChkBx.Items)
                        {
                            if (li.Selected)
                            {
                                AddListValElement(setup, xmltagname, li.Value);
                            }
                        }
                    }
                }

                RadioButtonList radiobtnList = rptArgument.FindControl("defaultRdbtn") as RadioButtonList;
                Panel pnlRadioBut = rptArgument.FindControl("PnlRadioButtonList") as Panel;

                // An empty SelectedValue writes nothing, so an earlier attribute with the same
                // name stays unchanged.
                if (radiobtnList != null && pnlRadioBut != null && pnlRadioBut.Visible && !string.IsNullOrEmpty(radiobtnList.SelectedValue))
                {
                    setup.SetAttribute(xmltagname, radiobtnList.SelectedValue);
                }

                DropDownList ddlList = rptArgument.FindControl("dropDownList") as DropDownList;
                Panel pnlDDList = rptArgument.FindControl("pnlDropDownList") as Panel;

                if (ddlList != null && pnlDDList != null && pnlDDList.Visible && !string.IsNullOrEmpty(ddlList.SelectedValue))
                {
                    setup.SetAttribute(xmltagname, ddlList.SelectedValue);
                }

                TextBox txtBox = rptArgument.FindControl("defaultTxtBox") as TextBox;
                Panel pnlTxt = rptArgument.FindControl("pnlTextBox") as Panel;

                // This flag picks the text-box branch. Without an operator, the plain and combine
                // branches apply; with one, the minMaxEqual, replace and time branches apply.
                bool relationOperatorShown = pnlRelationOperator != null && pnlRelationOperator.Visible && ddlRelOperator != null;

                // For a plain text box with no options, non-empty text becomes the attribute, and
                // empty text leaves it absent or unchanged. The continue skips the remaining
                // checks for this argument.
                if (!relationOperatorShown && string.IsNullOrEmpty(xmltagoptions) && txtBox != null && pnlTxt != null && pnlTxt.Visible)
                {
                    if (!string.IsNullOrEmpty(txtBox.Text))
                    {
                        setup.SetAttribute(xmltagname, txtBox.Text);
                    }
                    continue; 
                }


                if (!relationOperatorShown && !string.IsNullOrEmpty(xmltagoptions) && txtBox != null && pnlTxt != null && pnlTxt.Visible)
                {
                    // "replace" needs an operator to supply the substitution, so without one this
                    // throws and aborts the whole fill, leaving setup partly written.
                    if (xmltagoptions.ToLower().Contains("replace"))
                    {
                        throw new System.Exception("Unexpected options");
                    }

                    // Combine joins several arguments into one attribute. The first non-empty
                    // argument creates it as its text plus its own separator, and later ones
                    // append only their text. Example: "1920" with separator "x", then "1080",
                    // gives "1920x1080". An empty first box creates nothing, so the next non-empty
                    // argument takes the first role and must supply a separator. Matching uses
                    // Contains, so any options string containing "combine" qualifies.
                    if (xmltagoptions.ToLower().Contains("combine"))
                    {
                        if (setup.Attributes[xmltagname] == null)
                        {
                            if (!string.IsNullOrEmpty(txtBox.Text))
                            {
                                setup.SetAttribute(xmltagname, txtBox.Text);
                                HiddenField hfSeparator = rptArgument.FindControl("hfSeparator") as HiddenField;

                                if (hfSeparator != null && !string.IsNullOrEmpty(hfSeparator.Value))
                                {
                                    setup.Attributes[xmltagname].Value += hfSeparator.Value;
                                }
                                else
                                {
                                    throw new Exception("Separator is needed, but db field is empty");
                                }
                            }
                        }
                        else 
                        {
                            if (!string.IsNullOrEmpty(txtBox.Text))
                                setup.Attributes[xmltagname].Value += txtBox.Text;
                        }
                        // After combine, continue skips the operator block. Options containing
                        // neither "replace" nor "combine" fall through to that block, which
                        // requires a shown operator, so without one they write nothing.
                        continue;
                    }
                    
                }
                



                if (pnlRelationOperator != null && pnlRelationOperator.Visible && 
                    ddlRelOperator != null && 
                    txtBox != null && pnlTxt != null && pnlTxt.Visible)
                {

                    if (string.IsNullOrEmpty(xmltagoptions))
                    {
                        // minMaxEqual takes the operator's display text, not its value. It is a
                        // single attribute on setup, so when several arguments write it the last
                        // one wins. It is written even when the text box is empty.
                        setup.SetAttribute("minMaxEqual", ddlRelOperator.SelectedItem.Text);
                        if (!string.IsNullOrEmpty(txtBox.Text))
                        {
                            setup.SetAttribute(xmltagname, txtBox.Text);
                        }
                        continue;
                    }

                    // With "replace", every "*" in the tag name becomes the operator's value; for
                    // example, tag "CoverArtFilmAspectRatio*" with value "Min" gives the name
                    // shown beside it. minMaxEqual is not set on this path. Because replace is
                    // tested before time, options containing both take this path.
                    if (xmltagoptions.ToLower().Contains("replace"))
                    {
                        string PropName = xmltagname;
                        PropName = PropName.Replace("*", ddlRelOperator.SelectedValue);// CoverArtFilmAspectRatioMin
                        if (!string.IsNullOrEmpty(txtBox.Text))
                        {
                            setup.SetAttribute(PropName, txtBox.Text);
                        }
                        continue;
                    }



                    // With "time", minMaxEqual is set and the text is split on ':' and '.' with
                    // empty pieces dropped. For example, "01:02:03.040" becomes "01", "02", "03",
                    // "040", passed as hours, minutes, seconds and milliseconds. "01:02:03" gives
                    // three parts, so only minMaxEqual is written.
                    if (xmltagoptions.ToLower().Contains("time"))
                    {
                        setup.SetAttribute("minMaxEqual", ddlRelOperator.SelectedItem.Text);
                        string[] hrTime = txtBox.Text.Split(new string[] { ":", "." }, StringSplitOptions.RemoveEmptyEntries);
                        if (hrTime.Length == 4)
                        {
                            AppentTimeAttr(setup, hrTime[0], hrTime[1], hrTime[2], hrTime[3]);
                        }
                        continue;
                    }
                }


                




            }

            // After the arguments, or after a nextisvalue break, each condition item with a
            // visible pnlCondition and non-empty txtBoxCond writes its text under its own
            // xmltagname. This overwrites any argument attribute with the same name.
            Repeater rptCond = rptTestItem.FindControl("rptConditions") as Repeater;

            foreach (RepeaterItem rptCondItem in rptCond.Items)
            {
                xmltagname = ((HiddenField)rptCondItem.FindControl("xmltagname")).Value;
                xmltagoptions = ((HiddenField)rptCondItem.FindControl("xmltagoptions")).Value;

                Panel pnlConditionMode = rptCondItem.FindControl("pnlCondition") as Panel;

                TextBox txtBoxCond = rptCondItem.FindControl("txtBoxCond") as TextBox;
                if (pnlConditionMode != null && pnlConditionMode.Visible && txtBoxCond != null && !string.IsNullOrEmpty(txtBoxCond.Text))
                {
                    setup.SetAttribute(xmltagname, txtBoxCond.Text);
                }
            }
        }
        // Per-test elements are appended after all the listVal children, and GenTestDefault reads
        // its controls from the same category item.
        GenTestDefault(setup, item);
    }
}
