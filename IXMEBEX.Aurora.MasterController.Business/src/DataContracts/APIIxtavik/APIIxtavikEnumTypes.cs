namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

   
    [XmlType(Namespace="http://www.beltara.com/ixtavik/2007/03/22/reports")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum alertLevel {
        
        info,
        
        warning,
        
        error,
        
        fatal,
    }
    
    
    [XmlType(Namespace="http://www.beltara.com/ixtavik/2007/03/22/reports")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum alertType {
        
        system,
        
        audio,
        
        video,
        
        container,
        
        parameter,
        
        [XmlEnumAttribute("container parameter")]
        containerparameter,
        
        [XmlEnumAttribute("audio parameter")]
        audioparameter,
        
        [XmlEnumAttribute("video parameter")]
        videoparameter,
    }
    
    [XmlType(Namespace="http://www.beltara.com/ixtavik/2007/03/22/reports")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum fileStatusType {
        
        waiting,
        
        processing,
        
        paused,
        
        complete,
        
        aborted,
        
        copying,
    }
    
    
    [XmlType(Namespace="http://www.beltara.com/ixtavik/2007/03/22/reports")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum jobActionType {
        
        stop,
        
        stopnow,
        
        resume,
        
        delete,
        
        priorityhigh,
        
        prioritymedium,
        
        prioritylow,
        
        ABORT,
        
        CANCEL,
        
        CANCEL_ALL,
        
        DELETE,
        
        NUDGE,
        
        PAUSE,
        
        REQUEUE,
        
        RESUME,
        
        STOP,
        
        STOP_ALL,
        
        SUSPEND,
    }
    
    [XmlType(Namespace="http://www.beltara.com/ixtavik/2007/03/22/reports")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum jobStatusType {
        
        waiting,
        
        processing,
        
        complete,
        
        stopping,
        
        stopped,
        
        MOVING,
        
        UNKNOWN,
    }
    
   
    [XmlType(Namespace="http://www.beltara.com/ixtavik/2007/03/22/reports")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum mediaSetActionType {
        
        delete,
        
        DELETE,
    }
    
    
    [XmlType(Namespace="http://www.beltara.com/ixtavik/2007/03/22/reports")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum priorityType {
        
        Low,
        
        Medium,
        
        High,
    }
    
    [XmlType(Namespace="http://www.beltara.com/ixtavik/2007/03/22/reports")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum resultType {
        
        Error,
        
        Warning,
        
        Success,
    }
    
   
    [XmlType(AnonymousType=true, Namespace="http://www.zalrotor.com/ixtavik/templateInfo/2008/06/06")]
    [GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [Serializable()]
    public enum templateTypeType {
        
        CONTAINER,
        
        AUDIO,
        
        VIDEO,
        
        ACTION,
    }

    [DataContract(Namespace = "http://zalrotor.com/aurora/apiservice/2015/02", Name = "ErrorType")]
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
