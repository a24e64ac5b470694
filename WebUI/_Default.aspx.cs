/*
 * Default page code-behind; Page_Load does nothing, so the page shows only its markup.
 */
using System;
using System.Web.Security;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls;
using System.Web.UI;

public partial class _Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
