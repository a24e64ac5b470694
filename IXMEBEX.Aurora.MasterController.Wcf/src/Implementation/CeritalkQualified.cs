/*
 * Exposes the CeriTalk SOAP operations over WCF and hands nearly all of the work to the
 * CeriTalkLogic.Instance singleton. Each operation unwraps its request message and checks its
 * required string fields with CeriTalkUtil.checkRequiredInputParam before calling the logic layer.
 * It then places the result in the matching response wrapper, or returns an empty response body
 * when the call only changes state. The logic layer reports failure through integer status codes
 * or exceptions. Operations with a try block turn known codes into typed FaultException<T>
 * instances using text from GetErrorMessage, log to the event log, and wrap any other exception as
 * message 60003. The many results endpoints share one path and differ only in the VERSION_n value
 * they forward.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;
using IXMEBEX.Aurora.MasterController.Wcf.Utils;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// Each client session gets its own instance, and calls within a session run one at a time.
    /// Members hold no state, so all shared state sits behind CeriTalkLogic.Instance.
    /// </summary>
    [ServiceBehavior(Name = "CeriTalk", Namespace = "http://www.vendor.example/ixtavik/2007/03/22/reports/wsdl", 
             InstanceContextMode = InstanceContextMode.PerSession,
 ConcurrencyMode = ConcurrencyMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    public class CeritalkQualified : ICeriTalkQualifiedContract
    {
        /// <summary>
        /// These names appear in the required-parameter faults raised by
        /// CeriTalkUtil.checkRequiredInputParam.
        /// </summary>
        public const string JOB_NAME_PARAMETER = "jobName";
        public const string MEDIASET_NAME_PARAMETER = "mediaSetName";
        public const string PROFILE_NAME_PARAMETER = "profileName";
        public const string URL_PARAMETER = "url";

        /// <summary>
        /// The request body is not read. Whatever array the logic layer returns is placed in the
        /// wrapper, and there is no try block, so an exception from GetMediaLocations leaves this
        /// method unconverted.
        /// </summary>
        public GetMediaLocationsResponse GetMediaLocations(GetMediaLocationsRequest_Qualified request)
        {
            var wrap = new GetMediaLocationsResponse();
            GetMediaLocationsResponseMedialocation[] locations = CeriTalkLogic.Instance.GetMediaLocations();
            // The array is assigned unchanged, including a null value.
            wrap.GetMediaLocationsResponse1 = locations;
            return wrap;
        }

        /// <summary>
        /// Each results operation passes one of these to CeriTalkLogic to pick the response layout.
        /// Deprecated endpoints keep their older value, and the current endpoints use VERSION_4.
        /// </summary>
        public static int VERSION_0 = 0;
        public static int VERSION_1 = 1;
        public static int VERSION_2 = 2;
        public static int VERSION_3 = 3;
        public static int VERSION_4 = 4;
        public static int DEFAULT_RUN_NUMBER = 0;

        /// <summary>
        /// Adds the queue depth from CeriTalkLogic to licence figures from CommonService and
        /// returns all three as strings. Any exception in the queue lookup, the licence lookup or
        /// the counting is logged and replaced by fault 60003, so the caller never receives a
        /// partly filled response.
        /// </summary>
        public GetSystemStatusResponse1 GetSystemStatus(GetSystemStatusRequest_Qualified request)
        {
            var wrap = new GetSystemStatusResponse1();
            var innerResponse = new GetSystemStatusResponse();
            // The counters are long, and the capacity sum adds each qualifying unit's
            // LicAllowedVUCnt.
            long totalJobsPending = 0;
            long totalMtusAvailable = 0;
            long totalFileCapacity = 0;
            try
            {
                // The pending count comes straight from the logic layer and is not derived from
                // the licence units. If this call throws, the licence units are never queried.
                totalJobsPending = CeriTalkLogic.Instance.getNoOfAuroraJobsInQueue();
                // A new CommonService is built on each call. None is kept on this per-session
                // instance.
                var commonService = new CommonService();
                LicenseVerificationUnit[] verificationUnits = commonService.GetLicenceVerificationUnits();
                // If there are no units or the array is null, both totals stay 0 and are still
                // reported as "0".
                if (verificationUnits != null && verificationUnits.Length > 0)
                {
                    foreach (LicenseVerificationUnit verificationUnit in verificationUnits)
                    {
                        // StartsWith(string) is case-sensitive, so a status of "activated" in
                        // lower case is not counted. A null LicenseStatus throws
                        // NullReferenceException, which ends in the 60003 fault below.
                        string status = verificationUnit.LicenseStatus;
                        // A unit counts only when its LicenseStatus starts with "Activated" or
                        // "Trial". With units Activated/4, Trial/2 and Expired/8, the result is 2
                        // units and a file capacity of 6.
                        if (status.StartsWith("Activated") || status.StartsWith("Trial"))
                        {
                            totalMtusAvailable++;
                            totalFileCapacity += verificationUnit.LicAllowedVUCnt;
                        }
                    }
                }

                // long.ToString gives plain digits with no group separators, so a count of 6 is
                // sent as "6" and a count of 0 as "0".
                innerResponse.totalJobsPending = totalJobsPending.ToString();
                innerResponse.totalMtusAvailable = totalMtusAvailable.ToString();
                innerResponse.totalFileCapacity = totalFileCapacity.ToString();
                // The inner response is attached only after all three fields have been set, on the
                // success path.
                wrap.GetSystemStatusResponse = innerResponse;
            }
            catch (Exception ex)
            {
                // The entry is written before the fault is built, so the raw exception message is
                // recorded even though the client sees only the formatted 60003 text.
                EventLogger.WriteToEventLog("General exception while getting system status " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                // The type name from the first stack frame is where the exception was thrown. It
                // and ex.Message fill the two placeholders of message 60003.
                var stackTrace = new StackTrace(ex, true);
                string methodName = stackTrace.GetFrame(0).GetMethod().ReflectedType.FullName;
                string errorMsg = "";
                // The message template comes back through the out parameter. The method's return
                // value is not read here.
                CeriTalkLogic.Instance.GetErrorMessage(60003, out errorMsg);
                errorMsg = String.Format(errorMsg, methodName, ex.Message);
                var fault = new BaseCeritalkFault(errorMsg);
                // The same text goes into both the typed fault detail and the FaultReason, so a
                // client reading either one sees the same message.
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
            }

            return wrap;
        }

        /// <summary>
        /// This operation does nothing and returns nothing.
        /// </summary>
        public void DoNothing()
        {
        }

        /// <summary>
        /// Returns the logic layer's status record for one job name. There is no try block, so
        /// faults from checkRequiredInputParam and exceptions from GetJobStatus pass out of this
        /// method unchanged.
        /// </summary>
        public GetJobStatusResponse1 GetJobStatus(GetJobStatusRequest_Qualified requestWrapper)
        {
            var outWrapper = new GetJobStatusResponse1();
            // requestWrapper and its GetJobStatus member are read without null checks, so a
            // request with no body fails with NullReferenceException before validation runs.
            GetJobStatus_Qualified innerRequest = requestWrapper.GetJobStatus;
            string jobName = innerRequest.jobName;

            // Validation runs before any lookup, so a missing name fails without touching
            // CeriTalkLogic.
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            GetJobStatusResponse getJobStatusResponse = CeriTalkLogic.Instance.GetJobStatus(jobName);

            outWrapper.GetJobStatusResponse = getJobStatusResponse;

            return outWrapper;
        }

        /// <summary>
        /// Lists job names, filtered by an optional status and an optional creation-time window.
        /// The result is an array that is empty rather than null when the logic layer returns no
        /// list.
        /// </summary>
        public GetJobsResponse GetJobs(GetJobsRequest_Qualified requestWrapper)
        {
            var response = new GetJobsResponse();
            GetJobs_Qualified getJobs = requestWrapper.GetJobs;
            DateTime? createTimeRangeFrom = getJobs.createTimeRangeFrom;
            DateTime? createTimeRangeTo = getJobs.createTimeRangeTo;
            // statusSpecified follows the XmlSerializer convention of saying whether the optional
            // status element was present. When it is false, status stays null even though the enum
            // field holds its default value.
            string status = null;
            if (getJobs.statusSpecified)
            {
                // The enum name becomes the filter text passed to GetIxtavikJobNames.
                status = getJobs.status.ToString();
                // MOVING is a valid value in the contract enum, but this service refuses it before
                // any lookup and returns a BaseCeritalkFault.
                if (status != null && jobStatusType.MOVING.ToString().Equals(status))
                {
                    // The text is built inline here, not taken from the GetErrorMessage table that
                    // the other faults in this method use.
                    string errMsg = "The status " + status + " is not valid in Aurora.";
                    errMsg = String.Format(errMsg);
                    var fault = new BaseCeritalkFault(errMsg);
                    // This throw sits before the try block, so the MOVING rejection is neither
                    // logged nor rewrapped as 60003.
                    throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errMsg));
                }
            }


            var jobs = new GetJobsResponse();
            // The array starts empty, so a null list from the logic layer still yields an empty
            // GetJobsResponse1.
            string[] jobNames = new string[0];
            ArrayList jobNameList = new ArrayList();
            try
            {
                // The order check runs only when both ends are set and neither is
                // DateTime.MinValue. If either end is missing, both ends pass through unchecked to
                // GetIxtavikJobNames.
                if (createTimeRangeFrom.HasValue && createTimeRangeTo.HasValue &&
                    !createTimeRangeFrom.Equals(DateTime.MinValue) && !createTimeRangeTo.Equals(DateTime.MinValue))
                {
                    // The reversed range is rejected before the lookup, so GetIxtavikJobNames is
                    // never called with a From later than To. The fault text formats both ends as
                    // "M/d/yy h:mm tt", for example 3/5/24 2:07 PM.
                    if (createTimeRangeFrom.Value.CompareTo(createTimeRangeTo) > 0)
                    {
                        string errMsg = string.Empty;
                        string format = "M/d/yy h:mm tt";
                        string rangefrom = createTimeRangeFrom.Value.ToString(format);
                        string rangeto = createTimeRangeTo.Value.ToString(format);
                        // Message 60012 takes the formatted From value in {0} and the To value in
                        // {1}.
                        CeriTalkLogic.Instance.GetErrorMessage(60012, out errMsg);
                        errMsg = string.Format(errMsg, rangefrom, rangeto);
                        var fault = new InvalidRangeFault(errMsg);
                        // FaultException<InvalidRangeFault> derives from FaultException, so the
                        // first catch below rethrows it as it is.
                        throw new FaultException<InvalidRangeFault>(fault, new FaultReason(errMsg));
                    }
                }
                // Ends that are missing or equal to DateTime.MinValue reach the logic layer as
                // given. DateTime.CompareTo above compares ticks only and ignores Kind, so a UTC
                // value and a local value are compared as raw clock readings.
                jobNameList = CeriTalkLogic.Instance.GetIxtavikJobNames(status, createTimeRangeFrom, createTimeRangeTo);
                if (jobNameList != null)
                {
                    // ArrayList.ToArray(Type) throws InvalidCastException if any element is not a
                    // string, and that ends in fault 60003.
                    jobNames = jobNameList.ToArray(typeof(string)) as string[];
                }
            }
            catch (FaultException)
            {
                // Rethrowing keeps the range fault, and any FaultException from the logic layer,
                // intact instead of turning it into 60003. The compiler also requires this catch
                // to come before catch (Exception).
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("General exception while Getting job names " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                var stackTrace = new StackTrace(ex, true);
                String methodName = stackTrace.GetFrame(0).GetMethod().ReflectedType.FullName;
                string errorMsg = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out errorMsg);
                errorMsg = String.Format(errorMsg, methodName, ex.Message);
                var fault = new BaseCeritalkFault(errorMsg);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
            }
            // This line is reached only when nothing escaped the try block, so jobNames is either
            // the converted list or the initial empty array.
            jobs.GetJobsResponse1 = jobNames;

            return jobs;
        }

        /// <summary>
        /// Returns the profile names from the logic layer as they come. There is no validation,
        /// logging or fault mapping, and the request body is not read.
        /// </summary>
        public GetProfilesResponse GetProfiles(GetProfilesRequest_Qualified request)
        {
            string[] profileNames = CeriTalkLogic.Instance.GetProfileNames();
            return new GetProfilesResponse() {GetProfilesResponse1 = profileNames};
        }

        public static string NOT_IMPLEMENTED_EXCEPTION = "The API GetTemplatesForJob has not been implemented.";

        /// <summary>
        /// This operation always ends in a BaseCeritalkFault carrying NOT_IMPLEMENTED_EXCEPTION and
        /// never returns a response.
        /// </summary>
        public GetTemplatesForJobResponse1 GetTemplatesForJob(GetTemplatesForJobRequest_Qualified requestWrapper)
        {
            // Reading the inner member makes a request with no body fail with
            // NullReferenceException before the fault is built.
            _ = requestWrapper.GetTemplatesForJob;
            new GetTemplatesForJobResponse1();
            string errMsg = NOT_IMPLEMENTED_EXCEPTION;
            var fault = new BaseCeritalkFault(errMsg);
            throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errMsg));
        }

        /// <summary>
        /// Get a status record for a single file
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetMediaFileStatusResponse1 GetMediaFileStatus(GetMediaFileStatusRequest_Qualified requestWrapper)
        {
            // jobName is checked before url, so a request missing both reports the job name
            // parameter.
            GetMediaFileStatus_Qualified innerRequest = requestWrapper.GetMediaFileStatus;

            string jobName = innerRequest.jobName;
            string url = innerRequest.url;

            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            GetMediaFileStatusResponse getMediaFileStatusResponse = CeriTalkLogic.Instance.GetMediaFileStatus(jobName,
                                                                                                               url);

            return new GetMediaFileStatusResponse1() {GetMediaFileStatusResponse = getMediaFileStatusResponse};
        }

        /// <summary>
        /// The deprecated results operations differ only in the request type and the version passed
        /// to CeriTalkLogic: VERSION_0 here, then 1, 2 and 3 for the later ones.
        /// </summary>
        public GetJobResults_DeprecatedResponse GetJobResults_Deprecated(
            GetJobResults_DeprecatedRequest_Qualified requestWrapper)
        {
            // Each deprecated request type is distinct, but every one exposes jobName, and that is
            // the only field read.
            GetJobResults1_Qualified innerRequest = requestWrapper.GetJobResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            // Each endpoint has its own outer response type, while the inner GetJobResultsResponse
            // type is the same for every version.
            var outWrapper = new GetJobResults_DeprecatedResponse();

            // VERSION_0 is passed for the oldest results endpoint. There is no try block, so
            // validation faults and logic exceptions pass out unchanged.
            GetJobResultsResponse getJobResultsResponse = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_0);

            outWrapper.GetJobResultsResponse = getJobResultsResponse;
            return outWrapper;
        }

        public GetJobResults_Deprecated_Dec09Response GetJobResults_Deprecated_Dec09(
            GetJobResults_Deprecated_Dec09Request_Qualified requestWrapper)
        {
            // This follows the same single-field validate-then-delegate pattern as the VERSION_0
            // endpoint, with a different request type.
            GetJobResults2_Qualified innerRequest = requestWrapper.GetJobResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var outWrapper = new GetJobResults_Deprecated_Dec09Response();

            GetJobResultsResponse getJobResultsResponse = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_1);

            outWrapper.GetJobResultsResponse = getJobResultsResponse;
            return outWrapper;
        }

        public GetJobResults_Deprecated_May10Response GetJobResults_Deprecated_May10(
            GetJobResults_Deprecated_May10Request_Qualified requestWrapper)
        {
            // The inner request type is GetJobResults3_Qualified, and this endpoint pairs it with
            // VERSION_2.
            GetJobResults3_Qualified innerRequest = requestWrapper.GetJobResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var outWrapper = new GetJobResults_Deprecated_May10Response();

            GetJobResultsResponse getJobResultsResponse = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_2);

            outWrapper.GetJobResultsResponse = getJobResultsResponse;
            return outWrapper;
        }

        public GetJobResults_Deprecated_Dec10Response GetJobResults_Deprecated_Dec10(
            GetJobResults_Deprecated_Dec10Request_Qualified requestWrapper)
        {
            // GetJobResults4_Qualified pairs with VERSION_3. The type suffix and the version
            // number are not the same value.
            GetJobResults4_Qualified innerRequest = requestWrapper.GetJobResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var outWrapper = new GetJobResults_Deprecated_Dec10Response();

            GetJobResultsResponse getJobResultsResponse = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_3);

            outWrapper.GetJobResultsResponse = getJobResultsResponse;
            return outWrapper;
        }

        /// <summary>
        /// The current results operation uses VERSION_4.
        /// </summary>
        public GetJobResultsResponse1 GetJobResults(GetJobResultsRequest_Qualified requestWrapper)
        {
            // The current endpoint runs the same steps as the deprecated ones, so a change to the
            // job results path in the logic layer affects all five endpoints.
            GetJobResults_Qualified innerRequest = requestWrapper.GetJobResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var outWrapper = new GetJobResultsResponse1();

            GetJobResultsResponse getJobResultsResponse = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_4);

            outWrapper.GetJobResultsResponse = getJobResultsResponse;
            return outWrapper;
        }

        /// <summary>
        /// Get a result _Record for a single file
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetMediaFileResultsResponse1 GetMediaFileResults(GetMediaFileResultsRequest_Qualified requestWrapper)
        {
            // jobName is validated before url is read, so a missing job name faults first.
            GetMediaFileResults_Qualified innerRequest = requestWrapper.GetMediaFileResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = innerRequest.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var outWrapper = new GetMediaFileResultsResponse1();

            // The deprecated file-results endpoints below pass the same jobName and url with
            // VERSION_0 to VERSION_3 instead of VERSION_4.
            GetMediaFileResultsResponse getMediaFileResultsResponse = CeriTalkLogic.Instance.GetMediaFileResults(jobName,
                                                                                                                  url,
                                                                                                                  VERSION_4);

            outWrapper.GetMediaFileResultsResponse = getMediaFileResultsResponse;
            return outWrapper;
        }

        public GetMediaFileResults_DeprecatedResponse GetMediaFileResults_Deprecated(
            GetMediaFileResults_DeprecatedRequest_Qualified requestWrapper)
        {
            // This uses the same two required checks and the same logic call as
            // GetMediaFileResults, with VERSION_0.
            GetMediaFileResults1_Qualified innerRequest = requestWrapper.GetMediaFileResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = innerRequest.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var outWrapper = new GetMediaFileResults_DeprecatedResponse();

            GetMediaFileResultsResponse getMediaFileResultsResponse = CeriTalkLogic.Instance.GetMediaFileResults(jobName,
                                                                                                                  url,
                                                                                                                  VERSION_0);

            outWrapper.GetMediaFileResultsResponse = getMediaFileResultsResponse;
            return outWrapper;
        }

        public GetMediaFileResults_Deprecated_Dec09Response GetMediaFileResults_Deprecated_Dec09(
            GetMediaFileResults_Deprecated_Dec09Request_Qualified requestWrapper)
        {
            // The request type suffix 2 goes with VERSION_1 here.
            GetMediaFileResults2_Qualified innerRequest = requestWrapper.GetMediaFileResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = innerRequest.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var outWrapper = new GetMediaFileResults_Deprecated_Dec09Response();

            GetMediaFileResultsResponse getMediaFileResultsResponse = CeriTalkLogic.Instance.GetMediaFileResults(jobName,
                                                                                                                  url,
                                                                                                                  VERSION_1
                                                                                                                      );

            outWrapper.GetMediaFileResultsResponse = getMediaFileResultsResponse;
            return outWrapper;
        }

        public GetMediaFileResults_Deprecated_May10Response GetMediaFileResults_Deprecated_May10(
            GetMediaFileResults_Deprecated_May10Request_Qualified requestWrapper)
        {
            // The request type suffix 3 goes with VERSION_2 here.
            GetMediaFileResults3_Qualified innerRequest = requestWrapper.GetMediaFileResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = innerRequest.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var outWrapper = new GetMediaFileResults_Deprecated_May10Response();

            GetMediaFileResultsResponse getMediaFileResultsResponse = CeriTalkLogic.Instance.GetMediaFileResults(jobName,
                                                                                                                  url,
                                                                                                                  VERSION_2
                                                                                                                      );

            outWrapper.GetMediaFileResultsResponse = getMediaFileResultsResponse;
            return outWrapper;
        }

        /// <summary>
        /// Its request type is the only one in this group named with a Request2 suffix, and
        /// VERSION_3 is forwarded.
        /// </summary>
        public GetMediaFileResults_Deprecated_Dec10Response GetMediaFileResults_Deprecated_Dec10(
            GetMediaFileResults_Deprecated_Dec10Request2_Qualified requestWrapper)
        {
            GetMediaFileResults4_Qualified innerRequest = requestWrapper.GetMediaFileResults;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = innerRequest.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var outWrapper = new GetMediaFileResults_Deprecated_Dec10Response();

            GetMediaFileResultsResponse getMediaFileResultsResponse = CeriTalkLogic.Instance.GetMediaFileResults(jobName,
                                                                                                                  url,
                                                                                                                  VERSION_3
                                                                                                                      );

            outWrapper.GetMediaFileResultsResponse = getMediaFileResultsResponse;
            return outWrapper;
        }

        /// <summary>
        /// Returns the array of job media file entries that the logic layer builds for jobName and
        /// url with VERSION_4. Both parameters are required.
        /// </summary>
        public GetMediaResultsFromAllRunsResponse GetMediaResultsFromAllRuns(
            GetMediaResultsFromAllRunsRequest_Qualified requestWrapper)
        {
            GetMediaResultsFromAllRuns_Qualified innerRequest = requestWrapper.GetMediaResultsFromAllRuns;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = innerRequest.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var outWrapper = new GetMediaResultsFromAllRunsResponse();

            GetMediaResultsFromAllRunsResponseJobmediafile[] jobmediafiles = CeriTalkLogic.Instance.
                                                                                 GetMediaResultsFromAllRuns(jobName,
                                                                                                            url, VERSION_4);

            // The current wrapper property is GetMediaResultsFromAllRunsResponse1, whereas the
            // deprecated wrappers below use GetMediaResultsFromAllRunsResponse.
            outWrapper.GetMediaResultsFromAllRunsResponse1 = jobmediafiles;
            return outWrapper;
        }

        /// <summary>
        /// This deprecated variant uses VERSION_2, and the Dec10 variant uses VERSION_3.
        /// </summary>
        public GetMediaResultsFromAllRuns_Deprecated_May10Response GetMediaResultsFromAllRuns_Deprecated_May10(
            GetMediaResultsFromAllRuns_Deprecated_May10Request_Qualified requestWrapper)
        {
            // The May10 request type is numbered 2 and the Dec10 type 1. The forwarded version
            // number, not the type suffix, picks the layout.
            GetMediaResultsFromAllRuns2_Qualified innerRequest = requestWrapper.GetMediaResultsFromAllRuns;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = innerRequest.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var outWrapper = new GetMediaResultsFromAllRuns_Deprecated_May10Response();

            GetMediaResultsFromAllRunsResponseJobmediafile[] jobmediafiles = CeriTalkLogic.Instance.
                                                                                 GetMediaResultsFromAllRuns(jobName,
                                                                                                            url,
                                                                                                            VERSION_2
                                                                                     );

            outWrapper.GetMediaResultsFromAllRunsResponse = jobmediafiles;
            return outWrapper;
        }

        public GetMediaResultsFromAllRuns_Deprecated_Dec10Response GetMediaResultsFromAllRuns_Deprecated_Dec10(
            GetMediaResultsFromAllRuns_Deprecated_Dec10Request_Qualified requestWrapper)
        {
            GetMediaResultsFromAllRuns1_Qualified innerRequest = requestWrapper.GetMediaResultsFromAllRuns;
            string jobName = innerRequest.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = innerRequest.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var outWrapper = new GetMediaResultsFromAllRuns_Deprecated_Dec10Response();

            GetMediaResultsFromAllRunsResponseJobmediafile[] jobmediafiles = CeriTalkLogic.Instance.
                                                                                 GetMediaResultsFromAllRuns(jobName,
                                                                                                            url,
                                                                                                            VERSION_3
                                                                                     );

            outWrapper.GetMediaResultsFromAllRunsResponse = jobmediafiles;
            return outWrapper;
        }

        /// <summary>
        /// Creates a job from a job name, a media set name and a profile name. All three are
        /// checked in that order before anything reaches the logic layer. The response body is
        /// empty, so success shows only as the absence of a fault.
        /// </summary>
        public CreateJobResponse1 CreateJob(CreateJobRequest_Qualified requestWrapper)
        {
            CreateJob_Qualified innerRequest = requestWrapper.CreateJob;
            var outWrapper = new CreateJobResponse1();

            string jobName = innerRequest.jobName;
            string mediaSetName = innerRequest.mediaSetName;
            string profileName = innerRequest.profileName;

            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(profileName, PROFILE_NAME_PARAMETER);

            // priority and includeTimeCode are sent as their ToString text. timeCodeDuration is
            // passed unchanged.
            CeriTalkLogic.Instance.CreateJob(jobName, mediaSetName, profileName, innerRequest.priority.ToString(),
                                             innerRequest.includeTimeCode.ToString(), innerRequest.timeCodeDuration);

            // An empty createJobResponse is returned and no job id is sent back. There is no try
            // block, so exceptions from CreateJob pass out unconverted.
            var createJobResponse = new createJobResponse();


            outWrapper.createJobResponse = createJobResponse;

            return outWrapper;
        }

        /// <summary>
        /// This endpoint shares CreateJobResponse1 with the current CreateJob, so both kinds of
        /// client receive the same wrapper.
        /// </summary>
        public CreateJobResponse1 CreateJob_Deprecated_Aug13(CreateJob_Deprecated_Aug13Request_Qualified requestWrapper)
        {
            var outWrapper = new CreateJobResponse1();
            CreateJob1_Qualified innerRequest = requestWrapper.CreateJob;

            string jobName = innerRequest.jobName;
            string mediaSetName = innerRequest.mediaSetName;
            string profileName = innerRequest.profileName;

            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(profileName, PROFILE_NAME_PARAMETER);

            // This older request has no time-code fields, so both are sent as null.
            CeriTalkLogic.Instance.CreateJob(jobName, mediaSetName, profileName, innerRequest.priority.ToString(),
                                             null, null);

            var createJobResponse = new createJobResponse();


            outWrapper.createJobResponse = createJobResponse;

            return outWrapper;
        }

        /// <summary>
        /// Applies a job action after resolving the job name to an internal id. Faults raised
        /// inside the try block, including parameter faults, are written to the event log and
        /// rethrown unchanged. Other exceptions become fault 60003.
        /// </summary>
        public ControlJobResponse1 ControlJob(ControlJobRequest_Qualified requestWrapper)
        {
            var outWrapper = new ControlJobResponse1();
            ControlJob_Qualified innerRequest = requestWrapper.ControlJob;
            try
            {
                string jobName = innerRequest.jobName;
                // The action enum is turned into a string, so the checks below compare names, not
                // enum values.
                string action = innerRequest.action.ToString();

                CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);
                // Enum ToString does not return null, so this check sees the enum name text. An
                // undefined numeric action such as 9 becomes "9" and falls to the else branch
                // below.
                CeriTalkUtil.checkRequiredInputParam(action, "actionType");


                // Only these seven actions reach ControlJob. Any other action fetches the job's
                // current status so the 60011 fault can name the action, the job and that status.
                if (action.Equals(jobActionType.NUDGE.ToString()) || action.Equals(jobActionType.PAUSE.ToString())
                    || action.Equals(jobActionType.RESUME.ToString()) || action.Equals(jobActionType.STOP.ToString())
                    || action.Equals(jobActionType.REQUEUE.ToString()) || action.Equals(jobActionType.CANCEL.ToString())
                    || action.Equals(jobActionType.DELETE.ToString()))
                {
                    string actionStatus = string.Empty;
                    // The id is looked up first because ControlJob takes both the id and the name.
                    // The checks below treat -1 as a name with no matching id.
                    long auroraJobId = CeriTalkLogic.Instance.GetAuroraJobIdByIxtavikJobName(jobName);

                    // actionStatus is filled by ControlJob. For status 60010 it is used as a
                    // format template with the job name in {0}.
                    int status = CeriTalkLogic.Instance.ControlJob(auroraJobId, jobName, action, out actionStatus);
                    if (status != 0)
                    {
                        // A JobDoesntExistFault is raised only when status 60010 comes with an id
                        // of -1. Every other non-zero status becomes the generic 60007 fault.
                        if (status == 60010 && auroraJobId == -1)
                        {
                            string actionStatus2 = string.Format(actionStatus, jobName);
                            var jobDoesntExistFault = new JobDoesntExistFault(actionStatus2);
                            throw new FaultException<JobDoesntExistFault>(jobDoesntExistFault,
                                                                          new FaultReason(actionStatus2));
                        }
                        else
                        {
                            string error = string.Empty;
                            // The generic 60007 message is sent unformatted, so it carries neither
                            // the job name nor the action.
                            CeriTalkLogic.Instance.GetErrorMessage(60007, out error);
                            var fault = new BaseCeritalkFault(error);
                            throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(error));
                        }
                    }
                    else
                    {
                        // A zero status with an id of -1 still returns success to the client. The
                        // mismatch is only written to the event log.
                        if (status == 0 && auroraJobId == -1)
                        {
                            EventLogger.WriteToEventLog("Error while aurora job, entry of ixtavik job is removed",
                                "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                    }
                }
                else
                {
                    // Any failure here replaces the 60011 fault: a FaultException passes through,
                    // while other exceptions, including a null response, become 60003.
                    GetJobStatusResponse getJobStatusResponse = CeriTalkLogic.Instance.GetJobStatus(jobName);
                    string currentstatus = getJobStatusResponse.status.ToString();
                    string errMsg = string.Empty;
                    CeriTalkLogic.Instance.GetErrorMessage(60011, out errMsg);
                    // Message 60011 takes the action in {0}, the job name in {1} and the job's
                    // current status name in {2}. For action 9 on a job the client named, {0} is
                    // "9".
                    errMsg = string.Format(errMsg, action, jobName, currentstatus);
                    var fault = new BaseCeritalkFault(errMsg);
                    throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errMsg));
                }
            }
            catch (FaultException ex)
            {
                // The same text is logged whatever the action was. It goes only to the event log,
                // and the client receives the original fault.
                EventLogger.WriteToEventLog("Error while deleting ixtavik job " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                // throw; keeps the original typed fault and its stack trace.
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("General exception while deleting ixtavik job " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                var stackTrace = new StackTrace(ex, true);
                String methodName = stackTrace.GetFrame(0).GetMethod().ReflectedType.FullName;
                string errorMsg = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out errorMsg);
                errorMsg = String.Format(errorMsg, methodName, ex.Message);
                var fault = new BaseCeritalkFault(errorMsg);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
            }
            // This line is reached only when nothing escaped the try block. The body is empty, so
            // actionStatus is not sent to the client.
            var controlJobResponse = new controlJobResponse();

            outWrapper.controlJobResponse = controlJobResponse;
            return outWrapper;
        }

        /// <summary>
        /// Creates a media set by name and, when a URL is supplied, adds that one file to it. The
        /// steps run in order: log, check the name, normalise and test the URL, create the set,
        /// then add the file. A fault at any step stops the later ones.
        /// </summary>
        public CreateMediaSetResponse1 CreateMediaSet(CreateMediaSetRequest__Qualified requestWrapper)
        {
            CreateMediaSet_Qualified innerRequest = requestWrapper.CreateMediaSet;

            var outWrapper = new CreateMediaSetResponse1();

            // Both start values are overwritten by the out parameters of CreateMediaSet.
            long mediaSetId = -1;
            string errorDetail = "";
            string mediaSetName = innerRequest.mediaSetName;

            try
            {
                string mediaUrl = innerRequest.url;

                // This is logged before validation, so even a request with a missing name leaves
                // an Information entry.
                EventLogger.WriteToEventLog("CreateMediaSet Media Set name " + innerRequest.mediaSetName + " URL " + mediaUrl,
                    "WCF Service", EventLogEntryType.Information, Resource.EventViewerFolder);

                CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);

                // This stays empty when no URL is given, which later skips the file add.
                string actualFileUrl = "";
                if (mediaUrl != null)
                {
                    actualFileUrl = mediaUrl;
                    // If validateFileUrl throws, the raw URL is kept and checked as given. The
                    // accessibility check below decides whether it is usable.
                    try
                    {
                        actualFileUrl = FileUtils.validateFileUrl(mediaUrl);
                    }
                    catch (Exception)
                    {
                        actualFileUrl = mediaUrl;
                    }

                    // The URL is checked before the media set is created, so an inaccessible URL
                    // leaves no empty media set behind.
                    if (!FileUtils.isValidFile(actualFileUrl))
                    {
                        string msg;
                        CeriTalkLogic.Instance.GetErrorMessage(60005, out msg);
                        msg = String.Format(msg, actualFileUrl);
                        var fault = new URLNotAccessibleFault(msg);
                        throw new FaultException<URLNotAccessibleFault>(fault, new FaultReason(msg));
                    }
                    if (actualFileUrl != null && actualFileUrl.StartsWith("file://"))
                    {
                        actualFileUrl = actualFileUrl.Substring("file://".Length);
                    }
                }


                // Status 0 means success. mediaSetId then holds the new id that the file add below
                // uses.
                int status = CeriTalkLogic.Instance.CreateMediaSet(mediaSetName, out mediaSetId, out errorDetail);
                EventLogger.WriteToEventLog("CreateMediaSet Media Set name " + innerRequest.mediaSetName +
                                                " status " + status + " newMediaSetId " + mediaSetId,
                                            "WCF Service", EventLogEntryType.Information, Resource.EventViewerFolder);

                if (status != 0)
                {
                    // Status 60001 becomes MediaSetNameInUseFault, with errorDetail filled by
                    // "MediaSet" and the name. Any other non-zero status becomes the generic 60007
                    // fault.
                    if (status == 60001)
                    {
                        string msg = String.Format(errorDetail, "MediaSet", mediaSetName);
                        var fault = new MediaSetNameInUseFault(msg);
                        throw new FaultException<MediaSetNameInUseFault>(fault, new FaultReason(msg));
                    }
                    else
                    {
                        string errorMsg2 = "";
                        CeriTalkLogic.Instance.GetErrorMessage(60007, out errorMsg2);
                        var fault = new BaseCeritalkFault(errorMsg2);
                        throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg2));
                    }
                }

                //only add media file in request if media url is not blank and mediaset creation is successful
                if (!string.IsNullOrEmpty(actualFileUrl) && status == 0)
                {
                    long mediaFileId = -1;
                    string errorDetail2 = "";
                    // The file is added by the new set's id rather than by name, so no second name
                    // lookup happens.
                    int status2 = CeriTalkLogic.Instance.AddMediaFilesToMediaSet(
                        mediaSetId, actualFileUrl, out mediaFileId, out errorDetail2);

                    if (status2 != 0)
                    {
                        // If adding the file fails, the media set created above is not removed by
                        // this method.
                        if (status2 == 60002)
                        {
                            // For status 60002, the add's own detail text is formatted with the
                            // media set name in {0}.
                            string errorMsg = String.Format(errorDetail2, mediaSetName);
                            var fault = new BaseCeritalkFault(errorMsg);
                            throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
                        }
                        else
                        {
                            string errorMsg2 = "";
                            CeriTalkLogic.Instance.GetErrorMessage(60006, out errorMsg2);
                            // Other add failures here use message 60006 with the URL, while
                            // AddMediaFileToMediaSet reports the same case with 60005.
                            errorMsg2 = String.Format(errorMsg2, actualFileUrl);
                            var fault = new BaseCeritalkFault(errorMsg2);
                            throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg2));
                        }
                    }
                }
            }
            catch (FaultException ex)
            {
                // Faults from validation, the URL check, set creation or the file add are logged
                // here and rethrown unchanged.
                EventLogger.WriteToEventLog("Error while creating mediaset " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("General exception while creating mediaset " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                var stackTrace = new StackTrace(ex, true);
                String methodName = stackTrace.GetFrame(0).GetMethod().ReflectedType.FullName;
                string errorMsg = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out errorMsg);
                errorMsg = String.Format(errorMsg, methodName, ex.Message);
                var fault = new BaseCeritalkFault(errorMsg);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
            }

            // The body is empty, so the new mediaSetId is not returned to the client.
            var createMediaSetResponse = new createMediaSetResponse();

            outWrapper.createMediaSetResponse = createMediaSetResponse;

            return outWrapper;
        }

        /// <summary>
        /// Controls the media set.
        /// </summary>
        /// <param name="requestWrapper">The request wrapper.</param>
        /// <returns></returns>
        public ControlMediaSetResponse1 ControlMediaSet(ControlMediaSetRequest_Qualified requestWrapper)
        {
            // Unlike CreateMediaSet and ControlJob, this method rethrows faults without an event
            // log entry. Only non-fault exceptions are logged, and they become 60003.
            var outWrapper = new ControlMediaSetResponse1();

            ControlMediaSet_Qualified innerRequest = requestWrapper.ControlMediaSet;

            try
            {
                string mediaSetName = innerRequest.mediaSetName;
                mediaSetActionType action = innerRequest.action;

                CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);
                CeriTalkUtil.checkRequiredInputParam(action, "actionType");
		
		// This entry is written for every request that passes validation, before the action is
		// checked.
		EventLogger.WriteToEventLog("Attempting to " + action + " the MediaSet:"+mediaSetName, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);

                // Only DELETE does any work. Any other action passes validation, is logged, and
                // returns an empty success response.
                if (action == mediaSetActionType.DELETE)
                {
                    string errorDetail = "";
                    // Deletion is by name. errorDetail comes back as the format template for the
                    // fault text below.
                    int status = CeriTalkLogic.Instance.deleteMediaSetByName(mediaSetName, out errorDetail);
                    if (status != 0)
                    {
                        // Status 60002 raises MediaSetDoesntExistFault. Status 60009 raises
                        // MediaSetIsInUseFault, with "deleted" as the second placeholder.
                        if (status == 60002)
                        {
                            string msg = String.Format(errorDetail, mediaSetName);
                            var fault = new MediaSetDoesntExistFault(msg);
                            throw new FaultException<MediaSetDoesntExistFault>(fault, new FaultReason(msg));
                        }
                        else if (status == 60009)
                        {
                            string msg = String.Format(errorDetail, mediaSetName, "deleted");
                            var fault = new MediaSetIsInUseFault(msg);
                            throw new FaultException<MediaSetIsInUseFault>(fault, new FaultReason(msg));
                        }
                        else
                        {
                            string errMsgServer = "";
                            CeriTalkLogic.Instance.GetErrorMessage(60007, out errMsgServer);
                            var fault = new BaseCeritalkFault(errMsgServer);
                            throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errMsgServer));
                        }
                    }
                }
            }
            catch (FaultException)
            {
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("General exception while control mediaset " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                var stackTrace = new StackTrace(ex, true);
                String methodName = stackTrace.GetFrame(0).GetMethod().ReflectedType.FullName;
                string errorMsg = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out errorMsg);
                errorMsg = String.Format(errorMsg, methodName, ex.Message);
                var fault = new BaseCeritalkFault(errorMsg);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
            }
            // The same empty response is returned for a successful DELETE and for every other
            // action.
            var controlMediaSetResponse = new controlMediaSetResponse();

            outWrapper.controlMediaSetResponse = controlMediaSetResponse;

            return outWrapper;
        }

        public AddMediaFileToMediaSetResponse1 AddMediaFileToMediaSet(AddMediaFileToMediaSetRequest_Qualified requestWrapper)
        {
            var outWrapper = new AddMediaFileToMediaSetResponse1();
            AddMediaFileToMediaSet_Qualified innerRequest = requestWrapper.AddMediaFileToMediaSet;

            string mediaSetName = innerRequest.mediaSetName;

            try
            {
                string mediaUrl = innerRequest.url;

                CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);
                CeriTalkUtil.checkRequiredInputParam(mediaUrl, URL_PARAMETER);


                string actualFileUrl = "";
                if (mediaUrl != null)
                {
                    actualFileUrl = mediaUrl;
                    try
                    {
                        // The URL is logged before and after validateFileUrl. If that call throws,
                        // only the "before" entry is written and the raw URL is kept.
                        EventLogger.WriteToEventLog("URL before" + mediaUrl, "WCF Service", EventLogEntryType.Error,
                                                    Resource.EventViewerFolder);
                        actualFileUrl = FileUtils.validateFileUrl(mediaUrl);

                        EventLogger.WriteToEventLog("URL after" + actualFileUrl, "WCF Service", EventLogEntryType.Error,
                                                    Resource.EventViewerFolder);
                    }
                    catch (Exception)
                    {
                        actualFileUrl = mediaUrl;
                    }

                    long mediaSetId = -1;
                    string errorDetail = "";
                    // The media set is resolved before the file check, so an unknown set is
                    // reported ahead of an inaccessible URL.
                    int statusMediaSetId = CeriTalkLogic.Instance.GetMediaSetIdByName(mediaSetName, out mediaSetId,
                                                                                      out errorDetail);

                    if (statusMediaSetId != 0)
                    {
                        // Status 60002 uses the detail text from the lookup. Other statuses build
                        // the 60002 message instead and raise a MediaSetDoesntExistFault.
                        if (statusMediaSetId == 60002)
                        {
                            string msg = String.Format(errorDetail, mediaSetName);
                            var fault = new BaseCeritalkFault(msg);
                            throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(msg));
                        }
                        else
                        {
                            string msg = "";
                            CeriTalkLogic.Instance.GetErrorMessage(60002, out msg);
                            msg = String.Format(msg, mediaSetName);
                            var fault = new MediaSetDoesntExistFault(msg);
                            throw new FaultException<MediaSetDoesntExistFault>(fault, new FaultReason(msg));
                        }
                    }

                    if (!FileUtils.isValidFile(actualFileUrl))
                    {
                        string msg;
                        CeriTalkLogic.Instance.GetErrorMessage(60005, out msg);
                        msg = String.Format(msg, actualFileUrl);
                        var fault = new URLNotAccessibleFault(msg);
                        throw new FaultException<URLNotAccessibleFault>(fault, new FaultReason(msg));
                    }

                    if (actualFileUrl != null && actualFileUrl.StartsWith("file://"))
                    {
                        actualFileUrl = actualFileUrl.Substring("file://".Length);
                    }

                    // This runs before the add. When it returns true, the request fails with
                    // message 60013 and no file is added.
                    if (CeriTalkLogic.Instance.CheckIfMediaFileAddedToMediaSet(mediaSetName))
                    {
                        string msg = "";
                        CeriTalkLogic.Instance.GetErrorMessage(60013, out msg);
                        // Message 60013 takes the media set name in {0}.
                        msg = String.Format(msg, mediaSetName);
                        var fault = new BaseCeritalkFault(msg);
                        throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(msg));
                    }

                    //only add media file in request if media url is not blank and the mediaset was found
                    if (!String.IsNullOrEmpty(actualFileUrl) && statusMediaSetId == 0)
                    {
                        long mediaFileId = -1;
                        string errorDetail2 = "";
                        // The mediaFileId returned here is what CreateAuroraJobForAddedFile needs
                        // below.
                        int status2 = CeriTalkLogic.Instance.AddMediaFilesToMediaSet(
                            mediaSetId, actualFileUrl, out mediaFileId, out errorDetail2);

                        if (status2 != 0)
                        {
                            if (status2 == 60002)
                            {
                                string errorMsg = String.Format(errorDetail2, mediaSetName);
                                var fault = new BaseCeritalkFault(errorMsg);
                                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
                            }
                            else
                            {
                                // Any add failure other than 60002 is reported with message 60005
                                // and the file URL.
                                string errorMsg = "";
                                CeriTalkLogic.Instance.GetErrorMessage(60005, out errorMsg);
                                errorMsg = String.Format(errorMsg, actualFileUrl);
                                var fault = new BaseCeritalkFault(errorMsg);
                                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
                            }
                        }

                        // The message from the job lookup is handed unchanged to
                        // CreateAuroraJobForAddedFile.
                        long jobid = -1;
                        string message = "";

                        // jobid stays -1 when no job is attached to the set. Only then is the job
                        // step below skipped.
                        CeriTalkLogic.Instance.GetIxtavikJobForMediaSet(mediaSetId, out jobid, out message);
                        //if a job exists for the media set then create a job for the added file
                        if (jobid != -1)
                        {
                            EventLogger.WriteToEventLog("Creating job for media file " + actualFileUrl,
                                                        "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);

                            // The job is created after the file has been stored. If this step
                            // fails, the file stays in the set and the client gets message 60008.
                            bool status = CeriTalkLogic.Instance.CreateAuroraJobForAddedFile(mediaFileId, actualFileUrl, message);
                            if (!status)
                            {
                                string errMsg = "";
                                CeriTalkLogic.Instance.GetErrorMessage(60008, out errMsg);
                                errMsg = String.Format(errMsg, actualFileUrl);
                                var fault = new BaseCeritalkFault(errMsg);
                                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errMsg));
                            }
                        }
                    }
                }
            }
            catch (FaultException ex)
            {
                // Every fault from the steps above, including the parameter faults from the checks
                // at the top, is logged here and rethrown unchanged.
                EventLogger.WriteToEventLog("Error while adding mediafile to media set " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("General exception while adding mediafile to media set " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                var stackTrace = new StackTrace(ex, true);
                String methodName = stackTrace.GetFrame(0).GetMethod().ReflectedType.FullName;
                string errorMsg = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out errorMsg);
                errorMsg = String.Format(errorMsg, methodName, ex.Message);
                var fault = new BaseCeritalkFault(errorMsg);
                throw new FaultException<BaseCeritalkFault>(fault, new FaultReason(errorMsg));
            }

            // The body is empty, so neither the new file id nor any job id is returned.
            var addMediaFileToMediaSetResponse = new addMediaFileToMediaSetResponse();

            outWrapper.addMediaFileToMediaSetResponse = addMediaFileToMediaSetResponse;

            return outWrapper;
        }

        /// <summary>
        /// The request body is not read.
        /// </summary>
        public GetMediaSetsResponse GetMediaSets(GetMediaSetsRequest_Qualified request)
        {
            // The logic layer's response is returned as is, with no wrapper or fault mapping.
            return CeriTalkLogic.Instance.GetMediaSets();
        }

        /// <summary>
        /// Delegates to CeriTalkLogic.GetTemplatesForJob, the logic method that shares its name
        /// with the GetTemplatesForJob operation above, which does not call it. There is no try
        /// block, so exceptions from the logic layer pass out unconverted.
        /// </summary>
        public GetAuroraTemplateForJobResponse1 GetAuroraTemplateForJob(
            GetAuroraTemplateForJobRequest_Qualified requestWrapper)
        {
            GetAuroraTemplateForJob_Qualified innerRequest = requestWrapper.GetAuroraTemplateForJob;
            string jobName = innerRequest.jobName;
            // jobName is passed on without the required-parameter check that the other job
            // operations apply.
            GetAuroraTemplateForJobResponse response = CeriTalkLogic.Instance.GetTemplatesForJob(jobName);
            // The logic layer's response goes into the wrapper unchanged, including a null value.
            return new GetAuroraTemplateForJobResponse1() {GetAuroraTemplateForJobResponse = response};
        }
    }
}
