namespace IXMEBEX.Aurora.Shared.Reports
{
    /// <summary>
    /// holds different information types
    /// </summary>
    public enum InformationType
    {
        /// <summary>
        /// holds sequence type
        /// </summary>
        SequenceInformation = 1,

        /// <summary>
        /// holds color info
        /// </summary>
        ColorInformation = 2,

        /// <summary>
        ///holds GOP structure
        /// </summary>
        GOPStructure= 3

    }

   
}
