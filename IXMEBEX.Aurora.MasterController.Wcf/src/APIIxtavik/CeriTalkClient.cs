namespace IXMEBEX.Aurora.MasterController.Wcf.APIIxtavik {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CeriTalkClient : System.ServiceModel.ClientBase<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract>, IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract {
        
        public CeriTalkClient() {
        }
        
        public CeriTalkClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public CeriTalkClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CeriTalkClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public CeriTalkClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        public void DoNothing() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaFileResults(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsRequest request) {
            return base.Channel.GetMediaFileResults(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse GetMediaFileResults(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults GetMediaFileResults1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsRequest();
            inValue.GetMediaFileResults = GetMediaFileResults1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaFileResults(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedResponse IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaFileResults_Deprecated(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedRequest request) {
            return base.Channel.GetMediaFileResults_Deprecated(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse GetMediaFileResults_Deprecated(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults1 GetMediaFileResults) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedRequest();
            inValue.GetMediaFileResults = GetMediaFileResults;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_DeprecatedResponse retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaFileResults_Deprecated(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Response IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaFileResults_Deprecated_Dec09(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Request request) {
            return base.Channel.GetMediaFileResults_Deprecated_Dec09(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse GetMediaFileResults_Deprecated_Dec09(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults2 GetMediaFileResults) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Request();
            inValue.GetMediaFileResults = GetMediaFileResults;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec09Response retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaFileResults_Deprecated_Dec09(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Response IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaFileResults_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Request request) {
            return base.Channel.GetMediaFileResults_Deprecated_May10(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse GetMediaFileResults_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults3 GetMediaFileResults) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Request();
            inValue.GetMediaFileResults = GetMediaFileResults;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_May10Response retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaFileResults_Deprecated_May10(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Response IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaFileResults_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Request request) {
            return base.Channel.GetMediaFileResults_Deprecated_Dec10(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResultsResponse GetMediaFileResults_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults4 GetMediaFileResults) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Request();
            inValue.GetMediaFileResults = GetMediaFileResults;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileResults_Deprecated_Dec10Response retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaFileResults_Deprecated_Dec10(inValue);
            return retVal.GetMediaFileResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateMediaSetResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.CreateMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateMediaSetRequest request) {
            return base.Channel.CreateMediaSet(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.createMediaSetResponse CreateMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateMediaSet CreateMediaSet1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateMediaSetRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateMediaSetRequest();
            inValue.CreateMediaSet = CreateMediaSet1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateMediaSetResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).CreateMediaSet(inValue);
            return retVal.createMediaSetResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.CreateJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobRequest request) {
            return base.Channel.CreateJob(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.createJobResponse CreateJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJob CreateJob1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobRequest();
            inValue.CreateJob = CreateJob1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).CreateJob(inValue);
            return retVal.createJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.CreateJob_Deprecated_Aug13(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJob_Deprecated_Aug13Request request) {
            return base.Channel.CreateJob_Deprecated_Aug13(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.createJobResponse CreateJob_Deprecated_Aug13(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJob1 CreateJob) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJob_Deprecated_Aug13Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJob_Deprecated_Aug13Request();
            inValue.CreateJob = CreateJob;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.CreateJobResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).CreateJob_Deprecated_Aug13(inValue);
            return retVal.createJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatusResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaFileStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatusRequest request) {
            return base.Channel.GetMediaFileStatus(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatusResponse GetMediaFileStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatus GetMediaFileStatus1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatusRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatusRequest();
            inValue.GetMediaFileStatus = GetMediaFileStatus1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaFileStatusResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaFileStatus(inValue);
            return retVal.GetMediaFileStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatusResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetJobStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatusRequest request) {
            return base.Channel.GetJobStatus(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatusResponse GetJobStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatus GetJobStatus1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatusRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatusRequest();
            inValue.GetJobStatus = GetJobStatus1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobStatusResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetJobStatus(inValue);
            return retVal.GetJobStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetJobResults(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsRequest request) {
            return base.Channel.GetJobResults(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsResponse GetJobResults(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults GetJobResults1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsRequest();
            inValue.GetJobResults = GetJobResults1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetJobResults(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedResponse IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetJobResults_Deprecated(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedRequest request) {
            return base.Channel.GetJobResults_Deprecated(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsResponse GetJobResults_Deprecated(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults1 GetJobResults) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedRequest();
            inValue.GetJobResults = GetJobResults;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_DeprecatedResponse retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetJobResults_Deprecated(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Response IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetJobResults_Deprecated_Dec09(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Request request) {
            return base.Channel.GetJobResults_Deprecated_Dec09(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsResponse GetJobResults_Deprecated_Dec09(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults2 GetJobResults) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Request();
            inValue.GetJobResults = GetJobResults;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec09Response retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetJobResults_Deprecated_Dec09(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Response IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetJobResults_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Request request) {
            return base.Channel.GetJobResults_Deprecated_May10(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsResponse GetJobResults_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults3 GetJobResults) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Request();
            inValue.GetJobResults = GetJobResults;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_May10Response retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetJobResults_Deprecated_May10(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Response IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetJobResults_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Request request) {
            return base.Channel.GetJobResults_Deprecated_Dec10(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResultsResponse GetJobResults_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults4 GetJobResults) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Request();
            inValue.GetJobResults = GetJobResults;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults_Deprecated_Dec10Response retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetJobResults_Deprecated_Dec10(inValue);
            return retVal.GetJobResultsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsResponse IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaResultsFromAllRuns(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsRequest request) {
            return base.Channel.GetMediaResultsFromAllRuns(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRuns(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns GetMediaResultsFromAllRuns1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsRequest();
            inValue.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsResponse retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaResultsFromAllRuns(inValue);
            return retVal.GetMediaResultsFromAllRunsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Response IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaResultsFromAllRuns_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Request request) {
            return base.Channel.GetMediaResultsFromAllRuns_Deprecated_Dec10(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRuns_Deprecated_Dec10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns1 GetMediaResultsFromAllRuns) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Request();
            inValue.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_Dec10Response retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaResultsFromAllRuns_Deprecated_Dec10(inValue);
            return retVal.GetMediaResultsFromAllRunsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Response IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaResultsFromAllRuns_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Request request) {
            return base.Channel.GetMediaResultsFromAllRuns_Deprecated_May10(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRuns_Deprecated_May10(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns2 GetMediaResultsFromAllRuns) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Request inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Request();
            inValue.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaResultsFromAllRuns_Deprecated_May10Response retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaResultsFromAllRuns_Deprecated_May10(inValue);
            return retVal.GetMediaResultsFromAllRunsResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.AddMediaFileToMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetRequest request) {
            return base.Channel.AddMediaFileToMediaSet(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.addMediaFileToMediaSetResponse AddMediaFileToMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSet AddMediaFileToMediaSet1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetRequest();
            inValue.AddMediaFileToMediaSet = AddMediaFileToMediaSet1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.AddMediaFileToMediaSetResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).AddMediaFileToMediaSet(inValue);
            return retVal.addMediaFileToMediaSetResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJobResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.ControlJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJobRequest request) {
            return base.Channel.ControlJob(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.controlJobResponse ControlJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJob ControlJob1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJobRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJobRequest();
            inValue.ControlJob = ControlJob1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlJobResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).ControlJob(inValue);
            return retVal.controlJobResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSetResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.ControlMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSetRequest request) {
            return base.Channel.ControlMediaSet(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.controlMediaSetResponse ControlMediaSet(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSet ControlMediaSet1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSetRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSetRequest();
            inValue.ControlMediaSet = ControlMediaSet1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ControlMediaSetResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).ControlMediaSet(inValue);
            return retVal.controlMediaSetResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobsResponse IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetJobs(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobsRequest request) {
            return base.Channel.GetJobs(request);
        }
        
        public string[] GetJobs(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobs GetJobs1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobsRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobsRequest();
            inValue.GetJobs = GetJobs1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobsResponse retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetJobs(inValue);
            return retVal.GetJobsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatusResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetSystemStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatusRequest request) {
            return base.Channel.GetSystemStatus(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatusResponse GetSystemStatus(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatus GetSystemStatus1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatusRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatusRequest();
            inValue.GetSystemStatus = GetSystemStatus1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetSystemStatusResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetSystemStatus(inValue);
            return retVal.GetSystemStatusResponse;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfilesResponse IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetProfiles(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfilesRequest request) {
            return base.Channel.GetProfiles(request);
        }
        
        public string[] GetProfiles(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfiles GetProfiles1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfilesRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfilesRequest();
            inValue.GetProfiles = GetProfiles1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetProfilesResponse retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetProfiles(inValue);
            return retVal.GetProfilesResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocationsResponse IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetMediaLocations(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocationsRequest request) {
            return base.Channel.GetMediaLocations(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocationsResponseMedialocation[] GetMediaLocations(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocations GetMediaLocations1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocationsRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocationsRequest();
            inValue.GetMediaLocations = GetMediaLocations1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetMediaLocationsResponse retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetMediaLocations(inValue);
            return retVal.GetMediaLocationsResponse1;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobResponse1 IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract.GetTemplatesForJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobRequest request) {
            return base.Channel.GetTemplatesForJob(request);
        }
        
        public IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobResponse GetTemplatesForJob(IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJob GetTemplatesForJob1) {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobRequest inValue = new IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobRequest();
            inValue.GetTemplatesForJob = GetTemplatesForJob1;
            IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetTemplatesForJobResponse1 retVal = ((IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.ICeriTalkContract)(this)).GetTemplatesForJob(inValue);
            return retVal.GetTemplatesForJobResponse;
        }
    }
}
