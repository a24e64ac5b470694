/*
 * Works out which edition applies on an EC2 host by reading the product codes in the instance
 * metadata, and keeps a table of per-edition feature flags stored as "True"/"False" strings. A
 * single shared instance is created lazily and validated once. CheckProductValidity calls
 * VerifyProductCode, which sets the product type from the first matching code; if nothing matches,
 * CheckProductValidity falls back to AuroraNormal. LoadFeatures then fills the flag table for that
 * type. Callers read flags through GetFeature and test the edition through the IsProductType
 * methods, and both read the same shared type and table state. Failures at each stage are caught
 * and written to the event log rather than thrown.
 */
using Amazon.EC2;
using Amazon.EC2.Model;
using Amazon.Util;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace IXMEBEX.Aurora.Shared.Product
{
    /// <summary>
    /// Product feature details
    /// </summary>
    public sealed class ProductInfo
    {
        /// <summary>
        /// Holds the one shared object; it stays null until the Instance getter first runs, and
        /// that getter is what fills it.
        /// </summary>
        private static ProductInfo instance = null;

        /// <summary>
        /// Starts at the ProductType default value and is replaced during validation. LoadFeatures
        /// picks its branch from this field, and the IsProductType checks read it through the
        /// property.
        /// </summary>
        private ProductType currentProductType = new ProductType();
        /// <summary>
        /// VerifyProductCode compares this and the next constant case-insensitively against the
        /// metadata codes. A match on this one selects AuroraFileQCPro, and a match on the next
        /// selects AuroraFileQCProPlus.
        /// </summary>
        private const string PRODUCT_CODE_AWS_AURORA_FILE_QC_PRO = "PRODUCT_CODE_PRO_PLACEHOLDER";
        private const string PRODUCT_CODE_AWS_AURORA_FILE_QC_PRO_PLUS = "PRODUCT_CODE_PRO_PLUS_PLACEHOLDER";

        /// <summary>
        /// Maps each feature to bool.TrueString or bool.FalseString. It is filled with
        /// Dictionary.Add, so each loader expects none of its keys to be present yet, and a
        /// repeated key makes Add throw ArgumentException.
        /// </summary>
        Dictionary<Features, string> availableFeature = new Dictionary<Features, string>();

        /// <summary>
        /// Private, so the object is created only by the Instance getter, which also runs the
        /// validation on it.
        /// </summary>
        private ProductInfo()
        {
        }

        /// <summary>
        /// Gets instance of ProductInfo
        /// </summary>
        public static ProductInfo Instance
        {
            get
            {
                // Only the first access creates and validates the object. Later accesses return
                // the same object without reading metadata again, so the edition is fixed for the
                // life of the process unless the setter changes it.
                if (instance == null)
                {
                    instance = new ProductInfo();
                    // A false result still leaves a usable object: CheckProductValidity has
                    // already set AuroraNormal and loaded its flags, so the fallback is marked
                    // only by the log entry below.
                    bool productValidity = instance.CheckProductValidity();

                    if (!productValidity)
                    {
                        EventLogger.WriteToEventLog("Check Product validity failed for AWS, using regular license", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets current product type
        /// </summary>
        public ProductType CurrentProductType
        {
            get
            {
                return this.currentProductType;
            }

            // Changing the type here does not rebuild availableFeature. The IsProductType methods
            // follow the new value, but GetFeature keeps returning the flags loaded for the
            // earlier type.
            set
            {
                this.currentProductType = value;
            }
        }

        /// <summary>
        /// Check product validity based on product code that is registered in AWS during AMI creation
        /// </summary>
        public bool CheckProductValidity()
        {
            EventLogger.WriteToEventLog("Validating product.", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
            bool bReturn = false;

            try
            {
                // Starts as an empty list only so it can be passed by ref. VerifyProductCode
                // overwrites it with whatever the metadata reports, which may be null.
                IEnumerable<string> productCodeEnum = new List<string>();

                {
                    // True only when a known Pro or Pro Plus code was found, and in that case
                    // currentProductType has already been set to the matching edition before this
                    // returns.
                    bReturn = this.VerifyProductCode(ref productCodeEnum);

                    // Every other outcome ends up here: no codes, no known code, or a metadata
                    // failure caught inside VerifyProductCode. So the type always has a defined
                    // edition before LoadFeatures chooses its branch.
                    if (bReturn == false)
                    {
                        EventLogger.WriteToEventLog("Product details set for regular license in Aurora ", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                        currentProductType = ProductType.AuroraNormal;
                    }
                }

                //Load latest available features in the ProductInfo
                LoadFeatures();
            }
            catch (Exception exp)
            {
                // Also catches failures from LoadFeatures. For example, calling this public method
                // a second time on the same object makes Dictionary.Add throw for keys already
                // present. That error is logged, and the verify result is still returned.
                EventLogger.WriteToEventLog("Failed to validate product details : " + exp.ToString(), "ProductInfo", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return bReturn;
        }

        /// <summary>
        /// Checks whether the product is authenticated or not
        /// </summary>
        /// <param name="productCodeEnum">product code enum</param>
        /// <returns>valid product</returns>
        private bool ConfirmProductInstance(ref IEnumerable<string> productCodeEnum)
        {
            // The value returned reflects the last code processed, not any earlier success. For
            // example, with codes A then B, A returns an OwnerId (true) and B throws (false), so
            // the result is false. A null response leaves the previous value unchanged.
            bool bReturn = false;
            try
            {
                EventLogger.WriteToEventLog("Reading instance Id " , "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                // Read from the EC2 instance metadata. A null id skips the EC2 call entirely, and
                // the method returns false.
                string instanceId = EC2InstanceMetadata.InstanceId;
                if (instanceId != null)
                {
                    EventLogger.WriteToEventLog("Instance Id is " + instanceId, "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                    // The client is built for the region reported by the metadata, so the
                    // confirmation request goes to the instance's own region.
                    AmazonEC2Client instanceRegion = new AmazonEC2Client(EC2InstanceMetadata.Region);

                    // A null or empty sequence only writes a log entry and returns false; no
                    // request is sent to EC2.
                    if (productCodeEnum != null && productCodeEnum.Count() > 0)
                    {
                        foreach (string productCode in productCodeEnum)
                        {
                            try
                            {
                                EventLogger.WriteToEventLog("Check with product code " + productCode, "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                                // Asks EC2 whether this product code is attached to this instance.
                                // A response carrying a non-null OwnerId is taken as confirmation;
                                // a null OwnerId counts as not valid.
                                ConfirmProductInstanceResponse response = instanceRegion.ConfirmProductInstance(new ConfirmProductInstanceRequest { InstanceId = instanceId, ProductCode = productCode });

                                if (response != null)
                                {
                                    EventLogger.WriteToEventLog("Response received for product code " + productCode, "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                                    string ownerId = response.OwnerId;

                                    if (ownerId != null)
                                    {
                                        EventLogger.WriteToEventLog("Owner Id " + ownerId, "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                                        bReturn = true;
                                    }
                                    else
                                    {
                                        EventLogger.WriteToEventLog("Owner Id is null. Product is not valid", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                                        bReturn = false;
                                    }
                                }
                                else
                                {
                                    EventLogger.WriteToEventLog("Failed to get response for the product", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                                }
                            }
                            catch(Exception exp)
                            {
                                // This inner catch marks only the current code as failed and lets
                                // the loop go on to the next one. Because each code overwrites the
                                // result, a later success can still turn it back to true.
                                bReturn = false;
                                EventLogger.WriteToEventLog("Error during validation of product " + productCode + " : " + exp.ToString(), "ProductInfo", EventLogEntryType.Error, Resource.EventViewerFolder);
                            }
                        }
                    }
                    else
                    {
                        EventLogger.WriteToEventLog("Product code not available", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                    }
                }
                else
                {
                    EventLogger.WriteToEventLog("EC2 Instance id is null", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                }
            }
            catch (Exception exp)
            {
                // The outer catch covers the metadata reads and client creation that happen before
                // any code is tried.
                bReturn = false;
                EventLogger.WriteToEventLog("Error during the validation of product details : " + exp.ToString(), "ProductInfo", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return bReturn;
        }

        /// <summary>
        /// Validates the product code
        /// </summary>
        /// <returns>boolean representing result</returns>
        private bool VerifyProductCode(ref IEnumerable<string> productCodeEnum)
        {
            // Sets currentProductType only when a code matches. With no match the field is left
            // untouched, and the caller is left to choose AuroraNormal.
            bool bReturn = false;
            try
            {
                EventLogger.WriteToEventLog("Reading Product codes ", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                // Assigning the ref parameter hands the codes read from metadata back to the
                // caller as well as using them here.
                productCodeEnum = EC2InstanceMetadata.ProductCodes;
                if (productCodeEnum != null && productCodeEnum.Count() > 0)
                {
                    // The first match in list order wins because of the break. For example, with
                    // metadata codes [Pro Plus code, Pro code], the first element fails the Pro
                    // test and passes the Pro Plus test, so the loop stops with
                    // AuroraFileQCProPlus.
                    foreach (var productCode in productCodeEnum)
                    {
                        if (PRODUCT_CODE_AWS_AURORA_FILE_QC_PRO.Equals(productCode, StringComparison.OrdinalIgnoreCase))
                        {
                            this.currentProductType = ProductType.AuroraFileQCPro;
                            bReturn = true;
                            EventLogger.WriteToEventLog("Product matches with the product code Aurora Pro", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                            break;
                        }
                        if (PRODUCT_CODE_AWS_AURORA_FILE_QC_PRO_PLUS.Equals(productCode, StringComparison.OrdinalIgnoreCase))
                        {
                            this.currentProductType = ProductType.AuroraFileQCProPlus;
                            bReturn = true;
                            EventLogger.WriteToEventLog("Product matches with the product code Aurora Pro Plus", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                            break;
                        }
                    }
                }
                else
                {
                    EventLogger.WriteToEventLog("Product details are not available for AWS ", "ProductInfo", EventLogEntryType.Information, Resource.EventViewerFolder);
                }
            }
            catch (Exception exp)
            {
                // Exceptions such as a failed metadata read are logged here. The result so far is
                // returned, and CheckProductValidity treats false as the AuroraNormal edition.
                EventLogger.WriteToEventLog("Failed to verify product details : " + exp.ToString(), "ProductInfo", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return bReturn;
        }

        /// <summary>
        /// Loads the available features on the product
        /// </summary>
        private void LoadFeatures()
        {
            // Each of the three branches adds the same 21 keys, so GetFeature finds every feature
            // for these editions. Any other type, such as AuroraObratiaCloud, adds nothing here,
            // and GetFeature then returns an empty string for every feature.
            if (this.currentProductType == ProductType.AuroraNormal)
            {
                // The regular edition turns off instance-id login, all-core use, both invalid-test
                // markers, add-test disabling and system-information customization, and turns on
                // every configuration feature.
                this.availableFeature.Add(Features.LOGIN_USING_INSTANCEID, bool.FalseString);
                this.availableFeature.Add(Features.USE_ALL_CORES, bool.FalseString);
                this.availableFeature.Add(Features.INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO, bool.FalseString);
                this.availableFeature.Add(Features.INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO_PLUS, bool.FalseString);
                this.availableFeature.Add(Features.DISABLE_ADD_TEST_BUTTON, bool.FalseString);
                this.availableFeature.Add(Features.VU_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.LICENSE_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.FTP_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.GROWING_FILE_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.MULTICORE_SUPPORT_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.CUSTOM_RESULTS_XSL_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.AUDIO_LOUDNESS_CORRECTION_LOG_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.ABORTED_BY_TEMPLATE_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.MANAGE_EBU_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.DECRYPTION_SETTINGS_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.LDAP_SETTINGS_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.MANAGE_MULTI_TENANT_MODE_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.DXW_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.AUTOFIX_CONFIGURATION, bool.TrueString);
                this.availableFeature.Add(Features.TEMPLATE_LEGACY_IMPORT, bool.TrueString);
                this.availableFeature.Add(Features.CUSTOMIZE_SYSTEM_INFORMATION, bool.FalseString);
            }
            else if (this.currentProductType == ProductType.AuroraFileQCPro)
            {
                // The Pro edition reverses the regular table: instance-id login, all cores and
                // customization are on, and every configuration feature is off. It differs from
                // Pro Plus only in the two invalid-test markers and DISABLE_ADD_TEST_BUTTON.
                this.availableFeature.Add(Features.LOGIN_USING_INSTANCEID, bool.TrueString);
                this.availableFeature.Add(Features.USE_ALL_CORES, bool.TrueString);
                this.availableFeature.Add(Features.INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO, bool.TrueString);
                this.availableFeature.Add(Features.INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO_PLUS, bool.FalseString);
                this.availableFeature.Add(Features.DISABLE_ADD_TEST_BUTTON, bool.TrueString);
                this.availableFeature.Add(Features.VU_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.LICENSE_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.FTP_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.GROWING_FILE_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.MULTICORE_SUPPORT_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.CUSTOM_RESULTS_XSL_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.AUDIO_LOUDNESS_CORRECTION_LOG_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.ABORTED_BY_TEMPLATE_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.MANAGE_EBU_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.DECRYPTION_SETTINGS_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.LDAP_SETTINGS_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.MANAGE_MULTI_TENANT_MODE_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.DXW_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.AUTOFIX_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.TEMPLATE_LEGACY_IMPORT, bool.FalseString);
                this.availableFeature.Add(Features.CUSTOMIZE_SYSTEM_INFORMATION, bool.TrueString);
            }
            else if (this.currentProductType == ProductType.AuroraFileQCProPlus)
            {
                // Pro Plus matches Pro except that INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO_PLUS is
                // true, while the Pro marker and DISABLE_ADD_TEST_BUTTON are false.
                this.availableFeature.Add(Features.LOGIN_USING_INSTANCEID, bool.TrueString);
                this.availableFeature.Add(Features.USE_ALL_CORES, bool.TrueString);
                this.availableFeature.Add(Features.INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO, bool.FalseString);
                this.availableFeature.Add(Features.INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO_PLUS, bool.TrueString);
                this.availableFeature.Add(Features.DISABLE_ADD_TEST_BUTTON, bool.FalseString);
                this.availableFeature.Add(Features.VU_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.LICENSE_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.FTP_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.GROWING_FILE_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.MULTICORE_SUPPORT_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.CUSTOM_RESULTS_XSL_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.AUDIO_LOUDNESS_CORRECTION_LOG_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.ABORTED_BY_TEMPLATE_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.MANAGE_EBU_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.DECRYPTION_SETTINGS_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.LDAP_SETTINGS_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.MANAGE_MULTI_TENANT_MODE_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.DXW_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.AUTOFIX_CONFIGURATION, bool.FalseString);
                this.availableFeature.Add(Features.TEMPLATE_LEGACY_IMPORT, bool.FalseString);
                this.availableFeature.Add(Features.CUSTOMIZE_SYSTEM_INFORMATION, bool.TrueString);
            }
        }

        /// <summary>
        /// Loads the available features for Aurora for Telestream cloud
        /// </summary>
        private void LoadTelestreamCloud()
        {
            // Sets its own type before adding flags so that IsProductTypeAuroraTelestreamCloud
            // reports true. The table equals AuroraNormal's except that LICENSE_CONFIGURATION is
            // false. Like LoadFeatures it uses Add, so the table must not already hold these keys.
            this.currentProductType = ProductType.AuroraObratiaCloud;
            this.availableFeature.Add(Features.LOGIN_USING_INSTANCEID, bool.FalseString);
            this.availableFeature.Add(Features.USE_ALL_CORES, bool.FalseString);
            this.availableFeature.Add(Features.INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO, bool.FalseString);
            this.availableFeature.Add(Features.INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO_PLUS, bool.FalseString);
            this.availableFeature.Add(Features.DISABLE_ADD_TEST_BUTTON, bool.FalseString);
            this.availableFeature.Add(Features.VU_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.LICENSE_CONFIGURATION, bool.FalseString);
            this.availableFeature.Add(Features.FTP_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.GROWING_FILE_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.MULTICORE_SUPPORT_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.CUSTOM_RESULTS_XSL_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.AUDIO_LOUDNESS_CORRECTION_LOG_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.ABORTED_BY_TEMPLATE_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.MANAGE_EBU_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.DECRYPTION_SETTINGS_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.LDAP_SETTINGS_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.MANAGE_MULTI_TENANT_MODE_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.DXW_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.AUTOFIX_CONFIGURATION, bool.TrueString);
            this.availableFeature.Add(Features.TEMPLATE_LEGACY_IMPORT, bool.TrueString);
            this.availableFeature.Add(Features.CUSTOMIZE_SYSTEM_INFORMATION, bool.FalseString);
        }

        /// <summary>
        /// Returns the value available for the feature, if available otherwise empty string
        /// </summary>
        /// <param name="featureInfo">feature info to get</param>
        public string GetFeature(Features featureInfo)
        {
            string output = string.Empty;

            // TryGetValue sets output to null on a miss, so it is reset here. Callers therefore
            // get "True", "False", or an empty string for a feature that was never loaded, and
            // never get null.
            if (!this.availableFeature.TryGetValue(featureInfo, out output))
            {
                output = string.Empty;
            }

            return output;
        }

        /// <summary>
        /// Checks whether the product for Aurora Normal
        /// </summary>
        /// <returns>boolean result</returns>
        public bool IsProductTypeAuroraNormal()
        {
            // These checks go through the CurrentProductType property, so they report whatever
            // type was last assigned, including through the public setter, whether or not the
            // loaded flags match it.
            if (this.CurrentProductType == ProductType.AuroraNormal)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether the product for Aurora FileQC Pro
        /// </summary>
        /// <returns>boolean result</returns>
        public bool IsProductTypeAuroraFileQCPro()
        {
            if (this.CurrentProductType == ProductType.AuroraFileQCPro)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether the product for Aurora FileQC Pro Plus
        /// </summary>
        /// <returns>boolean result</returns>
        public bool IsProductTypeAuroraFileQCProPlus()
        {
            if (this.CurrentProductType == ProductType.AuroraFileQCProPlus)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks whether the product for Aurora Telestream Cloud
        /// </summary>
        /// <returns>boolean result</returns>
        public bool IsProductTypeAuroraTelestreamCloud()
        {
            // Within this class the AuroraObratiaCloud type is assigned only by
            // LoadTelestreamCloud. Otherwise it can arrive only through the public setter, since
            // validation never picks it.
            if (this.CurrentProductType == ProductType.AuroraObratiaCloud)
            {
                return true;
            }

            return false;
        }
    }
}
