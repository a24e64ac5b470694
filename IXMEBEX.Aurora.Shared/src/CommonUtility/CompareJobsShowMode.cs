namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// Which rows the job list shows when result comparison is in use. The mode is an int made of
    /// these flags and is stored as a setting.
    /// </summary>
    public static class CompareJobsShowMode
    {
        /// <summary>
        /// show the jobs themselves
        /// </summary>
        public const int SHOW_JOBS = 1;

        /// <summary>
        /// show the comparisons in which a job is the reference
        /// </summary>
        public const int SHOW_COMPARISON_REFERENCE = 2;

        /// <summary>
        /// show the comparisons in which a job is the downstream one
        /// </summary>
        public const int SHOW_COMPARISON_DOWNSTREAM = 4;

        /// <summary>
        /// jobs and their reference comparisons
        /// </summary>
        public const int DefaultValue = SHOW_JOBS | SHOW_COMPARISON_REFERENCE;

        /// <summary>
        /// Checks whether the mode shows the jobs.
        /// </summary>
        public static bool ShowJobs(int mode)
        {
            return (mode & SHOW_JOBS) != 0;
        }

        /// <summary>
        /// Checks whether the mode shows reference comparisons.
        /// </summary>
        public static bool ShowReference(int mode)
        {
            return (mode & SHOW_COMPARISON_REFERENCE) != 0;
        }

        /// <summary>
        /// Checks whether the mode shows downstream comparisons.
        /// </summary>
        public static bool ShowDownstream(int mode)
        {
            return (mode & SHOW_COMPARISON_DOWNSTREAM) != 0;
        }

        /// <summary>
        /// Checks whether the mode shows any comparisons.
        /// </summary>
        public static bool ShowComparison(int mode)
        {
            return ShowReference(mode) || ShowDownstream(mode);
        }
    }
}
