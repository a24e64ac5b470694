using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Path and URL helpers for the locations Aurora reads from and writes to: local drives, CIFS
    /// shares (\\server\share), FTP (ftp://) and S3 (http(s)://[key:secret@]endpoint/bucket/...).
    /// </summary>
    public static class PathExtensions
    {
        private static readonly Regex driveRegex = new Regex(@"^[A-Za-z]:([\\/]|$)");

        /// <summary>
        /// True for an http:// or https:// location; in Aurora these are S3 locations.
        /// </summary>
        public static bool IsHttp(this string path)
        {
            return path != null && (path.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || IsHttps(path));
        }

        /// <summary>
        /// True for an https:// location.
        /// </summary>
        public static bool IsHttps(this string path)
        {
            return path != null && path.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for an ftp:// location.
        /// </summary>
        public static bool IsFtp(this string path)
        {
            return path != null && path.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for an s3:// location.
        /// </summary>
        public static bool IsS3(this string path)
        {
            return path != null && path.StartsWith("s3://", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True for a CIFS share path (\\server\share).
        /// </summary>
        public static bool IsCifs(this string path)
        {
            return path != null && path.StartsWith(@"\\");
        }

        /// <summary>
        /// True for a path on a local drive: a drive letter (C:\...) or, on Unix, a rooted path.
        /// </summary>
        public static bool IsLocalDrive(this string path)
        {
            if (path == null)
            {
                return false;
            }
            return driveRegex.IsMatch(path) || (path.StartsWith("/") && !path.StartsWith("//"));
        }

        /// <summary>
        /// True for a pre-signed S3 URL, one that carries its signature in the query string.
        /// </summary>
        public static bool IsPresignedUrl(this string path)
        {
            if (!IsHttp(path) || path.IndexOf('?') == -1)
            {
                return false;
            }
            string query = path.Substring(path.IndexOf('?') + 1);
            return query.IndexOf("X-Amz-Signature=", StringComparison.OrdinalIgnoreCase) != -1
                || (query.IndexOf("Signature=", StringComparison.OrdinalIgnoreCase) != -1
                    && query.IndexOf("AWSAccessKeyId=", StringComparison.OrdinalIgnoreCase) != -1);
        }

        /// <summary>
        /// The separator the path uses: "/" for URLs, "\" for drive-letter, CIFS and other
        /// backslashed paths, else the platform's separator.
        /// </summary>
        public static string GetDirectorySeparatorForPath(this string path)
        {
            if (IsHttp(path) || IsFtp(path) || IsS3(path))
            {
                return "/";
            }
            if (path != null && (path.Contains(@"\") || driveRegex.IsMatch(path)))
            {
                return @"\";
            }
            return Path.DirectorySeparatorChar.ToString();
        }

        /// <summary>
        /// Turns every slash of the path into the separator GetDirectorySeparatorForPath gives,
        /// keeping the "//" after a URL scheme.
        /// </summary>
        public static string ReplaceProperSlashForPath(this string path)
        {
            string separator = GetDirectorySeparatorForPath(path);
            int start = 0;
            if (IsHttp(path) || IsFtp(path) || IsS3(path))
            {
                start = path.IndexOf("//") + 2;
            }
            string rest = path.Substring(start).Replace(separator == "/" ? @"\" : "/", separator);
            return path.Substring(0, start) + rest;
        }

        /// <summary>
        /// The location with the "user:password@" (or "accesskey:secretkey@") part after the
        /// scheme removed; other paths are returned unchanged.
        /// </summary>
        public static string GetPathWithoutCredentials(this string path)
        {
            string userName;
            string password;
            return SplitCredentials(path, out userName, out password);
        }

        /// <summary>
        /// Collapses runs of backslashes into one, keeping the leading "\\" of a share path.
        /// </summary>
        public static string CleanupBackSlashes(this string path)
        {
            if (path == null)
            {
                return null;
            }
            string prefix = path.StartsWith(@"\\") ? @"\\" : string.Empty;
            return prefix + Regex.Replace(path.Substring(prefix.Length), @"\\{2,}", @"\");
        }

        /// <summary>
        /// Joins a folder and a name with the folder's own separator.
        /// </summary>
        public static string CombinePath(this string path, string name)
        {
            if (path.EndsWith("/") || path.EndsWith(@"\"))
            {
                return path + name;
            }
            return path + GetDirectorySeparatorForPath(path) + name;
        }

        /// <summary>
        /// A folder path ending in the folder's own separator.
        /// </summary>
        public static string AppendSlashToFolderPath(this string path)
        {
            return path.EndsWith("/") || path.EndsWith(@"\") ? path : path + GetDirectorySeparatorForPath(path);
        }

        /// <summary>
        /// Before an https location is contacted, allows TLS 1.1 and 1.2 besides what is already
        /// enabled.
        /// </summary>
        public static void SetSecurityProtocol(this string path)
        {
            if (IsHttps(path))
            {
                ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }
        }

        /// <summary>
        /// Parses the XML text and saves it to the file, indented, in UTF-8.
        /// </summary>
        public static void WriteXmlDataToFile(this string xmlData, string filePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlData);
            Xml.WriteXmlDoc(doc, filePath);
        }

        /// <summary>
        /// The file's name followed by its creation time (FTP and S3: last modification time), or
        /// "" when the file cannot be reached.
        /// </summary>
        public static string GetFileNameDateTime(this string path, string signatureVersion, string sessionTokens)
        {
            return GetFileNameAndTime(path, signatureVersion, sessionTokens, true);
        }

        /// <summary>
        /// The file's name followed by its last write time, or "" when the file cannot be reached.
        /// </summary>
        public static string GetFileNameLastWrittenDateTime(this string path, string signatureVersion, string sessionTokens)
        {
            return GetFileNameAndTime(path, signatureVersion, sessionTokens, false);
        }

        private static string GetFileNameAndTime(string path, string signatureVersion, string sessionTokens, bool creationTime)
        {
            try
            {
                DateTime time;
                if (IsFtp(path))
                {
                    time = DateTime.ParseExact(Ftp.GetDateTimeStamp(new Uri(path)), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                }
                else if (IsHttp(path))
                {
                    time = S3.GetLastModified(path, signatureVersion, sessionTokens);
                }
                else if (File.Exists(path))
                {
                    time = creationTime ? File.GetCreationTime(path) : File.GetLastWriteTime(path);
                }
                else
                {
                    return string.Empty;
                }
                return SimpleFileWrapper.GetName(GetPathWithoutCredentials(path)) + time.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Errors.EventLogger.WriteToEventLog("GetFileNameDateTime failed for " + GetPathWithoutCredentials(path) + ": " + ex.Message,
                    "Aurora Shared", System.Diagnostics.EventLogEntryType.Warning, Properties.Resource.EventViewerFolder);
                return string.Empty;
            }
        }

        /// <summary>
        /// Splits "scheme://user:password@rest" into the credentials and the path without them.
        /// The credentials end at the first '@' after the scheme and must hold a ':'; escaped
        /// characters in them (%40 for '@') are unescaped.
        /// </summary>
        internal static string SplitCredentials(string path, out string userName, out string password)
        {
            userName = null;
            password = null;
            if (path == null || !(IsHttp(path) || IsFtp(path) || IsS3(path)))
            {
                return path;
            }
            int start = path.IndexOf("//") + 2;
            int at = path.IndexOf('@', start);
            int colon = path.IndexOf(':', start);
            if (at == -1 || colon == -1 || colon > at)
            {
                return path;
            }
            userName = Uri.UnescapeDataString(path.Substring(start, colon - start));
            password = Uri.UnescapeDataString(path.Substring(colon + 1, at - colon - 1));
            return path.Substring(0, start) + path.Substring(at + 1);
        }
    }
}
