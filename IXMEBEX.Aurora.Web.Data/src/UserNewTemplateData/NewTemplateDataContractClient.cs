/*
 * Calls the master's template editor operations through a WCF channel made by a ChannelFactory
 * rather than a generated client. Each object owns its own factory, built from the binding and
 * address of the "NewTemplateData" endpoint when the object is constructed. Each object also owns
 * its own channel, which Channel creates on first use and recreates after a fault. Methods forward
 * their arguments unchanged. Those that receive lists copy them into arrays, keeping null as null,
 * and ImportTemplate also turns its out list into an array.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.Web.Data.UserNewTemplateData
{
    /// <summary>
    /// Client of the master's template editor data service (the QC-test catalogue and the legacy
    /// templates), over the endpoint named "NewTemplateData" in the site's config.
    /// </summary>
    public class NewTemplateDataContractClient
    {
        /// <summary>
        /// NewFactory is static because a field initializer cannot call an instance method. The
        /// factory belongs to this object and is not shared with other instances of the class.
        /// </summary>
        private readonly ChannelFactory<INewTemplateDataContract> factory = NewFactory(new ConfiguredEndpoint("NewTemplateData"));
        private INewTemplateDataContract channel;

        /// <summary>
        /// The channel; one faulted by a lost connection is replaced by a new one.
        /// </summary>
        private INewTemplateDataContract Channel
        {
            get
            {
                // The channel is cast to ICommunicationObject because the contract interface
                // exposes no State, while channels made by ChannelFactory implement that
                // interface.
                if (channel == null || ((ICommunicationObject)channel).State == CommunicationState.Faulted)
                {
                    channel = factory.CreateChannel();
                }
                return channel;
            }
        }

        private static ChannelFactory<INewTemplateDataContract> NewFactory(ConfiguredEndpoint endpoint)
        {
            return new ChannelFactory<INewTemplateDataContract>(endpoint.Binding, endpoint.Address);
        }

        public bool ImportTemplate(out ValidationError[] validationErrors, string templateXml, int userId)
        {
            List<ValidationError> errors;
            // The service fills errors as a List. It is converted after the call, so the caller
            // gets an array, or null when the service sent none. imported is held in a variable so
            // the conversion can finish before the method returns.
            bool imported = Channel.ImportTemplate(templateXml, userId, out errors);
            validationErrors = errors?.ToArray();
            return imported;
        }

        public bool CopyTemplate(int templateId, string templateName, int userId)
        {
            return Channel.CopyTemplate(templateId, templateName, userId);
        }

        public Template[] DeleteSelectedTemplate(int id)
        {
            return Channel.DeleteSelectedTemplate(id)?.ToArray();
        }

        public string ExportTemplateByName(string TemplateName)
        {
            return Channel.ExportTemplateByName(TemplateName);
        }

        public Template[] GetAllSmartTemplates()
        {
            return Channel.GetAllSmartTemplates()?.ToArray();
        }

        public Template[] GetAllTemplates()
        {
            return Channel.GetAllTemplates()?.ToArray();
        }

        public Template[] GetInactiveTemplates()
        {
            return Channel.GetInactiveTemplates()?.ToArray();
        }

        public Template[] GetSmartTemplatesThatUseTheTemplateId(int id)
        {
            return Channel.GetSmartTemplatesThatUseTheTemplateId(id)?.ToArray();
        }

        public Template[] GetSmartTemplatesThatUseTheTemplateName(string name)
        {
            return Channel.GetSmartTemplatesThatUseTheTemplateName(name)?.ToArray();
        }

        public string GetXMLForCurrenttemplate(int id)
        {
            return Channel.GetXMLForCurrenttemplate(id);
        }

        public string ProcessSmartTemplate(int smartTemplateId, string filePath)
        {
            return Channel.ProcessSmartTemplate(smartTemplateId, filePath);
        }

        public DataSet ReadTests()
        {
            return Channel.ReadTests();
        }

        public bool RenameTemplate(int templateId, string templateName, ref string error)
        {
            return Channel.RenameTemplate(templateId, templateName, ref error);
        }

        public string SaveXmlTemplate(string templateName, byte flag, System.DateTime time, string sDate, string eDate, string xml, int userId)
        {
            return Channel.SaveXmlTemplate(templateName, flag, time, sDate, eDate, xml, userId);
        }

        /// <summary>
        /// Takes the same seven arguments as SaveXmlTemplate but returns the service's int result
        /// instead of a string.
        /// </summary>
        public int SaveXmlTemplateGetNewTID(string templateName, byte flag, System.DateTime time, string sDate, string eDate, string xml, int userId)
        {
            return Channel.SaveXmlTemplateGetNewTID(templateName, flag, time, sDate, eDate, xml, userId);
        }

        public string UpdateCurrentTemplate(int templateId, string xml)
        {
            return Channel.UpdateCurrentTemplate(templateId, xml);
        }
    }
}
