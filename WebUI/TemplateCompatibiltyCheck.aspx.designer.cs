/// <summary>
/// The controls of TemplateCompatibiltyCheck.aspx that the code-behind names.
/// </summary>
public partial class TemplateCompatibiltyCheck
{
    protected System.Web.UI.WebControls.GridView gvTemplates;
}
