/*
 * Carries a hot folder's settings through the job service as a WCF data contract. These are the
 * watched path, the template id and name, success and error paths, UserName and UserPass, scan
 * options, priority and the include and exclude filter strings. All 18 members are marked
 * IsRequired, so DataContractSerializer rejects a message that lacks any of them, and Order 0 to
 * 17 fixes the element sequence. Most values go straight into their backing fields, with two
 * exceptions. HotFolderPath is passed through CleanupBackSlashes on both write and read, and
 * Priority is clamped to 1..9 on every set.
 */
using System.Runtime.Serialization;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Namespace and Name together form the XML identity of this contract, and the other
    /// job-service contracts share this namespace. A sender must use both exactly for its data to
    /// bind to this type.
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.example/aurora/jobservice/2015/01", Name = "HotFolderContract")]
    public class HotFolderContract
    {
        #region Members

        private long id;
        private string hotFolderPath;
        private long templateId;
        private string templateName;
        private string successPath;
        private string errorPath;
        private string userName;
        private string userPass;
        private int cascaded;
        private bool checkSubfolders;
        private int sortMode;
        private int priority;
        private bool useTemplateMoveContainerLocation;
        private bool foreignKeyApplied;
        private string includeFilters;
        private string excludeFilters;

        #endregion

        #region Constructors

        public HotFolderContract()
        {
        }

        #endregion

        #region Public Properties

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
        /// The setter stores the CleanupBackSlashes result, and the getter runs CleanupBackSlashes
        /// again on the stored value, so callers and the serializer always see the processed form.
        /// Both calls are made on the value as given, so how a null path behaves is decided by
        /// CleanupBackSlashes.
        /// </summary>
        [DataMember(Name = "HotFolderPath", IsRequired = true, Order = 1)]
        public string HotFolderPath
        {
			get
            {
                return hotFolderPath.CleanupBackSlashes();
            }
			set
			{
				hotFolderPath = value.CleanupBackSlashes();
			}
        }

        [DataMember(Name = "TemplateId", IsRequired = true, Order = 2)]
        public long TemplateId
        {
            get
            {
                return templateId;
            }
            set
            {
                templateId = value;
            }
        }

		[DataMember(Name = "TemplateName", IsRequired = true, Order = 3)]
		public string TemplateName
		{
			get
			{
				return templateName;
			}
			set
			{
				templateName = value;
			}
		}

        [DataMember(Name = "SuccessPath", IsRequired = true, Order = 4)]
        public string SuccessPath
        {
            get
            {
                return successPath;
            }
            set
            {
                successPath = value;
            }
        }

        [DataMember(Name = "ErrorPath", IsRequired = true, Order = 5)]
        public string ErrorPath
        {
            get
            {
                return errorPath;
            }
            set
            {
                errorPath = value;
            }
        }

        [DataMember(Name = "UserName", IsRequired = true, Order = 6)]
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        [DataMember(Name = "UserPass", IsRequired = true, Order = 7)]
        public string UserPass
        {
            get
            {
                return userPass;
            }
            set
            {
                userPass = value;
            }
        }

        [DataMember(Name = "Cascaded", IsRequired = true, Order = 8)]
        public int Cascaded
        {
            get
            {
                return cascaded;
            }
            set
            {
                cascaded = value;
            }
        }

        /// <summary>
        /// The wire name is Subfolders, but the backing field is checkSubfolders. Changing the
        /// DataMember Name changes the element a sender must supply, while renaming the field
        /// changes nothing on the wire.
        /// </summary>
        [DataMember(Name = "Subfolders", IsRequired = true, Order = 9)]
        public bool Subfolders
        {
            get
            {
                return checkSubfolders;
            }
            set
            {
                checkSubfolders = value;
            }
        }

        [DataMember(Name = "SortMode", IsRequired = true, Order = 10)]
        public int SortMode
        {
            get
            {
                return sortMode;
            }
            set
            {
                sortMode = value;
            }
        }

        [DataMember(Name = "Priority", IsRequired = true, Order = 11)]
        public int Priority
        {
            get
            {
                return priority;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected: 0 or -5 becomes 1, 12
                // becomes 9, and 5 is kept. The DataMember sits on the property, so
                // deserialization also goes through this setter, and a message carrying 0 yields
                // Priority 1.
                if (value < 1) { value = 1; }
                if (value > 9) { value = 9; }

                priority = value;
            }
        }

        [DataMember(Name = "UseTemplateMoveContainerLocation", IsRequired = true, Order = 12)]
        public bool UseTemplateMoveContainerLocation
        {
            get
            {
                return useTemplateMoveContainerLocation;
            }
            set
            {
                useTemplateMoveContainerLocation = value;
            }
        }

        /// <summary>
        /// This auto-property has no named field, but it is still required and sits at Order 13,
        /// between UseTemplateMoveContainerLocation and ForeignKeyApplied.
        /// </summary>
        [DataMember(Name = "LeaveFilesInPlace", IsRequired = true, Order = 13)]
        public bool LeaveFilesInPlace { get; set; }

        [DataMember(Name = "ForeignKeyApplied", IsRequired = true, Order = 14)]
        public bool ForeignKeyApplied
        {
            get
            {
                return foreignKeyApplied;
            }
            set
            {
                foreignKeyApplied = value;
            }
        }

        /// <summary>
        /// Each filter list travels as a single string. This class neither parses nor checks it, so
        /// null or empty values pass through unchanged.
        /// </summary>
        [DataMember(Name = "IncludeFilters", IsRequired = true, Order = 15)]
        public string IncludeFilters
        {
            get
            {
                return includeFilters;
            }
            set
            {
                includeFilters = value;
            }
        }

        [DataMember(Name = "ExcludeFilters", IsRequired = true, Order = 16)]
        public string ExcludeFilters
        {
            get
            {
                return excludeFilters;
            }
            set
            {
                excludeFilters = value;
            }
        }

        /// <summary>
        /// MoveSidecarFiles is the last element on the wire, at Order 17. A member added after it
        /// needs a higher Order to keep the existing sequence.
        /// </summary>
        [DataMember(Name = "MoveSidecarFiles", IsRequired = true, Order = 17)]
        public bool MoveSidecarFiles { get; set; }
		#endregion
	}
}
