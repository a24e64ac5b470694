using System.Collections.Generic;
using System.ComponentModel;

namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// A class to hold job status info
    /// </summary>
     public enum JobStatus
    {
        /// <summary>
        /// none status
        /// </summary>
        [Description("None")]
        None = 0,
        /// <summary>
        /// currently in process
        /// </summary>
        [Description("Currently In Process")]
        CurrentlyInProcess = 1,
        /// <summary>
        /// next in queue
        /// </summary>
        [Description("Next In Queue")]
        NextInQueue = 2,
        /// <summary>
        /// complete with no errors
        /// </summary>
        [Description("Completed with No Errors Or Warnings")]
        CompleteNoErrorsOrWarnings = 3,
        /// <summary>
        /// complete with warnings
        /// </summary>
        [Description("Completed With Warnings")]
        CompleteWithWarnings = 4 ,
        /// <summary>
        /// completed with errors
        /// </summary>
        [Description("Completed With Errors")]
        CompleteWithErrors = 5,
        /// <summary>
        /// Aborted By User
        /// </summary>
        [Description("Aborted by User")]
        AbortedUser = 6,
        /// <summary>
        /// Aborted by application
        /// </summary>
        [Description("Aborted by Application")]
        AbortedApplication = 7,
        /// <summary>
        /// Aborted by template
        /// </summary>
        [Description("Aborted by Template")]
        AbortedTemplate = 8        
    }
}
