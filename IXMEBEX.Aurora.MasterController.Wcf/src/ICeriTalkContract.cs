namespace IXMEBEX.Aurora.MasterController.Wcf
{
    using System;
    
    
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", ConfigurationName="CeriTalk")]
    [IXMEBEX.Aurora.MasterController.Wcf.Implementation.DispatchByBodyBehaviorAttribute]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public interface ICeriTalkContract
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="")]
        void DoNothing();
        
        /// <summary>
        /// Retrieves a job's video results for each media file in a job in native Ixtavik(tm) XML format
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse1 GetMediaFileResults(Business.DataContracts.APIIxtavik.GetMediaFileResultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults_Deprecated", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedResponse GetMediaFileResults_Deprecated(Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults_Deprecated_Dec09", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Response GetMediaFileResults_Deprecated_Dec09(Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Request request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults_Deprecated_May10", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Response GetMediaFileResults_Deprecated_May10(Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Request request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileResults_Deprecated_Dec10", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Response GetMediaFileResults_Deprecated_Dec10(Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Request request);

        [System.ServiceModel.OperationContractAttribute(Name="CreateMediaSet", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.URLNotAccessibleFault), Action="", Name="CreateMediaSetURLNotAccessibleFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.URLNotInMediaLocationFault), Action="", Name="CreateMediaSetURLNotInMediaLocationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaLocationDoesntExistFault), Action="", Name="CreateMediaSetMediaLocationDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaSetNameInUseFault), Action="", Name="CreateMediaSetMediaSetNameInUseFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.CreateMediaSetResponse1 CreateMediaSet(Business.DataContracts.APIIxtavik.CreateMediaSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="CreateJob", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaSetDoesntExistFault), Action="", Name="CreateJobMediaSetDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.ProfileDoesntExistFault), Action="", Name="CreateJobProfileDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobNameInUseFault), Action="", Name="CreateJobJobNameInUseFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.CreateJobResponse1 CreateJob(Business.DataContracts.APIIxtavik.CreateJobRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="CreateJob_Deprecated_Aug13", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaSetDoesntExistFault), Action="", Name="CreateJobMediaSetDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.ProfileDoesntExistFault), Action="", Name="CreateJobProfileDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobNameInUseFault), Action="", Name="CreateJobJobNameInUseFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.CreateJobResponse1 CreateJob_Deprecated_Aug13(Business.DataContracts.APIIxtavik.CreateJob_Deprecated_Aug13Request request);

        [System.ServiceModel.OperationContractAttribute(Name="GetMediaFileStatus", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaFileStatusResponse1 GetMediaFileStatus(Business.DataContracts.APIIxtavik.GetMediaFileStatusRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetJobStatus", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetJobStatusResponse1 GetJobStatus(Business.DataContracts.APIIxtavik.GetJobStatusRequest request);
        
        /// <summary>
        /// Retrieves a job's video results in native Ixtavik(tm) XML format
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name="GetJobResults", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetJobResultsResponse1 GetJobResults(Business.DataContracts.APIIxtavik.GetJobResultsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetJobResults_Deprecated", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedResponse GetJobResults_Deprecated(Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetJobResults_Deprecated_Dec09", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Response GetJobResults_Deprecated_Dec09(Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Request request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetJobResults_Deprecated_May10", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Response GetJobResults_Deprecated_May10(Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Request request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetJobResults_Deprecated_Dec10", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Response GetJobResults_Deprecated_Dec10(Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Request request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaResultsFromAllRuns", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsResponse GetMediaResultsFromAllRuns(Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaResultsFromAllRuns_Deprecated_Dec10", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Response GetMediaResultsFromAllRuns_Deprecated_Dec10(Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Request request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaResultsFromAllRuns_Deprecated_May10", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaFileNotInJobFault), Action="", Name="MediaFileNotInJobFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Response GetMediaResultsFromAllRuns_Deprecated_May10(Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Request request);

        [System.ServiceModel.OperationContractAttribute(Name="AddMediaFileToMediaSet", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaSetDoesntExistFault), Action="", Name="AddMediaFileToMediaSetMediaSetDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.URLNotAccessibleFault), Action="", Name="AddMediaFileToMediaSetURLNotAccessibleFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.URLNotInMediaLocationFault), Action="", Name="AddMediaFileToMediaSetURLNotInMediaLocationFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaLocationDoesntExistFault), Action="", Name="AddMediaFileToMediaSetMediaLocationDoesntExistFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetResponse1 AddMediaFileToMediaSet(Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="ControlJob", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobIsArchivedFault), Action="", Name="ControlJobJobIsArchivedFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.ControlJobResponse1 ControlJob(Business.DataContracts.APIIxtavik.ControlJobRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="ControlMediaSet", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaSetDoesntExistFault), Action="", Name="ControlMediaSetMediaSetDoesntExistFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.MediaSetIsInUseFault), Action="", Name="ControlMediaSetMediaSetIsInUseFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.ControlMediaSetResponse1 ControlMediaSet(Business.DataContracts.APIIxtavik.ControlMediaSetRequest request);

        [System.ServiceModel.OperationContractAttribute(Name="GetJobs", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.InvalidRangeFault), Action="", Name="GetJobsInvalidRangeFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetJobsResponse GetJobs(Business.DataContracts.APIIxtavik.GetJobsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetSystemStatus", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetSystemStatusResponse1 GetSystemStatus(Business.DataContracts.APIIxtavik.GetSystemStatusRequest request);

        [System.ServiceModel.OperationContractAttribute(Name="GetProfiles", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetProfilesResponse GetProfiles(Business.DataContracts.APIIxtavik.GetProfilesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetMediaLocations", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetMediaLocationsResponse GetMediaLocations(Business.DataContracts.APIIxtavik.GetMediaLocationsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Name="GetTemplatesForJob", IsInitiating=true, IsOneWay=false, AsyncPattern=false, ProtectionLevel=System.Net.Security.ProtectionLevel.None)]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.BaseCeritalkFault), Action="", Name="GeneralFault")]
        [System.ServiceModel.FaultContractAttribute(typeof(Business.FaultContracts.APIIxtavik.JobDoesntExistFault), Action="", Name="JobDoesntExistFault")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Business.DataContracts.APIIxtavik.GetTemplatesForJobResponse1 GetTemplatesForJob(Business.DataContracts.APIIxtavik.GetTemplatesForJobRequest request);
    }
}
