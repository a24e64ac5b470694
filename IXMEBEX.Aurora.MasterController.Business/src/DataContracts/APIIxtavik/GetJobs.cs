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
    public partial class GetJobs {
        
        private System.Nullable<System.DateTime> createTimeRangeFromField;
        
        private bool createTimeRangeFromFieldSpecified;
        
        private System.Nullable<System.DateTime> createTimeRangeToField;
        
        private bool createTimeRangeToFieldSpecified;
        
        private System.Nullable<jobStatusType> statusField;
        
        private bool statusFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=0)]
        public System.Nullable<System.DateTime> createTimeRangeFrom {
            get {
                return this.createTimeRangeFromField;
            }
            set {
                this.createTimeRangeFromField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createTimeRangeFromSpecified {
            get {
                return this.createTimeRangeFromFieldSpecified;
            }
            set {
                this.createTimeRangeFromFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=1)]
        public System.Nullable<System.DateTime> createTimeRangeTo {
            get {
                return this.createTimeRangeToField;
            }
            set {
                this.createTimeRangeToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool createTimeRangeToSpecified {
            get {
                return this.createTimeRangeToFieldSpecified;
            }
            set {
                this.createTimeRangeToFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true, Order=2)]
        public System.Nullable<jobStatusType> status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetJobsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobs GetJobs;
        
        public GetJobsRequest() {
        }
        
        public GetJobsRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobs GetJobs) {
            this.GetJobs = GetJobs;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetJobsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetJobsResponse", Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("listOfJobs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] GetJobsResponse1;
        
        public GetJobsResponse() {
        }
        
        public GetJobsResponse(string[] GetJobsResponse1) {
            this.GetJobsResponse1 = GetJobsResponse1;
        }
    }
}
