using System;
using System.Web.Profile;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Data.Properties;

public class UserControl_MianFooter : System.Web.UI.UserControl
{
    protected Label GuiCopyRight;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Set on every load, including postbacks.
        GuiCopyRight.Text = Resource.GUICopyRight;
    }
}
