/*
 * Carries a slave controller's connection details (host name, port, service name and protocol)
 * along with its key, a changed flag, an active flag and a status text. Its contract namespace
 * differs from the one the job contracts use. Each member is a plain stored value, and all of them
 * are required when deserialized.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Slave Contract.
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.com/aurora/commonservice/2015/01")]
    public class SlaveContract
    {
        /// <summary>
        /// Values are stored as given. Nothing here checks the port range or that the names are
        /// non-empty.
        /// </summary>
        private int portNumber;
        private string hostName;
        private string serviceName;
        private string protocolName;
        /// <summary>
        /// The changed and active flags and the status text are independent fields; nothing here
        /// keeps them consistent with each other.
        /// </summary>
        private bool _isChanged;
        private bool _isActive;
        private string _status;        
        private int id;

        /// <summary>
        /// Port Number
        /// </summary>
        [DataMember(Name = "PortNumber", IsRequired = true, Order = 0)]
        public int PortNumber
        {
            get { return portNumber; }
            set { portNumber = value; }
        }

        /// <summary>
        /// Host Name
        /// </summary>
        [DataMember(Name = "HostName", IsRequired = true, Order = 1)]
        public string HostName
        {
            get { return hostName; }
            set { hostName = value; }
        }

        /// <summary>
        /// Service Name
        /// </summary>
        [DataMember(Name = "ServiceName", IsRequired = true, Order = 2)]
        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }

        /// <summary>
        /// Protocol Name
        /// </summary>
        [DataMember(Name = "ProtocolName", IsRequired = true, Order = 3)]
        public string ProtocolName
        {
            get { return protocolName; }
            set { protocolName = value; }
        }

        /// <summary>
        /// Primary Key ID(Not to be displayed on the UI side as security issue)
        /// </summary>
        [DataMember(Name = "ID", IsRequired = true, Order = 4)]
        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Is Vu Changed
        /// </summary>
        [DataMember(Name = "IsChanged", IsRequired = true, Order = 5)]
        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        /// <summary>
        /// Is Active
        /// </summary>
        [DataMember(Name = "IsActive", IsRequired = true, Order = 6)]
        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        [DataMember(Name = "Status", IsRequired = true, Order = 7)]
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
