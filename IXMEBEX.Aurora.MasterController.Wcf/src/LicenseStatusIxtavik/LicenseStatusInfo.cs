/*
 * Declares a second contract named LicenseStatusInfo with the same five required members in the
 * same order, but with no explicit Namespace, so its XML namespace is derived from the CLR
 * namespace and it does not match the LicenseStatus message on the wire.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Wcf.LicenseStatusIxtavik
{
    #region Class LicenseStatusInfo
    [DataContract(Name = "LicenseStatusInfo")]
    public class LicenseStatusInfo
    {
        #region Public vars
        [DataMember(Name = "LicenseStatus", IsRequired = true, Order = 0)]
        public string licenseStatus;

        [DataMember(Name = "DaysLeft", IsRequired = true, Order = 1)]
        public int daysLeft;

        [DataMember(Name = "VUNum", IsRequired = true, Order = 2)]
        public int VUNum;

        [DataMember(Name = "HardingFPANum", IsRequired = true, Order = 3)]
        public int hardingFPANum;

        [DataMember(Name = "LicenseSKU", IsRequired = true, Order = 4)]
        public string licenseSKU;
        #endregion

        #region Constructors
        public LicenseStatusInfo()
        {
        }
        #endregion
    }
    #endregion
}
