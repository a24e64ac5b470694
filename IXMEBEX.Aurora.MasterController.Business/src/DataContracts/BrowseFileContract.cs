using System;
using System.Runtime.Serialization;
using IXMEBEX.Aurora.Shared.CommonUtility;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    #region Namespace

    /// <summary>
    /// This namespace comprises of business logic layer.
    /// </summary>

    #endregion Namespace

    /// <summary>
    /// Describes a browsed file or folder
    /// </summary>
    [Serializable, DataContract(Name = "BrowseFileContract",
    Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class BrowseFileContract
    {
        /// <summary>
        /// Null until set.
        /// </summary>
        private string name;
        /// <summary>
        /// When false the entry is taken as a file.
        /// </summary>
        private bool isFolder;

        /// <summary>
        /// Name
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true, Order = 0)]
        public string Name
        {
            set { name  = value;}
            get { return name; }
        }

        /// <summary>
        /// IsFolder
        /// </summary>
        [DataMember(Name = "IsFolder", IsRequired = true, Order = 1)]
        public bool IsFolder
        {
            set { isFolder = value; }
            get { return isFolder; }
        }
    }
}
