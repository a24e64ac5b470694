/// <summary>
/// The controls of AudioLayoutEditor.ascx that the code-behind names.
/// </summary>
public partial class AudioLayoutEditor
{
    protected System.Web.UI.WebControls.DropDownList ddlAudioLayout;
    protected System.Web.UI.HtmlControls.HtmlGenericControl TemplateNameHeader;
    protected System.Web.UI.HtmlControls.HtmlGenericControl divAudioLayoutNameLarge;
    protected System.Web.UI.WebControls.DropDownList templateDefaults_ddlAvgLoundnessDefaults;
    protected System.Web.UI.WebControls.RadioButton FileInReportFolder;
    protected System.Web.UI.WebControls.RadioButton FileInOrgLoc;
    protected System.Web.UI.WebControls.RadioButton FileInUserLoc;
    protected UserControl_ServerFileSelector userDefinedLocation;
    protected System.Web.UI.WebControls.RadioButton ASMMisMatchContinueProcess;
    protected System.Web.UI.WebControls.RadioButton ASMMisMatchRaiseAndContinue;
    protected System.Web.UI.WebControls.RadioButton ASMMisMatchRaiseAndStop;
    protected System.Web.UI.WebControls.CheckBox cbUseMetadataForChannelOrder;
    protected System.Web.UI.WebControls.ListBox listboxChannelOrder;
    protected System.Web.UI.UpdatePanel audioMapUpdatePanel;
    protected System.Web.UI.WebControls.Repeater audioMapRepeat;
    protected System.Web.UI.HtmlControls.HtmlTableRow trEmptyDataMessage;
    protected System.Web.UI.WebControls.TextBox channelcountinput;
    protected System.Web.UI.WebControls.CustomValidator channelCountValidator;
    protected System.Web.UI.UpdatePanel errorPanel;
    protected System.Web.UI.WebControls.PlaceHolder validationErrorList;
}
