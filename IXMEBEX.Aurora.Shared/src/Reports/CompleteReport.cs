using System;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using System.Collections.Generic;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// holds the complete report
    /// </summary>
    [Serializable]
    public class CompleteReport
    {
        #region Info

        /// <summary>
        /// Counts and times are kept as strings, so no arithmetic or ordering is done on them here.
        /// All fields start null.
        /// </summary>
        private string errors;
        private string warnings;
        private string startTime;
        private string endTime;
        private string status;
        private string containerPath;
        private string templateName;
        private string templatePath;
        private Dictionary<string, List<StreamInfo>> streams;
        private Dictionary<string, List<TemplateInfo>> template;

        #endregion Info

        #region Properties

        /// <summary>
        /// sets or gets the total no.of errors
        /// </summary>
        public string Errors
        {
            get { return errors; }
            set { errors = value; }
        }

        /// <summary>
        /// sets or gets the total no.of warnings
        /// </summary>
        public string Warnings
        {
            get { return warnings; }
            set { warnings = value; }
        }

        /// <summary>
        /// sets or get strt time
        /// </summary>
        public string StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// sets or gets end time
        /// </summary>
        public string EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }

        /// <summary>
        /// sets or gets test status
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// sets or gets container path
        /// </summary>
        public string ContainerPath
        {
            get { return containerPath; }
            set { containerPath = value; }
        }

        /// <summary>
        /// sets or gets template name
        /// </summary>
        public string TemplateName
        {
            get { return templateName; }
            set { templateName = value; }
        }

        /// <summary>
        /// sets or gets template path
        /// </summary>
        public string TemplatePath
        {
            get { return templatePath; }
            set { templatePath = value; }
        }

        /// <summary>
        /// sets or gets stream informations
        /// </summary>
        public Dictionary<string, List<StreamInfo>> Streams
        {
            get { return streams; }
            set { streams = value; }
        }

        /// <summary>
        /// sets or gets template informations regarding stream
        /// </summary>
        public Dictionary<string, List<TemplateInfo>> Template
        {
            get { return template; }
            set { template = value; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// transforms a XSL
        /// </summary>
        /// <param name="sXmlPath"></param>
        /// <param name="sXslPath"></param>
        /// <returns></returns>
        public static string Transform(StringReader sXmlPath, string sXslPath)
        {
            // This value is returned, after the final replace, whenever any step fails, because
            // exceptions are logged and not rethrown.
            string transformedString = string.Empty;

            try
            {

                XslCompiledTransform cXslt = new System.Xml.Xsl.XslCompiledTransform();

                XsltSettings xsltSets = new XsltSettings();
                xsltSets.EnableScript = true;
                xsltSets.EnableDocumentFunction = true;

                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external entities and DTD references in the input XML are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(sXmlPath);

                XmlNodeList items = xmlDoc.SelectNodes("//Im");
                // A missing JobInfo element or JobId attribute throws here, so the method logs the
                // error and returns an empty string.
                string sJobId = xmlDoc.SelectSingleNode("//JobInfo").Attributes["JobId"].Value;

                // The loaded XML is parsed again into an XPathDocument, the read-only form the
                // transform runs on.
                XPathDocument xpd = new XPathDocument(new StringReader(xmlDoc.OuterXml));

                xmlDoc = null;

                // The stylesheet is loaded with an XmlUrlResolver, so its includes, imports and
                // document() calls resolve relative to sXslPath.
                cXslt.Load(sXslPath, xsltSets, new XmlUrlResolver());

                StringWriter swriter = new StringWriter();

                cXslt.Transform(xpd, (XsltArgumentList)null, swriter);

                transformedString = swriter.ToString();
                // This removal matches exact text only, so the same declaration with other spacing
                // or quotes is left in place.
                transformedString = transformedString.Replace("xmlns:asp=\"remove\"", "");
                swriter.Close();

            }
            catch (Exception exp)
            {
                EventLogger.WriteToEventLog(exp.Message, "Master Controller Business", System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.Shared.Properties.Resource.EventViewerFolder);
            }

            // Every occurrence of common/ is removed, on the failure path too. An empty result
            // stays empty.
            return transformedString.Replace("common/", "");
        }

        /// <summary>
        ///  converts stream to byte buffer
        /// </summary>
        /// <param name="imgStream"></param>
        /// <returns></returns>
        public static byte[] ConvertStreamToByteBuffer(FileStream imgStream)
        {
            // Reads from the stream's current position to its end, one byte at a time. The stream
            // is neither rewound nor closed. An empty stream, or one already at its end, gives a
            // zero-length array.
            int theByte;

            MemoryStream tempStream = new MemoryStream();

            while ((theByte = imgStream.ReadByte()) != -1)
            {
                tempStream.WriteByte(((byte)theByte));
            }

            return tempStream.ToArray();
        }

        #endregion
    }
}
