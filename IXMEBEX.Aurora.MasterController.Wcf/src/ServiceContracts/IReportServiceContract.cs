using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    /// <summary>
    /// To aggregate all the called Web methods for the Report Services
    /// </summary>
    [ServiceContract(Namespace = "http://zalrotor.example/aurora/reportservice/2015/01", Name = "ReportServiceContract", SessionMode = SessionMode.Allowed)]
    internal interface IReportServiceContract
    {
        /// <summary>
        ///  Create a new  version of the report xml and html. The newest version will be returned to the
        /// </summary>
        [OperationContract(Action = "GetReportXml", IsInitiating = true, IsTerminating = false)]
        string GetReportXml(string JobId, ref string strReport);

        /// <summary>
        /// To get the report HTML(Depreciated)
        /// </summary>
        /// <param name="JobId">Job Id for which to get Html</param>
        /// <param name="strGVReport">No use now</param>
        [OperationContract(Action = "GetReportHtml", IsInitiating = true, IsTerminating = false)]
        string GetReportHtml(string JobId, ref string strGVReport);

        /// <summary>
        /// To get the Report PDF
        /// </summary>
        /// <param name="JobId">Job Id</param>
        /// <param name="strReport">PDF URL</param>
        /// <returns>Byte Array of PDF</returns>
        [OperationContract(Action = "GetReportPDF", IsInitiating = true, IsTerminating = false)]
        byte[] GetReportPDF(string JobId, ref string strReport);
       
        /// <summary>
        /// To get the PSE Certificate PDF
        /// </summary>
        /// <param name="JobId">Job Id</param>
        /// <param name="strReport">No Use</param>
        /// <returns>Byte Array of PDF</returns>
        [OperationContract(Action = "GetPSECertificatePDF", IsInitiating = true, IsTerminating = false)]
        byte[] GetPSECertificatePDF(string JobId, ref string strReport);

        /// <summary>
        /// To return Report Xml Path
        /// </summary>
        /// <param name="JobId">Job Id</param>
        /// <returns>Report Xml Path String</returns>
        [OperationContract(Action = "GetReportXmlPath", IsInitiating = true, IsTerminating = false)]
        string GetReportXmlPath(string JobId);

        /// <summary>
        /// To return Report Fragement - Paging Related
        /// </summary>
        /// <param name="jobId">Job Id for which report is required</param>
        /// <param name="pageIndex">Page Index for which paging is required(from 1)</param>
        /// <param name="pageLength">Page Length for which paging is required</param>
        /// <returns>Returns JSON Contract in string</returns>
        [OperationContract(Action = "GetReportFragement", IsInitiating = true, IsTerminating = false)]
        string GetReportFragement(int jobId, int pageIndex, int pageLength);

        /// <summary>
        /// To get a concise, but comprehensive report containing a brief overview of the general status of the tested media, the quantity of errors and warnings, and the areas where they're occurring. Uses BriefReport model.
        /// </summary>
        /// <param name="jobId">Job Id for which report is required</param>
        /// <returns>BriefReport Instance</returns>
        [OperationContract(Action = "GetBriefReport", IsInitiating = true, IsTerminating = false)]
        Shared.Reports.BriefReport GetBriefReport(string jobId);

        /// <summary>
        /// To load the image on error occured in the job processing
        /// </summary>
        /// <param name="jobId">Job Id</param>
        /// <param name="imageId">Image Id</param>
        /// <returns>Byte Array of Image</returns>
        [OperationContract(Action = "GetErrorImage", IsInitiating = true, IsTerminating = false)]
        byte[] GetErrorImage(string jobId, string imageId);

        /// <summary>
        /// To get the List of Trend Chart Data
        /// </summary>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <returns>Returns the Trend Chart list</returns>
        [OperationContract(Action = "GetTrendChartsReport", IsInitiating = true, IsTerminating = false)]
        List<TrendChartContract> GetTrendChartsReport(DateTime startDate, DateTime endDate);

        /// <summary>
        /// To calculate the report for Today
        /// </summary>
        [OperationContract(Action = "CalculateReportForToday", IsInitiating = true, IsTerminating = false)]
        string CalculateReportForToday();

        /// <summary>
        /// Configures the output directory for temporary storage of report
        /// </summary>
        /// <param name="reportFolderPath">Configured Report Folder from App Config</param>
        /// <returns>Configured Report Folder</returns>
        [OperationContract(Action = "ConfigureReportDirectory", IsInitiating = true, IsTerminating = false)]
        string ConfigureReportDirectory(string reportFolderPath);

        /// <summary>
        /// To download the Template Xml for the Job from Amazon S3
        /// </summary>
        /// <param name="reportFolderS3Location">Report Folder S3 Location</param>
        /// <param name="downloadLoc">Download Location</param>
        /// <param name="jobId">Job Id for which template is required</param>
        [OperationContract(Action = "DownloadTemplateXmlFromS3", IsInitiating = true, IsTerminating = false)]
        bool DownloadTemplateXmlFromS3(string reportFolderS3Location, string downloadLoc, string jobId);      
    }
}
