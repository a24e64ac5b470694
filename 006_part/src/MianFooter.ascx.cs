using System;
using System.Web.Profile;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Data.Properties;

public class UserControl_MianFooter : System.Web.UI.UserControl
{
    protected Label GuiCopyRight;

    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GuiCopyRight.Text = Resource.GUICopyRight;
    }
}
