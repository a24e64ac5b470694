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
    public partial class GetProfiles {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetProfilesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfiles GetProfiles;
        
        public GetProfilesRequest() {
        }
        
        public GetProfilesRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfiles GetProfiles) {
            this.GetProfiles = GetProfiles;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetProfilesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetProfilesResponse", Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("profileName", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] GetProfilesResponse1;
        
        public GetProfilesResponse() {
        }
        
        public GetProfilesResponse(string[] GetProfilesResponse1) {
            this.GetProfilesResponse1 = GetProfilesResponse1;
        }
    }
}
