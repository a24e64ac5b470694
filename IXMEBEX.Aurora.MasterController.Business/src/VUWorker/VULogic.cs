using System;
using System.Linq;
using System.Configuration;

using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.VUWorker
{
    class VULogic
    {

        /// <summary>
        /// Created on first access and reused for every later call.
        /// </summary>
        private static VULogic instance = null;
        private VULogic()
        {
        }
        public static VULogic Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new VULogic();
                }
                return instance;
            }
        }

        /// <summary>
        /// Checks if the "UseFloatingLicense" flag is enabled or not.
        /// </summary>
        /// <returns>"UseFloatingLicense" Flag</returns>
        public bool IsFloatingLicenceInUse()
        {
            bool isFloatingLicenceInUse = false;
            // A missing key gives null, which counts as disabled.
            string useFloatingLicense = ConfigurationManager.AppSettings["UseFloatingLicense"];
            if (!string.IsNullOrEmpty(useFloatingLicense))
            {
                // Trimmed and upper-cased, so " true " and "True" enable it. Any other text, such
                // as "1" or "yes", leaves it disabled.
                if ("TRUE".Equals(useFloatingLicense.Trim().ToUpper()))
                {
                    isFloatingLicenceInUse = true;
                }
            }
            return isFloatingLicenceInUse;
        }

        /// <summary>
        /// Gets the license server IP from the config
        /// </summary>
        /// <returns>string - license server IP</returns>
        public string GetFloatingLicenseServerIP()
        {
            // Returned as stored, or null when the key is absent.
            string floatingLicenseServerIP = ConfigurationManager.AppSettings["FloatingLicenseServerIP"];
            return floatingLicenseServerIP;
        }

        /// <summary>
        /// Gets the license server port from the config
        /// </summary>
        /// <returns>string - license server port</returns>
        public string GetFloatingLicenseServerPort()
        {
            // This reads the key "FloatingSiteLicenseServerPort". The value is not parsed, and it
            // is null when the key is absent.
            string floatingSiteLicenseServerPort = ConfigurationManager.AppSettings["FloatingSiteLicenseServerPort"];
            return floatingSiteLicenseServerPort;
        }
    }
}
