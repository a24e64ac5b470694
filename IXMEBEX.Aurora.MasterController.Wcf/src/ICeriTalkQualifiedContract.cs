using System;
using System.ServiceModel;

namespace IXMEBEX.Aurora.MasterController.Wcf
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;
    using IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik;
    using IXMEBEX.Aurora.MasterController.Wcf.Implementation;


    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", ConfigurationName="CeriTalkQualified")]
    [DispatchByBodyBehavior]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ICeriTalkQualifiedContract
    {
        [System.ServiceModel.OperationContractAttribute(Action="")]
        void DoNothing();
    
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse1 GetMediaFileResults(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults_Deprecated", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedResponse GetMediaFileResults_Deprecated(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name = "GetMediaFileResults_Deprecated_Dec09", IsTerminating = false, IsInitiating = true, IsOneWay = false, AsyncPattern = false, ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Response GetMediaFileResults_Deprecated_Dec09(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Request_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults_Deprecated_May10", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Response GetMediaFileResults_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Request_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults_Deprecated_Dec10", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Response GetMediaFileResults_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Request2_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="CreateMediaSet", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaLocationDoesntExistFault), Action="", Name="CreateMediaSetMediaLocationDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaSetNameInUseFault), Action="", Name="CreateMediaSetMediaSetNameInUseFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.URLNotAccessibleFault), Action="", Name="CreateMediaSetURLNotAccessibleFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.URLNotInMediaLocationFault), Action="", Name="CreateMediaSetURLNotInMediaLocationFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateMediaSetResponse1 CreateMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateMediaSetRequest__Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="CreateJob", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaSetDoesntExistFault), Action="", Name="CreateJobMediaSetDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.ProfileDoesntExistFault), Action="", Name="CreateJobProfileDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobNameInUseFault), Action="", Name="CreateJobJobNameInUseFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobResponse1 CreateJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="CreateJob_Deprecated_Aug13", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaSetDoesntExistFault), Action="", Name="CreateJobMediaSetDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.ProfileDoesntExistFault), Action="", Name="CreateJobProfileDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobNameInUseFault), Action="", Name="CreateJobJobNameInUseFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobResponse1 CreateJob_Deprecated_Aug13(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJob_Deprecated_Aug13Request_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileStatus", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatusResponse1 GetMediaFileStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatusRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetJobStatus", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatusResponse1 GetJobStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatusRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetJobResults", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsResponse1 GetJobResults(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name = "GetJobResults_Deprecated", IsTerminating = false, IsInitiating = true, IsOneWay = false, AsyncPattern = false, ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedResponse GetJobResults_Deprecated(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name = "GetJobResults_Deprecated_Dec09", IsTerminating = false, IsInitiating = true, IsOneWay = false, AsyncPattern = false, ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Response GetJobResults_Deprecated_Dec09(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Request_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name = "GetJobResults_Deprecated_May10", IsTerminating = false, IsInitiating = true, IsOneWay = false, AsyncPattern = false, ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Response GetJobResults_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Request_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetJobResults_Deprecated_Dec10", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Response GetJobResults_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Request_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaResultsFromAllRuns", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsResponse GetMediaResultsFromAllRuns(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsRequest_Qualified request);

        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name = "GetMediaResultsFromAllRuns_Deprecated_Dec10", IsTerminating = false, IsInitiating = true, IsOneWay = false, AsyncPattern = false, ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action = "", Name = "GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action = "", Name = "JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action = "", Name = "MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Response GetMediaResultsFromAllRuns_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Request_Qualified request);

        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name = "GetMediaResultsFromAllRuns_Deprecated_May10", IsTerminating = false, IsInitiating = true, IsOneWay = false, AsyncPattern = false, ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action = "", Name = "GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action = "", Name = "JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action = "", Name = "MediaFileNotInJobFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Response GetMediaResultsFromAllRuns_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Request_Qualified request);

        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="AddMediaFileToMediaSet", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaSetDoesntExistFault), Action="", Name="AddMediaFileToMediaSetMediaSetDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.URLNotAccessibleFault), Action="", Name="AddMediaFileToMediaSetURLNotAccessibleFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.URLNotInMediaLocationFault), Action="", Name="AddMediaFileToMediaSetURLNotInMediaLocationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaLocationDoesntExistFault), Action="", Name="AddMediaFileToMediaSetMediaLocationDoesntExistFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetResponse1 AddMediaFileToMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="ControlJob", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobIsArchivedFault), Action="", Name="ControlJobJobIsArchivedFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJobResponse1 ControlJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJobRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="ControlMediaSet", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaSetDoesntExistFault), Action="", Name="ControlMediaSetMediaSetDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.MediaSetIsInUseFault), Action="", Name="ControlMediaSetMediaSetIsInUseFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSetResponse1 ControlMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSetRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetJobs", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.InvalidRangeFault), Action="", Name="GetJobsInvalidRangeFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobsResponse GetJobs(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobsRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetSystemStatus", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatusResponse1 GetSystemStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatusRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetProfiles", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfilesResponse GetProfiles(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfilesRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaLocations", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocationsResponse GetMediaLocations(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocationsRequest_Qualified request);
        
        [System.ServiceModel.XmlSerializerFormat()]
        [System.ServiceModel.OperationContractAttribute(Name="GetTemplatesForJob", IsTerminating=false, IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobResponse1 GetTemplatesForJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobRequest_Qualified request);
    }
}
