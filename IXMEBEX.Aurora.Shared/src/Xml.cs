using System.Xml;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary> XML file helpers. </summary>
    public static class Xml
    {
        /// <summary> Saves the document to the path, indented, in UTF-8. </summary>
        public static void WriteXmlDoc(XmlDocument doc, string path)
        {
            var settings = new XmlWriterSettings { Indent = true };
            using (XmlWriter writer = XmlWriter.Create(path, settings))
            {
                doc.Save(writer);
            }
        }
    }
}
