/*
 * Signs the user out when the page loads. It clears the presenter's current user, empties and
 * abandons the session and removes the forms ticket, then redirects to Login.aspx with the m query
 * value, or "0" when absent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXMEBEX.Aurora.Web.Business.Presenter;

public partial class SignOut : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        new LoginPresenter().ClearCurrentUser();
        HttpContext.Current.Session.RemoveAll();
        Session.Abandon();
        FormsAuthentication.SignOut();
        string msg = "0";
        if (Request.QueryString["m"] != null)
        {
            msg = Request.QueryString["m"].ToString();
        }
        Response.Redirect("Login.aspx?m=" + msg);
    }
}
