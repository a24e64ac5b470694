namespace IXMEBEX.Aurora.Data.Contracts.Common.Constants
{
    /// <summary>
    /// The resource types of the custom report resources (tbl_CustomResourceFiles.ResourceType)
    /// beside the results stylesheets, which are stored as "Results.xsl".
    /// </summary>
    public static class CustomReportResourceTypes
    {
        public const string CustomReportResourceTypeCss = "Results.css";
    }
}
