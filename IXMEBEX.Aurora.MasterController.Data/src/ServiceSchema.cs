/*
 * Gives one contract namespace and a set of name strings as public constants, with no logic or
 * state. Apart from the namespace, each value is spelled exactly like its identifier, and the list
 * is kept in alphabetical order. Being const, every value is copied into the assemblies that use
 * it when they compile, so an edited value reaches them only after they are rebuilt.
 */
namespace IXMEBEX.Aurora.MasterController.Data
{
    /// <summary>
    /// Wire names of the profile service's data contracts: the contract namespace and, for each
    /// contract and member, its own name (as the hand-written ProfileContract names its members).
    /// </summary>
    public static class ServiceSchema
    {
        /// <summary>
        /// This string is compared as whole text. Any change, even a trailing slash, gives a
        /// different namespace, and anything matched against the old string no longer matches.
        /// </summary>
        public const string SERVICE_CONTRACT_NAMESPACE = "http://zalrotor.example/aurora/profileservice/2015/01";

        /// <summary>
        /// Each value must equal its identifier character for character. Renaming an identifier
        /// does not change its value, so change both together. Add new names at their alphabetical
        /// place, as ArgumentFieldSeparator sits before Code.
        /// </summary>
        public const string ArgumentFieldSeparator = "ArgumentFieldSeparator";
        public const string Code = "Code";
        public const string ConditionId = "ConditionId";
        public const string DataFunction = "DataFunction";
        public const string DefaultPostRoll = "DefaultPostRoll";
        public const string DefaultPreRoll = "DefaultPreRoll";
        public const string DefaultValue = "DefaultValue";
        public const string DisplayOrder = "DisplayOrder";
        public const string EBUTestCodes = "EBUTestCodes";
        public const string ErrorMessage = "ErrorMessage";
        public const string ExtraName = "ExtraName";
        public const string Format = "Format";
        public const string HelpFileName = "HelpFileName";
        public const string HelpText = "HelpText";
        public const string HideName = "HideName";
        public const string HideRelationalOperator = "HideRelationalOperator";
        /// <summary>
        /// Id is a whole name, not a prefix: ItemId, ProfileId and OptionListId are separate
        /// constants with their own values.
        /// </summary>
        public const string Id = "Id";
        public const string IsActive = "IsActive";
        public const string IsCreatedFromAPI = "IsCreatedFromAPI";
        public const string IsEnabled = "IsEnabled";
        public const string IsPrePostRoll = "IsPrePostRoll";
        public const string ItemContract = "ItemContract";
        public const string ItemId = "ItemId";
        /// <summary>
        /// ItemTestArgId keeps the short Arg while ItemTestArgumentContract spells it out. The
        /// values are used as written, so neither may be brought in line with the other.
        /// </summary>
        public const string ItemTestArgId = "ItemTestArgId";
        public const string ItemTestArgumentContract = "ItemTestArgumentContract";
        public const string ItemTestContract = "ItemTestContract";
        public const string ItemTestId = "ItemTestId";
        public const string ItemTestRelOperCode = "ItemTestRelOperCode";
        public const string Label = "Label";
        public const string Name = "Name";
        public const string OptionListId = "OptionListId";
        public const string OptionListMemberContract = "OptionListMemberContract";
        public const string PostRoll = "PostRoll";
        public const string PreRoll = "PreRoll";
        /// <summary>
        /// ProfileAudioReport, ProfileFileRead and ProfileQcTests each have a partner with Id
        /// appended, and the two spellings are distinct values.
        /// </summary>
        public const string ProfileAudioReport = "ProfileAudioReport";
        public const string ProfileAudioReportId = "ProfileAudioReportId";
        public const string ProfileFileRead = "ProfileFileRead";
        public const string ProfileFileReadId = "ProfileFileReadId";
        public const string ProfileId = "ProfileId";
        public const string ProfileItemTestValueContract = "ProfileItemTestValueContract";
        public const string ProfileItemValueContract = "ProfileItemValueContract";
        public const string ProfileQcTests = "ProfileQcTests";
        public const string ProfileQcTestsId = "ProfileQcTestsId";
        public const string ProfileTemplateContract = "ProfileTemplateContract";
        public const string ProfileTestArgValueContract = "ProfileTestArgValueContract";
        public const string ProfileTestConditionValueContract = "ProfileTestConditionValueContract";
        public const string RelationalOperatorContract = "RelationalOperatorContract";
        public const string Separator = "Separator";
        public const string UiTypeId = "UiTypeId";
        public const string ValidExpression = "ValidExpression";
        public const string Value = "Value";
        public const string ValueType = "ValueType";
        public const string Xml = "Xml";
        public const string XmlName = "XmlName";
        public const string XmlNameOptions = "XmlNameOptions";
    }
}
