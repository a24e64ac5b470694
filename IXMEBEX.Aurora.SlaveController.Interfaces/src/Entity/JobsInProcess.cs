using System;
using System.Diagnostics;
using System.Collections.Generic;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.SlaveController.Interfaces.Properties;


namespace IXMEBEX.Aurora.SlaveController.Interfaces.Entity
{
    ///<summary>
    /// This class will contains the list of jobs which are currrently executing on a slave machine.
    ///</summary>
    public class JobsInProcess : MarshalByRefObject
    {
        /// <summary>
        /// Keyed the same way as the RunningJobList dictionary on IVerifier, which maps a job id to
        /// this record.
        /// </summary>
        private string _jobId;
        /// <summary>
        /// A job can hold several processor ids, so this is a list rather than a single id. It
        /// stays null until something assigns it.
        /// </summary>
        private List<string> _processorId;
        private int _slaveId;
        private int _maxTryVUConnect;
        private bool _isDeleted;
        private string _lastStatusUpdated;
        /// <summary>
        /// Public fields of a MarshalByRefObject are reached through the proxy, so a remote caller
        /// reads or writes them with a round trip each time.
        /// </summary>
        public Process _currentProcess;
        public int vuShutDownHandle;
        public object Report;

        /// <summary>
        /// Gets or sets the Job id of the job in process
        /// </summary>
        public string JobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }

        /// <summary>
        /// Gets or sets the processor id of the job in process
        /// </summary>
        public List<string> ProcessorId
        {
            get { return _processorId; }
            set { _processorId = value; }
        }

        /// <summary>
        /// Gets or sets the slave id of the job in process
        /// </summary>
        public int SlaveId
        {
            get { return _slaveId; }
            set { _slaveId = value; }
        }

        /// <summary>
        /// Returning null gives this remoted object an infinite lease, so the remoting lifetime
        /// manager never disconnects it while a caller still holds a proxy.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Represents total time in seconds to try connecting to VU. In case of 
        /// deploying VU on comapct framework emulator it will retry to connect for 'X' number of seconds depending 
        /// upon upper limit set in config file.
        /// </summary>
        public int MaxTryVUConnect
        {
            get { return _maxTryVUConnect; }
            set { _maxTryVUConnect = value; }
        }

        /// <summary>
        /// Represents flag to check whether or not job is deleted while in process
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }

        /// <summary>
        /// Name of Last Status Updated in XML
        /// </summary>
        public string LastStatusUpdated
        {
            get { return _lastStatusUpdated; }
            set { _lastStatusUpdated = value; }
        }

        /// <summary>
        /// Matches the EventHandler signature so it can be attached to Process.Exited. It only
        /// writes a warning entry with the job id and the local time, and changes no state on this
        /// object.
        /// </summary>
        public void process_Exited(object sender, EventArgs e)
        {
            EventLogger.WriteToEventLog("JobID " + JobId + " VU finished:>" + System.DateTime.Now.ToString(), "Slave", EventLogEntryType.Warning, Resource.EventViewerFolder);
        }

        public bool UseAutoFixCorrection
        {
            get;
            set;
        }
    }
}
