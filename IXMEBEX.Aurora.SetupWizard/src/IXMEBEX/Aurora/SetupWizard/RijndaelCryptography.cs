using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// Rijndael (AES) decryption of the values the installer keeps in its saved state.
    /// </summary>
    public class RijndaelCryptography
    {
        /// <summary>
        /// The key the value was encrypted with.
        /// </summary>
        public byte[] Key { get; set; }

        /// <summary>
        /// The initialization vector the value was encrypted with.
        /// </summary>
        public byte[] IV { get; set; }

        /// <summary>
        /// Decrypts the bytes with Key and IV and returns the UTF-8 text they hold.
        /// </summary>
        public string Decrypt(byte[] cipherText)
        {
            using (RijndaelManaged rijndael = new RijndaelManaged())
            using (ICryptoTransform decryptor = rijndael.CreateDecryptor(Key, IV))
            using (CryptoStream stream = new CryptoStream(new MemoryStream(cipherText), decryptor, CryptoStreamMode.Read))
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
