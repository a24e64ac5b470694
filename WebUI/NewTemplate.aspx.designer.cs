/// <summary>
/// The controls of NewTemplate.aspx that the code-behind names (UnknownError and rptItemCategory
/// stand in NewTemplate.ValidationErrors.aspx.cs).
/// </summary>
public partial class NewTemplate
{
    protected System.Web.UI.UpdatePanel pageUpdPanel;
    protected System.Web.UI.UpdatePanel mainUpdPanel;
    protected System.Web.UI.WebControls.DropDownList ddlTemplate;
    protected System.Web.UI.WebControls.TextBox txtTemplateName;
    protected System.Web.UI.WebControls.Button btnSave;
    protected System.Web.UI.WebControls.Button btnDelete;
    protected System.Web.UI.WebControls.Button btnImportLoadXML;
    protected System.Web.UI.WebControls.LinkButton lnkBtnPrintTemplate;
    protected System.Web.UI.WebControls.FileUpload uplTheFile;
    protected System.Web.UI.WebControls.Label lblImportMsg;
    protected System.Web.UI.WebControls.HiddenField ValidationPassed;
    protected System.Web.UI.WebControls.HiddenField hfInputFields;
    protected System.Web.UI.WebControls.HiddenField hfIsNewTemplate;
    protected System.Web.UI.WebControls.HiddenField hfIsPageRefreshed;
    protected System.Web.UI.WebControls.HiddenField hfMenuCategory;
    protected System.Web.UI.WebControls.Menu categoryMenu;
    protected System.Web.UI.WebControls.HiddenField hfSelectedTests;
    protected System.Web.UI.WebControls.PlaceHolder phCustomError;
    protected System.Web.UI.WebControls.DropDownList ddlAC3CRCDefaults;
    protected System.Web.UI.WebControls.DropDownList ddlAvgLoundnessDefaults;
    protected System.Web.UI.WebControls.Repeater rptItemCategoryPreview;
    protected System.Web.UI.WebControls.TextBox ddlSpotCheckDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtItemPreRollHRSDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtItemPreRollMINDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtItemPreRollSECDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtItemPreRollMSCDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtItemPostRollHRSDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtItemPostRollMINDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtItemPostRollSECDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtItemPostRollMSCDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtSpotCheckItemHRSDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtSpotCheckItemMINDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtSpotCheckItemSECDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtSpotCheckItemMSCDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtReportInfoDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtReportWarningDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtReportErrorDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtReportAbortDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtStopReportAfterDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtBlackLevelDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox txtWhiteLevelDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox ddlAC3CRCDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox ddlAvgLoundnessDefaultsPreview;
    protected System.Web.UI.WebControls.TextBox ddlTitleCardLocPreview;
    protected System.Web.UI.WebControls.TextBox txtacmCchPreview;
    protected System.Web.UI.WebControls.TextBox txtacmLchPreview;
    protected System.Web.UI.WebControls.TextBox txtacmRchPreview;
    protected System.Web.UI.WebControls.TextBox txtacmSLchPreview;
    protected System.Web.UI.WebControls.TextBox txtacmSRchPreview;
    protected System.Web.UI.WebControls.TextBox txtacmCH7chPreview;
    protected System.Web.UI.WebControls.TextBox txtacmCH8chPreview;
    protected System.Web.UI.WebControls.TextBox txtacmLFEchPreview;
}
