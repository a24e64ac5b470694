namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// an enumerator holding different possible types for analysis
    /// result
    /// </summary>
    public enum AnalysisType
    {
        /// <summary>
        /// result is an error
        /// </summary>
        Error = 1,

        /// <summary>
        /// result is a warning
        /// </summary>
        Warning = 2,

        /// <summary>
        /// result is information
        /// </summary>
        Information = 3,

        /// <summary>
        /// result is pass
        /// </summary>
        Passed=4
    }
}
