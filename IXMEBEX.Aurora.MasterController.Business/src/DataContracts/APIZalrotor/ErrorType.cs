/*
 * The same three validation error kinds as the other API ErrorType enums.
 */
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor
{
    using System.Runtime.Serialization;

   
    /// <summary>
    /// Member names match the other ErrorType contracts; the namespace tells them apart on the
    /// wire.
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.com/aurora/apiservice/2015/01", Name = "ErrorType")]
    public enum ErrorType
    {
        [EnumMember]
        WrongRange = 0,
        [EnumMember]
        CantBeEmpty = 1,
        [EnumMember]
        OnlyOneCanBeSet = 2,

    }
}
