/*
 * Validation error kinds exposed through the API service data contract.
 */
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.API
{
    using System.Runtime.Serialization;

  
    /// <summary>
    /// With DataContractSerializer, only members marked EnumMember are serialized, each sent by its
    /// member name.
    /// </summary>
    [DataContract(Namespace = "http://ixmebex.com/aurora/apiservice/2009/01", Name = "ErrorType")]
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
