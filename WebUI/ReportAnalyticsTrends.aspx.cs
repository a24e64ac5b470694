/*
 * Builds a paged trend chart in a local ReportViewer. The view button fetches the full trend list
 * from the presenter using the form's fields and stores it in Session["trendList"]. Every later
 * page load slices that stored list rather than querying again. The current page number lives in
 * the hidden PageNumberField, written by SetReportPage, so the navigation buttons can compute the
 * target page across postbacks. The recalculate button asks the presenter to recompute and then
 * repeats the view step, starting again at page 1.
 */
using System;
using System.Collections.Generic;
using IXMEBEX.Aurora.Web.Data.ReportProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Business.Logic;

//Report Classes
using Microsoft.Reporting.WebForms;

public partial class ReportAnalyticsTrends : System.Web.UI.Page
{
    /// <summary>
    /// Page size, shared by the slicing in GetReportPageDataSource and the count in
    /// GetReportPageCount, so both agree.
    /// </summary>
    int testsPerPage = 20;    //--number of records in a page

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void ViewReportButton_Click(object sender, EventArgs e)
    {
        //GetData
        TrendChartReportPresenter objTrendChartReportPresenter = new TrendChartReportPresenter();
        // Convert.ToInt32 throws FormatException if either text field is not numeric.
        List<TrendChartContract> trendList = objTrendChartReportPresenter.GetTrendChartReport(Convert.ToInt32(ReportPeriodFiled.Text),
            Convert.ToInt32(TestCountField.Text), ShowErrorsSelect.Checked, ShowWarningsSelect.Checked,
            ShowInfosSelect.Checked, SortInstanceCountSelect.Checked);

        //SaveToSession
        Session["trendList"] = trendList;

        //LoadTheReport
        LoadReport(1, true);
    }

    #region Report page load and setup functions

    /// <summary>
    /// Sets the page buttons in accordance with page number
    /// </summary>
    /// <param name="pageNumber">current page number</param>
    private void SetReportPage(int pageNumber)
    {
        int reportPageCount = GetReportPageCount();
        string labelFormat = "{0} of {1}";

        // The paging panel is hidden when there is one page or none.
        ReportPagePanel.Visible = reportPageCount > 1;

        FirstPageButton.Enabled = pageNumber > 1;
        PrevPageButton.Enabled = pageNumber > 1;
        NextPageButton.Enabled = reportPageCount > pageNumber;
        LastPageButton.Enabled = reportPageCount > pageNumber;

        PageMaximumLabel.Text = string.Format(labelFormat, pageNumber, reportPageCount);
        PageNumberField.Value = pageNumber.ToString();
    }

    /// <summary>
    /// Gets a chunk of data to be viewed in the particular page
    /// </summary>
    /// <param name="pageNumber">page number - simple list direction</param>
    /// <returns>trend list</returns>
    private List<TrendChartContract> GetReportPageDataSource(int pageNumber)
    {
        List<TrendChartContract> trendList = new List<TrendChartContract>();
        try
        {
            int first = (pageNumber - 1) * testsPerPage;
            List<TrendChartContract> trendListComplete = (List<TrendChartContract>) Session["trendList"];
            // Example: 45 items, page 3: first = 40, count = Math.Min(20, 45 - 40) = 5, so items
            // 40 to 44 are returned.
            int count = Math.Min(testsPerPage, trendListComplete.Count - first);

            trendList = trendListComplete.GetRange(first, count);
        }
        catch (Exception) { }

        return trendList;
    }

    /// <summary>
    /// Loads a page from the list to the report viewer
    /// </summary>
    /// <param name="pageNumber">page number - simple list direction</param>
    /// <param name="resetParameters">flag to control the report parameters</param>
    private void LoadReport(int pageNumber, bool resetParameters)
    {
        if (resetParameters)
        {
            // Reset drops the report definition, so the path and the fixed parameters must be set
            // again after it; page navigation instead keeps them and only replaces the data.
            ReportViewerTrendChart.Reset();

            ReportViewerTrendChart.LocalReport.ReportPath = "TrendChartReport/AnalyticsTrendChart.rdlc";
            ReportViewerTrendChart.LocalReport.SetParameters(new ReportParameter("ShowErrors", ShowErrorsSelect.Checked.ToString()));
            ReportViewerTrendChart.LocalReport.SetParameters(new ReportParameter("ShowWarnings", ShowWarningsSelect.Checked.ToString()));
            ReportViewerTrendChart.LocalReport.SetParameters(new ReportParameter("ShowInfos", ShowInfosSelect.Checked.ToString()));
            ReportViewerTrendChart.LocalReport.SetParameters(new ReportParameter("SortByInstanceCount", SortInstanceCountSelect.Checked.ToString()));
        }
        else
        {
            // The old page's data source is removed so that only the new page's rows are bound
            // under the dataset name.
            ReportViewerTrendChart.LocalReport.DataSources.Clear();
        }

        //getData
        List<TrendChartContract> trendList = GetReportPageDataSource(pageNumber);

        // TestCount is the number of rows on this page, not the total list size.
        ReportViewerTrendChart.LocalReport.SetParameters(new ReportParameter("TestCount", trendList.Count.ToString()));

        ReportDataSource reportSource = new ReportDataSource("TrendChartsReportDataset", trendList);
        ReportViewerTrendChart.LocalReport.DataSources.Add(reportSource);
        ReportViewerTrendChart.LocalReport.Refresh();

        SetReportPage(pageNumber);
    }

    /// <summary>
    /// Calculates the page count based on number of records and tests per page
    /// </summary>
    /// <returns>page count</returns>
    private int GetReportPageCount()
    {
        int pageCount = 0;

        try
        {
            int testsCount = ((List<TrendChartContract>)Session["trendList"]).Count;

            // Ceiling division: 45 items gives 2 + 1 = 3 pages, 40 gives 2, and 0 gives 0; a
            // missing session list also gives 0.
            pageCount = testsCount / testsPerPage + (testsCount % testsPerPage > 0 ? 1 : 0);
        }
        catch (Exception){ }

        return pageCount;
    }

    /// <summary>
    /// Gets the current page from the hidden field
    /// </summary>
    /// <returns>current page</returns>
    private int GetCurrentPage()
    {
        return Convert.ToInt32(PageNumberField.Value);
    }

    #endregion

    #region Report browser events

    protected void FirstPageButton_Click(object sender, EventArgs e)
    {
        LoadReport(1, false);
    }

    protected void PrevPageButton_Click(object sender, EventArgs e)
    {
        // Going below page 1 or past the last page is prevented only by SetReportPage disabling
        // these buttons at the bounds.
        LoadReport(GetCurrentPage() - 1, false);
    }

    protected void NextPageButton_Click(object sender, EventArgs e)
    {
        LoadReport(GetCurrentPage() + 1, false);
    }

    protected void LastPageButton_Click(object sender, EventArgs e)
    {
        LoadReport(GetReportPageCount(), false);
    }

    protected void RecalculateDataButton_Click(object sender, EventArgs e)
    {
        TrendChartReportPresenter objTrendChartReportPresenter = new TrendChartReportPresenter();
        objTrendChartReportPresenter.CalculateReportForToday();

        // Reruns the view handler so the freshly calculated data is fetched, stored and shown from
        // page 1.
        ViewReportButton_Click(sender, e);
    }

    #endregion

}//end of class
