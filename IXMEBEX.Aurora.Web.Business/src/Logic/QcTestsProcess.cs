using System;
using System.Data;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;

namespace IXMEBEX.Aurora.Web.Business.Logic {
    public class QcTestsProcess {
        private DataSet srvDB;


        /// <summary>
        /// Loads every test table once. Later lookups filter this in-memory snapshot, so database
        /// changes are not seen until a new instance is created.
        /// </summary>
        public QcTestsProcess() {
            // Any failure while reading is swallowed and leaves srvDB null. Every lookup below
            // then returns null rather than an empty DataSet, so callers must check for null.
            try {
                srvDB = QcTestsService.Instance.ReadTests();
            }
            catch {
                srvDB = null;
            }
        }


        /// <summary>
        /// This function returns all defined ItemCategory in the database!
        /// Note that, it has not any argument as the input and all the categories will be reutrned 
        /// </summary>
        public DataSet GetItemCategories() {
            DataSet dsCat = null;
            if( srvDB != null ) {
                dsCat = new DataSet();
                // Copy takes the schema and all rows. A new DataSet is returned each time, so
                // callers can change it without touching srvDB.
                dsCat.Tables.Add(srvDB.Tables["tbl_ItemCategory"].Copy());
            }
            return dsCat;
        }//end of function GetItemCategories


        /// <summary>
        /// This function returns all Items for the given categoryId as an input in the defined order
        /// </summary>
        /// <param name="categoryId">The category id which you want the items that are defined for it</param>
        public DataSet GetItems(int categoryId) {
            DataSet dsItems = null;
            if( srvDB != null ) {
                dsItems = new DataSet();
                // Clone copies the schema only. The extraname column is added after it, so it is
                // the last column of the result.
                dsItems.Tables.Add(srvDB.Tables["tbl_Item"].Clone());
                dsItems.Tables[0].Columns.Add(new DataColumn("extraname",typeof(string)));
                // Items come back sorted by DisplayOrder, lowest first.
                DataRow[] itemRows = srvDB.Tables["tbl_Item"].Select("CategoryId = " + categoryId.ToString(),"DisplayOrder ASC");
                DataRow[] drTests;
                DataRow drItem;
                int x;
                foreach( DataRow sourceRow in itemRows ) {
                    // This picks the tests with IsActive = 0. GetItemTests uses IsActive = 1
                    // instead.
                    drTests	= srvDB.Tables["tbl_ItemTest"].Select("ItemId = " + sourceRow["Id"].ToString() + " AND IsActive = 0");
                    // The empty value array adds a row holding column defaults, which the loop
                    // below then overwrites.
                    drItem	= dsItems.Tables[0].Rows.Add(new Object[] {});
                    for( x = 0; x < srvDB.Tables["tbl_Item"].Columns.Count; x++ ) {
                        drItem[x] = sourceRow[x];
                    }
                    // Only the first matching test's Name is used. Any further matches are
                    // ignored.
                    drItem["extraname"] = (drTests.Length > 0)?drTests[0]["Name"]:DBNull.Value;
                    // No match gives an empty string rather than DBNull, so callers can read
                    // extraname as a string.
                    if( drItem["extraname"] == DBNull.Value ) {
                        drItem["extraname"] = "";
                    }
                }
            }
            return dsItems;
        }//end of function GetItems


        /// <summary>
        /// This function returns all Available Tests for the input given itemId. 
        /// </summary>
        /// <param name="itemId">Item Id</param>
        public DataSet GetItemTests(int itemId) {
            DataSet dsItemTests = null;
            if( srvDB != null ) {
                dsItemTests = new DataSet();
                dsItemTests.Tables.Add(srvDB.Tables["tbl_ItemTest"].Clone());
                // Only active tests are returned, ordered by DisplayOrder.
                DataRow[] dr = srvDB.Tables["tbl_ItemTest"].Select("ItemId=" + itemId.ToString() + " and IsActive = 1","DisplayOrder ASC");
                foreach( DataRow sourceRow in dr ) {
                    // Rows are added by value through ItemArray because a DataRow cannot belong to
                    // two tables.
                    dsItemTests.Tables[0].Rows.Add(sourceRow.ItemArray);
                }
            }
            return dsItemTests;
        }//end of function GetItemTests


