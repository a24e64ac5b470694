namespace CeriTalkQualified
{
    using System.Diagnostics;
    using System.ComponentModel;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class CeriTalkQualifiedClient : System.ServiceModel.ClientBase<ICeriTalkQualifiedContract>, ICeriTalkQualifiedContract {
        
        public CeriTalkQualifiedClient() {
        }
        
        public CeriTalkQualifiedClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CeriTalkQualifiedClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CeriTalkQualifiedClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CeriTalkQualifiedClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void DoNothing() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaFileResultsResponse1 ICeriTalkQualifiedContract.GetMediaFileResults(GetMediaFileResultsRequest_Qualified request) {
            return base.Channel.GetMediaFileResults(request);
        }
        
        public GetMediaFileResultsResponse GetMediaFileResults(GetMediaFileResults_Qualified GetMediaFileResults1) {
            GetMediaFileResultsRequest_Qualified inValue = new GetMediaFileResultsRequest_Qualified();
            inValue.GetMediaFileResults = GetMediaFileResults1;
            GetMediaFileResultsResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaFileResults(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaFileResults_DeprecatedResponse ICeriTalkQualifiedContract.GetMediaFileResults_Deprecated(GetMediaFileResults_DeprecatedRequest_Qualified request) {
            return base.Channel.GetMediaFileResults_Deprecated(request);
        }
        
        public GetMediaFileResultsResponse GetMediaFileResults_Deprecated(GetMediaFileResults1_Qualified GetMediaFileResults) {
            GetMediaFileResults_DeprecatedRequest_Qualified inValue = new GetMediaFileResults_DeprecatedRequest_Qualified();
            inValue.GetMediaFileResults = GetMediaFileResults;
            GetMediaFileResults_DeprecatedResponse retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaFileResults_Deprecated(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaFileResults_Deprecated_Dec09Response ICeriTalkQualifiedContract.GetMediaFileResults_Deprecated_Dec09(GetMediaFileResults_Deprecated_Dec09Request_Qualified request) {
            return base.Channel.GetMediaFileResults_Deprecated_Dec09(request);
        }
        
        public GetMediaFileResultsResponse GetMediaFileResults_Deprecated_Dec09(GetMediaFileResults2_Qualified GetMediaFileResults) {
            GetMediaFileResults_Deprecated_Dec09Request_Qualified inValue = new GetMediaFileResults_Deprecated_Dec09Request_Qualified();
            inValue.GetMediaFileResults = GetMediaFileResults;
            GetMediaFileResults_Deprecated_Dec09Response retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaFileResults_Deprecated_Dec09(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaFileResults_Deprecated_May10Response ICeriTalkQualifiedContract.GetMediaFileResults_Deprecated_May10(GetMediaFileResults_Deprecated_May10Request_Qualified request) {
            return base.Channel.GetMediaFileResults_Deprecated_May10(request);
        }
        
        public GetMediaFileResultsResponse GetMediaFileResults_Deprecated_May10(GetMediaFileResults3_Qualified GetMediaFileResults) {
            GetMediaFileResults_Deprecated_May10Request_Qualified inValue = new GetMediaFileResults_Deprecated_May10Request_Qualified();
            inValue.GetMediaFileResults = GetMediaFileResults;
            GetMediaFileResults_Deprecated_May10Response retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaFileResults_Deprecated_May10(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaFileResults_Deprecated_Dec10Response ICeriTalkQualifiedContract.GetMediaFileResults_Deprecated_Dec10(GetMediaFileResults_Deprecated_Dec10Request2_Qualified request) {
            return base.Channel.GetMediaFileResults_Deprecated_Dec10(request);
        }
        
        public GetMediaFileResultsResponse GetMediaFileResults_Deprecated_Dec10(GetMediaFileResults4_Qualified GetMediaFileResults) {
            GetMediaFileResults_Deprecated_Dec10Request2_Qualified inValue = new GetMediaFileResults_Deprecated_Dec10Request2_Qualified();
            inValue.GetMediaFileResults = GetMediaFileResults;
            GetMediaFileResults_Deprecated_Dec10Response retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaFileResults_Deprecated_Dec10(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateMediaSetResponse1 ICeriTalkQualifiedContract.CreateMediaSet(CreateMediaSetRequest__Qualified request) {
            return base.Channel.CreateMediaSet(request);
        }
        
        public createMediaSetResponse CreateMediaSet(CreateMediaSet_Qualified CreateMediaSet1) {
            CreateMediaSetRequest__Qualified inValue = new CreateMediaSetRequest__Qualified();
            inValue.CreateMediaSet = CreateMediaSet1;
            CreateMediaSetResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).CreateMediaSet(inValue);
            return retVal.createMediaSetResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateJobResponse1 ICeriTalkQualifiedContract.CreateJob(CreateJobRequest_Qualified request) {
            return base.Channel.CreateJob(request);
        }
        
        public createJobResponse CreateJob(CreateJob_Qualified CreateJob1) {
            CreateJobRequest_Qualified inValue = new CreateJobRequest_Qualified();
            inValue.CreateJob = CreateJob1;
            CreateJobResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).CreateJob(inValue);
            return retVal.createJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateJobResponse1 ICeriTalkQualifiedContract.CreateJob_Deprecated_Aug13(CreateJob_Deprecated_Aug13Request_Qualified request) {
            return base.Channel.CreateJob_Deprecated_Aug13(request);
        }
        
        public createJobResponse CreateJob_Deprecated_Aug13(CreateJob1_Qualified CreateJob) {
            CreateJob_Deprecated_Aug13Request_Qualified inValue = new CreateJob_Deprecated_Aug13Request_Qualified();
            inValue.CreateJob = CreateJob;
            CreateJobResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).CreateJob_Deprecated_Aug13(inValue);
            return retVal.createJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaFileStatusResponse1 ICeriTalkQualifiedContract.GetMediaFileStatus(GetMediaFileStatusRequest_Qualified request) {
            return base.Channel.GetMediaFileStatus(request);
        }
        
        public GetMediaFileStatusResponse GetMediaFileStatus(GetMediaFileStatus_Qualified GetMediaFileStatus1) {
            GetMediaFileStatusRequest_Qualified inValue = new GetMediaFileStatusRequest_Qualified();
            inValue.GetMediaFileStatus = GetMediaFileStatus1;
            GetMediaFileStatusResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaFileStatus(inValue);
            return retVal.GetMediaFileStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetJobStatusResponse1 ICeriTalkQualifiedContract.GetJobStatus(GetJobStatusRequest_Qualified request) {
            return base.Channel.GetJobStatus(request);
        }
        
        public GetJobStatusResponse GetJobStatus(GetJobStatus_Qualified GetJobStatus1) {
            GetJobStatusRequest_Qualified inValue = new GetJobStatusRequest_Qualified();
            inValue.GetJobStatus = GetJobStatus1;
            GetJobStatusResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).GetJobStatus(inValue);
            return retVal.GetJobStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetJobResultsResponse1 ICeriTalkQualifiedContract.GetJobResults(GetJobResultsRequest_Qualified request) {
            return base.Channel.GetJobResults(request);
        }
        
        public GetJobResultsResponse GetJobResults(GetJobResults_Qualified GetJobResults1) {
            GetJobResultsRequest_Qualified inValue = new GetJobResultsRequest_Qualified();
            inValue.GetJobResults = GetJobResults1;
            GetJobResultsResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).GetJobResults(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetJobResults_DeprecatedResponse ICeriTalkQualifiedContract.GetJobResults_Deprecated(GetJobResults_DeprecatedRequest_Qualified request) {
            return base.Channel.GetJobResults_Deprecated(request);
        }
        
        public GetJobResultsResponse GetJobResults_Deprecated(GetJobResults1_Qualified GetJobResults) {
            GetJobResults_DeprecatedRequest_Qualified inValue = new GetJobResults_DeprecatedRequest_Qualified();
            inValue.GetJobResults = GetJobResults;
            GetJobResults_DeprecatedResponse retVal = ((ICeriTalkQualifiedContract)(this)).GetJobResults_Deprecated(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetJobResults_Deprecated_Dec09Response ICeriTalkQualifiedContract.GetJobResults_Deprecated_Dec09(GetJobResults_Deprecated_Dec09Request_Qualified request) {
            return base.Channel.GetJobResults_Deprecated_Dec09(request);
        }
        
        public GetJobResultsResponse GetJobResults_Deprecated_Dec09(GetJobResults2_Qualified GetJobResults) {
            GetJobResults_Deprecated_Dec09Request_Qualified inValue = new GetJobResults_Deprecated_Dec09Request_Qualified();
            inValue.GetJobResults = GetJobResults;
            GetJobResults_Deprecated_Dec09Response retVal = ((ICeriTalkQualifiedContract)(this)).GetJobResults_Deprecated_Dec09(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetJobResults_Deprecated_May10Response ICeriTalkQualifiedContract.GetJobResults_Deprecated_May10(GetJobResults_Deprecated_May10Request_Qualified request) {
            return base.Channel.GetJobResults_Deprecated_May10(request);
        }
        
        public GetJobResultsResponse GetJobResults_Deprecated_May10(GetJobResults3_Qualified GetJobResults) {
            GetJobResults_Deprecated_May10Request_Qualified inValue = new GetJobResults_Deprecated_May10Request_Qualified();
            inValue.GetJobResults = GetJobResults;
            GetJobResults_Deprecated_May10Response retVal = ((ICeriTalkQualifiedContract)(this)).GetJobResults_Deprecated_May10(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetJobResults_Deprecated_Dec10Response ICeriTalkQualifiedContract.GetJobResults_Deprecated_Dec10(GetJobResults_Deprecated_Dec10Request_Qualified request) {
            return base.Channel.GetJobResults_Deprecated_Dec10(request);
        }
        
        public GetJobResultsResponse GetJobResults_Deprecated_Dec10(GetJobResults4_Qualified GetJobResults) {
            GetJobResults_Deprecated_Dec10Request_Qualified inValue = new GetJobResults_Deprecated_Dec10Request_Qualified();
            inValue.GetJobResults = GetJobResults;
            GetJobResults_Deprecated_Dec10Response retVal = ((ICeriTalkQualifiedContract)(this)).GetJobResults_Deprecated_Dec10(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaResultsFromAllRunsResponse ICeriTalkQualifiedContract.GetMediaResultsFromAllRuns(GetMediaResultsFromAllRunsRequest_Qualified request) {
            return base.Channel.GetMediaResultsFromAllRuns(request);
        }
        
        public GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRuns(GetMediaResultsFromAllRuns_Qualified GetMediaResultsFromAllRuns1) {
            GetMediaResultsFromAllRunsRequest_Qualified inValue = new GetMediaResultsFromAllRunsRequest_Qualified();
            inValue.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns1;
            GetMediaResultsFromAllRunsResponse retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaResultsFromAllRuns(inValue);
            return retVal.GetMediaResultsFromAllRunsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaResultsFromAllRuns_Deprecated_Dec10Response ICeriTalkQualifiedContract.GetMediaResultsFromAllRuns_Deprecated_Dec10(GetMediaResultsFromAllRuns_Deprecated_Dec10Request_Qualified request) {
            return base.Channel.GetMediaResultsFromAllRuns_Deprecated_Dec10(request);
        }
        
        public GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRuns_Deprecated_Dec10(GetMediaResultsFromAllRuns1_Qualified GetMediaResultsFromAllRuns) {
            GetMediaResultsFromAllRuns_Deprecated_Dec10Request_Qualified inValue = new GetMediaResultsFromAllRuns_Deprecated_Dec10Request_Qualified();
            inValue.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
            GetMediaResultsFromAllRuns_Deprecated_Dec10Response retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaResultsFromAllRuns_Deprecated_Dec10(inValue);
            return retVal.GetMediaResultsFromAllRunsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaResultsFromAllRuns_Deprecated_May10Response ICeriTalkQualifiedContract.GetMediaResultsFromAllRuns_Deprecated_May10(GetMediaResultsFromAllRuns_Deprecated_May10Request_Qualified request) {
            return base.Channel.GetMediaResultsFromAllRuns_Deprecated_May10(request);
        }
        
        public GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRuns_Deprecated_May10(GetMediaResultsFromAllRuns2_Qualified GetMediaResultsFromAllRuns) {
            GetMediaResultsFromAllRuns_Deprecated_May10Request_Qualified inValue = new GetMediaResultsFromAllRuns_Deprecated_May10Request_Qualified();
            inValue.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
            GetMediaResultsFromAllRuns_Deprecated_May10Response retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaResultsFromAllRuns_Deprecated_May10(inValue);
            return retVal.GetMediaResultsFromAllRunsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddMediaFileToMediaSetResponse1 ICeriTalkQualifiedContract.AddMediaFileToMediaSet(AddMediaFileToMediaSetRequest_Qualified request) {
            return base.Channel.AddMediaFileToMediaSet(request);
        }
        
        public addMediaFileToMediaSetResponse AddMediaFileToMediaSet(AddMediaFileToMediaSet_Qualified AddMediaFileToMediaSet1) {
            AddMediaFileToMediaSetRequest_Qualified inValue = new AddMediaFileToMediaSetRequest_Qualified();
            inValue.AddMediaFileToMediaSet = AddMediaFileToMediaSet1;
            AddMediaFileToMediaSetResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).AddMediaFileToMediaSet(inValue);
            return retVal.addMediaFileToMediaSetResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ControlJobResponse1 ICeriTalkQualifiedContract.ControlJob(ControlJobRequest_Qualified request) {
            return base.Channel.ControlJob(request);
        }
        
        public controlJobResponse ControlJob(ControlJob_Qualified ControlJob1) {
            ControlJobRequest_Qualified inValue = new ControlJobRequest_Qualified();
            inValue.ControlJob = ControlJob1;
            ControlJobResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).ControlJob(inValue);
            return retVal.controlJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ControlMediaSetResponse1 ICeriTalkQualifiedContract.ControlMediaSet(ControlMediaSetRequest_Qualified request) {
            return base.Channel.ControlMediaSet(request);
        }
        
        public controlMediaSetResponse ControlMediaSet(ControlMediaSet_Qualified ControlMediaSet1) {
            ControlMediaSetRequest_Qualified inValue = new ControlMediaSetRequest_Qualified();
            inValue.ControlMediaSet = ControlMediaSet1;
            ControlMediaSetResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).ControlMediaSet(inValue);
            return retVal.controlMediaSetResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetJobsResponse ICeriTalkQualifiedContract.GetJobs(GetJobsRequest_Qualified request) {
            return base.Channel.GetJobs(request);
        }
        
        public string[] GetJobs(GetJobs_Qualified GetJobs1) {
            GetJobsRequest_Qualified inValue = new GetJobsRequest_Qualified();
            inValue.GetJobs = GetJobs1;
            GetJobsResponse retVal = ((ICeriTalkQualifiedContract)(this)).GetJobs(inValue);
            return retVal.GetJobsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSystemStatusResponse1 ICeriTalkQualifiedContract.GetSystemStatus(GetSystemStatusRequest_Qualified request) {
            return base.Channel.GetSystemStatus(request);
        }
        
        public GetSystemStatusResponse GetSystemStatus(GetSystemStatus_Qualified GetSystemStatus1) {
            GetSystemStatusRequest_Qualified inValue = new GetSystemStatusRequest_Qualified();
            inValue.GetSystemStatus = GetSystemStatus1;
            GetSystemStatusResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).GetSystemStatus(inValue);
            return retVal.GetSystemStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetProfilesResponse ICeriTalkQualifiedContract.GetProfiles(GetProfilesRequest_Qualified request) {
            return base.Channel.GetProfiles(request);
        }
        
        public string[] GetProfiles(GetProfiles_Qualified GetProfiles1) {
            GetProfilesRequest_Qualified inValue = new GetProfilesRequest_Qualified();
            inValue.GetProfiles = GetProfiles1;
            GetProfilesResponse retVal = ((ICeriTalkQualifiedContract)(this)).GetProfiles(inValue);
            return retVal.GetProfilesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMediaLocationsResponse ICeriTalkQualifiedContract.GetMediaLocations(GetMediaLocationsRequest_Qualified request) {
            return base.Channel.GetMediaLocations(request);
        }
        
        public GetMediaLocationsResponseMedialocation[] GetMediaLocations(GetMediaLocations_Qualified GetMediaLocations1) {
            GetMediaLocationsRequest_Qualified inValue = new GetMediaLocationsRequest_Qualified();
            inValue.GetMediaLocations = GetMediaLocations1;
            GetMediaLocationsResponse retVal = ((ICeriTalkQualifiedContract)(this)).GetMediaLocations(inValue);
            return retVal.GetMediaLocationsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetTemplatesForJobResponse1 ICeriTalkQualifiedContract.GetTemplatesForJob(GetTemplatesForJobRequest_Qualified request) {
            return base.Channel.GetTemplatesForJob(request);
        }
        
        public GetTemplatesForJobResponse GetTemplatesForJob(GetTemplatesForJob_Qualified GetTemplatesForJob1) {
            GetTemplatesForJobRequest_Qualified inValue = new GetTemplatesForJobRequest_Qualified();
            inValue.GetTemplatesForJob = GetTemplatesForJob1;
            GetTemplatesForJobResponse1 retVal = ((ICeriTalkQualifiedContract)(this)).GetTemplatesForJob(inValue);
            return retVal.GetTemplatesForJobResponse;
        }
    }
}
