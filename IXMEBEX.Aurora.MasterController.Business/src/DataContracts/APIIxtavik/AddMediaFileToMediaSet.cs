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
    public partial class AddMediaFileToMediaSet {
        
        private string mediaSetNameField;
        
        private string mediaLocationNameField;
        
        private string urlField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public string mediaSetName {
            get {
                return this.mediaSetNameField;
            }
            set {
                this.mediaSetNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public string mediaLocationName {
            get {
                return this.mediaLocationNameField;
            }
            set {
                this.mediaLocationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, DataType="anyURI", Order=2)]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class addMediaFileToMediaSetResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddMediaFileToMediaSetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSet AddMediaFileToMediaSet;
        
        public AddMediaFileToMediaSetRequest() {
        }
        
        public AddMediaFileToMediaSetRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSet AddMediaFileToMediaSet) {
            this.AddMediaFileToMediaSet = AddMediaFileToMediaSet;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class AddMediaFileToMediaSetResponse1 {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.addMediaFileToMediaSetResponse addMediaFileToMediaSetResponse;
        
        public AddMediaFileToMediaSetResponse1() {
        }
        
        public AddMediaFileToMediaSetResponse1(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.addMediaFileToMediaSetResponse addMediaFileToMediaSetResponse) {
            this.addMediaFileToMediaSetResponse = addMediaFileToMediaSetResponse;
        }
    }
}
