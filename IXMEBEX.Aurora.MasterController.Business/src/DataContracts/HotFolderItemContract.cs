/*
 * Carries the record of one hot folder item as a WCF data contract. It holds its id, the folder
 * path and HotFolderId, a container, a template name, a job id with a job status string, a new
 * location, a status string and a HashCode string. All ten members are required and ordered 0 to 9
 * on the wire. HotFolderPath is passed through CleanupBackSlashes on set and get, as in
 * HotFolderContract; the other properties store and return values unchanged.
 */
using System;
using System.Runtime.Serialization;
using IXMEBEX.Aurora.Shared;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    [DataContract(Namespace = "http://zalrotor.example/aurora/jobservice/2015/01", Name = "HotFolderItemContract")]
    public class HotFolderItemContract
    {
        #region Members

        private long id;
        private string hotFolderPath;
        private string container;
        private string templateName;
        private long jobId;
        private string jobStatus;
        private string newLocation;
        private string status;
        private string hashCode;
        private long hotFolderId;

        #endregion

        #region Constructors

        public HotFolderItemContract()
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
		/// This uses the same double CleanupBackSlashes pass as HotFolderContract.HotFolderPath, so
		/// a path read from either contract has gone through the same processing.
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

		[DataMember(Name = "Container", IsRequired = true, Order = 2)]
		public string Container
		{
			get
			{
				return container;
			}
			set
			{
				container = value;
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

		[DataMember(Name = "JobId", IsRequired = true, Order = 4)]
		public long JobId
		{
			get
			{
				return jobId;
			}
			set
			{
				jobId = value;
			}
		}

		[DataMember(Name = "JobStatus", IsRequired = true, Order = 5)]
		public string JobStatus
		{
			get
			{
				return jobStatus;
			}
			set
			{
				jobStatus = value;
			}
		}

		[DataMember(Name = "NewLocation", IsRequired = true, Order = 6)]
		public string NewLocation
		{
			get
			{
				return newLocation;
			}
			set
			{
				newLocation = value;
			}
		}

		[DataMember(Name = "Status", IsRequired = true, Order = 7)]
		public string Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		/// <summary>
		/// HashCode is an ordinary string sent on the wire. It has no link to object.GetHashCode,
		/// which this class does not override.
		/// </summary>
		[DataMember(Name = "HashCode", IsRequired = true, Order = 8)]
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

		[DataMember(Name = "HotFolderId", IsRequired = true, Order = 9)]
		public long HotFolderId
		{
			get
			{
				return hotFolderId;
			}
			set
			{
				hotFolderId = value;
			}
		}

        #endregion
    }
}
