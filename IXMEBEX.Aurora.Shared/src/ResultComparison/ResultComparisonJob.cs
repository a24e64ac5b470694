using System;

namespace IXMEBEX.Aurora.Shared.ResultComparison
{
    /// <summary>
    /// A comparison of a downstream job's report with its reference job's report. Sent by the
    /// master controller's services to the web site and to API clients.
    /// </summary>
    [Serializable]
    public class ResultComparisonJob
    {
        /// <summary>
        /// id of the reference job
        /// </summary>
        public int refId;

        /// <summary>
        /// id of the downstream job
        /// </summary>
        public int dwnsId;

        /// <summary>
        /// run number of this comparison of the same job pair
        /// </summary>
        public int usedCnt;

        /// <summary>
        /// status of the comparison
        /// </summary>
        public ComparisonJobStatus status;

        /// <summary>
        /// percentage of the comparison done
        /// </summary>
        public int percentageComplete;

        /// <summary>
        /// time the comparison finished, if it has
        /// </summary>
        public DateTime? completeDate;

        /// <summary>
        /// Returns the comparison id "refId-dwnsId-usedCnt", for example "12-15-1".
        /// </summary>
        public override string ToString()
        {
            return refId + "-" + dwnsId + "-" + usedCnt;
        }
    }
}
