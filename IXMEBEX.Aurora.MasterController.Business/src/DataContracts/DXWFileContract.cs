using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// A file found in a DXW folder, with the audio and video files extracted from it.
    /// </summary>
    [DataContract(Name = "DXWFileContract",
    Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class DXWFileContract
    {        
        private long id;
        private string dxwFilePath;
        /// <summary>
        /// Compared against the file to tell whether it was modified since it was recorded.
        /// </summary>
        private string hashCode;
        /// <summary>
        /// Refers to the DXWConfigurationContract Id that located this file.
        /// </summary>
        private long dxwConfigId;
        private string status;
        /// <summary>
        /// Both lists start empty, so a new contract serializes empty lists rather than null. A
        /// setter can still replace them with null.
        /// </summary>
        private List<string> audioFiles = new List<string>();
        private List<string> videoFiles = new List<string>();
        /// <summary>
        /// The Identifier of file represented by this struct.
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
        /// The Full path of the file represented by this struct
        /// </summary>
        [DataMember(Name = "DxwFilePath", IsRequired = true, Order = 1)]
        public string DxwFilePath
        {
            get
            {
                // Backslashes are cleaned on both read and write. A null path makes either call
                // depend on how CleanupBackSlashes handles null.
                return dxwFilePath.CleanupBackSlashes();
            }
            set
            {
                // The stored value is always the cleaned form of what was assigned.
                dxwFilePath = value.CleanupBackSlashes();
            }
        }
        /// <summary>
        /// The hash for evaluating the last modified of the file represented by this struct
        /// </summary>
        [DataMember(Name = "HashCode", IsRequired = true, Order = 2)]
        public string HashCode
        {
            get
            {
                return hashCode;
            }
            set
            {

                hashCode = value;
            }
        }
        /// <summary>
        /// The Identifier for the Configuration responsible for identifying the DxwFile represented by this struct
        /// </summary>
        [DataMember(Name = "DxwConfigId", IsRequired = true, Order = 3)]
        public long DxwConfigId
        {
            get
            {
                return dxwConfigId;
            }
            set
            {

                dxwConfigId = value;
            }
        }

        /// <summary>
        /// List of Audio Files extracted from the DXW
        /// </summary>
        [DataMember(Name = "AudioFiles", IsRequired = true, Order = 4)]
        public List<string> AudioFiles
        {
            get
            {
                return audioFiles;
            }
            set
            {

                audioFiles = value;
            }
        }

        /// <summary>
        /// List of Video Files extracted from the DXW
        /// </summary>
        [DataMember(Name = "VideoFiles", IsRequired = true, Order = 5)]
        public List<string> VideoFiles
        {
            get
            {
                return videoFiles;
            }
            set
            {

                videoFiles = value;
            }
        }
    }
}
