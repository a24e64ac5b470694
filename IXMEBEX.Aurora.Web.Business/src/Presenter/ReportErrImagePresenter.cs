/*
 * Gets a job's error image from ReportProcess, passing the caller's byte array by ref so the call
 * can replace it.
 */
using System.Drawing;
using IXMEBEX.Aurora.Web.Business.Logic;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class ReportErrImagePresenter
    {
        public Image GetErrorImage(string jobId, string imageId, ref byte[] imageArray)
        {
            return ReportProcess.Instance.GetErrorImage(jobId, imageId, ref imageArray);
        }
    }
}
