using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// MD5 helpers. Hashes are returned as lower-case hex text.
    /// </summary>
    public static class HashExtensions
    {
        /// <summary>
        /// Returns the MD5 hash of the text's UTF-8 bytes, or an empty string for empty text.
        /// </summary>
        /// <param name="text">text to hash</param>
        public static string GetMD5HashCode(this string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(Encoding.UTF8.GetBytes(text)));
            }
        }

        /// <summary>
        /// Returns the MD5 hash of the file's content.
        /// </summary>
        /// <param name="path">path of the file</param>
        public static string GetMd5HashFromFile(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return ToHex(md5.ComputeHash(stream));
            }
        }

        private static string ToHex(byte[] hash)
        {
            StringBuilder hex = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                hex.Append(b.ToString("x2"));
            }

            return hex.ToString();
        }
    }
}
