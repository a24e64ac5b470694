using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template.QcTestsContracts;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.ProfileWorker
{
    /// <summary>
    /// Class that contains all of the Logic for the QcTests
    /// </summary>
    public class QcTestsLogic
    {
        #region Constructor
        /// <summary>
        /// Created on first access and reused for every later call.
        /// </summary>
        private static QcTestsLogic instance = null;
        private QcTestsLogic()
        {
        }
        public static QcTestsLogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QcTestsLogic();
                }
                return instance;
            }
        }
        #endregion

        #region Error
        /// <summary>
        /// All failures in this class are logged under this one source, and the caller receives an
        /// empty or partial list instead of an exception.
        /// </summary>
        private void WriteError(string errorMessage)
        {
            EventLogger.WriteToEventLog(errorMessage, "Master Controller Business::QcTestsLogic",
                        System.Diagnostics.EventLogEntryType.Error, IXMEBEX.Aurora.MasterController.Business.Properties.Resource.EventViewerFolder);
        }
        #endregion

        #region Migration from ProfileLogic.cs
        /// <summary>
        /// Call into the data to read all tests and options and return the set
        /// </summary>
        /// <returns>dataset of qc criteria</returns>
        public DataSet ReadTests()
        {
            // Unlike the other methods, this has no try/catch, so errors from the data layer reach
            // the caller.
            return QcTestsProcess.Instance.ReadTests();
        }
        #endregion

        /// <summary>
        /// Get a list of ItemCategory
        /// </summary>
        /// <returns></returns>
        public List<ItemCategoryContract> GetItemCategories()
        {
            List<ItemCategoryContract> categotyList = new List<ItemCategoryContract>();
            try
            {
                //Call data process
                List<ItemCategory> dataModelList = QcTestsProcess.Instance.GetItemCategories();
                // The result is assigned only after every row converts. A failure, or a null list
                // from the data process, leaves the empty list in place.
                categotyList = dataModelList.Select(items => new ItemCategoryContract(items)).ToList();

            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return categotyList;
        }

        /// <summary>
        /// Get Items by filtering on Item Category ID
        /// </summary>
        /// <param name="categoryId">>int</param>
        /// <returns>Search results</returns>
        public List<ItemContract> GetItems(int categoryId)
        {
            List<ItemContract> itemList = new List<ItemContract>();
            try
            {
                //Call data process
                List<Item> dataModelList = QcTestsProcess.Instance.GetItems(categoryId);

                // Contracts are added one at a time, so an exception partway through returns the
                // entries built so far.
                foreach (Item item in dataModelList)
                {
                    // An item with tests yields one entry per test. An item with three tests
                    // appears three times, differing at most in ExtraName.
                    if (item.ItemTests != null && item.ItemTests.Count > 0)
                    {
                        foreach (ItemTest test in item.ItemTests)
                        {
                            ItemContract iItemsContract = new ItemContract(item);
                            // Only active tests supply ExtraName. Inactive tests still add an
                            // entry, carrying whatever ItemContract(item) set.
                            if (test.IsActive == true)
                            {
                                iItemsContract.ExtraName = test.Name;
                            }
                            itemList.Add(iItemsContract);
                        }
                    }
                    else
                    {
                        ItemContract iItemsContract = new ItemContract(item);
                        itemList.Add(iItemsContract);
                    }

                }


            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return itemList;
        }

        /// <summary>
        /// Get ItemTests by Filtering result on the itemId Parameter
        /// </summary>
        /// <param name="itemId"> int</param>
        /// <returns>Search Results</returns>
        public List<ItemTestContract> GetItemTests(int itemId)
        {
            List<ItemTestContract> itemTestList = new List<ItemTestContract>();
            try
            {
                //Call data process
                List<ItemTest> dataModelList = QcTestsProcess.Instance.GetItemTests(itemId);
                // Assigned only after full conversion, so any failure returns an empty list.
                itemTestList = dataModelList.Select(items => new ItemTestContract(items)).ToList();

            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return itemTestList;
        }

        /// <summary>
        /// Get RelationalOperator by filtering results by ItemTestId
        /// </summary>
        /// <param name="itemTestId">int</param>
        /// <returns>Search Results</returns>
        public List<RelationalOperatorContract> GetTestRelationalOperators(int itemTestId)
        {
            List<RelationalOperatorContract> relationalOpList = new List<RelationalOperatorContract>();
            try
            {
                //Call data process
                List<RelationalOperator> dataModelList = QcTestsProcess.Instance.GetTestRelationalOperators(itemTestId);
                // Assigned only after full conversion, so any failure returns an empty list.
                relationalOpList = dataModelList.Select(items => new RelationalOperatorContract(items)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return relationalOpList;
        }

        /// <summary>
        /// Gets list of arguments for a specific itemTestId.
        /// </summary>
        /// <param name="itemTestId">int</param>
        /// <returns>Search Results</returns>
        public List<ItemTestArgumentContract> GetTestArguments(int itemTestId)
        {
            List<ItemTestArgumentContract> argList = new List<ItemTestArgumentContract>();
            try
            {
                //Call data process
                List<ItemTestArgument> dataModelList = QcTestsProcess.Instance.GetTestArguments(itemTestId);
                // Assigned only after full conversion, so any failure returns an empty list.
                argList = dataModelList.Select(items => new ItemTestArgumentContract(items)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return argList;
        }

        /// <summary>
        /// Get OptionListMember by filtering on testArgId.
        /// </summary>
        /// <param name="testArgId">int</param>
        /// <returns>Search Results</returns>
        public List<OptionListMemberContract> GetOptions(int testArgId)
        {
            List<OptionListMemberContract> optionList = new List<OptionListMemberContract>();
            try
            {
                List<OptionListMember> dataModelList = QcTestsProcess.Instance.GetOptions(testArgId);
                // Assigned only after full conversion, so any failure returns an empty list.
                optionList = dataModelList.Select(items => new OptionListMemberContract(items)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return optionList;
        }

        /// <summary>
        /// Get Test Conditions by filtering on ItemTestId.
        /// </summary>
        /// <param name="itemTestId">int</param>
        /// <returns>Search Results</returns>
        public List<ItemTestConditionContract> GetTestConditions(int itemTestId)
        {
            List<ItemTestConditionContract> conditionList = new List<ItemTestConditionContract>();
            try
            {
                //Call Data Process
                List<ItemTestCondition> dataModelList = QcTestsProcess.Instance.GetTestConditions(itemTestId);
                // Assigned only after full conversion, so any failure returns an empty list.
                conditionList = dataModelList.Select(items => new ItemTestConditionContract(items)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return conditionList;
        }

        /// <summary>
        /// Get records for ProfileItemValue by filtering on Profile Id and ItemId
        /// </summary>
        /// <param name="itemId">int</param>
        /// <param name="profileId">int</param>
        /// <returns>Search Results</returns>
        public List<ProfileItemValueContract> GetProfileItemValue(int itemId, int profileId)
        {
            List<ProfileItemValueContract> contractList = new List<ProfileItemValueContract>();
            try
            {
                // Arguments are passed in the same order as this method's parameters: item first,
                // then profile.
                List<ProfileItemValue> dataModelist = QcTestsProcess.Instance.GetProfileItemValue(itemId, profileId);
                // Assigned only after full conversion, so any failure returns an empty list.
                contractList = dataModelist.Select(items => new ProfileItemValueContract(items)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return contractList;
        }

        /// <summary>
        /// Get records for ProfileItemTestValue by filtering on Profile Id and ItemTestId
        /// </summary>
        /// <param name="itemTestId">int</param>
        /// <param name="profileId">int</param>
        /// <returns>Search Results</returns>
        public List<ProfileItemTestValueContract> GetProfileItemTestValue(int itemTestId, int profileId)
        {
            List<ProfileItemTestValueContract> contractList = new List<ProfileItemTestValueContract>();
            try
            {
                List<ProfileItemTestValue> dataModelist = QcTestsProcess.Instance.GetProfileItemTestValue(itemTestId, profileId);
                // Assigned only after full conversion, so any failure returns an empty list.
                contractList = dataModelist.Select(items => new ProfileItemTestValueContract(items)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return contractList;
        }

        /// <summary>
        /// Get records for ProfileTestArgValue by filtering on Profile Id and testArgId
        /// </summary>
        /// <param name="testArgId">int</param>
        /// <param name="profileId">int</param>
        /// <returns>Search Results</returns>
        public List<ProfileTestArgValueContract> GetProfileTestArgValue(int testArgId, int profileId)
        {
            List<ProfileTestArgValueContract> contractList = new List<ProfileTestArgValueContract>();
            try
            {
                List<ProfileTestArgValue> dataModelist = QcTestsProcess.Instance.GetProfileTestArgValue(testArgId, profileId);
                // Assigned only after full conversion, so any failure returns an empty list.
                contractList = dataModelist.Select(items => new ProfileTestArgValueContract(items)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return contractList;
        }

        /// <summary>
        /// Get records for ProfileTestConditionValue by filtering on Profile Id and conditionId
        /// </summary>
        /// <param name="conditionId">int</param>
        /// <param name="profileId">int</param>
        /// <returns>Search Results</returns>
        public List<ProfileTestConditionValueContract> GetProfileTestConditionValue(int conditionId, int profileId)
        {
            List<ProfileTestConditionValueContract> contractList = new List<ProfileTestConditionValueContract>();
            try
            {
                List<ProfileTestConditionValue> dataModelist = QcTestsProcess.Instance.GetProfileTestConditionValue(conditionId, profileId);
                // Assigned only after full conversion, so any failure returns an empty list.
                contractList = dataModelist.Select(items => new ProfileTestConditionValueContract(items)).ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return contractList;
        }
    }
}
