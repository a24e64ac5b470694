using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.Web.Data.UserNewTemplateData
{
    /// <summary>
    /// Client of the master's template editor data service (the QC-test catalogue and the legacy
    /// templates), over the endpoint named "NewTemplateData" in the site's config.
    /// </summary>
    public class NewTemplateDataContractClient
    {
        private readonly INewTemplateDataContract channel = new ChannelFactory<INewTemplateDataContract>("NewTemplateData").CreateChannel();

        public bool ImportTemplate(out ValidationError[] validationErrors, string templateXml, int userId)
        {
            List<ValidationError> errors;
            bool imported = channel.ImportTemplate(templateXml, userId, out errors);
            validationErrors = errors == null ? null : errors.ToArray();
            return imported;
        }

        public bool CopyTemplate(int templateId, string templateName, int userId)
        {
            return channel.CopyTemplate(templateId, templateName, userId);
        }

        public Template[] DeleteSelectedTemplate(int id)
        {
            return channel.DeleteSelectedTemplate(id).ToArray();
        }

        public string ExportTemplateByName(string TemplateName)
        {
            return channel.ExportTemplateByName(TemplateName);
        }

        public Template[] GetAllSmartTemplates()
        {
            return channel.GetAllSmartTemplates().ToArray();
        }

        public Template[] GetAllTemplates()
        {
            return channel.GetAllTemplates().ToArray();
        }

        public Template[] GetInactiveTemplates()
        {
            return channel.GetInactiveTemplates().ToArray();
        }

        public Template[] GetSmartTemplatesThatUseTheTemplateId(int id)
        {
            return channel.GetSmartTemplatesThatUseTheTemplateId(id).ToArray();
        }

        public Template[] GetSmartTemplatesThatUseTheTemplateName(string name)
        {
            return channel.GetSmartTemplatesThatUseTheTemplateName(name).ToArray();
        }

        public string GetXMLForCurrenttemplate(int id)
        {
            return channel.GetXMLForCurrenttemplate(id);
        }

        public string ProcessSmartTemplate(int smartTemplateId, string filePath)
        {
            return channel.ProcessSmartTemplate(smartTemplateId, filePath);
        }

        public DataSet ReadTests()
        {
            return channel.ReadTests();
        }

        public bool RenameTemplate(int templateId, string templateName, ref string error)
        {
            return channel.RenameTemplate(templateId, templateName, ref error);
        }

        public string SaveXmlTemplate(string templateName, byte flag, System.DateTime time, string sDate, string eDate, string xml, int userId)
        {
            return channel.SaveXmlTemplate(templateName, flag, time, sDate, eDate, xml, userId);
        }

        public int SaveXmlTemplateGetNewTID(string templateName, byte flag, System.DateTime time, string sDate, string eDate, string xml, int userId)
        {
            return channel.SaveXmlTemplateGetNewTID(templateName, flag, time, sDate, eDate, xml, userId);
        }

        public string UpdateCurrentTemplate(int templateId, string xml)
        {
            return channel.UpdateCurrentTemplate(templateId, xml);
        }
    }
}
