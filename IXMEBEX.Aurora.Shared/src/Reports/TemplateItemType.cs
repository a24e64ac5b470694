namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// holds template item types
    /// </summary>
    public enum TemplateItemType
    {
        /// <summary>
        /// something a video
        /// </summary>
        VideoParameters = 1,

        /// <summary>
        /// video quality analysis
        /// </summary>
        VideoQualityAnalysis = 2,

        /// <summary>
        /// audio quality analysis
        /// </summary>
        AudioQualityAnalysis = 3,

        /// <summary>
        /// Format specific analysis
        /// </summary>
        FormatSpecificAnalysis = 4
    }
}