        /// <summary>
        /// This function returns the Test Relationel Operator 
        /// </summary>
        /// <param name="itemTestId">Item Test Id</param>
        public DataSet GetTestRelationalOperators(int itemTestId) {
            DataSet dsRelOp = null;
            if( srvDB != null ) {
                dsRelOp = new DataSet();
                dsRelOp.Tables.Add(srvDB.Tables["tbl_RelationalOperator"].Clone());
                // These link rows map the test to operators. There is no sort, and each link adds
                // its operator again, so linking the same operator twice returns it twice.
                DataRow[] dr = srvDB.Tables["tbl_ItemTestRelationalOperator"].Select("ItemTestId = " + itemTestId.ToString()),drRelOp;
                // The column index is looked up by name once, outside the loop, and is then used
                // on every link row.
                int index = srvDB.Tables["tbl_ItemTestRelationalOperator"].Columns.IndexOf("RelationaloperatorId");
                foreach( DataRow sourceRow in dr ) {
                    drRelOp = srvDB.Tables["tbl_RelationalOperator"].Select("Id = " + sourceRow.ItemArray[index].ToString());
                    foreach( DataRow drRelOpGeral in drRelOp ) {
                        dsRelOp.Tables[0].Rows.Add(drRelOpGeral.ItemArray);
                    }
                }
            }
            return dsRelOp;
        }//end of function GetTestRelationalOperators


        /// <summary>
        /// This function gets the arguments' details that are used for the given test id
        /// </summary>
        /// <param name="itemTestId">Test Id to check arguments for</param>
        public DataSet GetTestArguments(int itemTestId) {
            DataSet dsArgs = null;
            if( srvDB != null ) {
                dsArgs = new DataSet();
                dsArgs.Tables.Add(srvDB.Tables["tbl_ItemTestArgument"].Clone());
                // Arguments are returned without any sort.
                DataRow[] dr = srvDB.Tables["tbl_ItemTestArgument"].Select("ItemTestId=" + itemTestId.ToString());
                foreach( DataRow sourceRow in dr ) {
                    dsArgs.Tables[0].Rows.Add(sourceRow.ItemArray);
                }
            }
            return dsArgs;
        }//end of function GetTestArguments


        /// <summary>
        /// This function gets the option that are defined for the given Test Argument
        /// </summary>
        /// <param name="testArgId">Test Argument Id which we want to get corresponding options</param>
        public DataSet GetOptions(int testArgId) {
            DataSet dsOpts = null;
            if( srvDB != null ) {
                dsOpts = new DataSet();
                dsOpts.Tables.Add(srvDB.Tables["tbl_OptionListMember"].Clone());
                // The filter OptionListId >= 0 drops arguments whose OptionListId is negative or
                // DBNull, because a comparison with null is never true. Such arguments yield an
                // empty table.
                DataRow[] drG = srvDB.Tables["tbl_ItemTestArgument"].Select("Id =" + testArgId + "and OptionListId >= 0"),drOpts,drOpt;
                foreach( DataRow sourceRow in drG ) {
                    // Option lists are matched to the argument through OptionListId.
                    drOpts = srvDB.Tables["tbl_OptionList"].Select("Id =" + sourceRow["OptionListId"]);
                    foreach( DataRow drOptsGeral in drOpts ) {
                        // Members of every matching list are flattened into one table. There is no
                        // sort, and list order follows the option list rows.
                        drOpt = srvDB.Tables["tbl_OptionListMember"].Select("OptionListId =" + drOptsGeral["Id"]);
                        foreach( DataRow drOptGeral in drOpt ) {
                            dsOpts.Tables[0].Rows.Add(drOptGeral.ItemArray);
                        }
                    }
                }
            }
            return dsOpts;
        }//end of function GetOptions



        /// <summary>
        /// This function gets the test conditions' details defined for the given test id
        /// </summary>
        /// <param name="itemTestId">Test Id to check conditions for</param>
        public DataSet GetTestConditions(int itemTestId) {
            DataSet dsConds = null;
            if( srvDB != null ) {
                dsConds = new DataSet();
                dsConds.Tables.Add(srvDB.Tables["tbl_ItemTestCondition"].Clone());
                // Conditions are returned without any sort.
                DataRow[] dr = srvDB.Tables["tbl_ItemTestCondition"].Select("ItemTestId=" + itemTestId.ToString());
                foreach( DataRow sourceRow in dr ) {
                    dsConds.Tables[0].Rows.Add(sourceRow.ItemArray);
                }
            }
            return dsConds;
        }//end of function GetTestConditions


