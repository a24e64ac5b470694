/*
 * Renders a print-friendly HTML summary of the template a job ran with, and keeps it in public
 * fields for the page markup. Page_Load resolves a template name and id from the query string and
 * checks whether the name belongs to a smart template. It then reads the job's template.xml and
 * its four branch files from the report folder, downloading them first when that folder is an HTTP
 * location, and falls back to the stored template found by id when template.xml cannot be loaded.
 * The four branch XML strings go to GetPrintFriendlyAllTemplatesXML, which renders each one
 * through a stylesheet cut from the default results XSL, adds header rows and, for QC tests, the
 * AutoFix profile.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Xml.Xsl;
using System.IO;

using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.Web.Data.Properties;


using IXMEBEX.Aurora.Web.Business.Logic;

using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.CommonUtility;

public partial class TemplateViewV1 : System.Web.UI.Page
{
    protected UserControl_Navigation Navigation1;
    /// <summary>
    /// Template id and smart template name used for links on the page; Page_Load sets them, and
    /// they stay null when no template or smart template is resolved.
    /// </summary>
    public string TemplateIdLink;
    public string SmartTemplateNameLink;
    /// <summary>
    /// Label for the template: the query name or the name from template.xml, with a smart-template
    /// suffix when the name matched a smart template.
    /// </summary>
    public string profileTemplateName;

    /// <summary>
    /// Set true only when the query name matches a smart template; it makes the template.xml step
    /// append the used template's name to the label instead of replacing it.
    /// </summary>
    public bool SmartTemplateFound = false;

    /// <summary>
    /// Id and name pairs for the four branch profiles; an id is kept even when its name is set to
    /// null because the profile name ends with the matching hidden postfix.
    /// </summary>
    public string fileReadProfileID;
    public string fileReadProfileName;
    public string defaultCondProfileID;
    public string defaultCondProfileName;
    public string audioReportProfileID;
    public string audioReportProfileName;
    public string qcTestsProfileID;
    public string qcTestsProfileName;
    /// <summary>
    /// Accumulates the rendered HTML; Page_Load appends to it rather than assigning it.
    /// </summary>
    public string templateData;
    /// <summary>
    /// Suffixes that mark branch profiles as hidden; for example, a name ending in
    /// "_Invisible_FileRead" is not shown as a file read profile name.
    /// </summary>
    private const string FileReadPostFix = "_" + "Invisible_FileRead";
    private const string DefaultCondPostFix = "_" + "Invisible_DefaultCond";
    private const string AudioLayoutPostFix = "_" + "Invisible_AudioLayout";
    private const string QCTestPostFix = "_" + "Invisible_QC";

    /// <summary>
    /// Strongly typed access to the Profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)Context.Profile;
        }
    }

    /// <summary>
    /// Strongly typed access to the current global application object.
    /// </summary>
    protected Global ApplicationInstance
    {
        get
        {
            return (Global)Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Applies an XSLT stylesheet string to an XML string and returns the output text. Both inputs
    /// must be non-empty, or an ArgumentException names the bad one. The readers have no
    /// XmlResolver and Load gets a null stylesheet resolver, so xsl:include and xsl:import
    /// references are not resolved, while document() is enabled in the settings. Any load or
    /// transform exception is rethrown unchanged.
    /// </summary>
    public static string TransformXml(string xml, string xslt)
    {
        if (string.IsNullOrEmpty(xml))
        {
            throw new ArgumentException("Param cannot be null or empty", "xml");
        }

        if (string.IsNullOrEmpty(xslt))
        {
            throw new ArgumentException("Param cannot be null or empty", "xslt");
        }

        StringReader strReadXslt = new StringReader(xslt);
        StringReader strReadXml = new StringReader(xml);

        XmlTextReader xmlReadXslt = new XmlTextReader(strReadXslt);
        XmlTextReader xmlReadXml = new XmlTextReader(strReadXml);
        xmlReadXslt.XmlResolver = null;
        xmlReadXml.XmlResolver = null;

        StringWriter strWriter = new StringWriter();
        XmlTextWriter xmlWriter = new XmlTextWriter(strWriter);

        XslCompiledTransform xslTransform = new XslCompiledTransform();

        XsltSettings xsltSettings = new XsltSettings { EnableDocumentFunction = true };

        try
        {
            xslTransform.Load(xmlReadXslt, xsltSettings, null);
            xslTransform.Transform(xmlReadXml, xmlWriter);
        }
        catch (XmlException)
        {
            throw;
        }
        catch (XsltException)
        {
            throw;
        }
        catch (Exception)
        {
            throw;
        }
        // The result is the text collected by the StringWriter that sits behind xmlWriter.
        return strWriter.ToString();
    }
    
    /// <summary>
    /// Builds a stylesheet from the default results XSL and applies it to one branch XML string. It
    /// keeps the XSL up to and including the catch-all text() template, drops everything after that
    /// up to the "Template Specific Templates" marker, and appends the rest from the marker to the
    /// end.
    /// </summary>
    public string GetPrintFriendlyNewFormatTemplateXML(string xmlString)
    {
        string transformedXML = string.Empty;
        string tmp = string.Empty;
        string xslToTransform = string.Empty;
        string autoFixQCXMLStr = string.Empty;
        string endTransform = string.Empty;
        string templateSpecificText = string.Empty;
        string fileReadXMLString = string.Empty;
        string defaultsXMLString = string.Empty;
        
        CustomResourcePresenter customResourcePresenter = new CustomResourcePresenter();

        transformedXML = customResourcePresenter.GetDefaultResultsXSL();
        
          
        endTransform = "<xsl:template match=\"text()\"/>";
        
    
        templateSpecificText = "<!-- Template Specific Templates -->";
        
        
        
        // Both spacing forms of the text() template are checked, and when both occur the second
        // check wins. Example: for "A<text() template>B<!-- Template Specific Templates -->C", tmp
        // is "A<text() template>" and the result is tmp, a CRLF, then the marker and C, so B is
        // dropped.
        if (transformedXML.Contains(endTransform))
        {
            tmp = transformedXML.Substring(0, transformedXML.IndexOf(endTransform) + endTransform.Length);
        }
        
        
        endTransform = "<xsl:template match=\"text()\" />";
        
        if (transformedXML.Contains(endTransform))
        {
            tmp = transformedXML.Substring(0, transformedXML.IndexOf(endTransform) + endTransform.Length);
        }
        
        
        
        // Without the marker, xslToTransform stays empty and TransformXml throws an
        // ArgumentException for the xslt parameter.
        if (transformedXML.Contains(templateSpecificText))
        {
            xslToTransform = tmp + "\r\n" + transformedXML.Substring(transformedXML.IndexOf(templateSpecificText), transformedXML.Length - transformedXML.IndexOf(templateSpecificText));
        }
       
        // Removing the document(...)// prefixes makes those select paths run against the branch
        // XML passed in instead of separate files; for example, document('../template.xml')//Test
        // becomes Test, read from the current context node.
        xslToTransform = xslToTransform.Replace("document('../template.xml')//", string.Empty);
        xslToTransform = xslToTransform.Replace("document('../Report.xml')//", string.Empty);

        xslToTransform = xslToTransform.Replace("document(concat('../', $qcTests))//", string.Empty);

      
        // The include is removed in both spacing forms, since TransformXml does not resolve
        // includes.
        string replace = "<xsl:include href=\"audio-service-map.xsl\"/>";

        xslToTransform = xslToTransform.Replace(replace, string.Empty);

        replace = "<xsl:include href=\"audio-service-map.xsl\" />";
        xslToTransform = xslToTransform.Replace(replace, string.Empty);

        transformedXML = TransformXml(xmlString, xslToTransform);

        return transformedXML;
    }

    /// <summary>
    /// Joins the rendered sections in the order file read, default condition, audio, QC tests,
    /// which differs from the parameter order, so callers must pass the default condition first. A
    /// null or empty section is skipped, and with all four empty the result is an empty string.
    /// </summary>
    private string GetPrintFriendlyAllTemplatesXML(string defaultCondXml,
                                                    string fileReadCondXml,
                                                    string audioReportXml,
                                                    string qcTestsXml
                                        )
    {
        // This local hides the field of the same name. Each heading row uses a colspan of 100 so
        // its cell stretches across the rendered columns.
        string templateData = "<tr><td colspan=100><b>Template Default Parameters</b></td></tr>";
        string fileReadCond = "<tr><td colspan=100><b>File Read Condition</b></td></tr>";
        string defaultCond = "<tr><td colspan=100><b>Default Condition</b></td></tr>";
        string audioReport = "<tr><td colspan=100><b>Audio Layout and Reporting</b></td></tr>";
        string qcTests = "<tr><td colspan=100><b>QC Tests</b></td></tr>";

        StringBuilder strbuilder = new StringBuilder("");
        // The top heading is added only when at least one section has content.
        if (!string.IsNullOrEmpty(fileReadCondXml) || !string.IsNullOrEmpty(defaultCondXml) || !string.IsNullOrEmpty(audioReportXml) || !string.IsNullOrEmpty(qcTestsXml))
        {
            strbuilder.Append(templateData);
        }


        if (!string.IsNullOrEmpty(fileReadCondXml))
        {
            strbuilder.Append(fileReadCond);
            strbuilder.Append(GetPrintFriendlyNewFormatTemplateXML(fileReadCondXml));
        }

        if (!string.IsNullOrEmpty(defaultCondXml))
        {
            strbuilder.Append(defaultCond);
            strbuilder.Append(GetPrintFriendlyNewFormatTemplateXML(defaultCondXml));
        }
        if (!string.IsNullOrEmpty(audioReportXml))
        {
            strbuilder.Append(audioReport);
            // Audio rows are wrapped in a nested table of their own.
            strbuilder.Append("<table>");
            strbuilder.Append(GetPrintFriendlyNewFormatTemplateXML(audioReportXml));

            strbuilder.Append("</table>");

        }
        if (!string.IsNullOrEmpty(qcTestsXml))
        {
            strbuilder.Append(qcTests);
            strbuilder.Append(GetPrintFriendlyNewFormatTemplateXML(qcTestsXml));
            // The QC section is followed by the AutoFix profile rendering, which adds nothing when
            // no AutoFix profile is named or found.
            strbuilder.Append(GetPrintFriendlyAutoFixTemplateXML(qcTestsXml));
        }
        return strbuilder.ToString(); ;
    }

    /// <summary>
    /// Renders the AutoFix profile named in the QC tests XML. It prefers the correction embedded in
    /// that XML and falls back to the stored profile from ProfileProcess. It returns an empty
    /// string when no name is set or neither source yields XML.
    /// </summary>
    private string GetPrintFriendlyAutoFixTemplateXML(string qcTestsXml)
    {
        string returnStr = "";
        string autoFixProfileName = GetAutoFixTemplateName(qcTestsXml);
        if (autoFixProfileName != null)
        {
            string profileXml = null;

            profileXml = GetAutoFixProfileXmlFromReport(qcTestsXml, autoFixProfileName);


           
            if (string.IsNullOrEmpty(profileXml))
            {
                // ProfileProcess is asked only when the QC XML carries no correction with
                // children.
                profileXml = ProfileProcess.Instance.GetAutoFixProfileXml(autoFixProfileName);
            }
            if (!string.IsNullOrEmpty(profileXml))
            {
                returnStr = GetPrintFriendlyNewFormatTemplateXML(profileXml);
            }

        }
        return returnStr;

    }

    /// <summary>
    /// Moves the children of the first AutoFixCorrection element under the matching Setup into a
    /// new Profile element that carries the given name. Example:
    /// &lt;AutoFixCorrection&gt;&lt;A/&gt;&lt;B/&gt;&lt;/AutoFixCorrection&gt; with name P gives
    /// &lt;Profile name="P"&gt;&lt;A/&gt;&lt;B/&gt;&lt;/Profile&gt;. The input string is parsed
    /// into a local document, so moving nodes leaves the string unchanged. Returns null when there
    /// is no such element or it has no children.
    /// </summary>
    private string GetAutoFixProfileXmlFromReport(string qcTestsXml, string autoFixProfileName)
    {
        string profileXml = null;

        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(qcTestsXml);
        System.Xml.XmlNode correctionNode = xmlDoc.SelectSingleNode("//Test/Setup[@id='6003.005']/AutoFixCorrection");
        if (correctionNode != null && correctionNode.ChildNodes != null && correctionNode.ChildNodes.Count > 0)
        {
            System.Xml.XmlNode profileNode = xmlDoc.CreateNode(System.Xml.XmlNodeType.Element, "Profile", "");
            System.Xml.XmlAttribute nameAttribute = xmlDoc.CreateAttribute("name");
            nameAttribute.Value = autoFixProfileName;
            profileNode.Attributes.SetNamedItem(nameAttribute);

            // Each pass detaches the first child and appends it, so the loop ends when the
            // correction node is empty and the children keep their order.
            while (correctionNode.ChildNodes != null && correctionNode.ChildNodes.Count > 0)
            {
                System.Xml.XmlNode childNode = correctionNode.RemoveChild(correctionNode.FirstChild);
                profileNode.AppendChild(childNode);
            }

            profileXml = profileNode.OuterXml;
        }

        return profileXml;
    }


    /// <summary>
    /// Returns the autoFixOptions value of the last matching Setup whose value is not "No
    /// Correction", or null if there is none. Example: the values P1, No Correction, P2 give P2,
    /// and No Correction alone gives null.
    /// </summary>
    private string GetAutoFixTemplateName(string qcTestsXml)
    {
        string autoFixTemplateFile = null;
        string noCorrection = "No Correction";

        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(qcTestsXml);
        System.Xml.XmlNodeList xmlList = xmlDoc.SelectNodes("//Test/Setup[@id='6003.005']");
        if (xmlList != null && xmlList.Count > 0)
        {
            foreach (System.Xml.XmlNode xmlNode in xmlList)
            {
                if (xmlNode.Attributes["autoFixOptions"] != null)
                {
                    string val = xmlNode.Attributes["autoFixOptions"].Value;
                    if (val != null && !noCorrection.Equals(val))
                    {
                        autoFixTemplateFile = val;
                    }
                }
            }
        }

        return autoFixTemplateFile;
    }




    protected void Page_Load(object sender, EventArgs e)
    {

        string tmpJobFolder = null;
        string tmpFileReadCondXmlStr = null;
        string tmpDefaultCondXmlStr = null;
        string tmpAudioReportXmlStr = null;
        string tmpQcTestsXmlStr = null;

        string defaultCondFile = null;
        string fileReadCondFile = null;
        string audioReportFile = null;
        string qcTestsFile = null;

        try
        {
            TemplatePresenter templatePresenter = new TemplatePresenter();

            string templateName = "";

            int templateId = 0;


            // A template name from the query is turned into an id; lookup failures are logged and
            // leave templateId at 0.
            if (Request.QueryString["TemplateNameText"] != null)
            {
                try
                {
                    templateName = Request.QueryString["TemplateNameText"].ToString();

                    if (!string.IsNullOrEmpty(templateName))
                        templateId = templatePresenter.GetTemplateIdByName(templateName);


                }
                catch (Exception templateNameException)
                {
                    EventLogger.WriteToEventLog(templateNameException.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
                }

            }

            // With no id from the query, including when no name was given, the name is checked
            // against the smart templates. The match is exact and case-sensitive and needs IsSmart
            // set. A match extends the label, sets the link name and sets SmartTemplateFound.
            if (templateId <= 0)
            {

                //Check if the name is of any Smart Template

                NewTemplateProcess newTemplateStuff = null;
                List<Template> smartTemplates;
                try
                {
                    profileTemplateName = templateName;
                    newTemplateStuff = new NewTemplateProcess();
                    smartTemplates = newTemplateStuff.GetAllSmartTemplates();
                    foreach (Template smartTemplate in smartTemplates)
                    {

                        if (smartTemplate.Name.Equals(templateName) && smartTemplate.IsSmart)
                        {
                            profileTemplateName = profileTemplateName + " (Smart template format)";
                            SmartTemplateNameLink = smartTemplate.Name;
                            SmartTemplateFound = true;
                            break;
                        }
                    }
                }
                catch (Exception smartException)
                {
                    EventLogger.WriteToEventLog(smartException.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }
            



            ProfileTemplateContract template;
            // JobID must be present and numeric; otherwise the outer catch logs the error and the
            // page keeps only what was set before this point.
            string jobFolder = Request.QueryString["JobID"].ToString(); ;
            AuroraVerifierPresenter presenter = new AuroraVerifierPresenter();
            JobContract jobContract = presenter.GetJobInfo(Convert.ToInt64(jobFolder));
            string defaultReportPath = CommonProcess.Instance.GetDefaultReportPath();
            // Jobs with status AbortedApplication read from the default report path instead of the
            // job's own report folder.
            string reportRootFolder =
                jobContract.JobStatusId == (int)JobStatus.AbortedApplication
                    ? defaultReportPath
                    : jobContract.ReportFolder;

            // An HTTP root means the files are remote: ReportProcess downloads the template XML
            // from S3 under WebAppDownloads in the default report path, and that local folder is
            // read instead. Either way the job id is appended, so job 42 reads from <folder>\42.
            if (reportRootFolder.IsHttp())
            {
                string tmpfolder = "WebAppDownloads";

                var downloadFolder = defaultReportPath.CombinePath(tmpfolder);
                ReportProcess.Instance.DownloadTemplateXmlFromS3(reportRootFolder, downloadFolder, jobFolder);
                tmpJobFolder = downloadFolder;
            }
            else
            {
                tmpJobFolder = reportRootFolder;
            }
            tmpJobFolder = tmpJobFolder.CombinePath(jobFolder);

            XmlDocument xmlDoc = null;
            bool loaded = true;



            // A missing or unreadable template.xml sets loaded to false, which switches to the
            // stored-template fallback below and skips the cleanup step.
            try
            {
                xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(tmpJobFolder + "\\template.xml");

                loaded = true;
            }
            catch (Exception)
            {
                loaded = false;
            }


            #region Get The Template Details From the READ 
            if (loaded)
            {
                try
                {
                    // The name in template.xml overrides the query name and gives the link id.
                    // After a smart template match the label becomes "<name> (Smart template
                    // format), Template used: <template.xml name>". Failures here are ignored.
                    XmlNode templateNode = xmlDoc.SelectSingleNode("/Template");
                    templateName = templateNode.Attributes["name"].Value;
                    if (!string.IsNullOrEmpty(templateName))
                    {
                        templateId = templatePresenter.GetTemplateIdByName(templateName);
                        
                        if (SmartTemplateFound)
                        {
                            profileTemplateName = profileTemplateName + ", Template used: " + templateName;
                            TemplateIdLink = templateId.ToString();
                        }
                        else
                        {
                            profileTemplateName = templateName;
                            TemplateIdLink = templateId.ToString();
                        }

                    }
                     
                }
                catch (Exception)
                {
                }

                // Each branch is read in its own try with an empty catch, so a missing element,
                // attribute or file leaves that branch's XML, name and id unset and moves on to
                // the next branch.
                try
                {
                    XmlNode fileReadCond = xmlDoc.SelectSingleNode("/Template/Branches/FileReadConditions");
                    fileReadCondFile = fileReadCond.Attributes["file"].Value;

                    XmlDocument fileDoc = new XmlDocument();
                    fileDoc.XmlResolver = null;
                    if ((fileReadCondFile != null) && (fileReadCondFile.Length > 0))
                    {
                        fileDoc.Load(tmpJobFolder + "\\" + fileReadCondFile);
                        tmpFileReadCondXmlStr = fileDoc.InnerXml;

                        XmlNode templateNode = fileDoc.SelectSingleNode("/Template");
                        fileReadProfileName = templateNode.Attributes["name"].Value;
                        // The id is looked up by the full name before a hidden name is cleared;
                        // for example, "Job_Invisible_FileRead" keeps its id but shows no name.
                        fileReadProfileID = ProfileProcess.Instance.GetProfileIdByName(fileReadProfileName).ToString();

                        if(fileReadProfileName.EndsWith(FileReadPostFix))
                        {
                            fileReadProfileName = null;
                        }
                    }

                }
                catch (Exception )
                {
                }

                try
                {
                    
                    // Same steps as the file read branch, applied to the default conditions file.
                    XmlNode defaultCond = xmlDoc.SelectSingleNode("/Template/Branches/DefaultConditions");
                    defaultCondFile = defaultCond.Attributes["file"].Value;
                    XmlDocument fileDoc = new XmlDocument();
                    fileDoc.XmlResolver = null;
                    
                    if ((defaultCondFile != null) && (defaultCondFile.Length > 0))
                    {
                        fileDoc.Load(tmpJobFolder + "\\" + defaultCondFile);
                        tmpDefaultCondXmlStr = fileDoc.InnerXml;

                        XmlNode templateNode = fileDoc.SelectSingleNode("/Template");
                        defaultCondProfileName = templateNode.Attributes["name"].Value;
                        defaultCondProfileID = ProfileProcess.Instance.GetProfileIdByName(defaultCondProfileName).ToString();

                        if (defaultCondProfileName.EndsWith(DefaultCondPostFix))
                        {
                            defaultCondProfileName = null;
                        }
                    }

                }
                catch (Exception)
                {
                }


                try
                {
                    XmlNode audioLayoutAndReporting = xmlDoc.SelectSingleNode("/Template/Branches/AudioLayoutAndReporting");
                    audioReportFile = audioLayoutAndReporting.Attributes["file"].Value;
                    XmlDocument fileDoc = new XmlDocument();
                    fileDoc.XmlResolver = null;
                    if ((audioReportFile != null) && (audioReportFile.Length > 0))
                    {
                        fileDoc.Load(tmpJobFolder + "\\" + audioReportFile);
                        tmpAudioReportXmlStr = fileDoc.InnerXml;

                        XmlNode templateNode = fileDoc.SelectSingleNode("/Template");
                        audioReportProfileName = templateNode.Attributes["name"].Value;
                        audioReportProfileID = ProfileProcess.Instance.GetProfileIdByName(audioReportProfileName).ToString();

                        if (audioReportProfileName.EndsWith(AudioLayoutPostFix))
                        {
                            audioReportProfileName = null;
                        }
                        
                    }

                }
                catch (Exception)
                {
                }

                // The QC tests XML kept here is also the source for the AutoFix profile rendering.
                try
                {
                    XmlNode qcTestsConditions = xmlDoc.SelectSingleNode("/Template/Branches/QCTests");
                    qcTestsFile = qcTestsConditions.Attributes["file"].Value;
                    XmlDocument fileDoc = new XmlDocument();
                    fileDoc.XmlResolver = null;
                    if ((qcTestsFile != null) && (qcTestsFile.Length > 0))
                    {
                        fileDoc.Load(tmpJobFolder + "\\" + qcTestsFile);
                        tmpQcTestsXmlStr = fileDoc.InnerXml;

                        XmlNode templateNode = fileDoc.SelectSingleNode("/Template");
                        qcTestsProfileName = templateNode.Attributes["name"].Value;
                        qcTestsProfileID = ProfileProcess.Instance.GetProfileIdByName(qcTestsProfileName).ToString();

                        if (qcTestsProfileName.EndsWith(QCTestPostFix))
                        {
                            qcTestsProfileName = null;
                        }
                    }
                }
                catch (Exception)
                {
                }


#endregion

            }
            else
            {
                try
                {
                    // Fallback when template.xml could not be loaded. It needs a positive
                    // templateId from the query step. It copies ids and names from the stored
                    // template with the same hidden-postfix rule, and fetches the four branch XML
                    // strings by id even when the template record is null.
                    if (templateId > 0)
                    {
                        template = templatePresenter.GetTemplateById(templateId);
                        if (template != null)
                        {
                            profileTemplateName = template.Name;
                            TemplateIdLink = templateId.ToString();
                            fileReadProfileID = template.ProfileFileReadId.ToString();
                            defaultCondProfileID = template.ProfileDefaultId.ToString();
                            audioReportProfileID = template.ProfileAudioReportId.ToString();
                            qcTestsProfileID = template.ProfileQcTestsId.ToString();

                            if (template.ProfileFileRead != null)
                            {
                                fileReadProfileName = template.ProfileFileRead.Name;
                                if (fileReadProfileName.EndsWith(FileReadPostFix))
                                {
                                    fileReadProfileName = null;
                                }
                            }
                            if (template.ProfileDefault != null)
                            {
                                defaultCondProfileName = template.ProfileDefault.Name;
                                if (defaultCondProfileName.EndsWith(DefaultCondPostFix))
                                {
                                    defaultCondProfileName = null;
                                }
                            }
                            if (template.ProfileAudioReport != null)
                            {
                                audioReportProfileName = template.ProfileAudioReport.Name;
                                if (audioReportProfileName.EndsWith(AudioLayoutPostFix))
                                {
                                    audioReportProfileName = null;
                                }
                            }
                            if (template.ProfileQcTests != null)
                            {
                                qcTestsProfileName = template.ProfileQcTests.Name;
                                if (qcTestsProfileName.EndsWith(QCTestPostFix))
                                {
                                    qcTestsProfileName = null;
                                }
                            }

                        }

                        tmpFileReadCondXmlStr = TemplateProcess.Instance.GetTemplateXmlFileRead(templateId);
                        tmpDefaultCondXmlStr = TemplateProcess.Instance.GetTemplateXmlDefaultCondition(templateId);
                        tmpAudioReportXmlStr = TemplateProcess.Instance.GetTemplateXmlAudioReport(templateId);
                        tmpQcTestsXmlStr = TemplateProcess.Instance.GetTemplateXmlQcTests(templateId);
                    }
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }






            // The branch XML strings are passed with the default condition first, matching the
            // parameter order of GetPrintFriendlyAllTemplatesXML; with all four empty this yields
            // an empty table.
            templateData += "<table>";
            templateData += GetPrintFriendlyAllTemplatesXML(tmpDefaultCondXmlStr,
                            tmpFileReadCondXmlStr,
                            tmpAudioReportXmlStr,
                            tmpQcTestsXmlStr);

            templateData += "</table>";

            // Cleanup runs only for remote report folders after a successful load. It deletes five
            // fixed file names and then the job folder, and any failure is logged with a fixed
            // message while the rendered data is kept.
            if (loaded)
            {
                if (reportRootFolder.IsHttp())
                {
                    try
                    {
                        //Delete the files downloaded from S3 bucket
                        string tmpReportTemplateXml = "template.xml";
                        string tmpFileReadCondFile = "branch.FileReadConditions.xml";
                        string tmpDefaultCondFile = "branch.DefaultConditions.xml";
                        string tmpAudioReportFile = "branch.AudioLayoutAndReporting.xml";
                        string tmpQcTestsFile = "branch.QCTests.xml";

                        string tmpReportTemplatefile = tmpJobFolder.CombinePath(tmpReportTemplateXml);
                        string tmpFileReadCondfile = tmpJobFolder.CombinePath(tmpFileReadCondFile);
                        string tmpDefaultCondfile = tmpJobFolder.CombinePath(tmpDefaultCondFile);
                        string tmpAudioReportfile = tmpJobFolder.CombinePath(tmpAudioReportFile);
                        string tmpQcTestsfile = tmpJobFolder.CombinePath(tmpQcTestsFile);

                        LongPathFile.Delete(tmpReportTemplatefile);
                        LongPathFile.Delete(tmpFileReadCondfile);
                        LongPathFile.Delete(tmpDefaultCondfile);
                        LongPathFile.Delete(tmpAudioReportfile);
                        LongPathFile.Delete(tmpQcTestsfile);
                        LongPathDirectory.Delete(tmpJobFolder);
                    }
                    catch (Exception)
                    {
                        EventLogger.WriteToEventLog("Failed to delete the template downloaded files/folder", "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);

                    }


                }
            }
        }
        catch (Exception ex)
        {
            // Errors not handled above are logged by message only; the page still renders with
            // whatever fields were set.
            EventLogger.WriteToEventLog(ex.Message, "Web.UI", EventLogEntryType.Error, Resource.EventViewerFolder);
        }
    }
}
