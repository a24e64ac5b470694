using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Extension methods for any object.
    /// </summary>
    public static class ObjectExtensions
    {
        /// <summary>
        /// Writes the object as indented XML text with XmlSerializer. The declaration names
        /// UTF-8, so the text can be saved to a file as it is.
        /// </summary>
        /// <param name="value">object to serialize</param>
        public static string xmlSerialize(this object value)
        {
            XmlSerializer serializer = new XmlSerializer(value.GetType());
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
            using (MemoryStream stream = new MemoryStream())
            {
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    serializer.Serialize(writer, value);
                }

                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Returns the value of the object's public property with the given name.
        /// </summary>
        /// <param name="value">object to read</param>
        /// <param name="propertyName">name of the property</param>
        public static object GetPropValue(this object value, string propertyName)
        {
            return value.GetType().GetProperty(propertyName).GetValue(value, null);
        }
    }
}
