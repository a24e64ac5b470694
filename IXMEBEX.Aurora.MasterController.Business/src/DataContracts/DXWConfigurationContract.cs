/*
 * Describes a DXW scanning configuration sent through the job service: the folder to browse, regex
 * patterns that pick out audio and video files, a location preference and a user-defined folder.
 * Only the DXW folder path is altered on the way in and out, by CleanupBackSlashes; the other
 * members pass through unchanged.
 */
using System.Runtime.Serialization;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Each member is IsRequired, so a message missing any element fails to deserialize; Order 0 to
    /// 5 sets their wire sequence.
    /// </summary>
    [DataContract(Name = "DXWConfigurationContract",
    Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class DXWConfigurationContract
    {
        private long id;
        private string dxwFolderPath;
        private string regexForAudioFiles;
        private string regexForVideoFiles;
        private byte locationPreference;
        private string userDefinedFolderPath;

        /// <summary>
        /// Id
        /// </summary>        
        [DataMember(Name = "Id", IsRequired = true, Order = 0)]
        public long Id
        {
            get
            {
                return id;
            }
            set
            {

                id = value;
            }
        }
        /// <summary>
        /// Folder where to browse for DXW file.
        /// </summary>
        [DataMember(Name = "DxwFolderPath", IsRequired = true, Order = 1)]
        public string FolderPath
        {
            // The property is exposed on the wire as DxwFolderPath, not FolderPath; because the
            // DataMember sits on the property, the serializer reads through this getter, so
            // CleanupBackSlashes runs again on output even though the setter already applied it.
            get
            {
                return dxwFolderPath.CleanupBackSlashes();
            }
            set
            {
                // Applied on set as well, so values arriving through deserialization are cleaned
                // as they are stored.
                dxwFolderPath = value.CleanupBackSlashes();
            }
        }

        /// <summary>
        /// RegEx pattern to identify audio files
        /// </summary>
        [DataMember(Name = "RegExForAudioFiles", IsRequired = true, Order = 2)]
        public string RegExForAudioFiles
        {
            get
            {
                return regexForAudioFiles;
            }
            set
            {
                regexForAudioFiles = value;
            }
        }
        /// <summary>
        /// RegEx pattern to identify video files
        /// </summary>
        [DataMember(Name = "RegExForVideoFiles", IsRequired = true, Order = 3)]
        public string RegExForVideoFiles
        {
            get
            {
                return regexForVideoFiles;
            }
            set
            {
                regexForVideoFiles = value;
            }
        }
        /// <summary>
        /// Location preference
        /// </summary>
        [DataMember(Name = "LocationPreference", IsRequired = true, Order = 4)]
        public byte LocationPreference
        {
            get
            {
                return locationPreference;
            }
            set
            {
                // Any byte from 0 to 255 is accepted; it stays 0 when never set.
                locationPreference = value;
            }
        }

        /// <summary>
        /// Folder where to browse for Asset file.
        /// </summary>
        [DataMember(Name = "UserDefinedFolderPath", IsRequired = true, Order = 5)]
        public string UserDefinedFolderPath
        {
            get
            {
                return userDefinedFolderPath;
            }
            set
            {
                userDefinedFolderPath = value;
            }
        }
    }
}
