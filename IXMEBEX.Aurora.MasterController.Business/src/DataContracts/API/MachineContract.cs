using System.ServiceModel;
using System.Runtime.Serialization;
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.API
{
	/// <summary>
    /// class that encapsulates information about Machine
	/// </summary>
    [DataContract(Name = "MachineContract",
        Namespace = "http://ixmebex.com/aurora/apiservice/2009/01")]
    public class MachineContract
    {
        // machine IP Address
        private string _ipAddress = string.Empty;
        /// <summary>
        /// Zero until set, and zero is still serialized because the member is required.
        /// </summary>
        private int _portNumber;
        /// <summary>
        /// Zero until set.
        /// </summary>
        private int _processorCount;
        /// <summary>
        /// Null until set. Required members must be present on the wire, so callers are expected to
        /// fill it.
        /// </summary>
        private string _status;

        /// <summary>
        /// IPAddress of the Slave where it is running.
        /// </summary>
        [DataMember(Name = "IPAddress", IsRequired = true, Order = 0)]
        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }
        /// <summary>
        /// Port Number used to communicate with slave
        /// </summary>
        [DataMember(Name = "PortNumber", IsRequired = true, Order = 0)]
        public int PortNumber
        {
            get { return _portNumber; }
            set { _portNumber = value; }
        }
        /// <summary>
        /// Processors information for the given slave
        /// </summary>
        [DataMember(Name = "ProcessorCount", IsRequired = true, Order = 0)]
        public int ProcessorCount
        {
            get { return _processorCount; }
            set { _processorCount = value; }
        }
        /// <summary>
        /// status 
        /// </summary>
        [DataMember(Name = "Status", IsRequired = true, Order = 0)]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }

}
