using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Amazon.S3;
using Amazon.S3.Model;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Folder and file operations across local, share, FTP and S3 (http(s)://) locations.
    /// </summary>
    public static class AuroraPath
    {
        /// <summary>
        /// The temporary folder of the current user.
        /// </summary>
        public static string GetTempPath()
        {
            return Path.GetTempPath();
        }

        /// <summary>
        /// Copies one file from a folder to another; either folder may be local, FTP or S3. The
        /// session tokens and signature versions belong to the destination and to the source.
        /// False (and logged) when the copy fails.
        /// </summary>
        public static bool CopyFile(string sourceFolder, string destinationFolder, string fileName, string sessionTokens,
            string sourceSessionTokens, string signatureVersion, string sourceSignatureVersion)
        {
            string source = sourceFolder.CombinePath(fileName);
            string destination = destinationFolder.CombinePath(fileName);
            string localFile = source;
            string tempFile = null;
            try
            {
                if (source.IsFtp() || source.IsHttp())
                {
                    tempFile = Path.Combine(GetTempPath(), Guid.NewGuid().ToString("N"));
                    localFile = tempFile;
                    if (source.IsFtp())
                    {
                        Ftp.Download(new Uri(source), tempFile);
                    }
                    else if (!S3.downloadFilesFromCloud(source, tempFile, sourceSignatureVersion, sourceSessionTokens))
                    {
                        return false;
                    }
                }

                if (destination.IsFtp())
                {
                    Ftp.Upload(localFile, destination);
                }
                else if (destination.IsHttp())
                {
                    S3.UploadFile(localFile, destination, sessionTokens);
                }
                else
                {
                    Directory.CreateDirectory(destinationFolder);
                    File.Copy(localFile, destination, true);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log("Copying " + source.GetPathWithoutCredentials() + " to " + destination.GetPathWithoutCredentials() + " failed: " + ex.Message);
                return false;
            }
            finally
            {
                if (tempFile != null && File.Exists(tempFile))
                {
                    File.Delete(tempFile);
                }
            }
        }

        /// <summary>
        /// Copies the contents of a local folder, with its sub folders, into another local folder,
        /// replacing files that exist.
        /// </summary>
        public static void CopyFolder(string sourceFolder, string destinationFolder)
        {
            Directory.CreateDirectory(destinationFolder);
            foreach (string file in Directory.GetFiles(sourceFolder))
            {
                File.Copy(file, Path.Combine(destinationFolder, Path.GetFileName(file)), true);
            }
            foreach (string folder in Directory.GetDirectories(sourceFolder))
            {
                CopyFolder(folder, Path.Combine(destinationFolder, Path.GetFileName(folder)));
            }
        }

        /// <summary>
        /// Copies the contents of a local folder, with its sub folders, into a local, share or FTP
        /// folder.
        /// </summary>
        public static void CopyDirectory(string sourceFolder, string destinationFolder)
        {
            CopyDirectory(sourceFolder, destinationFolder, null, null);
        }

        /// <summary>
        /// Copies the contents of a local folder, with its sub folders, into a local, share or FTP
        /// folder, logging on to FTP with the given user.
        /// </summary>
        public static void CopyDirectory(string sourceFolder, string destinationFolder, string userName, string password)
        {
            if (!destinationFolder.IsFtp())
            {
                CopyFolder(sourceFolder, destinationFolder);
                return;
            }
            if (!Ftp.IsDirectoryExists(destinationFolder, userName, password))
            {
                Ftp.CreateDirectory(destinationFolder, userName, password);
            }
            foreach (string file in Directory.GetFiles(sourceFolder))
            {
                Ftp.Upload(file, destinationFolder.CombinePath(Path.GetFileName(file)), userName, password);
            }
            foreach (string folder in Directory.GetDirectories(sourceFolder))
            {
                CopyDirectory(folder, destinationFolder.CombinePath(Path.GetFileName(folder)), userName, password);
            }
        }

        /// <summary>
        /// Uploads the contents of a local folder, with its sub folders, under an S3 folder.
        /// </summary>
        public static void CopyDirectoryToS3(string sourceFolder, string destinationFolder, string signatureVersion, string sessionTokens)
        {
            foreach (string file in Directory.GetFiles(sourceFolder))
            {
                S3.UploadFile(file, destinationFolder.CombinePath(Path.GetFileName(file)), sessionTokens);
            }
            foreach (string folder in Directory.GetDirectories(sourceFolder))
            {
                CopyDirectoryToS3(folder, destinationFolder.CombinePath(Path.GetFileName(folder)), signatureVersion, sessionTokens);
            }
        }

        /// <summary>
        /// Creates the local, share or FTP folder when it does not exist. S3 needs no folders.
        /// </summary>
        public static void CheckAndCreateDirectory(string path)
        {
            if (path.IsHttp())
            {
                return;
            }
            if (!Ftp.IsDirectoryExists(path))
            {
                Ftp.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Makes sure a configured folder exists: creates it when a path is set (see
        /// CheckAndCreateDirectory); an unset path is left alone.
        /// </summary>
        public static void CheckDirectoryPath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                CheckAndCreateDirectory(path);
            }
        }

        /// <summary>
        /// Deletes every object under the S3 folder; false (and logged) when it fails.
        /// </summary>
        public static bool DeleteCompleteFolder(string path, string signatureVersion, string sessionTokens)
        {
            try
            {
                AuroraS3Object folder = new AuroraS3Object(path, sessionTokens);
                using (AmazonS3Client client = S3.CreateClient(folder))
                {
                    List<string> keys = S3.ListKeys(client, folder, folder.Key.TrimEnd('/') + "/");
                    for (int index = 0; index < keys.Count; index += 1000)
                    {
                        DeleteObjectsRequest request = new DeleteObjectsRequest { BucketName = folder.bucket };
                        foreach (string key in keys.Skip(index).Take(1000))
                        {
                            request.AddKey(key);
                        }
                        client.DeleteObjects(request);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log("Deleting S3 folder " + path.GetPathWithoutCredentials() + " failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Downloads the S3 object to the local file; false when it fails.
        /// </summary>
        public static bool DownloadS3File(string path, string localFile, string signatureVersion, string sessionTokens)
        {
            return S3.downloadFilesFromCloud(path, localFile, signatureVersion, sessionTokens);
        }

        /// <summary>
        /// Downloads every object under the S3 folder into the local folder, keeping the sub
        /// folders; false (and logged) when it fails.
        /// </summary>
        public static bool DownloadS3Folder(string path, string localFolder, string signatureVersion, string sessionTokens)
        {
            try
            {
                AuroraS3Object folder = new AuroraS3Object(path, sessionTokens);
                string prefix = folder.Key.TrimEnd('/') + "/";
                using (AmazonS3Client client = S3.CreateClient(folder))
                {
                    foreach (string key in S3.ListKeys(client, folder, prefix))
                    {
                        if (key.EndsWith("/"))
                        {
                            continue;
                        }
                        string localFile = Path.Combine(localFolder, key.Substring(prefix.Length).Replace('/', Path.DirectorySeparatorChar));
                        Directory.CreateDirectory(Path.GetDirectoryName(localFile));
                        using (GetObjectResponse response = client.GetObject(folder.bucket, key))
                        {
                            response.WriteResponseStreamToFile(localFile);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log("Downloading S3 folder " + path.GetPathWithoutCredentials() + " failed: " + ex.Message);
                return false;
            }
        }

        private static void Log(string message)
        {
            Errors.EventLogger.WriteToEventLog(message, "Aurora Shared", System.Diagnostics.EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
        }
    }
}
