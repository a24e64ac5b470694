/*
 * Streams profiles, smart templates and template archives to the browser as downloads, and imports
 * uploaded template files. Page_Load requires Session["UserId"], then reads the mode, type and
 * base64string query values into public fields that DownloadProfileToFile reads, so those three
 * readers must run before it. In download mode the posted "data" form field carries either profile
 * XML, a template name or a smart template id, and the response is flushed and ended once the
 * attachment is written. Imports run from btnImport_Click, which sends .zip files to
 * TemplatePresenter and smart-template .xml files through two structural checks to
 * NewTemplateProcess, collecting one error block per failed file. The profile, template-XML and
 * EBU import helpers each return a message string and store the new id in session on success.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data;
using System.Collections.Specialized;
using System.Linq;
using AuroraProfile;
using System.Xml.Serialization;
using System.IO;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Logic;
using System.Xml;
using FimsEbu;

/// <summary>
/// This class is responsible for import and export profiles and templates XML files
/// </summary>
public partial class ImportTemplateDialog : System.Web.UI.Page
{
    #region Constants

    /// <summary>
    /// SuccessMsg is shown only when every posted file imports; ErrorMsg takes "is" or "are" and
    /// then the comma-joined failed names, so two failures give "Files failed to import are a.xml,
    /// b.zip." followed by the per-file details.
    /// </summary>
    private const string SuccessMsg = "Template(s) imported successfully.";
    private const string ErrorMsg = "Files failed to import {0} {1}.\n";
    private const string ErrorInvalidXml = "The File {0} is not a valid xml file.";
    private const string ErrorImportFailed = "Failed to import template {0}";

    #endregion

    #region Enums

    /// <summary>
    /// Specifies what the screen should do
    /// </summary>
    public enum OperationModes
    {
        Download,
        Import
    }
    #endregion

    #region Protected Methods

    /// <summary>
    /// Runs on every request, including the postback that raises btnImport_Click, so a missing
    /// Session["UserId"] stops downloads and imports alike with an exception. The query string is
    /// parsed first because DownloadProfileToFile reads opMode, profileType, isSmartTemplateType
    /// and isDataBase64String.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {

        if (Session["UserId"] != null)
        {
            GetOperation();
            GetProfileType();
            GetArgumentType();

            switch (opMode)
            {
                case OperationModes.Download:
                    DownloadProfileToFile();
                    break;
                // Import mode does nothing at load time; the work happens in btnImport_Click once
                // the user posts files.
                case OperationModes.Import:
                    break;
                default:
                    break;
            }

            // Default view: confirmation label shown and error box hidden, until an import reports
            // failures.
            lblConfirmation.Visible = true;
            errorTextBox.Visible = false;
        }
        else
        {
            throw new Exception("Not a valid session");
        }
    }

    /// <summary>
    /// Set only by GetOperation; when mode is absent or matches neither word, opMode keeps its
    /// default value, Download, because that is the first enum member.
    /// </summary>
    public OperationModes opMode;
    public bool isDataBase64String = false;
    public bool isSmartTemplateType = false;
    /// <summary>
    /// get operation type and save that to private variable
    /// </summary>
    private void GetOperation()
    {
        // Matching goes through ToLower, so "Download" and "DOWNLOAD" both select download mode.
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


    /// <summary>
    /// Set only when type names one of the five profile kinds; "smarttemplate" sets
    /// isSmartTemplateType instead and leaves profileType as it was.
    /// </summary>
    public ProfileType profileType;
    /// <summary>
    /// get profile type and make sure that profile type values are same between Java and c#
    /// </summary>
    private void GetProfileType()
    {
        // Reset first so the flag reflects only this request's type value.
        isSmartTemplateType = false;
        if (Request.QueryString["type"] != null && Request.QueryString["type"].ToString().Length > 0)
        {
            if (Request.QueryString["type"].ToString().ToLower().Equals("default"))
            {
                profileType = ProfileType.DefaultConditions;
            }
            if (Request.QueryString["type"].ToString().ToLower().Equals("fileread"))
            {
                profileType = ProfileType.FileReadConditions;
            }
            if (Request.QueryString["type"].ToString().ToLower().Equals("audio"))
            {
                profileType = ProfileType.AudioLayoutReporting;
            }
            if (Request.QueryString["type"].ToString().ToLower().Equals("qctests"))
            {
                profileType = ProfileType.QCTests;
            }
            if (Request.QueryString["type"].ToString().ToLower().Equals("template"))
            {
                profileType = ProfileType.Template;
            }
            if (Request.QueryString["type"].ToString().ToLower().Equals("smarttemplate"))
            {
                isSmartTemplateType = true;
            }

        }
    }

    /// <summary>
    /// Sets isDataBase64String only when base64string equals "true" ignoring case; any other value,
    /// or none, leaves it false.
    /// </summary>
    private void GetArgumentType()
    {
        isDataBase64String = false;
        if (Request.QueryString["base64string"] != null && Request.QueryString["base64string"].ToString().Length > 0)
        {
            if (Request.QueryString["base64string"].ToString().ToLower().Equals("true"))
            {
                isDataBase64String = true;
            }
        }
    }
    /// <summary>
    /// call this function to convert XML data to profile data of the same type as profile node demands with File output
    /// </summary>
    private void DownloadProfileToFile()
    {
        NameValueCollection nameValueCollection = Request.Form;
        string fileData = string.Empty;
        byte[] fileByteData = null;
        bool isTemplateProfileDownload = false;
        string name = string.Empty;
        try
        {
            // Only a non-empty "data" field is read; when isDataBase64String is false the value
            // goes through ConvertBase64StringToUTF8String, and when it is true the posted text is
            // used as is.
            if (!string.IsNullOrEmpty(nameValueCollection["data"]))
            {
                fileData = nameValueCollection["data"];
                if (!isDataBase64String)
                {
                    fileData = StringExtensions.ConvertBase64StringToUTF8String(fileData);
                }
            }
            if (isSmartTemplateType)
            {
                NewTemplateProcess templateProcess = new NewTemplateProcess();
                int templateId_temp = -1;
                string templateInfo = fileData;
                // For smart templates the data must parse as an integer template id; if it does
                // not, nothing is written and the page renders normally.
                bool isParsed = int.TryParse(templateInfo, out templateId_temp);
                if (isParsed)
                {
                    string content = templateProcess.GetXMLForCurrenttemplate(templateId_temp);
                    string nameInSt = GetSmartTemplateName(content);
                    // Falls back to a name built from the posted id when the generated XML has no
                    // SmartTemplate name attribute, so id 12 gives "SmartTempalte_12".
                    name = nameInSt ?? ("SmartTempalte_" + templateInfo);
                    Response.ContentType = "text/xml";
                    // Dots become underscores so the attachment keeps a single extension, e.g.
                    // "QC.v2" downloads as "QC_v2.xml".
                    Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + name.Replace(".", "_") + ".xml\"");
                    Response.Write(content);

                    // Mono's Response.End lets the page go on rendering: what is flushed is the whole file.
                    Response.Flush();
                    Response.SuppressContent = true;
                    Response.End();
                }
            }
            else
            {
                // For the four XML profile kinds the data is deserialized only to read its name
                // for the file name; the posted XML itself is written back unchanged. A
                // deserialization failure lands in the empty catch and nothing is sent.
                switch (profileType)
                {
                    case ProfileType.DefaultConditions:
                        AuroraProfile.DefaultConditions.Template template = fileData.XmlDeserialize<AuroraProfile.DefaultConditions.Template>();
                        name = template.name;
                        break;
                    case ProfileType.FileReadConditions:
                        AuroraProfile.FileReadConditions.Template template1 = fileData.XmlDeserialize<AuroraProfile.FileReadConditions.Template>();
                        name = template1.name;
                        break;
                    case ProfileType.AudioLayoutReporting:
                        AuroraProfile.AudioLayout.Template template2 = fileData.XmlDeserialize<AuroraProfile.AudioLayout.Template>();
                        name = template2.name;
                        break;
                    case ProfileType.QCTests:
                        AuroraProfile.QCTests.Template template3 = fileData.XmlDeserialize<AuroraProfile.QCTests.Template>();
                        name = template3.name;
                        break;
                    // Here the data is the template name itself, and the presenter supplies the
                    // archive bytes for it.
                    case ProfileType.Template:
                        TemplatePresenter templatePresenter = new TemplatePresenter();
                        name = fileData;
                        fileByteData = templatePresenter.GetTemplateZipBytes(name);
                        isTemplateProfileDownload = true;
                        break;
                    default:
                        break;
                }

                if (isTemplateProfileDownload)
                {
                    // When no archive bytes come back, no download is written and the page renders
                    // normally.
                    if (fileByteData != null)
                    {
                        Response.ClearContent();
                        Response.Clear();
                        Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + name.Replace(".", "_") + ".zip\"");
                        Response.ContentType = "application/zip";
                        Response.BinaryWrite(fileByteData);
                        // Mono's Response.End lets the page go on rendering: what is flushed is the whole file.
                        Response.Flush();
                        Response.SuppressContent = true;
                        Response.End();
                    }
                }
                else
                {
                    Response.ContentType = "text/xml";
                    Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + name.Replace(".", "_") + ".xml\"");

                    Response.Write(fileData);

                    // Mono's Response.End lets the page go on rendering: what is flushed is the whole file.
                    Response.Flush();
                    Response.SuppressContent = true;
                    Response.End();
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Read template name from converted smart template
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    private string GetSmartTemplateName(string xml)
    {

        // Returns the name attribute of the first SmartTemplate element anywhere in the document,
        // or null when the XML cannot be parsed or has no such attribute; that null is what
        // selects the fallback name in DownloadProfileToFile.
        string templateName = null;
        try
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Clearing XmlResolver keeps LoadXml from fetching external DTDs or entities the
            // document refers to.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);
            XmlAttribute nameAttr = (XmlAttribute)xmlDoc.SelectSingleNode("//SmartTemplate/@name");


            if (nameAttr != null)
            {
                templateName = nameAttr.Value;
            }
        }
        catch (Exception)
        {

        }
        return templateName;
    }

    /// <summary>
    /// call this function to convert XML data to profile data of the same type as profile node demands
    /// </summary>
    private string ImportProfile(string fileContent)
    {
        // Round-trips the content through the profile kind's serializable class, which checks its
        // shape and produces the XML that is stored, then saves it as a new profile named after
        // the template's name. Any exception, including a deserialization failure, becomes a
        // "Profile is not valid" message.
        ProfilePresenter profilePresenter = new ProfilePresenter();

        try
        {
            string currentConditionNode = string.Empty;
            string currentConditionData = string.Empty;

            // Kinds without a case here leave both the profile name and the data as empty strings.
            switch (profileType)
            {
                case ProfileType.DefaultConditions:
                    AuroraProfile.DefaultConditions.Template template = fileContent.XmlDeserialize<AuroraProfile.DefaultConditions.Template>();
                    currentConditionNode = template.name;
                    currentConditionData = template.xmlSerialize();
                    break;
                case ProfileType.FileReadConditions:
                    AuroraProfile.FileReadConditions.Template template1 = fileContent.XmlDeserialize<AuroraProfile.FileReadConditions.Template>();
                    currentConditionNode = template1.name;
                    currentConditionData = template1.xmlSerialize();
                    break;
                case ProfileType.AudioLayoutReporting:
                    AuroraProfile.AudioLayout.Template template2 = fileContent.XmlDeserialize<AuroraProfile.AudioLayout.Template>();
                    currentConditionNode = template2.name;
                    currentConditionData = template2.xmlSerialize();
                    break;
                case ProfileType.QCTests:
                    //Import Old format of tests i.e 1.2.1.9 and lower
                    string strSmartTemplateXml = string.Empty;
                    // When OrganizeOldTests returns true, the XML it writes into
                    // strSmartTemplateXml replaces the content before deserialization.
                    bool isSmartTemplateType = profilePresenter.OrganizeOldTests((int)profileType, fileContent, ref strSmartTemplateXml);
                    if (isSmartTemplateType)
                    {
                        fileContent = strSmartTemplateXml;
                    }

                    AuroraProfile.QCTests.Template template3 = fileContent.XmlDeserialize<AuroraProfile.QCTests.Template>();
                    currentConditionNode = template3.name;
                    currentConditionData = template3.xmlSerialize();
                    break;
            }

            // An existing name is refused with a message rather than overwritten.
            bool bProfileExists = profilePresenter.CheckProfileNameExists(currentConditionNode);

            int NewProfileId = 0;
            if (!bProfileExists)
            {
                string errorMessage = string.Empty;
                if (profilePresenter.SaveProfile(0, currentConditionNode, true, (int)profileType, currentConditionData,
                                                 ref NewProfileId, ref errorMessage))
                {



                    // The new profile id is kept in Session["TransferProfileImportId"].
                    Session["TransferProfileImportId"] = NewProfileId;
                    return "Profile has been imported successfully.";
                }
                else
                {
                    return "Error: " + errorMessage;
                }
            }
            else
            {
                return "Profile '" + currentConditionNode + "' is already exist.";
            }
        }
        catch (Exception exp)
        {
            return "Profile is not valid. Error: " + exp.Message;
        }
    }

    /// <summary>
    /// call this function to convert XML data to template data of the same type as template demands
    /// </summary>
    private string ImportTemplateXml(string fileContent)
    {
        // Checks the template's four branch references against stored profiles, replaces absent
        // branches with empty ones, and saves the template with the resolved profile ids. The
        // first branch whose named profile is not found stops the import with a message asking the
        // user to import that branch first.
        TemplatePresenter templatePresenter = new TemplatePresenter();

        try
        {
            AuroraProfile.Template.Template template = fileContent.XmlDeserialize<AuroraProfile.Template.Template>();
            string name = template.name;

            bool bTemplateExists = templatePresenter.CheckTemplateNameExists(name);

            int templateId = 0;
            if (!bTemplateExists)
            {
                // A template without a Branches section is rejected, after the duplicate-name
                // check.
                if (template.Branches != null)
                {
                    string fileName = string.Empty;
                    int DefaultConditionsId = 0;
                    if (template.Branches.DefaultConditions != null)
                    {
                        fileName = template.Branches.DefaultConditions.file;
                        // CheckInternalProfileExists strips path and extension and returns the
                        // profile id; an empty reference counts as existing with id 0, and the
                        // branch file is then blanked. Example: "Branches/Default.xml" resolves to
                        // profile "Default"; if its id is 7, the branch keeps its file and 7 is
                        // passed to SaveTemplate.
                        if (CheckInternalProfileExists(ref fileName, ref DefaultConditionsId))
                        {

                            if (DefaultConditionsId == 0)
                            {
                                template.Branches.DefaultConditions.file = string.Empty;
                            }
                        }
                        else
                        {
                            // fileName already holds the stripped profile name here, so the
                            // message shows "Default" rather than the path.
                            return "Branch with name '" + fileName + "' doesn't exist. Import it first from branch editor page please.";
                        }
                    }
                    else
                    {
                        // An absent branch becomes an empty one, so the serialized template
                        // carries all four branch elements.
                        template.Branches.DefaultConditions = new AuroraProfile.Template.branch();
                        template.Branches.DefaultConditions.file = string.Empty;
                    }
                    // Same resolution as for DefaultConditions, applied to the audio layout
                    // branch.
                    int AudioLayoutAndReportingId = 0;
                    if (template.Branches.AudioLayoutAndReporting != null)
                    {
                        fileName = template.Branches.AudioLayoutAndReporting.file;
                        if (CheckInternalProfileExists(ref fileName, ref AudioLayoutAndReportingId))
                        {
                            if (AudioLayoutAndReportingId == 0)
                            {
                                template.Branches.AudioLayoutAndReporting.file = string.Empty;
                            }
                        }
                        else
                        {
                            return "Branch with name '" + fileName + "' doesn't exist. Import it first from branch editor page please.";
                        }
                    }
                    else
                    {
                        template.Branches.AudioLayoutAndReporting = new AuroraProfile.Template.branch();
                        template.Branches.AudioLayoutAndReporting.file = string.Empty;
                    }

                    // Same resolution, applied to the file-read branch.
                    int FileReadConditionsId = 0;
                    if (template.Branches.FileReadConditions != null)
                    {
                        fileName = template.Branches.FileReadConditions.file;
                        if (CheckInternalProfileExists(ref fileName, ref FileReadConditionsId))
                        {
                            if (FileReadConditionsId == 0)
                            {
                                template.Branches.FileReadConditions.file = string.Empty;
                            }
                        }
                        else
                        {
                            return "Branch with name '" + fileName + "' doesn't exist. Import it first from branch editor page please.";
                        }
                    }
                    else
                    {
                        template.Branches.FileReadConditions = new AuroraProfile.Template.branch();
                        template.Branches.FileReadConditions.file = string.Empty;
                    }

                    // Same resolution, applied to the QC tests branch.
                    int QCTestsId = 0;
                    if (template.Branches.QCTests != null)
                    {
                        fileName = template.Branches.QCTests.file;
                        if (CheckInternalProfileExists(ref fileName, ref QCTestsId))
                        {
                            if (QCTestsId == 0)
                            {
                                template.Branches.QCTests.file = string.Empty;
                            }
                        }
                        else
                        {
                            return "Branch with name '" + fileName + "' doesn't exist. Import it first from branch editor page please.";
                        }
                    }
                    else
                    {
                        template.Branches.QCTests = new AuroraProfile.Template.branch();
                        template.Branches.QCTests.file = string.Empty;
                    }

                    // Serialized only after the branch edits, so blanked and added branches are
                    // what gets stored.
                    string currentTemplateData = template.xmlSerialize();

                    string errorMessage = string.Empty;
                    // The ids go in the order audio, default, QC, file-read, which differs from
                    // the order the branches are checked above.
                    if (templatePresenter.SaveTemplate(0, name, true, currentTemplateData, AudioLayoutAndReportingId, DefaultConditionsId, QCTestsId, FileReadConditionsId, ref templateId, ref errorMessage))
                    {
                        // The new template id is kept in Session["TransferTemplateImportId"].
                        Session["TransferTemplateImportId"] = templateId;

                        return "Template has been imported successfully.";
                    }
                    else
                    {
                        return "Error: " + errorMessage;
                    }
                }
                return "Template branches section is empty. Invalid template format.";
            }
            else
            {
                return "Template '" + name + "' is already exist.";
            }
        }
        catch (Exception exp)
        {
            return "Template is not valid. Error: " + exp.Message;
        }
    }


    /// <summary>
    /// Call this function to check whether profile name exist in database.
    /// </summary>
    /// <param name="fileName">
    /// relative path including filename
    /// </param>
    /// <param name="profileId">
    /// Id of profile e.g. Default Behaviour => 3, FileRead Behaviour => 5
    /// </param>
    /// <returns>if return true means profile name is exist otherwise not (means not exist)</returns>
    private bool CheckInternalProfileExists(ref string fileName, ref int profileId)
    {
        // If Trim or GetFileNameWithoutExtension throws, for example on a null reference,
        // profileName stays empty and the reference is treated as absent: id 0 and true. A
        // non-empty name counts as existing only when GetProfileIdByName returns a non-zero id.
        bool bFileNameExists = false;
        string profileName = string.Empty;
        try
        {
            profileName = Path.GetFileNameWithoutExtension(fileName.Trim());
        }
        catch
        {
        }
        if (!string.IsNullOrEmpty(profileName))
        {
            ProfilePresenter profilePresenter = new ProfilePresenter();
            profileId = profilePresenter.GetProfileIdByName(profileName);
            bFileNameExists = profileId == 0 ? false : true;
        }
        else
        {
            profileId = 0;
            bFileNameExists = true;
        }
        //send back the profile name only as this will be used by framework
        //to store this in the app config xml file
        fileName = profileName;
        return bFileNameExists;
    }
    #endregion


    /// <summary>
    /// Imports every posted file independently, so one failure does not stop the rest, then shows
    /// either the success label or an error box listing each failed file with its reason.
    /// </summary>
    protected void btnImport_Click(object sender, EventArgs e)
    {
        lblConfirmation.Text = string.Empty;
        lblConfirmation.Visible = true;
        errorTextBox.Text = string.Empty;
        errorTextBox.Visible = false;

        // invalidTemplateFiles gathers failed names for the summary line, while sb gathers the
        // detail block for each one.
        List<string> invalidTemplateFiles = new List<string>();
        // Mono's FileUpload has no PostedFiles: the request's files (this form posts only fileUpload's) stand in.
        IList<HttpPostedFile> posteFiles = Enumerable.Range(0, Request.Files.Count).Select(i => Request.Files[i]).Where(f => f.FileName.Length > 0).ToList();
        // Empty file inputs are dropped by the name-length filter; if nothing remains, the handler
        // ends with the label cleared.
        if (posteFiles != null && posteFiles.Count > 0)
        {
            StringBuilder sb = new StringBuilder();
            TemplatePresenter templatePresenter = new TemplatePresenter();
            NewTemplateProcess templateProcessor = new NewTemplateProcess();
            // The session user id is parsed once and passed to NewTemplateProcess.ImportTemplate
            // for every file.
            int loggedInUserID = int.Parse(Session["UserId"].ToString());
            bool isValid = false;
            foreach (HttpPostedFile fl in posteFiles)
            {
                // Reset per file so an earlier success does not carry over.
                isValid = false;
                string error = "";
                try
                {
                    // Extension checks ignore case; a file ending in neither .zip nor .xml skips
                    // both branches and fails with the generic ErrorImportFailed text.
                    if (fl.FileName.ToLower().EndsWith(".zip"))
                    {
                        byte[] zippedData = ReadBytes(fl.InputStream);
                        // The whole archive is read into memory; the presenter may set error
                        // through the ref argument.
                        isValid = templatePresenter.ImportTemplateWithValidation(zippedData, fl.FileName, ref error);
                    }
                    else if (fl.FileName.ToLower().EndsWith(".xml"))
                    {
                        string xmlFile = new StreamReader(fl.InputStream).ReadToEnd();
                        // IsSmartTemplate runs first and catches parse errors, and && skips
                        // isXMLTestCountValid, which does not catch, unless the XML parsed.
                        if (IsSmartTemplate(xmlFile) && isXMLTestCountValid(xmlFile))
                        {
                            bool transalationAvailable = false;
                            List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError> validationErrors;
                            transalationAvailable = templateProcessor.ImportTemplate(xmlFile, out validationErrors, loggedInUserID);
                            // The file counts as imported only when ImportTemplate returns true
                            // and the validation error list is empty.
                            transalationAvailable &= validationErrors.Count == 0;

                            isValid = transalationAvailable;
                        }
                        else
                        {
                            isValid = false;
                            error = string.Format(ErrorInvalidXml, fl.FileName);
                        }
                    }
                }
                catch (Exception exp)
                {
                    // An exception message is used only when no more specific error was set
                    // earlier.
                    if (exp.Message != null && string.IsNullOrEmpty(error))
                    {
                        error = exp.Message;
                    }
                    isValid = false;
                }

                // Each failure adds its name and one detail block closed by a dashed separator
                // line.
                if (!isValid)
                {
                    //add to the invalid template file list
                    invalidTemplateFiles.Add(fl.FileName);
                    if (!string.IsNullOrEmpty(error))
                    {
                        sb.Append(fl.FileName + " : " + error + "\n");
                    }
                    else
                    {
                        sb.Append(string.Format(ErrorImportFailed, fl.FileName) + "\n");
                    }

                    sb.Append("----------------------------------------------------------------------------------------------------------------\n");
                }
            }

            if (invalidTemplateFiles.Count == 0)
            {
                //all files have imported successfully
                lblConfirmation.Text = SuccessMsg;
                lblConfirmation.Visible = true;
                errorTextBox.Visible = false;
            }
            else
            {
                string invalidFileList = string.Join(", ", invalidTemplateFiles);
                // Chooses the verb for ErrorMsg: one failure gives "is", more give "are".
                string isAre = invalidTemplateFiles.Count == 1 ? "is" : "are";
                errorTextBox.Text = string.Format(ErrorMsg, isAre, invalidFileList) + sb.ToString();
                lblConfirmation.Visible = false;
                errorTextBox.Visible = true;
            }
        }
    }

    /// <summary>
    /// Function that will check the xml getting imported is valid.
    /// i.e the xml must have atleast two tests in any If or And condition 
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    private static bool isXMLTestCountValid(string xml)
    {
        // Walks each child of the SmartTemplate root and, within it, looks for the first And or Or
        // child; the first such group found decides the whole result, and XML with no And or Or
        // group passes.
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xml);

        foreach (XmlNode ifNode in xmlDoc.SelectNodes("/SmartTemplate/*"))
        {
            foreach (XmlNode node in ifNode.ChildNodes)
            {
                if (node.Name == "And" || node.Name == "Or")
                {
                    return getTestElementNodeCount(node);
                }
            }
        }
        return true;
    }


    /// <summary>
    /// Counts the Condition children of an And or Or node, but a nested And or Or hands the
    /// decision to that nested group and drops the count so far. Example: And(Condition, Condition)
    /// gives true; And(Condition, Or(Condition, Condition)) gives the Or's result, true;
    /// And(Condition) gives false.
    /// </summary>
    private static bool getTestElementNodeCount(XmlNode xNode)
    {
        int count = 0;
        if (xNode != null)
        {
            if (xNode.HasChildNodes)
            {
                foreach (XmlNode node in xNode.ChildNodes)
                {
                    if (node.Name.Equals("Condition"))
                    {
                        count++;
                    }

                    if (node.Name.Equals("And") || node.Name.Equals("Or"))
                    {
                        return getTestElementNodeCount(node);
                    }
                }
            }
        }
        if (count < 2)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// True only when the text parses and its root element is SmartTemplate; "/SmartTemplate" can
    /// match at most the root, so Count == 1 means the root has that name. Any parse error yields
    /// false.
    /// </summary>
    public static bool IsSmartTemplate(string xml)
    {
        try
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xml);

            XmlNodeList node = xmlDoc.SelectNodes("/SmartTemplate");
            if (node != null)
            {
                if (node.Count == 1)
                {
                    return true;
                }
            }
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Reads only the first node the reader returns; it counts only when it is an element named
    /// exactly "qat:qaTemplate", prefix included. Its qaTemplateName attribute is returned as
    /// profileName, null when absent.
    /// </summary>
    private static bool IsEbuformat(string fileData, out string profileName)
    {
        bool isValidFimsEbu = false;
        profileName = string.Empty;
        string name = string.Empty;
        XmlReader reader = XmlReader.Create(new StringReader(fileData));
        if (reader != null)
        {
            if (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    name = reader.Name;
                    profileName = reader.GetAttribute("qaTemplateName");
                }
            }
        }
        if (!string.IsNullOrEmpty(name))
        {
            if ("qat:qaTemplate".Equals(name))
            {
                isValidFimsEbu = true;
            }
        }
        return isValidFimsEbu;
    }

    /// <summary>
    /// Refuses an existing profile name, translates the EBU XML, and saves the result as a new QC
    /// tests profile. The message and transaltionSuccess report the outcome, and errorMessageList
    /// keeps the translator's per-parameter errors for the caller.
    /// </summary>
    private string ImportEbuTemplateXml(string fileData, string profileName, ref List<string> errorMessageList, out bool transaltionSuccess)
    {

        string strMessage = string.Empty;
        transaltionSuccess = false;
        try
        {
            ProfilePresenter profilePresenter = new ProfilePresenter();
            bool bProfileExists = profilePresenter.CheckProfileNameExists(profileName);
            if (!bProfileExists)
            {
                string strTranslatedXml = null;
                FimsEbuTranslator fimsebu = new FimsEbuTranslator();
                bool bSuccess = false;

                bool transApiSuccess = fimsebu.TranslateFimsEbuXML(fileData, profileName, ref strTranslatedXml, ref errorMessageList);
                if (transApiSuccess && !string.IsNullOrEmpty(strTranslatedXml))
                {
                    int newProfileId = 0;
                    string errorMessage = string.Empty;
                    bSuccess = profilePresenter.SaveProfile(0, profileName, true, (int)ProfileType.QCTests, strTranslatedXml, ref newProfileId, ref errorMessage);

                    if (bSuccess)
                    {
                        Session["TransferProfileImportId"] = newProfileId;
                        // The profile is saved even when the translator listed errors; only the
                        // message and the false flag report the partial import.
                        if (errorMessageList.Count > 0)
                        {
                            strMessage = "Profile has been imported but one or more parameters failed to import.";
                            transaltionSuccess = false;
                        }
                        else
                        {
                            strMessage = "Profile \"" + profileName + "\" has been imported successfully.";
                            transaltionSuccess = true;
                        }
                    }
                    else
                    {
                        strMessage = errorMessage;
                        transaltionSuccess = false;
                    }
                }
                else if (errorMessageList.Count > 0)
                {
                    // A failed translation with listed errors asks the user to resolve them;
                    // without any, a plain error message is returned.
                    strMessage = @"Error in importing profile. Resolve the below errors in the XML being imported and import again.";
                    transaltionSuccess = false;
                }
                else
                {
                    strMessage = @"Error in importing profile.";
                    transaltionSuccess = false;
                }
            }
            else
            {
                strMessage = "Import failed. Profile name '" + profileName + "' already exist.";
                transaltionSuccess = false;
            }
        }
        catch (Exception exp)
        {
            strMessage = "Profile is not valid. Error: " + exp.Message;
            transaltionSuccess = false;
        }
        return strMessage;
    }

    /// <summary>
    /// Copies the stream in 16 KB chunks until Read returns 0, so it does not depend on the stream
    /// reporting its length.
    /// </summary>
    private byte[] ReadBytes(Stream input)
    {
        byte[] buffer = new byte[16 * 1024];
        using (MemoryStream ms = new MemoryStream())
        {
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }
            return ms.ToArray();
        }
    }


}
