using System;
using System.IO;
using System.Net;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Plain HTTP helpers.
    /// </summary>
    public static class Http
    {
        /// <summary>
        /// True for an http:// or https:// location.
        /// </summary>
        public static bool IsHttp(string path)
        {
            return path.IsHttp();
        }

        /// <summary>
        /// The body of the GET response for the URI, as text.
        /// </summary>
        public static string GetWebResponse(Uri uri)
        {
            using (WebResponse response = WebRequest.Create(uri).GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
