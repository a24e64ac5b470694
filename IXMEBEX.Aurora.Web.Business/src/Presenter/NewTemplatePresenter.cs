/*
 * Builds the object tree behind the template editor: categories, their items, each item's tests,
 * and each test's operators, arguments and conditions. The data comes from NewTemplateProcess,
 * read for one template id. The fetch methods nest, so one GetTemplateInfo call reaches GetItems
 * per category, GetItemTests per item, and three more lookups per test. Items also get display
 * flags, set by helpers that change and return the same Item. The Bind methods set a Repeater's
 * DataSource to these lists and call DataBind. GenerateNewTemplateXML walks the same tree for a
 * job's template and writes an XmlDocument from the tests marked as selected.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business.Template;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System.Xml;
using IXMEBEX.Aurora.Web.Data.ServiceAccess.NewTemplateManager;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;


namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class NewTemplatePresenter
    {

        #region Data
        /// <summary>
        /// Every fetch goes through this one NewTemplateProcess instance, created with the
        /// presenter.
        /// </summary>
        private NewTemplateProcess _newTemplateProcess = new NewTemplateProcess();
        #endregion

        #region Data Fetch
        /// <summary>
        /// Fills every category's ItemsList for the given template. This is the whole tree, so the
        /// cost grows with the total number of tests.
        /// </summary>
        public List<ItemCategory> GetTemplateInfo(int templateId)
        {
            List<ItemCategory> lstItCategories = new List<ItemCategory>();
            List<Item> lstItems = new List<Item>();
            lstItCategories = GetItemCategories();
            for (int i = 0; i < lstItCategories.Count; i++)
            {
                ItemCategory category = lstItCategories[i];
                lstItCategories[i].ItemsList = GetItems(category.CategoryID, templateId);
            }
            return lstItCategories;
        }

        public List<Shared.Template> GetAllSmartTemplates()
        {
            return _newTemplateProcess.GetAllSmartTemplates();
        }
        public List<Shared.Template> GetSmartTemplatesThatUseTheTemplateId(int id)
        {
            return _newTemplateProcess.GetSmartTemplatesThatUseTheTemplateId(id);
        }
        public List<Shared.Template> GetSmartTemplatesThatUseTheTemplateName(string name)
        {
            return _newTemplateProcess.GetSmartTemplatesThatUseTheTemplateName(name);
        }

        public List<ItemCategory> GetItemCategories()
        {
            List<ItemCategory> lstCategories = _newTemplateProcess.GetItemCategories();
            return lstCategories;
        }

        /// <summary>
        /// Tests are sorted by DisplayOrder, with TestId deciding ties. For example, tests with
        /// (DisplayOrder, TestId) of (2,5), (1,9) and (1,4) come out as 4, 9, 5.
        /// </summary>
        public List<Item> GetItems(int categoryId, int templateId)
        {
            List<Item> lstItems = new List<Item>();
            foreach (Item item in _newTemplateProcess.GetItems(categoryId))
            {

                item.TestList = GetItemTests(item.ItemID, templateId).OrderBy(p => p.DisplayOrder).ThenBy(p => p.TestId).ToList();
                // Each helper sets one field and returns the same object, so the call order only
                // matters for GetTempEBUCode. It overwrites the field it reads, and a second run
                // would map the already-mapped text to "".
                lstItems.Add(GetDeepMXFAnalysisSupport(GetReferenceDecoderIcon(GetGPUAccelerated(GetTempEBUCode(item)))));
            }

            return lstItems;
        }
        /// <summary>
        /// Turns the code value in item.EBUTestCodes into the display text for that code, or into
        /// "" when codes are switched off.
        /// </summary>
        public Item GetTempEBUCode(Item item)
        {

            // A new SettingsPresenter is built and the display mode is read again for every item
            // this method handles.
            SettingsPresenter settingsPresenter = new SettingsPresenter();

            // A display mode of "0" hides the codes: the field is set to "" for every item.
            if (settingsPresenter.GetEBUTestCodeDisplayMode() == "0")
            {
                item.EBUTestCodes = string.Empty;
                return item;
            }
            else
            {
                // Exact string match on the stored value. For example, "3024" becomes
                // "0001F/0001W", and "3020" and "3021" both give "0051B". Any value not listed,
                // including "", becomes "".
                switch (item.EBUTestCodes)
                {
                    case "3024": item.EBUTestCodes = "0001F/0001W"; break;
                    case "2004": item.EBUTestCodes = "0001X1/0001X2/0009X/0013X/0040X/0041X/0042X/0048B/0048X/0069X"; break;
                    case "5009": item.EBUTestCodes = "0003F"; break;
                    case "5002": item.EBUTestCodes = "0004F"; break;
                    case "6001": item.EBUTestCodes = "0005B"; break;
                    case "1800": item.EBUTestCodes = "0006F/0018F"; break;
                    case "6012": item.EBUTestCodes = "0008B"; break;
                    case "5001": item.EBUTestCodes = "0009F/0009W/0058F"; break;
                    case "6003": item.EBUTestCodes = "0010B/0011B"; break;
                    case "6006": item.EBUTestCodes = "0012B"; break;
                    case "5010": item.EBUTestCodes = "0013F/0013W"; break;
                    case "6004": item.EBUTestCodes = "0014B"; break;
                    case "4008": item.EBUTestCodes = "0015B"; break;
                    case "4002": item.EBUTestCodes = "0016B/0044B"; break;
                    case "4003": item.EBUTestCodes = "0021B"; break;
                    case "4001": item.EBUTestCodes = "0023B"; break;
                    case "2007": item.EBUTestCodes = "0025W"; break;
                    case "3010": item.EBUTestCodes = "0033F"; break;
                    case "3019": item.EBUTestCodes = "0034F"; break;
                    case "3008": item.EBUTestCodes = "0035F"; break;
                    case "200": item.EBUTestCodes = "0036F/0049F/0006F/0018F"; break;
                    case "4004": item.EBUTestCodes = "0038B/0041B"; break;
                    case "4014": item.EBUTestCodes = "0039B"; break;
                    case "3001": item.EBUTestCodes = "0040F/0040W"; break;
                    case "3037": item.EBUTestCodes = "0041F/0041W/0048F/0048W"; break;
                    case "3005": item.EBUTestCodes = "0042F/0042W"; break;
                    case "3003": item.EBUTestCodes = "0043W"; break;
                    case "3013": item.EBUTestCodes = "0045F"; break;
                    case "3028": item.EBUTestCodes = "0046F"; break;
                    case "4018": item.EBUTestCodes = "0047B"; break;
                    case "4007": item.EBUTestCodes = "0050B"; break;
                    case "3020": item.EBUTestCodes = "0051B"; break;
                    case "3021": item.EBUTestCodes = "0051B"; break;
                    case "4012": item.EBUTestCodes = "0052B"; break;
                    case "4021": item.EBUTestCodes = "0053B"; break;
                    case "3029": item.EBUTestCodes = "0055F/0055W"; break;
                    case "4016": item.EBUTestCodes = "0055X"; break;
                    case "3004": item.EBUTestCodes = "0069F/0069W"; break;
                    case "6011": item.EBUTestCodes = "0077B"; break;
                    case "6002": item.EBUTestCodes = "0078B"; break;
                    case "2003": item.EBUTestCodes = "0082W"; break;
                    default: item.EBUTestCodes = string.Empty; break;
                }
                return item;
            }


        }
        /// <summary>
        /// Sets the flag true only when FullTestName is exactly "200". It is false for every other
        /// value.
        /// </summary>
        public Item GetReferenceDecoderIcon(Item item)
        {
            string tempTestId = item.FullTestName;
            switch (tempTestId)
            {
                case "200": item.ReferenceDecoderIcon = true; break;
                default: item.ReferenceDecoderIcon = false; break;
            }
            return item;
        }
        /// <summary>
        /// Three FullTestName values turn the GPU flag on; every other value turns it off.
        /// </summary>
        public Item GetGPUAccelerated(Item item)
        {
            string tempTestId = item.FullTestName;
            switch (tempTestId)
            {
                case "4014":
                case "4018":
                case "4022":
                    item.GPUAccelerated = true; ; break;
                default: item.GPUAccelerated = false; break;
            }
            return item;
        }
        /// <summary>
        /// Five FullTestName values turn the MXF flag on; every other value, null included, turns
        /// it off.
        /// </summary>
        public Item GetDeepMXFAnalysisSupport(Item item)
        {
            string tempTestId = item.FullTestName;
            switch (tempTestId)
            {
                case "300":
                case "7650":
                case "7670":
                case "7685":
                case "7684":
                    item.MXFDeepAnalysis = true; ; break;
                default: item.MXFDeepAnalysis = false; break;
            }
            return item;
        }
        /// <summary>
        /// Keeps only items whose ItemID equals testID. Unlike GetItems, tests are not sorted and
        /// none of the display-flag helpers are run.
        /// </summary>
        public List<Item> GetItemsBytestID(int categoryId, int testID, int templateId)
        {
            List<Item> lstItems = new List<Item>();
            foreach (Item item in _newTemplateProcess.GetItems(categoryId).FindAll(p => p.ItemID == testID))
            {
                item.TestList = GetItemTests(item.ItemID, templateId);
                lstItems.Add(item);
            }
            return lstItems;
        }

        /// <summary>
        /// Each test makes three more calls for its operators, arguments and conditions, all read
        /// for the same templateId.
        /// </summary>
        public List<Test> GetItemTests(int itemId, int templateId)
        {
            List<Test> lstTests = new List<Test>();
            foreach (Test test in _newTemplateProcess.GetItemTests(itemId, templateId))
            {
                test.RelationalOperatorList = GetTestRelationalOperators(test.TestId, templateId);
                test.ArgumentsList = GetTestArguments(test.TestId, templateId);
                test.CondtionsList = GetTestConditions(test.TestId, templateId);
                lstTests.Add(test);
            }
            return lstTests;
        }

        public List<TestRelationalOperator> GetTestRelationalOperators(int testId, int templateId)
        {
            return _newTemplateProcess.GetTestRelationalOperators(testId, templateId);
        }

        public List<TestArgument> GetTestArguments(int testId, int templateId)
        {
            return _newTemplateProcess.GetTestArguments(testId, templateId);
        }

        public List<TestCondition> GetTestConditions(int testId, int templateId)
        {
            return _newTemplateProcess.GetTestConditions(testId, templateId);
        }
        #endregion

        #region Data Bind
        public void BindItemCategories(Repeater rptItemCategory, int templateId)
        {
            rptItemCategory.DataSource = GetTemplateInfo(templateId);
            rptItemCategory.DataBind();

        }
        /// <summary>
        /// Builds the full tree for every category and then keeps the matching one. The cost is the
        /// same as binding all categories.
        /// </summary>
        public void BindItemCategories(Repeater rptItemCategory, int CategoryID, int templateId)
        {
            rptItemCategory.DataSource = GetTemplateInfo(templateId).FindAll(p => p.CategoryID == CategoryID);
            rptItemCategory.DataBind();

        }
        public void BindItems(Repeater rptItems, int categoryId, int templateId)
        {
            rptItems.DataSource = GetItems(categoryId, templateId);
            rptItems.DataBind();
        }
        /// <summary>
        /// Binds at most the items of one category that have the given id, without the display
        /// flags.
        /// </summary>
        public void BindItems(Repeater rptItems, int categoryId, int testID, int templateId)
        {
            rptItems.DataSource = GetItemsBytestID(categoryId, testID, templateId);
            rptItems.DataBind();
        }

        public void BindItemTests(Repeater rptItemTests, int itemId, int templateId)
        {
            rptItemTests.DataSource = GetItemTests(itemId, templateId);
            rptItemTests.DataBind();
        }
        #endregion

        /// <summary>
        /// The document it builds is a Template root with job attributes, two time-code nodes, a
        /// Streams node and a Params node. Params holds Category, then Element, then Test, then
        /// Values/Value. Condition nodes sit directly under Element.
        /// </summary>
        public void GenerateNewTemplateXML(JobContract job)
        {
            List<ItemCategory> lstCategories = new List<ItemCategory>();
            List<Item> lstItems = new List<Item>();
            List<Test> lstTest = new List<Test>();
            TemplateContract oTemplateContract = new TemplateContract();

            // Test selections, arguments and conditions come from the job's template.
            int templateId = (int)job.TemplateId;

            string start = string.Empty;
            string end = string.Empty;
            string universalTimeCode = string.Empty;


            XmlDocument doc = new XmlDocument();
            // The XML declaration gives version 1.0 only, with no encoding or standalone
            // attribute.
            XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", null, null);
            doc.AppendChild(decl);

            XmlElement rootNode = doc.CreateElement("Template");
            // The template name is passed through ReplaceSpecialCharacter before it is stored.
            rootNode.SetAttribute("Name", ReplaceSpecialCharacter(job.TemplateName));
            rootNode.SetAttribute("JobId", job.JobId.ToString());
            rootNode.SetAttribute("Priority", job.SortOrder.ToString());
            // DateStarted and TryCount are written as empty attributes.
            rootNode.SetAttribute("DateStarted", "");
            rootNode.SetAttribute("TryCount", "");
            doc.AppendChild(rootNode);

            XmlElement utcNode = doc.CreateElement("UniversalTimeCode");
            XmlElement ulbUtcNode = doc.CreateElement("TemplateTimeCode");

            utcNode.SetAttribute("StartTime", start);
            utcNode.SetAttribute("EndTime", end);
            rootNode.AppendChild(utcNode);
            // oTemplateContract is newly created and never filled, so these attributes hold its
            // default StartTimeCode and EndTimeCode.
            ulbUtcNode.SetAttribute("StartTime", oTemplateContract.StartTimeCode);
            ulbUtcNode.SetAttribute("EndTime", oTemplateContract.EndTimeCode);
            rootNode.AppendChild(ulbUtcNode);

            XmlElement streams = doc.CreateElement("Streams");
            // The stream count is the fixed value "10" for every job.
            streams.SetAttribute("Count", "10");
            rootNode.AppendChild(streams);

            XmlElement paraNode = doc.CreateElement("Params");

            // Categories and items are fetched directly from NewTemplateProcess, so the
            // presenter's GetItems sorting and display flags do not apply here.
            lstCategories = _newTemplateProcess.GetItemCategories();
            for (int i = 0; i < lstCategories.Count; i++)
            {
                ItemCategory category = lstCategories[i];
                XmlElement catgryNode = doc.CreateElement("Category");

                catgryNode.SetAttribute("Id", category.CategoryID.ToString());
                catgryNode.SetAttribute("Type", category.CategoryName);
                // bool.ToString() writes "True" or "False".
                catgryNode.SetAttribute("Check", category.IsActive.ToString());

                lstItems = _newTemplateProcess.GetItems(category.CategoryID);
                for (int j = 0; j < lstItems.Count; j++)
                {
                    Item item = lstItems[j];
                    XmlElement elementNode = doc.CreateElement("Element");
                    // Becomes true as soon as any test of this item is selected, and is written to
                    // the Element's Check attribute after the loop.
                    bool checkElement = false;
                    elementNode.SetAttribute("Name", item.ItemName);
                    elementNode.SetAttribute("ItemId", item.ItemID.ToString());

                    lstTest = _newTemplateProcess.GetItemTests(item.ItemID, templateId);
                    for (int k = 0; k < lstTest.Count; k++)
                    {
                        Test test = lstTest[k];

                        // Tests that are not selected add nothing to the document.
                        if (test.IsSelected)
                        {
                            checkElement = true;
                            XmlElement testNode = doc.CreateElement("Test");
                            XmlElement valueNode = doc.CreateElement("Values");
                            List<TestArgument> lstArgs = _newTemplateProcess.GetTestArguments(test.TestId, templateId);
                            // Count is the number of arguments, and each argument's Value text is
                            // added below.
                            valueNode.SetAttribute("Count", lstArgs.Count.ToString());

                            for (int x = 0; x < lstArgs.Count; x++)
                            {
                                TestArgument argument = lstArgs[x];
                                XmlElement valuesNode = doc.CreateElement("Value");
                                valuesNode.InnerText = argument.Value;
                                valueNode.AppendChild(valuesNode);

                                for (int z = 0; z < argument.OptionsList.Count; z++)
                                {
                                    Option options = argument.OptionsList[z];
                                }
                                testNode.AppendChild(valueNode);

                            }

                            elementNode.AppendChild(testNode);

                            // Conditions are read only for selected tests and are appended to the
                            // Element, after its Test node.
                            List<TestCondition> lstConditons = _newTemplateProcess.GetTestConditions(test.TestId, templateId);
                            for (int y = 0; y < lstConditons.Count; y++)
                            {
                                TestCondition condition = lstConditons[y];
                                XmlElement condtionNode = doc.CreateElement("Condition");
                                condtionNode.SetAttribute("Name", condition.ConditionName);
                                condtionNode.SetAttribute("Value", condition.ConditonValue);
                                elementNode.AppendChild(condtionNode);
                            }
                        }
                    }

                    // The attribute is set only after all tests are seen. An item with no selected
                    // test gets Check="False" and no Test node.
                    elementNode.SetAttribute("Check", checkElement.ToString());
                    catgryNode.AppendChild(elementNode);
                }

                paraNode.AppendChild(catgryNode);
            }

            rootNode.AppendChild(paraNode);

            // OuterXml turns the whole document, declaration included, into a single string.
            string XML = doc.OuterXml;
        }

        /// <summary>
        /// Replaces every "&amp;" with "and" and every "-" with a space. For example, "A&amp;B-C"
        /// becomes "AandB C".
        /// </summary>
        private string ReplaceSpecialCharacter(string str)
        {
            str = str.Replace("&", "and");
            str = str.Replace('-', ' ');
            return str;
        }

    }
}
