/*
 * Builds the option tree shown when editing a test template: categories, the items within a
 * category, the tests of an item, and each test's relational operators, arguments, pick-list
 * options and conditions. Each Get method reads the first table of a DataSet from the template
 * data object and maps every row to a shared model object. It then looks up the values saved for
 * the given template to fill in defaults or mark entries as selected. The remaining methods save,
 * update, list, copy, rename, import, export and delete templates and smart templates by passing
 * the call to that same data object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IXMEBEX.Aurora.Web.Business.Presenter;
using System.Data;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Data.UserNewTemplateData;
using IXMEBEX.Aurora.Web.Business.Template;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    public class NewTemplateProcess
    {
        /// <summary>
        /// Single data-access object used by every method here; each NewTemplateProcess instance
        /// owns its own.
        /// </summary>
        NewTemplateData _newTemplateData = new NewTemplateData();

        // Testname ends with these values will not be listed in the Template Page...
        TemplateSKUVerTestsValidator _testSKULicExcluder = new TemplateSKUVerTestsValidator();
        
        /// <summary>
        /// Maps every row of the first returned table to an ItemCategory, in the order the data
        /// layer returns them; a null Id, IsActive or DisplayOrder makes the Convert calls throw,
        /// while a null Name becomes an empty string.
        /// </summary>
        public List<ItemCategory> GetItemCategories()
        {
            List<ItemCategory> categories = new List<ItemCategory>();
            DataSet ds = new DataSet();
            ds = _newTemplateData.GetItemCategories();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                categories.Add
                    (
                    new ItemCategory
                        {
                            CategoryID = Convert.ToInt32(dr["Id"]),
                            CategoryName = dr["Name"].ToString(),
                            IsActive = Convert.ToBoolean(dr["IsActive"]),
                            DisplayOrder = Convert.ToInt32(dr["DisplayOrder"])
                        }
                    );
            }
            return categories;
        }

        public List<Item> GetItems(int categoryId)
        {
            List<Item> items = new List<Item>();
            DataSet ds = new DataSet();
            // Fixed at 1, so the defaults read below come from that one template whatever category
            // is asked for.
            int templateId = 1;
            ds = _newTemplateData.GetItems(categoryId);
            //TemplateId is used to get the settings for the TemplateName=Default
            
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Rows whose help file name and extra name the excluder rejects are dropped before
                // any mapping or further query.
                if (!_testSKULicExcluder.IsTestExcluded(dr["HelpFileName"].ToString(), dr["extraname"].ToString()))
                {
                    // HelpId and EBUTestCodes both take the help file name; FullTestName joins it
                    // to the extra name with a dot, so help file AB with extra name C gives AB.C,
                    // and an empty extra name gives just AB.
                    Item item = new Item
                        {
                            ItemID = Convert.ToInt32(dr["Id"]),
                            ItemName = dr["Name"].ToString(),
                            IsActive = Convert.ToBoolean(dr["IsActive"]),
                            HelpId = dr["HelpFileName"].ToString(),
                            EBUTestCodes = dr["HelpFileName"].ToString(),
                            DefaultPreRoll = dr["DefaultPreRoll"].ToString(),
                            DefaultPostRoll = dr["DefaultPostRoll"].ToString(),
                            IsPrePostRoll = Convert.ToBoolean(dr["IsPrePostRoll"]),
                            DisplayOrder = Convert.ToInt32(dr["DisplayOrder"]),
                            ExtraName = dr["extraname"].ToString(),
                            FullTestName = (dr["extraname"].ToString() != "") ? dr["HelpFileName"].ToString() + '.' + dr["extraname"].ToString() : dr["HelpFileName"].ToString()
                        };

                    //Get Defaults and customizations from database for testname=Default
                    DataSet dst = _newTemplateData.GetTemplateItemValue(item.ItemID, templateId);
                    // The saved pre-roll and post-roll replace the item's defaults only when
                    // exactly one saved row comes back and its ItemId matches this row's Id; zero
                    // or several rows leave the defaults as read.
                    if (dst.Tables[0].Rows.Count == 1)
                    {
                        DataRow dr1 = dst.Tables[0].Rows[0];
                        if (dr1["ItemId"].ToString() == dr["Id"].ToString())
                        {
                            item.DefaultPreRoll = dr1["PreRoll"].ToString();
                            item.DefaultPostRoll = dr1["PostRoll"].ToString();
                        }
                    }
                
                    items.Add(item);
                }
            }
            return items;
        }

        /// <summary>
        /// Issues one saved-value query per test row, so the call costs one query plus one per
        /// test.
        /// </summary>
        public List<Test> GetItemTests(int itemId, int templateId)
        {
            List<Test> tests = new List<Test>();
            DataSet ds = new DataSet();
            ds = _newTemplateData.GetItemTests(itemId);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                
                int testId = Convert.ToInt32(dr["Id"]);
                Test test = new Test
                {
                    TestId = testId,
                    TestName = dr["Name"].ToString(),
                    IsActive = Convert.ToBoolean(dr["IsActive"]),
                    IsEnabled = Convert.ToBoolean(dr["IsEnabled"]),
                    DataFunction = dr["DataFunction"].ToString(),
                    HelpText = dr["HelpText"].ToString(),
                    IsHideRelOperator = Convert.ToBoolean(dr["HideRelationalOperator"]),
                    DefaultPreRoll = dr["DefaultPreRoll"].ToString(),
                    DefaultPostRoll = dr["DefaultPostRoll"].ToString(),
                    IsPrePostRoll = Convert.ToBoolean(dr["IsPrePostRoll"]),
                    Separator = dr["Separator"].ToString(),
                    DisplayOrder = Convert.ToInt32(dr["DisplayOrder"])
                };
              
                //Get Defaults and customizations from database for testid=testid
                DataSet dst = _newTemplateData.GetTemplateItemTestValue(testId,templateId);

                // Same rule as in GetItems: saved pre-roll and post-roll apply only for a single
                // matching row.
                if (dst.Tables[0].Rows.Count == 1)
                {
                    DataRow dr1 = dst.Tables[0].Rows[0];
                    if (dr1["ItemTestId"].ToString() == dr["Id"].ToString())
                    {
                        test.DefaultPreRoll = dr1["PreRoll"].ToString();
                        test.DefaultPostRoll = dr1["PostRoll"].ToString();
                    }
                }
                //Get Selected Tests
                if (dst.Tables[0].Rows.Count != 0)
                {
                    // A test counts as selected when the template has any saved row for it, even
                    // several rows that left the defaults untouched above.
                    test.IsSelected = true;
                }
                tests.Add(test);
            }

            return tests;
        }

        /// <summary>
        /// Reads the template's saved rows once, then marks each operator whose code equals the
        /// ItemTestRelOperCode of any saved row, so more than one operator can end up selected.
        /// </summary>
        public List<TestRelationalOperator> GetTestRelationalOperators(int itemTestId, int templateId)
        {
            List<TestRelationalOperator> testRelationalOperators = new List<TestRelationalOperator>();
            DataSet ds = new DataSet();
            ds = _newTemplateData.GetTestRelationalOperators(itemTestId);
            DataSet dst = _newTemplateData.GetTemplateItemTestValue(itemTestId, templateId);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                TestRelationalOperator testRelationalOperator = new TestRelationalOperator
                {
                    Id = Convert.ToInt32(dr["Id"]),
                    Name = dr["Name"].ToString(),
                    Code = dr["code"].ToString()
                };
                foreach (DataRow dr1 in dst.Tables[0].Rows)
                {
                    if (dr1["ItemTestRelOperCode"].ToString() == dr["code"].ToString())
                    {
                        testRelationalOperator.IsSelected = true;
                    }
                }
                testRelationalOperators.Add(testRelationalOperator);
            }
            return testRelationalOperators;
        }

        /// <summary>
        /// For every argument row this runs one saved-value query and, through GetOptions, one
        /// options query.
        /// </summary>
        public List<TestArgument> GetTestArguments(int itemTestId, int templateId)
        {
            List<TestArgument> testArguments = new List<TestArgument>();
            DataSet ds = new DataSet();
            ds = _newTemplateData.GetTestArguments(itemTestId);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                int testArguId = Convert.ToInt32(dr["Id"]);
                string strValue = null;
                DataSet dst = _newTemplateData.GettemplateTestArgValue(testArguId, templateId);
                TestArgument testArgument = new TestArgument
                {
                    TestArgId = Convert.ToInt32(dr["Id"]),
                    UIType = Convert.ToInt32(dr["UITypeId"]),
                    Label = dr["Label"].ToString(),
                    ValueType = dr["ValueType"].ToString(),
                    ValidExpression = dr["ValidExpression"].ToString(),
                    ErrorMessage = dr["ErrorMessage"].ToString(),                    
                    Format = dr["Format"].ToString(),
                    Separator = dr["Separator"].ToString(),
                    DefaultValue = dr["DefaultValue"].ToString(),
                    Value = dr["Value"].ToString(),
                    XmlName = dr["XmlName"].ToString(),
                    XmlNameOptions = dr["XmlNameOptions"].ToString(),
                    OptionsList = GetOptions(Convert.ToInt32(dr["Id"]))
                };
                
                // Every saved row is scanned; when several match this argument, the last one sets
                // Value for a free-text argument.
                foreach (DataRow drst in dst.Tables[0].Rows)
                {
                    strValue = drst["Value"].ToString();

                    if (drst["ItemTestArgId"].ToString() == dr["Id"].ToString())
                    {
                        //This has to be done only as there is not pulldown control
                        if (testArgument.OptionsList.Count == 0)
                        {
                            testArgument.Value = strValue;
                        }
                        else
                        {
                            // For a pick list the saved value is matched against option Name, not
                            // Value, and only the first match is marked; options already
                            // preselected by GetOptions stay selected, and no match leaves the
                            // list as built.
                            Option selectedOption = testArgument.OptionsList.Where(o => o.Name == strValue).FirstOrDefault();
                            if (selectedOption != null)
                            {
                                selectedOption.IsSelected = true;
                            }
                        }
                    }
                }
               testArguments.Add(testArgument);
            }

            return testArguments;
        }

        /// <summary>
        /// Returns the options in the order the data layer gives them; an argument with none yields
        /// an empty list, which GetTestArguments treats as a free-text field.
        /// </summary>
        public List<Option> GetOptions(int testArgId)
        {
            List<Option> options = new List<Option>();
            DataSet ds = new DataSet();
            ds = _newTemplateData.GetOptions(testArgId);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                options.Add(
                    new Option
                    {
                        ID = Convert.ToInt32(dr["Id"]),
                        Name = dr["Name"].ToString(),
                        Label = dr["Label"].ToString(),
                        Value = dr["Value"].ToString(),
                        IsSelected = ((Convert.ToInt32(dr["Id"]) >= 310 && Convert.ToInt32(dr["Id"]) <= 313 
                                        && Convert.ToInt32(dr["Id"]) != 312) || Convert.ToInt32(dr["Id"]) == 380 
                                        || Convert.ToInt32(dr["Id"]) == 384 ) ? true : false
                    }
                );
            }
            return options;
        }

        /// <summary>
        /// Every condition row is kept; saved data only fills in the value and never filters rows.
        /// </summary>
        public List<TestCondition> GetTestConditions(int itemTestId, int templateId)
        {
            List<TestCondition> testConditions = new List<TestCondition>();

            DataSet ds = new DataSet();
            ds = _newTemplateData.GetTestConditions(itemTestId);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                int testconditionsId = Convert.ToInt32(dr["Id"]);
                DataSet dst = _newTemplateData.GettemplateTestConditionValue(testconditionsId, templateId);

                TestCondition testCondition = new TestCondition
                {
                    ConditionId = Convert.ToInt32(dr["Id"]),
                    ConditionName = dr["Name"].ToString(),
                    DefaultValue = dr["DefaultValue"].ToString(),
                    IsHideCondition = Convert.ToBoolean(dr["CondNameHidden"]),
                    Separator = dr["Separator"].ToString(),
                    ValidExpression = dr["ValidExpression"].ToString(),
                    ErrorMessage = dr["ErrorMessage"].ToString(),
                    XmlName = dr["XmlName"].ToString(),
                    XmlNameOptions = dr["XmlNameOptions"].ToString(),
                    Label = dr["CondLabel"].ToString()

                };

                // Copies the saved Value into ConditonValue; with several matching rows the last
                // one wins, and with none ConditonValue keeps its model default.
                foreach (DataRow dr1 in dst.Tables[0].Rows)
                {
                    if (dr1["ConditionId"].ToString() == dr["Id"].ToString())
                    {
                        testCondition.ConditonValue = dr1["Value"].ToString();
                    }
                }
                testConditions.Add(testCondition);
            }

            return testConditions;
        }


        /// <summary>
        /// Saves a new template through the data layer and returns its string result unchanged.
        /// </summary>
        public string SaveXmlTemplate(string tempName, byte flag, DateTime time, string sdate, string edate, string xml, int userId)
        {
            return _newTemplateData.SaveXmlTemplate(tempName, flag, time, sdate, edate, xml, userId);

        }


        #region NewLogic


        /// <summary>
        /// Same inputs as SaveXmlTemplate, but the data layer's result is returned as the new
        /// template's integer id.
        /// </summary>
        public int SaveXmlTemplateGetNewTID(string tempName, byte flag, DateTime time, string sdate, string edate, string xml, int userId)
        {
            return _newTemplateData.SaveXmlTemplateGetNewTID(tempName, flag, time, sdate, edate, xml, userId);

        }

        /// <summary>
        /// Passes the template id and new XML to the data layer and returns its string result.
        /// </summary>
        public string UpdateCurrentTemplate(int templateId, string xml)
        {
            return _newTemplateData.UpdateCurrentTemplate(templateId, xml);
        }

        public List<Aurora.Shared.Template> GetAllTemplates()
        {
            return _newTemplateData.GetAllTemplates();
        }

        public string GetXMLForCurrenttemplate(int id)
        {
            return _newTemplateData.GetXMLForCurrenttemplate(id);
        }
        
        /// <summary>
        /// Returns the template list the data layer gives back after the delete request.
        /// </summary>
        public List<Aurora.Shared.Template> DeleteSelectedTemplate(int id)
        {
            return _newTemplateData.DeleteSelectedTemplate(id);
        }

        public string ExportTemplateByName(string TemplateName)
        {
            return _newTemplateData.ExportTemplateByName(TemplateName);
        }

        /// <summary>
        /// Validation problems come back through the out list, filled by the data layer, alongside
        /// the boolean result.
        /// </summary>
        public bool ImportTemplate(string TemplateXml, out List<ValidationError> ValidationErrors, int userId)
        {
            return _newTemplateData.ImportTemplate(TemplateXml, out ValidationErrors, userId);
        }


        public List<Aurora.Shared.Template> GetAllSmartTemplates()
        {
            return _newTemplateData.GetAllSmartTemplates();
        }

        /// <summary>
        /// Two lookups of smart templates that use a given template, one keyed by id and one by
        /// name.
        /// </summary>
        public List<Aurora.Shared.Template> GetSmartTemplatesThatUseTheTemplateId(int id)
        {
            return _newTemplateData.GetSmartTemplatesThatUseTheTemplateId(id);
        }

        public List<Aurora.Shared.Template> GetSmartTemplatesThatUseTheTemplateName(string name)
        {
            return _newTemplateData.GetSmartTemplatesThatUseTheTemplateName(name);
        }

        /// <summary>
        /// Runs the given smart template against filePath in the data layer and returns its string
        /// result.
        /// </summary>
        public string ProcessSmartTemplate(int smartTemplateId, string filePath)
        {
            return _newTemplateData.ProcessSmartTemplate(smartTemplateId, filePath);
        }

        /// <summary>
        /// Any error text from the data layer is written back through the ref parameter.
        /// </summary>
        public bool RenameTemplate(int templateId, string templateName, ref string error)
        {
            return _newTemplateData.RenameTemplate(templateId, templateName, ref error);
        }

        /// <summary>
        /// Passes the source template id, the new name and the acting user to the data layer.
        /// </summary>
        public bool CopyTemplate(int templateId, string templateName, int userId)
        {
            return _newTemplateData.CopyTemplate(templateId, templateName, userId);
        }
        #endregion NewLogic
    }
}
