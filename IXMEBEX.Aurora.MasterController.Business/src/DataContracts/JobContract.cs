/*
 * Carries a job between the master controller's services as a serializable data contract:
 * identity, template, owner, container location, timing, status, error and warning counts, streams
 * and processing options. Most members only store what they are given. ContainerPath, once the
 * status id reaches 3, looks up the configured hot folders and returns the success or error
 * location the container moves to. JobPriority clamps its value into 1..9. Members without a
 * DataMember attribute, such as UnFormattedContainerPath and the move destination and reason, stay
 * local and are not serialized, and GetInitialContainerPath and UnFormattedContainerPath read the
 * stored path without the hot-folder lookup.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using System;

namespace IXMEBEX.Aurora.MasterController.Business.DataContracts
{
    /// <summary>
    /// Job Contract
    /// </summary>
    [DataContract(Namespace = "http://zalrotor.com/aurora/jobservice/2015/01")]
    public class JobContract
    {
        /// <summary>
        /// Only members marked DataMember go over the wire. They are written in ascending Order,
        /// under the names given in each attribute, and a missing required member fails
        /// deserialization.
        /// </summary>
        private long _jobId;
        private string _jobCode;
        private long _templateId;
        private string _templateName;
        private TemplateContract _jobTemplateContract;
        private long _userId;
        private string _userName;
        private string _containerPath;
        private string _containerName;
        private string _reportFolder;
        private long _sortOrder;
        private DateTime _jobAdded;
        private DateTime _lastModified;
        private DateTime _processStart;
        private DateTime _processEnd;
        private int _jobStatusId;
        private string _jobStatus;
        private bool _isOnHold;
        private long _errorCount;
        private long _warningCount;
        private int _maxTryCount;
        private bool _isxjcf;
        private bool _IsGenerateTemplate;
        private bool _isMD5HashProcessed;
        private bool overrideHotFolderLocations;
        /// <summary>
        /// Starts at 9, the highest value the JobPriority setter accepts; this default applies to
        /// contracts built with new.
        /// </summary>
        private int _jobPriority = 9;
        /// <summary>
        /// These back members that are not data members, so the empty-string defaults are local: a
        /// contract received from another process arrives without a move destination or reason.
        /// </summary>
        private string containerDestination = string.Empty;
        private string containerMoveReason = string.Empty;

        private long _fileReadProfileID;
        /// <summary>
        /// The property hands out and stores this same list reference, so a caller that changes the
        /// list also changes this contract.
        /// </summary>
        private  List<StreamContract> _jobStreams;
        private IVerifier _remoteSlaveObject;

        private int _profileTemplateId;
        private string _profileTemplateName;

        private bool _hasSmartTemplate;

        private string _processingVU;

        /// <summary>
        /// Job Id.
        /// </summary>
        [DataMember(Name = "JobId", IsRequired = true, Order = 0)]
        public long JobId{
            get { return _jobId;}
            set { _jobId = value;}
        }

        /// <summary>
        /// xJcf.
        /// </summary>
        [DataMember(Name = "xJCF", IsRequired = false, Order = 1)]
        public bool xJCF
        {
            // Its data member shares Order 1 with JobCode. Members with equal Order are written
            // alphabetically by name, so JobCode comes before xJCF on the wire.
            get { return _isxjcf; }
            set { _isxjcf = value; }
        }

        /// <summary>
        /// Job Code.
        /// </summary>
        [DataMember(Name = "JobCode", IsRequired = true, Order = 1)]
        public string JobCode
        {
            get { return _jobCode; }
            set { _jobCode = value; }
        }

        /// <summary>
        /// Template Id
        /// </summary>
        [DataMember(Name = "TemplateId", IsRequired = true, Order = 2)]
        public long TemplateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        /// <summary>
        /// Template Name.
        /// </summary>
        [DataMember(Name = "TemplateName", IsRequired = true, Order = 3)]
        public string TemplateName
        {
            get { return _templateName; }
            set { _templateName = value; }
        }

        /// <summary>
        /// Job template contract
        /// </summary>
        [DataMember(Name = "JobTemplateContract", IsRequired = true, Order = 4)]
        public TemplateContract JobTemplateContract
        {
            get { return _jobTemplateContract; }
            set { _jobTemplateContract = value; }
        }

        /// <summary>
        /// User Id.
        /// </summary>
        [DataMember(Name = "UserId", IsRequired = true, Order = 5)]
        public long UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        /// <summary>
        /// User Name.
        /// </summary>
        [DataMember(Name = "UserName", IsRequired = true, Order = 6)]
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        /// <summary>
        /// Container Path
        /// </summary>
        [DataMember(Name = "ContainerPath", IsRequired = true, Order = 8)]
        public string ContainerPath
        {
            get
            {
                // The hot folders are fetched from JobLogic on every read, including the reads
                // made during serialization. A serialized contract therefore carries the computed
                // move path, and the receiver's setter stores that path.
                List<HotFolderContract> hotFolders = JobLogic.Instance.GetHotFolders();
                // The move location is looked up only from status id 3 up; below that the stored
                // path comes back unchanged. TrimEnd is called on _containerPath, so the path must
                // be set before a read at those statuses.
                if (JobStatusId >= 3)
                {
                    foreach (HotFolderContract hotFolder in hotFolders)
                    {
                        // Both sides get exactly one trailing backslash, so D:\Hot and D:\Hot\
                        // compare equal. ToLower on both also makes d:\hot\ match.
                        string formatedContainerPath = _containerPath.TrimEnd(new char[] { '\\' }) + "\\";
                        string formatedHotFolderPath = hotFolder.HotFolderPath.TrimEnd(new char[] { '\\' }) + "\\";
                        if (formatedContainerPath.ToLower() == formatedHotFolderPath.ToLower())
                        {
                            string movePath = string.Empty;
                            // Any error at all picks the error path. Zero errors picks the success
                            // path, whatever the warning count.
                            if (_errorCount > 0)
                            {
                                if (hotFolder.ErrorPath != null)
                                {
                                    movePath = hotFolder.ErrorPath.TrimEnd(new char[] { '\\' }) + "\\";
                                }
                            }
                            else
                            {
                                if (hotFolder.SuccessPath != null)
                                {
                                    movePath = hotFolder.SuccessPath.TrimEnd(new char[] { '\\' }) + "\\";
                                }
                            }
                            // With Cascaded 0, each job goes into its own subfolder named
                            // container name, a dot, then job id; any other value uses the success
                            // or error folder itself. Example: SuccessPath D:\Done, container
                            // Clip, job 42, no errors gives D:\Done\Clip.42\.
                            if (hotFolder.Cascaded == 0 && !string.IsNullOrEmpty(movePath))
                            {
                                movePath = string.Format("{0}{1}.{2}\\", movePath, this._containerName, this._jobId);
                            }
                            // With no success or error path, movePath stays
                            // empty and the loop goes on to later hot folders. If none match, the
                            // stored path is returned.
                            if (!string.IsNullOrEmpty(movePath))
                            {
                                //Success: _containerPath \success\jobName.JobId\
                                //Fail: _containerPath \error\jobName.JobId\
                                return movePath;
                            }
                        }
                    }
                }

                // Also reached directly when the status id is below 3.
                return _containerPath;
            }
            // Stores the path as given. Trailing separators are kept here and are only normalized
            // when the getter compares or builds a path.
            set { _containerPath = value; }
        }

        /// <summary>
        /// Container Name
        /// </summary>
        [DataMember(Name = "ContainerName", IsRequired = true, Order = 9)]
        public string ContainerName
        {
            get { return _containerName; }
            set { _containerName = value; }
        }

        /// <summary>
        /// Report Folder
        /// </summary>
        [DataMember(Name = "ReportFolder", IsRequired = true, Order = 10)]
        public string ReportFolder
        {
            get { return _reportFolder; }
            set { _reportFolder = value; }
        }

        /// <summary>
        /// Sort order
        /// </summary>
        [DataMember(Name = "SortOrder", IsRequired = true, Order = 11)]
        public long SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }

        /// <summary>
        /// Job Added.
        /// </summary>
        [DataMember(Name = "JobAdded", IsRequired = true, Order = 12)]
        public DateTime JobAdded
        {
            get { return _jobAdded; }
            set { _jobAdded = value; }
        }

        /// <summary>
        /// Last Modified.
        /// </summary>
        [DataMember(Name = "LastModified", IsRequired = true, Order = 13)]
        public DateTime LastModified
        {
            get { return _lastModified; }
            set { _lastModified = value; }
        }

        /// <summary>
        /// Process Start.
        /// </summary>
        [DataMember(Name = "ProcessStart", IsRequired = true, Order = 14)]
        public DateTime ProcessStart
        {
            get { return _processStart; }
            set { _processStart = value; }
        }

        /// <summary>
        /// Process End.
        /// </summary>
        [DataMember(Name = "ProcessEnd", IsRequired = true, Order = 15)]
        public DateTime ProcessEnd
        {
            get { return _processEnd; }
            set { _processEnd = value; }
        }

        /// <summary>
        /// Job Status Id.
        /// </summary>
        [DataMember(Name = "JobStatusId", IsRequired = true, Order = 16)]
        public int JobStatusId
        {
            // ContainerPath reads this value: from 3 up it switches to the hot folder's move
            // location.
            get { return _jobStatusId; }
            set { _jobStatusId = value; }
        }

        /// <summary>
        /// Job Status.
        /// </summary>
        [DataMember(Name = "JobStatus", IsRequired = true, Order = 17)]
        public string JobStatus
        {
            get { return _jobStatus; }
            set { _jobStatus = value; }
        }

        /// <summary>
        /// IsOnHold
        /// </summary>
        [DataMember(Name = "IsOnHold", IsRequired = true, Order = 18)]
        public bool IsOnHold
        {
            get { return _isOnHold; }
            set { _isOnHold = value; }
        }

        /// <summary>
        /// Error Count
        /// </summary>
        [DataMember(Name = "ErrorCount", IsRequired = true, Order = 19)]
        public long ErrorCount
        {
            // Any value above zero makes ContainerPath choose the matching hot folder's error path
            // instead of its success path.
            get { return _errorCount; }
            set { _errorCount = value; }
        }

        /// <summary>
        /// Warning Count
        /// </summary>
        [DataMember(Name = "WarningCount", IsRequired = true, Order = 20)]
        public long WarningCount
        {
            get { return _warningCount; }
            set { _warningCount = value; }
        }

        /// <summary>
        /// Max Try Count
        /// </summary>
        [DataMember(Name = "MaxTryCount", IsRequired = true, Order = 21)]
        public int MaxTryCount
        {
            get { return _maxTryCount; }
            set { _maxTryCount = value; }
        }

        /// <summary>
        /// List of Job Streams.
        /// </summary>
        [DataMember(Name = "JobStreams", IsRequired = true, Order = 22)]
        public List<StreamContract> JobStreams
        {
            // The element must be present on the wire, but nothing here checks that the list is
            // non-null or non-empty.
            get { return _jobStreams; }
            set { _jobStreams = value; }
        }

        /// <summary>
        /// Remote Slave Object.
        /// </summary>
        [DataMember(Name = "RemoteSlaveObject", IsRequired = true, Order = 23)]
        public IVerifier RemoteSlaveObject
        {
            // The type is an interface, so serializing it needs the concrete type to be known to
            // the data contract serializer.
            get { return _remoteSlaveObject; }
            set { _remoteSlaveObject = value; }
        }

        /// <summary>
        /// IsRequired false: when this member is absent from a message it keeps its default instead
        /// of failing deserialization. The same holds for each member up to ProcessingVU.
        /// </summary>
        [DataMember(Name = "IsGenerateTemplate", IsRequired = false, Order = 24)]
        public bool IsGenerateTemplate
        {
            get { return _IsGenerateTemplate; }
            set { _IsGenerateTemplate = value; }
        }

        [DataMember(Name = "IsMD5HashProcessed", IsRequired = false, Order = 25)]
        public bool IsMD5HashProcessed
        {
            get { return _isMD5HashProcessed; }
            set { _isMD5HashProcessed = value; }
        }

        [DataMember(Name = "JobPriority", IsRequired = false, Order = 26)]
        public int JobPriority
        {
            get { return _jobPriority; }
            set 
            { 
                // Clamps into 1..9: 0 or a negative becomes 1, 12 becomes 9, 5 stays 5.
                // Deserialization also goes through this setter, so received values are clamped
                // too.
                int priority = value;
                if (priority < 1)
                { 
                    priority = 1;
                }
                if(priority > 9)
                {
                    priority = 9;
                }
                _jobPriority = priority;
            }
        }

        [DataMember(Name = "FileReadProfileID", IsRequired = false, Order = 27)]
        public long FileReadProfileID
        {
            get { return _fileReadProfileID; }
            set { _fileReadProfileID = value; }
        }

        [DataMember(Name = "ProfileTemplateId", IsRequired = false, Order = 28)]
        public int ProfileTemplateId
        {
            get { return _profileTemplateId; }
            set { _profileTemplateId = value; }
        }

        [DataMember(Name = "ProfileTemplateName", IsRequired = false, Order = 29)]
        public string ProfileTemplateName
        {
            get { return _profileTemplateName; }
            set { _profileTemplateName = value; }
        }

        [DataMember(Name = "ProcessingVU", IsRequired = false, Order = 30)]
        public string ProcessingVU
        {
            get { return _processingVU; }
            set { _processingVU = value; }
        }

        /// <summary>
        /// Container Path
        /// </summary>
        public string UnFormattedContainerPath
        {
            // Raw stored path, without the status check and hot-folder lookup that ContainerPath
            // applies.
            get { return _containerPath; }
        }

        /// <summary>
        /// This member and ContainerMoveReason have no DataMember attribute, so they are set and
        /// read only within the current process.
        /// </summary>
        public string ContainerMoveDestination
        {
            get { return containerDestination; }
            set { containerDestination = value; }
        }

        public string ContainerMoveReason
        {
            get { return containerMoveReason; }
            set { containerMoveReason = value; }
        }

        /// <summary>
        /// Returns the initial container path that will not be affected by other job processes
        /// </summary>
        public string GetInitialContainerPath()
        {
            // Strips trailing forward and back slashes from the stored path, so D:\Hot\ gives
            // D:\Hot. Unlike ContainerPath, the result does not depend on status, error count or
            // hot folders.
            return _containerPath.TrimEnd(new char[] { '/', '\\' });
        }

        /// <summary>
        /// Local flag only: it has no DataMember attribute, so it is not serialized with the
        /// contract.
        /// </summary>
        public bool HasSmartTemplate
        {
            get { return _hasSmartTemplate; }
            set { _hasSmartTemplate = value; }
        }
    }
}
