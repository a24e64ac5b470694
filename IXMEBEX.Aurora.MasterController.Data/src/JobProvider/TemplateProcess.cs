using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data.JobProvider
{
    /// <summary>
    /// Legacy item templates (tbl_Template and the items they set, tbl_TemplateItem, over the
    /// item definitions tbl_TemplateItemDefinition) and the profile template a job uses.
    /// </summary>
    public class TemplateProcess
    {
        private static TemplateProcess instance;

        public static TemplateProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TemplateProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Adds an item to a template when templateItemId is 0, otherwise updates that item.
        /// </summary>
        public bool SaveTemplateItem(long templateItemId, long templateId, long itemUnitId, long itemId, string expression, bool isActive, string conditionTestValue,
            string startTimeCode, string endTimeCode, long newTemplateItemId, out string errorMessage)
        {
            errorMessage = string.Empty;
            return SqlHelper.TryExecute(templateItemId == 0
                ? "INSERT INTO tbl_TemplateItem (lTemplateId, lItemId, lItemUnitId, tExpression, isTemplateItemActive, ConditionTestValue, tStartTimeCode, tEndTimeCode) " +
                  "VALUES (@templateId, @itemId, @unitId, @expression, @isActive, @conditionValue, @start, @end)"
                : "UPDATE tbl_TemplateItem SET lTemplateId = @templateId, lItemId = @itemId, lItemUnitId = @unitId, tExpression = @expression, isTemplateItemActive = @isActive, " +
                  "ConditionTestValue = @conditionValue, tStartTimeCode = @start, tEndTimeCode = @end WHERE lTemplateItemId = @id",
                ref errorMessage, SqlHelper.P("@templateId", templateId), SqlHelper.P("@itemId", itemId), SqlHelper.P("@unitId", itemUnitId),
                SqlHelper.P("@expression", expression), SqlHelper.P("@isActive", isActive), SqlHelper.P("@conditionValue", conditionTestValue),
                SqlHelper.P("@start", startTimeCode), SqlHelper.P("@end", endTimeCode), SqlHelper.P("@id", templateItemId));
        }

        /// <summary>
        /// The item definitions of an item type (every type for 0), each with what the template
        /// sets for it (null columns where it sets nothing), ordered by ItemKey; only one template
        /// item when templateItemId is not 0.
        /// </summary>
        public DataSet GetTemplateItems(long templateId, long templateItemId, long itemTypeId)
        {
            return SqlHelper.ExecuteDataSet(
                "SELECT ti.lTemplateItemId, d.tItem, ti.tExpression, d.lItemId, d.tText, ti.lItemUnitId, d.tItemUnits, u.tItemUnit, d.tCheckType, d.lItemTypeId, d.Help, " +
                "t.tItemType, ti.isTemplateItemActive, d.TestName, d.ConditionTestName, d.ConditionTestDefaultValue, d.HideFunction, d.tDefaultValue, d.tHoverText, " +
                "d.NumberOfTests, d.NumberOfControls, d.\"Separator\", d.tAvgFunctions, d.ConditionTestFunction, d.ConditionTestUnit, ti.ConditionTestValue, d.ItemKey, " +
                "d.IsEnable, d.IsTimeCode, ti.tStartTimeCode, ti.tEndTimeCode " +
                "FROM tbl_TemplateItemDefinition d JOIN tbl_ItemType t ON t.lItemTypeId = d.lItemTypeId " +
                "LEFT JOIN tbl_TemplateItem ti ON ti.lItemId = d.lItemId AND ti.lTemplateId = @templateId " +
                "LEFT JOIN tbl_ItemUnit u ON u.lItemUnitId = ti.lItemUnitId " +
                "WHERE (@itemTypeId = 0 OR d.lItemTypeId = @itemTypeId) AND (@templateItemId = 0 OR ti.lTemplateItemId = @templateItemId) " +
                "ORDER BY d.ItemKey, d.lItemId, ti.lTemplateItemId",
                SqlHelper.P("@templateId", templateId), SqlHelper.P("@templateItemId", templateItemId), SqlHelper.P("@itemTypeId", itemTypeId));
        }

        /// <summary>
        /// The template (every template for 0): lTemplateId, tTemplateName, tStartTimeCode,
        /// tEndTimeCode, bIsActive, isSmart, Xml.
        /// </summary>
        public DataSet GetTemplates(long templateId)
        {
            return SqlHelper.ExecuteDataSet(
                "SELECT lTemplateId, tTemplateName, tStartTimeCode, tEndTimeCode, bIsActive, isSmart, Xml FROM tbl_Template " +
                "WHERE @id = 0 OR lTemplateId = @id ORDER BY tTemplateName", SqlHelper.P("@id", templateId));
        }

        /// <summary>
        /// The item type (every type for 0): lItemTypeId, tItemType, bIsActive, bIsDefaultSelected.
        /// </summary>
        public DataSet GetItemTypes(long itemTypeId)
        {
            return SqlHelper.ExecuteDataSet("SELECT lItemTypeId, tItemType, bIsActive, bIsDefaultSelected FROM tbl_ItemType WHERE @id = 0 OR lItemTypeId = @id ORDER BY lItemTypeId",
                SqlHelper.P("@id", itemTypeId));
        }

        /// <summary>
        /// Every item unit: lItemUnitId, tItemUnit, tText.
        /// </summary>
        public DataSet GetItemUnits()
        {
            return SqlHelper.ExecuteDataSet("SELECT lItemUnitId, tItemUnit, tText FROM tbl_ItemUnit ORDER BY lItemUnitId");
        }

        /// <summary>
        /// Adds a template when templateId is 0, otherwise updates that one's name, time codes
        /// and active flag; newTemplateId is its id.
        /// </summary>
        public bool SaveTemplate(long templateId, string name, string startTimeCode, string endTimeCode, bool isActive, int userId, out long newTemplateId, out string errorMessage)
        {
            newTemplateId = 0;
            errorMessage = string.Empty;
            try
            {
                object id = SqlHelper.ExecuteScalar(templateId == 0
                    ? "INSERT INTO tbl_Template (tTemplateName, tStartTimeCode, tEndTimeCode, bIsActive, lUserId) VALUES (@name, @start, @end, @isActive, @userId); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_Template SET tTemplateName = @name, tStartTimeCode = @start, tEndTimeCode = @end, bIsActive = @isActive WHERE lTemplateId = @id; " +
                      "SELECT lTemplateId FROM tbl_Template WHERE lTemplateId = @id",
                    SqlHelper.P("@name", name), SqlHelper.P("@start", startTimeCode), SqlHelper.P("@end", endTimeCode),
                    SqlHelper.P("@isActive", isActive ? "True" : "False"), SqlHelper.P("@userId", userId), SqlHelper.P("@id", templateId));
                if (id == null)
                {
                    errorMessage = "Template not found";
                    return false;
                }
                newTemplateId = Convert.ToInt64(id);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Sets the template's active flag to status (false takes it out of use).
        /// </summary>
        public bool DeleteTemplate(long templateId, bool status, ref string errorMessage)
        {
            return SqlHelper.TryExecute("UPDATE tbl_Template SET bIsActive = @status WHERE lTemplateId = @id", ref errorMessage,
                SqlHelper.P("@status", status ? "True" : "False"), SqlHelper.P("@id", templateId));
        }

        /// <summary>
        /// The template's XML: column Xml (no row when there is no such template).
        /// </summary>
        public DataSet GetNewTemplateXML(long templateId)
        {
            return SqlHelper.ExecuteDataSet("SELECT Xml FROM tbl_Template WHERE lTemplateId = @id", SqlHelper.P("@id", templateId));
        }

        /// <summary>
        /// Adds (templateId 0) or updates a template from its XML through the stored procedure
        /// SaveNewTemplate.
        /// </summary>
        public bool SaveNewTemplate(long templateId, string name, string xml, bool isActive, out long newTemplateId, out string errorMessage)
        {
            newTemplateId = 0;
            errorMessage = string.Empty;
            try
            {
                MySqlParameter newId = SqlHelper.Out("newTemplateId", MySqlDbType.Int32);
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionString, CommandType.StoredProcedure, "SaveNewTemplate",
                    SqlHelper.P("templateId", templateId), SqlHelper.P("templateName", name), SqlHelper.P("startTimeCode", null), SqlHelper.P("endTimeCode", null),
                    SqlHelper.P("IsActive", isActive), SqlHelper.P("TemplateXML", xml), SqlHelper.P("isSmart", false), SqlHelper.P("userId", null), newId);
                newTemplateId = Convert.ToInt64(newId.Value);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// The pass and fail move folders (TemplateTestsPassedMoveLocation,
        /// TemplateTestsFailedMoveLocation) of the profile template's default conditions; empty
        /// when it sets none.
        /// </summary>
        public bool GetTemplateDefaultMovePaths(int templateId, out string successPath, out string errorPath)
        {
            successPath = string.Empty;
            errorPath = string.Empty;
            Template template = ProfileProcess.Instance.GetTemplate(templateId);
            if (template == null || template.ProfileDefault == null || string.IsNullOrEmpty(template.ProfileDefault.Xml))
            {
                return false;
            }
            XDocument doc = XDocument.Parse(template.ProfileDefault.Xml);
            XElement passed = doc.Descendants("TemplateTestsPassedMoveLocation").FirstOrDefault();
            XElement failed = doc.Descendants("TemplateTestsFailedMoveLocation").FirstOrDefault();
            successPath = passed != null ? passed.Value : string.Empty;
            errorPath = failed != null ? failed.Value : string.Empty;
            return true;
        }

        /// <summary>
        /// The profile template with its branch profiles, or null.
        /// </summary>
        public Template GetTemplateById(int profileTemplateId)
        {
            return ProfileProcess.Instance.GetTemplate(profileTemplateId);
        }
    }
}
