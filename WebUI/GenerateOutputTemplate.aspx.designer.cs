/// <summary>
/// The controls of GenerateOutputTemplate.aspx that the code-behind names.
/// </summary>
public partial class GenerateOutputTemplate
{
    protected UserControl_ServerFileSelector fileSelector;
    protected UserControl_FileSelector cfileSelector;
}
