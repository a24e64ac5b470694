namespace WebUI
{
    /// <summary>
    /// The controls of Login.aspx that the code-behind names.
    /// </summary>
    public partial class Login
    {
        protected System.Web.UI.WebControls.TextBox txtUserName;
        protected System.Web.UI.WebControls.TextBox txtPwd;
        protected System.Web.UI.WebControls.Button btnLogin;
        protected System.Web.UI.WebControls.Label lblMsg;
    }
}
