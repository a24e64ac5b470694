/*
 * Carries one item type as a WCF data contract: a type name, an id and two flags. All four are
 * required and ordered 0 to 3, and each property stores and returns its value unchanged.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    [DataContract(Namespace = "http://zalrotor.example/aurora/jobservice/2015/01", Name = "ItemTypeContract")]
    public class ItemTypeContract
    {
	    #region Members
		private string  typeName;
		private long itemTypeId;
		private bool isActive;
        private bool isDefaultSelected;
		#endregion

		#region Constructors

		public ItemTypeContract()
		{
		}

		#endregion

		#region Public Properties

		[DataMember(Name = "TypeName", IsRequired = true, Order = 0)]
		public string TypeName
		{
			get
			{
				return typeName;
			}
			set
			{
				typeName = value;
			}
		}

		[DataMember(Name = "ItemTypeId", IsRequired = true, Order = 1)]
		public long ItemTypeId
		{
			get
			{
				return itemTypeId;
			}
			set
			{
				itemTypeId = value;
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

        /// <summary>
        /// IsDefaultSelected does not depend on IsActive. This class does not stop an inactive type
        /// from being flagged as the default, nor several types from being flagged at once.
        /// </summary>
        [DataMember(Name = "IsDefaultSelected", IsRequired = true, Order = 3)]
        public bool IsDefaultSelected {
            get {
                return isDefaultSelected;
            }
            set {
                isDefaultSelected = value;
            }
        }

		#endregion
    }
}
