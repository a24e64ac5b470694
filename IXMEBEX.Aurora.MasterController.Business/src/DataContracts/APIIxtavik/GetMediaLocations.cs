namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMediaLocationsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocations GetMediaLocations;
        
        public GetMediaLocationsRequest() {
        }
        
        public GetMediaLocationsRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocations GetMediaLocations) {
            this.GetMediaLocations = GetMediaLocations;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMediaLocationsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetMediaLocationsResponse", Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("medialocation", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GetMediaLocationsResponseMedialocation[] GetMediaLocationsResponse1;
        
        public GetMediaLocationsResponse() {
        }
        
        public GetMediaLocationsResponse(GetMediaLocationsResponseMedialocation[] GetMediaLocationsResponse1) {
            this.GetMediaLocationsResponse1 = GetMediaLocationsResponse1;
        }
    }
}
