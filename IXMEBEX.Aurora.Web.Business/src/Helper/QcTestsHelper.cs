/*
 * Builds the view models for a QC test profile editor from DataSets returned by QcTestsProcess:
 * item categories, the items in a category, each item's tests, and each test's relational
 * operators, arguments, options and conditions. Each method first reads the catalogue rows for its
 * parent id. Then, for each row, it asks QcTestsProcess for the values saved under profileId and
 * overlays them, so saved pre/post-roll values, selections, argument values and condition values
 * replace the catalogue defaults. Callers walk the hierarchy downward: an ItemID from GetItems
 * feeds GetItemTests, and a TestId from that feeds the per-test methods. Columns are read by name
 * and converted with Convert, so a missing column or a DBNull in a numeric or boolean column
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Template;

namespace IXMEBEX.Aurora.Web.Business.Helper
{
    public class QcTestsHelper
    {
        /// <summary>
        /// Shared by every method here, both for catalogue rows and for the values saved per
        /// profile.
        /// </summary>
        QcTestsProcess qcTestsProcess = new QcTestsProcess();
        /// <summary>
        /// Used only in GetItems, where an item is dropped when IsTestExcluded returns true for its
        /// HelpFileName and extraname pair.
        /// </summary>
        TemplateSKUVerTestsValidator _testSKULicExcluder = new TemplateSKUVerTestsValidator();

        /// <summary>
        /// Returns an empty list when the fetch yields null or a DataSet with no tables. Otherwise
        /// it returns one ItemCategory per row of the first table, in row order.
        /// </summary>
        public List<ItemCategory> GetItemCategories()
        {
            List<ItemCategory> categories = new List<ItemCategory>();
            DataSet ds = null;

            ds = qcTestsProcess.GetItemCategories();

            if (ds != null && ds.Tables.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    categories.Add(new ItemCategory()
                    {
                        CategoryID = Convert.ToInt32(row["Id"]),
                        CategoryName = row["Name"].ToString(),
                        IsActive = Convert.ToBoolean(row["IsActive"]),
                        DisplayOrder = Convert.ToInt32(row["DisplayOrder"])
                    });
                }
            }

            return categories;
        }

        /// <summary>
        /// Unlike GetItemCategories, this reads ds.Tables[0] with no null or table-count check.
        /// Each item that is not excluded costs one extra GetProfileItemValue call, so N rows mean
        /// up to N further fetches.
        /// </summary>
        public List<Item> GetItems(int categoryId, int profileId)
        {
            List<Item> items = new List<Item>();
            DataSet ds = null;
            ds = qcTestsProcess.GetItems(categoryId);// by default items for particular profile are displayed
            // Item-level saved roll values are read from the profile the caller is working on.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                if (_testSKULicExcluder.IsTestExcluded(row["HelpFileName"].ToString(), row["extraname"].ToString()) == false)
                {
                    // FullTestName joins HelpFileName and extraname with a dot when extraname is
                    // not empty, so "A" and "B" give "A.B". When extraname is empty it is just
                    // HelpFileName. HelpId and EBUTestCodes both hold HelpFileName.
                    Item item = new Item()
                    {
                        ItemID = Convert.ToInt32(row["Id"]),
                        ItemName = row["Name"].ToString(),
                        IsActive = Convert.ToBoolean(row["IsActive"]),
                        HelpId = row["HelpFileName"].ToString(),
                        EBUTestCodes = row["HelpFileName"].ToString(),
                        DefaultPreRoll = row["DefaultPreRoll"].ToString(),
                        DefaultPostRoll = row["DefaultPostRoll"].ToString(),
                        IsPrePostRoll = Convert.ToBoolean(row["IsPrePostRoll"]),
                        DisplayOrder = Convert.ToInt32(row["DisplayOrder"]),
                        ExtraName = row["extraname"].ToString(),
                        FullTestName = row["extraname"].ToString() != "" ? row["HelpFileName"].ToString()+'.'+row["extraname"].ToString() : row["HelpFileName"].ToString()
                    };

                    DataSet result = qcTestsProcess.GetProfileItemValue(item.ItemID, profileId);
                    // Saved rolls are applied only when exactly one saved row exists and its
                    // ItemId matches this item. Zero or several rows leave the catalogue defaults
                    // in place.
                    if (result.Tables[0].Rows.Count == 1)
                    {
                        DataRow resultRow = result.Tables[0].Rows[0];
                        if (resultRow["ItemId"].ToString() == row["Id"].ToString())
                        {
                            item.DefaultPreRoll = resultRow["PreRoll"].ToString();
                            item.DefaultPostRoll = resultRow["PostRoll"].ToString();
                        }
                    }
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Builds one Test per catalogue row and makes one GetProfileItemTestValue call per row to
        /// overlay the profile's saved rolls and selection.
        /// </summary>
        public List<Test> GetItemTests(int itemId, int profileId)
        {
            List<Test> tests = new List<Test>();
            DataSet ds = null;

            ds = qcTestsProcess.GetItemTests(itemId);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                int itemTestId = Convert.ToInt32(row["Id"]);
                Test test = new Test()
                {
                    TestId = itemTestId,
                    TestName = row["Name"].ToString(),
                    IsActive = Convert.ToBoolean(row["IsActive"]),
                    IsEnabled = Convert.ToBoolean(row["IsEnabled"]),
                    DataFunction = row["DataFunction"].ToString(),
                    HelpText = row["HelpText"].ToString(),
                    IsHideRelOperator = Convert.ToBoolean(row["HideRelationalOperator"]),
                    DefaultPreRoll = row["DefaultPreRoll"].ToString(),
                    DefaultPostRoll = row["DefaultPostRoll"].ToString(),
                    IsPrePostRoll = Convert.ToBoolean(row["IsPrePostRoll"]),
                    Separator = row["Separator"].ToString(),
                    DisplayOrder = Convert.ToInt32(row["DisplayOrder"])
                };

                DataSet result = qcTestsProcess.GetProfileItemTestValue(itemTestId, profileId);
                // Same overlay rule as GetItems: only a single saved row with a matching
                // ItemTestId replaces the default rolls.
                if (result.Tables[0].Rows.Count == 1)
                {
                    DataRow resultRow = result.Tables[0].Rows[0];
                    if (resultRow["ItemTestId"].ToString() == row["Id"].ToString())
                    {
                        test.DefaultPreRoll = resultRow["PreRoll"].ToString();
                        test.DefaultPostRoll = resultRow["PostRoll"].ToString();
                    }
                }
                // Selection depends on row count alone. Any saved row marks the test selected,
                // even when there are several rows or the ItemTestId differs, whereas the rolls
                // above need the single matching row.
                if (result.Tables[0].Rows.Count != 0)
                {
                    test.IsSelected = true;
                }

                tests.Add(test);
            }
            return tests;
        }

        /// <summary>
        /// The saved values are fetched once, before the loop. Each operator is then marked
        /// selected when any saved row's ItemTestRelOperCode equals its code, so several operators
        /// end up selected if several saved rows carry their codes.
        /// </summary>
        public List<TestRelationalOperator> GetTestRelationalOperators(int itemTestId, int profileId)
        {
            List<TestRelationalOperator> relOperators = new List<TestRelationalOperator>();
            DataSet ds = null;

            ds = qcTestsProcess.GetTestRelationalOperators(itemTestId);
            DataSet result = qcTestsProcess.GetProfileItemTestValue(itemTestId, profileId);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                TestRelationalOperator relOperator = new TestRelationalOperator()
                {
                    Id = Convert.ToInt32(row["Id"]),
                    Name = row["Name"].ToString(),
                    Code = row["code"].ToString()
                };

                //Get Profile Saved Data
                foreach (DataRow resultRow in result.Tables[0].Rows)
                {
                    if (resultRow["ItemTestRelOperCode"].ToString() == row["code"].ToString())
                    {
                        relOperator.IsSelected = true;
                    }
                }

                relOperators.Add(relOperator);
            }

            return relOperators;
        }

        /// <summary>
        /// For each argument row, fetches its options through GetOptions and its saved values
        /// through GetProfileTestArgValue, one call of each per row.
        /// </summary>
        public List<TestArgument> GetTestArguments(int itemTestId, int profileId)
        {
            List<TestArgument> arguments = new List<TestArgument>();
            DataSet ds = null;

            ds = qcTestsProcess.GetTestArguments(itemTestId);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                int testargId = Convert.ToInt32(row["Id"]);
                string value = null;

                DataSet result = qcTestsProcess.GetProfileTestArgValue(testargId, profileId);

                TestArgument argument = new TestArgument()
                {
                    TestArgId = Convert.ToInt32(row["Id"]),
                    UIType = Convert.ToInt32(row["UITypeId"]),
                    Label = row["Label"].ToString(),
                    ValueType = row["ValueType"].ToString(),
                    ValidExpression = row["ValidExpression"].ToString(),
                    ErrorMessage = row["ErrorMessage"].ToString(),
                    Format = row["Format"].ToString(),
                    Separator = row["Separator"].ToString(),
                    DefaultValue = row["DefaultValue"].ToString(),
                    Value = row["Value"].ToString(),
                    XmlName = row["XmlName"].ToString(),
                    XmlNameOptions = row["XmlNameOptions"].ToString(),
                    OptionsList = GetOptions(Convert.ToInt32(row["Id"])),
                };

                //Get Profile Saved Data
                foreach (DataRow resultRow in result.Tables[0].Rows)
                {
                    // value is read from every saved row, but only rows whose ItemTestArgId
                    // matches this argument are applied. A later matching row overwrites an
                    // earlier one.
                    value = resultRow["Value"].ToString();
                    if (resultRow["ItemTestArgId"].ToString() == row["Id"].ToString())
                    {
                        // An argument with no options takes the saved text as its Value. An
                        // argument with options keeps its default Value and instead marks the
                        // first option whose Name equals the saved text. Saved text matching no
                        // option changes nothing, and options already preselected by GetOptions
                        // stay selected.
                        if (argument.OptionsList.Count == 0)
                        {
                            argument.Value = value;
                        }
                        else
                        {
                            var lstOptions = argument.OptionsList;

                            var selectedOption = lstOptions.Where(o => o.Name == value).FirstOrDefault();
                            if (selectedOption != null)
                            {
                                selectedOption.IsSelected = true;
                            }
                        }
                    }
                }
                arguments.Add(argument);
            }

            return arguments;
        }

        /// <summary>
        /// Returns one argument's options in row order. An argument with no option rows gets an
        /// empty list, which GetTestArguments treats as a plain-value argument.
        /// </summary>
        public List<Option> GetOptions(int testArgId)
        {
            List<Option> options = new List<Option>();
            DataSet ds = null;

            ds = qcTestsProcess.GetOptions(testArgId);

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Because && binds tighter than ||, IsSelected starts true only for ids 310, 311,
                // 313, 380 and 384. For example, 312 fails the first clause and matches neither of
                // the others, so it starts false, as does every other id.
                options.Add(new Option()
                {
                    ID = Convert.ToInt32(row["Id"]),
                    Name = row["Name"].ToString(),
                    Label = row["Label"].ToString(),
                    Value = row["Value"].ToString(),
                    IsSelected = Convert.ToInt32(row["Id"]) >= 310 && Convert.ToInt32(row["Id"]) <= 313 &&
                                Convert.ToInt32(row["Id"]) != 312 || 
                                Convert.ToInt32(row["Id"]) == 380 || Convert.ToInt32(row["Id"]) == 384
                                                
                });
            }

            return options;
        }

        /// <summary>
        /// Fetches the saved values for each condition row. A row with a matching ConditionId sets
        /// ConditonValue, and the last matching row wins. With no match, ConditonValue stays unset
        /// while DefaultValue keeps the catalogue default.
        /// </summary>
        public List<TestCondition> GetTestConditions(int itemTestId, int profileId)
        {
            List<TestCondition> conditions = new List<TestCondition>();
            DataSet ds = null;
            ds = qcTestsProcess.GetTestConditions(itemTestId);
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                int itemTestCondId = Convert.ToInt32(row["Id"]);
                DataSet result = qcTestsProcess.GetProfileTestConditionValue(itemTestCondId, profileId);
                TestCondition condition = new TestCondition()
                {
                    ConditionId = Convert.ToInt32(row["Id"]),
                    ConditionName = row["Name"].ToString(),
                    DefaultValue = row["DefaultValue"].ToString(),
                    IsHideCondition = Convert.ToBoolean(row["CondNameHidden"]),
                    Separator = row["Separator"].ToString(),
                    ValidExpression = row["ValidExpression"].ToString(),
                    ErrorMessage = row["ErrorMessage"].ToString(),
                    XmlName = row["XmlName"].ToString(),
                    XmlNameOptions = row["XmlNameOptions"].ToString(),
                    Label = row["CondLabel"].ToString()
                };

                //Get Profile Saved Data
                foreach (DataRow resultRow in result.Tables[0].Rows)
                {
                    if (resultRow["ConditionId"].ToString() == row["Id"].ToString())
                    {
                        condition.ConditonValue = resultRow["Value"].ToString();
                    }
                }
                conditions.Add(condition);
            }
            return conditions;
        }
    }
}
