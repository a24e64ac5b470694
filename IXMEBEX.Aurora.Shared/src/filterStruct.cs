namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// One rule for files a watch folder ignores. A file name matches when it fits every
    /// criterion that is not empty; the comparison ignores case.
    /// </summary>
    public struct filterStruct
    {
        /// <summary>
        /// text the file name ends with, or empty
        /// </summary>
        public string endsWith;

        /// <summary>
        /// text the file name starts with, or empty
        /// </summary>
        public string startsWith;

        /// <summary>
        /// text the file name contains, or empty
        /// </summary>
        public string contains;
    }
}
