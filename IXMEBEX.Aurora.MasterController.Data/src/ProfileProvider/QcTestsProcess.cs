using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data.ProfileProvider
{
    /// <summary>
    /// The QC-test catalogue the template editors offer (categories, items, tests, their
    /// operators, arguments, options and conditions) and the values QC-tests profiles set for it.
    /// </summary>
    public class QcTestsProcess
    {
        private static QcTestsProcess instance;

        /// <summary>
        /// The tables ReadTests returns, each under its own name.
        /// </summary>
        private static readonly string[] CatalogueTables =
        {
            "tbl_ItemCategory", "tbl_Item", "tbl_ItemTest", "tbl_ItemTestRelationalOperator", "tbl_RelationalOperator",
            "tbl_ItemTestArgument", "tbl_OptionList", "tbl_OptionListMember", "tbl_ItemTestCondition",
            "tbl_ProfileItemValue", "tbl_ProfileItemTestValue", "tbl_ProfileTestArgValue", "tbl_ProfileTestConditionValue",
            "tbl_TemplateItemValue", "tbl_TemplateItemTestValue", "tbl_TemplateTestArgValue", "tbl_TemplateTestConditionValue"
        };

        public static QcTestsProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QcTestsProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// The whole catalogue and the values set for it, one DataTable per database table,
        /// named as the table (tbl_ItemCategory, tbl_Item, ...).
        /// </summary>
        public DataSet ReadTests()
        {
            List<string> selects = new List<string>();
            foreach (string table in CatalogueTables)
            {
                selects.Add("SELECT * FROM " + table + " ORDER BY Id");
            }
            DataSet ds = SqlHelper.ExecuteDataSet(string.Join("; ", selects));
            for (int index = 0; index < CatalogueTables.Length; index++)
            {
                ds.Tables[index].TableName = CatalogueTables[index];
            }
            return ds;
        }

        /// <summary>
        /// Every category, in display order.
        /// </summary>
        public List<ItemCategory> GetItemCategories()
        {
            return Load(ItemCategory.FromRow, "SELECT * FROM tbl_ItemCategory ORDER BY DisplayOrder, Id");
        }

        /// <summary>
        /// The items of a category in display order, each with its tests.
        /// </summary>
        public List<Item> GetItems(int categoryId)
        {
            List<Item> items = Load(Item.FromRow, "SELECT * FROM tbl_Item WHERE CategoryId = @id ORDER BY DisplayOrder, Id", SqlHelper.P("@id", categoryId));
            foreach (Item item in items)
            {
                item.ItemTests = Load(ItemTest.FromRow, "SELECT * FROM tbl_ItemTest WHERE ItemId = @id ORDER BY DisplayOrder, Id", SqlHelper.P("@id", item.Id));
            }
            return items;
        }

        /// <summary>
        /// The active tests of an item, in display order.
        /// </summary>
        public List<ItemTest> GetItemTests(int itemId)
        {
            return Load(ItemTest.FromRow, "SELECT * FROM tbl_ItemTest WHERE ItemId = @id AND IsActive = 1 ORDER BY DisplayOrder, Id", SqlHelper.P("@id", itemId));
        }

        /// <summary>
        /// The relational operators a test can use.
        /// </summary>
        public List<RelationalOperator> GetTestRelationalOperators(int itemTestId)
        {
            return Load(RelationalOperator.FromRow,
                "SELECT r.* FROM tbl_RelationalOperator r JOIN tbl_ItemTestRelationalOperator t ON t.RelationaloperatorId = r.Id WHERE t.ItemTestId = @id ORDER BY r.Id",
                SqlHelper.P("@id", itemTestId));
        }

        /// <summary>
        /// The arguments of a test.
        /// </summary>
        public List<ItemTestArgument> GetTestArguments(int itemTestId)
        {
            return Load(ItemTestArgument.FromRow, "SELECT * FROM tbl_ItemTestArgument WHERE ItemTestId = @id ORDER BY Id", SqlHelper.P("@id", itemTestId));
        }

        /// <summary>
        /// The choices of a test argument's option list.
        /// </summary>
        public List<OptionListMember> GetOptions(int testArgId)
        {
            return Load(OptionListMember.FromRow,
                "SELECT m.* FROM tbl_OptionListMember m JOIN tbl_ItemTestArgument a ON a.OptionListId = m.OptionListId WHERE a.Id = @id ORDER BY m.Id",
                SqlHelper.P("@id", testArgId));
        }

        /// <summary>
        /// The conditions of a test.
        /// </summary>
        public List<ItemTestCondition> GetTestConditions(int itemTestId)
        {
            return Load(ItemTestCondition.FromRow, "SELECT * FROM tbl_ItemTestCondition WHERE ItemTestId = @id ORDER BY Id", SqlHelper.P("@id", itemTestId));
        }

        /// <summary>
        /// What the profile sets for the item.
        /// </summary>
        public List<ProfileItemValue> GetProfileItemValue(int itemId, int profileId)
        {
            return Load(ProfileItemValue.FromRow, "SELECT * FROM tbl_ProfileItemValue WHERE ItemId = @id AND ProfileId = @profileId ORDER BY Id",
                SqlHelper.P("@id", itemId), SqlHelper.P("@profileId", profileId));
        }

        /// <summary>
        /// What the profile sets for the test.
        /// </summary>
        public List<ProfileItemTestValue> GetProfileItemTestValue(int itemTestId, int profileId)
        {
            return Load(ProfileItemTestValue.FromRow, "SELECT * FROM tbl_ProfileItemTestValue WHERE ItemTestId = @id AND ProfileId = @profileId ORDER BY Id",
                SqlHelper.P("@id", itemTestId), SqlHelper.P("@profileId", profileId));
        }

        /// <summary>
        /// What the profile sets for the test argument.
        /// </summary>
        public List<ProfileTestArgValue> GetProfileTestArgValue(int testArgId, int profileId)
        {
            return Load(ProfileTestArgValue.FromRow, "SELECT * FROM tbl_ProfileTestArgValue WHERE ItemTestArgId = @id AND ProfileId = @profileId ORDER BY Id",
                SqlHelper.P("@id", testArgId), SqlHelper.P("@profileId", profileId));
        }

        /// <summary>
        /// What the profile sets for the test condition.
        /// </summary>
        public List<ProfileTestConditionValue> GetProfileTestConditionValue(int conditionId, int profileId)
        {
            return Load(ProfileTestConditionValue.FromRow, "SELECT * FROM tbl_ProfileTestConditionValue WHERE ConditionId = @id AND ProfileId = @profileId ORDER BY Id",
                SqlHelper.P("@id", conditionId), SqlHelper.P("@profileId", profileId));
        }

        private static List<T> Load<T>(Func<DataRow, T> fromRow, string sql, params MySqlParameter[] parameters)
        {
            List<T> entities = new List<T>();
            foreach (DataRow row in SqlHelper.ExecuteRows(sql, parameters))
            {
                entities.Add(fromRow(row));
            }
            return entities;
        }
    }
}
