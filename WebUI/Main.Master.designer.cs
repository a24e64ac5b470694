/// <summary>
/// The controls of Main.Master that the code-behind names.
/// </summary>
public partial class Main
{
    protected System.Web.UI.HtmlControls.HtmlLink main_ico;
}
