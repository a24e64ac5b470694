namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.ServiceModel;

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tek.com/ixtavik/2015/06/03/reports/wsdl")]
    public partial class GetAuroraTemplateForJob_Qualified {
        
        private string jobNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string jobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tek.com/ixtavik/2015/06/03/reports/wsdl")]
    public partial class GetAuroraTemplateForJobResponse2 {
        
        private string templatesXMLField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="string", Order=0)]
        public string templatesXML {
            get {
                return this.templatesXMLField;
            }
            set {
                this.templatesXMLField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAuroraTemplateForJobRequest_Qualified {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2015/06/03/reports/wsdl", Order=0)]
        public GetAuroraTemplateForJob_Qualified GetAuroraTemplateForJob;
        
        public GetAuroraTemplateForJobRequest_Qualified() {
        }
        
        public GetAuroraTemplateForJobRequest_Qualified(GetAuroraTemplateForJob_Qualified GetAuroraTemplateForJob) {
            this.GetAuroraTemplateForJob = GetAuroraTemplateForJob;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetAuroraTemplateForJobResponse1_2 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2015/03/06/reports/wsdl", Order=0)]
        public GetAuroraTemplateForJobResponse GetAuroraTemplateForJobResponse;
        
        public GetAuroraTemplateForJobResponse1_2() {
        }
        
        public GetAuroraTemplateForJobResponse1_2(GetAuroraTemplateForJobResponse GetAuroraTemplateForJobResponse) {
            this.GetAuroraTemplateForJobResponse = GetAuroraTemplateForJobResponse;
        }
    }
}
