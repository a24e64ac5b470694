/*
 * Gives the web layer one shared object for job reports, passing requests for report XML, HTML,
 * PDF, certificates, paged fragments, trend charts and report-folder setup to the report service
 * singleton. The only local work is copying a brief report into a fresh object and turning
 * error-image bytes into an Image.
 */
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System;
using System.Collections.Generic;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    public class ReportProcess
    {
        static ReportProcess instance = null;

        private ReportProcess()
        {

        }

        public static ReportProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ReportProcess();
                }
                return instance;
            }
        }
        

        /// <summary>
        /// strReport is passed by reference so the service can write a second string back to the
        /// caller; the same pattern holds for the HTML, PDF and certificate variants.
        /// </summary>
        public string GetReportXml(string JobId, ref string strReport)
        {
            return ReportService.Instance.GetReportXml(JobId, ref strReport);
        }

        public string GetReportHtml(string JobId, ref string strReport)
        {
            return ReportService.Instance.GetReportHtml(JobId, ref strReport);
        }

        public byte[] GetReportPDF(string JobId, ref string strReport)
        {
            return ReportService.Instance.GetReportPDF(JobId, ref strReport);
        }

        public byte[] GetPSECertificatePDF(string JobId, ref string strReport)
        {
            return ReportService.Instance.GetPSECertificatePDF(JobId, ref strReport);
        }

        public string GetReportXmlPath(string JobId)
        {
            return ReportService.Instance.GetReportXmlPath(JobId);
        }

        /// <summary>
        /// Job id is an int here, unlike the string ids used by the other report calls.
        /// </summary>
        public string GetReportFragement(int jobId, int pageIndex, int pageLength)
        {
            return ReportService.Instance.GetReportFragement(jobId, pageIndex, pageLength);
        }
        #region API

        public Aurora.Shared.Reports.BriefReport GetBriefReport(String jobId)
        {

            // Builds a new BriefReport and copies eight fields across one by one; any other field
            // keeps its default, and a null service result throws on the first copy.
            Aurora.Shared.Reports.BriefReport rep = new Aurora.Shared.Reports.BriefReport();
            Aurora.Shared.Reports.BriefReport rBase =  ReportService.Instance.GetBriefReport(jobId);

            rep.Completed = rBase.Completed;
            rep.Errors = rBase.Errors;
            rep.StartTime = rBase.StartTime;
            rep.TimeToComplete = rBase.TimeToComplete;
            rep.Warnings = rBase.Warnings;
            rep.EndTime = rBase.EndTime;
            rep.UserName = rBase.UserName;
            rep.ErrorMessages = rBase.ErrorMessages;
            return rep;

        }

        #endregion
       
        /// <summary>
        /// The raw bytes are handed back through imageArray even when they cannot be decoded, in
        /// which case the returned Image is null.
        /// </summary>
        public System.Drawing.Image GetErrorImage(string jobId, string imageId, ref byte[] imageArray) { 

            imageArray = ReportService.Instance.GetErrorImage(jobId, imageId);
            return byteArrayToImage(imageArray);
        }


        public System.Collections.Generic.List<MasterController.Business.DataContracts.TrendChartContract> GetTrendChartReport(DateTime startDate, DateTime endDate)
        {
            return ReportService.Instance.GetTrendChartReport(startDate, endDate);
        }

        public void CalculateReportForToday() {
             ReportService.Instance.CalculateReportForToday();
        }

        //call service method to configure report folder in instance
        public string ConfigureReportDirectory(string reportFolderPath)
        {
            return ReportService.Instance.ConfigureReportDirectory(reportFolderPath);
        }

        public bool DownloadTemplateXmlFromS3(string reportFolderS3Location, string downloadLoc, string jobId )
        {
            return ReportService.Instance.DownloadTemplateXmlFromS3(reportFolderS3Location, downloadLoc, jobId );
        }

        #region Errors and Warnings

        /// <summary>
        /// Any failure, including null or non-image bytes, is swallowed and yields null; the stream
        /// is left open because Image.FromStream needs it for as long as the image is used.
        /// </summary>
        protected System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            System.Drawing.Image returnImage = null;
            try
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream(byteArrayIn);
                returnImage = System.Drawing.Image.FromStream(ms);
            }
            catch { }
            return returnImage;
        }

        #endregion
    }
}
