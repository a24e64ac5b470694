using System;

namespace IXMEBEX.Aurora.Shared.ResultComparison
{
    /// <summary>
    /// Comparison status enums
    /// </summary>
    public enum ComparisonJobStatus
    {
        /// <summary>
        /// not found
        /// </summary>
        NOT_FOUND = -1,
        /// <summary>
        /// waiting
        /// </summary>
        WAITING = 0,
        /// <summary>
        /// ready
        /// </summary>
        READY = 1,
        /// <summary>
        /// canceled
        /// </summary>
        CANCELED = 2,
        /// <summary>
        /// running
        /// </summary>
        RUNNING = 3,
        /// <summary>
        /// errored
        /// </summary>
        ERROR = 4,
        /// <summary>
        /// completed
        /// </summary>
        COMPLETED = 5
    }
}
