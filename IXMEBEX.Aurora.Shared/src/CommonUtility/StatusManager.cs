namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// The job lists the web dashboard shows, each by the job status id (JobStatus) the master's
    /// dashboard query takes for it.
    /// </summary>
    public static class StatusManager
    {
        public enum Filters
        {
            Processing = JobStatus.CurrentlyInProcess,
            Completed = JobStatus.CompleteNoErrorsOrWarnings,
            AbortedUser = JobStatus.AbortedUser,
            AbortedApplicationError = JobStatus.AbortedApplication,
            AbortedTemplateError = JobStatus.AbortedTemplate
        }
    }
}
