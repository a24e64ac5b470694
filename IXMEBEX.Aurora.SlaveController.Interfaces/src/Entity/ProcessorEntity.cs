using System;

namespace IXMEBEX.Aurora.SlaveController.Interfaces.Entity
{
    /// <summary>
    /// This class will contain the systemInfo entity
    /// </summary>
    public class ProcessorEntity : MarshalByRefObject, IProcessorEntity
    {
        /// <summary>
        /// The load is kept as a string exactly as it was set; nothing here checks that it is
        /// numeric or within 0 to 100.
        /// </summary>
        private string loadPercentage;
        private string processorId;     
        private bool isBusy;
        private string name;
        private string deviceId;
        private string status;

        /// <summary>
        /// The Name property represents the label by which the object is known. 
        /// </summary>
        public String Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The DeviceID property contains a string that uniquely
        ///  identifies the device.
        /// </summary>
        public String DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        /// <summary>
        /// The Status property represents the degree to which 
        /// the managed element is operational.
        /// </summary>
        public String Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// This property indicates the processor is currently busy or not
        /// </summary>
        public bool IsBusy
        {
            // Set by the owner of the processor list; this class does not derive busy from the
            // load percentage.
            get { return isBusy; }
            set { isBusy = value; }
        }

        /// <summary>
        /// This property provides the readable processor id for a processor
        /// </summary>
        public string ProcessorId
        {
            get { return processorId; }
            set { processorId = value; }
        }
  

        /// <summary>
        /// This property provides the current load percentage of a given processor.
        /// </summary>
        public string LoadPercentage
        {
            get { return loadPercentage; }
            set { loadPercentage = value; }
        }

        /// <summary>
        /// A null lease keeps the processor object alive for as long as the hosting domain runs, so
        /// entries returned across remoting do not expire between calls.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
