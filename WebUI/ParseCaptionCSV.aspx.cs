/*
 * Shows a job's caption CSV as an HTML table in a label. The job id and the id query values locate
 * CaptionFile_<id>.csv beside the job's report XML. Each line is split on '|', and only lines with
 * exactly six fields become rows, showing fields 3 and 5 HTML-encoded. A read failure replaces the
 * table with a message naming the path.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IXMEBEX.Aurora.Web.Business.Presenter;

public partial class ParseCaptionCSV : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string filePath = string.Empty;

        string jobid = string.Empty;
        string hearingkey = string.Empty;

        if (Request.QueryString["jobid"] != null)
        {
            jobid = Request.QueryString["jobid"].ToString();
        }

        if (Request.QueryString["id"] != null)
        {
            hearingkey = Request.QueryString["id"].ToString();
        }



        string content = string.Empty;

        // Both query values must be non-empty, otherwise the presenter is never called.
        if (!string.IsNullOrEmpty(jobid) && !string.IsNullOrEmpty(hearingkey))
        {

            AuroraVerifierPresenter objAuroraVerifier = new AuroraVerifierPresenter();
            filePath = objAuroraVerifier.GetReportXmlPath(jobid);
            // For example, ".../job/Report.xml" and id 7 give ".../job\CaptionFile_7.csv". The
            // Replace matches only the exact, case-sensitive "/Report.xml".
            filePath = filePath.Replace("/Report.xml", "");
            filePath = filePath + "\\CaptionFile_"+hearingkey+".csv";
            try
            {
                // An id containing any character invalid in a file name, path separators included,
                // jumps to the catch before any read.
                if (hearingkey.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                {
                    throw new System.IO.FileNotFoundException();
                }
                string[] lines = System.IO.File.ReadAllLines(filePath);
                // An empty file leaves content empty, so the label renders nothing.
                if (lines.Length > 0)
                {
                    content += "<TABLE border=\"0\" cellpadding=\"5\" cellspacing=\"1\"" + "style=\"border: 2px single black;\">";
                    content += "<TR><TD> </TD></TR>";
                    content += "<TR><TD>PTS</TD>" + "<TD>Caption</TD></TR>";

                    foreach (string csvString in lines)
                    {
                        string[] words = csvString.Split('|');
                        // Lines with any other field count are dropped without notice. For
                        // example, "a|b|c" produces no row.
                        if (words.Count() == 6)
                        {
                            content += "<TR><TD>" + HttpUtility.HtmlEncode(words[3]) + "</TD>" + "<TD>" + HttpUtility.HtmlEncode(words[5]) + "</TD></TR>";
                        }
                    }

                    content += "</TABLE>";
                }
            }
            catch
            {
                // The presenter call sits outside the try, so its exceptions are not turned into
                // this message.
                content = "Unable to open file: " + HttpUtility.HtmlEncode(filePath);
            }
        }
        else
        {
            content = "Unable to open file: due to no parameters found";
        }
        // Text is set without encoding so the built table renders as markup. The fields were
        // already encoded one by one.
        this.lblContent.Text = content;
    }
}
