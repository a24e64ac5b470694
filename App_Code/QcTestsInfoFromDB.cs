/*
 * Caches a list of QC test item categories, passed in once, and answers lookups over it by item ID
 * or full test name; it also builds a list of active QC profiles. GetInstance creates the single
 * shared object on its first call, and every later lookup reads the category list stored then.
 * Searches walk the categories in order and stop at the first matching item, except the condition
 * lookup, which gathers from every category. GetProfileList asks the profile presenter each time
 * and keeps the result on the shared instance.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Business;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.Web.Business.Template;
using IXMEBEX.Aurora.Shared;


namespace App_Code
{
    public class QcTestsInfoFromDB
    {
        #region member
        //singleton
        private static QcTestsInfoFromDB _instance = null;
        /// <summary>
        /// Category tree set once by the constructor; each item lookup below walks it in list
        /// order.
        /// </summary>
        private List<ItemCategory> CateogryList { get; set; }
        /// <summary>
        /// Replaced on every GetProfileList call, so it holds only the latest query's result.
        /// </summary>
        private List<Template> ProfileList { get; set; }
        #endregion

        #region constructor
        private QcTestsInfoFromDB(List<ItemCategory> liCateogry)
        {
            CateogryList = liCateogry;
        }

        /// <summary>
        /// Only the first call's list is kept. Calling with list A and then list B returns the same
        /// instance, still searching A.
        /// </summary>
        public static QcTestsInfoFromDB GetInstance(List<ItemCategory> liCateogry)
        {
            if (_instance == null)
            {
                _instance = new QcTestsInfoFromDB(liCateogry);
            }
            return _instance;
        }
        #endregion

        #region public memteth od
        /// <summary>
        /// get profile list
        /// </summary>
        /// <returns></returns>
        public List<Template> GetProfileList()
        {
            ProfilePresenter presenter = new ProfilePresenter();
            List<ProfileContract> liAllProfile = presenter.GetProfilesQCTests();
            List<Template> liTemplate = new List<Template>();

            foreach (ProfileContract profile in liAllProfile)
            {
                // Inactive profiles are dropped; each kept profile's Id becomes a string and
                // IsSmart is always false.
                if (profile.IsActive)
                {
                    liTemplate.Add(new Template
                    {
                        Id = profile.Id.ToString(),
                        IsSmart = false,
                        Name = profile.Name
                    });
                }
            }
            // Writes through _instance rather than this, which is the same object when it was
            // obtained from GetInstance.
            _instance.ProfileList = liTemplate;
            return _instance.ProfileList;
        }

        /// <summary>
        /// get category list
        /// </summary>
        /// <returns></returns>
        public List<ItemCategory> GetCategoryList()
        {
            return _instance.CateogryList;
        }

        /// <summary>
        /// get item info by item id
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Item GetTestItemByItemID(int itemId)
        {
            // The first category that holds the ID wins. When nothing matches, a newly constructed
            // Item is returned instead of null.
            foreach (ItemCategory itemcate in CateogryList)
            {
                if (itemcate.ItemsList.Exists(p => p.ItemID == itemId))
                {
                    return itemcate.ItemsList.Find(p => p.ItemID == itemId);
                }
            }
            return new Item();
        }

        /// <summary>
        /// get item info by test code
        /// </summary>
        /// <param name="testCode"></param>
        /// <returns>item info</returns>
        public Item GetTestItemByTestCode(string testCode)
        {
            foreach (ItemCategory itemcate in CateogryList)
            {
                // The name comparison uses string ==, so it is exact and case-sensitive.
                if (itemcate.ItemsList.Exists(p => p.FullTestName == testCode))
                {
                    return itemcate.ItemsList.Find(p => p.FullTestName == testCode);
                }
            }
            return new Item();
        }

        /// <summary>
        /// get test argmument info by test code
        /// </summary>
        /// <param name="testCode"></param>
        /// <returns>list of test argmument</returns>
        public List<TestArgument> GetTestItemArgumentsByTestCode(string testCode)
        {

            #region fetch argument data content from database
            List<TestArgument> liRetTestArgment = new List<TestArgument>();

            foreach (ItemCategory itemcate in CateogryList)
            {
                if (itemcate.ItemsList.Exists(p => p.FullTestName == testCode))
                {
                    Item item = itemcate.ItemsList.Find(p => p.FullTestName == testCode);
                    // Arguments from all tests of the matched item are appended in test order.
                    foreach (Test test in item.TestList)
                    {
                        liRetTestArgment.AddRange(test.ArgumentsList);
                    }
                    // Stops after the first category with a match, so arguments come from one item
                    // only.
                    break;
                }
            }

            return liRetTestArgment;
            #endregion
        }

        /// <summary>
        /// get test condition info by test code
        /// </summary>
        /// <param name="testCode"></param>
        /// <returns>list of test condition info</returns>
        public List<TestCondition> GetTestItemConditionsByTestCode(string testCode)
        {

            #region fetch condition data content from database
            List<TestCondition> liRetTestCondition = new List<TestCondition>();

            foreach (ItemCategory itemcate in CateogryList)
            {
                // There is no break here, so a matching item in every category contributes. For
                // example, a test name found in two categories whose items carry 2 and 3
                // conditions yields 5.
                if (itemcate.ItemsList.Exists(p => p.FullTestName == testCode))
                {
                    Item item = itemcate.ItemsList.Find(p => p.FullTestName == testCode);
                    foreach (Test test in item.TestList)
                    {
                        liRetTestCondition.AddRange(test.CondtionsList);
                    }
                }
            }
            return liRetTestCondition;
            #endregion
        }



        /// <summary>
        /// Checks every item with this test name, not just the first, and returns the first test
        /// whose arguments contain the ID. Returns null on a miss, unlike the item lookups above.
        /// </summary>
        public Test GetParentTestFromArgumentId(int testArgId, string testCode)
        {
            foreach (ItemCategory item in _instance.CateogryList)
            {
                foreach (Item it in item.ItemsList.FindAll(p => p.FullTestName == testCode))
                {
                    foreach (Test te in it.TestList)
                    {
                        if (te.ArgumentsList.Exists(x => x.TestArgId == testArgId))
                        {
                            return te;
                        }
                    }
                }
            }

            return null;
        }
        #endregion
    }
}
