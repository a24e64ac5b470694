/*
 * Builds the category, item and test tree for a profile and binds parts of it to Web Forms
 * Repeater controls. Rows come from one QcTestsHelper per presenter. GetProfileInfo fills each
 * category's ItemsList through GetItems. GetItems fills each item's TestList through GetItemTests,
 * which attaches operators, arguments and conditions to every test. GetItems also sets display
 * flags and the EBU code text on each item by matching fixed strings in FullTestName or
 * EBUTestCodes. Each Bind method rebuilds its data from the helper on every call, and this
 * presenter caches nothing between calls.
 */
using IXMEBEX.Aurora.Web.Business.Helper;
using IXMEBEX.Aurora.Web.Business.Template;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Shared.Product;


namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class QcTestsPresenter
    {
        /// <summary>
        /// All lookups made by this presenter go through this single helper instance.
        /// </summary>
        private QcTestsHelper qcTestsHelper = new QcTestsHelper();

        public List<ItemCategory> GetProfileInfo(int profileId)
        {
            List<ItemCategory> itemCategories = new List<ItemCategory>();
            // The helper's list is used as it comes back and then changed in place, since each
            // category's ItemsList is overwritten below.
            itemCategories = GetItemCategories();
            for (int i = 0; i < itemCategories.Count; i++)
            {
                Template.ItemCategory itemCategory = itemCategories[i];
                // Each category triggers a full GetItems pass, so N categories mean N item calls
                // plus one test call per item. itemCategory and itemCategories[i] are the same
                // object.
                itemCategories[i].ItemsList = GetItems(itemCategory.CategoryID, profileId);
            }
            return itemCategories;
        }

        public List<ItemCategory> GetItemCategories()
        {

            List<ItemCategory> itemCategories = qcTestsHelper.GetItemCategories();
            return itemCategories;
        }

        /// <summary>
        /// Items keep the order the helper returns them in; only their tests are sorted here.
        /// </summary>
        public List<Item> GetItems(int categoryId, int profileId)
        {
            List<Item> items = new List<Item>();
            foreach (Item item in qcTestsHelper.GetItems(categoryId, profileId))
            {
                // Tests are ordered by DisplayOrder, with TestId breaking ties. For example, two
                // tests with DisplayOrder 1 and ids 9 and 4 come out as 4, then 9.
                item.TestList = (from p in GetItemTests(item.ItemID, profileId) orderby p.DisplayOrder, p.TestId select p).ToList();
                // This sets IsDemuxAndDecodeNotRequired on the item in place. The returned
                // reference is the same item, so it need not be kept.
                GetDemuxAndDecodeNotRequired(item);
                // Evaluated innermost first: EBU code text, GPU flag, reference-decoder flag, deep
                // MXF flag, multiple-instance flag, then auto-fix flag. Each step sets fields on
                // the same item and returns it, so the chain depends on every step returning its
                // argument.
                GetAutoFixControlSupport(GetMultipleInstanceSupport(GetDeepMXFAnalysisSupport(GetReferenceDecoderIcon(GetGPUAccelerated(GetTempEBUCode(item))))));
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// Rewrites item.EBUTestCodes in place, from a stored key to the slash-separated code text
        /// shown for that key. Because the field is overwritten, calling this twice on one item
        /// clears it: the second call sees text such as "0001F/0001W", which matches no case and
        /// falls to the default.
        /// </summary>
        public Item GetTempEBUCode(Item item)
        {
            // GetItems calls this once per item, so a new SettingsPresenter is created and the
            // display-mode setting is read for every item.
            SettingsPresenter presenter = new SettingsPresenter();
            // Mode "0" hides the codes: the field is emptied and no mapping is done. Any other
            // value goes on to the mapping.
            if (presenter.GetEBUTestCodeDisplayMode() == "0")
            {
                item.EBUTestCodes = string.Empty;
                return item;
            }

            // This is an exact string match on the stored value. Keys share an output only where
            // cases fall through; for example, "3020" and "3021" both give "0051B". A null or
            // unlisted value goes to default and becomes empty.
            switch (item.EBUTestCodes)
            {
                case "3024":
                    item.EBUTestCodes = "0001F/0001W";
                    break;
                case "2004":
                    item.EBUTestCodes = "0001X1/0001X2/0009X/0013X/0040X/0041X/0042X/0048B/0048X/0069X";
                    break;
                case "5009":
                    item.EBUTestCodes = "0003F";
                    break;
                case "5002":
                    item.EBUTestCodes = "0004F";
                    break;
                case "6001":
                    item.EBUTestCodes = "0005B";
                    break;
                case "1800":
                    item.EBUTestCodes = "0006F/0018F";
                    break;
                case "6012":
                    item.EBUTestCodes = "0008B";
                    break;             
                case "5001":
                    item.EBUTestCodes = "0009F/0009W/0058F";
                    break;
                case "6003":
                    item.EBUTestCodes = "0010B/0011B";
                    break;
                case "6006":
                    item.EBUTestCodes = "0012B";
                    break;
                case "5010":
                    item.EBUTestCodes = "0013F/0013W";
                    break;
                case "6004":
                    item.EBUTestCodes = "0014B";
                    break;
                case "4008":
                    item.EBUTestCodes = "0015B";
                    break;
                case "4002":
                    item.EBUTestCodes = "0016B/0044B";
                    break;
                case "4003":
                    item.EBUTestCodes = "0021B";
                    break;
                case "4001":
                    item.EBUTestCodes = "0023B";
                    break;
                case "2007":
                    item.EBUTestCodes = "0025W";
                    break;                  
                case "3010":
                    item.EBUTestCodes = "0033F";
                    break;
                case "3019":
                    item.EBUTestCodes = "0034F";
                    break;
                case "3008":
                    item.EBUTestCodes = "0035F";
                    break;
                // Key "200" yields four codes, and two of them ("0006F/0018F") are also the whole
                // output for key "1800".
                case "200":
                    item.EBUTestCodes = "0036F/0049F/0006F/0018F";
                    break;
                case "4004":
                    item.EBUTestCodes = "0038B/0041B";
                    break;
                case "4014":
                    item.EBUTestCodes = "0039B";
                    break;
                case "3001":
                    item.EBUTestCodes = "0040F/0040W";
                    break;
                case "3037":
                    item.EBUTestCodes = "0041F/0041W/0048F/0048W";
                    break;
                case "3005":
                    item.EBUTestCodes = "0042F/0042W";
                    break;
                case "3003":
                    item.EBUTestCodes = "0043W";
                    break;
                case "3013":
                    item.EBUTestCodes = "0045F";
                    break;
                case "3028":
                    item.EBUTestCodes = "0046F";
                    break;
                case "4018":
                    item.EBUTestCodes = "0047B";
                    break;
                case "4007":
                    item.EBUTestCodes = "0050B";
                    break;
                case "3020":
                case "3021":
                    item.EBUTestCodes = "0051B";
                    break;
                case "4012":
                    item.EBUTestCodes = "0052B";
                    break;
                case "4021":
                    item.EBUTestCodes = "0053B";
                    break;
                case "3029":
                    item.EBUTestCodes = "0055F/0055W";
                    break;
                case "4016":
                    item.EBUTestCodes = "0055X";
                    break; 
                case "3004":
                    item.EBUTestCodes = "0069F/0069W";
                    break;
                case "6011":
                    item.EBUTestCodes = "0077B";
                    break;
                case "6002":
                    item.EBUTestCodes = "0078B";
                    break;
                case "2003":
                    item.EBUTestCodes = "0082W";
                    break;
                default:
                    item.EBUTestCodes = string.Empty;
                    break;
            }
            return item;
        }

        /// <summary>
        /// Only the exact FullTestName "200" sets the icon, so a dotted form such as "200.001"
        /// gives false. This reads FullTestName, while GetTempEBUCode keys on EBUTestCodes.
        /// </summary>
        public Item GetReferenceDecoderIcon(Item item)
        {
            string text = item.FullTestName;
            if (text != null && (text == "200"))
            {
                item.ReferenceDecoderIcon = true;
            }
            else
            {
                item.ReferenceDecoderIcon = false;
            }
            return item;
        }

        public Item GetDemuxAndDecodeNotRequired(Item item)
        {
            // FullTestName is matched exactly, so sub-numbered tests are listed one by one.
            // "3003.001" and "3003.002" give true, while plain "3003" falls to default and gives
            // false, as does null.
            switch (item.FullTestName)
            {
                case "2002":
                case "2003":
                case "2005":
                case "2006":
                case "2007":
                case "2010":
                case "2011":
                case "2014":
                case "2021.001":
                case "2021.002":
                case "2021.003":
                case "2021.004":
                case "2021.007":
                case "2022":
                case "2023.001":
                case "2023.002":
                case "2024":
                case "3003.001":
                case "3003.002":
                case "3004":
                case "3005":
                case "3006.001":
                case "3006.002":
                case "3007.001":
                case "3007.002":
                case "3008":
                case "3010":
                case "3011":
                case "3014":
                case "3018":
                case "3019":
                case "3024":
                case "3029":
                case "3038":
                case "3039":
                case "3042":
                case "3044":
                case "3045":
                case "3046":
                case "3047":
                case "3049":
                case "3051":
                case "4016":
                case "5001":
                case "5002":
                case "5003":
                case "5004":
                case "5009":
                case "5010":
                case "5011":
                case "5012":
                case "5013":
                case "5014":
                case "2025":
                case "2026":
                    item.IsDemuxAndDecodeNotRequired = true;
                    break;

                default:
                    item.IsDemuxAndDecodeNotRequired = false;
                    break;
            }

            return item;
        }

        public Item GetGPUAccelerated(Item item)
        {
            // Only these three names set GPUAccelerated to true. Every other name, and null, sets
            // it to false, so any earlier value on the item is always overwritten.
            switch (item.FullTestName)
            {
                case "4014":
                case "4018":
                case "4022":
                    item.GPUAccelerated = true;
                    break;

                default:
                    item.GPUAccelerated = false;
                    break;
            }

            return item;
        }

        public Item GetDeepMXFAnalysisSupport(Item item)
        {
            // Five exact names set MXFDeepAnalysis to true; every other value, including null,
            // resets it to false.
            switch (item.FullTestName)
            {
                case "300":
                case "7650":
                case "7670":
                case "7685":
                case "7684":
                    item.MXFDeepAnalysis = true;
                    break;

                default:
                    item.MXFDeepAnalysis = false;
                    break;
            }

            return item;
        }

        public Item GetMultipleInstanceSupport(Item item)
        {
            // Plain and dotted names are mixed here: "6003.001" allows multiple instances, but
            // "6003" alone or "6003.002" does not.
            switch (item.FullTestName)
            {
                case "3001":
                case "6003.005":
                case "6003.009":
                case "6003.013":
                case "6003.001":
                case "6005":
                case "5006":
                case "5011":
                case "2026":
                case "6002":
                case "6017":
                case "6003.010":
                    item.AllowMultipleInstance = true;
                    break;
                default:
                    item.AllowMultipleInstance = false;
                    break;
            }

            return item;
        }

        /// <summary>
        /// Only "6003.005" can get an auto-fix control, and only when the AUTOFIX_CONFIGURATION
        /// feature value HasTrueString. The feature is read only for that one name.
        /// </summary>
        public Item GetAutoFixControlSupport(Item item)
        {
            string text = item.FullTestName;
            if (text != null && (text == "6003.005"))
            {
                var featureValue = CommonProcess.Instance.GetFeature(Features.AUTOFIX_CONFIGURATION);
                if (featureValue.HasTrueString())
                    item.HasAutoFixControl = true;
                else
                    item.HasAutoFixControl = false;
            }
            else
            {
                item.HasAutoFixControl = false;
            }
            return item;
        }

        /// <summary>
        /// Returns the items of one category whose ItemID equals testId; the list is empty when no
        /// item matches. Unlike GetItems, tests keep the helper's order, and no flags or EBU code
        /// text are set on these items.
        /// </summary>
        public List<Item> GetItemsByTestId(int categoryId, int testId, int profileId)
        {
            List<Item> itemList = new List<Item>();
            foreach (Item item in qcTestsHelper.GetItems(categoryId, profileId).FindAll(p => p.ItemID == testId))
            {
                item.TestList = GetItemTests(item.ItemID, profileId);
                itemList.Add(item);
            }
            return itemList;
        }

        /// <summary>
        /// Each test costs three more helper calls, for operators, arguments and conditions, all
        /// scoped by the same proflieId.
        /// </summary>
        public List<Test> GetItemTests(int itemId, int proflieId)
        {
            List<Test> itemTests = new List<Template.Test>();
            foreach (Test test in qcTestsHelper.GetItemTests(itemId, proflieId))
            {
                test.RelationalOperatorList = GetTestRelationalOperators(test.TestId, proflieId);
                test.ArgumentsList = GetTestArguments(test.TestId, proflieId);
                test.CondtionsList = GetTestConditions(test.TestId, proflieId);
                itemTests.Add(test);
            }
            return itemTests;
        }

        /// <summary>
        /// Get the TestRelationalOperator instance
        /// </summary>
        /// <param name="testId"></param>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public List<TestRelationalOperator> GetTestRelationalOperators(int testId, int profileId)
        {
            return qcTestsHelper.GetTestRelationalOperators(testId, profileId);
        }

        /// <summary>
        /// Get the Test Arguments
        /// </summary>
        /// <param name="testId"></param>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public List<TestArgument> GetTestArguments(int testId, int profileId)
        {
            return qcTestsHelper.GetTestArguments(testId, profileId);
        }

        /// <summary>
        /// Get the Test Conditions
        /// </summary>
        /// <param name="testId"></param>
        /// <param name="profileId"></param>
        /// <returns></returns>
        public List<TestCondition> GetTestConditions(int testId, int profileId)
        {
            return qcTestsHelper.GetTestConditions(testId, profileId);
        }

        /// <summary>
        /// Binds the whole profile tree. DataBind after setting DataSource is what makes the
        /// Repeater render it.
        /// </summary>
        public void BindItemCategories(Repeater rptItemCategory, int profileId)
        {
            rptItemCategory.DataSource = GetProfileInfo(profileId);
            rptItemCategory.DataBind();
        }

        public void BindItemCategories(Repeater rptItemCategory, int CategoryID, int profileId)
        {
            // The full tree for every category is built first and only then filtered to one
            // CategoryID, so the work done matches the unfiltered overload.
            rptItemCategory.DataSource = GetProfileInfo(profileId).FindAll(p => p.CategoryID == CategoryID);
            rptItemCategory.DataBind();
        }

        public void BindItems(Repeater rptItems, int categoryId, int profileId)
        {
            // Binds one category's items, with the same test sorting and flags as GetProfileInfo.
            rptItems.DataSource = GetItems(categoryId, profileId);
            rptItems.DataBind();
        }

        public void BindItems(Repeater rptItems, int categoryId, int testID, int profileId)
        {
            // Binds items from GetItemsByTestId, which carry their tests but not the flags or EBU
            // code text.
            rptItems.DataSource = GetItemsByTestId(categoryId, testID, profileId);
            rptItems.DataBind();
        }
    
        public void BindItemTests(Repeater rptItemTests, int itemId, int profileId)
        {
            // Binds tests in the helper's order, each with its operators, arguments and conditions
            // already attached.
            rptItemTests.DataSource = GetItemTests(itemId, profileId);
            rptItemTests.DataBind();
        }

    }
}
