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
    public partial class ControlMediaSet {
        
        private string mediaSetNameField;
        
        private mediaSetActionType actionField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public string mediaSetName {
            get {
                return this.mediaSetNameField;
            }
            set {
                this.mediaSetNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=1)]
        public mediaSetActionType action {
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
    public partial class ControlMediaSetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSet ControlMediaSet;
        
        public ControlMediaSetRequest() {
        }
        
        public ControlMediaSetRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSet ControlMediaSet) {
            this.ControlMediaSet = ControlMediaSet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ControlMediaSetResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.controlMediaSetResponse controlMediaSetResponse;
        
        public ControlMediaSetResponse1() {
        }
        
        public ControlMediaSetResponse1(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.controlMediaSetResponse controlMediaSetResponse) {
            this.controlMediaSetResponse = controlMediaSetResponse;
        }
    }
}
