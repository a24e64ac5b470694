using System.Runtime.Serialization;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.Template.QcTestsContracts
{
    /// <summary>
    /// Data contract form of an ItemTestCondition entity. It can only be built from an entity,
    /// since there is no parameterless constructor.
    /// </summary>
    [DataContract(Name = "ItemTestConditionContract",
         Namespace = "http://zalrotor.com/aurora/profileservice/2015/01")]
    public class ItemTestConditionContract
    {
        private int id;
        private int itemTestId;
        private int relationalOperatorId;
        private string name;
        private string defaultValue;
        private string condLabel;
        private bool condNameHidden;
        private string separator;
        /// <summary>
        /// Stored as text and not evaluated here.
        /// </summary>
        private string validExpression;
        private string errorMessage;
        private string xmlName;
        /// <summary>
        /// Kept exactly as given. Its format is not checked here.
        /// </summary>
        private string xmlNameOptions;

        #region Properties
        /// <summary>
        /// Gets or sets Id for the test condition.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true, Order = 0)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the Id for the item test.
        /// </summary>
        [DataMember(Name = "ItemTestId", IsRequired = true, Order = 1)]
        public int ItemTestId
        {
            get { return itemTestId; }
            set { itemTestId = value; }
        }

        /// <summary>
        /// Gets or sets the Id for the relational operator.
        /// </summary>
        [DataMember(Name = "RelationalOperatorId", IsRequired = true, Order = 2)]
        public int RelationalOperatorId
        {
            get { return relationalOperatorId; }
            set { relationalOperatorId = value; }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true, Order = 3)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets default value.
        /// </summary>
        [DataMember(Name = "DefaultValue", IsRequired = true, Order = 4)]
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }

        /// <summary>
        /// Gets or sets CondLabel.
        /// </summary>
        [DataMember(Name = "CondLabel", IsRequired = true, Order = 5)]
        public string CondLabel
        {
            get { return condLabel; }
            set { condLabel = value; }
        }

        /// <summary>
        /// Gets or sets whether CondName has to be hidden.
        /// </summary>
        [DataMember(Name = "CondNameHidden", IsRequired = true, Order = 6)]
        public bool CondNameHidden
        {
            get { return condNameHidden; }
            set { condNameHidden = value; }
        }

        /// <summary>
        /// Gets or sets separator.
        /// </summary>
        [DataMember(Name = "Separator", IsRequired = true, Order = 7)]
        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// Gets or sets the valid expression.
        /// </summary>
        [DataMember(Name = "ValidExpression", IsRequired = true, Order = 8)]
        public string ValidExpression
        {
            get { return validExpression; }
            set { validExpression = value; }
        }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        [DataMember(Name = "ErrorMessage", IsRequired = true, Order = 9)]
        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        /// <summary>
        /// Gets or sets the XmlName.
        /// </summary>
        [DataMember(Name = "XmlName", IsRequired = true, Order = 10)]
        public string XmlName
        {
            get { return xmlName; }
            set { xmlName = value; }
        }

        /// <summary>
        /// Gets or sets the XmlName options.
        /// </summary>
        [DataMember(Name = "XmlNameOptions", IsRequired = true, Order = 11)]
        public string XmlNameOptions
        {
            get { return xmlNameOptions; }
            set { xmlNameOptions = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Copies the entity's fields. A null entity leaves all ints at 0, strings null and the
        /// flag false.
        /// </summary>
        public ItemTestConditionContract(ItemTestCondition itemTestCondition)
        {
            if (itemTestCondition != null)
            {
                Id = itemTestCondition.Id;
                // A missing item test id becomes 0, so "not set" and 0 look the same once
                // serialized.
                itemTestId = itemTestCondition.ItemTestId ?? 0;
                // A missing operator id becomes 0 in the same way.
                relationalOperatorId = itemTestCondition.RelationalOperatorId ?? 0;
                name = itemTestCondition.Name;
                defaultValue = itemTestCondition.DefaultValue;
                condLabel = itemTestCondition.CondLabel;
                // A missing hidden flag becomes false, so the condition name is shown.
                condNameHidden = itemTestCondition.CondNameHidden ?? false;
                separator = itemTestCondition.Separator;
                validExpression = itemTestCondition.ValidExpression;
                errorMessage = itemTestCondition.ErrorMessage;
                xmlName = itemTestCondition.XmlName;
                xmlNameOptions = itemTestCondition.XmlNameOptions;

            }
        }
        #endregion
    }
}
