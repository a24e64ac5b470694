/*
 * Declares the WCF contract for the QC template builder. Lookup operations take an id or template
 * id and return ADO.NET DataSets; the remaining operations save, update, list, rename, copy,
 * import, export and delete templates and smart templates. Every operation is marked as able to
 * start a session and none ends one. With SessionMode.Allowed, a session is used only where the
 * binding supports one, and it lasts until the client closes the channel or it times out. The
 * interface is internal, so only its own assembly can implement or reference it.
 */
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    /// <summary>
    /// Clients must match both the Namespace and the Name, because together they form the XML names
    /// of the contract's messages.
    /// </summary>
    [ServiceContract(Namespace = "http://zalrotor.example/aurora/NewTemplateData/2015/01", Name = "INewTemplateDataContract", SessionMode = SessionMode.Allowed)]
    internal interface INewTemplateDataContract
    {
        /// <summary>
        /// Each Action is the bare operation name rather than a URI, and incoming messages are
        /// dispatched by an exact match on it. Changing the string or its casing therefore breaks
        /// clients built against it.
        /// </summary>
        [OperationContract(Action = "GetItemCategories", IsInitiating = true, IsTerminating = false)]
        DataSet GetItemCategories();

        [OperationContract(Action = "GetItems", IsInitiating = true, IsTerminating = false)]
        DataSet GetItems(int categoryId);

        [OperationContract(Action = "GetItemTests", IsInitiating = true, IsTerminating = false)]
        DataSet GetItemTests(int itemId);

        [OperationContract(Action = "GetTestRelationalOperators", IsInitiating = true, IsTerminating = false)]
        DataSet GetTestRelationalOperators(int itemTestId);

        [OperationContract(Action = "GetTestArguments", IsInitiating = true, IsTerminating = false)]
        DataSet GetTestArguments(int itemTestId);

        [OperationContract(Action = "GetOptions", IsInitiating = true, IsTerminating = false)]
        DataSet GetOptions(int testArgId);

        [OperationContract(Action = "GetTestConditions", IsInitiating = true, IsTerminating = false)]
        DataSet GetTestConditions(int itemTestId);

        [OperationContract(Action = "GetTemplateItemValue", IsInitiating = true, IsTerminating = false)]
        DataSet GetTemplateItemValue(int itemId, int templateId);

        [OperationContract(Action = "GetTemplateItemTestValue", IsInitiating = true, IsTerminating = false)]
        DataSet GetTemplateItemTestValue(int itemTestId, int templateId);

        /// <summary>
        /// The lowercase t in both the Action and the method name is part of the wire name.
        /// Changing the casing here would change what clients must send.
        /// </summary>
        [OperationContract(Action = "GettemplateTestArgValue", IsInitiating = true, IsTerminating = false)]
        DataSet GettemplateTestArgValue(int testArgId, int templateId);

        [OperationContract(Action = "GettemplateTestConditionValue", IsInitiating = true, IsTerminating = false)]
        DataSet GettemplateTestConditionValue(int conditionId, int templateId);

        /// <summary>
        /// This operation and the next take the same seven parameters and differ only in their
        /// result: a string here, and an int there. The time parameter travels as a DateTime, while
        /// sDate and eDate travel as plain strings.
        /// </summary>
        [OperationContract(Action = "SaveXmlTemplate", IsInitiating = true, IsTerminating = false)]
        string SaveXmlTemplate(string templateName, byte flag, System.DateTime time, string sDate, string eDate, string xml, int userId);

        [OperationContract(Action = "SaveXmlTemplateGetNewTID", IsInitiating = true, IsTerminating = false)]
        int SaveXmlTemplateGetNewTID(string templateName, byte flag, System.DateTime time, string sDate, string eDate, string xml, int userId);

        [OperationContract(Action = "UpdateCurrentTemplate", IsInitiating = true, IsTerminating = false)]
        string UpdateCurrentTemplate(int templateId, string xml);

        [OperationContract(Action = "GetAllTemplates", IsInitiating = true, IsTerminating = false)]
        List<Shared.Template> GetAllTemplates();

        [OperationContract(Action = "GetInactiveTemplates", IsInitiating = true, IsTerminating = false)]
        List<Shared.Template> GetInactiveTemplates();

        [OperationContract(Action = "GetXMLForCurrenttemplate", IsInitiating = true, IsTerminating = false)]
        string GetXMLForCurrenttemplate(int id);

        [OperationContract(Action = "DeleteSelectedTemplate", IsInitiating = true, IsTerminating = false)]
        List<Shared.Template> DeleteSelectedTemplate(int id);

        [OperationContract(Action = "ReadTests", IsInitiating = true, IsTerminating = false)]
        DataSet ReadTests();

        /// <summary>
        /// IsOneWay is not set, so even this void operation is request-reply. The client waits for
        /// the reply and receives any fault the service raises.
        /// </summary>
        [OperationContract(Action = "DeleteTemplateByName", IsInitiating = true, IsTerminating = false)]
        void DeleteTemplateByName(string TemplateName);

        [OperationContract(Action = "ExportTemplateByName", IsInitiating = true, IsTerminating = false)]
        string ExportTemplateByName(string TemplateName);

        /// <summary>
        /// The out list of validation errors is filled by the service and returned in the reply
        /// alongside the bool result. Nothing from the caller's variable is sent.
        /// </summary>
        [OperationContract(Action = "ImportTemplate", IsInitiating = true, IsTerminating = false)]
        bool ImportTemplate(string TemplateXml, int userId, out List<Business.DataContracts.APIInternal.ValidationError> ValidationErrors);
        [OperationContract(Action = "GetAllSmartTemplates", IsInitiating = true, IsTerminating = false)]
        List<Shared.Template> GetAllSmartTemplates();

        [OperationContract(Action = "GetSmartTemplatesThatUseTheTemplateId", IsInitiating = true, IsTerminating = false)]
        List<Shared.Template> GetSmartTemplatesThatUseTheTemplateId(int id);

        [OperationContract(Action = "GetSmartTemplatesThatUseTheTemplateName", IsInitiating = true, IsTerminating = false)]
        List<Shared.Template> GetSmartTemplatesThatUseTheTemplateName(string name);

        [OperationContract(Action = "ProcessSmartTemplate", IsInitiating = true, IsTerminating = false)]
        string ProcessSmartTemplate(int smartTemplateId, string filePath);

        /// <summary>
        /// Because error is passed by ref, the caller's value is sent in the request and the
        /// service's value comes back in the reply.
        /// </summary>
        [OperationContract(Action = "RenameTemplate", IsInitiating = true, IsTerminating = false)]
        bool RenameTemplate(int templateId, string templateName, ref string error);

        /// <summary>
        /// This CopyTemplate takes a userId, unlike the CopyTemplate with the same Action in the
        /// profile contract. The two contracts use different namespaces, so the shared Action names
        /// do not clash.
        /// </summary>
        [OperationContract(Action = "CopyTemplate", IsInitiating = true, IsTerminating = false)]
        bool CopyTemplate(int templateId, string templateName, int userId);
    }
}
