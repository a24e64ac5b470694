/*
 * Supplies a fixed, in-memory licence whose feature values come only from the product type
 * detected at construction, with no licence file or server involved. The constructor fills one
 * string dictionary from the first matching product check, and every getter reads from it through
 * GetFeature. The getters then parse the text: to DateTime for expiry fields, to int or uint for
 * counts, or compare it with "On" for flags. Lifecycle members such as activation, validation,
 * deactivation and floating-licence release report success without consulting any state. Because
 * the dictionary is filled only in the constructor and never changed afterwards, results stay the
 * same for the life of an instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Product;
using AuroraLicence.Properties;

namespace IXMEBEX.Licence
{
    /// <summary>
    /// Implements ILicense entirely from the featuresDict populated in the constructor, so callers
    /// get the same feature answers as from any other ILicense source.
    /// </summary>
    public class AWSMarketPlaceLicense : ILicense
    {
        /// <summary>
        /// Value tokens stored in featuresDict: "On"/"Off" for flags, numeric strings for counts,
        /// the INDEFINITE_DATE_TIME text for expiry fields, and the Pro/Std tier text.
        /// </summary>
        private const string ON = "On";
        private const string OFF = "Off";
        private const string INDEFINITE_DATE_TIME = "9999-12-31 00:00:00";
        private const string DEFAULT_VU_COUNT = "1";
        private const string COUNT_ZERO = "0";
        private const string COUNT_ONE = "1";
        private const string COUNT_FIVE_HUNDRED = "500";
        private const string INDEFINITE_COUNT = "99";
        private const string PRO = "Pro";
        private const string STD = "Std";
        /// <summary>
        /// Feature names are used verbatim as dictionary keys, including the parenthesised hint
        /// text, and the default Dictionary comparer is ordinal and case-sensitive, so callers must
        /// pass exactly these strings.
        /// </summary>
        private const string FEATURE_CANOPUS = "Canopus (Enter On or Off)";
        private const string FEATURE_COMPRIMATO_GPU = "Comprimato GPU (Enter On or Off)";
        private const string FEATURE_HEVC = "HEVC (Enter On or Off)";
        private const string FEATURE_RESULT_ANALYTICS = "Result Analytics";
        private const string FEATURE_DOLBY = "Dolby (Enter On or Off)";

        private const string FEATURE_EXPIRE_ON = "Expire On";
        private const string FEATURE_UPDATES_EXPIRE_ON = "Updates Expire On";
        private const string FEATURE_VU_COUNT = "VU Count";
        private const string FEATURE_HARDING_FPA = "Harding FPA";
        private const string FEATURE_HARDING_FPA_4K = "Harding FPA 4K";
        private const string FEATURE_AUTOFIX_CORRECTION_COUNT = "AutoFixCorrectionCount";
        private const string FEATURE_PVQ = "PVQ";
        private const string FEATURE_TEKMOS = "TekMOS";
        private const string FEATURE_AUTOFIX_EXPIRE_ON = "AutoFixExpireOn";
        private const string FEATURE_DOLBY_E = "Dolby E (Enter On or Off)";
        private const string FEATURE_MXF_AS11 = "MXF-AS11 (Enter On or Off)";
        private const string FEATURE_METAGLUE = "Metaglue (Enter On or Off)";
        private const string FEATURE_MXF_AS10 = "MXF-AS10 (Enter On or Off)";
        private const string FEATURE_VU_SKU = "VU SKU (Enter Pro or Std)";

        /// <summary>
        /// Maps each feature name to its raw string value; written only in the constructor and read
        /// only through GetFeature.
        /// </summary>
        private Dictionary<string, string> featuresDict = new Dictionary<string, string>();

        /// <summary>
        /// Selects exactly one branch from the product type and adds all nineteen keys for it; if
        /// no check matches, the dictionary stays empty and every GetFeature call returns false
        /// with a "not available" message.
        /// </summary>
        public AWSMarketPlaceLicense()
        {
            // Each branch logs which licence profile is loaded before adding keys; Add would throw
            // on a duplicate key, so each name must appear once per branch.
            if (ProductInfo.Instance.IsProductTypeAuroraFileQCPro())
            {
                EventLogger.WriteToEventLog("Loading license for Aurora File QC Pro", 
                    "Licence", EventLogEntryType.Information, Resource.EventViewerFolder);
                featuresDict.Add(FEATURE_CANOPUS, OFF);
                featuresDict.Add(FEATURE_COMPRIMATO_GPU, OFF);
                featuresDict.Add(FEATURE_HEVC, OFF);
                featuresDict.Add(FEATURE_RESULT_ANALYTICS, ON);
                featuresDict.Add(FEATURE_DOLBY, ON);
                // Expiry fields use INDEFINITE_DATE_TIME, which GetExpireDate and
                // GetUpdateExpireDate later parse with Convert.ToDateTime.
                featuresDict.Add(FEATURE_EXPIRE_ON, INDEFINITE_DATE_TIME);
                featuresDict.Add(FEATURE_UPDATES_EXPIRE_ON, INDEFINITE_DATE_TIME);
                featuresDict.Add(FEATURE_VU_COUNT, DEFAULT_VU_COUNT);
                featuresDict.Add(FEATURE_HARDING_FPA, COUNT_ZERO);
                featuresDict.Add(FEATURE_HARDING_FPA_4K, COUNT_ZERO);
                featuresDict.Add(FEATURE_AUTOFIX_CORRECTION_COUNT, COUNT_ZERO);
                featuresDict.Add(FEATURE_PVQ, COUNT_ZERO);
                featuresDict.Add(FEATURE_TEKMOS, COUNT_ZERO);
                featuresDict.Add(FEATURE_AUTOFIX_EXPIRE_ON, INDEFINITE_DATE_TIME);
                featuresDict.Add(FEATURE_DOLBY_E, OFF);
                featuresDict.Add(FEATURE_MXF_AS11, OFF);
                featuresDict.Add(FEATURE_METAGLUE, OFF);
                featuresDict.Add(FEATURE_MXF_AS10, OFF);
                featuresDict.Add(FEATURE_VU_SKU, PRO);
            }
            else if (ProductInfo.Instance.IsProductTypeAuroraFileQCProPlus())
            {
                EventLogger.WriteToEventLog("Loading license for Aurora File QC Pro Plus",
                    "Licence", EventLogEntryType.Information, Resource.EventViewerFolder);
                featuresDict.Add(FEATURE_CANOPUS, ON);
                featuresDict.Add(FEATURE_COMPRIMATO_GPU, ON);
                featuresDict.Add(FEATURE_HEVC, ON);
                featuresDict.Add(FEATURE_RESULT_ANALYTICS, ON);
                featuresDict.Add(FEATURE_DOLBY, ON);
                featuresDict.Add(FEATURE_EXPIRE_ON, INDEFINITE_DATE_TIME);
                featuresDict.Add(FEATURE_UPDATES_EXPIRE_ON, INDEFINITE_DATE_TIME);
                featuresDict.Add(FEATURE_VU_COUNT, DEFAULT_VU_COUNT);
                featuresDict.Add(FEATURE_HARDING_FPA, COUNT_ZERO);
                featuresDict.Add(FEATURE_HARDING_FPA_4K, COUNT_ZERO);
                featuresDict.Add(FEATURE_AUTOFIX_CORRECTION_COUNT, COUNT_ZERO);
                // PVQ and TekMOS reuse DEFAULT_VU_COUNT here, so this profile reports one unit of
                // each where the first profile reports zero.
                featuresDict.Add(FEATURE_PVQ, DEFAULT_VU_COUNT);
                featuresDict.Add(FEATURE_TEKMOS, DEFAULT_VU_COUNT);
                featuresDict.Add(FEATURE_AUTOFIX_EXPIRE_ON, INDEFINITE_DATE_TIME);
                featuresDict.Add(FEATURE_DOLBY_E, OFF);
                featuresDict.Add(FEATURE_MXF_AS11, OFF);
                featuresDict.Add(FEATURE_METAGLUE, OFF);
                featuresDict.Add(FEATURE_MXF_AS10, OFF);
                featuresDict.Add(FEATURE_VU_SKU, PRO);
            }
            else if (ProductInfo.Instance.IsProductTypeAuroraTelestreamCloud())
            {
                EventLogger.WriteToEventLog("Loading license for Aurora Telestream Cloud",
                    "Licence", EventLogEntryType.Information, Resource.EventViewerFolder);
                featuresDict.Add(FEATURE_CANOPUS, ON);
                featuresDict.Add(FEATURE_COMPRIMATO_GPU, ON);
                featuresDict.Add(FEATURE_HEVC, ON);
                featuresDict.Add(FEATURE_RESULT_ANALYTICS, ON);
                featuresDict.Add(FEATURE_DOLBY, ON);
                featuresDict.Add(FEATURE_EXPIRE_ON, INDEFINITE_DATE_TIME);
                featuresDict.Add(FEATURE_UPDATES_EXPIRE_ON, INDEFINITE_DATE_TIME);
                // This profile sets every count key to COUNT_FIVE_HUNDRED, so GetVUCount,
                // GetHardingFPAUnitsCount, GetPVQCount and the others each return 500.
                featuresDict.Add(FEATURE_VU_COUNT, COUNT_FIVE_HUNDRED);
                featuresDict.Add(FEATURE_HARDING_FPA, COUNT_FIVE_HUNDRED);
                featuresDict.Add(FEATURE_HARDING_FPA_4K, COUNT_FIVE_HUNDRED);
                featuresDict.Add(FEATURE_AUTOFIX_CORRECTION_COUNT, COUNT_FIVE_HUNDRED);
                featuresDict.Add(FEATURE_PVQ, COUNT_FIVE_HUNDRED);
                featuresDict.Add(FEATURE_TEKMOS, COUNT_FIVE_HUNDRED);
                featuresDict.Add(FEATURE_AUTOFIX_EXPIRE_ON, INDEFINITE_DATE_TIME);
                featuresDict.Add(FEATURE_DOLBY_E, OFF);
                featuresDict.Add(FEATURE_MXF_AS11, ON);
                featuresDict.Add(FEATURE_METAGLUE, OFF);
                featuresDict.Add(FEATURE_MXF_AS10, ON);
                featuresDict.Add(FEATURE_VU_SKU, PRO);
            }
        }

        /// <summary>
        /// Ignores the floating-licence arguments and reports success, because no engine needs
        /// starting when features come from the dictionary.
        /// </summary>
        public bool InitLicenceEngine(bool isFloatingLicenceInUse, string floatingLicenseServerIP, string floatingLicenseServerPort)
        {
            return true;
        }

        /// <summary>
        /// Reports the licence as activated regardless of licInfo, with an empty message.
        /// </summary>
        public LicenceActivationType Activate(string licInfo, out string outMessage)
        {
            outMessage = String.Empty;
            return LicenceActivationType.LIC_ACTIVATED;
        }

        /// <summary>
        /// Always reports a valid licence with an empty message.
        /// </summary>
        public Boolean IsValidLicence(out string outMessage)
        {
            outMessage = String.Empty;
            return true;
        }

        /// <summary>
        /// Sets expDate and returns true only when the key exists and its text parses; otherwise it
        /// returns false and sets expDate to a fixed fallback date.
        /// </summary>
        public bool GetExpireDate(ref DateTime expDate, out string outMessage)
        {
            outMessage = String.Empty;
            bool retVal = false;
            string outVal = String.Empty;

            // GetFeature fills outMessage on a missing key, so a lookup failure's message reaches
            // the caller unchanged through the else branch.
            if (GetFeature(FEATURE_EXPIRE_ON, out outVal, out outMessage))
            {
                try
                {
                    // Convert.ToDateTime uses the current culture; a parse failure is caught and
                    // its exception message replaces outMessage.
                    expDate = Convert.ToDateTime(outVal);
                    retVal = true;
                }
                catch (Exception ex)
                {
                    retVal = false;
                    expDate = new DateTime(1900, 1, 1);
                    outMessage = ex.Message;
                }
            }
            else
            {
                retVal = false;
                expDate = new DateTime(1900, 1, 1);
            }

            return retVal;
        }

        /// <summary>
        /// Central lookup used by every getter: returns true with the stored value, or false with
        /// outVal empty and outMessage naming the missing feature.
        /// </summary>
        public bool GetFeature(string featureName, out string outVal, out string outMessage)
        {
            bool isValid = false;
            outMessage = String.Empty;
            outVal = String.Empty;

            // TryGetValue throws ArgumentNullException for a null featureName; the catch turns
            // that into a false result with the exception text appended to the message.
            try
            {
                string featureVal;
                if (featuresDict.TryGetValue(featureName, out featureVal))
                {
                    outVal = featureVal;
                    isValid = true;
                }
                else
                {
                    outMessage = "License not available for feature '" + featureName + "'.";
                    isValid = false;
                }
            }
            catch (Exception ex)
            {
                outMessage = "License not available for feature '" + featureName + "'. " + ex.Message;
                isValid = false;
            }
            return isValid;
        }

        /// <summary>
        /// Returns the parsed VU count, or 0 when the key is missing or the text is not a valid
        /// Int32; in the second case outMessage holds the parse error.
        /// </summary>
        public int GetVUCount(out string outMessage)
        {
            outMessage = String.Empty;
            int ret = 0;
            string vuCountVal = String.Empty;
            if (GetFeature(FEATURE_VU_COUNT, out vuCountVal, out outMessage))
            {
                try
                {
                    ret = Convert.ToInt32(vuCountVal);
                }
                catch (Exception ex)
                {
                    ret = 0;
                    outMessage = ex.Message;
                }
            }
            return ret;
        }

        /// <summary>
        /// Unlike GetExpireDate this returns the date directly; the fixed fallback date doubles as
        /// the failure signal, so callers must compare against it or check outMessage.
        /// </summary>
        public DateTime GetUpdateExpireDate(out string outMessage)
        {
            outMessage = String.Empty;
            string expDtStr = String.Empty;
            DateTime retVal = new DateTime(1900, 1, 1);

            if (GetFeature(FEATURE_UPDATES_EXPIRE_ON, out expDtStr, out outMessage))
            {
                try
                {
                    retVal = Convert.ToDateTime(expDtStr);
                }
                catch (Exception ex)
                {
                    retVal = new DateTime(1900, 1, 1);
                    outMessage = ex.Message;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reports no message, so a missing key and a value of "0" both give 0.
        /// </summary>
        public int GetHardingFPAUnitsCount()
        {
            int ret = 0;
            string isHardingFPAUnitsCount = String.Empty, outMessage = String.Empty;
            if (GetFeature(FEATURE_HARDING_FPA, out isHardingFPAUnitsCount, out outMessage))
            {
                try
                {
                    // Convert.ToInt32 throws on non-numeric or out-of-range text; the catch maps
                    // either case to 0.
                    ret = Convert.ToInt32(isHardingFPAUnitsCount);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same pattern as GetHardingFPAUnitsCount but reads the separate 4K key.
        /// </summary>
        public int GetHardingFPA4KUnitsCount()
        {
            int ret = 0;
            string isHardingFPA4KUnitsType = String.Empty, outMessage = String.Empty;
            if (GetFeature(FEATURE_HARDING_FPA_4K, out isHardingFPA4KUnitsType, out outMessage))
            {
                try
                {
                    ret = Convert.ToInt32(isHardingFPA4KUnitsType);
                }
                catch (Exception)
                {
                    ret = 0;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the raw flag text ("On"/"Off") instead of a bool; an empty string means the key
        /// was missing and outMessage explains why.
        /// </summary>
        public string GetStdDolbyEProcessing(out string outMessage)
        {
            outMessage = String.Empty;
            string isStdDolbyEProcessing = String.Empty;
            GetFeature(FEATURE_DOLBY_E, out isStdDolbyEProcessing, out outMessage);
            return isStdDolbyEProcessing;
        }

        /// <summary>
        /// Returns the MXF-AS11 flag text and falls back to the Metaglue key only when the MXF-AS11
        /// lookup fails.
        /// </summary>
        public string GetStdMetaglueProcessing(out string outMessage)
        {
            outMessage = String.Empty;
            string isStdMetaglueProcessing = String.Empty;
            // The second GetFeature call overwrites both isStdMetaglueProcessing and outMessage,
            // so on fallback the caller sees only the Metaglue result.
            if (!GetFeature(FEATURE_MXF_AS11, out isStdMetaglueProcessing, out outMessage))
            {
                GetFeature(FEATURE_METAGLUE, out isStdMetaglueProcessing, out outMessage);
            }
            return isStdMetaglueProcessing;
        }

        /// <summary>
        /// Returns true only for the text "On" in any letter case; "Off", a missing key or any
        /// other text gives false.
        /// </summary>
        public bool GetAS10Enabled(out string outMessage)
        {
            outMessage = String.Empty;
            string isAS10Enabled = String.Empty;
            bool ret = false;
            GetFeature(FEATURE_MXF_AS10, out isAS10Enabled, out outMessage);
            // The IsNullOrEmpty guard covers the missing-key case, where GetFeature leaves the
            // value as String.Empty.
            if (!String.IsNullOrEmpty(isAS10Enabled) && isAS10Enabled.Equals(ON, StringComparison.OrdinalIgnoreCase))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Returns the tier text, either PRO or STD; every constructor branch stores PRO.
        /// </summary>
        public string GetVUSKU(out string outMessage)
        {
            outMessage = String.Empty;
            string isVUSKU = String.Empty;
            GetFeature(FEATURE_VU_SKU, out isVUSKU, out outMessage);
            return isVUSKU;
        }

        /// <summary>
        /// The same "On" test, case-insensitive, applied to the Canopus key; the flag getters below
        /// follow the same pattern and differ only in the key they read.
        /// </summary>
        public bool GetCanopusEnabled(out string outMessage)
        {
            outMessage = String.Empty;
            string isCanopus = String.Empty;
            bool ret = false;
            GetFeature(FEATURE_CANOPUS, out isCanopus, out outMessage);
            if (!String.IsNullOrEmpty(isCanopus) && isCanopus.Equals(ON, StringComparison.OrdinalIgnoreCase))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Reads the FEATURE_COMPRIMATO_GPU key, so the J2K GPU flag is driven by that feature
        /// name.
        /// </summary>
        public bool GetJ2KGPUEnabled(out string outMessage)
        {
            outMessage = String.Empty;
            string isCompGPU = String.Empty;
            bool ret = false;
            GetFeature(FEATURE_COMPRIMATO_GPU, out isCompGPU, out outMessage);
            if (!String.IsNullOrEmpty(isCompGPU) && isCompGPU.Equals(ON, StringComparison.OrdinalIgnoreCase))
            {
                ret = true;
            }
            return ret;
        }

        public bool GetHEVCEnabled(out string outMessage)
        {
            outMessage = String.Empty;
            string isHEVC = String.Empty;
            bool ret = false;
            GetFeature(FEATURE_HEVC, out isHEVC, out outMessage);
            if (!String.IsNullOrEmpty(isHEVC) && isHEVC.Equals(ON, StringComparison.OrdinalIgnoreCase))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Result comparison is reported from the FEATURE_RESULT_ANALYTICS key; every constructor
        /// branch sets it to ON.
        /// </summary>
        public bool GetResultComparisonEnabled(out string outMessage)
        {
            outMessage = String.Empty;
            string isCompare = String.Empty;
            bool ret = false;
            GetFeature(FEATURE_RESULT_ANALYTICS, out isCompare, out outMessage);
            if (!String.IsNullOrEmpty(isCompare) && isCompare.Equals(ON, StringComparison.OrdinalIgnoreCase))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Reports success without changing featuresDict, so features stay available after
        /// deactivation.
        /// </summary>
        public bool DeactivateLicence(bool isOnLine, out string outMessage)
        {
            outMessage = String.Empty;
            return true;
        }

        /// <summary>
        /// Returns true without writing anything to actReqFilePath.
        /// </summary>
        public Boolean GetActivationRequest(string licKey, string actReqFilePath, out String outMessage)
        {
            outMessage = String.Empty;
            return true;
        }

        /// <summary>
        /// Reports the licence as activated and hands back an empty key.
        /// </summary>
        public LicenceActivationType GetLicInfo(out string licKey)
        {
            licKey = String.Empty;
            return LicenceActivationType.LIC_ACTIVATED;
        }

        /// <summary>
        /// The bare catch keeps ret at 0 and leaves outMessage empty, so a non-numeric or negative
        /// value cannot be told apart from "0".
        /// </summary>
        public uint GetAutoFixCorrectionCount(out string outMessage)
        {
            outMessage = String.Empty;
            uint ret = 0;
            string autoFixCorrectionCount = String.Empty;
            if (GetFeature(FEATURE_AUTOFIX_CORRECTION_COUNT, out autoFixCorrectionCount,
                out outMessage))
            {
                try
                {
                    // Convert.ToUInt32 rejects negative text with an OverflowException, which the
                    // catch swallows.
                    ret = Convert.ToUInt32(autoFixCorrectionCount);
                }
                catch
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// Same parsing and failure handling as GetAutoFixCorrectionCount, reading the PVQ key.
        /// </summary>
        public uint GetPVQCount(out string outMessage)
        {
            outMessage = String.Empty;
            uint ret = 0;
            string pvq = String.Empty;
            if (GetFeature(FEATURE_PVQ, out pvq, out outMessage))
            {
                try
                {
                    ret = Convert.ToUInt32(pvq);
                }
                catch
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// Same pattern for the TekMOS key; with the second constructor profile this returns 1.
        /// </summary>
        public uint GetTekMOSCount(out string outMessage)
        {
            outMessage = String.Empty;
            uint ret = 0;
            string tekMOS = String.Empty;
            if (GetFeature(FEATURE_TEKMOS, out tekMOS, out outMessage))
            {
                try
                {
                    ret = Convert.ToUInt32(tekMOS);
                }
                catch
                {
                }
            }
            return ret;
        }

        /// <summary>
        /// Reports success; nothing is held that needs releasing.
        /// </summary>
        public bool ReleaseFloatingLicense(out string outMessage)
        {
            outMessage = String.Empty;
            return true;
        }

        /// <summary>
        /// Returns true only when the FEATURE_DOLBY value equals "On" ignoring case; all three
        /// constructor branches set it to ON.
        /// </summary>
        public bool GetDolbyEnabled(out string outMessage)
        {
            outMessage = String.Empty;
            string isDolby = String.Empty;
            bool ret = false;
            GetFeature(FEATURE_DOLBY, out isDolby, out outMessage);
            if (!String.IsNullOrEmpty(isDolby) && isDolby.Equals(ON, StringComparison.OrdinalIgnoreCase))
            {
                ret = true;
            }
            return ret;
        }
    }
}
