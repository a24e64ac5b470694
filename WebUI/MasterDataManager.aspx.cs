/*
 * Serves an admin page that lists, renames, copies and deletes templates of two kinds: normal ones
 * read through TemplatePresenter and smart ones read through NewTemplateProcess. Both kinds are
 * merged into one list of TemplatesTableData rows, each tagged with type 0 or 1. Page_Load fills
 * that list on the first request, and the page methods called from script rebuild it through
 * GetAllTemplates after each change, so the client gets the current table back in ReturnObjs. The
 * list lives in the session under one key, and GetNewTableData empties and reuses it, so each
 * rebuild replaces the earlier rows in place. Each page method answers with an OperationResponse
 * that carries a new Guid, a status flag and codes or names in ReturnVariables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Web.Data.ProfileProxy;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.Shared;
using App_Code;
using System.Web.Script.Serialization;
using System.Web.Services;
using IXMEBEX.Aurora.Web.Business;
using System.Collections;

using System.Web.SessionState;

public partial class TemplateManager : System.Web.UI.Page
{
    /// <summary>
    /// Per-request table that CreateNewRowData appends to and ClearTableData empties; it is a
    /// different object from the session-held table that CreateTemplatesTable builds.
    /// </summary>
    System.Data.DataTable TemplatesDataTable = new System.Data.DataTable();
    TemplatePresenter templatePresenter = new TemplatePresenter();
    NewTemplateProcess templateProcess = new NewTemplateProcess();

    /// <summary>
    /// Type tags written into templateType; the page methods compare rows against them to send a
    /// normal row (0) to TemplatePresenter and a smart row (1) to NewTemplateProcess.
    /// </summary>
    private static int TemplateTypeNormal = 0;
    private static int TemplateTypeSmart = 1;

    /// <summary>
    /// Codes that DeleteTemplate puts first in ReturnVariables: "0" when nothing failed, "1" when
    /// one template failed (its name follows), "2" when several failed (their names follow, joined
    /// by ", ").
    /// </summary>
    private static string DeleteTemplateSuccess = "0";
    private static string DeleteTemplateOneFailed = "1";
    private static string DeleteTemplateMoreFailed = "2";

    protected void Page_Load(object sender, EventArgs e)
    {
        // The session value must equal "admin" after trimming, in any letter case, so " Admin "
        // passes; a missing UserType or any other value is sent to Login.aspx.
        if (Session["UserType"] == null || Convert.ToString(Session["UserType"]).Trim().ToLower() != "admin")
        {
            Response.Redirect("Login.aspx");
        }



        // The list is built only on the first request; postbacks keep the copy already held in the
        // session.
        if (!IsPostBack)
        {
            List<ProfileTemplateContract> templates = templatePresenter.GetTemplates();
            // GetNewTableData returns the session's own list, already emptied, so the Adds below
            // fill the session copy directly.
            var templatesTableData = GetNewTableData();


            if (templates != null)
            {
                foreach (var element in templates)
                {
                    var tableData = new App_Code.TemplatesTableData();
                    tableData.templateId = element.Id;
                    tableData.templateName = element.Name;
                    tableData.templateType = TemplateTypeNormal;
                    templatesTableData.Add(tableData);
                }
            }
            // Smart templates are appended after all normal ones, so the merged list keeps that
            // order.
            List<Template> templatesSmart = templateProcess.GetAllSmartTemplates();
            if (templatesSmart != null)
            {
                foreach (var element in templatesSmart)
                {
                    var tableData = new App_Code.TemplatesTableData();
                    int templateId;
                    // Smart template ids are strings; if one does not parse, TryParse leaves
                    // templateId at 0, so an id of "abc" becomes 0.
                    Int32.TryParse(element.Id, out templateId);
                    tableData.templateId = templateId;
                    tableData.templateName = element.Name;
                    tableData.templateType = TemplateTypeSmart;
                    templatesTableData.Add(tableData);
                }
            }
            // Stores the same list instance that GetNewTableData already placed under this key.
            HttpContext.Current.Session["template_table_Data"] = templatesTableData;
        }
    }

    /// <summary>
    /// Returns the list held in the session under "template_table_Data", creating and storing an
    /// empty one on first use and otherwise clearing it. Because a single instance is reused, any
    /// caller still holding an earlier reference sees it emptied too. The cast throws
    /// InvalidCastException if that key holds some other type.
    /// </summary>
    private static List<App_Code.TemplatesTableData> GetNewTableData()
    {
        var templatesTableData = (List<App_Code.TemplatesTableData>)HttpContext.Current.Session["template_table_Data"];
        if (templatesTableData == null)
        {
            templatesTableData = new List<App_Code.TemplatesTableData>();
            HttpContext.Current.Session["template_table_Data"] = templatesTableData;
        }
        else
        {
            templatesTableData.Clear();
        }
        return templatesTableData;
    }

    /// <summary>
    /// Returns the session-cached DataTable with the columns TemplateSelected, TemplateId,
    /// TemplateName and TemplateType, in that order. The first call creates the table and stores
    /// it; later calls clear its rows but keep its columns.
    /// </summary>
    private System.Data.DataTable CreateTemplatesTable()
    {
        System.Data.DataTable templateTable = HttpContext.Current.Session["Template_Manager_Table"] as System.Data.DataTable;

        if (templateTable == null)
        {
            templateTable = new System.Data.DataTable("TemplateManagerTable");

            System.Data.DataColumn TemplateSelectedColumn = new System.Data.DataColumn("TemplateSelected", System.Type.GetType("System.Boolean"));
            System.Data.DataColumn TemplateIdColumn = new System.Data.DataColumn("TemplateId", System.Type.GetType("System.Int32"));
            System.Data.DataColumn TemplateNameColumn = new System.Data.DataColumn("TemplateName", System.Type.GetType("System.String"));
            // Value 0 -- > Normal (old) template Type
            // Value 1 -- > Smart (new) template Type
            System.Data.DataColumn TemplateTypeColumn = new System.Data.DataColumn("TemplateType", System.Type.GetType("System.Int32"));
            templateTable.Columns.Add(TemplateSelectedColumn);
            templateTable.Columns.Add(TemplateIdColumn);
            templateTable.Columns.Add(TemplateNameColumn);
            templateTable.Columns.Add(TemplateTypeColumn);
            HttpContext.Current.Session["Template_Manager_Table"] = templateTable;
        }
        else
        {
            templateTable.Clear();
        }
        return templateTable;
    }

    /// <summary>
    /// Builds an unselected row from the arguments and appends it to TemplatesDataTable. The table
    /// must already have columns with these four names, or the row indexer throws
    /// ArgumentException.
    /// </summary>
    public DataRow CreateNewRowData(int templateId, string templateName, int templateType)
    {
        DataRow newRow = TemplatesDataTable.NewRow();

        newRow["TemplateSelected"] = false;
        newRow["TemplateId"] = templateId;
        newRow["TemplateName"] = templateName;
        newRow["TemplateType"] = templateType;

        // Inserting at Rows.Count places the row last: with 3 rows it lands at index 3, just as
        // Add would.
        int rowCount = TemplatesDataTable.Rows.Count;
        TemplatesDataTable.Rows.InsertAt(newRow, rowCount);

        return newRow;
    }

    private void ClearTableData()
    {
        // Clear removes the rows but keeps the columns, so the table can be filled again.
        if (TemplatesDataTable != null && TemplatesDataTable.Rows != null)
            TemplatesDataTable.Clear();
    }

    protected void templateTable_ItemCommand(object source, RepeaterCommandEventArgs eventArg)
    {
        Console.Write("asdf");
    }

    protected void templateTable_ItemDataBound(object sender, RepeaterItemEventArgs eventArg)
    {
        Console.Write("asdf");
    }

    /// <summary>
    /// Build the table data.
    /// </summary>
    private static List<App_Code.TemplatesTableData> GetAllTemplates(TemplatePresenter presenter, NewTemplateProcess smartTemplateProcess)
    {
        // Repeats the build done in Page_Load, with the two services passed in, and returns the
        // refreshed session list. The page methods call it to send back the table as it stands
        // after their changes.
        List<ProfileTemplateContract> templates = presenter.GetTemplates();
        var templatesTableData = GetNewTableData();

        if (templates != null)
        {
            foreach (var element in templates)
            {
                var tableData = new App_Code.TemplatesTableData();
                tableData.templateId = element.Id;
                tableData.templateName = element.Name;
                tableData.templateType = TemplateTypeNormal;
                templatesTableData.Add(tableData);
            }
        }
        List<Template> templatesSmart = smartTemplateProcess.GetAllSmartTemplates();
        if (templatesSmart != null)
        {
            foreach (var element in templatesSmart)
            {
                var tableData = new App_Code.TemplatesTableData();
                int templateId;
                Int32.TryParse(element.Id, out templateId);
                tableData.templateId = templateId;
                tableData.templateName = element.Name;
                tableData.templateType = TemplateTypeSmart;
                templatesTableData.Add(tableData);
            }
        }
        return templatesTableData;
    }

    /// <summary>
    /// Session must be enabled because GetAllTemplates reaches the session through
    /// HttpContext.Current; without it Session is null and the call throws.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static OperationResponse GetAllTemplatesData()
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        TemplatePresenter presenter = new TemplatePresenter();
        NewTemplateProcess smartTemplateProcess = new NewTemplateProcess();
        response.OperationStatus = true;
        List<TemplatesTableData> templatesTableData = GetAllTemplates(presenter, smartTemplateProcess);
        response.ReturnObjs = templatesTableData.Cast<Object>().ToList();
        return response;
    }

    /// <summary>
    /// Call the corresponding method to delete the selected template i.e.,
    /// traditional template or the smart template.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static OperationResponse DeleteTemplate(List<TemplatesTableData> templateTable, bool isDeleteUnusedBranch)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        // When IsAdminSession reports false, the method returns status false with no
        // ReturnVariables and no table.
        if (!TemplateEditorSingle.IsAdminSession())
        {
            response.OperationStatus = false;
            return response;
        }
        // These LINQ queries are deferred, so Count() and foreach each run over templateTable
        // again. Rows whose type is neither 0 nor 1 fall into neither query and are ignored.
        IEnumerable<TemplatesTableData> selectedTemplatesOld = (from templateData in templateTable
                                                                where templateData.templateType == TemplateTypeNormal
                                                                select templateData);

        IEnumerable<TemplatesTableData> selectedTemplatesSmart = (from templateData in templateTable
                                                                  where templateData.templateType == TemplateTypeSmart
                                                                  select templateData);
        // Delete failure template names shall be added
        List<string> deletedFailedTemplateNames = new List<string>();
        TemplatePresenter presenter = new TemplatePresenter();
        NewTemplateProcess smartTemplateProcess = new NewTemplateProcess();

        if (selectedTemplatesOld != null && selectedTemplatesOld.Count() > 0)
        {
            foreach (var templateData in selectedTemplatesOld)
            {
                try
                {
                    var strDeletedBranchId = string.Empty;
                    // A normal template counts as failed when the call returns false or throws;
                    // the branch id it hands back through the ref argument is not used afterwards.
                    if (!presenter.DeleteTemplateWithUnUnsedBranch(templateData.templateId, isDeleteUnusedBranch, ref strDeletedBranchId))
                    {
                        deletedFailedTemplateNames.Add(templateData.templateName);
                    }
                }
                catch (Exception expObj)
                {
                    deletedFailedTemplateNames.Add(templateData.templateName);
                }
            }
        }
        if (selectedTemplatesSmart != null && selectedTemplatesSmart.Count() > 0)
        {
            foreach (var templateData in selectedTemplatesSmart)
            {
                try
                {
                    // A smart template counts as failed only when this call throws.
                    smartTemplateProcess.DeleteSelectedTemplate(templateData.templateId);
                }
                catch (Exception expObj)
                {
                    deletedFailedTemplateNames.Add(templateData.templateName);
                }
            }
        }
        response.ReturnVariables = new List<string>();
        // Example: if templates "A" and "B" both fail, ReturnVariables becomes ["2", "A, B"] and
        // the status is false.
        if (deletedFailedTemplateNames.Count == 0)
        {
            response.OperationStatus = true;
            response.ReturnVariables.Add(DeleteTemplateSuccess); // All selected templates deleted successfully
        }
        else if (deletedFailedTemplateNames.Count == 1)
        {
            response.OperationStatus = false;
            response.ReturnVariables.Add(DeleteTemplateOneFailed); // Deletion failed for one template
            response.ReturnVariables.Add(deletedFailedTemplateNames[0]);
        }
        else
        {
            response.OperationStatus = false;
            response.ReturnVariables.Add(DeleteTemplateMoreFailed);
            string deletedFailedTemplateNamesStr = string.Join(", ", deletedFailedTemplateNames);
            response.ReturnVariables.Add(deletedFailedTemplateNamesStr);
        }


        // The table is rebuilt even when some deletions failed, so the client always receives the
        // current rows.
        List<TemplatesTableData> templatesTableData = GetAllTemplates(presenter, smartTemplateProcess);
        response.ReturnObjs = templatesTableData.Cast<Object>().ToList();
        return response;
    }

    /// <summary>
    /// Renames one template and returns the refreshed table. Both id and type arrive as strings and
    /// must parse as integers. Type 0 goes to TemplatePresenter and type 1 to NewTemplateProcess.
    /// Any other type leaves renamedSuccess false, which produces the generic failure heading.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static OperationResponse RenameTemplate(string templateId, string templateType, string templateName)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        int templateTypeInt = -1;
        int templateIdInt = -1;

        bool parseTemplateTypeFlag = Int32.TryParse(templateType, out templateTypeInt);
        bool parseTemplateIdFlag = Int32.TryParse(templateId, out templateIdInt);
        // The check passes only when both values parse: "5" and "12" go through, while "x" for
        // either value takes the else branch, which returns no table.
        if (parseTemplateTypeFlag && parseTemplateIdFlag != false)
        {
            bool renamedSuccess = false;
            string errorMessage = string.Empty;
            TemplatePresenter presenter = new TemplatePresenter();
            NewTemplateProcess smartTemplateProcess = new NewTemplateProcess();
            if (templateTypeInt == TemplateTypeNormal)
            {
                renamedSuccess = presenter.RenameTemplate(templateIdInt, templateName, ref errorMessage);
            }
            else if (templateTypeInt == TemplateTypeSmart)
            {
                renamedSuccess = smartTemplateProcess.RenameTemplate(templateIdInt, templateName, ref errorMessage);
            }
            if (renamedSuccess)
            {
                response.OperationStatus = true;
                response.Heading = "Template renamed successfully.";
            }
            else
            {
                response.OperationStatus = false;
                // A non-blank error message from the rename service becomes the heading; otherwise
                // the generic text is used.
                if (String.IsNullOrWhiteSpace(errorMessage))
                {
                    response.Heading = "Failed to rename the template.";
                }
                else
                {
                    response.Heading = errorMessage;
                }
            }
            List<TemplatesTableData> templatesTableData = GetAllTemplates(presenter, smartTemplateProcess);
            response.ReturnObjs = templatesTableData.Cast<Object>().ToList();
        }
        else
        {
            response.OperationStatus = false;
            response.Heading = "Failed to rename the template.";
        }
        return response;
    }

    /// <summary>
    /// Reports whether a name is taken, answering with ReturnVariables [name, "True" or "False"].
    /// It has no EnableSession and does not touch the session. The type argument only has to be 0
    /// or 1; both kinds are then checked against the name.
    /// </summary>
    [WebMethod]
    public static OperationResponse CheckTemplateNameExists(string templateName, string templateType)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        int templateTypeInt = -1;
        if (Int32.TryParse(templateType, out templateTypeInt) == false)
        {
            templateTypeInt = -1;
        }

        if (templateTypeInt == TemplateTypeNormal || templateTypeInt == TemplateTypeSmart)
        {
            TemplatePresenter presenter = new TemplatePresenter();
            try
            {
                bool existsFlag = presenter.CheckTemplateNameExists(templateName);
                response.OperationStatus = true;

                // The smart lookup runs even after a normal match is found; a normal match still
                // wins the heading.
                bool smartTemplateExists = checkIfSmartTemplateWithSameNameExists(templateName);
                if (existsFlag)
                {
                    response.Heading = "Template name already exists";
                }
                else if (smartTemplateExists)
                {
                    response.Heading = "Smart Test Plan with same name already exists";
                    // A smart-only match is reported as taken, so the flag returned is "True".
                    existsFlag = smartTemplateExists;
                }
                else
                {
                    response.Heading = "Template does not exist";
                }
                response.ReturnVariables = new List<string>();
                response.ReturnVariables.Add(templateName);
                response.ReturnVariables.Add(existsFlag.ToString());
            }
            catch (Exception exp)
            {
                response.OperationStatus = false;
                response.ErrorDescription = exp.Message.ToString();
            }
        }
        else
        {
            // An unknown type still answers with status true and "False", so the caller treats the
            // name as free.
            response.OperationStatus = true;
            response.ReturnVariables = new List<string>();
            response.ReturnVariables.Add(templateName);
            response.ReturnVariables.Add(bool.FalseString);
            response.Heading = "Template type unknown";
        }
        return response;
    }

    /// <summary>
    /// Case-insensitive match of the name against every smart template, done by lowercasing both
    /// sides. A null or empty list gives false. A template with a null Name throws, which the
    /// caller's catch turns into status false.
    /// </summary>
    private static bool checkIfSmartTemplateWithSameNameExists(string templateName)
    {
        NewTemplateProcess smartTemplateProcess = new NewTemplateProcess();
        List<Template> allSmartTemplates = smartTemplateProcess.GetAllSmartTemplates();
        bool templateExists = false;
        if (allSmartTemplates != null && allSmartTemplates.Count > 0)
        {
            string checkTemplateName = templateName;
            if (allSmartTemplates.Find(delegate (Template p)
            {
                return p.Name.ToLower().Equals(checkTemplateName.ToLower());
            }) == null)
            {
                templateExists = false;
            }
            else
            {
                templateExists = true;
            }
        }
        return templateExists;
    }

    /// <summary>
    /// Collects the rows whose id is no longer present in the current template lists, even though
    /// the variable is named availableTemplates. Each store is fetched at most once, lazily, the
    /// first time a row of that kind appears. If any row is missing, the answer is "NotAvailable"
    /// with no ReturnObjs; if all rows are found, it is "Available" and the input rows are echoed
    /// back. Any exception sets the status to false.
    /// </summary>
    [WebMethod]
    public static OperationResponse CheckTemplatesExists(List<TemplatesTableData> templateTable)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        try
        {
            TemplatePresenter presenter = new TemplatePresenter();
            NewTemplateProcess newtemplateProcess = new NewTemplateProcess();
            List<TemplatesTableData> availableTemplates = new List<TemplatesTableData>();
            List<ProfileTemplateContract> oldTemplates = null;
            List<Template> newTemplates = null;
            string templateIdStr = string.Empty;
            foreach (var templateData in templateTable)
            {
                // Any type other than 0 is looked up among smart templates.
                if (templateData.templateType == TemplateTypeNormal)
                {
                    if (oldTemplates == null)
                    {
                        oldTemplates = presenter.GetTemplates();
                    }
                    if (oldTemplates.Find(p => p.Id == templateData.templateId) == null)
                    {
                        availableTemplates.Add(templateData);
                    }
                }
                else
                {
                    if (newTemplates == null)
                    {
                        newTemplates = newtemplateProcess.GetAllSmartTemplates();
                    }
                    // Smart ids are compared as strings, so a stored id of "007" does not match 7,
                    // because 7 becomes "7".
                    templateIdStr = templateData.templateId.ToString();
                    if (newTemplates.Find(p => p.Id.Equals(templateIdStr)) == null)
                    {
                        availableTemplates.Add(templateData);
                    }
                }
            }
            if (availableTemplates.Count > 0)
            {
                response.ReturnVariables = new List<string>() { "NotAvailable" };
                response.OperationStatus = true;
            }
            else
            {
                response.ReturnObjs = templateTable.Cast<Object>().ToList();
                response.ReturnVariables = new List<string>(){
                    "Available"
                };
                response.OperationStatus = true;
            }
        }
        catch
        {
            response.OperationStatus = false;

        }


        return response;
    }

    /// <summary>
    /// Copies each row under its given name and returns the refreshed table. The session UserId
    /// must parse as an integer owner id; if it does not, nothing is copied and OperationStatus is
    /// not set by this method. A missing UserId throws inside the try block, which sets the status
    /// to false. The table is rebuilt after the try block in every case.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public static OperationResponse CopyTemplates(List<TemplatesTableData> templateTable)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        List<String> returnVariables = new List<string>();
        TemplatePresenter presenter = new TemplatePresenter();
        NewTemplateProcess smartTemplateProcess = new NewTemplateProcess();
        try
        {
            string userIdStr = HttpContext.Current.Session["UserId"].ToString();
            int ownerId;
            if (Int32.TryParse(userIdStr, out ownerId))
            {
                bool copyResult = false;
                foreach (var templateData in templateTable)
                {
                    // A row whose type is neither 0 nor 1 keeps copyResult false and is counted as
                    // failed.
                    copyResult = false;
                    if (templateData.templateType == TemplateTypeNormal)
                    {
                        copyResult = presenter.CopyTemplate(templateData.templateId, templateData.templateName);
                    }
                    else if (templateData.templateType == TemplateTypeSmart)
                    {
                        copyResult = smartTemplateProcess.CopyTemplate(templateData.templateId, templateData.templateName, ownerId);
                    }
                    if (!copyResult)
                    {
                        returnVariables.Add(templateData.templateName);
                    }
                }
                response.OperationStatus = true;
                if (returnVariables.Count > 0)
                {
                    response.OperationStatus = false;
                    response.ReturnVariables = new List<string>();
                    // Only the number of failures is returned, not the names: two failed copies
                    // give ReturnVariables ["2"].
                    response.ReturnVariables.Add(returnVariables.Count.ToString());
                }
            }
        }
        catch (Exception exp)
        {
            response.OperationStatus = false;
        }


        List<TemplatesTableData> templatesTableData = GetAllTemplates(presenter, smartTemplateProcess);
        response.ReturnObjs = templatesTableData.Cast<Object>().ToList();
        return response;
    }


    /// <summary>
    /// Lists the branches that the selected normal templates leave unused; smart rows are ignored.
    /// A null result from the presenter gives status false. An empty result gives status true with
    /// an empty ReturnObjs. A non-empty result gives a single string joined with ", ". With no
    /// normal rows selected, the status is true and ReturnObjs is not set.
    /// </summary>
    [WebMethod]
    public static OperationResponse GetUnUsedBranchesList(List<TemplatesTableData> templateTable)
    {
        OperationResponse response = new OperationResponse();
        response.Identifier = Guid.NewGuid();
        response.OperationStatus = false;
        IEnumerable<int> selectedTemplateIds = (from templateData in templateTable
                                                where templateData.templateType == TemplateTypeNormal
                                                select templateData.templateId);

        if (selectedTemplateIds != null && selectedTemplateIds.Count() > 0)
        {
            List<int> templateIdList = selectedTemplateIds.ToList<int>();
            TemplatePresenter templatePresenter = new TemplatePresenter();
            List<string> unusedBranches = templatePresenter.GetUnUsedBranchesList(templateIdList);
            if (unusedBranches == null)
            {
                response.OperationStatus = false;
            }
            else
            {
                response.OperationStatus = true;
                List<object> returnResult = new List<object>();
                string unusedBranchResult = string.Empty;
                if (unusedBranches.Count > 0)
                {
                    unusedBranchResult = string.Join(", ", unusedBranches);
                    returnResult.Add(unusedBranchResult);
                }
                response.ReturnObjs = returnResult;
            }
        }
        else
        {
            response.OperationStatus = true;
        }
        return response;
    }

}
