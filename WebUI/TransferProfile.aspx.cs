/*
 * Serves profile download and upload for one page. On each request Page_Load rejects a session
 * without a UserId, then reads the "mode", "type" and "base64string" query values into the public
 * fields. In download mode it turns the posted "data" form value into an XML or zip attachment and
 * ends the response. Import runs later in the same request, from btnImport_Click, which relies on
 * profileType having been set by Page_Load and routes the uploaded file to the template, EBU or
 * plain profile importer. A successful import leaves the new record id in session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;
using IXMEBEX.Aurora.Shared;
using AuroraProfile;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Business.Logic;

public partial class TransferProfile : System.Web.UI.Page
{    
    #region enums
    /// <summary>
    /// Chosen from the "mode" query value. Only Download makes Page_Load do any work; Import leaves
    /// Page_Load with nothing to do, so the page renders normally.
    /// </summary>
    public enum OperationModes
    {
        Download,
        Import
    }
    #endregion

    #region private members
    /// <summary>
    /// Set by GetOperation on each request. When "mode" is missing or unrecognized it keeps its
    /// default, Download, the first enum member (value 0). For example, "?type=default" alone still
    /// runs the download path.
    /// </summary>
    public OperationModes opMode;
    /// <summary>
    /// Set by GetProfileType from the "type" query value and read by the download switch and by
    /// every import path. An unmatched value leaves the field at its default.
    /// </summary>
    public ProfileType profileType;
    /// <summary>
    /// When true, the posted data is used as received. When false (the default, reset by
    /// GetArgumentType on every request), DownloadProfileToFile decodes it from Base64 before use.
    /// </summary>
    public bool isDataBase64String = false;
    #endregion

    /// <summary>
    /// In the ASP.NET page lifecycle this runs before any control event handler. The query values
    /// are therefore parsed here even on the import postback, and btnImport_Click sees the right
    /// profileType.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if(Session["UserId"] != null)
        {
            GetOperation();
            GetProfileType();
            GetArgumentType();
            // In Import mode nothing happens here; the uploaded file is processed by
            // btnImport_Click on postback.
            switch (opMode)
            {
                case OperationModes.Download:
                        DownloadProfileToFile();
                    break;
                case OperationModes.Import:
                    break;
            }

            // Reached whenever the download did not end the response, such as in import mode or
            // when DownloadProfileToFile wrote nothing.
            lblConfirmation.Visible = true;
            errorTextBox.Visible = false;
        }
        else
        {
            // Without a UserId the request fails with an exception instead of rendering, and no
            // query value is read.
            throw new Exception("Not a valid session");
        }
    }

    private void GetOperation()
    {
        // Comparisons go through ToLower, so "Download" and "DOWNLOAD" both match. The two values
        // are exclusive, so at most one assignment happens.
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

    private void GetProfileType()
    {
        // Maps the lower-cased "type" values default, fileread, audio, qctests and template to
        // ProfileType members. Any other value leaves profileType unchanged.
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
        }
    }

    private void GetArgumentType()
    {
        // Reset first so the flag reflects only this request. Only the text "true", ignoring case,
        // sets it.
        isDataBase64String = false;
        if (Request.QueryString["base64string"] != null && Request.QueryString["base64string"].ToString().Length > 0)
        {
            if (Request.QueryString["base64string"].ToString().ToLower().Equals("true"))
            {
                isDataBase64String = true;
            }
        }
    }

    #region download profile/template
    /// <summary>
    /// Builds the attachment from the posted "data" field. For the four profile types, the XML is
    /// deserialized only to read the template name for the file name, and the data string itself is
    /// written. For the Template type, the data is a template name used to fetch zip bytes.
    /// </summary>
    private void DownloadProfileToFile()
    {
        /// ---- kick off the download
        NameValueCollection collection = Request.Form;
        string data = string.Empty;
        byte[] zipBytes = null;

        // Every failure in this block, whether from decoding, deserializing or the presenter, is
        // swallowed by the empty catch at its end, and the page renders as usual.
        try
        {
            // A missing or empty field leaves data as an empty string, which then goes to
            // deserialization or to the zip lookup as is.
            if (!string.IsNullOrEmpty(collection["data"]))
            {
                data = collection["data"];

                if (!isDataBase64String)
                {
                    data = data.ConvertBase64StringToUTF8String();
                }
            }

            string profileName = string.Empty;
            bool isTemplate = false;
            switch (profileType)
            {
                case ProfileType.DefaultConditions:
                    AuroraProfile.DefaultConditions.Template defaultConditionTemplate = data.XmlDeserialize<AuroraProfile.DefaultConditions.Template>();
                    profileName = defaultConditionTemplate.name;
                    break;

                case ProfileType.FileReadConditions:
                    AuroraProfile.FileReadConditions.Template fileReadConditionTemplate = data.XmlDeserialize<AuroraProfile.FileReadConditions.Template>();
                    profileName = fileReadConditionTemplate.name;
                    break;

                case ProfileType.AudioLayoutReporting:
                    AuroraProfile.AudioLayout.Template audioLayoutTemplate = data.XmlDeserialize<AuroraProfile.AudioLayout.Template>();
                    profileName = audioLayoutTemplate.name;
                    break;

                case ProfileType.QCTests:
                    AuroraProfile.QCTests.Template qctestTemplate = data.XmlDeserialize<AuroraProfile.QCTests.Template>();
                    profileName = qctestTemplate.name;
                    break;

                // Here data is not XML: it is treated as the template name, and the zip content
                // comes from GetTemplateZipBytes.
                case ProfileType.Template:
                    TemplatePresenter trp = new TemplatePresenter();
                    profileName = data;
                    zipBytes = trp.GetTemplateZipBytes(profileName);
                    isTemplate = true;
                    break;
            }

            if (isTemplate)
            {
                // A null result writes nothing, so the page falls through to normal rendering.
                if (zipBytes != null)
                {
                    // Discards anything already buffered so the zip bytes are the whole response
                    // body.
                    Response.ClearContent();
                    Response.Clear();
                    // Dots in the name become underscores so only the added extension remains; for
                    // example, "v1.2" gives "v1_2.zip".
                    Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + profileName.Replace(".", "_") + ".zip\"");
                    Response.ContentType = "application/zip";
                    Response.BinaryWrite(zipBytes);
                    // Mono's Response.End lets the page go on rendering: what is flushed is the whole file.
                    Response.Flush();
                    Response.SuppressContent = true;
                    Response.End();
                }
            }
            else
            {
                Response.ContentType = "text/xml";
                Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + profileName.Replace(".", "_") + ".xml\"");
                // The attachment is the data string itself, not a re-serialization of the
                // deserialized object. The download therefore matches what was posted, after any
                // Base64 decoding.
                Response.Write(data);
                // Mono's Response.End lets the page go on rendering: what is flushed is the whole file.
                Response.Flush();
                Response.SuppressContent = true;
                Response.End();
            }
        }
        catch { }
    }
    #endregion

    #region import profile/template
    /// <summary>
    /// Parses the uploaded XML as the template class for profileType, takes its name, re-serializes
    /// the object and saves it as a new profile unless that name is taken. Failures inside the try
    /// come back as message strings rather than exceptions.
    /// </summary>
    private string ImportProfile(string fileContent)
    {
        ProfilePresenter profilePresenter=new ProfilePresenter();
        try
        {
            string profileName = string.Empty;
            string profileData = string.Empty;
            // The Template type is not handled here because btnImport_Click sends it to
            // ImportTemplateXml or ImportTemplateZip instead. profileData is the re-serialized
            // object, not the raw file text.
            switch (profileType)
            {
                case ProfileType.DefaultConditions:
                    AuroraProfile.DefaultConditions.Template defaultConditionTemplate = fileContent.XmlDeserialize<AuroraProfile.DefaultConditions.Template>();
                    profileName = defaultConditionTemplate.name;
                    profileData = defaultConditionTemplate.xmlSerialize();
                    break;

                case ProfileType.FileReadConditions:
                    AuroraProfile.FileReadConditions.Template fileReadConditionTemplate = fileContent.XmlDeserialize<AuroraProfile.FileReadConditions.Template>();
                    profileName = fileReadConditionTemplate.name;
                    profileData = fileReadConditionTemplate.xmlSerialize();
                    break;

                case ProfileType.AudioLayoutReporting:
                    AuroraProfile.AudioLayout.Template audioLayoutTemplate = fileContent.XmlDeserialize<AuroraProfile.AudioLayout.Template>();
                    profileName = audioLayoutTemplate.name;
                    profileData = audioLayoutTemplate.xmlSerialize();
                    break;

                case ProfileType.QCTests:
                    string processOldTestData = string.Empty;
                    // QC tests content first passes through OrganizeOldTests. When it reports old
                    // tests, the rewritten XML it returns replaces fileContent before
                    // deserializing.
                    bool hasOldTest = profilePresenter.OrganizeOldTests((int)profileType, fileContent, ref processOldTestData);
                    if (hasOldTest)
                    {
                        fileContent = processOldTestData;
                    }

                    AuroraProfile.QCTests.Template qctestTemplate = fileContent.XmlDeserialize<AuroraProfile.QCTests.Template>();
                    profileName = qctestTemplate.name;
                    profileData = qctestTemplate.xmlSerialize();
                    break;
            }

            // The name is checked before saving. A clash returns the "already exist" message and
            // nothing is saved.
            bool profileNameExists = profilePresenter.CheckProfileNameExists( profileName);

            //check if template with same name doesn't exist 
            int importedProfileId = 0;
            if (!profileNameExists)
            {
                //save template
                string errorMessage = string.Empty;
                // Passes 0 as the first argument and true as the third. On success the presenter
                // fills importedProfileId, which is kept in session under TransferProfileImportId.
                if (profilePresenter.SaveProfile(0, profileName, true, (int)profileType, profileData, ref importedProfileId, ref errorMessage))
                {
                    Session["TransferProfileImportId"] = importedProfileId;
                    return "Profile has been imported successfully.";
                }
                else
                {
                    return "Error: " + errorMessage;
                }
            }
            else
            {
                return "Profile '" + profileName + "' is already exist.";
            }
        }
        catch (Exception ex)
        {
            return "Profile is not valid. Error: " + ex.Message;
        }
    }

    /// <summary>
    /// Hands the raw zip bytes and the client file name to TemplatePresenter.ImportTemplate. The
    /// success text is returned whenever that call returns; with no try here, any exception goes up
    /// to btnImport_Click.
    /// </summary>
    private string ImportTemplateZip(byte[] fileContent, string fileName)
    {
        TemplatePresenter trp = new TemplatePresenter();
         trp.ImportTemplate(fileContent, fileName);

        return "Template has been imported successfully.";
    }

    /// <summary>
    /// Imports a template XML after resolving each of its four branch references to existing
    /// profile ids. A missing branch element is replaced with an empty one, and a blank file
    /// reference is cleared and given id 0. A named reference with no matching profile stops the
    /// import with a message naming it.
    /// </summary>
    private string ImportTemplateXml(string fileContent)
    {
        TemplatePresenter trp = new TemplatePresenter();

        try
        {
            AuroraProfile.Template.Template template = fileContent.XmlDeserialize<AuroraProfile.Template.Template>();
            string templateName = template.name;

            //check if template with same name doesn't exist 
            bool templateNameExists = trp.CheckTemplateNameExists( templateName);

            int importedTemplateId = 0;
            if (!templateNameExists)
            {
                //save template
                if (template.Branches != null)
                {
                    int fileConditionId = 0;
                    string fileName = string.Empty;
                    if (template.Branches.DefaultConditions != null)
                    {
                        fileName = template.Branches.DefaultConditions.file;
                        // On success fileConditionId holds the found id. The branch's file text
                        // keeps its original value, such as a path with an extension, while
                        // fileName now holds the stripped name used in the message.
                        if (CheckInternalProfileExists(ref fileName, ref fileConditionId))
                        {
                            // Inside the true branch, an id of 0 comes only from a blank name
                            // (file "   " trims to empty), so the reference is cleared.
                            if (fileConditionId == 0)
                            {
                                template.Branches.DefaultConditions.file = string.Empty;
                            }
                        }
                        else
                        {
                            return "Branch with name '" + fileName + "' doesn't exist. Import it first from branch editor page please.";
                        }
                    }
                    else
                    {
                        template.Branches.DefaultConditions = new AuroraProfile.Template.branch() { file = string.Empty };
                    }

                    int audioLayoutId = 0;
                    if (template.Branches.AudioLayoutAndReporting != null)
                    {
                        fileName = template.Branches.AudioLayoutAndReporting.file;
                        if (CheckInternalProfileExists(ref fileName, ref audioLayoutId))
                        {
                            if (audioLayoutId == 0)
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
                        template.Branches.AudioLayoutAndReporting = new AuroraProfile.Template.branch() { file = string.Empty };
                    }

                    int fileReadConditionsId = 0;
                    if (template.Branches.FileReadConditions != null)
                    {
                        fileName = template.Branches.FileReadConditions.file;
                        if (CheckInternalProfileExists(ref fileName, ref fileReadConditionsId))
                        {
                            if (fileReadConditionsId == 0)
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
                        template.Branches.FileReadConditions = new AuroraProfile.Template.branch() { file = string.Empty };
                    }

                    int qcTestsId = 0;
                    if (template.Branches.QCTests != null)
                    {
                        fileName = template.Branches.QCTests.file;
                        if (CheckInternalProfileExists(ref fileName, ref qcTestsId))
                        {
                            if (qcTestsId == 0)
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
                        template.Branches.QCTests = new AuroraProfile.Template.branch() { file = string.Empty };
                    }

                    // The branch edits above become part of the stored XML through this
                    // serialization.
                    string templateData = template.xmlSerialize();
                    string errorMessage = string.Empty;
                    // The ids go in the order audio layout, default conditions, QC tests, file
                    // read conditions, which differs from the order they were resolved. Keep this
                    // order matching SaveTemplate's parameters; on success the new id goes into
                    // session.
                    if (trp.SaveTemplate(0, templateName, true, templateData, audioLayoutId, fileConditionId, qcTestsId, fileReadConditionsId, ref importedTemplateId, ref errorMessage))
                    {
                        Session["TransferTemplateImportId"] = importedTemplateId;
                        return "Template has been imported successfully.";
                    }
                    else
                    {
                        return "Error: " + errorMessage;
                    }
                }
                else
                {
                    return "Template branches section is empty. Invalid template format.";
                }
            }
            else
            {
                return "Template '" + templateName + "' is already exist.";
            }            
        }
        catch (Exception ex)
        {
            return "Template is not valid. Error: " + ex.Message;
        }
    }

    /// <summary>
    /// Returns true when the reference needs no lookup or names an existing profile. The name is
    /// trimmed and reduced to its bare name without folder or extension, so " profiles/Loud.xml "
    /// becomes "Loud". A null name makes Trim throw, and the empty catch turns that into an empty
    /// name. A blank result sets profileId to 0 and returns true. Otherwise the id comes from
    /// GetProfileIdByName, where 0 means not found and gives false. fileName is overwritten with
    /// the stripped name in every case.
    /// </summary>
    private bool CheckInternalProfileExists(ref string fileName, ref int profileId)
    {
        bool flag = false;
        string fileNameOnly = string.Empty;
        try
        {
            fileNameOnly = System.IO.Path.GetFileNameWithoutExtension(fileName.Trim());
            
        }
        catch { }

        if (!string.IsNullOrEmpty(fileNameOnly))
        {
            ProfilePresenter objProfile = new ProfilePresenter();
            profileId = objProfile.GetProfileIdByName(fileNameOnly);
            flag = profileId == 0 ? false : true;
        }
        else
        {
            profileId = 0;
            flag = true;
        }
        fileName = fileNameOnly;

        return flag;
    }
    #endregion

    /// <summary>
    /// Routes the upload by profileType and extension. Templates accept .xml or .zip; other types
    /// accept only .xml, which is checked for the EBU root element first. Results go into
    /// lblConfirmation, except EBU imports, which may switch to errorTextBox.
    /// </summary>
    protected void btnImport_Click(object sender, EventArgs e)
    {
        lblConfirmation.Text = string.Empty;
        lblConfirmation.Visible = true;
        errorTextBox.Text = string.Empty;
        errorTextBox.Visible = false;

        // Extension tests use ToLower, so "Profile.XML" counts as XML. A missing file or any other
        // extension gives the "incorrect format" text.
        if (fileUpload.PostedFile != null && fileUpload.FileName.Length > 0)
        {
            if (fileUpload.FileName.ToLower().EndsWith(".xml") || fileUpload.FileName.ToLower().EndsWith(".zip"))
            {
                if (profileType == ProfileType.Template)
                {
                    if (fileUpload.FileName.ToLower().EndsWith(".xml"))
                    {
                        // StreamReader reads the upload as text, as UTF-8 unless a byte order mark
                        // says otherwise.
                        string fileContent = new System.IO.StreamReader(fileUpload.PostedFile.InputStream).ReadToEnd();
                        lblConfirmation.Text = ImportTemplateXml(fileContent);
                    }

                    if (fileUpload.FileName.ToLower().EndsWith(".zip"))
                    {
                        byte[] fileContent = ReadBytes(fileUpload.PostedFile.InputStream);
                        lblConfirmation.Text = ImportTemplateZip(fileContent, fileUpload.PostedFile.FileName);
                    }
                }
                else
                {
                    if (fileUpload.FileName.ToLower().EndsWith(".xml"))
                    {
                        string fileData = new System.IO.StreamReader(fileUpload.PostedFile.InputStream).ReadToEnd();
                        string profileName=null;

                        // EBU documents can only become QC tests profiles. On other profile pages
                        // they are refused with a message rather than imported.
                        if (IsEbuformat(fileData, out profileName))
                        {
                            if (profileType == ProfileType.QCTests)
                            {
                                // When the root has no qaTemplateName, a name is made from the
                                // current local time. "hh" is the 12-hour clock, so 14:05:09 gives
                                // the hour "02".
                                if (string.IsNullOrEmpty(profileName))
                                {
                                    DateTime now = DateTime.Now;
                                    string dateStamp = now.ToString("yyyy-MM-ddThh-mm-ss");
                                    profileName = "ImportedTemplate_" + dateStamp;
                                }

                                List<string> errorMessageList = new List<string>();
                                bool translaltionSuccess;
                                string message = ImportEbuTemplateXml(fileData, profileName, ref errorMessageList, out translaltionSuccess);
                                string errorMessages = string.Empty;
                                // Translator errors are appended after the main message, one per
                                // line.
                                if (errorMessageList.Count > 0)
                                {
                                    errorMessages = string.Join("\r\n", errorMessageList.ToArray());
                                    message = message + "\r\n" + errorMessages;
                                }

                                // A saved profile with translator errors still reports false, so
                                // partial imports appear in the error box together with their
                                // error list.
                                if (translaltionSuccess)
                                {
                                    this.errorTextBox.Text = string.Empty;
                                    this.errorTextBox.Visible = false;

                                    this.lblConfirmation.Text = message;
                                    this.lblConfirmation.Visible = true;
                                }
                                else
                                {
                                    this.errorTextBox.Text = message;
                                    this.errorTextBox.Visible = true;
                                    this.lblConfirmation.Text = string.Empty;
                                    this.lblConfirmation.Visible = false;
                                }
                            }
                            else
                            {
                                lblConfirmation.Text = "Unable to import profile. EBU templates can be imported only from QC Tests page.";
                            }
                        }
                        else
                        {
                            lblConfirmation.Text = ImportProfile(fileData);
                        }
                    }
                    else
                    {
                        lblConfirmation.Text = "File has incorrect format.";
                    }
                }
            }
            else
            {
                lblConfirmation.Text = "File has incorrect format.";
            }
        }
        else
        {
            lblConfirmation.Text = "File has incorrect format.";
        }
    }

    /// <summary>
    /// Reads only the first node of the document. If that node is an element, its qualified name
    /// and its qaTemplateName attribute are taken. The match is exact and includes the prefix, so
    /// only a root written as "qat:qaTemplate" counts. profileName becomes null when the attribute
    /// is absent, which the caller treats like empty.
    /// </summary>
    private static bool IsEbuformat(string fileData, out string profileName)
    {
        bool isEBUXMLFormat = false;
        profileName = string.Empty;

        string rootLevelNodeName = string.Empty;
        System.Xml.XmlReader xmlFileReader = System.Xml.XmlReader.Create(new System.IO.StringReader(fileData));
        if (xmlFileReader != null && xmlFileReader.Read() && xmlFileReader.NodeType == System.Xml.XmlNodeType.Element)
        {
            rootLevelNodeName = xmlFileReader.Name;
            profileName = xmlFileReader.GetAttribute("qaTemplateName");
        }

        if (!string.IsNullOrEmpty(rootLevelNodeName) && "qat:qaTemplate".Equals(rootLevelNodeName))
        {
            isEBUXMLFormat = true;
        }
        return isEBUXMLFormat;
    }

    #region private methods
    /// <summary>
    /// Translates an EBU QC template into the profile format and saves it under profileName. The
    /// name clash check comes first, so a duplicate name fails without running the translator. The
    /// out flag is true only when the profile was saved and the translator reported no errors;
    /// every other path, exceptions included, leaves it false.
    /// </summary>
    private string ImportEbuTemplateXml(string fileData, string profileName, ref List<string> errorMessageList, out bool transaltionSuccess)
    {
        string returnMessage = string.Empty;
        transaltionSuccess = false;

        try
        {
            ProfilePresenter profilePresenter = new ProfilePresenter();
            bool profileNameExists = profilePresenter.CheckProfileNameExists( profileName);
            if (!profileNameExists)
            {
                //translate ebu xml template
                FimsEbu.FimsEbuTranslator ebuTranslator = new FimsEbu.FimsEbuTranslator();
                bool profileSaved = false;

                string convertedProfileData = null;
                // The translator fills convertedProfileData and appends its problems to
                // errorMessageList, which the caller also reads. A true result with empty data is
                // treated as failure.
                bool ebuTranslationSuccess = ebuTranslator.TranslateFimsEbuXML(fileData, profileName, ref convertedProfileData, ref errorMessageList);

                if (ebuTranslationSuccess && !string.IsNullOrEmpty(convertedProfileData))
                {
                    int profileId = 0;
                    string errorMessage = string.Empty;
                    profileSaved = profilePresenter.SaveProfile(0, profileName, true, (int)profileType, convertedProfileData, ref profileId, ref errorMessage);

                    if (profileSaved)
                    {
                        // The id is stored even when some parameters failed, because the profile
                        // itself was saved.
                        Session["TransferProfileImportId"] = profileId;
                        if (errorMessageList.Count > 0)//Success with import errors
                        {
                            returnMessage = "Profile has been imported but one or more parameters failed to import.";
                            transaltionSuccess = false;
                        }
                        else
                        {
                            returnMessage = "Profile \"" + profileName + "\" has been imported successfully.";
                            transaltionSuccess = true;
                        }
                    }
                    else
                    {
                        returnMessage = errorMessage;
                        transaltionSuccess = false;
                    }
                }
                else if (errorMessageList.Count > 0)
                {
                    returnMessage = "Error in importing profile. Resolve the below errors in the XML being imported and import again.";
                    transaltionSuccess = false;
                }
                else
                {
                    returnMessage = "Error in importing profile.";
                    transaltionSuccess = false;
                }
            }
            else
            {
                returnMessage = "Import failed. Profile name '" + profileName + "' already exist.";
                transaltionSuccess = false;
            }
        }
        catch (Exception ex)
        {
            returnMessage = "Profile is not valid. Error: " + ex.Message;
            transaltionSuccess = false;
        }

        return returnMessage;
    }

    /// <summary>
    /// Copies the stream to memory in 16 KB chunks until Read returns 0, then returns all the
    /// bytes; an empty upload yields an empty array.
    /// </summary>
    private byte[] ReadBytes(System.IO.Stream input)
    {        
        byte[] buffer = new byte[16 * 1024];
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }
            return ms.ToArray();
        }
    }
    #endregion
}
