/*
 * Serves a directory listing as JSON for a browse request. The path parameter selects the
 * machine's logical drives when it is empty, a remote listing through AddJobPresenter for HTTP
 * paths, or an FTP listing that uses a stored credential whose path is a prefix or an extension of
 * the request path. AddJobPresenter's listing is the fallback whenever those branches leave no
 * entries. Results and caught exceptions alike are written back as a FilesSet with error, folder
 * and files, with folders sorted ahead of files. The static helpers share the stored-credential
 * lookup and splice FTP or S3 credentials into a path in front of the host.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Runtime.Serialization.Json;
using System.Web.UI;
using IXMEBEX.Aurora.Shared;
using IF=System.Web.UI.Page;
using System.Text;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;


namespace App_Code
{
    public class GetPathHandler : IHttpHandler
    {
        /// <summary>
        /// Only ever empty, so prepending it to path leaves the emptiness check testing path alone.
        /// </summary>
        private readonly string baseDirectory = string.Empty;

        /// <summary>
        /// True lets ASP.NET reuse one instance across requests; the only instance state is the
        /// readonly baseDirectory.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// fileSet is built inside the try and serialized after it, so an exception while listing
        /// still produces a JSON body whose error field holds the exception message.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            var response = context.Response;
            var request = context.Request;
            var server = context.Server;
            var fileSet = new FilesSet();

            try
            {
                var path = request.Params["path"];
                // A missing or empty path parameter lists the drives; for example a drive string
                // "C:\" is trimmed of slashes to "C:" and marked as a folder.
                if (string.IsNullOrEmpty(baseDirectory + path))
                {
                    var trimChars = new char[] { '/', '\\' };
                    fileSet.Files = Directory.GetLogicalDrives()
                        .Select(device => new BrowsePath { Name = device.Trim(trimChars), IsFolder = true })
                        .ToList();
                }
                else
                {
                    
                    // Paths recognized by IsHttp are listed through AddJobPresenter; a pre-signed
                    // URL is rejected by throwing, which the catch below turns into the error
                    // text.
                    if (path.IsHttp())
                    {
                        if (path.IsPresignedUrl())
                        {
                            throw new Exception("Browser is not supported with Pre-Signed URL");
                        }
                        path = path.Replace("\\", "/");
                        string extrMessage = string.Empty;
                        var files = new List<BrowsePath>();
                        var fileList = AddJobPresenter.GetFileList(path, ref extrMessage);
                        foreach (var x in fileList)
                        {
                            files.Add(new BrowsePath { Name = x.Name, IsFolder = x.IsFolder });
                        }
                        fileSet.Files = files;
                    }
                    else if (new Uri(path).Scheme == Uri.UriSchemeFtp)
                    {
                        path = path.Replace("\\", "/");
                        // The FTP listing runs only when a stored credential matches; without one,
                        // Files stays null and the fallback below handles the path.
                        var ftpCredential = GetCredentialsByFtpPath(path);
                        var filePathCredentialsPresenter = new FilePathCredentialsPresenter();
                        if (ftpCredential != null)
                        {
                            // A failed connection check records an error text, but listing is
                            // still attempted with the same credentials.
                            if (!filePathCredentialsPresenter.CheckFTPLocationValid(path, ftpCredential.UserName, ftpCredential.Password))
                            {
                                fileSet.Error = "Can not connect to the ftp";
                            }
                            var fileList = filePathCredentialsPresenter.GetDirContents(path, ftpCredential.UserName, ftpCredential.Password);
                            var files = new List<BrowsePath>();
                            foreach (var x in fileList)
                            {
                                files.Add(new BrowsePath { Name = x.Name, IsFolder = x.IsFolder });
                            }
                            fileSet.Files = files;
                        }
                    }
                    // Fallback for every branch that left no entries: local paths, FTP without a
                    // matching credential and empty remote results all go through
                    // AddJobPresenter.GetFileList, with the path as it now stands.
                    if(fileSet.Files == null || fileSet.Files.Count == 0)
                    {
                        string extrMessage = string.Empty;
                        var files = new List<BrowsePath>();
                        var fileNameFirstLevel = new Dictionary<string, bool>();
                        var fileList = AddJobPresenter.GetFileList(path, ref extrMessage);
                        foreach (var x in fileList)
                        {
                            files.Add(new BrowsePath { Name = x.Name, IsFolder = x.IsFolder });
                        }
                        fileSet.Files = files;
                    }

                }
                // Folder echoes the request: empty for the drive list, unchanged for HTTP or FTP,
                // and for local paths the absolute form from Path.GetFullPath, which resolves a
                // relative path against the process's current directory.
                if (string.IsNullOrEmpty(path))
                {
                    fileSet.Folder = string.Empty;
                }
                else if (path.IsHttp() || path.IsFtp())
                {
                    fileSet.Folder = path;
                }
                else
                {
                    fileSet.Folder = Path.GetFullPath(path);
                }
                // Files is non-null here because each branch above ends by assigning a list.
                fileSet.SortFiles();
                // Reached only when nothing threw; this replaces any earlier error text with "OK".
                fileSet.Error = "OK";
            }
            catch (Exception ex)
            {
                fileSet.Error = ex.Message;
            }
            // Clears anything already buffered before the JSON body is written, then flushes and
            // closes so nothing else is appended.
            response.Clear();
            response.ContentType = "application/json";
            response.AppendHeader("Transfer-Encoding", "");
            // The serializer is built from the runtime type of fileSet, so the JSON keys come from
            // the DataMember names on FilesSet and BrowsePath.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(fileSet.GetType());
            serializer.WriteObject(HttpContext.Current.Response.OutputStream, fileSet);
            response.Flush();
            response.Close();
        }

        public static FilePathCredentialContract GetCredentialsByFtpPath(string path)
        {
            var filePathCredentialsPresenter = new FilePathCredentialsPresenter();
            var credential = filePathCredentialsPresenter.GetFilePathCredentials().Where(x => x.Path.StartsWith(path) || path.StartsWith(x.Path)).FirstOrDefault();
            return credential;
        }
        /// <summary>
        /// Returns path unchanged unless its scheme is FTP in any case and a credential matches;
        /// new Uri throws for a path that is not an absolute URI.
        /// </summary>
        public static string GetFtpPathWithCredentials(string path)
        {
            //Validate if FTP 
            if (new Uri(path).Scheme.ToUpper() != "FTP")
            {
                return path;
            }
            var credential = GetCredentialsByFtpPath(path);
            if (credential == null)
            {
                return path;
            }
            path = path.Replace("\\", "/");
            path = path.Substring(0, 6) + Uri.EscapeDataString(credential.UserName) + ":" + Uri.EscapeDataString(credential.Password) + "@" + path.Substring(6);
            return path;
        }
        /// <summary>
        /// Picks the first stored S3 credential whose endpoint URL starts the path and whose bucket
        /// name appears anywhere in it; with no match the path is returned unchanged.
        /// </summary>
        public static string GetS3PathWithCredentials(string path, string filePathProtocol)
        {
            var filePathCredentialsPresenter = new FilePathCredentialsPresenter();
            var credential = filePathCredentialsPresenter.GetS3FilePathCredentials().Where(x => path.Contains(x.BucketName) && path.StartsWith(x.EndpointUrl)).FirstOrDefault();
            if (credential == null)
            {
                return path;
            }
            path = path.Replace("\\", "/");
            // Keeps the first filePathProtocol.Length + 2 characters in front of the inserted
            // access key and secret key, which are not escaped, unlike in the FTP helper; with a
            // three-character protocol, five characters stay in front.
            path = path.Substring(0, filePathProtocol.Length + 2) + credential.AccessKey + ":" + credential.SecretKey + "@" + path.Substring(filePathProtocol.Length + 2);
            return path;
        }

        /// <summary>
        /// For an existing file, saves its associated icon as a PNG named after its extension
        /// without the dot, or "none" when it has no extension. iconDirect is concatenated
        /// directly, so it needs its trailing separator: "clip.mp4" with "icons/" gives
        /// "icons/mp4.png". An existing PNG is never rewritten, and when no icon is found the
        /// opened file is left empty.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        private static void CreateIco(string file, string iconDirect)
        {
            if (File.Exists(file))
            {
                string extDir;
                string extension = Path.GetExtension(file);
                if (string.IsNullOrEmpty(extension))
                {
                    extDir = "none";
                }
                else
                {
                    extDir = extension.Substring(1);
                }
                string iconFile = iconDirect + extDir + ".png";
                if (!File.Exists(iconFile))
                {
                    using (FileStream fs = File.OpenWrite(iconFile))
                    {
                        var getIcon = System.Drawing.Icon.ExtractAssociatedIcon(file);
                        if (getIcon != null)
                        {
                            getIcon.ToBitmap().Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The JSON envelope returned for every request, with the keys error, folder and files in
        /// that order.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute]
        class FilesSet
        {
            [System.Runtime.Serialization.DataMemberAttribute(Name = "error", Order = 0)]
            public string Error { get; set; }
            [System.Runtime.Serialization.DataMemberAttribute(Name = "folder", Order = 1)]
            public string Folder { get; set; }
            [System.Runtime.Serialization.DataMemberAttribute(Name = "files", Order = 2)]
            public List<BrowsePath> Files { get; set; }
            /// <summary>
            /// Ordering on !IsFolder puts folders first because false sorts before true, then sorts
            /// by name; for example [b.txt, docs (folder), a.txt] becomes [docs, a.txt, b.txt].
            /// </summary>
            public void SortFiles()
            {
                var files = from s in Files
                            orderby !s.IsFolder, s.Name
                            select s;
                Files = files.ToList();
            }
        }

        /// <summary>
        /// One listing entry serialized as name, isFolder and isError; this handler never sets
        /// IsError, so it is written as false.
        /// </summary>
        [System.Runtime.Serialization.DataContractAttribute]
        class BrowsePath
        {
            [System.Runtime.Serialization.DataMemberAttribute(Name = "name", Order = 0)]
            public string Name { get; set; }
            [System.Runtime.Serialization.DataMemberAttribute(Name = "isFolder", Order = 1)]
            public bool IsFolder { get; set; }

            [System.Runtime.Serialization.DataMemberAttribute(Name = "isError", Order = 2)]
            public bool IsError { get; set; }
        }
    }
}
