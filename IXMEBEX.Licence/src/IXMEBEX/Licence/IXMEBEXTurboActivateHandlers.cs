/*
 * Declares the licence state enums and the ILicense contract for a licensing engine. The engine is
 * set up through InitLicenceEngine, then queried for activation, validity, expiry and per-feature
 * values. Most calls also return a text message through an out parameter.
 */
using System;
using wyDay.TurboActivate;
using wyDay.TF;

namespace IXMEBEX.Licence
{
    #region LicenceActivationType
    /// <summary>
    /// Overall licence state returned by Activate and GetLicInfo. LIC_ACT_FAILED is 0, so it is
    /// also default(LicenceActivationType).
    /// </summary>
    public enum LicenceActivationType
    {
        LIC_ACT_FAILED = 0,
        LIC_NOT_ACTIVATED = 1,
        LIC_WAIT_ACT = 2,
        LIC_ACTIVATED = 3,
        LIC_TRIAL = 4,
        LIC_LEASE_AVAILABLE = 5,
        LIC_LEASE_EXPIRED = 6,
        LIC_LEASE_TRIAL = 7,
        LIC_WAIT_LEASE_REQUEST = 8,
    }
    #endregion

    #region TurboFloatLicenceStatus
    /// <summary>
    /// The lease states share names with LicenceActivationType but not values. For example,
    /// LIC_LEASE_AVAILABLE is 0 here and 5 there, so convert between the two enums by name, not by
    /// casting.
    /// </summary>
    public enum TurboFloatLicenceStatus
    {
        LIC_LEASE_AVAILABLE = 0,
        LIC_LEASE_EXPIRED = 1,
        LIC_WAIT_LEASE_REQUEST = 2,
        LIC_LEASE_TRIAL = 3,
    }
    #endregion

    #region ILicense

    public interface ILicense
    {
        bool InitLicenceEngine(bool isFloatingLicenceInUse, string floatingLicenseServerIP, string floatingLicenseServerPort);
        LicenceActivationType Activate(string licInfo, out string outMessage);
        bool IsValidLicence(out string outMessage);
        /// <summary>
        /// expDate is passed by ref, so the caller must assign it before the call.
        /// </summary>
        bool GetExpireDate(ref DateTime expDate, out string outMessage);
        bool GetFeature(string featureName, out string outVal, out string outMessage);
        int GetVUCount(out string outMessage);
        DateTime GetUpdateExpireDate(out string outMessage);
        int GetHardingFPAUnitsCount();
        int GetHardingFPA4KUnitsCount();
        string GetStdDolbyEProcessing(out string outMessage);
        string GetStdMetaglueProcessing(out string outMessage);
        bool GetAS10Enabled(out string outMessage);
        string GetVUSKU(out string outMessage);
        bool GetCanopusEnabled(out string outMessage);
        bool GetJ2KGPUEnabled(out string outMessage);
        bool GetHEVCEnabled(out string outMessage);
        bool GetResultComparisonEnabled(out string outMessage);
        bool DeactivateLicence(bool isOnLine, out string outMessage);
        bool GetActivationRequest(string licKey, string actReqFilePath, out string outMessage);
        LicenceActivationType GetLicInfo(out string licKey);
        uint GetAutoFixCorrectionCount(out string outMessage);
        uint GetPVQCount(out string outMessage);
        uint GetTekMOSCount(out string outMessage);
        bool ReleaseFloatingLicense(out string outMessage);        
        bool GetDolbyEnabled(out string outMessage);
    }
    #endregion       
}
