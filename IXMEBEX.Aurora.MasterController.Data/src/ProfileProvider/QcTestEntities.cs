/*
 * Maps rows of the QC-test catalogue tables, and of the tables holding what each QC-tests profile
 * sets, into plain objects, one class per table. Each class has an internal FromRow that
 * QcTestsProcess hands to its generic Load helper, which calls it once per returned row. The
 * catalogue classes link by ids: an item points to its category, a test to its item, and arguments
 * and conditions to their test. The Profile*Value classes pair a catalogue id with a ProfileId.
 * FromRow reads every column by name, so the result set must contain all of them, as the SELECT *
 * queries in QcTestsProcess provide.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.ProfileProvider
{
    /// <summary>
    /// A category of the QC-test catalogue (video, audio, ...).
    /// </summary>
    public class ItemCategory
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// DisplayOrder sorts categories in GetItemCategories, with Id breaking ties: two
        /// categories both at order 2 come out lower Id first.
        /// </summary>
        public int DisplayOrder { get; set; }

        /// <summary>
        /// Id and DisplayOrder go through Convert.ToInt32, so a NULL (DBNull) in either column
        /// throws InvalidCastException instead of giving 0. Name uses an as-cast, which gives null
        /// for DBNull.
        /// </summary>
        internal static ItemCategory FromRow(DataRow row)
        {
            ItemCategory entity = new ItemCategory();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.Name = row["Name"] as string;
            // Convert.ToBoolean accepts a bool or a numeric flag, so a stored 1 gives true and 0
            // gives false. DBNull throws, as it does for the integer columns.
            entity.IsActive = Convert.ToBoolean(row["IsActive"]);
            entity.DisplayOrder = Convert.ToInt32(row["DisplayOrder"]);
            return entity;
        }
    }

    /// <summary>
    /// An item of the QC-test catalogue and its tests.
    /// </summary>
    public class Item
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int? CategoryId { get; set; }

        public string HelpFileName { get; set; }

        public bool? IsPrePostRoll { get; set; }

        public bool? IsActive { get; set; }

        public int? DisplayOrder { get; set; }

        public string DefaultPreRoll { get; set; }

        public string DefaultPostRoll { get; set; }

        public string EBUTestCodes { get; set; }

        /// <summary>
        /// FromRow leaves this null. Only QcTestsProcess.GetItems fills it, with all of the item's
        /// tests, active or not, whereas GetItemTests keeps only rows with IsActive = 1.
        /// </summary>
        public List<ItemTest> ItemTests { get; set; }

        /// <summary>
        /// Only Id is read with Convert.ToInt32 and must be non-null. The other int and bool
        /// columns go through SqlHelper.NullableInt and NullableBool into nullable properties. The
        /// string columns use as-casts, which give null for DBNull or for any value that is not a
        /// string.
        /// </summary>
        internal static Item FromRow(DataRow row)
        {
            Item entity = new Item();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.Name = row["Name"] as string;
            entity.CategoryId = SqlHelper.NullableInt(row, "CategoryId");
            entity.HelpFileName = row["HelpFileName"] as string;
            entity.IsPrePostRoll = SqlHelper.NullableBool(row, "IsPrePostRoll");
            entity.IsActive = SqlHelper.NullableBool(row, "IsActive");
            entity.DisplayOrder = SqlHelper.NullableInt(row, "DisplayOrder");
            entity.DefaultPreRoll = row["DefaultPreRoll"] as string;
            entity.DefaultPostRoll = row["DefaultPostRoll"] as string;
            entity.EBUTestCodes = row["EBUTestCodes"] as string;
            return entity;
        }
    }

    /// <summary>
    /// A test of a catalogue item; DataFunction is the setup id a QC-tests profile writes.
    /// </summary>
    public class ItemTest
    {
        public int Id { get; set; }

        public int? ItemId { get; set; }

        public string Name { get; set; }

        public string DataFunction { get; set; }

        public string HelpText { get; set; }

        public string ArgumentFieldSeparator { get; set; }

        public string Separator { get; set; }

        public string DefaultPreRoll { get; set; }

        public string DefaultPostRoll { get; set; }

        public bool? HideName { get; set; }

        public bool? HideRelationalOperator { get; set; }

        /// <summary>
        /// GetItemTests keeps rows where IsActive = 1, so a test whose IsActive is NULL is left out
        /// there just as a false one is.
        /// </summary>
        public bool? IsActive { get; set; }

        public bool? IsEnabled { get; set; }

        public bool? IsPrePostRoll { get; set; }

        public int? DisplayOrder { get; set; }

        /// <summary>
        /// Same pattern as Item.FromRow: Id must be non-null, and every other column may be NULL,
        /// landing in a nullable property or a null string.
        /// </summary>
        internal static ItemTest FromRow(DataRow row)
        {
            ItemTest entity = new ItemTest();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.ItemId = SqlHelper.NullableInt(row, "ItemId");
            entity.Name = row["Name"] as string;
            entity.DataFunction = row["DataFunction"] as string;
            entity.HelpText = row["HelpText"] as string;
            entity.ArgumentFieldSeparator = row["ArgumentFieldSeparator"] as string;
            entity.Separator = row["Separator"] as string;
            entity.DefaultPreRoll = row["DefaultPreRoll"] as string;
            entity.DefaultPostRoll = row["DefaultPostRoll"] as string;
            entity.HideName = SqlHelper.NullableBool(row, "HideName");
            entity.HideRelationalOperator = SqlHelper.NullableBool(row, "HideRelationalOperator");
            entity.IsActive = SqlHelper.NullableBool(row, "IsActive");
            entity.IsEnabled = SqlHelper.NullableBool(row, "IsEnabled");
            entity.IsPrePostRoll = SqlHelper.NullableBool(row, "IsPrePostRoll");
            entity.DisplayOrder = SqlHelper.NullableInt(row, "DisplayOrder");
            return entity;
        }
    }

    /// <summary>
    /// An argument of a test, entered in the template editor.
    /// </summary>
    public class ItemTestArgument
    {
        public int Id { get; set; }

        public int ItemTestId { get; set; }

        /// <summary>
        /// GetOptions joins on this id: an argument's choices are the tbl_OptionListMember rows
        /// with the same OptionListId. When it is NULL the join matches nothing and the list comes
        /// back empty.
        /// </summary>
        public int? OptionListId { get; set; }

        public int? UITypeId { get; set; }

        /// <summary>
        /// ValueType is read as a plain int, so a NULL in this column throws when the row is
        /// mapped.
        /// </summary>
        public int ValueType { get; set; }

        public string Value { get; set; }

        public string DefaultValue { get; set; }

        public string Label { get; set; }

        public string Format { get; set; }

        public string Separator { get; set; }

        public string ValidExpression { get; set; }

        public string ErrorMessage { get; set; }

        public string XmlName { get; set; }

        public string XmlNameOptions { get; set; }

        /// <summary>
        /// ItemTestId and ValueType go through Convert.ToInt32 along with Id, unlike the nullable
        /// OptionListId and UITypeId. Those three columns must therefore be non-null in every
        /// tbl_ItemTestArgument row.
        /// </summary>
        internal static ItemTestArgument FromRow(DataRow row)
        {
            ItemTestArgument entity = new ItemTestArgument();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.ItemTestId = Convert.ToInt32(row["ItemTestId"]);
            entity.OptionListId = SqlHelper.NullableInt(row, "OptionListId");
            entity.UITypeId = SqlHelper.NullableInt(row, "UITypeId");
            entity.ValueType = Convert.ToInt32(row["ValueType"]);
            entity.Value = row["Value"] as string;
            entity.DefaultValue = row["DefaultValue"] as string;
            entity.Label = row["Label"] as string;
            entity.Format = row["Format"] as string;
            entity.Separator = row["Separator"] as string;
            entity.ValidExpression = row["ValidExpression"] as string;
            entity.ErrorMessage = row["ErrorMessage"] as string;
            entity.XmlName = row["XmlName"] as string;
            entity.XmlNameOptions = row["XmlNameOptions"] as string;
            return entity;
        }
    }

    /// <summary>
    /// A condition of a test, compared with its relational operator.
    /// </summary>
    public class ItemTestCondition
    {
        public int Id { get; set; }

        public int? ItemTestId { get; set; }

        public int? RelationalOperatorId { get; set; }

        public bool? CondNameHidden { get; set; }

        public string Name { get; set; }

        public string DefaultValue { get; set; }

        public string CondLabel { get; set; }

        public string Separator { get; set; }

        public string ValidExpression { get; set; }

        public string ErrorMessage { get; set; }

        public string XmlName { get; set; }

        public string XmlNameOptions { get; set; }

        /// <summary>
        /// Only Id is required here. ItemTestId, RelationalOperatorId and CondNameHidden accept
        /// NULL, and every text column becomes null when empty in the database.
        /// </summary>
        internal static ItemTestCondition FromRow(DataRow row)
        {
            ItemTestCondition entity = new ItemTestCondition();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.ItemTestId = SqlHelper.NullableInt(row, "ItemTestId");
            entity.RelationalOperatorId = SqlHelper.NullableInt(row, "RelationalOperatorId");
            entity.CondNameHidden = SqlHelper.NullableBool(row, "CondNameHidden");
            entity.Name = row["Name"] as string;
            entity.DefaultValue = row["DefaultValue"] as string;
            entity.CondLabel = row["CondLabel"] as string;
            entity.Separator = row["Separator"] as string;
            entity.ValidExpression = row["ValidExpression"] as string;
            entity.ErrorMessage = row["ErrorMessage"] as string;
            entity.XmlName = row["XmlName"] as string;
            entity.XmlNameOptions = row["XmlNameOptions"] as string;
            return entity;
        }
    }

    /// <summary>
    /// A choice of an option list.
    /// </summary>
    public class OptionListMember
    {
        public int Id { get; set; }

        public int? OptionListId { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// All three fields besides Id may be NULL. GetOptions returns the members in Id order, so
        /// the order shown in an editor follows insertion order in the table.
        /// </summary>
        internal static OptionListMember FromRow(DataRow row)
        {
            OptionListMember entity = new OptionListMember();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.OptionListId = SqlHelper.NullableInt(row, "OptionListId");
            entity.Name = row["Name"] as string;
            entity.Value = row["Value"] as string;
            entity.Label = row["Label"] as string;
            return entity;
        }
    }

    /// <summary>
    /// A relational operator a test can use (code eq, gt, ...).
    /// </summary>
    public class RelationalOperator
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string code { get; set; }

        /// <summary>
        /// GetTestRelationalOperators builds these from a join through
        /// tbl_ItemTestRelationalOperator, one object per allowed pairing. An operator allowed for
        /// two tests is read in each call as its own object, not shared.
        /// </summary>
        internal static RelationalOperator FromRow(DataRow row)
        {
            RelationalOperator entity = new RelationalOperator();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.Name = row["Name"] as string;
            entity.code = row["code"] as string;
            return entity;
        }
    }

    /// <summary>
    /// The pre- and post-roll a QC-tests profile sets for an item.
    /// </summary>
    public class ProfileItemValue
    {
        public int Id { get; set; }

        public int ItemId { get; set; }

        public int ProfileId { get; set; }

        public string PreRoll { get; set; }

        public string PostRoll { get; set; }

        /// <summary>
        /// ItemId and ProfileId are required ints here, while PreRoll and PostRoll may be null.
        /// GetProfileItemValue returns a list, so if several rows match one item and profile, all
        /// of them come back, ordered by Id.
        /// </summary>
        internal static ProfileItemValue FromRow(DataRow row)
        {
            ProfileItemValue entity = new ProfileItemValue();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.ItemId = Convert.ToInt32(row["ItemId"]);
            entity.ProfileId = Convert.ToInt32(row["ProfileId"]);
            entity.PreRoll = row["PreRoll"] as string;
            entity.PostRoll = row["PostRoll"] as string;
            return entity;
        }
    }

    /// <summary>
    /// The operator, pre- and post-roll a QC-tests profile sets for a test.
    /// </summary>
    public class ProfileItemTestValue
    {
        public int Id { get; set; }

        public int ItemTestId { get; set; }

        public int ProfileId { get; set; }

        public string ItemTestRelOperCode { get; set; }

        public string PreRoll { get; set; }

        public string PostRoll { get; set; }

        /// <summary>
        /// Mirrors ProfileItemValue for a test: the three ids must be non-null, and the operator
        /// code and both rolls are nullable strings copied without checks.
        /// </summary>
        internal static ProfileItemTestValue FromRow(DataRow row)
        {
            ProfileItemTestValue entity = new ProfileItemTestValue();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.ItemTestId = Convert.ToInt32(row["ItemTestId"]);
            entity.ProfileId = Convert.ToInt32(row["ProfileId"]);
            entity.ItemTestRelOperCode = row["ItemTestRelOperCode"] as string;
            entity.PreRoll = row["PreRoll"] as string;
            entity.PostRoll = row["PostRoll"] as string;
            return entity;
        }
    }

    /// <summary>
    /// The value a QC-tests profile sets for a test argument.
    /// </summary>
    public class ProfileTestArgValue
    {
        public int Id { get; set; }

        public int ItemTestArgId { get; set; }

        public int ProfileId { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Value keeps the raw column text. Nothing here parses it by the argument's ValueType or
        /// checks it against ValidExpression, so any conversion happens in the caller.
        /// </summary>
        internal static ProfileTestArgValue FromRow(DataRow row)
        {
            ProfileTestArgValue entity = new ProfileTestArgValue();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.ItemTestArgId = Convert.ToInt32(row["ItemTestArgId"]);
            entity.ProfileId = Convert.ToInt32(row["ProfileId"]);
            entity.Value = row["Value"] as string;
            return entity;
        }
    }

    /// <summary>
    /// The value a QC-tests profile sets for a test condition.
    /// </summary>
    public class ProfileTestConditionValue
    {
        public int Id { get; set; }

        public int ConditionId { get; set; }

        public int ProfileId { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// As with argument values, the condition value stays a string. ConditionId refers to an
        /// ItemTestCondition Id and is required, like ProfileId.
        /// </summary>
        internal static ProfileTestConditionValue FromRow(DataRow row)
        {
            ProfileTestConditionValue entity = new ProfileTestConditionValue();
            entity.Id = Convert.ToInt32(row["Id"]);
            entity.ConditionId = Convert.ToInt32(row["ConditionId"]);
            entity.ProfileId = Convert.ToInt32(row["ProfileId"]);
            entity.Value = row["Value"] as string;
            return entity;
        }
    }
}
