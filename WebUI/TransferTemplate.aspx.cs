/*
 * Serves smart template download and upload for one page. Page_Load requires a UserId in session.
 * When "mode" is download, or is missing since Download is the enum default, it writes the posted
 * Base64 template XML back as an attachment. On postback btnImport_Click hands the uploaded XML to
 * NewTemplateProcess and, on success, stores the new template's id in session.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using IXMEBEX.Aurora.Shared;
using AuroraTemplate;

public partial class TransferTemplate : System.Web.UI.Page
{
    #region enums
    public enum OperationModes
    {
        Download,
        Import
    }
    #endregion

    #region private members
    public OperationModes opMode;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["UserId"] != null)
        {
            GetOperation();
            switch (opMode)
            {
                case OperationModes.Download:
                    DownloadTemplateToFile();
                    break;

                case OperationModes.Import:
                    break;
            }
        }
        else
        {
            throw new Exception("Not a valid session");
        }

    }

    private void GetOperation()
    {
        if (Request.QueryString["mode"] != null && Request.QueryString["mode"].ToString().Length > 0)
        {
            if (Request.QueryString["mode"].ToString().ToLower().Equals("download"))
            {
                opMode = OperationModes.Download;
            }

            if (Request.QueryString["mode"].ToString().ToLower().Equals("import"))
            {
                opMode = OperationModes.Import;
            }
        }
    }

    #region download template
    /// <summary>
    /// The posted "data" is Base64-decoded into XML, which is deserialized only to get the name for
    /// the file name; the decoded text itself is written. Any failure is swallowed by the empty
    /// catch, and the page renders normally.
    /// </summary>
    private void DownloadTemplateToFile()
    {
        /// ---- kick off the download
        NameValueCollection collection = Request.Form;
        string data = string.Empty;
        try
        {
            if (!string.IsNullOrEmpty(collection["data"]))
            {
                data = collection["data"];
                data = data.FromBase64String();
            }

            AuroraTemplate.Template template = data.XmlDeserialize<AuroraTemplate.Template>();
            Response.ContentType = "text/xml";
            Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + template.name.Replace(".", "_") + ".xml\"");
            Response.Write(data);
            // Mono's Response.End lets the page go on rendering: what is flushed is the whole file.
            Response.Flush();
            Response.SuppressContent = true;
            Response.End();
        }
        catch { }
    }
    #endregion

    #region import template
    protected void btnImport_Click(object sender, EventArgs e)
    {
        if (fileUpload.PostedFile != null && fileUpload.FileName.Length > 0)
        {
            if (fileUpload.FileName.ToLower().EndsWith(".xml"))
            {
                bool res = true;
                try
                {
                    string xmlTemplateString = new System.IO.StreamReader(fileUpload.PostedFile.InputStream).ReadToEnd();
                    IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess objProcess = new IXMEBEX.Aurora.Web.Business.Logic.NewTemplateProcess();

                    List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError> errors;
                    int userId = int.Parse(Session["UserId"].ToString());

                    // Success needs both a true result and an empty validation error list. The
                    // user id is parsed from session, and a failure there lands in the empty
                    // catch, leaving the label unchanged.
                    res = objProcess.ImportTemplate(xmlTemplateString, out errors, userId);
                    res &= errors.Count == 0;

                    if (res)
                    {
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.LoadXml(xmlTemplateString);
                        // ChildNodes[1] is the second top-level node, which is the root element
                        // when an XML declaration comes first. Its name attribute is used to find
                        // the imported template among all smart templates by exact name.
                        string templateName = doc.ChildNodes[1].Attributes["name"].Value;

                        var importedtemplates = objProcess.GetAllSmartTemplates();
                        var newTemplates = importedtemplates.Find(p => p.Name == templateName);
                        string templateID = newTemplates.Id;

                        lblConfirmation.Text = "Template has been imported successfully.";
                        Session["TransferTemplateImportID"] = templateID;
                    }
                    else
                    {
                        lblConfirmation.Text = "Template is not valid";
                    }
                }
                catch (Exception) { }
            }
        }
    }
    #endregion
}
