namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMediaResultsFromAllRuns_Deprecated_Dec10Response {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("jobmediafile", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2009/12/02/reports/wsdl", Order=0)]
        public GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRunsResponse;
        
        public GetMediaResultsFromAllRuns_Deprecated_Dec10Response() {
        }
        
        public GetMediaResultsFromAllRuns_Deprecated_Dec10Response(GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRunsResponse) {
            this.GetMediaResultsFromAllRunsResponse = GetMediaResultsFromAllRunsResponse;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.tek.com/ixtavik/2009/12/02/reports/wsdl")]
    public partial class GetMediaResultsFromAllRuns2 {
        
        private string jobNameField;
        
        private string urlField;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public string jobName {
            get {
                return this.jobNameField;
            }
            set {
                this.jobNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, DataType="anyURI", Order=1)]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMediaResultsFromAllRuns_Deprecated_May10Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2009/12/02/reports/wsdl", Order=0)]
        public GetMediaResultsFromAllRuns2 GetMediaResultsFromAllRuns;
        
        public GetMediaResultsFromAllRuns_Deprecated_May10Request() {
        }
        
        public GetMediaResultsFromAllRuns_Deprecated_May10Request(GetMediaResultsFromAllRuns2 GetMediaResultsFromAllRuns) {
            this.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetMediaResultsFromAllRuns_Deprecated_May10Response {
        
        [System.Xml.Serialization.XmlArrayItemAttribute("jobmediafile", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2009/12/02/reports/wsdl", Order=0)]
        public GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRunsResponse;
        
        public GetMediaResultsFromAllRuns_Deprecated_May10Response() {
        }
        
        public GetMediaResultsFromAllRuns_Deprecated_May10Response(GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRunsResponse) {
            this.GetMediaResultsFromAllRunsResponse = GetMediaResultsFromAllRunsResponse;
        }
    }
}
