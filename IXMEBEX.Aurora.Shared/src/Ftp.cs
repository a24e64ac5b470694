using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// FTP access over FtpWebRequest. Credentials come either from "ftp://user:password@host/..."
    /// in the path or from the userName/password arguments. The existence checks and directory
    /// helpers also accept local and share paths, and IsFileExists accepts S3 locations.
    /// </summary>
    public static class Ftp
    {
        /// <summary>
        /// True for an ftp:// location.
        /// </summary>
        public static bool IsFtp(string path)
        {
            return path.IsFtp();
        }

        /// <summary>
        /// Creates a request for the URI; user info in the URI becomes the request's credentials.
        /// </summary>
        public static FtpWebRequest CreateFtpRequest(Uri uri)
        {
            string userName;
            string password;
            string path = PathExtensions.SplitCredentials(uri.OriginalString, out userName, out password);
            return CreateRequest(path, userName, password);
        }

        /// <summary>
        /// True when the file exists: FTP by asking its size, S3 by reading its metadata, other
        /// paths on the file system.
        /// </summary>
        public static bool IsFileExists(string path, string signatureVersion, string sessionTokens)
        {
            if (path.IsFtp())
            {
                try
                {
                    GetResponse(CreateFtpRequest(new Uri(path)), WebRequestMethods.Ftp.GetFileSize).Close();
                    return true;
                }
                catch (WebException)
                {
                    return false;
                }
            }
            if (path.IsHttp())
            {
                return S3.checkObjectS3Exists(path, signatureVersion, sessionTokens);
            }
            return File.Exists(path);
        }

        /// <summary>
        /// True when the directory exists (FTP: when it can be listed).
        /// </summary>
        public static bool IsDirectoryExists(string path)
        {
            return IsDirectoryExists(path, null, null);
        }

        /// <summary>
        /// True when the directory exists, logging on to FTP with the given user.
        /// </summary>
        public static bool IsDirectoryExists(string path, string userName, string password)
        {
            if (!path.IsFtp())
            {
                return Directory.Exists(path);
            }
            try
            {
                GetResponse(CreateRequest(AsFolder(path), userName, password), WebRequestMethods.Ftp.ListDirectory).Close();
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates the directory and any missing parent.
        /// </summary>
        public static void CreateDirectory(string path)
        {
            CreateDirectory(path, null, null);
        }

        /// <summary>
        /// Creates the directory and any missing parent, logging on to FTP with the given user.
        /// </summary>
        public static void CreateDirectory(string path, string userName, string password)
        {
            if (!path.IsFtp())
            {
                Directory.CreateDirectory(path);
                return;
            }
            string folder = path.Replace(@"\", "/").TrimEnd('/');
            int hostEnd = folder.IndexOf('/', folder.IndexOf("//") + 2);
            if (hostEnd == -1)
            {
                return;
            }
            string[] parts = folder.Substring(hostEnd + 1).Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string current = folder.Substring(0, hostEnd);
            foreach (string part in parts)
            {
                current = current + "/" + part;
                if (!IsDirectoryExists(current, userName, password))
                {
                    GetResponse(CreateRequest(current, userName, password), WebRequestMethods.Ftp.MakeDirectory).Close();
                }
            }
        }

        /// <summary>
        /// Uploads a local file to the FTP file path.
        /// </summary>
        public static void Upload(string sourceFile, string destinationFile)
        {
            Upload(sourceFile, destinationFile, null, null);
        }

        /// <summary>
        /// Uploads a local file to the FTP file path, logging on with the given user.
        /// </summary>
        public static void Upload(string sourceFile, string destinationFile, string userName, string password)
        {
            FtpWebRequest request = CreateRequest(destinationFile, userName, password);
            request.Method = WebRequestMethods.Ftp.UploadFile;
            using (FileStream source = File.OpenRead(sourceFile))
            {
                request.ContentLength = source.Length;
                using (Stream target = request.GetRequestStream())
                {
                    source.CopyTo(target);
                }
            }
            request.GetResponse().Close();
        }

        /// <summary>
        /// Downloads the FTP file to a local file.
        /// </summary>
        public static void Download(Uri uri, string localFile)
        {
            using (WebResponse response = GetResponse(CreateFtpRequest(uri), WebRequestMethods.Ftp.DownloadFile))
            using (Stream source = response.GetResponseStream())
            using (FileStream target = File.Create(localFile))
            {
                source.CopyTo(target);
            }
        }

        /// <summary>
        /// Deletes the FTP file.
        /// </summary>
        public static void DeleteFile(Uri uri)
        {
            GetResponse(CreateFtpRequest(uri), WebRequestMethods.Ftp.DeleteFile).Close();
        }

        /// <summary>
        /// The size of the FTP file in bytes, as text.
        /// </summary>
        public static string GetFileSize(Uri uri)
        {
            using (WebResponse response = GetResponse(CreateFtpRequest(uri), WebRequestMethods.Ftp.GetFileSize))
            {
                return response.ContentLength.ToString();
            }
        }

        /// <summary>
        /// The modification time of the FTP file as "yyyyMMddHHmmss".
        /// </summary>
        public static string GetDateTimeStamp(Uri uri)
        {
            using (FtpWebResponse response = (FtpWebResponse)GetResponse(CreateFtpRequest(uri), WebRequestMethods.Ftp.GetDateTimestamp))
            {
                return response.LastModified.ToString("yyyyMMddHHmmss");
            }
        }

        /// <summary>
        /// Throws a WebException when the FTP file cannot be reached.
        /// </summary>
        public static void CheckFileExistence(Uri uri)
        {
            GetResponse(CreateFtpRequest(uri), WebRequestMethods.Ftp.GetDateTimestamp).Close();
        }

        /// <summary>
        /// Throws a WebException when the FTP file cannot be reached with the given user.
        /// </summary>
        public static void CheckFileExistence(string path, string userName, string password)
        {
            GetResponse(CreateRequest(path, userName, password), WebRequestMethods.Ftp.GetDateTimestamp).Close();
        }

        /// <summary>
        /// True when the user can log on and the location can be listed (a folder) or dated (a
        /// file).
        /// </summary>
        public static bool CheckFTPLocationValid(string path, string userName, string password)
        {
            if (IsDirectoryExists(path, userName, password))
            {
                return true;
            }
            try
            {
                CheckFileExistence(path, userName, password);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The names in the FTP folder (NLST), without any folder prefix the server adds.
        /// </summary>
        public static List<string> GetDirectoriesList(string path, string userName, string password)
        {
            return ReadLines(CreateRequest(AsFolder(path), userName, password), WebRequestMethods.Ftp.ListDirectory, true);
        }

        /// <summary>
        /// The detail lines of the FTP folder (LIST); a folder's line starts with 'd'.
        /// </summary>
        public static List<string> GetDirectoriesListDetails(string path, string userName, string password)
        {
            return ReadLines(CreateRequest(AsFolder(path), userName, password), WebRequestMethods.Ftp.ListDirectoryDetails, false);
        }

        private static List<string> ReadLines(FtpWebRequest request, string method, bool namesOnly)
        {
            List<string> lines = new List<string>();
            using (WebResponse response = GetResponse(request, method))
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length > 0)
                    {
                        lines.Add(namesOnly ? line.Substring(line.LastIndexOf('/') + 1) : line);
                    }
                }
            }
            return lines;
        }

        private static FtpWebRequest CreateRequest(string path, string userName, string password)
        {
            string pathUser;
            string pathPassword;
            string plainPath = PathExtensions.SplitCredentials(path.Replace(@"\", "/"), out pathUser, out pathPassword);
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(plainPath));
            if (userName != null)
            {
                request.Credentials = new NetworkCredential(userName, password);
            }
            else if (pathUser != null)
            {
                request.Credentials = new NetworkCredential(pathUser, pathPassword);
            }
            request.UsePassive = true;
            request.KeepAlive = false;
            return request;
        }

        private static WebResponse GetResponse(FtpWebRequest request, string method)
        {
            request.Method = method;
            return request.GetResponse();
        }

        private static string AsFolder(string path)
        {
            return path.EndsWith("/") ? path : path + "/";
        }
    }
}
