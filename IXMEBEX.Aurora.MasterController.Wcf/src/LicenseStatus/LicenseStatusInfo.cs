/*
 * Describes the license status message as a WCF data contract: five public fields are written
 * under the element names set in their DataMember attributes, sorted by Order, inside the fixed
 * namespace given on the class.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Wcf.LicenseStatus
{
    #region Class LicenseStatusInfo
    [DataContract(Namespace = "http://apiservice.example/aurora/apiservice/2009/01", Name = "LicenseStatusInfo")]
    public class LicenseStatusInfo
    {
        #region Public vars
        /// <summary>
        /// IsRequired makes deserialization fail when this element is absent, and the same holds
        /// for the other four members.
        /// </summary>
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
