namespace WebUI
{
    /// <summary>
    /// The controls of templateCC.aspx that the code-behind names.
    /// </summary>
    public partial class templateCC
    {
        protected UserControl_Navigation Navigation1;
        protected System.Web.UI.WebControls.GridView gvTemplateInfo;
    }
}
