public partial class TemplateLegacyImport
{
    protected UserControl_Navigation Navigation1;
    protected System.Web.UI.WebControls.GridView gvTemplates;
}
