using System.Runtime.Serialization;




namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
	/// <summary>
	/// Created Ixtavik Specific dataContract so that it does not inherits any
	/// parent namespace.Otherwise in the WSDL of the service it injects parent namespace.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/aurora/apiservice/2015/02", Name = "MachineContract")]
	public class MachineContract
	{
		/// <summary>
		/// Every member here has Order 0, so the serializer puts them on the wire alphabetically:
		/// IPAddress, PortNumber, ProcessorCount, Status. Renaming a member's Name changes where it
		/// appears in the message.
		/// </summary>
		private string _ipAddress = string.Empty;
		[DataMember(IsRequired = true, Name = "IPAddress", Order = 0)]
		public string IPAddress { get { return _ipAddress; } set { _ipAddress = value; } }
		private int _portNumber;
		[DataMember(IsRequired = true, Name = "PortNumber", Order = 0)]
		public int PortNumber { get { return _portNumber; } set { _portNumber = value; } }
		private int _processorCount;
		[DataMember(IsRequired = true, Name = "ProcessorCount", Order = 0)]
		public int ProcessorCount { get { return _processorCount; } set { _processorCount = value; } }
		private string _status;
		[DataMember(IsRequired = true, Name = "Status", Order = 0)]
		public string Status { get { return _status; } set { _status = value; } }
	}
	/// <summary>
	/// Created Ixtavik Specific dataContract so that it does not inherits any
	/// parent namespace.Otherwise in the WSDL of the service it injects parent namespace.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/aurora/apiservice/2015/02", Name = "ProcessorContract")]
	public class ProcessorContract
	{
		/// <summary>
		/// Fields sit above properties with other names; each property reads the field that matches
		/// its own name. All three share Order 0, so they go out alphabetically as CpuUsage,
		/// ProcessorId, ServerIp.
		/// </summary>
		private string _processorId;
		[DataMember(IsRequired = true, Name = "CpuUsage", Order = 0)]
		public string CpuUsage { get { return _cpuUsage; } set { _cpuUsage = value; } }
		private string _cpuUsage;
		[DataMember(IsRequired = true, Name = "ProcessorId", Order = 0)]
		public string ProcessorId { get { return _processorId; } set { _processorId = value; } }
		private string _serverIp;
		[DataMember(IsRequired = true, Name = "ServerIp", Order = 0)]
		public string ServerIp { get { return _serverIp; } set { _serverIp = value; } }
	}
	/// <summary>
	/// Created Ixtavik Specific dataContract so that it does not inherits any
	/// parent namespace.Otherwise in the WSDL of the service it injects parent namespace.
	/// </summary>
	[DataContract(Namespace = "http://vendor.example/aurora/apiservice/2015/02", Name = "ValidationError")]
	public class ValidationError
	{
		/// <summary>
		/// These are public fields with explicit Orders 0 to 3, so wire order follows Order, not
		/// name.
		/// </summary>
		[DataMember(IsRequired = true, Name = "testId", Order = 0)]
		public string testId;
		[DataMember(IsRequired = true, Name = "elementName", Order = 1)]
		public string elementName;
		[DataMember(IsRequired = true, Name = "attributeName", Order = 2)]
		public string attributeName;
		[DataMember(IsRequired = true, Name = "type", Order = 3)]
		public ErrorType type;
	}
}
