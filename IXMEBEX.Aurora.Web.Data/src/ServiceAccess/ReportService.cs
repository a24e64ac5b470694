/*
 * Forwards the web site's report requests to the master's report service through one shared
 * ReportServiceContractClient. Each public method reads Channel, then makes a single call with its
 * arguments unchanged and returns the service's result. Channel creates the client on first use or
 * after it has faulted. The client lives in the field of the object that Instance hands out, so
 * all callers of Instance share it. Only a null or faulted client is replaced; a client in any
 * other state is kept.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.Web.Data.ReportProxy;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess
{
    /// <summary>
    /// The web site's access to the master's job reports.
    /// </summary>
    public class ReportService
    {
        /// <summary>
        /// Created during type initialization, so Instance never returns null and every caller gets
        /// this same object.
        /// </summary>
        private static readonly ReportService instance = new ReportService();
        /// <summary>
        /// Null until Channel is first read; after that it changes only when its State is Faulted.
        /// </summary>
        private ReportServiceContractClient client;

        public static ReportService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The client's channel; a client faulted by a lost connection is replaced by a new one.
        /// </summary>
        private IReportServiceContract Channel
        {
            get
            {
                // The null test covers the first call. The Faulted test covers a client whose
                // channel has failed, which WCF does not let be used again.
                if (client == null || client.State == CommunicationState.Faulted)
                {
                    client = new ReportServiceContractClient();
                }
                return client.Channel;
            }
        }

        public List<TrendChartContract> GetTrendChartReport(DateTime startDate, DateTime endDate)
        {
            return Channel.GetTrendChartsReport(startDate, endDate);
        }

        public void CalculateReportForToday()
        {
            Channel.CalculateReportForToday();
        }

        public string ConfigureReportDirectory(string reportFolderPath)
        {
            return Channel.ConfigureReportDirectory(reportFolderPath);
        }

        public bool DownloadTemplateXmlFromS3(string reportFolderS3Location, string downloadLoc, string jobId)
        {
            return Channel.DownloadTemplateXmlFromS3(reportFolderS3Location, downloadLoc, jobId);
        }

        public Shared.Reports.BriefReport GetBriefReport(string jobId)
        {
            return Channel.GetBriefReport(jobId);
        }

        public byte[] GetErrorImage(string jobId, string imageId)
        {
            return Channel.GetErrorImage(jobId, imageId);
        }

        /// <summary>
        /// strReport is passed by ref, so its value goes to the service and whatever the service
        /// sets comes back in the caller's variable, alongside the returned bytes. GetReportHtml,
        /// GetReportPDF and GetReportXml handle their ref strings the same way.
        /// </summary>
        public byte[] GetPSECertificatePDF(string JobId, ref string strReport)
        {
            return Channel.GetPSECertificatePDF(JobId, ref strReport);
        }

        /// <summary>
        /// Here jobId is an int, unlike the string job ids of the other methods. pageIndex and
        /// pageLength go to the service as given.
        /// </summary>
        public string GetReportFragement(int jobId, int pageIndex, int pageLength)
        {
            return Channel.GetReportFragement(jobId, pageIndex, pageLength);
        }

        public string GetReportHtml(string JobId, ref string strGVReport)
        {
            return Channel.GetReportHtml(JobId, ref strGVReport);
        }

        public byte[] GetReportPDF(string JobId, ref string strReport)
        {
            return Channel.GetReportPDF(JobId, ref strReport);
        }

        public string GetReportXml(string JobId, ref string strReport)
        {
            return Channel.GetReportXml(JobId, ref strReport);
        }

        public string GetReportXmlPath(string JobId)
        {
            return Channel.GetReportXmlPath(JobId);
        }
    }
}
