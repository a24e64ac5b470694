/*
 * Developer-only tool page that works only when the application runs with debugging enabled. On
 * first load it points the file selector at a Results.xsl path beside the application folder. The
 * update button reads that file, encodes it with ZipString and Base64, and stores it through
 * CustomReportProcess. On success it shows a ready-made SQL UPDATE script for the same content in
 * the text box. With debugging off, the controls are hidden and the update handler only writes a
 * notice.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Shared;
using System.IO;

public partial class Developer : System.Web.UI.Page
{
    /// <summary>
    /// Placeholder {0} takes the timestamp and {1} the Base64 content; the script is only
    /// displayed, never run here, and ends with a GO batch separator for SQL Server tools.
    /// </summary>
    string updateQuery = "UPDATE [Aurora].[dbo].[tbl_CustomResourceFiles] SET DateModified='{0}', Content='{1}' \nWHERE ResourceType='Results.xsl' AND Name='Default' \nGO";
    /// <summary>
    /// The quoted hyphens stay literal whatever the current culture's date separator is, and fff
    /// gives three-digit milliseconds.
    /// </summary>
    string dateFormat = "yyyy'-'MM'-'dd HH:mm:ss.fff";
    string partialFilePath = @"IXMEBEX.Aurora.SlaveController.Services\Resources\Common\Results.xsl";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (System.Web.HttpContext.Current.IsDebuggingEnabled)
        {
            this.sfsXslFilePathSelector.Visible = true;
            this.sfsXslFilePathSelector.Enabled = true;
            this.tbXslDetail.Visible = true;
            this.btnUpdateData.Visible = true;
            this.btnClearData.Visible = true;
            if (!IsPostBack)
            {
                string rootFolderPath = AppDomain.CurrentDomain.BaseDirectory;
                rootFolderPath = rootFolderPath.TrimEnd();
                // The trailing separator must be removed before GetParent, which would otherwise
                // return the application folder itself; for example C:\Site\WebUI\ becomes
                // C:\Site\WebUI, whose parent is C:\Site.
                if (rootFolderPath.EndsWith(Path.DirectorySeparatorChar.ToString())) rootFolderPath = rootFolderPath.TrimEnd(Path.DirectorySeparatorChar);
                else if (rootFolderPath.EndsWith(Path.AltDirectorySeparatorChar.ToString())) rootFolderPath = rootFolderPath.TrimEnd(Path.AltDirectorySeparatorChar);
                char cDirectorySeparatorChar = Path.DirectorySeparatorChar;
                // Falls back to the alternate separator only when the base path holds no primary
                // separator at all.
                if (!rootFolderPath.Contains(Path.DirectorySeparatorChar))
                    cDirectorySeparatorChar = Path.AltDirectorySeparatorChar;
                string parentFolderPath = Directory.GetParent(rootFolderPath).FullName + cDirectorySeparatorChar;
                string strRootFolderPath = parentFolderPath + this.partialFilePath;
                this.sfsXslFilePathSelector.Path = strRootFolderPath;
            }
        }
        else
        {
            this.sfsXslFilePathSelector.Visible = false;
            this.tbXslDetail.Visible = false;
            this.btnUpdateData.Visible = false;
            this.btnClearData.Visible = false;
        }
    }

    protected void btnUpdateXsl_Click(object sender, EventArgs e)
    {
        if (System.Web.HttpContext.Current.IsDebuggingEnabled)
        {
            tbXslDetail.Text = "";
            string strPath = sfsXslFilePathSelector.Path;
            // A path not ending in .xsl, or a file that does not exist, leaves the text box empty
            // with no message.
            if (strPath.EndsWith(".xsl"))
            {
                string strZippedString = string.Empty;
                if (File.Exists(strPath))
                {
                    using (StreamReader strReader = new StreamReader(strPath))
                    {
                        string strOutput = strReader.ReadToEnd();
                        strZippedString = Convert.ToBase64String(strOutput.ZipString()).ToString();
                        bool blnUpdated = CustomReportProcess.Instance.UpdateDefaultResultsXSL(strZippedString);
                        // When the store call reports failure, no script is shown and the text box
                        // stays empty.
                        if (blnUpdated)
                        {
                            string strFormattedDate = DateTime.Now.ToString(this.dateFormat);
                            string strUpdateSqlQuery = string.Format(this.updateQuery, strFormattedDate, strZippedString);
                            tbXslDetail.Text = strUpdateSqlQuery;
                        }
                    }
                }
            }
        }
        else
        {
            tbXslDetail.Text = "This Page is not functional.";
        }
    }

    /// <summary>
    /// Clears the box whether or not debugging is enabled.
    /// </summary>
    protected void btnClearText_Click(object sender, EventArgs e)
    {
        tbXslDetail.Text = "";
    }
}
