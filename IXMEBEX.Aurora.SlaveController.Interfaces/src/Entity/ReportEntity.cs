using System;
using IXMEBEX.Aurora.Shared.CommonUtility;

namespace IXMEBEX.Aurora.SlaveController.Interfaces.Entity
{
    /// <summary>
    /// Lowercase member names are part of the contract, so renaming them breaks every implementer
    /// and remote caller.
    /// </summary>
    public interface IReportEntity
    {
        /// <summary>
        /// Gets or sets the job id
        /// </summary>
        string jobId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the object of JobStatus enumaration
        /// </summary>
        JobStatus jobStatus
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This class will contain data of the complete report
    /// </summary>
    public class ReportEntity : MarshalByRefObject, IReportEntity
    {
        private string _jobId;
        private JobStatus _jobStatus;

        /// <summary>
        /// Gets or sets the job id
        /// </summary>
        public string jobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }

        /// <summary>
        /// Gets or sets the object of JobStatus enumaration
        /// </summary>
        public JobStatus jobStatus
        {
            // JobStatus comes from the shared utility assembly, so both ends of the channel must
            // reference the same definition.
            get { return _jobStatus; }
            set { _jobStatus = value; }
        }

        /// <summary>
        /// Null lease: the report record is never reclaimed by lease expiry while it is exchanged
        /// over remoting.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
