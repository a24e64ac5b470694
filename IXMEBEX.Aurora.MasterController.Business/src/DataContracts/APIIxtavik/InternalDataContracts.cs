using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.ServiceModel;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(IsWrapped = false)]
    public class GetMediaSetsRequest_Qualified
    {
        [MessageBodyMember(Namespace = "http://www.vendor.example/ixtavik/2015/06/03/reports/wsdl", Order = 0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaSets GetMediaSets;

        public GetMediaSetsRequest_Qualified()
        {
        }

        public GetMediaSetsRequest_Qualified(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaSets GetMediaSets)
        {
            this.GetMediaSets = GetMediaSets;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(IsWrapped = false)]
    public class GetMediaSetsResponse2
    {
        [System.Xml.Serialization.XmlArrayItemAttribute("mediasetName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Name = "GetProfilesResponse", Namespace = "http://www.vendor.example/ixtavik/2015/06/03/reports/wsdl", Order = 0)]
        public string[] GetMediaSetsResponse1;

        public GetMediaSetsResponse2()
        {
        }

        public GetMediaSetsResponse2(string[] GetMediaSetsResponse1)
        {
            this.GetMediaSetsResponse1 = GetMediaSetsResponse1;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.vendor.example/ixtavik/2015/06/03/reports/wsdl")]
    public class GetMediaSets
    {
        public GetMediaSets()
        {
        }

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(IsWrapped = false)]
    public class GetMediaSetsRequest
    {
        [MessageBodyMember(Namespace = "http://www.vendor.example/ixtavik/2015/06/03/reports/wsdl", Order = 0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaSets GetMediaSets;

        public GetMediaSetsRequest()
        {
        }

        public GetMediaSetsRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaSets GetMediaSets)
        {
            this.GetMediaSets = GetMediaSets;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(IsWrapped = false)]
    public class GetMediaSetsResponse
    {
        [System.Xml.Serialization.XmlArrayItemAttribute("mediasetName", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Name = "GetProfilesResponse", Namespace = "http://www.vendor.example/ixtavik/2015/06/03/reports/wsdl", Order = 0)]
        public string[] GetMediaSetsResponse1;

        public GetMediaSetsResponse()
        {
        }

        public GetMediaSetsResponse(string[] GetMediaSetsResponse1)
        {
            this.GetMediaSetsResponse1 = GetMediaSetsResponse1;
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.vendor.example/ixtavik/2015/06/03/reports/wsdl")]
    public class GetAuroraTemplateForJob
    {

        private string jobNameField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName
        {
            get
            {
                return this.jobNameField;
            }
            set
            {
                this.jobNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.vendor.example/ixtavik/2015/06/03/reports/wsdl")]
    public class GetAuroraTemplateForJobResponse
    {

        private string templatesXMLField;

        [System.Xml.Serialization.XmlElementAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified, DataType = "string", Order = 0)]
        public string templatesXML
        {
            get
            {
                return this.templatesXMLField;
            }
            set
            {
                this.templatesXMLField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(IsWrapped = false)]
    public class GetAuroraTemplateForJobRequest
    {
        [MessageBodyMember(Namespace = "http://www.vendor.example/ixtavik/2015/06/03/reports/wsdl", Order = 0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetAuroraTemplateForJob GetAuroraTemplateForJob;

        public GetAuroraTemplateForJobRequest()
        {
        }

        public GetAuroraTemplateForJobRequest(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetAuroraTemplateForJob GetAuroraTemplateForJob)
        {
            this.GetAuroraTemplateForJob = GetAuroraTemplateForJob;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [MessageContract(IsWrapped = false)]
    public class GetAuroraTemplateForJobResponse1
    {
        [MessageBodyMember(Namespace = "http://www.vendor.example/ixtavik/2015/03/06/reports/wsdl", Order = 0)]
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetAuroraTemplateForJobResponse GetAuroraTemplateForJobResponse;

        public GetAuroraTemplateForJobResponse1()
        {
        }

        public GetAuroraTemplateForJobResponse1(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetAuroraTemplateForJobResponse GetAuroraTemplateForJobResponse)
        {
            this.GetAuroraTemplateForJobResponse = GetAuroraTemplateForJobResponse;
        }
    }
}


namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal
{
	[DataContract(Name = "ProcessorContract")]
	public class ProcessorContract
	{
		
		[DataMember(IsRequired = true, Name = "CpuUsage", Order = 0)]
		public string CpuUsage { get; set; }
		
		[DataMember(IsRequired = true, Name = "ProcessorId", Order = 1)]
		public string ProcessorId { get; set; }
		
		[DataMember(IsRequired = true, Name = "ServerIp", Order = 2)]
		public string ServerIp { get; set; }

		public static List<IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ProcessorContract> ConvertAPI(List<APIInternal.ProcessorContract> val)
		{
			List<IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ProcessorContract> ret2 = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ProcessorContract>();
			if (val == null) return ret2;
			foreach (APIInternal.ProcessorContract item in val)
			{
				ret2.Add(new IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ProcessorContract
				{
					

				CpuUsage = item.CpuUsage, 

				ProcessorId = item.ProcessorId, 

				ServerIp = item.ServerIp
				});
			}
			return ret2;
		}

		//Convert ACTUAL_TYPE object to ZALROTOR_TYPE object
		public static List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ProcessorContract> ConvertAPIZalrotor(List<APIInternal.ProcessorContract> val)
		{
			List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ProcessorContract> ret2 = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ProcessorContract>();
			if (val == null) return ret2;
			foreach (APIInternal.ProcessorContract item in val)
			{
				ret2.Add(new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ProcessorContract
				{
					

				CpuUsage = item.CpuUsage, 

				ProcessorId = item.ProcessorId, 

				ServerIp = item.ServerIp
				});
			}
			return ret2;
		}

		//Convert ACTUAL_TYPE object to IXTAVIK_TYPE object
		public static List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ProcessorContract> ConvertAPIIxtavik(List<APIInternal.ProcessorContract> val)
		{
			List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ProcessorContract> ret2 = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ProcessorContract>();
			if (val == null) return ret2;
			foreach (APIInternal.ProcessorContract item in val)
			{
				ret2.Add(new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ProcessorContract
				{
					

				CpuUsage = item.CpuUsage, 

				ProcessorId = item.ProcessorId, 

				ServerIp = item.ServerIp
				});
			}
			return ret2;
		}
	}
	[DataContract(Name = "ValidationError")]
	public class ValidationError
	{
		
		[DataMember(IsRequired = true, Name = "testId", Order = 0)]
		public string testId;
		
		[DataMember(IsRequired = true, Name = "elementName", Order = 1)]
		public string elementName;
		
		[DataMember(IsRequired = true, Name = "attributeName", Order = 2)]
		public string attributeName;
		
		[DataMember(IsRequired = true, Name = "type", Order = 3)]
		public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType type;

		public static IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ErrorType ErrorTypeAPI(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType et)
		{
			switch(et)
			{
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.CantBeEmpty:
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.SemanticError_NeedAtLeastOne:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ErrorType.CantBeEmpty;
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.OnlyOneCanBeSet:
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.SemanticError_OnlyOneCanBeSet:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ErrorType.OnlyOneCanBeSet;
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.WrongRange:
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.XMLError:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ErrorType.WrongRange;
				default:
					throw new InvalidCastException("Cannot convert to Business.DataContracts.API.ErrorType");
			}
		}
		public static IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ErrorType ErrorTypeAPIZalrotor(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType et)
		{
			switch(et)
			{
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.CantBeEmpty:
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.SemanticError_NeedAtLeastOne:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ErrorType.CantBeEmpty;
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.OnlyOneCanBeSet:
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.SemanticError_OnlyOneCanBeSet:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ErrorType.OnlyOneCanBeSet;
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.WrongRange:
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.XMLError:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ErrorType.WrongRange;
				default:
					throw new InvalidCastException("Cannot convert to Business.DataContracts.APIZalrotor.ErrorType");
			}
		}
		public static IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ErrorType ErrorTypeAPIIxtavik(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType et)
		{
			switch(et)
			{
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.CantBeEmpty:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ErrorType.CantBeEmpty;
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.OnlyOneCanBeSet:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ErrorType.OnlyOneCanBeSet;
				case IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ErrorType.WrongRange:
					return IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ErrorType.WrongRange;
				default:
					throw new InvalidCastException("Cannot convert to Business.DataContracts.APIIxtavik.ErrorType");
			}
		}

		public static List<IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ValidationError> ConvertAPI(List<APIInternal.ValidationError> val)
		{
			List<IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ValidationError> ret2 = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ValidationError>();
			if (val == null) return ret2;
			foreach (APIInternal.ValidationError item in val)
			{
				ret2.Add(new IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ValidationError
				{
					

				attributeName = item.attributeName, 

				elementName = item.elementName, 

				testId = item.testId, 

				type = ErrorTypeAPI(item.type)
				});
			}
			return ret2;
		}

		//Convert ACTUAL_TYPE object to ZALROTOR_TYPE object
		public static List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError> ConvertAPIZalrotor(List<APIInternal.ValidationError> val)
		{
			List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError> ret2 = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError>();
			if (val == null) return ret2;
			foreach (APIInternal.ValidationError item in val)
			{
				ret2.Add(new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.ValidationError
				{
					

				attributeName = item.attributeName, 

				elementName = item.elementName, 

				testId = item.testId, 

				type = ErrorTypeAPIZalrotor(item.type)
				});
			}
			return ret2;
		}

		//Convert ACTUAL_TYPE object to IXTAVIK_TYPE object
		public static List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ValidationError> ConvertAPIIxtavik(List<APIInternal.ValidationError> val)
		{
			List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ValidationError> ret2 = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ValidationError>();
			if (val == null) return ret2;
			foreach (APIInternal.ValidationError item in val)
			{
				ret2.Add(new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ValidationError
				{
					

				attributeName = item.attributeName, 

				elementName = item.elementName, 

				testId = item.testId, 

				type = ErrorTypeAPIIxtavik(item.type)
				});
			}
			return ret2;
		}
	}
}
