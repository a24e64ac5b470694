/*
 * On first load, the page shows one of two file selector controls, chosen by a browser control
 * mode setting. The static web method decodes a path and has the presenter fill an in-memory grid
 * and two structure flags from it. It then saves a job using that grid, those flags, a folder and
 * parent path split from the input, and the session user. The grid and label are never rendered;
 * they only carry data and error text between the two presenter calls. FillContainerStrems must
 * run before SaveJob, because SaveJob consumes what it produces.
 */
using System;
using System.IO;
using System.Web;
using System.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Business.Logic;
using System.Web.Services;

public partial class GenerateOutputTemplate : System.Web.UI.Page
{
    AddJobPresenter objAddJobPresenter = new AddJobPresenter();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!IsPostBack)
            {
                // A mode of "0" shows fileSelector; any other value shows cfileSelector.
                if (CommonProcess.Instance.GetBrowserControlMode().Equals("0"))
                    fileSelector.Visible = true;
                else
                    cfileSelector.Visible = true;
            }
        }
    }

    [WebMethod]
    public static string GenOutputTemplate(string pathString)
    {
        pathString = HttpUtility.UrlDecode(pathString);
        Label lblError = new Label();
        AddJobPresenter objAddJobPresenter = new AddJobPresenter();
        string returnString = string.Empty;
        GridView gvwSource = new GridView();

        string isTestStructFound = "No";
        string isPaymentStructFound = "No";

        // This runs even when pathString is empty, before the empty check below; the two flags
        // start as "No" and may be changed through ref.
        objAddJobPresenter.FillContainerStrems(pathString, gvwSource, true, ref isTestStructFound, ref isPaymentStructFound);           

        string errorOccured = string.Empty;
        string path = string.Empty;
        string folderName = string.Empty;
        string physicalpath = ConfigurationManager.AppSettings["ReportFolderPath"];
        if (pathString != "")
        {
            folderName = System.IO.Path.GetFileName(pathString);
            // Example: "C:\data\jobs" gives folderName "jobs" and path "C:\data\", with the
            // trailing separator kept.
            path = pathString.Remove(pathString.Length - folderName.Length);
            // Session["UserId"] must be set, or ToString throws; any error SaveJob reports comes
            // back in lblError.Text.
            objAddJobPresenter.SaveJob(HttpContext.Current.Session["UserId"].ToString(), "0", path, folderName, physicalpath, gvwSource, lblError, true, isTestStructFound, isPaymentStructFound);
            errorOccured = lblError.Text;
        }
        else
        {
            returnString = "The given path's format is not supported.";
        }
        // Error text from SaveJob takes precedence; the success message is used only when no error
        // or format message was set.
        if (errorOccured != "")
        {
            returnString = errorOccured;
        }
        else if (returnString == string.Empty)
        {
            // Generate template operation added successfully.
            returnString = "Generate template operation added successfully.";
        }
        return returnString;
    }

    protected void btnAddJob_Click(object sender, EventArgs e)
    {

    }
}
