using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Amazon.Util;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Amazon S3 (and S3-compatible) access over AWSSDK.S3. Locations are written as
    /// "http(s)://[accesskey:secretkey@]endpoint/bucket/key" (see AuroraS3Object); pre-signed URLs
    /// are fetched with a plain HTTP GET. AWSSDK 4 signs every request with Signature Version 4, so
    /// the signatureVersion arguments ("V4" in practice) do not change the signing. A session
    /// token that is empty or "SESSION_TOKEN_NULL" means none.
    /// </summary>
    public static class S3
    {
        private const string NoSessionToken = "SESSION_TOKEN_NULL";

        /// <summary>
        /// Lists one level of a bucket folder: name → true for a sub folder, false for a file. The
        /// bucket and endpoint are taken from the path when the arguments are empty.
        /// </summary>
        public static Dictionary<string, bool> GetFilesFromCloud(string bucketName, string path, string accessKey, string secretKey,
            string endpointUrl, bool isSecure, string signatureVersion, string sessionTokens)
        {
            AuroraS3Object s3Object = new AuroraS3Object(path, sessionTokens);
            string bucket = string.IsNullOrEmpty(bucketName) ? s3Object.bucket : bucketName;
            string endpoint = string.IsNullOrEmpty(endpointUrl) ? s3Object.EndpointUrl : endpointUrl;
            string prefix = s3Object.Key;
            if (prefix.Length > 0 && !prefix.EndsWith("/"))
            {
                prefix = prefix + "/";
            }

            Dictionary<string, bool> result = new Dictionary<string, bool>();
            using (AmazonS3Client client = CreateClient(endpoint, accessKey, secretKey, sessionTokens, !isSecure))
            {
                ListObjectsV2Request request = new ListObjectsV2Request { BucketName = bucket, Prefix = prefix, Delimiter = "/" };
                ListObjectsV2Response response;
                do
                {
                    response = client.ListObjectsV2(request);
                    foreach (string folder in response.CommonPrefixes ?? new List<string>())
                    {
                        result[folder.Substring(prefix.Length).TrimEnd('/')] = true;
                    }
                    foreach (S3Object file in response.S3Objects ?? new List<S3Object>())
                    {
                        if (file.Key != prefix)
                        {
                            result[file.Key.Substring(prefix.Length)] = false;
                        }
                    }
                    request.ContinuationToken = response.NextContinuationToken;
                }
                while (response.IsTruncated == true);
            }
            return result;
        }

        /// <summary>
        /// True when the keys can list the bucket at the endpoint.
        /// </summary>
        public static bool checkS3BucketAccess(string endpointUrl, string accessKey, string secretKey, string bucketName,
            string signatureVersion, string sessionTokens)
        {
            try
            {
                using (AmazonS3Client client = CreateClient(endpointUrl, accessKey, secretKey, sessionTokens, false))
                {
                    client.ListObjectsV2(new ListObjectsV2Request { BucketName = bucketName, MaxKeys = 1 });
                }
                return true;
            }
            catch (Exception ex)
            {
                Log("S3 bucket " + bucketName + " at " + endpointUrl + " is not accessible: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The temporary keys of the IAM role of the EC2 instance this runs on (read from the
        /// instance metadata service), or null when there are none.
        /// </summary>
        public static IAMSecurityCredentialMetadata getS3CredentialsFromIAMRole()
        {
            IDictionary<string, IAMSecurityCredentialMetadata> credentials = EC2InstanceMetadata.IAMSecurityCredentials;
            return credentials == null ? null : credentials.Values.FirstOrDefault();
        }

        /// <summary>
        /// Downloads the S3 object (or pre-signed URL) to the local file; false when it fails.
        /// </summary>
        public static bool downloadFilesFromCloud(string url, string localFile, string signatureVersion, string sessionTokens)
        {
            try
            {
                if (url.IsPresignedUrl())
                {
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(url, localFile);
                    }
                    return true;
                }
                AuroraS3Object s3Object = new AuroraS3Object(url, sessionTokens);
                using (AmazonS3Client client = CreateClient(s3Object))
                using (GetObjectResponse response = client.GetObject(s3Object.bucket, s3Object.Key))
                {
                    response.WriteResponseStreamToFile(localFile);
                }
                return true;
            }
            catch (Exception ex)
            {
                Log("S3 download of " + url.GetPathWithoutCredentials() + " failed: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// True when the S3 object (or pre-signed URL) exists.
        /// </summary>
        public static bool checkObjectS3Exists(string url, string signatureVersion, string sessionTokens)
        {
            try
            {
                GetLastModified(url, signatureVersion, sessionTokens);
                return true;
            }
            catch (AmazonS3Exception)
            {
                return false;
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>
        /// The last modification time of the S3 object (or pre-signed URL).
        /// </summary>
        internal static DateTime GetLastModified(string url, string signatureVersion, string sessionTokens)
        {
            if (url.IsPresignedUrl())
            {
                using (HttpWebResponse response = (HttpWebResponse)WebRequest.Create(url).GetResponse())
                {
                    return response.LastModified;
                }
            }
            AuroraS3Object s3Object = new AuroraS3Object(url, sessionTokens);
            using (AmazonS3Client client = CreateClient(s3Object))
            {
                return client.GetObjectMetadata(s3Object.bucket, s3Object.Key).LastModified ?? DateTime.MinValue;
            }
        }

        /// <summary>
        /// Uploads a local file as the S3 object the URL names.
        /// </summary>
        internal static void UploadFile(string localFile, string url, string sessionTokens)
        {
            AuroraS3Object s3Object = new AuroraS3Object(url, sessionTokens);
            using (AmazonS3Client client = CreateClient(s3Object))
            {
                client.PutObject(new PutObjectRequest { BucketName = s3Object.bucket, Key = s3Object.Key, FilePath = localFile });
            }
        }

        /// <summary>
        /// The keys of all objects under the folder the S3 object names.
        /// </summary>
        internal static List<string> ListKeys(AmazonS3Client client, AuroraS3Object folder, string prefix)
        {
            List<string> keys = new List<string>();
            ListObjectsV2Request request = new ListObjectsV2Request { BucketName = folder.bucket, Prefix = prefix };
            ListObjectsV2Response response;
            do
            {
                response = client.ListObjectsV2(request);
                keys.AddRange((response.S3Objects ?? new List<S3Object>()).Select(o => o.Key));
                request.ContinuationToken = response.NextContinuationToken;
            }
            while (response.IsTruncated == true);
            return keys;
        }

        /// <summary>
        /// A client for the endpoint and keys of the S3 object.
        /// </summary>
        internal static AmazonS3Client CreateClient(AuroraS3Object s3Object)
        {
            return CreateClient(s3Object.EndpointUrl, s3Object.S3Accesskey, s3Object.S3Secretkey, s3Object.SessionToken,
                s3Object.EndpointUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase));
        }

        private static AmazonS3Client CreateClient(string endpointUrl, string accessKey, string secretKey, string sessionTokens, bool useHttp)
        {
            // The signing region is named here so that the SDK never looks it up elsewhere (such
            // as the instance metadata service).
            Match region = Regex.Match(endpointUrl, @"s3[.-]([a-z0-9-]+)\.amazonaws\.com", RegexOptions.IgnoreCase);
            AmazonS3Config config = new AmazonS3Config
            {
                ServiceURL = endpointUrl,
                ForcePathStyle = true,
                UseHttp = useHttp,
                AuthenticationRegion = region.Success && region.Groups[1].Value != "external-1" ? region.Groups[1].Value : "us-east-1"
            };
            AWSCredentials credentials;
            if (string.IsNullOrEmpty(accessKey))
            {
                credentials = new AnonymousAWSCredentials();
            }
            else if (!string.IsNullOrEmpty(sessionTokens) && sessionTokens != NoSessionToken)
            {
                credentials = new SessionAWSCredentials(accessKey, secretKey, sessionTokens);
            }
            else
            {
                credentials = new BasicAWSCredentials(accessKey, secretKey);
            }
            return new AmazonS3Client(credentials, config);
        }

        private static void Log(string message)
        {
            Errors.EventLogger.WriteToEventLog(message, "Aurora Shared", System.Diagnostics.EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
        }
    }
}
