/*
 * Tracks one queued job on the master side. It holds the job's id, sort order, status id, hold and
 * delete flags, priority, an IVerifier object for the slave handling it, and a MaxTryToConnect
 * counter. Unlike the other contracts, it carries no DataContract attributes. Reading
 * CheckRunningJobStatus for the first time creates a disabled timer; once enabled, that timer
 * polls the slave every 10 seconds. Each tick adds to MaxTryToConnect whenever the job looks
 * finished, not running, missing or unreachable. DisableStatusCheck stops the polling and detaches
 * the handler.
 */
using System;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.SlaveController.Interfaces.Entity;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    public class QueueJobContract
    {
        #region Members
        private long _jobId;
        private long _sortOrder;
        private int _jobStatusId;
        private bool _isOnHold;
        private bool _isDeleted;
        private int _maxTryToConnect;
        private int _jobPriority;

        /// <summary>
        /// While this is null, every tick counts as one failed try, so it needs to be set before
        /// the timer is enabled.
        /// </summary>
        private IVerifier _remoteSlaveObject;
        /// <summary>
        /// This field is created lazily by the CheckRunningJobStatus getter; DisableStatusCheck is
        /// the only other code that reads it directly.
        /// </summary>
        private System.Timers.Timer _checkRunningJobStatus;

        #endregion

        public long JobId 
        { 
            get
            { 
                return _jobId; 
            }
            set
            { 
                _jobId = value; 
            }
        }

        public long SortOrder 
        { 
            get
            { 
                return _sortOrder; 
            }
            set
            { 
                _sortOrder = value; 
            }
        }

        public int JobStatusId 
        { 
            get
            { 
                return _jobStatusId; 
            }
            set
            { 
                _jobStatusId = value; 
            }
        }

        public bool IsOnHold 
        { 
            get
            { 
                return _isOnHold; 
            }
            set
            { 
                _isOnHold = value; 
            }
        }

        public bool IsDeleted 
        { 
            get 
            {
                return _isDeleted; 
            }
            set
            { 
                _isDeleted = value; 
            }
        }
        
        public int MaxTryToConnect 
        { 
            get 
            {
                return _maxTryToConnect; 
            }
            set
            { 
                _maxTryToConnect = value; 
            }
        }

        public IVerifier RemoteSlaveObject 
        { 
            get 
            {
                return _remoteSlaveObject; 
            }
            set
            { 
                _remoteSlaveObject = value; 
            }
        }

        public int JobPriority
        {
            get
            {
                return _jobPriority;
            }
            set
            {
                _jobPriority = value;
            }
        }

        public System.Timers.Timer CheckRunningJobStatus
        {
            get
            {
                // On first access, the getter resets MaxTryToConnect to 0 and builds a timer with
                // a 10,000 ms interval that stays disabled until a caller enables it. Later reads
                // return the same timer and leave the counter alone.
                if (_checkRunningJobStatus == null)
                {
                    MaxTryToConnect = 0;
                    _checkRunningJobStatus = new System.Timers.Timer();
                    _checkRunningJobStatus.Interval = 10000;
                    _checkRunningJobStatus.Elapsed += _checkRunningJobStatus_Elapsed;
                }
                return _checkRunningJobStatus;
            }
        }

        private void _checkRunningJobStatus_Elapsed(object sender, System.Timers.ElapsedEventArgs e )
        {
            // The timer is switched off while a tick runs, so a slow remote call is not overlapped
            // by the next Elapsed event. It is switched back on at the end whatever the outcome,
            // because the catch below swallows every exception.
            CheckRunningJobStatus.Enabled = false;
            try
            {
                if (RemoteSlaveObject != null && RemoteSlaveObject.RunningJobList.ContainsKey(_jobId.ToString()))
                {
                    string[] statusStrings = RemoteSlaveObject.ReadJobStatusFromRegistry(_jobId.ToString());
                    if (statusStrings != null)
                    {
                        foreach (string statusString in statusStrings)
                        {
                            // Only the text before the first '=' selects the case; for example,
                            // Completed=x matches Completed. A string without '=' is compared
                            // whole, and unknown keys are ignored.
                            string[] temp = statusString.Split('=');
                            switch (temp[0])
                            {
                                case "Completed":
                                    // A Completed entry counts only while JobStatusId is 2; with
                                    // any other status id, it adds nothing.
                                    if (_jobStatusId == 2)
                                    {
                                        MaxTryToConnect += 1;
                                    }
                                    break;
                                case "NotRunning":
                            
                                    JobsInProcess RunJob = RemoteSlaveObject.RunningJobList[_jobId.ToString()];
                                    if (RunJob != null)
                                    {
                                        // A NotRunning entry counts only when the slave's entry
                                        // has no process or its process has exited. A status list
                                        // holding both keys can add two tries in one tick.
                                        if (RunJob._currentProcess == null || RunJob._currentProcess.HasExited)
                                        {
                                            MaxTryToConnect += 1;
                                        }
                                    }
                                    break;
                            }

                        }
                    }
                }
                // This check runs on every tick after the status pass. If there is no slave
                // object, or RunningJobList has no entry for the job (for example, job 42 under
                // key "42"), one more try is added.
                if (RemoteSlaveObject == null || !RemoteSlaveObject.RunningJobList.ContainsKey(_jobId.ToString()))
                {
                    MaxTryToConnect += 1;
                }
            }
            catch (Exception)
            {
                // Any failure, including an error from the remote object, counts as one try
                // instead of stopping the polling.
                MaxTryToConnect += 1;
            }
            CheckRunningJobStatus.Enabled = true;

        }
        public void DisableStatusCheck()
        {
            // Reading CheckRunningJobStatus creates the timer if it does not exist yet, which also
            // resets MaxTryToConnect to 0, so this null check always passes.
            if (CheckRunningJobStatus != null)
            {
                CheckRunningJobStatus.Enabled = false;
            }
            if (_checkRunningJobStatus != null)
            {
                // Once the handler is detached, enabling this timer again produces ticks that do
                // nothing, and MaxTryToConnect stops changing.
                _checkRunningJobStatus.Elapsed -= _checkRunningJobStatus_Elapsed;
            }
        }

    }
}
