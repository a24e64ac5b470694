/*
 * Carries an extended license status message as a WCF data contract with fourteen required
 * members, ordered 0 through 13, whose XML namespace comes from the CLR namespace. A message must
 * supply every element in this sequence, or deserialization fails.
 */
using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Wcf.LicenseStatusZalrotor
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

        /// <summary>
        /// Placed at Order 3, this member pushes HardingFPANum to 4 and LicenseSKU to 5, so the
        /// element sequence differs from the five-field contracts even where the names match.
        /// </summary>
        [DataMember(Name = "HardingFPA4KNum", IsRequired = true, Order = 3)]
        public int hardingFPA4KNum;

        [DataMember(Name = "HardingFPANum", IsRequired = true, Order = 4)]
        public int hardingFPANum;

        [DataMember(Name = "LicenseSKU", IsRequired = true, Order = 5)]
        public string licenseSKU;

        [DataMember(Name = "CoresPerVU", IsRequired = true, Order = 6)]
        public int coresPerVU;

        [DataMember(Name = "GPUsAvailable", IsRequired = true, Order = 7)]
        public int gpusAvailable;

        /// <summary>
        /// These wire names contain hyphens, which are valid in XML element names but not in C#
        /// identifiers, so the Name property maps them onto these fields.
        /// </summary>
        [DataMember(Name = "MXFAS-11", IsRequired = true, Order = 8)]
        public string mxfAS11;

        [DataMember(Name = "MXFAS-10", IsRequired = true, Order = 9)]
        public string mxfAS10;

        [DataMember(Name = "AutoFixCorrection", IsRequired = true, Order = 10)]
        public int autoFixCorrection;

        [DataMember(Name = "PVQ", IsRequired = true, Order = 11)]
        public int pvq;

        [DataMember(Name = "TEKMOS", IsRequired = true, Order = 12)]
        public int tekmos;

        [DataMember(Name = "Dolby", IsRequired = true, Order = 13)]
        public string dolby;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field at its default: null strings and zero integers.
        /// </summary>
        public LicenseStatusInfo()
        {
        }
        #endregion
    }
    #endregion
}
