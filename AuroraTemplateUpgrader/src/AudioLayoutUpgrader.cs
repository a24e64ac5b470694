/*
 * Adds default audio channel settings to a template XML string whose root Template element has no
 * version attribute. ModifyAudioLayout parses the string and checks the root's version attribute.
 * Only when that attribute is absent does it pass the document to updateWithoutVersionAttribute,
 * which appends any of three missing elements under Template/Default. The serialized document is
 * stored for ModifiedXml only if something was appended, so ModifiedXml stays null until an
 * upgrade succeeds; call ModifyAudioLayout first. Exceptions are caught and logged instead of
 * thrown.
 */
using System;
using System.Xml;

namespace AuroraTemplateUpgrader
{
    class AudioLayoutUpgrader
    {
        /// <summary>
        /// Input text, never changed; each ModifyAudioLayout call parses it again.
        /// </summary>
        private String sourceXml;
        private String modifiedXml;

        public AudioLayoutUpgrader(String xml)
        {
            sourceXml = xml;
        }

        public String ModifiedXml
        {
            get
            {
                return modifiedXml;
            }
        }

        public bool ModifyAudioLayout()
        {
            bool updated = false;
            XmlDocument xmlDoc = new XmlDocument();
            // Keeps the original spacing and line breaks, so the XML written back differs from the
            // input only by the appended elements.
            xmlDoc.PreserveWhitespace = true;
            try
            {
                xmlDoc.LoadXml(sourceXml);

                XmlNode rootNode = xmlDoc.SelectSingleNode("/Template");
                if (rootNode != null)
                {
                     String versionAttribute = null;
                    if (rootNode.Attributes["version"] != null)
                    {
                        versionAttribute = rootNode.Attributes["version"].Value;
                    }
                    // A template with any version value, even an empty one, is left untouched, and
                    // the method returns false.
                    if (versionAttribute == null)
                    {                       
                        if (updateWithoutVersionAttribute(ref xmlDoc))
                        {
                            updated = true;
                        }
                    }
                }
                
                if (updated)
                {
                    // Stored for ModifiedXml and also echoed to the console.
                    modifiedXml = xmlDoc.OuterXml;
                    Console.WriteLine(modifiedXml);
                    Console.Write("\n");
                }
            }
            catch(Exception ex)
            {
                LogFile.Instance.WriteToLogFile("Updated Audio Layout and Reporting xml failed " + ex.StackTrace);
            }
            return updated;
        }

        /// <summary>
        /// Appends AudioChannelOrder, UseMetadataForChannelOrder and ASMMismatchAlertType under
        /// Default, each only if it is not already there, and returns true if at least one was
        /// added. Existing elements keep their values, so a template that already has all three
        /// returns false. Without a Default element nothing changes.
        /// </summary>
        private bool updateWithoutVersionAttribute(ref XmlDocument xmlDoc)
        {
            bool updated = false;
            XmlNode DefaultNode = xmlDoc.SelectSingleNode("/Template/Default");
            XmlNode audioChannelOrderNode = xmlDoc.SelectSingleNode("/Template/Default/AudioChannelOrder");
            if (audioChannelOrderNode == null && DefaultNode != null)
            {
                XmlNode newAudioChannelOrderNode = xmlDoc.CreateNode(XmlNodeType.Element, "AudioChannelOrder", null);
                newAudioChannelOrderNode.InnerText = "L R C LFE Ls Rs";
                DefaultNode.AppendChild(newAudioChannelOrderNode);
                updated = true;
            }

            XmlNode useMetadataForChannelOrderNode = xmlDoc.SelectSingleNode("/Template/Default/UseMetadataForChannelOrder");
            if (useMetadataForChannelOrderNode == null && DefaultNode != null)
            {
                XmlNode newUseMetadataForChannelOrderNode = xmlDoc.CreateNode(XmlNodeType.Element, "UseMetadataForChannelOrder", null);
                newUseMetadataForChannelOrderNode.InnerText = "Yes";
                DefaultNode.AppendChild(newUseMetadataForChannelOrderNode);
                updated = true;
            }

            XmlNode asmMismatchAlertTypeNode = xmlDoc.SelectSingleNode("/Template/Default/ASMMismatchAlertType");
            if (asmMismatchAlertTypeNode == null && DefaultNode != null)
            {
                XmlNode newAsmMismatchAlertTypeNode = xmlDoc.CreateNode(XmlNodeType.Element, "ASMMismatchAlertType", null);
                newAsmMismatchAlertTypeNode.InnerText = "1";
                DefaultNode.AppendChild(newAsmMismatchAlertTypeNode);
                updated = true;
            }
            return updated;

        }
    }
}
