using System.Runtime.Serialization;
using IXMEBEX.Aurora.MasterController.Data.SettingsProvider;
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings
{
    /// <summary>
    /// Encapsulates Information related to S3 FileSharing
    /// </summary>
    [DataContract(Name = "S3FilePathCredentialContract",
       Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]

    public class S3FilePathCredentialContract
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the S3FilePathCredentialContract class with the inputs
        /// map files to S3FilePathCredentialContract
        /// </summary>
        /// <param name="filePathCredential"></param>
        public S3FilePathCredentialContract(S3FilePathCredential filePathCredential)
        {
            // A null credential leaves every member at its default: Id 0 and null strings.
            if (filePathCredential != null)
            {
                Id = filePathCredential.Id;
                AccessKey = filePathCredential.AccessKey;
                // The secret key and session tokens are copied as stored and go out with the
                // contract.
                SecretKey = filePathCredential.SecretKey;
                BucketName = filePathCredential.BucketName;
                EndpointUrl = filePathCredential.EndpointUrl;
                // The signature version is held as free text.
                SignatureVersion = filePathCredential.SignatureVersion;
                SessionTokens = filePathCredential.SessionTokens;
            }

        }

        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the AccessKey
        /// </summary>
        [DataMember(Name = "AccessKey", IsRequired = true, Order = 0)]
        public string AccessKey { get; set; }

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 1)]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the SecretKey
        /// </summary>
        [DataMember(Name = "SecretKey", IsRequired = true, Order = 2)]
        public string SecretKey { get; set; }

        /// <summary>
        /// Gets or sets the BucketName
        /// </summary>
        [DataMember(Name = "BucketName", IsRequired = true, Order = 3)]
        public string BucketName { get; set; }

        /// <summary>
        /// Gets or sets the EndpointUrl
        /// </summary>
        [DataMember(Name = "EndpointUrl", IsRequired = true, Order = 4)]
        public string EndpointUrl { get; set; }

        /// <summary>
        /// Gets or sets the SignatureVersion
        /// </summary>
        [DataMember(Name = "SignatureVersion", IsRequired = true, Order = 5)]
        public string SignatureVersion { get; set; }

        /// <summary>
        /// Gets or sets the SessionTokens
        /// </summary>
        [DataMember(Name = "SessionTokens", IsRequired = true, Order = 6)]
        public string SessionTokens { get; set; }

        #endregion
    }
}
