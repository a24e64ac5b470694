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
    public partial class ControlJob {
        
        private string jobNameField;
        
        private jobActionType actionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public string jobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public jobActionType action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ControlJobRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJob ControlJob;
        
        public ControlJobRequest() {
        }
        
        public ControlJobRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJob ControlJob) {
            this.ControlJob = ControlJob;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ControlJobResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.controlJobResponse controlJobResponse;
        
        public ControlJobResponse1() {
        }
        
        public ControlJobResponse1(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.controlJobResponse controlJobResponse) {
            this.controlJobResponse = controlJobResponse;
        }
    }
}
