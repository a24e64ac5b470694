using IXMEBEX.Aurora.Shared.CommonUtility;

namespace IXMEBEX.Aurora.Web.Business
{
    /// <summary>
    /// The job states the dashboard lists by their own names (the job status ids of the database).
    /// </summary>
    public static class Enumeration
    {
        public enum eJobStatus
        {
            InProcess = JobStatus.CurrentlyInProcess,
            InQueue = JobStatus.NextInQueue
        }
    }
}
