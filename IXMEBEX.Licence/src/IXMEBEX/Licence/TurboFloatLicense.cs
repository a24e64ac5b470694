using System;
using System.Diagnostics;
using AuroraLicence.Properties;
using IXMEBEX.Aurora.Shared.Errors;
using wyDay.TF;

namespace IXMEBEX.Licence
{
    /// <summary>
    /// Floating licence checks of CommonLicence: a feature is available only while this
    /// machine holds a lease from the floating licence server.
    /// </summary>
    public static class TurboFloatLicense
    {
        /// <summary>
        /// LIC_LEASE_AVAILABLE while a lease is held, LIC_LEASE_EXPIRED without one and
        /// LIC_ACT_FAILED when the engine cannot answer.
        /// </summary>
        public static LicenceActivationType GetLicenceStatus(TurboFloat tf)
        {
            try
            {
                return tf.HasLease() ? LicenceActivationType.LIC_LEASE_AVAILABLE : LicenceActivationType.LIC_LEASE_EXPIRED;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("TurboFloatLicense->GetLicenceStatus failed msg: " + ex.Message, "Common Licence", EventLogEntryType.Error, Resource.EventViewerFolder);
                return LicenceActivationType.LIC_ACT_FAILED;
            }
        }

        /// <summary>
        /// The floating licence is valid only while a lease is held.
        /// </summary>
        public static bool IsValidLicense(TurboFloat tf)
        {
            return GetLicenceStatus(tf) == LicenceActivationType.LIC_LEASE_AVAILABLE;
        }

        /// <summary>
        /// Reads a feature of the leased licence; false with a message when there is no lease
        /// or the feature cannot be read.
        /// </summary>
        public static bool GetFeature(TurboFloat tf, string featureName, out string outVal, out string outMessage)
        {
            outVal = string.Empty;
            outMessage = string.Empty;
            if (!IsValidLicense(tf))
            {
                outMessage = "No floating licence lease";
                return false;
            }
            try
            {
                outVal = tf.GetFeatureValue(featureName);
                return true;
            }
            catch (Exception ex)
            {
                outVal = string.Empty;
                outMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Gives the held lease back to the server; false when none was held or the server
        /// refused.
        /// </summary>
        public static bool ReleaseLicense(TurboFloat tf)
        {
            if (!IsValidLicense(tf))
            {
                return false;
            }
            try
            {
                tf.DropLease();
                return true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("TurboFloatLicense->ReleaseLicense failed msg: " + ex.Message, "Common Licence", EventLogEntryType.Error, Resource.EventViewerFolder);
                return false;
            }
        }
    }
}
