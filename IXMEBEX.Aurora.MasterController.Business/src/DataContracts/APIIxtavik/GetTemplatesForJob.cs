namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetTemplatesForJobResponse {
        
        private templatesType templatesField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.zalrotor.com/ixtavik/templateInfo/2008/06/06", Order=0)]
        public templatesType templates {
            get {
                return this.templatesField;
            }
            set {
                this.templatesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplatesForJobRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJob GetTemplatesForJob;
        
        public GetTemplatesForJobRequest() {
        }
        
        public GetTemplatesForJobRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJob GetTemplatesForJob) {
            this.GetTemplatesForJob = GetTemplatesForJob;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetTemplatesForJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobResponse GetTemplatesForJobResponse;
        
        public GetTemplatesForJobResponse1() {
        }
        
        public GetTemplatesForJobResponse1(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobResponse GetTemplatesForJobResponse) {
            this.GetTemplatesForJobResponse = GetTemplatesForJobResponse;
        }
    }
}
