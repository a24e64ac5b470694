/*
 * Declares the TurboActivate result, flag and trial-status types and the trial callback delegate.
 */
using System;

namespace wyDay.TurboActivate
{
    public enum IsGenuineResult
    {
        Genuine = 0,
        GenuineFeaturesChanged = 1,
        NotGenuine = 2,
        NotGenuineInVM = 3,
        InternetError = 4,
    }

    [Flags]
    public enum TA_DateCheckFlags : uint
    {
        TA_HAS_NOT_EXPIRED = 1,
    }

    /// <summary>
    /// Bit values that can be OR-combined; 8 is skipped, and for example TA_USER |
    /// TA_VERIFIED_TRIAL gives 34.
    /// </summary>
    [Flags]
    public enum TA_Flags : uint
    {
        TA_SYSTEM = 1,
        TA_USER = 2,
        TA_DISALLOW_VM = 4,
        TA_UNVERIFIED_TRIAL = 16,
        TA_VERIFIED_TRIAL = 32,
    }

    public enum TA_TrialStatus : uint
    {
        TA_CB_EXPIRED = 0,
        TA_CB_EXPIRED_FRAUD = 1,
    }

    public delegate void TrialCallbackHandler(object sender, StatusArgs e);
}
