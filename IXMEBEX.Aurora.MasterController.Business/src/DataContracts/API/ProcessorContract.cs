using System.ServiceModel;
using System.Runtime.Serialization;
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.API
{
	/// <summary>
	/// class that encapsulates information about Processor
	/// </summary>
    [DataContract(Name = "ProcessorContract",
        Namespace = "http://ixmebex.com/aurora/apiservice/2009/01")]
    public class ProcessorContract
    {
        /// <summary>
        /// All three values are strings, so the usage percentage is not checked to be numeric.
        /// </summary>
        private string _processorId;
        private string _serverIp;
        /// <summary>
        /// Null until set.
        /// </summary>
        private string _cpuUsage;

        /// <summary>
        /// Processor usage percentage
        /// </summary>
        [DataMember(Name = "CpuUsage", IsRequired = true, Order = 0)]
        public string CpuUsage
        {
            get { return _cpuUsage; }
            set { _cpuUsage = value; }
        }
        /// <summary>
        /// Processor Id
        /// </summary>
        [DataMember(Name = "ProcessorId", IsRequired = true, Order = 0)]
        public string ProcessorId
        {
            get { return _processorId; }
            set { _processorId = value; }
        }
        /// <summary>
        /// IP Address of the machine where the processor resides
        /// </summary>
        [DataMember(Name = "ServerIp", IsRequired = true, Order = 0)]
        public string ServerIp
        {
            get { return _serverIp; }
            set { _serverIp = value; }
        }
    }
}
