namespace WebUI
{
    /// <summary>
    /// The controls of BrowsePopUp.aspx that the code-behind names.
    /// </summary>
    public partial class BrowsePopUp
    {
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.TextBox txtPath;
        protected System.Web.UI.WebControls.TreeView trvFolderExplorer;
    }
}
