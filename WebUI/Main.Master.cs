/*
 * Sets the master page's main_ico link to a pro or standard favicon on every page load, depending
 * on the license type the validator reports.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using IXMEBEX.Aurora.Web.Business.Logic;

public partial class Main : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        main_ico.Attributes["href"] = IsPro() ? "favicon-pro.ico" : "favicon-std.ico";
    }

    private bool IsPro()
    {
        var templateSKUVerTestsValidator = new TemplateSKUVerTestsValidator();
        // Case-insensitive, so "pro" or "PRO" also counts as Pro.
        return templateSKUVerTestsValidator.GetLicType.Equals("Pro", StringComparison.OrdinalIgnoreCase);
    }
}
