/*
 * Error kinds for the internal API contract, adding XML and semantic errors to the three basic
 * validation kinds.
 */
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal
{
    using System.Runtime.Serialization;

   
    /// <summary>
    /// With no Namespace given, the contract takes the default namespace derived from the CLR
    /// namespace.
    /// </summary>
    [DataContract(Name = "ErrorType")]
    public enum ErrorType
    {
        [EnumMember]
        WrongRange = 0,
        [EnumMember]
        CantBeEmpty = 1,
        [EnumMember]
        OnlyOneCanBeSet = 2,
        [EnumMember]
        XMLError = 3,
        [EnumMember]
        SemanticError_OnlyOneCanBeSet = 4,
        [EnumMember]
        SemanticError_NeedAtLeastOne = 5,

    }
}
