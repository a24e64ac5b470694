/*
 * Carries one template item as a WCF data contract. It holds a name, ids for the template item,
 * item, unit and type, an expression, display and help texts, check and test settings,
 * condition-test settings, ordering values and optional time-code bounds. All 33 members are
 * required, so the serializer rejects a message missing any of them, and Order 0 to 32 fixes their
 * sequence. Each property stores and returns its value unchanged; nothing here validates, converts
 * or relates one member to another. Two wire names differ from their C# names: TemplateItemId
 * travels as Id, and Unit travels as UnitName.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// The namespace is shared with the other job-service contracts, so the Name given here is what
    /// tells this type apart on the wire.
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.example/aurora/jobservice/2015/01", Name = "ItemContract")]
    public class ItemContract
    {
	    #region Members
		/// <summary>
		/// Each field backs exactly one property below. Declaration order here has no effect on
		/// serialization; the wire sequence comes only from the Order values on the DataMember
		/// attributes.
		/// </summary>
		private string name;
		private long templateItemId;
		private string expression;
        private long itemId;
        private long itemUnitId;
        private long itemTypeId;
        private string unitName;
        private string itemText;
        private string itemType;
        private bool isActive;
        private string itemUnits;
        private string itemUnitName;
        private string checkType;
        private string defaultValue;
        private string hoverText;
        private int numberOfTests;
        private bool isEnable;
        private string testName;
        private string conditionTestName;
        private string conditionTestDefaultValue;
        private int numberOfControls;
        private string separator;
        private bool hideFunction;
        private string averageFunctions;
        private string conditionTestFunction;
        private string conditionTestUnit;
        private string conditionTestValue;
        private int orderBy;
        private int itemKey;
        private string help;
        private bool isTimeCode;
        private string startTimeCode;
        private string endTimeCode;
		
		#endregion

		#region Constructors

		public ItemContract()
		{
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Name comes first on the wire at Order 0, ahead of the element called Id.
		/// </summary>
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

		/// <summary>
		/// The C# property is TemplateItemId, but it is serialized under the name Id, so a sender
		/// must supply an Id element for it. It is a separate value from ItemId at Order 3.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true, Order = 1)]
		public long TemplateItemId
		{
			get
			{
				return templateItemId;
			}
			set
			{
				templateItemId = value;
            }
		}

        /// <summary>
        /// Expression is carried as raw text and is neither evaluated nor checked in this class.
        /// </summary>
        [DataMember(Name = "Expression", IsRequired = true, Order = 2)]
        public string Expression
		{
			get
			{
				return expression;
			}
			set
			{
				expression = value;
			}
		}

        /// <summary>
        /// ItemId, ItemUnitId and ItemTypeId are three independent long values. Nothing here checks
        /// that they agree with the ItemType, Unit or ItemUnitName strings.
        /// </summary>
        [DataMember(Name = "ItemId", IsRequired = true, Order = 3)]
        public long ItemId
		{
			get
			{
				return itemId;
			}
			set
			{
				itemId = value;
			}
		}
        [DataMember(Name = "ItemUnitId", IsRequired = true, Order = 4)]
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
        [DataMember(Name = "ItemTypeId", IsRequired = true, Order = 5)]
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

        /// <summary>
        /// The property Unit is backed by unitName and travels as UnitName. It is a separate value
        /// from ItemUnitName at Order 10 and from ItemUnits at Order 9.
        /// </summary>
        [DataMember(Name = "UnitName", IsRequired = true, Order = 6)]
        public string Unit
		{
			get
			{
				return unitName;
			}
			set
			{
                unitName = value;
			}
		}
        [DataMember(Name = "ItemText", IsRequired = true, Order = 7)]
        public string ItemText
        {
            get
            {
                return itemText;
            }
            set
            {
                itemText = value;
            }
        }
        [DataMember(Name = "ItemType", IsRequired = true, Order = 8)]
        public string ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                itemType = value;
            }
        }

        /// <summary>
        /// ItemUnits is carried as one string rather than a collection, so the format of its
        /// content is set by whoever fills it.
        /// </summary>
        [DataMember(Name = "ItemUnits", IsRequired = true, Order = 9)]
        public string ItemUnits
        {
            get
            {
                return itemUnits;
            }
            set
            {
                itemUnits = value;
            }
        }

        [DataMember(Name = "ItemUnitName", IsRequired = true, Order = 10)]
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

        /// <summary>
        /// IsActive and IsEnable, at Order 16, are two independent flags; setting one never changes
        /// the other.
        /// </summary>
        [DataMember(Name = "IsActive", IsRequired = true, Order = 11)]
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
        [DataMember(Name = "CheckType", IsRequired = true, Order = 12)]
        public string CheckType
        {
            get
            {
                return checkType;
            }
            set
            {
                checkType = value;
            }
        }

        /// <summary>
        /// DefaultValue and ConditionTestDefaultValue are strings, so a numeric or boolean default
        /// travels as text. This class does no conversion.
        /// </summary>
        [DataMember(Name = "DefaultValue", IsRequired = true, Order = 13)]
        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                defaultValue = value;
            }
        }

        [DataMember(Name = "HoverText", IsRequired = true, Order = 14)]
        public string HoverText
        {
            get
            {
                return hoverText;
            }
            set
            {
                hoverText = value;
            }
        }
        /// <summary>
        /// NumberOfTests and NumberOfControls are plain ints with no range check, so zero or
        /// negative values are carried as given.
        /// </summary>
        [DataMember(Name = "NumberOfTests", IsRequired = true, Order = 15)]
        public int NumberOfTests
        {
            get
            {
                return numberOfTests;
            }
            set
            {
                numberOfTests = value;
            }
        }
        [DataMember(Name = "IsEnable", IsRequired = true, Order = 16)]
        public bool IsEnable
        {
            get
            {
                return isEnable;
            }
            set
            {
                isEnable = value;
            }
        }
        [DataMember(Name = "TestName", IsRequired = true, Order = 17)]
        public string TestName
        {
            get
            {
                return testName;
            }
            set
            {
                testName = value;
            }
        }
        [DataMember(Name = "ConditionTestName", IsRequired = true, Order = 18)]
        public string ConditionTestName
        {
            get
            {
                return conditionTestName;
            }
            set
            {
                conditionTestName = value;
            }
        }
        [DataMember(Name = "ConditionTestDefaultValue", IsRequired = true, Order = 19)]
        public string ConditionTestDefaultValue
        {
            get
            {
                return conditionTestDefaultValue;
            }
            set
            {
                conditionTestDefaultValue = value;
            }
        }
        [DataMember(Name = "NumberOfControls", IsRequired = true, Order = 20)]
        public int NumberOfControls
        {
            get
            {
                return numberOfControls;
            }
            set
            {
                numberOfControls = value;
            }
        }
        /// <summary>
        /// Separator is a string, so it may hold several characters or be empty or null; this class
        /// does not check it.
        /// </summary>
        [DataMember(Name = "Separator", IsRequired = true, Order = 21)]
        public string Separator
        {
            get
            {
                return separator;
            }
            set
            {
                separator = value;
            }
        }
        [DataMember(Name = "HideFunction", IsRequired = true, Order = 22)]
        public bool HideFunction
        {
            get
            {
                return hideFunction;
            }
            set
            {
                hideFunction = value;
            }
        }
        /// <summary>
        /// AverageFunctions, ConditionTestFunction, ConditionTestUnit and ConditionTestValue are
        /// all plain text that this class does not parse.
        /// </summary>
        [DataMember(Name = "AverageFunctions", IsRequired = true, Order = 23)]
        public string AverageFunctions
        {
            get
            {
                return averageFunctions;
            }
            set
            {
                averageFunctions = value;
            }
        }
        [DataMember(Name = "ConditionTestFunction", IsRequired = true, Order = 24)]
        public string ConditionTestFunction
        {
            get
            {
                return conditionTestFunction;
            }
            set
            {
                conditionTestFunction = value;
            }
        }
        [DataMember(Name = "ConditionTestUnit", IsRequired = true, Order = 25)]
        public string ConditionTestUnit
        {
            get
            {
                return conditionTestUnit;
            }
            set
            {
                conditionTestUnit = value;
            }
        }
        [DataMember(Name = "ConditionTestValue", IsRequired = true, Order = 26)]
        public string ConditionTestValue
        {
            get
            {
                return conditionTestValue;
            }
            set
            {
                conditionTestValue = value;
            }
        }
        /// <summary>
        /// OrderBy is only stored; nothing in this class sorts or compares ItemContract instances
        /// by it.
        /// </summary>
        [DataMember(Name = "OrderBy", IsRequired = true, Order = 27)]
        public int OrderBy
        {
            get
            {
                return orderBy;
            }
            set
            {
                orderBy = value;
            }
        }

        /// <summary>
        /// ItemKey is an int, while the ids above are long, so a key above int.MaxValue cannot be
        /// carried in this member.
        /// </summary>
        [DataMember(Name = "ItemKey", IsRequired = true, Order = 28)]
        public int ItemKey
        {
            get
            {
                return itemKey;
            }
            set
            {
                itemKey = value;
            }
        }
        
        /// <summary>
        /// Help is display text stored verbatim, alongside HoverText and ItemText.
        /// </summary>
        [DataMember(Name = "Help", IsRequired = true, Order = 29)]
        public string Help
        {
            get
            {
                return help;
            }
            set
            {
                help = value;
            }
        }

        /// <summary>
        /// The two time-code strings do not depend on IsTimeCode. They are stored and sent even
        /// when it is false, and no time-code format is enforced on them.
        /// </summary>
        [DataMember(Name = "IsTimeCode", IsRequired = true, Order = 30)]
        public bool IsTimeCode
        {
            get
            {
                return isTimeCode;
            }
            set
            {
                isTimeCode = value;
            }
        }

        [DataMember(Name = "StartTimeCode", IsRequired = true, Order = 31)]
        public string StartTimeCode
        {
            get
            {
                return startTimeCode;
            }
            set
            {
                startTimeCode = value;
            }
        }
        /// <summary>
        /// EndTimeCode is never compared with StartTimeCode, so an end that comes before the start
        /// passes through unchanged.
        /// </summary>
        [DataMember(Name = "EndTimeCode", IsRequired = true, Order = 32)]
        public string EndTimeCode
        {
            get
            {
                return endTimeCode;
            }
            set
            {
                endTimeCode = value;
            }
        }
        #endregion
    }
}
