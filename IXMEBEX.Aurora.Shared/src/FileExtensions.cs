using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// File helpers.
    /// </summary>
    public static class FileExtensions
    {
        /// <summary>
        /// Decodes a Base64 image and saves it as a PNG file, replacing any file at the path.
        /// </summary>
        /// <param name="base64Image">image data in Base64</param>
        /// <param name="path">path of the PNG file to write</param>
        public static void FromBase64ToImage(string base64Image, string path)
        {
            byte[] imageBytes = Convert.FromBase64String(base64Image);
            using (MemoryStream stream = new MemoryStream(imageBytes))
            using (Image image = Image.FromStream(stream))
            {
                image.Save(path, ImageFormat.Png);
            }
        }
    }
}
