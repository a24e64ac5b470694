/*
 * Returns the print preview of a template as raw output. On first load with an id query value, it
 * asks TemplatePresenter for the preview XML of that print setting and writes it in place of the
 * page content, as plain text when type is simple.
 */
using System;
using IXMEBEX.Aurora.Web.Business.Presenter;
using System.Web;

namespace IXMEBEX.Aurora.Web
{
    public partial class templatePrintPreview : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["id"] != null)
                {
                    string id = string.Empty;
                    string output = string.Empty;
                    string templateId = string.Empty;
                    string deviceSerial = string.Empty;
                    string deviceModule = string.Empty;
                    string deviceVersion = string.Empty;
                    int printSettingId = -1;
                    string printType = Request.QueryString["type"];
                    // A non-numeric id leaves printSettingId at 0, TryParse's failure value, which
                    // passes the check below; only negative numbers reach the invalid-template
                    // branch.
                    int.TryParse(Request.QueryString["id"].ToString(), out printSettingId);
                    if (printSettingId > -1)
                    {
                        output = "<div style='font-family:Arial;'>";

                        // The comparison ignores case, so Simple or SIMPLE also selects plain-text
                        // output.
                        bool printAsSimpleHttpMessage = (printType != null && printType.Equals("simple", StringComparison.OrdinalIgnoreCase));
                        if (printAsSimpleHttpMessage)
                        {
                            //Issue: Remove Print trigger by auto refresh when chrome extension is installed
                            Response.ClearHeaders();
                            Response.ContentType = "text/plain";
                            Response.AppendHeader("Content-Disposition", "none");
                        }

                        TemplatePresenter printProcess = new TemplatePresenter();
                        output = printProcess.GetTemplatePrintPreviewXml(printSettingId, printType);
                        // ClearContent drops anything already buffered, so the response body holds
                        // only the preview output.
                        Response.ClearContent();
                        Response.Write(output);
                    }
                    else
                    {
                        Response.Write("<xml>Not a valid template</xml>");
                    }
                }
            }
        }
    }
}
