/*
 * Sends the offline activation data stored in session to the browser as a downloadable XML file
 * named license_request.xml, then blanks that session value so a repeat load skips the download.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXMEBEX.Aurora.Shared;
using System.Xml.Serialization;

public class SaveLicenseRequest : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["offlineActivationdata"] != null && Session["offlineActivationdata"].ToString() != String.Empty)
        {
            Response.ContentType = "text/xml";
            Response.AppendHeader("Content-Disposition", "attachment; filename=\"license_request.xml\"");
            Response.Write(Session["offlineActivationdata"]);
            // This must run before Response.End, which stops the rest of the request.
            Session["offlineActivationdata"] = string.Empty;
            Response.End();
       }
    }
}
