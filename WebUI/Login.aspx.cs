/*
 * Signs a user in from the login form. btnLogin_Click runs its checks in order: both fields blank,
 * user name blank, password blank, forbidden user-name characters, then a padded password. Only
 * the first failing check's message is kept. Only when every check passes does
 * LoginPresenter.ValidateLogin run. On success the user id, type and name go into Session, the
 * event log records the login, and forms authentication redirects the user with a persistent
 * cookie. Failures are shown in lblMsg as a dismissable alert, and any exception shows a fixed
 * service message instead.
 */
using System;
using System.Diagnostics;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.Properties;

namespace WebUI
{
	/// <summary>
	/// Class Login.aspx.cs
	/// </summary>
	public partial class Login : System.Web.UI.Page
	{
        #region Variables
        /// <summary>
        /// Holds the instance of the LoginPresenter class
        /// </summary>
        private LoginPresenter objLogin = new LoginPresenter();
        #endregion Variables
        #region Methods
        /// <summary>
		/// Loads page
		/// </summary>
		/// <param name="sender">Event occured by</param>
		/// <param name="e">Specifies event data for the page</param>
		protected void Page_Load(object sender, EventArgs e)
		{
			// The focus and key-press scripts are added only on the first request, not on
			// postbacks.
			if (!IsPostBack)
			{
				txtUserName.Focus();
                // Key code 13 is Enter, so pressing Enter in the user name box posts back as if
                // btnLogin were clicked.
                txtUserName.Attributes.Add("OnKeyPress", "javascript:if (event.keyCode == 13) __doPostBack('" + btnLogin.UniqueID + "','')");
                txtPwd.Attributes.Add("OnKeyPress", "javascript:if (event.keyCode == 13) __doPostBack('" + btnLogin.UniqueID + "','')");
                btnLogin.Attributes.Add("onclick", "HideMessage()");
			}
		}
		#endregion	

        /// <summary>
        /// Initiates login process
        /// </summary>
        /// <param name="sender">Event occured by</param>
        /// <param name="e">Specifies event data for the page</param>
		protected void btnLogin_Click(object sender, EventArgs e)
		{
            try
            {
                // Acts as a pass flag: each later check runs only while it is still true, so only
                // the first failing check's message survives.
                bool IsAuthenticated = true;              
                lblMsg.Visible = true; 
                long? userId = 0;
                string userType = String.Empty;
                
               // Example: with both boxes blank, the combined prompt is shown. With only the
               // password blank, this check and the user name check are skipped, and the password
               // check fails.
               if (txtUserName.Text.Trim() == "" && txtPwd.Text.Trim() == "")
               {
                   lblMsg.Text = "Please enter user name and password.";
                   IsAuthenticated = false;
               }
                
               if (IsAuthenticated)
                    if (txtUserName.Text.Trim() == "")
                    {
                        lblMsg.Text = "Username can not blank.";
                        IsAuthenticated = false;
                    }
               if (IsAuthenticated)
                    if (txtPwd.Text.Trim() == "")
                    {
                        lblMsg.Text = "Password can not blank.";
                        IsAuthenticated = false;
                    }

                if (IsAuthenticated)
                {
                    // Example: the user name ab;c contains ';', so IndexOfAny finds it, and the
                    // message lists all eleven characters separated by spaces.
                    char[] restrictivePhrases = { '\'', '\\', '"', '<', '>', '&', '*', ';', '(', ')', ','};
                    string inString = (txtUserName.Text.Trim());
                    if (inString.IndexOfAny(restrictivePhrases) != -1)
                    {
                        lblMsg.Text = "User Name cannot contain characters " + String.Join(" ", restrictivePhrases);
                        IsAuthenticated = false;
                    }
                }

                // Example: a password of ' abc' has length 4 but trims to length 3, so it is
                // refused before the presenter is called.
                if (IsAuthenticated && txtPwd.Text.Length > txtPwd.Text.Trim().Length)
                {
                    lblMsg.Text = "Please enter valid password.";
                    IsAuthenticated = false;
                }
                else if (IsAuthenticated && objLogin.ValidateLogin(txtUserName, txtPwd, out userId, out userType))
                {
                    EventLogger.WriteToEventLog(String.Concat(
                        txtUserName.Text, @" with userid=", userId, @" logged in"), "Web UI",
                        EventLogEntryType.Information, Resource.EventViewerFolder);
                    lblMsg.Visible = false;
                    Session["UserId"] = userId;
                    Session["UserType"] = userType;
                    Session["UserName"] = txtUserName.Text;
                    // SetCurrentUser takes an int, so the nullable id is converted only when it
                    // holds a value.
                    if (userId.HasValue) objLogin.SetCurrentUser(Convert.ToInt32(userId));
                    // The true argument makes the authentication cookie persistent. The Session
                    // values above are written before this redirect leaves the page.
                    FormsAuthentication.RedirectFromLoginPage(txtUserName.Text, true);
                }
                else if (IsAuthenticated)
                {
                    lblMsg.Text = "Invalid user name or password!";
                    IsAuthenticated = false;
                }
                if (!IsAuthenticated)
                {
                    // The message is wrapped in markup for a styled alert with a close button.
                    // lblMsg renders this text as HTML.
                    lblMsg.Text = "<span class=\"alert alert-danger alert-dismissable col-md-offset-3 col-md-6\">" +
                                            "<button type=\"button\" class=\"close\" data-dismiss=\"alert\" aria-hidden=\"true\">&times;</button>" +
                                            lblMsg.Text + "</span>";
                }
                    
            }
            catch (Exception ex)
            {
                lblMsg.Visible = true;
                // Any exception from the checks, the presenter or the logger lands here. The user
                // sees this fixed text, while only ex.Message is logged.
                lblMsg.Text = "Unable to connect with service, Please restart the service and try again.";
                EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
		}	
	}
}
