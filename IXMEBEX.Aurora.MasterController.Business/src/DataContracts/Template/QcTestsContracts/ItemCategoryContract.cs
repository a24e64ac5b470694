using System.Runtime.Serialization;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.Template.QcTestsContracts
{
    /// <summary>
    /// Data contract form of the ItemCategory entity, converted in both directions.
    /// </summary>
    [DataContract(Name = "ItemCategoryContract",
        Namespace = "http://zalrotor.com/aurora/profileservice/2015/01")]
    public class ItemCategoryContract
    {
        private int id;
        private string name;
        private bool isActive;
        private int displayOrder;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the ItemCategoryContract class with the inputs
        /// mapping an entity object ItemCategory to this DataContract
        /// </summary>
        /// <param name="itemCategory"></param>
        public ItemCategoryContract(ItemCategory itemCategory)
        {
            // A null category leaves Id and DisplayOrder at 0, Name null and IsActive false.
            if (itemCategory != null)
            {
                Id = itemCategory.Id;
                Name = itemCategory.Name;
                IsActive = itemCategory.IsActive;
                // Writes the field directly, because the matching property is named ProfileTypeId.
                displayOrder = itemCategory.DisplayOrder;
            }
        }

        /// <summary>
        /// Maps the inheriting class to an instance of the ItemCategory entity.
        /// </summary>
        /// <returns></returns>
        public ItemCategory ToEntity()
        {
            // Rebuilds a new entity from the current values. Nothing is shared with the entity
            // passed to the constructor.
            var entity = new ItemCategory
            {
                Id = Id,
                Name = this.name,
                IsActive = this.isActive,
                DisplayOrder = this.displayOrder
            };
            return entity;
        }
        #endregion constructors

        #region Properties
		/// <summary>
		/// Gets or sets the Name
		/// </summary>
		[DataMember(Name = "Name", IsRequired = true, Order = 0)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 1)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets whether the category is active.
        /// </summary>
        [DataMember(Name = "IsActive", IsRequired = true, Order = 2)]
        public bool IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }
        /// <summary>
        /// Display order
        /// </summary>
        [DataMember(Name = "DisplayOrder", IsRequired = true, Order = 3)]
        public int ProfileTypeId
        {
            // The property is ProfileTypeId, but it reads and writes the display order and goes on
            // the wire as DisplayOrder.
            get { return displayOrder; }
            set { displayOrder = value; }
        }

        #endregion
    }
}
