/*
 * Small enums shared through the common service data contract, each value pinned explicitly in one
 * contract namespace.
 */
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    using System;
    using System.Runtime.Serialization;
    using System.ServiceModel;

   

    [DataContract(Namespace = "http://zalrotor.com/aurora/commonservice/2015/01", Name = "ItemType")]
    public enum ItemType
    {
        /// <summary>
        /// Audio is the only member, so every default ItemType value is Audio.
        /// </summary>
        Audio = 0
    }

    [DataContract(Namespace = "http://zalrotor.com/aurora/commonservice/2015/01", Name = "UserType")]
    public enum UserType
    {
        /// <summary>
        /// Admin is zero, so an uninitialized UserType is Admin.
        /// </summary>
        Admin = 0,
        GeneralUser = 1
    }

    [DataContract(Namespace = "http://zalrotor.com/aurora/commonservice/2015/01", Name = "UserRights")]
    public enum UserRights
    {
        ReadWrite = 0
    }

            
    /// <summary>
    /// Enum type of DXW file to identify audio or video.
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.com/aurora/commonservice/2015/01", Name = "DXWFileType")]
    public enum DXWFileType
    {
        /// <summary>
        /// Video is zero, so an unset DXWFileType means video.
        /// </summary>
        Video = 0,
        Audio = 1
    }
}
