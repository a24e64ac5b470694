/// <summary>
/// The controls of ReportAnalyticsTrends.aspx that the code-behind names.
/// </summary>
public partial class ReportAnalyticsTrends
{
    protected System.Web.UI.WebControls.TextBox ReportPeriodFiled;
    protected System.Web.UI.WebControls.TextBox TestCountField;
    protected System.Web.UI.WebControls.CheckBox ShowErrorsSelect;
    protected System.Web.UI.WebControls.CheckBox ShowWarningsSelect;
    protected System.Web.UI.WebControls.CheckBox ShowInfosSelect;
    protected System.Web.UI.WebControls.CheckBox SortInstanceCountSelect;
    protected Microsoft.Reporting.WebForms.ReportViewer ReportViewerTrendChart;
    protected System.Web.UI.WebControls.Panel ReportPagePanel;
    protected System.Web.UI.WebControls.Button FirstPageButton;
    protected System.Web.UI.WebControls.Button PrevPageButton;
    protected System.Web.UI.WebControls.Button NextPageButton;
    protected System.Web.UI.WebControls.Button LastPageButton;
    protected System.Web.UI.WebControls.Label PageMaximumLabel;
    protected System.Web.UI.WebControls.HiddenField PageNumberField;
}
