/*
 * Maps a Profile entity from the profile provider to a WCF data contract and back. The constructor
 * copies the entity's values into the contract. ToEntity builds a new Profile from the contract's
 * values, leaving out Xml.
 */
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.AccessControl;
using System.Security.Principal;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.Template
{
    /// <summary>
    /// DataContractSerializer does not call a constructor when deserializing, so the Profile-based
    /// constructor runs only when code builds the contract from an entity.
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.example/aurora/profileservice/2015/01", Name = "ProfileContract")]
    public class ProfileContract
	{
		#region Members

		private int id;
		private string name;
		private bool isActive;
		private int profileTypeId;
		private string xml;
		private bool visibility;

		#endregion

		#region Constructor

		public ProfileContract(Profile profile)
		{
			// A null profile leaves every member at its default: zero ids, a null name, false
			// flags and a null Xml.
			if (profile != null)
			{
				id = profile.Id;
			    name = profile.Name;
			    // A null bIsActive is read as inactive.
			    isActive = profile.bIsActive ?? false;
			    profileTypeId = profile.ProfileTypeId;
			    // A missing Xml becomes an empty string, and a present one is stored as its string
			    // form. So Xml is never null when a non-null profile is passed.
			    xml = profile.Xml != null ? profile.Xml.ToString() : string.Empty;
			    visibility = profile.Visibility;
			}
		}

		#endregion

        #region Public Methods

        /// <summary>
        /// Xml is not set here, so its text does not reach the returned entity.
        /// </summary>
        public Profile ToEntity()
        {
            return new Profile
            {
                Id = Id,
                Name = name,
                ProfileTypeId = profileTypeId,
                bIsActive = isActive,
                Visibility = visibility
            };
        }

		#endregion

		#region Public Properties

		[DataMember(Name = "Name", IsRequired = true, Order = 0)]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[DataMember(Name = "Id", IsRequired = true, Order = 1)]
		public int Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		[DataMember(Name = "IsActive", IsRequired = true, Order = 2)]
		public bool IsActive
		{
			get
			{
				return isActive;
			}
			set
			{
				isActive = value;
			}
		}

		[DataMember(Name = "ProfileTypeId", IsRequired = true, Order = 3)]
		public int ProfileTypeId
		{
			get
			{
				return profileTypeId;
			}
			set
			{
				profileTypeId = value;
			}
		}

		[DataMember(Name = "Xml", IsRequired = true, Order = 4)]
		public string Xml
		{
			get
			{
				return xml;
			}
			set
			{
				xml = value;
			}
		}

        [DataMember(Name = "Visibility", IsRequired = true, Order = 5)]
        public bool Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                visibility = value;
            }
        }

        #endregion
    }
}
