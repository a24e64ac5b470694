using System.Runtime.Serialization;
using IXMEBEX.Aurora.MasterController.Data.SettingsProvider;
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings
{
	/// <summary>
	/// Encapsulates Information related to Cifs FileSharing
	/// </summary>
    [DataContract(Name = "CifsFilePathCredentialContract",
       Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]

    public class CifsFilePathCredentialContract
    {

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the CifsFilePathCredentialContract class with the inputs
		/// map files to CifsFilePathCredentialContract
		/// </summary>
		/// <param name="filePathCredential"></param>
		public CifsFilePathCredentialContract(CifsFilePathCredential filePathCredential)
        {
            // A null credential leaves every member at its default: Id 0 and null strings.
            if (filePathCredential != null)
            {
                Id = filePathCredential.Id;
                Path = filePathCredential.Path;
                UserName = filePathCredential.UserName;
                // The password is copied as stored and serialized with the contract.
                Password = filePathCredential.Password;
                Name = filePathCredential.Name;
            }

        }

        #endregion
		#region Properties

		/// <summary>
		/// Gets or sets the filePath
		/// </summary>
        [DataMember(Name = "Path", IsRequired = true, Order = 0)]
        public string Path { get; set; }

		/// <summary>
		/// Gets or sets Id
		/// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 1)]
        public int Id { get; set; }

		/// <summary>
		/// Gets or sets the UserName
		/// </summary>
        [DataMember(Name = "UserName", IsRequired = true, Order = 2)]
        public string UserName { get; set; }

		/// <summary>
		/// Gets or sets the Password
		/// </summary>
        [DataMember(Name = "Password", IsRequired = true, Order = 3)]
        public string Password { get; set; }

		/// <summary>
		/// Gets or sets the Name
		/// </summary>
        [DataMember(Name = "Name", IsRequired = true, Order = 4)]
        public string Name { get; set; }
        #endregion
    }
}
