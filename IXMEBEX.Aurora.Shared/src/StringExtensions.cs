using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml.Serialization;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// String helpers, callable as static methods or as extension methods.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// The text after the first occurrence of marker (empty when it does not occur).
        /// </summary>
        public static string After(this string value, string marker)
        {
            int index = value.IndexOf(marker, StringComparison.Ordinal);
            return index < 0 ? string.Empty : value.Substring(index + marker.Length);
        }

        /// <summary>
        /// The text between the first occurrence of start and the next occurrence of end (empty
        /// when either does not occur).
        /// </summary>
        public static string Between(this string value, string start, string end)
        {
            string rest = value.After(start);
            int index = rest.IndexOf(end, StringComparison.Ordinal);
            return index < 0 ? string.Empty : rest.Substring(0, index);
        }

        /// <summary>
        /// Checks whether the text is "True" in any case, as stored for an enabled feature.
        /// </summary>
        /// <param name="value">text to check</param>
        public static bool HasTrueString(this string value)
        {
            return string.Equals(value, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Decodes Base64 text to the UTF-8 string it holds.
        /// </summary>
        /// <param name="base64Text">Base64 text</param>
        public static string ConvertBase64StringToUTF8String(this string base64Text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64Text));
        }

        /// <summary>
        /// Decodes Base64 text to the UTF-8 string it holds.
        /// </summary>
        /// <param name="base64Text">Base64 text</param>
        public static string FromBase64String(this string base64Text)
        {
            return ConvertBase64StringToUTF8String(base64Text);
        }

        /// <summary>
        /// Encodes the text's UTF-8 bytes as Base64.
        /// </summary>
        /// <param name="text">text to encode</param>
        public static string ToBase64String(this string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Reads an object of type T from its XML text with XmlSerializer.
        /// </summary>
        /// <typeparam name="T">type of the object</typeparam>
        /// <param name="xml">XML text</param>
        public static T XmlDeserialize<T>(this string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Compresses the text's UTF-8 bytes with GZip.
        /// </summary>
        /// <param name="text">text to compress</param>
        public static byte[] ZipString(this string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
                {
                    zip.Write(bytes, 0, bytes.Length);
                }

                return output.ToArray();
            }
        }
    }
}
