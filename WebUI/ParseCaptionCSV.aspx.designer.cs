/// <summary>
/// The controls of ParseCaptionCSV.aspx that the code-behind names.
/// </summary>
public partial class ParseCaptionCSV
{
    protected System.Web.UI.WebControls.Label lblContent;
}
