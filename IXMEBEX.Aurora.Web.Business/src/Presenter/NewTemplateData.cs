/*
 * Loads one DataSet of template-definition tables from NewTemplateService.Client.ReadTests() when
 * the object is built, and answers lookups against that in-memory copy. Each lookup filters a
 * source table with DataTable.Select and copies the matching rows into a new DataSet. That DataSet
 * holds one table with the source table's schema. If the initial load threw, every lookup returns
 * null rather than an empty DataSet. The other methods pass template save, update, list, import,
 * export, rename and copy requests straight to the same service client. Array results from the
 * client are turned into List<T>.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Data.UserNewTemplateData;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Web.Data.ServiceAccess.NewTemplateManager;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class NewTemplateData
    {
        /// <summary>
        /// Snapshot of all definition tables, filled once by the constructor and never refreshed,
        /// so later edits in the service are not seen by this instance. It is null when the load
        /// failed, and every lookup method checks that first.
        /// </summary>
        DataSet srvDB;
        public NewTemplateData()
        {
            // Any exception from the service call is swallowed here. A failed load therefore shows
            // up only later, as null return values from the lookup methods.
            try
            {
                srvDB = NewTemplateService.Client.ReadTests();
            }
            catch
            {
                srvDB = null;
            }
        }

        /// <summary>
        /// Returns a full copy of tbl_ItemCategory, rows included, or null without a snapshot.
        /// Copy() is needed because a DataTable can belong to only one DataSet, and adding the
        /// snapshot's own table would throw.
        /// </summary>
        public DataSet GetItemCategories()
        {
            DataSet dsTempItemCategories = null;
            if (srvDB != null)
            {
                dsTempItemCategories = new DataSet();
                dsTempItemCategories.Tables.Add(srvDB.Tables["tbl_ItemCategory"].Copy());

            }
            return dsTempItemCategories;
        }

        /// <summary>
        /// Builds the items of one category, ordered by DisplayOrder. Each item gets an added
        /// "extraname" column taken from the item's inactive tests.
        /// </summary>
        public DataSet GetItems(int categoryId)
        {
            DataSet dsTempItems = null;
            if (srvDB != null)
            {
                dsTempItems = new DataSet();
                // Clone() copies only the schema. The "extraname" column is added after it, so it
                // is last, and positions 0 to n-1 still match tbl_Item.
                dsTempItems.Tables.Add(srvDB.Tables["tbl_Item"].Clone());
                dsTempItems.Tables[0].Columns.Add(new DataColumn("extraname", typeof(string)));
                // categoryId is an int, so concatenating it yields a valid numeric filter such as
                // "CategoryId = 3".
                DataRow[] drTempItables = srvDB.Tables["tbl_Item"].Select("CategoryId = " + categoryId, "DisplayOrder ASC");
                foreach (DataRow r in drTempItables)
                {
                    DataRow[] itemtest;
                    // Only inactive tests (IsActive = 0) are looked at here, which is the opposite
                    // of GetItemTests. The Name of the first match becomes the item's extraname.
                    itemtest = srvDB.Tables["tbl_ItemTest"].Select("ItemId = " + r["Id"] + " AND IsActive = 0");
                    // Adds a row with default values first; the loop below then fills it column by
                    // column from the source row.
                    DataRow tr = dsTempItems.Tables[0].Rows.Add(new object[] { });
                    // Copies every column by position, so tbl_Item's column order must match the
                    // clone.
                    for (int i = 0; i < srvDB.Tables["tbl_Item"].Columns.Count; i++)
                    {
                        tr[i] = r[i];
                    }
                    // For example, item Id 7 with one inactive test named "Fast" gets "Fast". An
                    // item with no inactive test gets DBNull, which the next lines turn into "" so
                    // callers always read a string.
                    tr["extraname"] = (itemtest.Length > 0) ? itemtest[0]["Name"] : DBNull.Value;
                    if (tr["extraname"] == DBNull.Value)
                    {
                        tr["extraname"] = "";
                    }
                }
            }
            return dsTempItems;
        }

        /// <summary>
        /// Returns only active tests (IsActive = 1) of the item, in DisplayOrder order. It returns
        /// an empty table when none match, and null without a snapshot.
        /// </summary>
        public DataSet GetItemTests(int itemId)
        {
            DataSet dsTempItemTests = null;
            if (srvDB != null)
            {
                dsTempItemTests = new DataSet();
                dsTempItemTests.Tables.Add(srvDB.Tables["tbl_ItemTest"].Clone());
                DataRow[] drTempItemTEsts = srvDB.Tables["tbl_ItemTest"].Select("ItemId=" + itemId + " and IsActive = 1", "DisplayOrder ASC");
                foreach (DataRow r in drTempItemTEsts)
                {
                    // Rows.Add(ItemArray) copies the values by position into the cloned table,
                    // which has the same column order.
                    dsTempItemTests.Tables[0].Rows.Add(r.ItemArray);
                }
            }
            return dsTempItemTests;
        }

        /// <summary>
        /// Resolves the relational operators of one test through the tbl_ItemTestRelationalOperator
        /// link table. If an operator is linked twice, its row is added twice.
        /// </summary>
        public DataSet GetTestRelationalOperators(int itemTestId)
        {
            DataSet dsTestRelationalOperators = null;
            if (srvDB != null)
            {
                dsTestRelationalOperators = new DataSet();
                dsTestRelationalOperators.Tables.Add(srvDB.Tables["tbl_RelationalOperator"].Clone());
                DataRow[] tempdr = srvDB.Tables["tbl_ItemTestRelationalOperator"].Select("ItemTestId = " + itemTestId);
                // The link column's position is looked up once, outside the loop, and used to read
                // the operator id from each link row.
                int iIndex = srvDB.Tables["tbl_ItemTestRelationalOperator"].Columns.IndexOf("RelationaloperatorId");
                foreach (DataRow r in tempdr)
                {
                    // Each link row is matched by Id against tbl_RelationalOperator, normally
                    // giving zero or one row.
                    DataRow[] tempdr1 = srvDB.Tables["tbl_RelationalOperator"].Select("Id = " + r.ItemArray[iIndex]);
                    foreach (DataRow r1 in tempdr1)
                    {
                        dsTestRelationalOperators.Tables[0].Rows.Add(r1.ItemArray);
                    }
                }
            }
            return dsTestRelationalOperators;
        }

        /// <summary>
        /// Copies every argument row of the test. No sort order is passed to Select.
        /// </summary>
        public DataSet GetTestArguments(int itemTestId)
        {
            DataSet dsTestArguments = null;
            if (srvDB != null)
            {
                dsTestArguments = new DataSet();
                dsTestArguments.Tables.Add(srvDB.Tables["tbl_ItemTestArgument"].Clone());
                DataRow[] tempdr = srvDB.Tables["tbl_ItemTestArgument"].Select("ItemTestId=" + itemTestId);
                foreach (DataRow r in tempdr)
                {
                    dsTestArguments.Tables[0].Rows.Add(r.ItemArray);
                }
            }
            return dsTestArguments;
        }
        /// <summary>
        /// Follows a chain of lookups: argument row, then its option list, then that list's
        /// members. Only members end up in the result, using the tbl_OptionListMember schema.
        /// </summary>
        public DataSet GetOptions(int testArgId)
        {
            DataSet dsOptions = null;
            if (srvDB != null)
            {
                dsOptions = new DataSet();
                dsOptions.Tables.Add(srvDB.Tables["tbl_OptionListMember"].Clone());
                // Arguments whose OptionListId is negative are filtered out, so such an argument
                // yields an empty table.
                DataRow[] tempdr1 = srvDB.Tables["tbl_ItemTestArgument"].Select("Id =" + testArgId + "and OptionListId >= 0");
                foreach (DataRow r1 in tempdr1)
                {
                    DataRow[] tempdr2 = srvDB.Tables["tbl_OptionList"].Select("Id =" + r1["OptionListId"]);
                    foreach (DataRow r2 in tempdr2)
                    {
                        DataRow[] tempdr3 = srvDB.Tables["tbl_OptionListMember"].Select("OptionListId =" + r2["Id"]);
                        foreach (DataRow r3 in tempdr3)
                        {
                            dsOptions.Tables[0].Rows.Add(r3.ItemArray);
                        }
                    }
                }
            }
            return dsOptions;
        }
        /// <summary>
        /// Copies every condition row of the test, with the same null and empty rules as the other
        /// lookups.
        /// </summary>
        public DataSet GetTestConditions(int itemTestId)
        {
            DataSet dsTestConditions = null;
            if (srvDB != null)
            {
                dsTestConditions = new DataSet();
                dsTestConditions.Tables.Add(srvDB.Tables["tbl_ItemTestCondition"].Clone());
                DataRow[] tempdr = srvDB.Tables["tbl_ItemTestCondition"].Select("ItemTestId=" + itemTestId);
                foreach (DataRow r in tempdr)
                {
                    dsTestConditions.Tables[0].Rows.Add(r.ItemArray);
                }
            }
            return dsTestConditions;
        }
        /// <summary>
        /// Stored values are filtered by both the item and the template. The same item can hold
        /// different values in each template, and this returns only the rows for templateId.
        /// </summary>
        public DataSet GetTemplateItemValue(int itemId, int templateId)
        {
            DataSet dsGetTemplateItemValue = null;
            if (srvDB != null)
            {
                dsGetTemplateItemValue = new DataSet();
                dsGetTemplateItemValue.Tables.Add(srvDB.Tables["tbl_TemplateItemValue"].Clone());
                DataRow[] tempdr = srvDB.Tables["tbl_TemplateItemValue"].Select("ItemId=" + itemId + " and TemplateId=" + templateId);
                foreach (DataRow r in tempdr)
                {
                    dsGetTemplateItemValue.Tables[0].Rows.Add(r.ItemArray);
                }
            }
            return dsGetTemplateItemValue;
        }
        /// <summary>
        /// Same two-key filter as GetTemplateItemValue, keyed on the test instead of the item.
        /// </summary>
        public DataSet GetTemplateItemTestValue(int itemTestId, int templateId)
        {
            DataSet dsGetTemplateItemTestValue = null;
            if (srvDB != null)
            {
                dsGetTemplateItemTestValue = new DataSet();
                dsGetTemplateItemTestValue.Tables.Add(srvDB.Tables["tbl_TemplateItemTestValue"].Clone());
                DataRow[] tempdr = srvDB.Tables["tbl_TemplateItemTestValue"].Select("ItemTestId=" + itemTestId + " and TemplateId=" + templateId);
                foreach (DataRow r in tempdr)
                {
                    dsGetTemplateItemTestValue.Tables[0].Rows.Add(r.ItemArray);
                }
            }
            return dsGetTemplateItemTestValue;
        }
        /// <summary>
        /// The argument id is matched against the ItemTestArgId column of the stored argument
        /// values.
        /// </summary>
        public DataSet GettemplateTestArgValue(int testArgId, int templateId)
        {
            DataSet dsGettemplateTestArgValue = null;
            if (srvDB != null)
            {
                dsGettemplateTestArgValue = new DataSet();
                dsGettemplateTestArgValue.Tables.Add(srvDB.Tables["tbl_TemplateTestArgValue"].Clone());
                DataRow[] tempdr = srvDB.Tables["tbl_TemplateTestArgValue"].Select("ItemTestArgId=" + testArgId + " and TemplateId=" + templateId);
                foreach (DataRow r in tempdr)
                {
                    dsGettemplateTestArgValue.Tables[0].Rows.Add(r.ItemArray);
                }
            }
            return dsGettemplateTestArgValue;
        }
        /// <summary>
        /// Returns the stored values of one condition for one template.
        /// </summary>
        public DataSet GettemplateTestConditionValue(int conditionId, int templateId)
        {
            DataSet dsGettemplateTestVonditionValue = null;
            if (srvDB != null)
            {
                dsGettemplateTestVonditionValue = new DataSet();
                dsGettemplateTestVonditionValue.Tables.Add(srvDB.Tables["tbl_TemplateTestConditionValue"].Clone());
                DataRow[] tempdr = srvDB.Tables["tbl_TemplateTestConditionValue"].Select("ConditionId=" + conditionId + " and TemplateId=" + templateId);
                foreach (DataRow r in tempdr)
                {
                    dsGettemplateTestVonditionValue.Tables[0].Rows.Add(r.ItemArray);
                }
            }
            return dsGettemplateTestVonditionValue;
        }
        /// <summary>
        /// Passes the call straight to the service and returns its string reply unchanged.
        /// </summary>
        public string SaveXmlTemplate(string templateName, byte flag, DateTime time, string sDate, string eDate, string xml, int userId)
        {
            return NewTemplateService.Client.SaveXmlTemplate(templateName, flag, time, sDate, eDate, xml, userId);
        }


        /// <summary>
        /// Same arguments as SaveXmlTemplate, but returns the id the service assigns to the saved
        /// template.
        /// </summary>
        public int SaveXmlTemplateGetNewTID(string templateName, byte flag, DateTime time, string sDate, string eDate, string xml,int userId)
        {
            return NewTemplateService.Client.SaveXmlTemplateGetNewTID( templateName,flag,  time,  sDate,  eDate,  xml,userId);
        }
        
        public string UpdateCurrentTemplate(int templateId, string xml)
        {
            return NewTemplateService.Client.UpdateCurrentTemplate(templateId, xml);
        }

        /// <summary>
        /// The service returns an array, and ToList() gives callers a list they can change.
        /// </summary>
        public List<Aurora.Shared.Template> GetAllTemplates()
        {
            return NewTemplateService.Client.GetAllTemplates().ToList();
        }

        public List<Aurora.Shared.Template> GetInactiveTemplates()
        {
            return NewTemplateService.Client.GetInactiveTemplates().ToList();
        }

        public string GetXMLForCurrenttemplate(int id)
        {
            return NewTemplateService.Client.GetXMLForCurrenttemplate(id);
        }

        /// <summary>
        /// Returns the template list the service sends back after the delete.
        /// </summary>
        public List<Aurora.Shared.Template> DeleteSelectedTemplate(int id)
        {
            return NewTemplateService.Client.DeleteSelectedTemplate(id).ToList();
        }

        public string ExportTemplateByName(string TemplateName)
        {
            return NewTemplateService.Client.ExportTemplateByName(TemplateName);
        }
        /// <summary>
        /// The service hands validation errors back through an out array, which is turned into a
        /// list before the success flag is returned.
        /// </summary>
        public bool ImportTemplate(string TemplateXml, out List<ValidationError> ValidationErrors, int userId)
        {
            ValidationError[] v;
            var b = NewTemplateService.Client.ImportTemplate(out v, TemplateXml, userId);
            ValidationErrors = v.ToList();
            return b;

        }

        public List<Aurora.Shared.Template> GetAllSmartTemplates()
        {
            return NewTemplateService.Client.GetAllSmartTemplates().ToList();
        }
        public List<Aurora.Shared.Template> GetSmartTemplatesThatUseTheTemplateId(int id)
        {
            return NewTemplateService.Client.GetSmartTemplatesThatUseTheTemplateId(id).ToList();
        }
        public List<Aurora.Shared.Template> GetSmartTemplatesThatUseTheTemplateName(string name)
        {
            return NewTemplateService.Client.GetSmartTemplatesThatUseTheTemplateName(name).ToList();
        }

        public string ProcessSmartTemplate(int smartTemplateId, string filePath)
        {
          return  NewTemplateService.Client.ProcessSmartTemplate(smartTemplateId, filePath);
        }

        /// <summary>
        /// The service may set error itself through the ref parameter. If the call throws, the
        /// result is false and error is replaced with a fixed message.
        /// </summary>
        public bool RenameTemplate(int templateId, string templateName, ref string error)
        {
            bool isSuccess = false;
            try
            {
                isSuccess = NewTemplateService.Client.RenameTemplate(templateId, templateName,ref  error);
            }
            catch
            {
                isSuccess = false;
                error = "Failed to rename the template";
            }
            return isSuccess;
        }

        /// <summary>
        /// Any exception becomes a false result, and no error text is given to the caller.
        /// </summary>
        public bool CopyTemplate(int templateId, string templateName, int userId)
        {
            bool isSuccess = false;
            try
            {
                isSuccess = NewTemplateService.Client.CopyTemplate(templateId, templateName, userId);
            }
            catch
            {
                isSuccess = false;
            }
            return isSuccess;
        }
    }
}
