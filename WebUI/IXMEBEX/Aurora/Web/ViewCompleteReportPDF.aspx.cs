/*
 * Streams a job's complete report as a PDF download. A first GET with a non-empty jobId fetches
 * the report bytes and a formatted file name from AuroraVerifierPresenter, then writes them as an
 * attachment and ends the response.
 */
using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Data.Properties;
using IXMEBEX.Aurora.Web.Business.Presenter;

namespace IXMEBEX.Aurora.Web
{
    public partial class ViewCompleteReportPDF : System.Web.UI.Page
    {
        AuroraVerifierPresenter objAuroraVerifier = new AuroraVerifierPresenter();
        private SettingsPresenter objSP = new SettingsPresenter();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack )
            {
                if (Request["jobId"] != null)
                {
                    if (Request["jobId"] != "")
                    {
                        GetCompleteReportPDF(Request["jobId"], Request["fileName"]);
                    }
                }
            }
        }

        public void GetCompleteReportPDF(string jobId, string fileName)
        {
            string messageFromServer = string.Empty;
            XmlDocument xmlDocFromAuroraLive = new XmlDocument();
            string XMLResult = string.Empty;

            byte[] buffer = objAuroraVerifier.GetReportPDF(jobId, ref messageFromServer);
            string finalFileName = objAuroraVerifier.GetWellFormedPDFFileName(jobId, fileName, Resource.Product, objSP.GetPdfFileNameFormat(), false);

            this.Page.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + ToHeaderFileName(finalFileName) + ".pdf\"");//This will actually download it. i.e for the save as dialog.
            this.Page.Response.ContentType = "application/octet-stream";

            // Flush sends the headers before the body; if the buffer is null, the client still
            // receives an attachment, just an empty one.
            this.Page.Response.Flush();
           
            if (buffer != null)
            {
                this.Page.Response.BinaryWrite(buffer);
            }
            // Response.End stops the rest of page processing, so no page markup is appended to the
            // PDF bytes.
            this.Page.Response.End();
        }

        /// <summary>
        /// Drops double quotes, backslashes and control characters so the name fits inside the
        /// quoted filename parameter; for example Rep"ort\1 becomes Report1. Null or empty input
        /// comes back unchanged, and a null name yields the header filename .pdf.
        /// </summary>
        private static string ToHeaderFileName(string name)
        {
            if (string.IsNullOrEmpty(name)) return name;
            StringBuilder sb = new StringBuilder(name.Length);
            foreach (char c in name)
            {
                if (c == '"' || c == '\\' || char.IsControl(c)) continue;
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
