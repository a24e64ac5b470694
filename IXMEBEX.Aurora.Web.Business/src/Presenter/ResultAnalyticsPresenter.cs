/*
 * Exposes result-analytics search, export, job-comparison settings and reports-index operations to
 * the web layer. Each call is forwarded unchanged to the shared CommonProcess.Instance. The
 * presenter holds no state, so every read and write goes straight through. Results, out parameters
 * and returned strings come back exactly as CommonProcess produces them.
 */
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.CommonProxy;
using System.Collections.Generic;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class ResultAnalyticsPresenter
    {
        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResults(string query)
        {
            return CommonProcess.Instance.GetResultAnalyticsSearchResults(query);
        }

        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResultsForDisplay(string query, out int listedCount, out int totalCount)
        {
            // listedCount and totalCount are set by CommonProcess alone; this method neither pages
            // nor counts the list itself.
            return CommonProcess.Instance.GetResultAnalyticsSearchResultsForDisplay(query, out listedCount, out totalCount);
        }

        public byte[] ExportResultAnalyticsSearchResults(string query, out string errorMessage)
        {
            // Both the exported bytes and errorMessage come from CommonProcess, and this method
            // inspects neither before returning them.
            return CommonProcess.Instance.ExportResultAnalyticsSearchResults(query, out errorMessage);
        }

        public bool GetResultComparisonEnabled()
        {
            return CommonProcess.Instance.GetResultComparisonEnabled();
        }

        public int GetCompareJobsShowMode()
        {
            return CommonProcess.Instance.GetCompareJobsShowMode();
        }

        public void SetCompareJobsShowMode(int mode)
        {
            // Show mode and accuracy are stored through CommonProcess. These setters return
            // nothing, so callers get no confirmation of the write here.
            CommonProcess.Instance.SetCompareJobsShowMode(mode);
        }

        public string GetCompareJobsAccuracy()
        {
            return CommonProcess.Instance.GetCompareJobsAccuracy();
        }

        public void SetCompareJobsAccuracy(string accuracy)
        {
            CommonProcess.Instance.SetCompareJobsAccuracy(accuracy);
        }

        public bool CreateInitialReportsIndex()
        {
            return CommonProcess.Instance.CreateInitialReportsIndex();
        }

        public bool CleanAndCreateInitialReportsIndex()
        {
            // This goes through CommonProcess's clean-and-create call instead of the plain create.
            // Both index methods return CommonProcess's bool unchanged.
            return CommonProcess.Instance.CleanAndCreateInitialReportsIndex();
        }

        public ResultAnalyticsContract GetProgressStatus()
        {
            return CommonProcess.Instance.GetProgressStatus();
        }

        public bool CancelResultAnalyticsIndexing()
        {
            return CommonProcess.Instance.CancelResultAnalyticsIndexing();
        }

        public string GetResultAnalyticsIndexLocation()
        {
            return CommonProcess.Instance.GetResultAnalyticsIndexLocation();
        }

        public string SetResultAnalyticsIndexLocation(string val)
        {
            // Unlike the compare-jobs setters, the index location and operation-status setters
            // return a string from CommonProcess, and its meaning is decided there.
            return CommonProcess.Instance.SetResultAnalyticsIndexLocation(val);
        }

        public string GetResultAnalyticsIndexOperationStatus()
        {
            return CommonProcess.Instance.GetResultAnalyticsIndexOperationStatus();
        }

        public string SetResultAnalyticsIndexOperationStatus(string val)
        {
            return CommonProcess.Instance.SetResultAnalyticsIndexOperationStatus(val);
        }
    }
}
