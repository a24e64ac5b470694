/*
 * Nine WCF data contracts describe the quality-control test model: items, their tests, test
 * arguments, option list members and relational operators. They also cover the per-profile values
 * stored against items, tests, arguments and conditions. Each class copies one data-layer row type
 * in its constructor and exposes the copy through plain get/set properties marked as DataMembers.
 * Nullable columns are flattened to 0 or false on the way in, so a client cannot tell null from
 * zero. The contracts do not nest one another; they are linked only by integer ID fields, which a
 * client must match up itself.
 */
using System;
using System.Data.Linq; 
using System.Runtime;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;

using Shared = IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.Template.QcTestsContracts
{
    #region methods to covert DB tables into data contracts
    /// <summary>
    /// Mirrors one OptionListMember row. OptionListId carries the link to its option list as a
    /// plain integer.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.OptionListMemberContract)]
    public class OptionListMemberContract
    {
        /// <summary>
        /// Backing fields stay at their defaults (0 or null) when the constructor receives null.
        /// </summary>
        int id;
        int optionListId;
        string name;
        string value;
        string label;

        /// <summary>
        /// The constructor is not run by DataContractSerializer on deserialization, so incoming
        /// instances get their values only through the setters.
        /// </summary>
        public OptionListMemberContract(OptionListMember optionListMember)
        {
            if (optionListMember != null)
            {
                this.id = optionListMember.Id;
                // A member with no option list gets OptionListId 0, the same value as an unset
                // field.
                this.optionListId = optionListMember.OptionListId ?? 0;
                this.name = optionListMember.Name;
                this.value = optionListMember.Value;
                this.label = optionListMember.Label;
            }
        }

        /// <summary>
        /// IsRequired makes deserialization fail if this element is missing. Elements are written
        /// and expected in ascending Order, starting with Id.
        /// </summary>
        [DataMember(
           Name = ServiceSchema.Id,
           IsRequired = true,
           Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.OptionListId,
            IsRequired = true,
            Order = 1)]
        public int OptionListId
        {
            get { return this.optionListId; }
            set { this.optionListId = value; }
        }

        [DataMember(
            Name = ServiceSchema.Name,
            IsRequired = true,
            Order = 2)]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [DataMember(
            Name = ServiceSchema.Value,
            IsRequired = true,
            Order = 3)]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        [DataMember(
            Name = ServiceSchema.Label,
            IsRequired = true,
            Order = 4)]
        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }
    }

    /// <summary>
    /// Mirrors one ItemTestArgument row, which describes one argument of a test. It covers the
    /// argument's value and default, its display label and UI type, the format, separator and
    /// validation expression with its error message, and the XML names used for it.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.ItemTestArgumentContract)]
    public class ItemTestArgumentContract
    {
        int id;
        int itemTestId;
        int optionListId;
        string value;
        string defaultValue;
        string label;
        int uiTypeId;
        int valueType;
        string format;
        string separator;
        string validExpression;
        string errorMessage;
        string xmlName;
        string xmlNameOptions;

        /// <summary>
        /// Only the row's fields are copied; no option list or test contract is nested here, only
        /// their IDs.
        /// </summary>
        public ItemTestArgumentContract(ItemTestArgument itemTestArgument)
        {
            if (itemTestArgument != null)
            {
                this.id = itemTestArgument.Id;
                // ItemTestId and ValueType are copied without a fallback, unlike OptionListId and
                // UITypeId below, which collapse null to 0.
                this.itemTestId = itemTestArgument.ItemTestId;
                // An argument with no option list reads as OptionListId 0. For example, a null
                // OptionListId with UITypeId 3 yields OptionListId 0 and UiTypeId 3.
                this.optionListId = itemTestArgument.OptionListId ?? 0;
                this.value = itemTestArgument.Value;
                this.defaultValue = itemTestArgument.DefaultValue;
                this.label = itemTestArgument.Label;
                this.uiTypeId = itemTestArgument.UITypeId ?? 0;
                this.valueType = itemTestArgument.ValueType;
                // String columns are copied as they are, so a null Format, Separator,
                // ValidExpression or ErrorMessage stays null on the contract.
                this.format = itemTestArgument.Format;
                this.separator = itemTestArgument.Separator;
                this.validExpression = itemTestArgument.ValidExpression;
                this.errorMessage = itemTestArgument.ErrorMessage;
                this.xmlName = itemTestArgument.XmlName;
                this.xmlNameOptions = itemTestArgument.XmlNameOptions;
            }
        }

        [DataMember(
           Name = ServiceSchema.Id,
           IsRequired = true,
           Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.ItemTestId,
            IsRequired = true,
            Order = 1)]
        public int ItemTestId
        {
            get { return this.itemTestId; }
            set { this.itemTestId = value; }
        }

        [DataMember(
            Name = ServiceSchema.OptionListId,
            IsRequired = true,
            Order = 2)]
        public int OptionListId
        {
            get { return this.optionListId; }
            set { this.optionListId = value; }
        }

        [DataMember(
            Name = ServiceSchema.Value,
            IsRequired = true,
            Order = 3)]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        [DataMember(
            Name = ServiceSchema.DefaultValue,
            IsRequired = true,
            Order = 4)]
        public string DefaultValue
        {
            get { return this.defaultValue; }
            set { this.defaultValue = value; }
        }

        [DataMember(
            Name = ServiceSchema.Label,
            IsRequired = true,
            Order = 5)]
        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        /// <summary>
        /// The wire name comes from ServiceSchema.UiTypeId, while the row property is spelled
        /// UITypeId.
        /// </summary>
        [DataMember(
            Name = ServiceSchema.UiTypeId,
            IsRequired = true,
            Order = 6)]
        public int UiTypeId
        {
            get { return this.uiTypeId; }
            set { this.uiTypeId = value; }
        }

        [DataMember(
            Name = ServiceSchema.ValueType,
            IsRequired = true,
            Order = 7)]
        public int ValueType
        {
            get { return this.valueType; }
            set { this.valueType = value; }
        }

        [DataMember(
            Name = ServiceSchema.Format,
            IsRequired = true,
            Order = 8)]
        public string Format
        {
            get { return this.format; }
            set { this.format = value; }
        }

        [DataMember(
            Name = ServiceSchema.Separator,
            IsRequired = true,
            Order = 9)]
        public string Separator
        {
            get { return this.separator; }
            set { this.separator = value; }
        }

        /// <summary>
        /// Sent as a plain string; nothing in this class evaluates it against Value.
        /// </summary>
        [DataMember(
            Name = ServiceSchema.ValidExpression,
            IsRequired = true,
            Order = 10)]
        public string ValidExpression
        {
            get { return this.validExpression; }
            set { this.validExpression = value; }
        }

        [DataMember(
            Name = ServiceSchema.ErrorMessage,
            IsRequired = true,
            Order = 11)]
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        [DataMember(
            Name = ServiceSchema.XmlName,
            IsRequired = true,
            Order = 12)]
        public string XmlName
        {
            get { return this.xmlName; }
            set { this.xmlName = value; }
        }

        [DataMember(
            Name = ServiceSchema.XmlNameOptions,
            IsRequired = true,
            Order = 13)]
        public string XmlNameOptions
        {
            get { return this.xmlNameOptions; }
            set { this.xmlNameOptions = value; }
        }
    }

    /// <summary>
    /// Mirrors one ProfileItemTestValue row, the setting a profile stores for one item test. It
    /// holds the chosen relational operator code and the pre-roll and post-roll strings.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.ProfileItemTestValueContract)]
    public class ProfileItemTestValueContract
    {
        int id;
        int itemTestId;
        int profileId;
        string itemTestRelOperCode;
        string preRoll;
        string postRoll;

        /// <summary>
        /// Every ID is copied directly with no null fallback, and the three strings stay null when
        /// the row has none.
        /// </summary>
        public ProfileItemTestValueContract(ProfileItemTestValue profileItemTestValue)
        {
            if (profileItemTestValue != null)
            {
                this.id = profileItemTestValue.Id;
                this.itemTestId = profileItemTestValue.ItemTestId;
                // The operator is carried as its code string, not as a RelationalOperatorContract,
                // so a client resolves the code against the operator list itself.
                this.itemTestRelOperCode = profileItemTestValue.ItemTestRelOperCode;
                this.profileId = profileItemTestValue.ProfileId;
                this.preRoll = profileItemTestValue.PreRoll;
                this.postRoll = profileItemTestValue.PostRoll;
            }
        }


        [DataMember(
           Name = ServiceSchema.Id,
           IsRequired = true,
           Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.ItemTestId,
            IsRequired = true,
            Order = 1)]
        public int ItemTestId
        {
            get { return this.itemTestId; }
            set { this.itemTestId = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileId,
            IsRequired = true,
            Order = 2)]
        public int ProfileId
        {
            get { return this.profileId; }
            set { this.profileId = value; }
        }

        [DataMember(
            Name = ServiceSchema.ItemTestRelOperCode,
            IsRequired = true,
            Order = 3)]
        public string ItemTestRelOperCode
        {
            get { return this.itemTestRelOperCode; }
            set { this.itemTestRelOperCode = value; }
        }

        /// <summary>
        /// PreRoll and PostRoll are passed through as strings with no parsing or validation here.
        /// </summary>
        [DataMember(
            Name = ServiceSchema.PreRoll,
            IsRequired = true,
            Order = 4)]
        public string PreRoll
        {
            get { return this.preRoll; }
            set { this.preRoll = value; }
        }

        [DataMember(
            Name = ServiceSchema.PostRoll,
            IsRequired = true,
            Order = 5)]
        public string PostRoll
        {
            get { return this.postRoll; }
            set { this.postRoll = value; }
        }
    }

    /// <summary>
    /// Mirrors one ProfileTestConditionValue row: the value a profile stores for one condition,
    /// keyed by ConditionId and ProfileId.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.ProfileTestConditionValueContract)]
    public class ProfileTestConditionValueContract
    {
        int id;
        int conditionId;
        int profileId;
        string value;

        /// <summary>
        /// A null row leaves both IDs at 0 and Value null.
        /// </summary>
        public ProfileTestConditionValueContract(ProfileTestConditionValue profileTestConditionValue)
        {
            if (profileTestConditionValue != null)
            {
                this.id = profileTestConditionValue.Id;
                this.conditionId = profileTestConditionValue.ConditionId;
                this.profileId = profileTestConditionValue.ProfileId;
                this.value = profileTestConditionValue.Value;
            }
        }

        [DataMember(
           Name = ServiceSchema.Id,
           IsRequired = true,
           Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.ConditionId,
            IsRequired = true,
            Order = 1)]
        public int ConditionId
        {
            get { return this.conditionId; }
            set { this.conditionId = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileId,
            IsRequired = true,
            Order = 2)]
        public int ProfileId
        {
            get { return this.profileId; }
            set { this.profileId = value; }
        }

        [DataMember(
            Name = ServiceSchema.Value,
            IsRequired = true,
            Order = 3)]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Mirrors one ProfileTestArgValue row: the value a profile stores for one test argument. It is
    /// linked to ItemTestArgumentContract only through ItemTestArgId.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.ProfileTestArgValueContract)]
    public class ProfileTestArgValueContract
    {
        int id;
        int itemTestArgId;
        int profileId;
        string value;

        /// <summary>
        /// A null row leaves every ID at 0 and Value null. Otherwise all four fields are copied
        /// with no fallback.
        /// </summary>
        public ProfileTestArgValueContract(ProfileTestArgValue profileTestArgValue)
        {
            if (profileTestArgValue != null)
            {
                this.id = profileTestArgValue.Id;
                this.itemTestArgId = profileTestArgValue.ItemTestArgId;
                this.profileId = profileTestArgValue.ProfileId;
                this.value = profileTestArgValue.Value;
            }
        }

        [DataMember(
           Name = ServiceSchema.Id,
           IsRequired = true,
           Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.ItemTestArgId,
            IsRequired = true,
            Order = 1)]
        public int ItemTestArgId
        {
            get { return this.itemTestArgId; }
            set { this.itemTestArgId = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileId,
            IsRequired = true,
            Order = 2)]
        public int ProfileId
        {
            get { return this.profileId; }
            set { this.profileId = value; }
        }

        [DataMember(
            Name = ServiceSchema.Value,
            IsRequired = true,
            Order = 3)]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }

    /// <summary>
    /// Mirrors one ProfileItemValue row: the pre-roll and post-roll strings a profile stores for
    /// one item.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.ProfileItemValueContract)]
    public class ProfileItemValueContract
    {
        int id;
        int itemId;
        int profileId;
        string preRoll;
        string postRoll;

        /// <summary>
        /// IDs are copied directly and the roll strings stay null when the row has none.
        /// </summary>
        public ProfileItemValueContract(ProfileItemValue profileItemValue)
        {
            if (profileItemValue != null)
            {
                this.id = profileItemValue.Id;
                this.itemId = profileItemValue.ItemId;
                this.profileId = profileItemValue.ProfileId;
                this.preRoll = profileItemValue.PreRoll;
                this.postRoll = profileItemValue.PostRoll;
            }
        }


        [DataMember(
           Name = ServiceSchema.Id,
           IsRequired = true,
           Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.ItemId,
            IsRequired = true,
            Order = 1)]
        public int ItemId
        {
            get { return this.itemId; }
            set { this.itemId = value; }
        }

        [DataMember(
            Name = ServiceSchema.ProfileId,
            IsRequired = true,
            Order = 2)]
        public int ProfileId
        {
            get { return this.profileId; }
            set { this.profileId = value; }
        }

        [DataMember(
            Name = ServiceSchema.PreRoll,
            IsRequired = true,
            Order = 3)]
        public string PreRoll
        {
            get { return this.preRoll; }
            set { this.preRoll = value; }
        }

        [DataMember(
            Name = ServiceSchema.PostRoll,
            IsRequired = true,
            Order = 4)]
        public string PostRoll
        {
            get { return this.postRoll; }
            set { this.postRoll = value; }
        }
    }

    /// <summary>
    /// Mirrors one RelationalOperator row. Code is the value that
    /// ProfileItemTestValueContract.ItemTestRelOperCode holds for a chosen operator.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.RelationalOperatorContract)]
    public class RelationalOperatorContract
    {
        int id;
        string name;
        string code;

        /// <summary>
        /// The source property is read as lowercase code, and the contract exposes it as Code.
        /// </summary>
        public RelationalOperatorContract(RelationalOperator relationalOperator)
        {
            if (relationalOperator != null)
            {
                this.id = relationalOperator.Id;
                this.name = relationalOperator.Name;
                this.code = relationalOperator.code;
            }
        }


        [DataMember(
           Name = ServiceSchema.Id,
           IsRequired = true,
           Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.Name,
            IsRequired = true,
            Order = 1)]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [DataMember(
            Name = ServiceSchema.Code,
            IsRequired = true,
            Order = 2)]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }
    }

    /// <summary>
    /// Mirrors one ItemTest row, which describes one test within an item. It covers display flags,
    /// help text, separators, ordering and pre-roll and post-roll defaults. Its arguments are not
    /// nested; they are sent as separate ItemTestArgumentContract objects that point back through
    /// ItemTestId.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.ItemTestContract)]
    public class ItemTestContract
    {
        int id;
        int itemId;
        string name;
        string dataFunction;
        bool hideName;
        bool hideRelationalOperator;
        string helpText;
        string argumentFieldSeparator;
        bool isActive;
        string separator;
        bool isEnabled;
        int displayOrder;
        bool isPrePostRoll;
        string defaultPreRoll;
        string defaultPostRoll;

        /// <summary>
        /// A null itemTest leaves every flag false, DisplayOrder and ItemId 0, and all strings
        /// null.
        /// </summary>
        public ItemTestContract(ItemTest itemTest)
        {
            if (itemTest != null)
            {
                this.id = itemTest.Id;
                // Each nullable column falls back to 0 or false. For example, a test with null
                // IsEnabled and DisplayOrder 4 yields IsEnabled false and DisplayOrder 4, while a
                // null DisplayOrder yields 0.
                this.itemId = itemTest.ItemId ?? 0;
                this.name = itemTest.Name;
                this.dataFunction = itemTest.DataFunction;
                this.hideName = itemTest.HideName ?? false;
                this.hideRelationalOperator = itemTest.HideRelationalOperator ?? false;
                this.helpText = itemTest.HelpText;
                this.argumentFieldSeparator = itemTest.ArgumentFieldSeparator;
                this.isActive = itemTest.IsActive ?? false;
                // ArgumentFieldSeparator and Separator are separate columns copied independently,
                // and both stay null when absent.
                this.separator = itemTest.Separator;
                this.isEnabled = itemTest.IsEnabled ?? false;
                this.displayOrder = itemTest.DisplayOrder ?? 0;
                this.isPrePostRoll = itemTest.IsPrePostRoll ?? false;
                this.defaultPreRoll = itemTest.DefaultPreRoll;
                this.defaultPostRoll = itemTest.DefaultPostRoll;
            }
        }

        [DataMember(
           Name = ServiceSchema.Id,
           IsRequired = true,
           Order = 0)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.ItemId,
            IsRequired = true,
            Order = 1)]
        public int ItemId
        {
            get { return this.itemId; }
            set { this.itemId = value; }
        }

        [DataMember(
            Name = ServiceSchema.Name,
            IsRequired = true,
            Order = 2)]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [DataMember(
            Name = ServiceSchema.DataFunction,
            IsRequired = true,
            Order = 3)]
        public string DataFunction
        {
            get { return this.dataFunction; }
            set { this.dataFunction = value; }
        }

        [DataMember(
            Name = ServiceSchema.HideName,
            IsRequired = true,
            Order = 4)]
        public bool HideName
        {
            get { return this.hideName; }
            set { this.hideName = value; }
        }

        [DataMember(
            Name = ServiceSchema.HideRelationalOperator,
            IsRequired = true,
            Order = 5)]
        public bool HideRelationalOperator
        {
            get { return this.hideRelationalOperator; }
            set { this.hideRelationalOperator = value; }
        }

        [DataMember(
            Name = ServiceSchema.HelpText,
            IsRequired = true,
            Order = 6)]
        public string HelpText
        {
            get { return this.helpText; }
            set { this.helpText = value; }
        }

        [DataMember(
            Name = ServiceSchema.ArgumentFieldSeparator,
            IsRequired = true,
            Order = 7)]
        public string ArgumentFieldSeparator
        {
            get { return this.argumentFieldSeparator; }
            set { this.argumentFieldSeparator = value; }
        }

        [DataMember(
            Name = ServiceSchema.IsActive,
            IsRequired = true,
            Order = 8)]
        public bool IsActive
        {
            get { return this.isActive; }
            set { this.isActive = value; }
        }

        [DataMember(
            Name = ServiceSchema.Separator,
            IsRequired = true,
            Order = 9)]
        public string Separator
        {
            get { return this.separator; }
            set { this.separator = value; }
        }

        [DataMember(
            Name = ServiceSchema.IsEnabled,
            IsRequired = true,
            Order = 10)]
        public bool IsEnabled
        {
            get { return this.isEnabled; }
            set { this.isEnabled = value; }
        }

        [DataMember(
            Name = ServiceSchema.DisplayOrder,
            IsRequired = true,
            Order = 11)]
        public int DisplayOrder
        {
            get { return this.displayOrder; }
            set { this.displayOrder = value; }
        }

        [DataMember(
            Name = ServiceSchema.IsPrePostRoll,
            IsRequired = true,
            Order = 12)]
        public bool IsPrePostRoll
        {
            get { return this.isPrePostRoll; }
            set { this.isPrePostRoll = value; }
        }

        [DataMember(
            Name = ServiceSchema.DefaultPreRoll,
            IsRequired = true,
            Order = 13)]
        public string DefaultPreRoll
        {
            get { return this.defaultPreRoll; }
            set { this.defaultPreRoll = value; }
        }

        [DataMember(
            Name = ServiceSchema.DefaultPostRoll,
            IsRequired = true,
            Order = 14)]
        public string DefaultPostRoll
        {
            get { return this.defaultPostRoll; }
            set { this.defaultPostRoll = value; }
        }
    }

    /// <summary>
    /// Mirrors one Item row: a top-level QC item within a category. It carries help file name,
    /// pre-roll and post-roll defaults and its EBU test codes string. Its tests are sent as
    /// separate ItemTestContract objects that point back through ItemId.
    /// </summary>
    [DataContract(
        Namespace = ServiceSchema.SERVICE_CONTRACT_NAMESPACE,
        Name = ServiceSchema.ItemContract)]
    public class ItemContract
    {
        int id;
        int categoryId;
        string name;
        string helpFileName;
        bool isPrePostRoll;
        bool isActive;
        int displayOrder;
        string defaultPreRoll;
        string defaultPostRoll;
        string ebuTestCodes;
        string extraname;
        /// <summary>
        /// A null CategoryId, IsPrePostRoll, IsActive or DisplayOrder collapses to 0 or false. For
        /// example, an item with CategoryId null and DisplayOrder 2 yields CategoryId 0 and display
        /// order 2.
        /// </summary>
        public ItemContract(Item item)
        {
            if (item != null)
            {
                this.id = item.Id;
                this.name = item.Name;
                this.categoryId = item.CategoryId ?? 0;
                this.helpFileName = item.HelpFileName;
                this.isPrePostRoll = item.IsPrePostRoll ?? false;
                this.isActive = item.IsActive ?? false;
                this.displayOrder = item.DisplayOrder ?? 0;
                this.defaultPreRoll = item.DefaultPreRoll;
                this.defaultPostRoll = item.DefaultPostRoll;
                // EBUTestCodes is copied as a single string; nothing here splits or checks it.
                this.ebuTestCodes = item.EBUTestCodes;
            }
        }

        /// <summary>
        /// Name comes first in the wire order, ahead of Id, so incoming messages must list the
        /// elements in that order.
        /// </summary>
        [DataMember(
           Name = ServiceSchema.Name,
           IsRequired = true,
           Order = 0)]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        [DataMember(
            Name = ServiceSchema.Id,
            IsRequired = true,
            Order = 1)]
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        [DataMember(
            Name = ServiceSchema.IsActive,
            IsRequired = true,
            Order = 2)]
        public bool IsActive
        {
            get { return this.isActive; }
            set { this.isActive = value; }
        }

        [DataMember(
            Name = ServiceSchema.DisplayOrder,
            IsRequired = true,
            Order = 3)]
        public int ProfileTypeId
        {
            get { return this.displayOrder; }
            set { this.displayOrder = value; }
        }

        [DataMember(
            Name = ServiceSchema.HelpFileName,
            IsRequired = true,
            Order = 4)]
        public string HelpFileName
        {
            get { return this.helpFileName; }
            set { this.helpFileName = value; }
        }

        [DataMember(
            Name = ServiceSchema.IsPrePostRoll,
            IsRequired = true,
            Order = 5)]
        public bool IsPrePostRoll
        {
            get { return this.isPrePostRoll; }
            set { this.isPrePostRoll = value; }
        }

        [DataMember(
            Name = ServiceSchema.DefaultPreRoll,
            IsRequired = true,
            Order = 6)]
        public string DfaultPreRoll
        {
            get { return this.defaultPreRoll; }
            set { this.defaultPreRoll = value; }
        }

        [DataMember(
            Name = ServiceSchema.DefaultPostRoll,
            IsRequired = true,
            Order = 7)]
        public string DefaultPostRoll
        {
            get { return this.defaultPostRoll; }
            set { this.defaultPostRoll = value; }
        }

        [DataMember(
            Name = ServiceSchema.EBUTestCodes,
            IsRequired = true,
            Order = 8)]
        public string EBUTestCodes
        {
            get { return this.ebuTestCodes; }
            set { this.ebuTestCodes = value; }
        }

        [DataMember(
        Name = ServiceSchema.ExtraName,
        IsRequired = true,
        Order = 9)]
        public string ExtraName
        {
            get { return this.extraname; }
            set { this.extraname = value; }
        }
    }
    #endregion methods to covert DB tables into data contracts
}
