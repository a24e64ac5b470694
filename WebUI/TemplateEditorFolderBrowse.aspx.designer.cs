namespace WebUI
{
    /// <summary>
    /// The controls of TemplateEditorFolderBrowse.aspx that the code-behind names.
    /// </summary>
    public partial class TemplateEditorFolderBrowse
    {
        protected UserControl_FileSelector cfileSelector;
    }
}
