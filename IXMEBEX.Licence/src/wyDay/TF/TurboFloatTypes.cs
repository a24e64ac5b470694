/*
 * Declares the callback delegate and the flag and status enums used with the TurboFloat lease API.
 */
using System;

namespace wyDay.TF
{
    public delegate void LeaseCallbackHandler(object sender, StatusArgs e);

    [Flags]
    public enum TF_DateCheckFlags : uint
    {
        TF_HAS_NOT_EXPIRED = 1,
    }

    [Flags]
    public enum TF_Flags : uint
    {
        TF_SYSTEM = 1,
        TF_USER = 2,
        TF_REQUEST_OVER_HTTPS = 4,
    }

    /// <summary>
    /// Not marked Flags, so each value stands alone as a single lease status rather than a
    /// combination.
    /// </summary>
    public enum TF_LeaseStatus : uint
    {
        TF_CB_EXPIRED = 0,
        TF_CB_EXPIRED_INET = 1,
        TF_CB_FEATURES_CHANGED = 2,
        TF_CB_LEASE_DROPPED = 3,
        TF_CB_LEASE_DROPPED_SLEEP = 4,
        TF_CB_LEASE_REGAINED = 5,
    }
}
