namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    using System;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// The GetJobStatus request: the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobStatus
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// The GetJobStatus request: the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobStatus_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// The GetMediaFileStatus request: the job and the media file (url) asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileStatus
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// The GetMediaFileStatus request: the job and the media file (url) asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileStatus_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults1
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults2
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults3
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults4
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults1_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults2_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults3_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetJobResults request (current or deprecated version): the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResults4_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults1
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults2
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults3
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults4
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults1_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults2_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults3_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaFileResults request (current or deprecated version): the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResults4_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaResultsFromAllRuns request: the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaResultsFromAllRuns
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaResultsFromAllRuns request: the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaResultsFromAllRuns1
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaResultsFromAllRuns request: the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaResultsFromAllRuns_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaResultsFromAllRuns request: the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaResultsFromAllRuns1_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A GetMediaResultsFromAllRuns request: the job and the media file (url).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaResultsFromAllRuns2_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// The CreateJob request: the job to create over a media set with a profile.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class CreateJob
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public bool includeTimeCode { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string mediaSetName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public priorityType priority { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string profileName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public CreateJobTimeCodeDuration[] timeCodeDuration { get; set; }
    }

    /// <summary>
    /// The CreateJob request: the job to create over a media set with a profile.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class CreateJob_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public bool includeTimeCode { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string mediaSetName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public priorityType priority { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string profileName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public CreateJobTimeCodeDuration[] timeCodeDuration { get; set; }
    }

    /// <summary>
    /// The CreateJob request of August 2013 (no time codes).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class CreateJob1
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string mediaSetName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public priorityType priority { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string profileName { get; set; }
    }

    /// <summary>
    /// The CreateJob request of August 2013 (no time codes).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class CreateJob1_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string mediaSetName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public priorityType priority { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string profileName { get; set; }
    }

    /// <summary>
    /// A media set request: the media set and the media file (url) to put in it.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class CreateMediaSet
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string mediaSetName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A media set request: the media set and the media file (url) to put in it.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class CreateMediaSet_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string mediaSetName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// A media set request: the media set and the media file (url) to put in it.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class AddMediaFileToMediaSet_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string mediaSetName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }
    }

    /// <summary>
    /// The ControlJob request: the job and what to do with it.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class ControlJob_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public jobActionType action { get; set; }
    }

    /// <summary>
    /// The ControlMediaSet request: the media set and what to do with it.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class ControlMediaSet_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string mediaSetName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public mediaSetActionType action { get; set; }
    }

    /// <summary>
    /// The GetJobs request: the creation time range and the status of the jobs asked for.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobs_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public DateTime? createTimeRangeFrom { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public DateTime? createTimeRangeTo { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public jobStatusType status { get; set; }

        [XmlIgnore]
        public bool statusSpecified { get; set; }
    }

    /// <summary>
    /// A request without parameters.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetSystemStatus_Qualified
    {
    }

    /// <summary>
    /// A request without parameters.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetProfiles_Qualified
    {
    }

    /// <summary>
    /// A request without parameters.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaLocations_Qualified
    {
    }

    /// <summary>
    /// The GetTemplatesForJob request: the job asked about.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetTemplatesForJob_Qualified
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string jobName { get; set; }
    }

    /// <summary>
    /// A time code range of a CreateJob request.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class CreateJobTimeCodeDuration
    {
    }

    /// <summary>
    /// The (empty) body of a create answer.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class createJobResponse
    {
    }

    /// <summary>
    /// The (empty) body of a create answer.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class createMediaSetResponse
    {
    }

    /// <summary>
    /// The state of a job: progress, alert count, result, status, priority.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobStatusResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string progress { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string alertcount { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public resultType result { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public DateTime started { get; set; }

        [XmlIgnore]
        public bool startedSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public jobStatusType status { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public priorityType priority { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 9)]
        public bool archived { get; set; }
    }

    /// <summary>
    /// The state of a media file of a job.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileStatusResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string url { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string progress { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string alertcount { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public resultType result { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public DateTime started { get; set; }

        [XmlIgnore]
        public bool startedSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public fileStatusType status { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public string path { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 9)]
        public string size { get; set; }
    }

    /// <summary>
    /// The results of a job and of each of its media files.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResultsResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public GetJobResultsResponseJobmediafile[] job { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string url { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string mediaset { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string profile { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public priorityType priority { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public resultType result { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public DateTime started { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public DateTime completed { get; set; }
    }

    /// <summary>
    /// One media file of a job with its state, result, alerts and stream attributes.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResultsResponseJobmediafile
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public GetJobResultsResponseJobmediafileAlert[] alert { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public GetJobResultsResponseJobmediafileAttribute[] streaminfo { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string path { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string url { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public string posterframe { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public string progress { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public string owner { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public string size { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 9)]
        public DateTime started { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 10)]
        public DateTime lastModified { get; set; }

        [XmlIgnore]
        public bool lastModifiedSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 12)]
        public int runNumber { get; set; }

        [XmlIgnore]
        public bool runNumberSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 14)]
        public fileStatusType status { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 15)]
        public resultType result { get; set; }
    }

    /// <summary>
    /// One alert of a media file.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResultsResponseJobmediafileAlert
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string alertid { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public alertLevel level { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public alertType type { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string title { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string details { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public string location { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public string start { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public string end { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public string url { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 9)]
        public string alertframe { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 10)]
        public string channelindex { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 11)]
        public string channelname { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 12)]
        public string trackId { get; set; }
    }

    /// <summary>
    /// One stream attribute of a media file (name and value).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetJobResultsResponseJobmediafileAttribute
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string value { get; set; }
    }

    /// <summary>
    /// The results of one media file of a job.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResultsResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public GetMediaFileResultsResponseAlert[] alert { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public GetMediaFileResultsResponseAttribute[] streaminfo { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string path { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string url { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public string posterframe { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public string progress { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public string owner { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public string size { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 9)]
        public DateTime started { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 10)]
        public DateTime lastModified { get; set; }

        [XmlIgnore]
        public bool lastModifiedSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 12)]
        public int runNumber { get; set; }

        [XmlIgnore]
        public bool runNumberSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 14)]
        public fileStatusType status { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 15)]
        public resultType result { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 16)]
        public string pseReportFilePath { get; set; }
    }

    /// <summary>
    /// One alert of a media file.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResultsResponseAlert
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string alertid { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public alertLevel level { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public alertType type { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string title { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string details { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public string location { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public string start { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public string end { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public string url { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 9)]
        public string alertframe { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 10)]
        public string channelindex { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 11)]
        public string channelname { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 12)]
        public string trackId { get; set; }
    }

    /// <summary>
    /// One stream attribute of a media file (name and value).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public partial class GetMediaFileResultsResponseAttribute
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string name { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string value { get; set; }
    }
}
