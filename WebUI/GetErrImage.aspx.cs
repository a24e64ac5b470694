/*
 * Streams one stored error image as a JPEG. Both the jobId and imageId request values must be
 * present, and ReportErrImagePresenter then fills a byte array that becomes the whole response. A
 * request missing either value, or whose lookup throws, ends without any image bytes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IXMEBEX.Aurora.Web.Business.Presenter;

namespace WebUI
{
    /// <summary>
    /// Class GetErrImage.aspx.cs
    /// </summary>
    public partial class GetErrImage : System.Web.UI.Page
    {
        #region Methods
        /// <summary>
        /// Loads page
        /// </summary>
        /// <param name="sender">Event occured by</param>
        /// <param name="e">Specifies event data for the page</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["jobId"] != null && Request["imageId"] != null)
            {
                // GetErrorImage receives this by ref, so it can hand back the image bytes in it.
                byte[] imageBytes = new byte[0];
                string jobId = Request["jobId"];
                string imageId = Request["imageId"];
                try
                {
                    objErrImage = new ReportErrImagePresenter();
                    objErrImage.GetErrorImage(jobId, imageId, ref imageBytes);

                    Response.ContentType = "image/JPEG";
                    Response.BinaryWrite(imageBytes);
                    // Ending the response here stops normal page rendering from appending markup
                    // after the image bytes.
                    Response.End();
                }
                catch
                {
                }
            }
        }
        #endregion
        #region Variables
        private ReportErrImagePresenter objErrImage;
        #endregion
    }
}