        /// <summary>
        /// This method is to get the defined values for a given item on the given profile
        /// </summary>
        /// <param name="itemId">Item id for a certain range of value defined in the profile (for validations)</param>
        /// <param name="profileId">Id of the profile which you need to check these values for</param>
        public DataSet GetProfileItemValue(int itemId,int profileId) {
            DataSet ds = null;
            if( srvDB != null ) {
                ds = new DataSet();
                ds.Tables.Add(srvDB.Tables["tbl_ProfileItemValue"].Clone());
                // Both ids must match. If no row exists for this item and profile, the result is
                // an empty table, not null.
                DataRow[] dr = srvDB.Tables["tbl_ProfileItemValue"].Select("ItemId=" + itemId + " and ProfileId=" + profileId);
                foreach( DataRow sourceRow in dr ) {
                    ds.Tables[0].Rows.Add(sourceRow.ItemArray);
                }
            }
            return ds;
        }//end of function GetProfileItemValue



        /// <summary>
        /// This function gets the defined values for a given test in the defined profile (for validation)
        /// </summary>
        /// <param name="itemTestId">Test id we need the profile's value for</param>
        /// <param name="profileId">Profile id which we are at this moment processing</param>
        public DataSet GetProfileItemTestValue(int itemTestId, int profileId) {
            DataSet ds = null;
            if( srvDB != null ) {
                ds = new DataSet();
                ds.Tables.Add(srvDB.Tables["tbl_ProfileItemTestValue"].Clone());
                // Both ids must match. No match gives an empty table, not null.
                DataRow[] dr = srvDB.Tables["tbl_ProfileItemTestValue"].Select("ItemTestId=" + itemTestId + " and ProfileId=" + profileId);
                foreach( DataRow sourceRow in dr ) {
                    ds.Tables[0].Rows.Add(sourceRow.ItemArray);
                }
            }
            return ds;
        }//end of function GetProfileItemTestValue


        /// <summary>
        /// This function gets the test argument values for a given test in the defined profile
        /// </summary>
        /// <param name="testArgId">Test Argument Id which we are going to know what is the values corresponding to it</param>
        /// <param name="profileId">Profile Id which we are at the moment processing</param>
        public DataSet GetProfileTestArgValue(int testArgId, int profileId) {
            DataSet ds = null;
            if( srvDB != null ) {
                ds = new DataSet();
                ds.Tables.Add(srvDB.Tables["tbl_ProfileTestArgValue"].Clone());
                // Filters on ItemTestArgId, the id of a row in tbl_ItemTestArgument. Both ids must
                // match, and no match gives an empty table.
                DataRow[] dr = srvDB.Tables["tbl_ProfileTestArgValue"].Select("ItemTestArgId=" + testArgId + " and ProfileId=" + profileId);
                foreach( DataRow sourceRow in dr ) {
                    ds.Tables[0].Rows.Add(sourceRow.ItemArray);
                }
            }
            return ds;
        }//end of function GetProfileTestArgValue


        /// <summary>
        /// This function gets the test condition values for a given test in the defined profile
        /// </summary>
        /// <param name="conditionId">Condition Id which we need the values for</param>
        /// <param name="profileId">Profile Id which we are at the moment processing</param>
        public DataSet GetProfileTestConditionValue(int conditionId, int profileId) {
            DataSet ds = null;
            if( srvDB != null ) {
                ds = new DataSet();
                ds.Tables.Add(srvDB.Tables["tbl_ProfileTestConditionValue"].Clone());
                // Both ids must match. No match gives an empty table, not null.
                DataRow[] dr = srvDB.Tables["tbl_ProfileTestConditionValue"].Select("ConditionId=" + conditionId + " and ProfileId=" + profileId);
                foreach( DataRow sourceRow in dr ) {
                    ds.Tables[0].Rows.Add(sourceRow.ItemArray);
                }
            }
            return ds;
        }//end of function GetProfileTestConditionValue
    }//end of class QcTestsProcess
}//end of namespace IXMEBEX.Aurora.Web.Business.Logic
