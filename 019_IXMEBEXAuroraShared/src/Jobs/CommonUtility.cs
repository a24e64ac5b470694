using System.ComponentModel;

namespace IXMEBEX.Aurora.Shared.Jobs
{
    /// <summary>
    /// Job states as the API services name them.
    /// </summary>
    public static class CommonUtility
    {
        /// <summary>
        /// A state that is also a state of a QC job (IXMEBEX.Aurora.Shared.CommonUtility.JobStatus)
        /// has that job status's number; the others have numbers of their own.
        /// </summary>
        public enum JobStatus
        {
            [Description("None")]
            None = 0,
            [Description("Running")]
            Running = 1,
            [Description("Queued")]
            Queued = 2,
            [Description("Completed")]
            Completed = 3,
            [Description("Completed with Warnings")]
            CompletedWithWarnings = 4,
            [Description("Completed with Errors")]
            CompletedWithErrors = 5,
            [Description("Aborted")]
            Aborted = 7,
            [Description("Rejected")]
            Rejected = 8,
            [Description("On Hold")]
            OnHold = 9,
            [Description("Completed with Warnings and Errors")]
            CompletedWithWarningsAndErrors = 10,
            [Description("Executing")]
            Executing = 11,
            [Description("Ready")]
            Ready = 12,
            [Description("Waiting")]
            Waiting = 13,
            [Description("Finished")]
            Finished = 14,
            [Description("Error")]
            Error = 15,
            [Description("PSE")]
            PSE = 16
        }
    }
}
