using System;
using System.IO;
using Amazon.S3;
using Amazon.S3.Model;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// The same few file operations for local, share, FTP and S3 locations.
    /// </summary>
    public static class SimpleFileWrapper
    {
        /// <summary>
        /// True when the location is a folder: a local or share directory, an FTP directory that
        /// can be listed, or an S3 key prefix with objects under it.
        /// </summary>
        public static bool DirExists(string path)
        {
            if (path.IsFtp())
            {
                return Ftp.IsDirectoryExists(path);
            }
            if (path.IsHttp())
            {
                AuroraS3Object s3Object = new AuroraS3Object(path, string.Empty);
                using (AmazonS3Client client = S3.CreateClient(s3Object))
                {
                    ListObjectsV2Response response = client.ListObjectsV2(new ListObjectsV2Request
                    {
                        BucketName = s3Object.bucket,
                        Prefix = s3Object.Key.TrimEnd('/') + "/",
                        MaxKeys = 1
                    });
                    return response.S3Objects != null && response.S3Objects.Count > 0;
                }
            }
            return Directory.Exists(path);
        }

        /// <summary>
        /// The last part of the location (the file or folder name), without credentials or
        /// query string.
        /// </summary>
        public static string GetName(string path)
        {
            string plainPath = path.GetPathWithoutCredentials();
            if ((plainPath.IsHttp() || plainPath.IsFtp()) && plainPath.IndexOf('?') != -1)
            {
                plainPath = plainPath.Substring(0, plainPath.IndexOf('?'));
            }
            plainPath = plainPath.TrimEnd('/', '\\');
            return plainPath.Substring(plainPath.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
        }

        /// <summary>
        /// A readable stream of the file; FTP and S3 files are read into memory first.
        /// </summary>
        public static Stream GetStream(string path)
        {
            if (path.IsFtp() || path.IsHttp())
            {
                string tempFile = Path.Combine(AuroraPath.GetTempPath(), Guid.NewGuid().ToString("N"));
                try
                {
                    if (path.IsFtp())
                    {
                        Ftp.Download(new Uri(path), tempFile);
                    }
                    else if (!S3.downloadFilesFromCloud(path, tempFile, "V4", string.Empty))
                    {
                        throw new IOException("Cannot read " + path.GetPathWithoutCredentials());
                    }
                    return new MemoryStream(File.ReadAllBytes(tempFile));
                }
                finally
                {
                    File.Delete(tempFile);
                }
            }
            return File.OpenRead(path);
        }

        /// <summary>
        /// Joins a folder and a name with the folder's own separator.
        /// </summary>
        public static string PathCombine(string folder, string name)
        {
            return folder.CombinePath(name);
        }
    }
}
