/*
 * Works out whether the licence edition is Pro or Standard by asking remote verifiers and exposes
 * it as a short text label. The constructor gets the licence verification units from CommonService
 * and connects to each one's URL as an IVerifier over .NET Remoting. The first verifier that
 * answers sets the edition from its SKU string. GetLicType reads that stored value later.
 */
using System;

using System.Runtime.Remoting;

using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    public class TemplateSKUVerTestsValidator
    {
        private SKUType SkuType;
        // public methods
        public bool IsTestExcluded(string test_id, string extra)
        {
          return false;
        }
        string[] std_lic_exceptions = new string[] { "2009", "3022", "3023", "3030", "3031", "400", "3033", "3034", "4001.002", "4007", "4002.002", "4003", "4004.001", "4004.002", "4005", "4010", "4012", "4014", "4016", "4017", "4018", "4019", "6005", "6003.002", "6003.003", "6003.004", "6003.005", "6003.006", "6003.007", "6003.008", "6003.009", "6003.010", "6003.011", "6003.012" };
        public TemplateSKUVerTestsValidator()
        {
            LicenseVerificationUnit[] loc = CommonService.Instance.GetLicenceVerificationUnits();
            // Start at STD so that an empty unit list, or units that all fail, still leave a
            // defined edition.
            SkuType = SKUType.STD;
            foreach (LicenseVerificationUnit unit in loc)
            {
                try
                {
                    string url = unit.GetURL();
                    object verifier_ref = RemotingServices.Connect(typeof(IVerifier), url);
                    IVerifier verifier = (IVerifier)verifier_ref;
                    if (verifier != null)
                    {
                        string sku = verifier.GetSKUVersion();
                        // The match is case-sensitive: an SKU of "Aurora Pro" gives PRO, while
                        // "aurora pro" or "Standard" gives STD.
                        if ((!sku.Equals(string.Empty)) && sku.IndexOf("Pro") >= 0)
                            SkuType = SKUType.PRO;
                        else
                            SkuType = SKUType.STD;
                        // The first verifier that connects decides the edition, and the remaining
                        // units are not queried.
                        break;
                    }
                }
                catch
                {
                    // A unit that throws resets the edition to STD, and the loop goes on to the
                    // next unit.
                    SkuType = SKUType.STD;
                }
            }
        }

        public string GetLicType
        {
            get
            {
                switch (SkuType)
                {
                    case SKUType.PRO:
                        return "Pro";
                    case SKUType.STD:
                        return "Std";
                    // Reached only if SkuType holds an enum value other than PRO or STD.
                    default:
                        return "Unspecified";
                }
            }
        }
    }
}
