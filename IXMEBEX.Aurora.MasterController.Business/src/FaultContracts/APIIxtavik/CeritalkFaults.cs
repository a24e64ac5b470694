using System.Runtime.Serialization;

namespace IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik
{
    /// <summary>
    /// The fault of a CeriTalk (Ixtavik API) call that failed; Message says why.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class BaseCeritalkFault
    {
        public BaseCeritalkFault(string message)
        {
            Message = message;
        }

        [DataMember(Name = "message", Order = 0)]
        public string Message { get; set; }
    }

    /// <summary>
    /// The CeriTalk fault when the job named does not exist.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class JobDoesntExistFault : BaseCeritalkFault
    {
        public JobDoesntExistFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when the job is archived.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class JobIsArchivedFault : BaseCeritalkFault
    {
        public JobIsArchivedFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when a job of that name exists already.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class JobNameInUseFault : BaseCeritalkFault
    {
        public JobNameInUseFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when a time range is not valid.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class InvalidRangeFault : BaseCeritalkFault
    {
        public InvalidRangeFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when the media file is not part of the job.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class MediaFileNotInJobFault : BaseCeritalkFault
    {
        public MediaFileNotInJobFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when the media location does not exist.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class MediaLocationDoesntExistFault : BaseCeritalkFault
    {
        public MediaLocationDoesntExistFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when the media set does not exist.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class MediaSetDoesntExistFault : BaseCeritalkFault
    {
        public MediaSetDoesntExistFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when the media set is used by a job.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class MediaSetIsInUseFault : BaseCeritalkFault
    {
        public MediaSetIsInUseFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when a media set of that name exists already.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class MediaSetNameInUseFault : BaseCeritalkFault
    {
        public MediaSetNameInUseFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when the profile does not exist.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class ProfileDoesntExistFault : BaseCeritalkFault
    {
        public ProfileDoesntExistFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when the URL cannot be reached.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class URLNotAccessibleFault : BaseCeritalkFault
    {
        public URLNotAccessibleFault(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The CeriTalk fault when the URL lies in no media location.
    /// </summary>
    [DataContract(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl")]
    public class URLNotInMediaLocationFault : BaseCeritalkFault
    {
        public URLNotInMediaLocationFault(string message)
            : base(message)
        {
        }
    }
}
