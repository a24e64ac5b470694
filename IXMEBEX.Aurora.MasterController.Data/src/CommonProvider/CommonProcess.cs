using System;

namespace IXMEBEX.Aurora.MasterController.Data.CommonProvider
{
    /// <summary>
    /// Master-wide settings.
    /// </summary>
    public class CommonProcess
    {
        private static CommonProcess instance;

        public static CommonProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CommonProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Whether result comparison also compares the jobs' audio fingerprints (setting
        /// AnalyticsCompareFingerprintsEnabled; off when it is not stored).
        /// </summary>
        public bool GetAnalyticsCompareFingerprintsEnabled()
        {
            bool enabled;
            return bool.TryParse(SqlHelper.GetSetting("AnalyticsCompareFingerprintsEnabled"), out enabled) && enabled;
        }
    }
}
