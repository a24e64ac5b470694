using System;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// The parts of an S3 location written as "http(s)://[accesskey:secretkey@]endpoint/bucket/key"
    /// (path style) or "http(s)://[accesskey:secretkey@]bucket.s3...amazonaws.com/key" (virtual-hosted
    /// style). The query string of a pre-signed URL is not part of the key.
    /// </summary>
    public class AuroraS3Object
    {
        /// <summary>
        /// Splits the location into endpoint, bucket, object key and the keys embedded in it.
        /// </summary>
        /// <param name="path">S3 location, with or without embedded keys</param>
        /// <param name="sessionToken">session token to sign with, empty for none</param>
        public AuroraS3Object(string path, string sessionToken)
        {
            string accessKey;
            string secretKey;
            string plainPath = PathExtensions.SplitCredentials(path.Replace(@"\", "/"), out accessKey, out secretKey);
            S3Accesskey = accessKey ?? string.Empty;
            S3Secretkey = secretKey ?? string.Empty;
            SessionToken = sessionToken;

            int hostStart = plainPath.IndexOf("//") + 2;
            int hostEnd = plainPath.IndexOf('/', hostStart);
            string host = hostEnd == -1 ? plainPath.Substring(hostStart) : plainPath.Substring(hostStart, hostEnd - hostStart);
            string rest = hostEnd == -1 ? string.Empty : plainPath.Substring(hostEnd + 1);
            if (rest.IndexOf('?') != -1)
            {
                rest = rest.Substring(0, rest.IndexOf('?'));
            }
            string scheme = plainPath.Substring(0, hostStart);

            int s3Index = host.IndexOf(".s3", StringComparison.OrdinalIgnoreCase);
            if (s3Index > 0 && host.EndsWith(".amazonaws.com", StringComparison.OrdinalIgnoreCase))
            {
                bucket = host.Substring(0, s3Index);
                EndpointUrl = scheme + host.Substring(s3Index + 1);
                Key = rest;
            }
            else
            {
                EndpointUrl = scheme + host;
                int slash = rest.IndexOf('/');
                bucket = slash == -1 ? rest : rest.Substring(0, slash);
                Key = slash == -1 ? string.Empty : rest.Substring(slash + 1);
            }
        }

        /// <summary> Bucket name. </summary>
        public string bucket { get; private set; }

        /// <summary> Scheme and host (and port) of the S3 service, e.g. "https://s3.amazonaws.com". </summary>
        public string EndpointUrl { get; private set; }

        /// <summary> Access key embedded in the location, empty when there is none. </summary>
        public string S3Accesskey { get; private set; }

        /// <summary> Secret key embedded in the location, empty when there is none. </summary>
        public string S3Secretkey { get; private set; }

        /// <summary> Object key (or key prefix of a folder) inside the bucket. </summary>
        internal string Key { get; private set; }

        /// <summary> Session token to sign with, empty for none. </summary>
        internal string SessionToken { get; private set; }
    }
}
