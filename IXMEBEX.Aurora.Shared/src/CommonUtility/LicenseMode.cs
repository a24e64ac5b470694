namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// Holds the information of the License mode
    /// </summary>
    public enum LicenseMode
    {
        /// <summary>
        /// type Lite
        /// </summary>
        Lite = 1,

        /// <summary>
        /// type Pro
        /// </summary>
        Pro = 2,

        /// <summary>
        /// type ProPlus
        /// </summary>
        ProPlus = 4
    }
}
