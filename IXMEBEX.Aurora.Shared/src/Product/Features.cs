using System.Linq;

namespace IXMEBEX.Aurora.Shared.Product
{
    /// <summary>
    /// Holds the features that are enabled or disabled based on product type.
    /// </summary>
    public enum Features
    {
        /// <summary>
        /// /// LOGIN_USING_INSTANCEID - use to login using instance ID
        /// </summary>
        LOGIN_USING_INSTANCEID = 0,

        /// <summary>
        /// USE_ALL_CORES - Use all cores or not
        /// </summary>
        USE_ALL_CORES = 1,

        /// <summary>
        /// Templates with Invalid tests present
        /// INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO - in FileQC pro Invalid tests present
        /// </summary>
        INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO = 2,

        /// <summary>
        /// INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO_PLUS - in FileQC pro plus Invalid tests present
        /// </summary>
        INVALID_TESTS_PRESENT_FOR_FILE_QC_PRO_PLUS = 3,

        /// <summary>
        /// DISABLE_ADD_TEST_BUTTON - to Disable add test button
        /// </summary>
        DISABLE_ADD_TEST_BUTTON = 4,

        /// <summary>
        /// /// VU_CONFIGURATION = - in normal mode configuration of VU enabled
        /// </summary>
        VU_CONFIGURATION = 5,

        /// <summary>
        /// LICENSE_CONFIGURATION - in normal mode configuration of licence enabled
        /// </summary>
        LICENSE_CONFIGURATION = 6,

        /// <summary>
        /// FTP_CONFIGURATION - in normal mode configuration of transfer enabled
        /// </summary>
        FTP_CONFIGURATION = 7,

        /// <summary>
        /// GROWING_FILE_CONFIGURATION - in normal mode configuration of growing file enabled
        /// </summary>
        GROWING_FILE_CONFIGURATION = 8,

        /// <summary>
        /// MULTICORE_SUPPORT_CONFIGURATION - in normal mode configuration of multi core support enabled
        /// </summary>
        MULTICORE_SUPPORT_CONFIGURATION = 9,

        /// <summary>
        /// CUSTOM_RESULTS_XSL_CONFIGURATION - in normal mode configuration of results XSL enabled
        /// </summary>
        CUSTOM_RESULTS_XSL_CONFIGURATION = 10,

        /// <summary>
        /// AUDIO_LOUDNESS_CORRECTION_LOG_CONFIGURATION - in normal mode configuration of correction log enabled
        /// </summary>
        AUDIO_LOUDNESS_CORRECTION_LOG_CONFIGURATION = 11,

        /// <summary>
        /// ABORTED_BY_TEMPLATE_CONFIGURATION - in normal mode configuration of template abort enabled
        /// </summary>
        ABORTED_BY_TEMPLATE_CONFIGURATION = 12,

        /// <summary>
        /// MANAGE_EBU_CONFIGURATION - in normal mode configuration of ebu enabled
        /// </summary>
        MANAGE_EBU_CONFIGURATION = 13,

        /// <summary>
        /// DECRYPTION_SETTINGS_CONFIGURATION - in normal mode configuration of Decryption setting enabled
        /// </summary>
        DECRYPTION_SETTINGS_CONFIGURATION = 14,

        /// <summary>
        /// LDAP_SETTINGS_CONFIGURATION - in normal mode configuration of ldap setting enabled
        /// </summary>
        LDAP_SETTINGS_CONFIGURATION = 15,

        /// <summary>
        /// MANAGE_MULTI_TENANT_MODE_CONFIGURATION - in normal mode configuration of managed multi tenant setting enabled
        /// </summary>
        MANAGE_MULTI_TENANT_MODE_CONFIGURATION = 16,

        /// <summary>
        /// DXW_CONFIGURATION - in normal mode configuration of dxw setting enabled
        /// </summary>
        DXW_CONFIGURATION = 17,

        /// <summary>
        /// AUTOFIX_CONFIGURATION - configuration for AutoFix setting
        /// </summary>
        AUTOFIX_CONFIGURATION = 18,

        /// <summary>
        /// TEMPLATE_LEGACY_IMPORT - importing legacy data in .dxm file (when we move from v7.20slm to >= v7.30) 
        /// </summary>
        TEMPLATE_LEGACY_IMPORT = 19,

        /// <summary>
        /// CUSTOMIZE_SYSTEM_INFORMATION - in normal mode visibility of system information, template id and instance id in footer
        /// </summary>
        CUSTOMIZE_SYSTEM_INFORMATION = 20,
        /// <summary>
        /// LicClientServices - the licence client services TemplateLegacyImport's licence key check asks for;
        /// no product type loads it, so it answers empty
        /// </summary>
        LicClientServices = 21,
    }
}
