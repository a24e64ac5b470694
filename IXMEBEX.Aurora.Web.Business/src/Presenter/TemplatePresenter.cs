namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using IXMEBEX.Aurora.Web.Business.Logic;
    using IXMEBEX.Aurora.Web.Data.ProfileProxy;
    using System.IO;
    using System.Xml.Xsl;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

    /// <summary>
    /// 
    /// </summary>
    public class TemplatePresenter
    {
        /// <summary>
        /// Gets the templates.
        /// </summary>
        /// <returns></returns>
        public List<ProfileTemplateContract> GetTemplates()
        {
            return TemplateProcess.Instance.GetTemplates();
        }

        /// <summary>
        /// Gets the template XML.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns></returns>
        public string GetTemplateXml(int templateId)
        {
            return TemplateProcess.Instance.GetTemplateXml(templateId);
        }

        /// <summary>
        /// Checks the name of the template exists.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <returns></returns>
        public bool CheckTemplateNameExists(string templateName)
        {
            return TemplateProcess.Instance.CheckTemplateNameExists(templateName);
        }

        /// <summary>
        /// Checks the template has branch with name.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <param name="profileAudioReportId">The profile audio report id.</param>
        /// <param name="profileDefaultId">The profile default id.</param>
        /// <param name="profileQcTestsId">The profile qc tests id.</param>
        /// <returns></returns>
        public bool CheckTemplateHasBranchWithName(string templateName, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
        {
            return TemplateProcess.Instance.CheckTemplateHasBranchWithName(templateName, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
        }

        /// <summary>
        /// Gets the template id by name.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <returns></returns>
        public int GetTemplateIdByName(string templateName)
        {
            return TemplateProcess.Instance.GetTemplateIdByName(templateName);
        }

        /// <summary>
        /// Updates the template XML.
        /// </summary>
        /// <param name="profileId">The profile id.</param>
        /// <param name="profileXml">The profile XML.</param>
        /// <param name="profileAudioReportId">The profile audio report id.</param>
        /// <param name="profileDefaultId">The profile default id.</param>
        /// <param name="profileQcTestsId">The profile qc tests id.</param>
        /// <returns></returns>
        public bool UpdateTemplateXml(int profileId, string profileXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId)
        {
            return TemplateProcess.Instance.UpdateTemplateXml(profileId, profileXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId);
        }

        /// <summary>
        /// Gets the template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns></returns>
        public ProfileTemplateContract GetTemplateById(int templateId)
        {
            return TemplateProcess.Instance.GetTemplateById(templateId);
        }

        /// <summary>
        /// Saves the template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="templateName">Name of the template.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        /// <param name="profileXml">The profile XML.</param>
        /// <param name="profileAudioReportId">The profile audio report id.</param>
        /// <param name="profileDefaultId">The profile default id.</param>
        /// <param name="profileQcTestsId">The profile qc tests id.</param>
        /// <param name="newProfileId">The new profile id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public bool SaveTemplate(int templateId, string templateName, bool isActive, string profileXml, int profileAudioReportId, int profileDefaultId, int profileQcTestsId, int profileFileReadId, ref int newProfileId, ref string errorMessage)
        {
            return TemplateProcess.Instance.SaveTemplate(templateId, templateName, isActive, profileXml, profileAudioReportId, profileDefaultId, profileQcTestsId, profileFileReadId, ref newProfileId, ref errorMessage);
        }

        /// <summary>
        /// Deletes the template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public bool DeleteTemplate(int templateId, ref string errorMessage)
        {
            return TemplateProcess.Instance.DeleteTemplate(templateId, ref errorMessage);
        }

        /// <summary>
        /// Deletes the template with un unused branch.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="isDeleteUnusedBranch">if set to <c>true</c> [is delete unused branch].</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public bool DeleteTemplateWithUnUnsedBranch(int templateId, bool isDeleteUnusedBranch, ref string errorMessage)
        {
            return TemplateProcess.Instance.DeleteTemplateWithUnUnsedBranch(templateId, isDeleteUnusedBranch, ref errorMessage);
        }

        /// <summary>
        /// Validates the template XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="errors">The errors.</param>
        /// <returns></returns>
        public bool ValidateTemplateXml(string xml, ref List<ValidationError> errors)
        {
            return TemplateProcess.Instance.ValidateTemplateXml(xml, ref errors);
        }

        /// <summary>
        /// Gets the template zip bytes.
        /// </summary>
        /// <param name="templateName">Name of the template.</param>
        /// <returns></returns>
        public byte[] GetTemplateZipBytes(string templateName)
        {
            return TemplateProcess.Instance.GetTemplateZipBytes(templateName);
        }

        /// <summary>
        /// Imports the template zip file.
        /// </summary>
        /// <param name="templateZipFileContent">Content of the template zip file.</param>
        /// <param name="templateZipFileName">Name of the template zip file.</param>
        /// <returns></returns>
        public bool ImportTemplate(byte[] templateZipFileContent, string templateZipFileName)
        {
            return TemplateProcess.Instance.ImportTemplate(templateZipFileContent, templateZipFileName);
        }

        /// <summary>
        /// Imports the template with validation.
        /// </summary>
        /// <param name="templateZipFileContent">Content of the template zip file.</param>
        /// <param name="templateZipFileName">Name of the template zip file.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public bool ImportTemplateWithValidation(byte[] templateZipFileContent, string templateZipFileName, ref string error)
        {
            return TemplateProcess.Instance.ImportTemplateWithValidation(templateZipFileContent, templateZipFileName, ref error);
        }

        /// <summary>
        /// Saves the output inactive template.
        /// </summary>
        /// <param name="profileDefaultXml">The profile default XML.</param>
        /// <param name="profileFileReadXml">The profile file read XML.</param>
        /// <param name="profileAudioReportXml">The profile audio report XML.</param>
        /// <param name="profileQcTestsXml">The profile qc tests XML.</param>
        /// <param name="outputTemplateName">Name of the output template.</param>
        /// <param name="templateXml">The template XML.</param>
        /// <param name="errors">The errors.</param>
        /// <returns></returns>
        public int SaveOutputInactiveTemplate(string profileDefaultXml, string profileFileReadXml, string profileAudioReportXml, string profileQcTestsXml, string outputTemplateName, string templateXml, ref string errors)
        {
            return TemplateProcess.Instance.SaveOutputInactiveTemplate(profileDefaultXml, profileFileReadXml, profileAudioReportXml, profileQcTestsXml, outputTemplateName, templateXml, ref errors);
        }

        /// <summary>
        /// Determines whether [is generated tests profile valid] [the specified profile qc tests name].
        /// </summary>
        /// <param name="profileQcTestsId">The profile qc tests id.</param>
        /// <returns></returns>
        public bool IsGeneratedTestsProfileValid(int profileQcTestsId)
        {
            return TemplateProcess.Instance.IsGeneratedTestsProfileValid(profileQcTestsId);
        }

        /// <summary>
        /// Renames the template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="templateName">Name of the template.</param>
        /// <param name="error">The error.</param>
        /// <returns></returns>
        public bool RenameTemplate(int templateId, string templateName, ref string error)
        {
            return TemplateProcess.Instance.RenameTemplate(templateId, templateName, ref error);
        }

        /// <summary>
        /// Copies the template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="templateName">Name of the template.</param>
        /// <returns></returns>
        public bool CopyTemplate(int templateId, string templateName)
        {
            return TemplateProcess.Instance.CopyTemplate(templateId, templateName);
        }

        /// <summary>
        /// Gets the unused branches list.
        /// </summary>
        /// <param name="templateIdListObj">The template id list.</param>
        /// <returns></returns>
        public List<string> GetUnUsedBranchesList(List<int> templateIdListObj)
        {
            return TemplateProcess.Instance.GetUnUsedBranchesList(templateIdListObj);
        }

        /// <summary>
        /// Gets the template print preview XML.
        /// </summary>
        /// <param name="templateID">The template ID.</param>
        /// <param name="previewType">Type of the preview.</param>
        /// <returns></returns>
        public string GetTemplatePrintPreviewXml(int templateID, string previewType)
        {
            string returnxml = String.Empty;
            string defaultCondXml = String.Empty;
            string fileReadCondXml = String.Empty;
            string audioReportXml = String.Empty;
            string qcTestsXml = String.Empty;

            // Any id from -1 downward yields the fixed "not a valid template" text instead of
            // HTML, while 0 and above are looked up.
            if (templateID > -1)
            {
                returnxml = "<div style='font-family:Arial;'>";
                // A null preview type counts as the full preview; "simple" is matched without
                // regard to case.
                bool isSimple = previewType != null && previewType.Equals("simple", StringComparison.OrdinalIgnoreCase);
                if (isSimple)
                {
                    // The simple preview is a bare table with no print link and no leading breaks,
                    // so it can be embedded in another page.
                    returnxml += "<table id=\"tempSpecificAddNewJob\">";
                }
                else
                {
                    returnxml += "<a href=\"#\" onclick=\"window.print();return false\">Print Page</a>";
                }

                // store File Read xml in a string variable
                fileReadCondXml = TemplateProcess.Instance.GetTemplateXmlFileRead(templateID);
                // store Default Condition xml in a string variable
                defaultCondXml = TemplateProcess.Instance.GetTemplateXmlDefaultCondition(templateID);
                // store AudioReport xml in a string variable
                audioReportXml = TemplateProcess.Instance.GetTemplateXmlAudioReport(templateID);
                // store QC Tests xml in a string variable
                qcTestsXml = TemplateProcess.Instance.GetTemplateXmlQcTests(templateID);

                if (isSimple)
                {
                    // The simple and full branches render identical section content and differ
                    // only in the wrapper markup around it.
                    returnxml += GetPrintFriendlyAllTemplatesXML(defaultCondXml, fileReadCondXml, audioReportXml, qcTestsXml);
                    returnxml += "</table>";
                }
                else
                {
                    returnxml += "<BR><BR>";
                    returnxml += "<table id=\"tempSpecificData\">";
                    returnxml += GetPrintFriendlyAllTemplatesXML(defaultCondXml, fileReadCondXml, audioReportXml, qcTestsXml);
                    returnxml += "</table>";
                }

                returnxml += "</div>";
            }
            else
            {
                returnxml = "<xml>Not a valid template</xml>";
            }

            return returnxml;
        }

        /// <summary>
        /// Gets the print friendly all templates XML.
        /// </summary>
        /// <param name="defaultCondXml">The default cond XML.</param>
        /// <param name="fileReadCondXml">The file read cond XML.</param>
        /// <param name="audioReportXml">The audio report XML.</param>
        /// <param name="qcTestsXml">The qc tests XML.</param>
        /// <returns></returns>
        private string GetPrintFriendlyAllTemplatesXML(string defaultCondXml, string fileReadCondXml, string audioReportXml, string qcTestsXml)
        {
            string masterTableHead = "<tr><td colspan=100><b>Template Default Parameters</b></td></tr>";
            string subTableHeadFileReadCondition = "<tr><td colspan=100><b>File Read Condition</b></td></tr>";
            string subTableHeadDefaultCondition = "<tr><td colspan=100><b>Default Condition</b></td></tr>";
            string subTableHeadAudioReport = "<tr><td colspan=100><b>Audio Layout and Reporting</b></td></tr>";
            string subTableHeadQcTests = "<tr><td colspan=100><b>QC Tests</b></td></tr>";

            StringBuilder rtnData = new StringBuilder(string.Empty);

            // The master heading appears only when at least one of the four sections has content,
            // so an empty template yields an empty string.
            if (!(string.IsNullOrEmpty(fileReadCondXml) && string.IsNullOrEmpty(defaultCondXml) && string.IsNullOrEmpty(audioReportXml) && string.IsNullOrEmpty(qcTestsXml)))
            {
                rtnData.Append(masterTableHead);
            }

            //below 02 line statement will process File Read Xml
            if (!string.IsNullOrEmpty(fileReadCondXml))
            {
                rtnData.Append(subTableHeadFileReadCondition);
                rtnData.Append(GetPrintFriendlyNewFormatTemplateXML(fileReadCondXml));
            }

            //below 02 line statement will process Default Condition Xml
            if (!string.IsNullOrEmpty(defaultCondXml))
            {
                rtnData.Append(subTableHeadDefaultCondition);
                rtnData.Append(GetPrintFriendlyNewFormatTemplateXML(defaultCondXml));
            }

            //below 02 line statement process Audio Report Xml (Which does not contains Condition info with Conditional operator)
            if (!string.IsNullOrEmpty(audioReportXml))
            {
                rtnData.Append(subTableHeadAudioReport);
                // The audio section is wrapped in its own nested table only when the transform
                // produced output; otherwise just its heading is written.
                string temp = GetPrintFriendlyNewFormatTemplateXML(audioReportXml);
                if (!string.IsNullOrEmpty(temp))
                {
                    rtnData.Append("<table>");
                    rtnData.Append(temp);
                    rtnData.Append("</table>");
                }
            }

            if (!string.IsNullOrEmpty(qcTestsXml))
            {
                //below 02 line statement will process QC Test Xml (Which contains Condition info with Conditional operator)
                rtnData.Append(subTableHeadQcTests);
                // Auto-fix profile content is appended straight after the QC tests output, with no
                // heading of its own.
                rtnData.Append(GetPrintFriendlyNewFormatTemplateXML(qcTestsXml));

                //below line of code is finding correction templates (auto fix names) to be added while printing
                //below lines of codes create Xml, which contains auto fix profiles
                //below lines of code makes call to api, to get individual profile content and append them to rtnData string
                rtnData.Append(this.GetPrintFriendlyAutoFixTemplateXML(qcTestsXml));
            }

            return rtnData.ToString();
        }

        private string GetPrintFriendlyAutoFixTemplateXML(string qcTestsXml)
        {
            StringBuilder rtnData = new StringBuilder(string.Empty);
            //Below line of code is finding correction templates (auto fix names) to be added while printing
            List<string> autoFixTemplateNameList = GetAutoFixTemplateName(qcTestsXml);

            // Profiles are looked up in list order, and a profile named twice is rendered twice
            // because the name list is not de-duplicated.
            if (autoFixTemplateNameList != null && autoFixTemplateNameList.Count > 0)
            {
                string autoFixXmlContent;
                string autoFixHtmlContent;

                //below lines of code makes call to api, to get individual profile content and append them to rtnData string
                foreach (string s in autoFixTemplateNameList)
                {
                    autoFixXmlContent = ProfileProcess.Instance.GetAutoFixProfileXml(s);
                    // A profile whose XML comes back null or empty is skipped, so it adds nothing
                    // to the output.
                    if (!string.IsNullOrEmpty(autoFixXmlContent))
                    {
                        autoFixHtmlContent = GetPrintFriendlyNewFormatTemplateXML(autoFixXmlContent);
                        rtnData.Append(autoFixHtmlContent);
                    }
                }
            }

            return rtnData.ToString();
        }

        private List<string> GetAutoFixTemplateName(string qcTestsXml)
        {
            List<string> autoFixTemplateNameList = new List<string>();
            //Below string is an indicator that a correction profile is not selected for a test
            string noCorrection = "No Correction";

            // The resolver is cleared so that loading the QC tests XML fetches no external DTDs or
            // entities; malformed XML throws here and ends the whole preview.
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(qcTestsXml);

            //Here setup is having 6003.005
            XmlNodeList xmlNodeList = xmlDocument.SelectNodes("//Test/Setup[@id='6003.005']");

            if (xmlNodeList != null && xmlNodeList.Count > 0)
            {
                string autoFixProfileName;
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    if (xmlNode.Attributes["autoFixOptions"] != null)
                    {
                        autoFixProfileName = xmlNode.Attributes["autoFixOptions"].Value;

                        // The "No Correction" marker is compared by exact, case-sensitive match;
                        // any other spelling is treated as a profile name.
                        if (autoFixProfileName != null && !noCorrection.Equals(autoFixProfileName))
                        {
                            autoFixTemplateNameList.Add(autoFixProfileName);
                        }
                    }
                }
            }

            return autoFixTemplateNameList;
        }

        /// <summary>
        /// Gets the print friendly new format template XML.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        /// <returns></returns>
        private string GetPrintFriendlyNewFormatTemplateXML(string xmlString)
        {
            string xslTemplateData = string.Empty;
            string xslTemplateDataPartOne = string.Empty;
            string xslTemplateDataPartTwo = string.Empty;
            string transformXmlResult = string.Empty;
            string searchTemplateForPartOne = string.Empty;
            string searchTemplateForPartTwo = string.Empty;

            CustomResourcePresenter resourcePresenter = new CustomResourcePresenter();
            // The preview reuses the results stylesheet, cut down to its generic head and its
            // template-specific tail.
            xslTemplateData = resourcePresenter.GetDefaultResultsXSL();

            // Most Powerful template in XSL, after which all the rest of the xml content which would come in template tag will not be processed
            searchTemplateForPartTwo = "<xsl:template match=\"text()\"/>";
            searchTemplateForPartOne = "<!-- Template Specific Templates -->";

            //storing template tag and its content in one variable say
            if (xslTemplateData.Contains(searchTemplateForPartTwo))
            {
                // The head runs up to and including the text() rule; if the rule is absent the
                // head stays empty.
                xslTemplateDataPartOne = xslTemplateData.Substring(0, xslTemplateData.IndexOf(searchTemplateForPartTwo) + searchTemplateForPartTwo.Length);
            }

            searchTemplateForPartTwo = "<xsl:template match=\"text()\" />";

            //storing template tag and its content in one variable say
            if (xslTemplateData.Contains(searchTemplateForPartTwo))
            {
                xslTemplateDataPartOne = xslTemplateData.Substring(0, xslTemplateData.IndexOf(searchTemplateForPartTwo) + searchTemplateForPartTwo.Length);
            }

            //if the xsl template transformation content contains Template specific template tag then do the following
            if (xslTemplateData.Contains(searchTemplateForPartOne))
            {
                // The tail runs from the marker to the end of the stylesheet, so it includes the
                // stylesheet's closing tag.
                xslTemplateDataPartTwo = xslTemplateData.Substring(xslTemplateData.IndexOf(searchTemplateForPartOne), (xslTemplateData.Length - xslTemplateData.IndexOf(searchTemplateForPartOne)));
                xslTemplateData = xslTemplateDataPartOne + "\r\n" + xslTemplateDataPartTwo;  //  final-transformation template content
            }
            else
            {
                xslTemplateData = string.Empty;
            }

            //below lines of code contain replacement logics to facilitate xml transformation
            xslTemplateData = xslTemplateData.Replace("document('../template.xml')//", string.Empty);
            xslTemplateData = xslTemplateData.Replace("document('../Report.xml')//", string.Empty);
            xslTemplateData = xslTemplateData.Replace("document(concat('../', $qcTests))//", string.Empty);
            // The include is dropped because the stylesheet is loaded from a string with no base
            // location to resolve it against.
            string find = "<xsl:include href=\"audio-service-map.xsl\"/>";
            xslTemplateData = xslTemplateData.Replace(find, string.Empty);
            find = "<xsl:include href=\"audio-service-map.xsl\" />";
            xslTemplateData = xslTemplateData.Replace(find, string.Empty);

            //the below line is storing the transformed content into a string
            transformXmlResult = TransformXml(xmlString, xslTemplateData);
            return transformXmlResult;
        }

        /// <summary>
        /// Transforms the XML.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="xslt">The XSLT.</param>
        /// <returns></returns>
        private static string TransformXml(string xml, string xslt)
        {
            // Empty input is refused before any parsing, so callers must skip empty sections
            // themselves, as GetPrintFriendlyAllTemplatesXML does.
            if (string.IsNullOrEmpty(xml))
            {
                throw new ArgumentException("Param cannot be null or empty", "xml");
            }

            if (string.IsNullOrEmpty(xslt))
            {
                throw new ArgumentException("Param cannot be null or empty", "xslt");
            }

            StringReader stringReader = new StringReader(xslt);
            StringReader stringReader1 = new StringReader(xml);

            XmlTextReader xmlContentReader = new XmlTextReader(stringReader);
            XmlTextReader inputDataNavigator = new XmlTextReader(stringReader1);
            // Neither reader resolves external entities or DTDs.
            xmlContentReader.XmlResolver = null;
            inputDataNavigator.XmlResolver = null;

            StringWriter resultingOutput = new StringWriter();
            XmlTextWriter resultWriter = new XmlTextWriter(resultingOutput);

            XslCompiledTransform transform = new XslCompiledTransform();

            XsltSettings xsltSettings = new XsltSettings();

            // document() stays enabled, but Load is given a null resolver, so any remaining
            // document() call cannot fetch external files.
            xsltSettings.EnableDocumentFunction = true;

            // Transform the Xml to Xslt
            try
            {
                // Load and Transform may throw XmlException or XsltException; the catches below
                // only rethrow them unchanged.
                transform.Load(xmlContentReader, xsltSettings, null);

                // The result is written through an XmlTextWriter, so the HTML fragment comes back
                // as XML-serialised text.
                transform.Transform(inputDataNavigator, resultWriter);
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

            // Extracting the Result
            return resultingOutput.ToString();
        }
    }

    // End class
}
