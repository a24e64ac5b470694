using System;

namespace IXMEBEX.Aurora.Shared.Product
{
    /// <summary>
    /// To Load features based on Product Type
    /// </summary>
    public enum ProductType
    {
        /// <summary>
        /// NORMAL - Normal Mode
        /// </summary>
        AuroraNormal = 0,

        /// <summary>
        /// FILEQC_PRO - For Generic QC
        /// </summary>
        AuroraFileQCPro = 1,

        /// <summary>
        /// Represents a queue system  
        /// </summary>
        AuroraFileQCProPlus = 2,

        /// <summary>
        /// Represents Obratia Cloud specific product 
        /// </summary>
        AuroraObratiaCloud = 3,
    }
}
