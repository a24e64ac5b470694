/*
 * Binds a checkbox list to the subtest ids of one test, picked by the testCode query value. The
 * candidates come from lists of QcTestSubTestInfo that this page reads from session under
 * TemplateSubtestInfo and ProfileSubtestInfo.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXMEBEX.Aurora.Shared;

public partial class SubTestExcluder : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.CheckBoxList checkBoxExcludeList;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Strongly typed access to the Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }


    /// <summary>
    /// Strongly typed access to the current global application object.
    /// </summary>
    protected Global ApplicationInstance
    {
        get
        {
            return (Global)Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        string testCode = string.Empty;
        // testCode is read only when the session holds UserId; otherwise it stays empty and the
        // lookups below match only entries whose TestCode is an empty string.
        if (Session["UserId"] != null)
        {
            testCode = Request.QueryString["testCode"].ToString();
        }

        if (Session["TemplateSubtestInfo"] != null)
        {
            List<QcTestSubTestInfo> templateSubtestInfo = (List<QcTestSubTestInfo>)Session["TemplateSubtestInfo"];
            // Find returns the first entry with that test code; when none matches, the list is
            // left unbound by this block.
            var foundSubTest = templateSubtestInfo.Find(p => p.TestCode == testCode);
            if (foundSubTest != null)
            {
                checkBoxExcludeList.DataSource = foundSubTest.Subtests;
                // Text and value both bind to each subtest's id, so the label shown and the value
                // posted back are the same.
                checkBoxExcludeList.DataTextField = "id";
                checkBoxExcludeList.DataValueField = "id";
                checkBoxExcludeList.DataBind();
            }
        }

        // This runs after the template lookup, so when both session lists hold the test code, the
        // profile subtests replace the template ones as the bound data.
        if (Session["ProfileSubtestInfo"] != null)
        {
            List<QcTestSubTestInfo> profileSubtestInfo = (List<QcTestSubTestInfo>)Session["ProfileSubtestInfo"];
            var foundSubTest = profileSubtestInfo.Find(p => p.TestCode == testCode);
            if (foundSubTest != null)
            {
                checkBoxExcludeList.DataSource = foundSubTest.Subtests;
                checkBoxExcludeList.DataTextField = "id";
                checkBoxExcludeList.DataValueField = "id";
                checkBoxExcludeList.DataBind();
            }
        }
    }
}
