/*
 * Exposes a service contract whose operations take a request wrapper, read the inner parameter
 * object, check its required name or URL fields with CeriTalkUtil.checkRequiredInputParam,
 * delegate the work to the CeriTalkLogic.Instance singleton and place the result in a response
 * wrapper. The job-result and media-file-result operations come in several variants that differ
 * only in request and response types and in the VERSION_n number passed down, which selects the
 * result layout built by the logic layer. The class keeps no instance state; its fields are static
 * or const. Errors reach clients as typed FaultException<T> values. Six operations wrap their work
 * in try blocks that log to the event log, rethrow FaultException unchanged, and turn any other
 * exception into a BaseCeritalkFault built from the 60003 message template. The other operations
 * let exceptions propagate as thrown.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.FaultContracts.APIIxtavik;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Wcf.Utils;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared;
using APIIxtavik = global::IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// PerSession gives each client session its own instance, Single lets that instance run one
    /// call at a time, and AddressFilterMode.Any accepts messages whatever their To address.
    /// Because the class holds no per-instance fields, the session mode does not carry any data
    /// between calls.
    /// </summary>
    [ServiceBehavior(Name = "CeriTalk", Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl",
        InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single,
        AddressFilterMode = AddressFilterMode.Any)]
    public class Ceritalk : ICeriTalkContract
    {
        /// <summary>
        /// Result-layout numbers passed to CeriTalkLogic. GetJobResults_Deprecated and
        /// GetMediaFileResults_Deprecated pass 0. The Dec09 variants pass 1, the May10 variants
        /// pass 2 and the Dec10 variants pass 3. The current GetJobResults, GetMediaFileResults and
        /// GetMediaResultsFromAllRuns pass 4.
        /// </summary>
        public static int VERSION_0 = 0;
        public static int VERSION_1 = 1;
        public static int VERSION_2 = 2;
        public static int VERSION_3 = 3;
        public static int VERSION_4 = 4;

        public static int DEFAULT_RUN_NUMBER = 0;

        /// <summary>
        /// Names passed to checkRequiredInputParam with each value, so a rejected input is reported
        /// under the same parameter name the request uses.
        /// </summary>
        public const string JOB_NAME_PARAMETER = "jobName";
        public const string MEDIASET_NAME_PARAMETER = "mediaSetName";
        public const string PROFILE_NAME_PARAMETER = "profileName";
        public const string URL_PARAMETER = "url";

        public static string NOT_IMPLEMENTED_EXCEPTION = "The API GetTemplatesForJob has not been implemented.";
        /// <summary>
        /// Pass-through operation that ignores the request. There is no validation and no try
        /// block, so any exception from the logic layer reaches WCF unchanged.
        /// </summary>
        public GetMediaLocationsResponse GetMediaLocations(GetMediaLocationsRequest request)
        {
            var getMediaLocationsResponse = new GetMediaLocationsResponse();

            APIIxtavik.GetMediaLocationsResponseMedialocation[] ixtavikMediaLocations
                = CeriTalkLogic.Instance.GetMediaLocations();

            // The array from the logic layer is placed in the response as it is, so a null or
            // empty result is sent the same way.
            getMediaLocationsResponse.GetMediaLocationsResponse1 = ixtavikMediaLocations;
            return getMediaLocationsResponse;
        }

        /// <summary>
        /// Gets the total number of Aurora jobs in queue, total number of Mtus available and total file 
        /// capacity from the Aurora master controller database
        /// Throws BaseCeritalkFault if the Aurora server is not reachable
        /// </summary>
        /// <param name="request">GetSystemStatusRequest</param>
        /// <returns>GetSystemStatusResponse1 object with the total number of Aurora jobs in queue, 
        /// total number of Mtus available and total file capacity</returns>
        public GetSystemStatusResponse1 GetSystemStatus(GetSystemStatusRequest request)
        {
            // Two objects are built. The inner GetSystemStatusResponse holds the three counts as
            // strings, and the outer GetSystemStatusResponse1 is what the operation returns.
            var getSystemStatus = new GetSystemStatusResponse1();
            var getSystemStatusResponse = new GetSystemStatusResponse();

            // The counters start at zero, so an installation with no qualifying license units
            // reports "0" MTUs and "0" capacity rather than failing.
            long noOfAuroraJobsInQueue = 0;
            
            long noOfMtusAvailable = 0;
            long fileCapacity = 0;

            try
            {
                
                // The queue count is read first. If this call throws, the license units are never
                // read and the catch below builds the fault.
                noOfAuroraJobsInQueue = CeriTalkLogic.Instance.getNoOfAuroraJobsInQueue();
                // A new CommonService is created on each call and used only to read the license
                // verification units.
                var cs = new CommonService();

                LicenseVerificationUnit[] licVerficationUnits = cs.GetLicenceVerificationUnits();
                // A null or empty unit array skips the loop, and the MTU and capacity counters
                // keep their zero values.
                if (licVerficationUnits != null && licVerficationUnits.Length > 0)
                {
                    foreach (LicenseVerificationUnit unit in licVerficationUnits)
                    {
                        String status = unit.LicenseStatus;
                        
                        // Only units whose LicenseStatus begins with "Activated" or "Trial" are
                        // counted, and the comparison is case-sensitive. For example, units
                        // Activated with 10 allowed, Trial with 5 allowed and Expired with 20
                        // allowed give 2 MTUs and a capacity of 15. A unit with a null status
                        // throws here, and the catch turns that into a fault.
                        if (status.StartsWith("Activated") || status.StartsWith("Trial"))
                        {
                            noOfMtusAvailable++;
                            // Capacity is the sum of LicAllowedVUCnt over the counted units,
                            // accumulated in a long.
                            fileCapacity += unit.LicAllowedVUCnt;
                        }
                    }
                }

                // The counts are sent as decimal strings, because the response fields are strings.
                getSystemStatusResponse.totalJobsPending = noOfAuroraJobsInQueue.ToString();
                getSystemStatusResponse.totalMtusAvailable = noOfMtusAvailable.ToString();
                getSystemStatusResponse.totalFileCapacity = fileCapacity.ToString();
                // The inner response is attached only after all three values are set. A failure
                // anywhere above leaves nothing half-filled, because the method then throws
                // instead of returning.
                getSystemStatus.GetSystemStatusResponse = getSystemStatusResponse;
            }
            catch (Exception e)
            {
                // Every exception, including a FaultException from the logic layer, is logged here
                // and replaced with a BaseCeritalkFault.
                EventLogger.WriteToEventLog("General exception while getting system status " + e.Message,
                    "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                // With an exception argument, frame 0 of the StackTrace is the method where the
                // exception was thrown. ReflectedType.FullName therefore yields the full name of
                // that method's type, not a method name.
                var st = new StackTrace(e, true);
                string methodName = st.GetFrame(0).GetMethod().ReflectedType.FullName;

                
                string message = "";
                // GetErrorMessage fills the template for code 60003 through the out parameter. The
                // template is then formatted with the type name as {0} and the exception text as
                // {1}.
                CeriTalkLogic.Instance.GetErrorMessage(60003, out message);
                message = string.Format(message, methodName, e.Message);
                var baseCeritalkFault = new BaseCeritalkFault(message);
                // The same text is used as the fault detail and the FaultReason, so clients see it
                // whether they read the typed detail or only the reason.
                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
            }

            return getSystemStatus;
        }

        /// <summary>
        /// Has no body: the call completes without touching the logic layer or any state.
        /// </summary>
        public void DoNothing()
        {
        }

        /// <summary>
        /// Gets the job status
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns>GetJobStatusResponse with the job status</returns>
        public GetJobStatusResponse1 GetJobStatus(GetJobStatusRequest requestWrapper)
        {
            // This operation has no try block. A null GetJobStatus parameter, a rejected job name
            // or an error from the logic layer propagates to WCF as thrown.
            var getJobStatusResponse1 = new GetJobStatusResponse1();

            GetJobStatus getJobStatusParameter = requestWrapper.GetJobStatus;
            string jobName = getJobStatusParameter.jobName;

            // The job name is checked before the lookup, under the "jobName" parameter name.
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            // The status object from the logic layer is returned as it is, inside the outer
            // wrapper.
            GetJobStatusResponse getJobStatusResponse = CeriTalkLogic.Instance.GetJobStatus(jobName);
            getJobStatusResponse1.GetJobStatusResponse = getJobStatusResponse;
            return getJobStatusResponse1;
        }

        /// <summary>
        /// Gets a list of job names by status and date.
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns>GetJobsResponse1 object</returns>
        public GetJobsResponse GetJobs(GetJobsRequest requestWrapper)
        {
            var getJobsResponse = new GetJobsResponse();
            GetJobs getJobs = requestWrapper.GetJobs;

            // Both bounds are optional. Either may be null, and each is passed on to the logic
            // layer as received.
            DateTime? createTimeRangeFrom = getJobs.createTimeRangeFrom;
            DateTime? createTimeRangeTo = getJobs.createTimeRangeTo;

            string strJobStatus = null;

            // statusSpecified follows the XmlSerializer convention for optional value-type
            // elements. When it is false the status filter stays null, and that null is passed to
            // GetIxtavikJobNames.
            if (getJobs.statusSpecified)
            {
                strJobStatus = getJobs.status.ToString();
                // The status is compared by its enum name. An UNKNOWN status is rejected here,
                // before the try block, so this fault is thrown without an event-log entry.
                if (strJobStatus != null && jobStatusType.UNKNOWN.ToString().Equals(strJobStatus))
                {
                    var message = "The status " + strJobStatus + " is not valid in Aurora.";
                    message = string.Format(message);
                    var baseCeritalkFault = new BaseCeritalkFault(message);
                    throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                }

            }
            var ixtavikJobNamesResponse = new GetJobsResponse();
            // The names array starts empty, so a null list from the logic layer produces an empty
            // array in the response rather than a null one.
            var ixtavikJobNames = new string[0];

            var ixtavikJobNamesList = new ArrayList();
            
            try
            {
                // The range is checked only when both bounds are present and neither equals
                // DateTime.MinValue. Otherwise the bounds go to the logic layer unchecked.
                if (createTimeRangeFrom.HasValue && createTimeRangeTo.HasValue)
                {
                    if (createTimeRangeFrom != DateTime.MinValue && createTimeRangeTo != DateTime.MinValue)
                    {
                        // A start later than the end is rejected. Equal bounds are allowed. For
                        // example, a start one hour after the end makes CompareTo return a
                        // positive value and triggers the InvalidRangeFault.
                        if (createTimeRangeFrom.Value.CompareTo(createTimeRangeTo) > 0)
                        {
                            string message = string.Empty;

                            // The pattern gives the month and day without leading zeros, a
                            // two-digit year, and a 12-hour clock with the AM/PM designator. This
                            // is used only for the two values put into the error text.
                            var dateFormat = "M/d/yy h:mm tt";

                            var createTimeRangeFromString = createTimeRangeFrom.Value.ToString(dateFormat);
                            var createTimeRangeToString = createTimeRangeTo.Value.ToString(dateFormat);

                            // The 60012 template receives the formatted start as {0} and the
                            // formatted end as {1}.
                            CeriTalkLogic.Instance.GetErrorMessage(60012, out message);

                            message = string.Format(message, createTimeRangeFromString, createTimeRangeToString);

                            var invalidRangeFault = new InvalidRangeFault(message);

                            // This fault is raised inside the try block but passes through
                            // unchanged. FaultException<InvalidRangeFault> derives from
                            // FaultException, so the first catch rethrows it before the general
                            // catch can rewrap it.
                            throw new FaultException<InvalidRangeFault>(invalidRangeFault, new FaultReason(message));
                        }
                    }
                }

                // The logic layer returns an untyped ArrayList of names matching the optional
                // status and date filters.
                ixtavikJobNamesList = CeriTalkLogic.Instance.GetIxtavikJobNames(strJobStatus, 
                                                                              createTimeRangeFrom, 
                                                                              createTimeRangeTo);
                if (ixtavikJobNamesList != null)
                {
                    // ToArray(typeof(string)) copies the list into a string array. An element that
                    // is not a string makes it throw InvalidCastException, which the general catch
                    // turns into a 60003 fault.
                    ixtavikJobNames = (ixtavikJobNamesList).ToArray(typeof (string)) as string[];
                }
            }
            catch (FaultException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Other exceptions are logged and wrapped the same way as in GetSystemStatus:
                // template 60003, formatted with the throwing type's name and the exception text.
                EventLogger.WriteToEventLog("General exception while Getting job names " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                var st = new StackTrace(ex, true);
                string methodName = st.GetFrame(0).GetMethod().ReflectedType.FullName;

                string message = "";

                CeriTalkLogic.Instance.GetErrorMessage(60003, out message);

                message = string.Format(message, methodName, ex.Message);
                
                var baseCeritalkFault = new BaseCeritalkFault(message);

                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
            }

            // The response carries the names array, which is empty when nothing matched or the
            // logic layer returned null.
            getJobsResponse.GetJobsResponse1 = ixtavikJobNames;
            return getJobsResponse;
        }

        /// <summary>
        /// Pass-through operation: the request is ignored, and the profile names array from the
        /// logic layer is returned without filtering or error handling.
        /// </summary>
        public GetProfilesResponse GetProfiles(GetProfilesRequest request)
        {
            string[] ixtavikProfilesNames
                = CeriTalkLogic.Instance.GetProfileNames();

            var getProfilesResponse = new GetProfilesResponse();

            getProfilesResponse.GetProfilesResponse1 = ixtavikProfilesNames;
            return getProfilesResponse;
        }

        /// <summary>
        /// Gets the list of available templates.  Currently not implemented in Aurora. 
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns>GetTemplatesForJobResponse1 of unspecified type</returns>
        public GetTemplatesForJobResponse1 GetTemplatesForJob(GetTemplatesForJobRequest requestWrapper)
        {
            GetTemplatesForJob getTemplatesForJobParameter = requestWrapper.GetTemplatesForJob;
            string jobName = getTemplatesForJobParameter.jobName;
            var getTemplatesForJobResponse1 = new GetTemplatesForJobResponse1();

            string message = NOT_IMPLEMENTED_EXCEPTION;
            var baseCeritalkFault = new BaseCeritalkFault(message);
            throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
        }

        /// <summary>
        /// Gets the media file status for a specific media file in the job.
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns>GetMediaFileStatusResponse1 object</returns>
        public GetMediaFileStatusResponse1 GetMediaFileStatus(GetMediaFileStatusRequest requestWrapper)
        {
            // Both jobName and url are required, and they are checked in that order before the
            // logic layer is called.
            GetMediaFileStatus getMediaFileStatusParameter = requestWrapper.GetMediaFileStatus;
            string jobName = getMediaFileStatusParameter.jobName;
            string url = getMediaFileStatusParameter.url;

            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            // The logic layer resolves the media file within the job by its URL. This method only
            // wraps that result.
            GetMediaFileStatusResponse getMediaFileStatusResponse
                = CeriTalkLogic.Instance.GetMediaFileStatus(jobName, url);

            var getMediaFileStatusResponse1 = new GetMediaFileStatusResponse1
                                                  {GetMediaFileStatusResponse = getMediaFileStatusResponse};
            return getMediaFileStatusResponse1;
        }

        /// <summary>
        /// Gets the job results 
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetJobResults_DeprecatedResponse GetJobResults_Deprecated(
            GetJobResults_DeprecatedRequest requestWrapper)
        {
            // Oldest job-result variant. It differs from GetJobResults only in its request and
            // response types and in passing VERSION_0, so the logic layer builds the layout for
            // version 0.
            global::IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik.GetJobResults1 getJobResultsParameter 
                = requestWrapper.GetJobResults;
            string jobName = getJobResultsParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var getJobResults_DeprecatedResponse = new GetJobResults_DeprecatedResponse();
            GetJobResultsResponse getJobResultsResponse
                = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_0);
            getJobResults_DeprecatedResponse.GetJobResultsResponse = getJobResultsResponse;
            return getJobResults_DeprecatedResponse;
        }


        /// <summary>
        /// Gets the job results
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetJobResults_Deprecated_Dec09Response GetJobResults_Deprecated_Dec09(
            GetJobResults_Deprecated_Dec09Request requestWrapper)
        {
            // Same flow as GetJobResults, with the GetJobResults2 parameter type and VERSION_1.
            GetJobResults2 getJobResultsParameter = requestWrapper.GetJobResults;
            string jobName = getJobResultsParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var getJobResults_Deprecated_Dec09Response = new GetJobResults_Deprecated_Dec09Response();
            GetJobResultsResponse getJobResultsResponse
                = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_1);
            getJobResults_Deprecated_Dec09Response.GetJobResultsResponse = getJobResultsResponse;
            return getJobResults_Deprecated_Dec09Response;
        }


        /// <summary>
        /// Gets the job results
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetJobResults_Deprecated_May10Response GetJobResults_Deprecated_May10(
            GetJobResults_Deprecated_May10Request requestWrapper)
        {
            // Same flow as GetJobResults, with the GetJobResults3 parameter type and VERSION_2.
            GetJobResults3 getJobResultsParameter = requestWrapper.GetJobResults;
            string jobName = getJobResultsParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var getJobResults_Deprecated_May10Response = new GetJobResults_Deprecated_May10Response();
            GetJobResultsResponse getJobResultsResponse
                = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_2);
            getJobResults_Deprecated_May10Response.GetJobResultsResponse = getJobResultsResponse;
            return getJobResults_Deprecated_May10Response;
        }

        /// <summary>
        /// Gets the job results
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetJobResults_Deprecated_Dec10Response GetJobResults_Deprecated_Dec10(
            GetJobResults_Deprecated_Dec10Request requestWrapper)
        {
            // Same flow as GetJobResults, with the GetJobResults4 parameter type and VERSION_3.
            GetJobResults4 getJobResultsParameter = requestWrapper.GetJobResults;
            string jobName = getJobResultsParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var getJobResults_Deprecated_May10Response = new GetJobResults_Deprecated_Dec10Response();
            GetJobResultsResponse getJobResultsResponse
                = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_3);
            getJobResults_Deprecated_May10Response.GetJobResultsResponse = getJobResultsResponse;
            return getJobResults_Deprecated_May10Response;
        }

        /// <summary>
        /// Gets the job results
        /// </summary>
        /// <param name="requestWrapper">GetJobResultsRequest</param>
        /// <returns>GetJobResultsResponse1</returns>
        public GetJobResultsResponse1 GetJobResults(GetJobResultsRequest requestWrapper)
        {
            // Current job-result operation. It requires jobName and asks the logic layer for the
            // VERSION_4 layout. With no try block, failures propagate as thrown.
            GetJobResults getJobResultsParameter = requestWrapper.GetJobResults;
            string jobName = getJobResultsParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            var getJobResultsResponse1 = new GetJobResultsResponse1();
            GetJobResultsResponse getJobResultsResponse
                = CeriTalkLogic.Instance.GetJobResults(jobName, VERSION_4);
            getJobResultsResponse1.GetJobResultsResponse = getJobResultsResponse;
            return getJobResultsResponse1;
        }

        /// <summary>
        /// Gets the media file results
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetMediaFileResultsResponse1 GetMediaFileResults(GetMediaFileResultsRequest requestWrapper)
        {
            // Current media-file-result operation. It checks jobName, then url, and requests the
            // VERSION_4 layout for that file within the job.
            GetMediaFileResults getJobFileResultParameter = requestWrapper.GetMediaFileResults;
            string jobName = getJobFileResultParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = getJobFileResultParameter.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var getMediaFileResultsResponse1 = new GetMediaFileResultsResponse1();
             
            GetMediaFileResultsResponse getMediaFileResultsResponse
                = CeriTalkLogic.Instance.GetMediaFileResults(jobName, url,VERSION_4);

            getMediaFileResultsResponse1.GetMediaFileResultsResponse = getMediaFileResultsResponse;
            return getMediaFileResultsResponse1;
        }


        /// <summary>
        /// Gets the job file results
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetMediaFileResults_DeprecatedResponse GetMediaFileResults_Deprecated(
            GetMediaFileResults_DeprecatedRequest requestWrapper)
        {
            // Oldest media-file-result variant: the same checks as GetMediaFileResults, with
            // VERSION_0 passed to the logic layer.
            GetMediaFileResults1 getJobFileResultParameter
                    = requestWrapper.GetMediaFileResults;

            string jobName = getJobFileResultParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = getJobFileResultParameter.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var getMediaFileResults_DeprecatedResponse = new GetMediaFileResults_DeprecatedResponse();
            GetMediaFileResultsResponse getMediaFileResultsResponse
                = CeriTalkLogic.Instance.GetMediaFileResults(jobName, url,VERSION_0);
            getMediaFileResults_DeprecatedResponse.GetMediaFileResultsResponse = getMediaFileResultsResponse;
            return getMediaFileResults_DeprecatedResponse;
        }


        /// <summary>
        /// Gets the job file results
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetMediaFileResults_Deprecated_Dec09Response GetMediaFileResults_Deprecated_Dec09(
            GetMediaFileResults_Deprecated_Dec09Request requestWrapper)
        {
            // Media-file-result variant using the GetMediaFileResults2 parameter type and
            // VERSION_1.
            GetMediaFileResults2 getJobFileResultParameter
                    = requestWrapper.GetMediaFileResults;

            string jobName = getJobFileResultParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = getJobFileResultParameter.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var getMediaFileResults_Deprecated_Dec09Response
                = new GetMediaFileResults_Deprecated_Dec09Response();

            GetMediaFileResultsResponse getMediaFileResultsResponse
                = CeriTalkLogic.Instance.GetMediaFileResults(jobName, url, VERSION_1);

            getMediaFileResults_Deprecated_Dec09Response.GetMediaFileResultsResponse
                = getMediaFileResultsResponse;

            return getMediaFileResults_Deprecated_Dec09Response;
        }


        /// <summary>
        /// Gets the job file results
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetMediaFileResults_Deprecated_May10Response GetMediaFileResults_Deprecated_May10(
            GetMediaFileResults_Deprecated_May10Request requestWrapper)
        {
            // Media-file-result variant using the GetMediaFileResults3 parameter type and
            // VERSION_2.
            GetMediaFileResults3 getJobFileResultParameter
                    = requestWrapper.GetMediaFileResults;

            string jobName = getJobFileResultParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = getJobFileResultParameter.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var getMediaFileResults_Deprecated_May10Response
                = new GetMediaFileResults_Deprecated_May10Response();

            GetMediaFileResultsResponse getMediaFileResultsResponse
                = CeriTalkLogic.Instance.GetMediaFileResults(jobName, url,VERSION_2);

            getMediaFileResults_Deprecated_May10Response.GetMediaFileResultsResponse
                = getMediaFileResultsResponse;

            return getMediaFileResults_Deprecated_May10Response;
        }

        /// <summary>
        /// Gets the job file results
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetMediaFileResults_Deprecated_Dec10Response GetMediaFileResults_Deprecated_Dec10(
            GetMediaFileResults_Deprecated_Dec10Request requestWrapper)
        {
            // Media-file-result variant using the GetMediaFileResults4 parameter type and
            // VERSION_3.
            GetMediaFileResults4 getJobFileResultParameter
                    = requestWrapper.GetMediaFileResults;

            string jobName = getJobFileResultParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = getJobFileResultParameter.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var getMediaFileResults_Deprecated_May10Response
                = new GetMediaFileResults_Deprecated_Dec10Response();

            GetMediaFileResultsResponse getMediaFileResultsResponse
                = CeriTalkLogic.Instance.GetMediaFileResults(jobName, url,VERSION_3);

            getMediaFileResults_Deprecated_May10Response.GetMediaFileResultsResponse
                = getMediaFileResultsResponse;

            return getMediaFileResults_Deprecated_May10Response;
        }

        /// <summary>
        /// Returns the media file results from all runs of a job for one URL, as an array of job
        /// media file entries, using the VERSION_4 layout. jobName and url are both required.
        /// </summary>
        public GetMediaResultsFromAllRunsResponse GetMediaResultsFromAllRuns(
            GetMediaResultsFromAllRunsRequest requestWrapper)
        {
            GetMediaResultsFromAllRuns getJobFileResultParameter
                = requestWrapper.GetMediaResultsFromAllRuns;

            string jobName = getJobFileResultParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = getJobFileResultParameter.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var getMediaResultsFromAllRunsResponse = new GetMediaResultsFromAllRunsResponse();

            // The array from the logic layer goes straight into the response, so its order and
            // contents are whatever CeriTalkLogic produces.
            GetMediaResultsFromAllRunsResponseJobmediafile[] getMediaResultsFromAllRunsResponseJobmediafiles
                = CeriTalkLogic.Instance.GetMediaResultsFromAllRuns(jobName, url,VERSION_4);

            getMediaResultsFromAllRunsResponse.GetMediaResultsFromAllRunsResponse1
                = getMediaResultsFromAllRunsResponseJobmediafiles;

            return getMediaResultsFromAllRunsResponse;
        }


        /// <summary>
        /// All-runs variant using the GetMediaResultsFromAllRuns2 parameter type. It asks for the
        /// VERSION_2 layout and returns it in the May10 response type.
        /// </summary>
        public GetMediaResultsFromAllRuns_Deprecated_May10Response GetMediaResultsFromAllRuns_Deprecated_May10(
            GetMediaResultsFromAllRuns_Deprecated_May10Request requestWrapper)
        {
            GetMediaResultsFromAllRuns2 getJobFileResultParameter
                = requestWrapper.GetMediaResultsFromAllRuns;

            string jobName = getJobFileResultParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = getJobFileResultParameter.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var getMediaResultsFromAllRuns_DeprecatedResponse
                = new GetMediaResultsFromAllRuns_Deprecated_May10Response();

            GetMediaResultsFromAllRunsResponseJobmediafile[] getMediaResultsFromAllRunsResponseJobmediafiles
                = CeriTalkLogic.Instance.GetMediaResultsFromAllRuns(jobName, url,VERSION_2);

            getMediaResultsFromAllRuns_DeprecatedResponse.GetMediaResultsFromAllRunsResponse
                = getMediaResultsFromAllRunsResponseJobmediafiles;

            return getMediaResultsFromAllRuns_DeprecatedResponse;
        }

        /// <summary>
        /// All-runs variant using the GetMediaResultsFromAllRuns1 parameter type. It asks for the
        /// VERSION_3 layout and returns it in the Dec10 response type.
        /// </summary>
        public GetMediaResultsFromAllRuns_Deprecated_Dec10Response GetMediaResultsFromAllRuns_Deprecated_Dec10(
            GetMediaResultsFromAllRuns_Deprecated_Dec10Request requestWrapper)
        {
            GetMediaResultsFromAllRuns1 getJobFileResultParameter
                    = requestWrapper.GetMediaResultsFromAllRuns;

            string jobName = getJobFileResultParameter.jobName;
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);

            string url = getJobFileResultParameter.url;
            CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

            var getMediaResultsFromAllRuns_DeprecatedResponse
                = new GetMediaResultsFromAllRuns_Deprecated_Dec10Response();

            GetMediaResultsFromAllRunsResponseJobmediafile[] getMediaResultsFromAllRunsResponseJobmediafiles
                = CeriTalkLogic.Instance.GetMediaResultsFromAllRuns(jobName, url,VERSION_3);

            getMediaResultsFromAllRuns_DeprecatedResponse.GetMediaResultsFromAllRunsResponse
                = getMediaResultsFromAllRunsResponseJobmediafiles;

            return getMediaResultsFromAllRuns_DeprecatedResponse;
        }


        /// <summary>
        /// Creates an Aurora job
        /// </summary>
        /// <param name="requestWrapper">CreateJobRequest</param>
        /// <returns>A Respone</returns>
        public CreateJobResponse1 CreateJob(CreateJobRequest requestWrapper)
        {
            CreateJob createJobParameters = requestWrapper.CreateJob;
            var createJobResponseWrapper = new CreateJobResponse1();

            string jobName = createJobParameters.jobName;
            string mediaSetName = createJobParameters.mediaSetName;
            string profileName = createJobParameters.profileName;

            // All three names are required and are checked in this order before anything is
            // created, so a rejected input creates no job.
            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(profileName, PROFILE_NAME_PARAMETER);

            // Priority and the include-timecode flag are passed as their string forms, while
            // timeCodeDuration is passed as it is. This method uses no return value from
            // CeriTalkLogic.CreateJob, and exceptions from it propagate without a try block.
            CeriTalkLogic.Instance.CreateJob(jobName, mediaSetName,
                                             profileName, createJobParameters.priority.ToString(),
                                             createJobParameters.includeTimeCode.ToString(),
                                             createJobParameters.timeCodeDuration);

          
            // The response body is an empty createJobResponse. Success is signalled only by the
            // absence of a fault.
            var createJobResponse = new createJobResponse();
            createJobResponseWrapper.createJobResponse = createJobResponse;
            return createJobResponseWrapper;
        }

        /// <summary>
        /// This is the same method as CreateJob, except that the timecode duration parameter has been removed.
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public CreateJobResponse1 CreateJob_Deprecated_Aug13(CreateJob_Deprecated_Aug13Request requestWrapper)
        {
            // Shares CreateJob's response type and validation. This variant has no timecode
            // inputs, so it passes null for both the include-timecode flag and the duration.
            var createJobResponseWrapper = new CreateJobResponse1();
            CreateJob1 createJobParameters = requestWrapper.CreateJob;

            string jobName = createJobParameters.jobName;
            string mediaSetName = createJobParameters.mediaSetName;
            string profileName = createJobParameters.profileName;

            CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);
            CeriTalkUtil.checkRequiredInputParam(profileName, PROFILE_NAME_PARAMETER);

            // The two trailing nulls take the place of the timecode flag and duration that the
            // current CreateJob passes.
            CeriTalkLogic.Instance.CreateJob(jobName, mediaSetName,
                                             profileName, createJobParameters.priority.ToString(),
                                             null,
                                             null);

            var createJobResponse = new createJobResponse();
            createJobResponseWrapper.createJobResponse = createJobResponse;
            return createJobResponseWrapper;
        }

        /// <summary>
        /// Controls the job status by deleting or stopping a running job.
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public ControlJobResponse1 ControlJob(ControlJobRequest requestWrapper)
        {
            var controlJobResponse1 = new ControlJobResponse1();
            ControlJob controlJobParameter = requestWrapper.ControlJob;
            string jobName;
            string actionType;

            try
            {
                // Reading the parameters happens inside the try block, so a missing ControlJob
                // object becomes a NullReferenceException. That exception is converted into a
                // 60003 BaseCeritalkFault rather than escaping raw.
                jobName = controlJobParameter.jobName;
                // The action enum is turned into its name, and all later comparisons are between
                // names.
                actionType = (controlJobParameter.action).ToString();
                
                CeriTalkUtil.checkRequiredInputParam(jobName, JOB_NAME_PARAMETER);
                CeriTalkUtil.checkRequiredInputParam(actionType, "actionType");

                // Only DELETE, CANCEL, CANCEL_ALL, SUSPEND, STOP, STOP_ALL and ABORT are passed to
                // the logic layer. Any other action goes to the else branch, which always ends in
                // a fault.
                if (actionType.Equals(jobActionType.DELETE.ToString())
                    || actionType.Equals(jobActionType.CANCEL.ToString())
                    || actionType.Equals(jobActionType.CANCEL_ALL.ToString()) 
                    || actionType.Equals(jobActionType.SUSPEND.ToString()) 
                    || actionType.Equals(jobActionType.STOP.ToString()) 
                    || actionType.Equals(jobActionType.STOP_ALL.ToString()) 
                    || actionType.Equals(jobActionType.ABORT.ToString()))
                {
                    string responseMessage = string.Empty;
                    // Resolves the Aurora job id linked to the named job. The branches below treat
                    // -1 as "no linked Aurora job".
                    long auroraJobId
                        = CeriTalkLogic.Instance.GetAuroraJobIdByIxtavikJobName(jobName);
                    
                    // Returns a status code, and through responseMessage a template used when the
                    // job does not exist.
                    int status = CeriTalkLogic.Instance.
                        ControlJob(auroraJobId,
                                     jobName, actionType, out responseMessage);

                    if (status != ApplicationMessage.SUCCESS)
                    {
                        // A JobDoesntExistFault is raised only when the logic layer reports
                        // JOB_DOES_NOT_EXIST and the id lookup also returned -1. For that fault,
                        // responseMessage is formatted with the job name as {0}. Any other
                        // non-success status, including JOB_DOES_NOT_EXIST with a real id, yields
                        // the 60007 BaseCeritalkFault.
                        if (status == ApplicationMessage.JOB_DOES_NOT_EXIST && auroraJobId == -1)
                        {
                            string message = string.Format(responseMessage, jobName);
                            var jobDoesNotExistFault = new JobDoesntExistFault(message);
                            throw new FaultException<JobDoesntExistFault>(jobDoesNotExistFault, new FaultReason(message));
                        }
                        else
                        {
                            var message = string.Empty;

                            CeriTalkLogic.Instance.GetErrorMessage(60007, out message);

                            var baseCeritalkFault = new BaseCeritalkFault(message);

                            throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                        }
                    }

                    // A successful call with id -1 is only logged, and the method still returns a
                    // normal response.
                    if ((status == ApplicationMessage.SUCCESS) && (auroraJobId == -1))
                    {
                        EventLogger.WriteToEventLog("Error while aurora job, entry of ixtavik job is removed",
                                                    "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);
                    }
                }
                else
                {
                    // For an unsupported action, the job's current status is fetched so the 60011
                    // text can be formatted with the action ({0}), job name ({1}) and status
                    // ({2}). If that lookup itself fails with a non-fault exception, the general
                    // catch reports 60003 instead.
                    GetJobStatusResponse getJobStatusResponse = CeriTalkLogic.Instance.GetJobStatus(jobName);
                    string status = (getJobStatusResponse.status).ToString();

                    string message = string.Empty;

                    CeriTalkLogic.Instance.GetErrorMessage(60011, out message);
                    message = string.Format(message, actionType, jobName, status);
                    var baseCeritalkFault = new BaseCeritalkFault(message);
                    throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));


                }
            }
            catch (FaultException e)
            {
                EventLogger.WriteToEventLog("Error while deleting ixtavik job " + e.Message,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("General exception while deleting ixtavik job " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                var st = new StackTrace(ex, true);
                string methodName = st.GetFrame(0).GetMethod().ReflectedType.FullName;

                string message = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out message);

                message = string.Format(message, methodName, ex.Message);

                var baseCeritalkFault = new BaseCeritalkFault(message);
                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
            }
            // On success the client receives an empty controlJobResponse.
            var controlJobResponse = new controlJobResponse();
            controlJobResponse1.controlJobResponse = controlJobResponse;
            return controlJobResponse1;
        }

        /// <summary>
        /// Creates a new MediaSet in Aurora
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public CreateMediaSetResponse1 CreateMediaSet(CreateMediaSetRequest requestWrapper)
        {
            var createMediaSetResponse1 = new CreateMediaSetResponse1();

            CreateMediaSet createMediaSetParameter = requestWrapper.CreateMediaSet;

            // The id stays -1 until CreateMediaSet fills it. The add-file step later uses the
            // value returned by the logic layer.
            long mediaSetId = -1;
            string mediaSetNameInUseErrorMessage = "";
            string mediaSetName = createMediaSetParameter.mediaSetName;
            try
            {
                string url = createMediaSetParameter.url;
                // The requested name and URL are logged before any validation, so rejected
                // requests still leave an information entry.
                EventLogger.WriteToEventLog("CreateMediaSet Media Set name " + createMediaSetParameter.mediaSetName
                    + " URL " + url, "WCF Service", EventLogEntryType.Information, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);

                // An empty fileToAdd means "create the media set without a file". This happens
                // when the URL is null, and it makes the add step below skip.
                string fileToAdd = "";

                //url could be provided as null
                if (url != null)
                {
                    fileToAdd = url;
                    //url could not be valid file path
                    try
                    {
                        // validateFileUrl may rewrite the URL into a path. If it throws, the raw
                        // URL is kept and is still checked for existence below.
                        fileToAdd = FileUtils.validateFileUrl(url);
                    }
                    catch (Exception)
                    {
                        fileToAdd = url;
                    }

                    //url could be provided but no file at that location.
                    if (!FileUtils.isValidFile(fileToAdd))
                    {
                        string message = "";

                        CeriTalkLogic.Instance.GetErrorMessage(60005, out message);

                        message = string.Format(message, fileToAdd);
                        var urlNotAccessibleFault = new URLNotAccessibleFault(message);

                        throw new FaultException<URLNotAccessibleFault>(urlNotAccessibleFault, new FaultReason(message));
                    }

                    // If url has specified format then remove fist portion from the destination 
                    if (fileToAdd != null && fileToAdd.StartsWith("file://"))
                        fileToAdd = fileToAdd.Substring("file://".Length);
                }

                // Returns a status code, fills mediaSetId with the new id, and fills
                // mediaSetNameInUseErrorMessage with the template used for a duplicate name.
                int status
                    = CeriTalkLogic.Instance.CreateMediaSet(mediaSetName, out mediaSetId,
                                                            out mediaSetNameInUseErrorMessage);

                EventLogger.WriteToEventLog(
                    "CreateMediaSet Media Set name " + createMediaSetParameter.mediaSetName +
                    " status " + status + " newMediaSetId " + mediaSetId, "WCF Service", EventLogEntryType.Information, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);


                if (status != ApplicationMessage.SUCCESS)
                {
                    // A duplicate name gives MediaSetNameInUseFault, with "MediaSet" as {0} and
                    // the requested name as {1} in the returned template. Any other failure gives
                    // the 60007 BaseCeritalkFault.
                    if (status == ApplicationMessage.MEDIASET_NAME_ALREADY_EXISTS)
                    {
                        string message = string.Format(mediaSetNameInUseErrorMessage, "MediaSet",
                                                       mediaSetName);
                        var mediaSetNameInUseFault = new MediaSetNameInUseFault(message);
                        throw new FaultException<MediaSetNameInUseFault>(mediaSetNameInUseFault, new FaultReason(message));
                    }
                    else
                    {
                        string message = "";

                        CeriTalkLogic.Instance.GetErrorMessage(60007, out message);

                        var baseCeritalkFault = new BaseCeritalkFault(message);
                        throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                    }
                }

                // If media set got created successfully then add file to media set
                if (!String.IsNullOrEmpty(fileToAdd) && status == ApplicationMessage.SUCCESS)
                {
                    //Add files to the newly created mediset 
                    long mediaFileId = -1;

                    string errorMessage = "";
                    // Adds the file to the new media set by id. The out mediaFileId is not used
                    // further in this method.
                    int addmediaFilesToMediaSetStatus
                        = CeriTalkLogic.Instance.AddMediaFilesToMediaSet(mediaSetId,
                                                                         fileToAdd, out mediaFileId, out errorMessage);

                    if (addmediaFilesToMediaSetStatus != ApplicationMessage.SUCCESS)
                    {
                        // MEDIASET_ALREADY_EXIST uses the returned template formatted with the
                        // media set name. Any other failure uses template 60006, formatted with
                        // the file path.
                        if (addmediaFilesToMediaSetStatus == ApplicationMessage.MEDIASET_ALREADY_EXIST)
                        {
                            string message = String.Format(errorMessage, mediaSetName);
                            var baseCeritalkFault = new BaseCeritalkFault(message);
                            throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                        }
                        else
                        {
                            string message = "";

                            CeriTalkLogic.Instance.GetErrorMessage(60006, out message);

                            message = String.Format(message, fileToAdd);
                            var baseCeritalkFault = new BaseCeritalkFault(message);

                            throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                        }
                    }
                }
            }
            catch (FaultException e)
            {
                EventLogger.WriteToEventLog("Error while creating mediaset " + e.Message,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("General exception while creating mediaset " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                var st = new StackTrace(ex, true);
                string methodName = st.GetFrame(0).GetMethod().ReflectedType.FullName;

                string message = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out message);

                message = string.Format(message, methodName, ex.Message);
                
                var baseCeritalkFault = new BaseCeritalkFault(message);

                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
            }
            // On success the client receives an empty createMediaSetResponse.
            var createMediaSetResponse = new createMediaSetResponse();
            createMediaSetResponse1.createMediaSetResponse = createMediaSetResponse;

            return createMediaSetResponse1;
        }

        /// <summary>
        /// Deletes an existing Aurora media set
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public ControlMediaSetResponse1 ControlMediaSet(ControlMediaSetRequest requestWrapper)
        {
            var controlMediaSetResponse = new ControlMediaSetResponse1();
            ControlMediaSet controlMediaSetParameter = requestWrapper.ControlMediaSet;
            string mediaSetName;
            mediaSetActionType actionType;
            try
            {
                // The parameters are read and checked inside the try block, so a missing
                // ControlMediaSet object is reported as a 60003 BaseCeritalkFault.
                mediaSetName = controlMediaSetParameter.mediaSetName;
                actionType = controlMediaSetParameter.action;
                CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);
                CeriTalkUtil.checkRequiredInputParam(actionType, "actionType");

                // The attempt is logged with its action and media set name before anything is
                // changed.
                EventLogger.WriteToEventLog("Attempting to " + actionType + " the MediaSet:" + mediaSetName,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                // Only DELETE does any work. Any other action value passes through without calling
                // the logic layer, and the method returns an empty success response.
                if (actionType == mediaSetActionType.DELETE)
                {
                    string responseMessage = "";
                    // Returns a status code, and through responseMessage the template that matches
                    // the outcome.
                    int siSvrAuroraMediaSetDelByName
                        = CeriTalkLogic.Instance.deleteMediaSetByName(mediaSetName, out responseMessage);

                    if (siSvrAuroraMediaSetDelByName != ApplicationMessage.SUCCESS)
                    {
                        // A missing media set gives MediaSetDoesntExistFault, formatted with the
                        // name as {0}. An attached media set gives MediaSetIsInUseFault, formatted
                        // with the name and "deleted". Any other failure gives the 60007
                        // BaseCeritalkFault.
                        if (siSvrAuroraMediaSetDelByName == ApplicationMessage.MEDIASET_DOES_NOT_EXIST)
                        {
                            string message = string.Format(responseMessage, mediaSetName);
                            var mediaSetDoesntExistFault = new MediaSetDoesntExistFault(message);
                            throw new FaultException<MediaSetDoesntExistFault>(mediaSetDoesntExistFault,
                                                                               new FaultReason(message));
                        }
                        else if (siSvrAuroraMediaSetDelByName == ApplicationMessage.MEDIASET_IS_ATTACHED)
                        {
                            string message = string.Format(responseMessage, mediaSetName, "deleted");
                            var mediaSetIsInUseFault = new MediaSetIsInUseFault(message);
                            throw new FaultException<MediaSetIsInUseFault>(mediaSetIsInUseFault,
                                                                           new FaultReason(message));
                        }
                        else
                        {
                            string message = "";

                            CeriTalkLogic.Instance.GetErrorMessage(60007, out message);

                            var baseCeritalkFault = new BaseCeritalkFault(message);
                            throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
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
                // Other exceptions are logged and wrapped as the 60003 BaseCeritalkFault.
                EventLogger.WriteToEventLog("General exception while control mediaset " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                var st = new StackTrace(ex, true);
                string methodName = st.GetFrame(0).GetMethod().ReflectedType.FullName;

                string message = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out message);

                message = string.Format(message, methodName, ex.Message);
                
                var baseCeritalkFault = new BaseCeritalkFault(message);

                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
            }
            // The returned wrapper holds an empty controlMediaSetResponse.
            var controlMediaSetResponse1 = new controlMediaSetResponse();
            controlMediaSetResponse.controlMediaSetResponse = controlMediaSetResponse1;
            return controlMediaSetResponse;
        }

        /// <summary>
        /// Adds a file to an existing media set. this also creates a new Aurora
        /// job that is linked to the same Ixtavik job name
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public AddMediaFileToMediaSetResponse1 AddMediaFileToMediaSet(AddMediaFileToMediaSetRequest requestWrapper)
        {
            var addMediaFileToMediaSetResponse1 = new AddMediaFileToMediaSetResponse1();

            AddMediaFileToMediaSet addMediaFileToMediaSetParameter = requestWrapper.AddMediaFileToMediaSet;
            string mediaSetName = addMediaFileToMediaSetParameter.mediaSetName;
            try
            {
                string url = addMediaFileToMediaSetParameter.url;
                // Both the media set name and the URL are checked here, before anything is looked
                // up.
                CeriTalkUtil.checkRequiredInputParam(mediaSetName, MEDIASET_NAME_PARAMETER);
                CeriTalkUtil.checkRequiredInputParam(url, URL_PARAMETER);

                string destinationPath = "";

                if (url != null)
                {
                    destinationPath = url;
                    //url could not be valid file path
                    try
                    {
                        // The URL is logged before and after validateFileUrl, so the event log
                        // shows how it was rewritten. If the rewrite throws, the raw URL is used.
                        EventLogger.WriteToEventLog("URL before" +url,
                                                  "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                        destinationPath = FileUtils.validateFileUrl(url);
                        EventLogger.WriteToEventLog("URL after" +destinationPath,
                                                    "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);
                    }
                    catch (Exception)
                    {
                        destinationPath = url;
                    }

                    long mediaSetId = -1;
                    string responseMessage = "";
                    // The media set must exist before the file is checked. The lookup fills
                    // mediaSetId, which the add step below uses.
                    int siSvrAuroraMediaSetGetIdByName
                        = CeriTalkLogic.Instance.GetMediaSetIdByName(mediaSetName, out mediaSetId,
                                                                     out responseMessage);

                    if (siSvrAuroraMediaSetGetIdByName != ApplicationMessage.SUCCESS)
                    {
                        // MEDIASET_DOES_NOT_EXIST gives a BaseCeritalkFault from the returned
                        // template, formatted with the name. Any other non-success status gives a
                        // MediaSetDoesntExistFault from template 60002.
                        if (siSvrAuroraMediaSetGetIdByName == ApplicationMessage.MEDIASET_DOES_NOT_EXIST)
                        {
                            var message = string.Format(responseMessage, mediaSetName);
                            var baseCeritalkFault = new BaseCeritalkFault(message);
                            throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                        }
                        else
                        {
                            var message = string.Empty;

                            CeriTalkLogic.Instance.GetErrorMessage(60002, out message);

                            message = string.Format(message, mediaSetName);

                            var mediaSetDoesntExistFault = new MediaSetDoesntExistFault(message);
                            throw new FaultException<MediaSetDoesntExistFault>(mediaSetDoesntExistFault, new FaultReason(message));
                        }
                    }

                    //url could be provided but no file at that location.
                    if (!FileUtils.isValidFile(destinationPath))
                    {
                        string message = "";
                        CeriTalkLogic.Instance.GetErrorMessage(60005, out message);

                        message = string.Format(message, destinationPath);
                        var urlNotAccessibleFault = new URLNotAccessibleFault(message);

                        throw new FaultException<URLNotAccessibleFault>(urlNotAccessibleFault, new FaultReason(message));
                    }

                    // If url has specified format then remove fist portion from the destination 
                    if (destinationPath != null && destinationPath.StartsWith("file://"))
                        destinationPath = destinationPath.Substring("file://".Length);

                    // Aurora Will not allow the user to add a file to a media set that
                    // already has a file in it


                    if (CeriTalkLogic.Instance.CheckIfMediaFileAddedToMediaSet(mediaSetName))
                    {
                        string message = "";
                        CeriTalkLogic.Instance.GetErrorMessage(60013, out message);

                        message = string.Format(message, mediaSetName);

                        var baseCeritalkFault = new BaseCeritalkFault(message);
                        throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                    }

                    // A non-success lookup has already thrown above, so this branch runs whenever
                    // the path is not empty after the prefix is removed.
                    if (!String.IsNullOrEmpty(destinationPath) && siSvrAuroraMediaSetGetIdByName == ApplicationMessage.SUCCESS)
                    {
                        long mediaFileId = -1;

                        responseMessage = "";
                        // Adds the file to the existing media set. The returned mediaFileId
                        // identifies the file when the linked job is created below.
                        int addmediaFilesToMediaSetStatus
                            = CeriTalkLogic.Instance.AddMediaFilesToMediaSet(mediaSetId,
                                                                             destinationPath,
                                                                             out mediaFileId,
                                                                             out responseMessage);

                        if (addmediaFilesToMediaSetStatus != ApplicationMessage.SUCCESS)
                        {
                            // MEDIASET_ALREADY_EXIST uses the returned template formatted with the
                            // media set name. Any other failure uses template 60005, formatted
                            // with the path.
                            if (addmediaFilesToMediaSetStatus == ApplicationMessage.MEDIASET_ALREADY_EXIST)
                            {
                                var message = String.Format(responseMessage, mediaSetName);
                                var baseCeritalkFault = new BaseCeritalkFault(message);
                                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                            }
                            else
                            {
                                var message = string.Empty;

                                CeriTalkLogic.Instance.GetErrorMessage(60005, out message);
                                message = string.Format(message, destinationPath);
                                
                                var baseCeritalkFault = new BaseCeritalkFault(message);

                                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
                            }
                        }


                        // Now get the corrosponding CerifyjobName for the MediaSetId

                        long ixtavikJobId = -1;
                        string ixtavikJobName = "";
                        // Finds the job linked to this media set. An id of -1 means no linked job,
                        // and then the file stays added but no Aurora job is created.
                        CeriTalkLogic.Instance.GetIxtavikJobForMediaSet(mediaSetId,
                                                                       out ixtavikJobId,
                                                                       out ixtavikJobName);
                        if (ixtavikJobId != -1)
                        {
                            // Add the new media file into to queue
                            // create an Aurora job this job is linked to the ixtavik job in RMS
                             
                            EventLogger.WriteToEventLog("Creating job for media file "+destinationPath,
                                                  "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                            // Creates an Aurora job for the new file under the linked job's name.
                            // A false result raises the 60008 fault, formatted with the path,
                            // while the file stays in the media set.
                            bool isAuroraJobCreated
                                = CeriTalkLogic.Instance.CreateAuroraJobForAddedFile(mediaFileId,
                                                                                     destinationPath,
                                                                                     ixtavikJobName);
                            if (!isAuroraJobCreated)
                            {
                                string createAuroraJobMessage = "";

                                CeriTalkLogic.Instance.GetErrorMessage(60008, out createAuroraJobMessage);

                                createAuroraJobMessage = string.Format(createAuroraJobMessage,
                                                                       destinationPath);
                                var baseCeritalkFault = new BaseCeritalkFault(createAuroraJobMessage);
                                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault,
                                                                            new FaultReason(createAuroraJobMessage));
                            }

                        }
                    }

                }
            }
            catch (FaultException e)
            {
                EventLogger.WriteToEventLog("Error while adding mediafile to media set " + e.Message,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);
                throw;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("General exception while adding mediafile to media set " + ex.Message,
                                            "WCF Service", EventLogEntryType.Error, global::IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.EventViewerFolder);

                var st = new StackTrace(ex, true);
                string methodName = st.GetFrame(0).GetMethod().ReflectedType.FullName;

                string message = "";
                CeriTalkLogic.Instance.GetErrorMessage(60003, out message);

                message = string.Format(message, methodName, ex.Message);
                
                var baseCeritalkFault = new BaseCeritalkFault(message);

                throw new FaultException<BaseCeritalkFault>(baseCeritalkFault, new FaultReason(message));
            }
            // On success the client receives an empty addMediaFileToMediaSetResponse.
            var addMediaFileToMediaSetResponse = new addMediaFileToMediaSetResponse();
            addMediaFileToMediaSetResponse1.addMediaFileToMediaSetResponse = addMediaFileToMediaSetResponse;
            return addMediaFileToMediaSetResponse1;
        }


        /// <summary>
        /// Gets a list of media sets names
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public GetMediaSetsResponse GetMediaSets(GetMediaSetsRequest request)
        {
            // The logic layer builds the complete response object, so no wrapper is created here
            // and the request is ignored.
            return CeriTalkLogic.Instance.GetMediaSets();
        }

        
        /// <summary>
        /// Gets the template values for a job.
        /// </summary>
        /// <param name="requestWrapper"></param>
        /// <returns></returns>
        public GetAuroraTemplateForJobResponse1 GetAuroraTemplateForJob(GetAuroraTemplateForJobRequest requestWrapper)
        {
            GetAuroraTemplateForJob getTemplatesForJobParameter = requestWrapper.GetAuroraTemplateForJob;
            // jobName is passed without a checkRequiredInputParam call, so a null or empty name
            // reaches CeriTalkLogic.GetTemplatesForJob as it is.
            string jobName = getTemplatesForJobParameter.jobName;

            // The logic method is GetTemplatesForJob, and its result goes into the
            // GetAuroraTemplateForJobResponse1 wrapper. Exceptions propagate without a try block.
            GetAuroraTemplateForJobResponse ixtavikGetAuroraTemplateForJobResponse
                = CeriTalkLogic.Instance.GetTemplatesForJob(jobName);

            var getAuroraTemplateForJobResponse = new GetAuroraTemplateForJobResponse1();
            getAuroraTemplateForJobResponse.GetAuroraTemplateForJobResponse = ixtavikGetAuroraTemplateForJobResponse;

            return getAuroraTemplateForJobResponse;
        }
    }
}
