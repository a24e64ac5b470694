/*
 * Carries one item unit as a WCF data contract with a unit name, an id and a text. All three are
 * required and ordered 0 to 2, and each property simply stores and returns its value.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    [DataContract(Namespace = "http://zalrotor.example/aurora/jobservice/2015/01", Name = "ItemUnitContract")]
    public class ItemUnitContract
    {
		#region Members

		private string itemUnitName;
		private long itemUnitId;
		private string text;

        #endregion

        #region Constructors

        public ItemUnitContract()
		{
		}

		#endregion

		#region Public Properties

		[DataMember(Name = "ItemUnitName", IsRequired = true, Order = 0)]
		public string ItemUnitName
		{
			get
			{
				return itemUnitName;
			}
			set
			{
				itemUnitName = value;
			}
		}

		[DataMember(Name = "ItemUnitId", IsRequired = true, Order = 1)]
		public long ItemUnitId
		{
			get
			{
				return itemUnitId;
			}
			set
			{
				itemUnitId = value;
			}
		}

		/// <summary>
		/// Text is a separate member from ItemUnitName and is not derived from it; either may be
		/// set without the other.
		/// </summary>
		[DataMember(Name = "Text", IsRequired = true, Order = 2)]
		public string Text {
			get {
				return text;
			}
			set {
				text = value;
			}
		}

		#endregion
	}
}
