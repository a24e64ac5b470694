namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The keys of an S3 bucket at an endpoint; SignatureVersion is "V4" or another version name.
    /// </summary>
    public class S3FilePathCredential
    {
        public int Id { get; set; }

        public string EndpointUrl { get; set; }

        public string AccessKey { get; set; }

        public string SecretKey { get; set; }

        public string BucketName { get; set; }

        public string SignatureVersion { get; set; }

        public string SessionTokens { get; set; }
    }
}
