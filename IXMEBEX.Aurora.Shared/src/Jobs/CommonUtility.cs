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
        /// has that job status's number, and that job status's name too (the API job's Status
        /// carries it); the others have numbers of their own. The names of one number share its
        /// description: the number reads back as any of them.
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
            [Description("Running")]
            Executing = 1,
            [Description("Queued")]
            Ready = 2,
            [Description("Waiting")]
            Waiting = 13,
            [Description("Finished")]
            Finished = 14,
            [Description("Error")]
            Error = 15,
            [Description("PSE")]
            PSE = 16,
            [Description("Running")]
            CurrentlyInProcess = 1,
            [Description("Queued")]
            NextInQueue = 2,
            [Description("Completed")]
            CompleteNoErrorsOrWarnings = 3,
            [Description("Completed with Warnings")]
            CompleteWithWarnings = 4,
            [Description("Completed with Errors")]
            CompleteWithErrors = 5,
            [Description("Aborted by User")]
            AbortedUser = 6,
            [Description("Aborted")]
            AbortedApplication = 7,
            [Description("Rejected")]
            AbortedTemplate = 8
        }
    }
}
