/*
 * Wraps each operation's request or answer body in a WCF message contract, so the body object is
 * written as a direct child of the SOAP body. Every class holds one body member in the same
 * namespace at Order 0. Each also has a parameterless constructor that leaves that member null and
 * a one-argument constructor that stores the given body. Several request variants with different
 * body types share one answer body type. The _Qualified requests carry _Qualified body types but
 * keep the element names of their plain counterparts where one exists.
 */
namespace IXMEBEX.Aurora.MasterController.Business.DataContracts.APIIxtavik
{
    using System.ServiceModel;

    /// <summary>
    /// The GetMediaFileResults request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResultsRequest
    {
        /// <summary>
        /// IsWrapped false means no wrapper element named after the message is written, so this
        /// member's element sits directly in the SOAP body. No Name is given, so the element name
        /// comes from the field name, and renaming the field changes what goes on the wire.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults GetMediaFileResults;

        /// <summary>
        /// Leaves GetMediaFileResults null until it is assigned, so the body can be filled after
        /// construction.
        /// </summary>
        public GetMediaFileResultsRequest()
        {
        }

        /// <summary>
        /// Stores the given body as it is; a null argument is not rejected and leaves the message
        /// without a body.
        /// </summary>
        public GetMediaFileResultsRequest(GetMediaFileResults GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResultsResponse1
    {
        /// <summary>
        /// The answer element takes its name from this field, GetMediaFileResultsResponse. The same
        /// field name and type recur in the answer of every GetMediaFileResults variant below, so
        /// all variants return one body shape.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResultsResponse GetMediaFileResultsResponse;

        /// <summary>
        /// Leaves the body null, so an empty answer can be created and filled afterwards.
        /// </summary>
        public GetMediaFileResultsResponse1()
        {
        }

        /// <summary>
        /// Builds the answer around an existing body object without checking it.
        /// </summary>
        public GetMediaFileResultsResponse1(GetMediaFileResultsResponse GetMediaFileResultsResponse)
        {
            this.GetMediaFileResultsResponse = GetMediaFileResultsResponse;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_DeprecatedRequest
    {
        /// <summary>
        /// The field keeps the name GetMediaFileResults while its type is GetMediaFileResults1. The
        /// body element therefore has the same name as in the plain request; only the content type
        /// tells the two apart.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults1 GetMediaFileResults;

        public GetMediaFileResults_DeprecatedRequest()
        {
        }

        /// <summary>
        /// Stores the GetMediaFileResults1 body unchecked.
        /// </summary>
        public GetMediaFileResults_DeprecatedRequest(GetMediaFileResults1 GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_DeprecatedResponse
    {
        /// <summary>
        /// Answers with the same GetMediaFileResultsResponse type as the plain request, so results
        /// from either variant can be handled through one type.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResultsResponse GetMediaFileResultsResponse;

        public GetMediaFileResults_DeprecatedResponse()
        {
        }

        public GetMediaFileResults_DeprecatedResponse(GetMediaFileResultsResponse GetMediaFileResultsResponse)
        {
            this.GetMediaFileResultsResponse = GetMediaFileResultsResponse;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_Dec09 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_Dec09Request
    {
        /// <summary>
        /// Carries a GetMediaFileResults2 body under the shared element name GetMediaFileResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults2 GetMediaFileResults;

        public GetMediaFileResults_Deprecated_Dec09Request()
        {
        }

        /// <summary>
        /// Stores the given body as is; null is kept.
        /// </summary>
        public GetMediaFileResults_Deprecated_Dec09Request(GetMediaFileResults2 GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_Dec09 answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_Dec09Response
    {
        /// <summary>
        /// Returns the shared GetMediaFileResultsResponse type under the same element name as the
        /// other variants.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResultsResponse GetMediaFileResultsResponse;

        public GetMediaFileResults_Deprecated_Dec09Response()
        {
        }

        public GetMediaFileResults_Deprecated_Dec09Response(GetMediaFileResultsResponse GetMediaFileResultsResponse)
        {
            this.GetMediaFileResultsResponse = GetMediaFileResultsResponse;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_May10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_May10Request
    {
        /// <summary>
        /// Carries a GetMediaFileResults3 body, again under the shared element name
        /// GetMediaFileResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults3 GetMediaFileResults;

        public GetMediaFileResults_Deprecated_May10Request()
        {
        }

        /// <summary>
        /// Assigns the body with no check.
        /// </summary>
        public GetMediaFileResults_Deprecated_May10Request(GetMediaFileResults3 GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_May10 answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_May10Response
    {
        /// <summary>
        /// Returns the shared GetMediaFileResultsResponse type, like every other variant of this
        /// operation.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResultsResponse GetMediaFileResultsResponse;

        public GetMediaFileResults_Deprecated_May10Response()
        {
        }

        public GetMediaFileResults_Deprecated_May10Response(GetMediaFileResultsResponse GetMediaFileResultsResponse)
        {
            this.GetMediaFileResultsResponse = GetMediaFileResultsResponse;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_Dec10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_Dec10Request
    {
        /// <summary>
        /// Carries a GetMediaFileResults4 body, the fourth numbered type sent under the element
        /// name GetMediaFileResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults4 GetMediaFileResults;

        public GetMediaFileResults_Deprecated_Dec10Request()
        {
        }

        /// <summary>
        /// Stores the GetMediaFileResults4 body unchecked.
        /// </summary>
        public GetMediaFileResults_Deprecated_Dec10Request(GetMediaFileResults4 GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_Dec10 answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_Dec10Response
    {
        /// <summary>
        /// Returns the same GetMediaFileResultsResponse type as the plain request and the other
        /// numbered variants.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResultsResponse GetMediaFileResultsResponse;

        public GetMediaFileResults_Deprecated_Dec10Response()
        {
        }

        public GetMediaFileResults_Deprecated_Dec10Response(GetMediaFileResultsResponse GetMediaFileResultsResponse)
        {
            this.GetMediaFileResultsResponse = GetMediaFileResultsResponse;
        }
    }

    /// <summary>
    /// The CreateMediaSet request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class CreateMediaSetRequest
    {
        /// <summary>
        /// The body element is named CreateMediaSet after this field and holds a CreateMediaSet
        /// body.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public CreateMediaSet CreateMediaSet;

        public CreateMediaSetRequest()
        {
        }

        /// <summary>
        /// Stores the CreateMediaSet body as given.
        /// </summary>
        public CreateMediaSetRequest(CreateMediaSet CreateMediaSet)
        {
            this.CreateMediaSet = CreateMediaSet;
        }
    }

    /// <summary>
    /// The CreateMediaSet answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class CreateMediaSetResponse1
    {
        /// <summary>
        /// The field name starts lower case, so the answer element is named createMediaSetResponse
        /// with that casing. A reader expecting a different casing would not match it.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public createMediaSetResponse createMediaSetResponse;

        public CreateMediaSetResponse1()
        {
        }

        /// <summary>
        /// Wraps an existing createMediaSetResponse body without checking it.
        /// </summary>
        public CreateMediaSetResponse1(createMediaSetResponse createMediaSetResponse)
        {
            this.createMediaSetResponse = createMediaSetResponse;
        }
    }

    /// <summary>
    /// The CreateJob request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class CreateJobRequest
    {
        /// <summary>
        /// The body element is named CreateJob after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public CreateJob CreateJob;

        public CreateJobRequest()
        {
        }

        public CreateJobRequest(CreateJob CreateJob)
        {
            this.CreateJob = CreateJob;
        }
    }

    /// <summary>
    /// The CreateJob answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class CreateJobResponse1
    {
        /// <summary>
        /// As with createMediaSetResponse, the lower-case field name gives the answer element its
        /// lower-case name.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public createJobResponse createJobResponse;

        public CreateJobResponse1()
        {
        }

        public CreateJobResponse1(createJobResponse createJobResponse)
        {
            this.createJobResponse = createJobResponse;
        }
    }

    /// <summary>
    /// The CreateJob_Deprecated_Aug13 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class CreateJob_Deprecated_Aug13Request
    {
        /// <summary>
        /// Carries a CreateJob1 body under the same element name CreateJob as the plain request, so
        /// only the content type differs between the two.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public CreateJob1 CreateJob;

        public CreateJob_Deprecated_Aug13Request()
        {
        }

        /// <summary>
        /// Stores the CreateJob1 body unchecked.
        /// </summary>
        public CreateJob_Deprecated_Aug13Request(CreateJob1 CreateJob)
        {
            this.CreateJob = CreateJob;
        }
    }

    /// <summary>
    /// The GetMediaFileStatus request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileStatusRequest
    {
        /// <summary>
        /// The body element is named GetMediaFileStatus after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileStatus GetMediaFileStatus;

        public GetMediaFileStatusRequest()
        {
        }

        public GetMediaFileStatusRequest(GetMediaFileStatus GetMediaFileStatus)
        {
            this.GetMediaFileStatus = GetMediaFileStatus;
        }
    }

    /// <summary>
    /// The GetMediaFileStatus answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileStatusResponse1
    {
        /// <summary>
        /// Answer element GetMediaFileStatusResponse, named after the field and holding the
        /// GetMediaFileStatusResponse body.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileStatusResponse GetMediaFileStatusResponse;

        public GetMediaFileStatusResponse1()
        {
        }

        /// <summary>
        /// Wraps an existing status body; null is kept.
        /// </summary>
        public GetMediaFileStatusResponse1(GetMediaFileStatusResponse GetMediaFileStatusResponse)
        {
            this.GetMediaFileStatusResponse = GetMediaFileStatusResponse;
        }
    }

    /// <summary>
    /// The GetJobStatus request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobStatusRequest
    {
        /// <summary>
        /// The body element is named GetJobStatus after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobStatus GetJobStatus;

        public GetJobStatusRequest()
        {
        }

        public GetJobStatusRequest(GetJobStatus GetJobStatus)
        {
            this.GetJobStatus = GetJobStatus;
        }
    }

    /// <summary>
    /// The GetJobStatus answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobStatusResponse1
    {
        /// <summary>
        /// Answer element GetJobStatusResponse holds the GetJobStatusResponse body.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobStatusResponse GetJobStatusResponse;

        public GetJobStatusResponse1()
        {
        }

        public GetJobStatusResponse1(GetJobStatusResponse GetJobStatusResponse)
        {
            this.GetJobStatusResponse = GetJobStatusResponse;
        }
    }

    /// <summary>
    /// The GetJobResults request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResultsRequest
    {
        /// <summary>
        /// The body element is named GetJobResults after this field. The numbered GetJobResults
        /// variants below reuse this name with other body types.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults GetJobResults;

        public GetJobResultsRequest()
        {
        }

        public GetJobResultsRequest(GetJobResults GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResultsResponse1
    {
        /// <summary>
        /// Answer element GetJobResultsResponse. Every GetJobResults variant below answers with
        /// this same field name and type.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResultsResponse GetJobResultsResponse;

        public GetJobResultsResponse1()
        {
        }

        /// <summary>
        /// Wraps an existing results body without checking it.
        /// </summary>
        public GetJobResultsResponse1(GetJobResultsResponse GetJobResultsResponse)
        {
            this.GetJobResultsResponse = GetJobResultsResponse;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_DeprecatedRequest
    {
        /// <summary>
        /// Carries GetJobResults1 under the shared element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults1 GetJobResults;

        public GetJobResults_DeprecatedRequest()
        {
        }

        public GetJobResults_DeprecatedRequest(GetJobResults1 GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_DeprecatedResponse
    {
        /// <summary>
        /// Returns the shared GetJobResultsResponse type, so callers handle results from this
        /// variant as they do for the plain request.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResultsResponse GetJobResultsResponse;

        public GetJobResults_DeprecatedResponse()
        {
        }

        public GetJobResults_DeprecatedResponse(GetJobResultsResponse GetJobResultsResponse)
        {
            this.GetJobResultsResponse = GetJobResultsResponse;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_Dec09 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_Dec09Request
    {
        /// <summary>
        /// Carries GetJobResults2 under the shared element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults2 GetJobResults;

        public GetJobResults_Deprecated_Dec09Request()
        {
        }

        public GetJobResults_Deprecated_Dec09Request(GetJobResults2 GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_Dec09 answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_Dec09Response
    {
        /// <summary>
        /// Returns the shared GetJobResultsResponse type.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResultsResponse GetJobResultsResponse;

        public GetJobResults_Deprecated_Dec09Response()
        {
        }

        public GetJobResults_Deprecated_Dec09Response(GetJobResultsResponse GetJobResultsResponse)
        {
            this.GetJobResultsResponse = GetJobResultsResponse;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_May10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_May10Request
    {
        /// <summary>
        /// Carries GetJobResults3 under the shared element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults3 GetJobResults;

        public GetJobResults_Deprecated_May10Request()
        {
        }

        /// <summary>
        /// Stores the given body as is.
        /// </summary>
        public GetJobResults_Deprecated_May10Request(GetJobResults3 GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_May10 answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_May10Response
    {
        /// <summary>
        /// Returns the shared GetJobResultsResponse type, like the other numbered variants.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResultsResponse GetJobResultsResponse;

        public GetJobResults_Deprecated_May10Response()
        {
        }

        public GetJobResults_Deprecated_May10Response(GetJobResultsResponse GetJobResultsResponse)
        {
            this.GetJobResultsResponse = GetJobResultsResponse;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_Dec10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_Dec10Request
    {
        /// <summary>
        /// Carries GetJobResults4 under the shared element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults4 GetJobResults;

        public GetJobResults_Deprecated_Dec10Request()
        {
        }

        public GetJobResults_Deprecated_Dec10Request(GetJobResults4 GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_Dec10 answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_Dec10Response
    {
        /// <summary>
        /// Returns the shared GetJobResultsResponse type.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResultsResponse GetJobResultsResponse;

        public GetJobResults_Deprecated_Dec10Response()
        {
        }

        public GetJobResults_Deprecated_Dec10Response(GetJobResultsResponse GetJobResultsResponse)
        {
            this.GetJobResultsResponse = GetJobResultsResponse;
        }
    }

    /// <summary>
    /// The GetMediaResultsFromAllRuns request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaResultsFromAllRunsRequest
    {
        /// <summary>
        /// The body element is named GetMediaResultsFromAllRuns after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaResultsFromAllRuns GetMediaResultsFromAllRuns;

        public GetMediaResultsFromAllRunsRequest()
        {
        }

        public GetMediaResultsFromAllRunsRequest(GetMediaResultsFromAllRuns GetMediaResultsFromAllRuns)
        {
            this.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
        }
    }

    /// <summary>
    /// The GetMediaResultsFromAllRuns answer message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaResultsFromAllRunsResponse
    {
        /// <summary>
        /// Unlike the other answers, the body member is the array of per-file results itself rather
        /// than a single response object. Its element name comes from the field name,
        /// GetMediaResultsFromAllRunsResponse1, including the trailing 1.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRunsResponse1;

        public GetMediaResultsFromAllRunsResponse()
        {
        }

        /// <summary>
        /// Wraps an existing array of per-file results without copying or checking it here.
        /// </summary>
        public GetMediaResultsFromAllRunsResponse(GetMediaResultsFromAllRunsResponseJobmediafile[] GetMediaResultsFromAllRunsResponse1)
        {
            this.GetMediaResultsFromAllRunsResponse1 = GetMediaResultsFromAllRunsResponse1;
        }
    }

    /// <summary>
    /// The GetMediaResultsFromAllRuns_Deprecated_Dec10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaResultsFromAllRuns_Deprecated_Dec10Request
    {
        /// <summary>
        /// Carries GetMediaResultsFromAllRuns1 under the shared element name
        /// GetMediaResultsFromAllRuns.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaResultsFromAllRuns1 GetMediaResultsFromAllRuns;

        public GetMediaResultsFromAllRuns_Deprecated_Dec10Request()
        {
        }

        public GetMediaResultsFromAllRuns_Deprecated_Dec10Request(GetMediaResultsFromAllRuns1 GetMediaResultsFromAllRuns)
        {
            this.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
        }
    }

    /// <summary>
    /// The GetMediaFileResults request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResultsRequest_Qualified
    {
        /// <summary>
        /// Carries the GetMediaFileResults_Qualified type under the same element name
        /// GetMediaFileResults as the plain request; only the body type differs.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults_Qualified GetMediaFileResults;

        /// <summary>
        /// Leaves the body null until it is set.
        /// </summary>
        public GetMediaFileResultsRequest_Qualified()
        {
        }

        public GetMediaFileResultsRequest_Qualified(GetMediaFileResults_Qualified GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_DeprecatedRequest_Qualified
    {
        /// <summary>
        /// Carries GetMediaFileResults1_Qualified under the element name GetMediaFileResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults1_Qualified GetMediaFileResults;

        public GetMediaFileResults_DeprecatedRequest_Qualified()
        {
        }

        public GetMediaFileResults_DeprecatedRequest_Qualified(GetMediaFileResults1_Qualified GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_Dec09 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_Dec09Request_Qualified
    {
        /// <summary>
        /// Carries GetMediaFileResults2_Qualified under the element name GetMediaFileResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults2_Qualified GetMediaFileResults;

        public GetMediaFileResults_Deprecated_Dec09Request_Qualified()
        {
        }

        public GetMediaFileResults_Deprecated_Dec09Request_Qualified(GetMediaFileResults2_Qualified GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_May10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_May10Request_Qualified
    {
        /// <summary>
        /// Carries GetMediaFileResults3_Qualified under the element name GetMediaFileResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults3_Qualified GetMediaFileResults;

        public GetMediaFileResults_Deprecated_May10Request_Qualified()
        {
        }

        public GetMediaFileResults_Deprecated_May10Request_Qualified(GetMediaFileResults3_Qualified GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The GetMediaFileResults_Deprecated_Dec10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileResults_Deprecated_Dec10Request2_Qualified
    {
        /// <summary>
        /// Carries GetMediaFileResults4_Qualified under the element name GetMediaFileResults. Other
        /// code refers to this class by its exact name.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileResults4_Qualified GetMediaFileResults;

        public GetMediaFileResults_Deprecated_Dec10Request2_Qualified()
        {
        }

        public GetMediaFileResults_Deprecated_Dec10Request2_Qualified(GetMediaFileResults4_Qualified GetMediaFileResults)
        {
            this.GetMediaFileResults = GetMediaFileResults;
        }
    }

    /// <summary>
    /// The CreateMediaSet request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class CreateMediaSetRequest__Qualified
    {
        /// <summary>
        /// Carries CreateMediaSet_Qualified under the element name CreateMediaSet. Other code
        /// refers to this class by its exact name.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public CreateMediaSet_Qualified CreateMediaSet;

        public CreateMediaSetRequest__Qualified()
        {
        }

        public CreateMediaSetRequest__Qualified(CreateMediaSet_Qualified CreateMediaSet)
        {
            this.CreateMediaSet = CreateMediaSet;
        }
    }

    /// <summary>
    /// The CreateJob request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class CreateJobRequest_Qualified
    {
        /// <summary>
        /// Carries CreateJob_Qualified under the element name CreateJob.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public CreateJob_Qualified CreateJob;

        public CreateJobRequest_Qualified()
        {
        }

        public CreateJobRequest_Qualified(CreateJob_Qualified CreateJob)
        {
            this.CreateJob = CreateJob;
        }
    }

    /// <summary>
    /// The CreateJob_Deprecated_Aug13 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class CreateJob_Deprecated_Aug13Request_Qualified
    {
        /// <summary>
        /// Carries CreateJob1_Qualified under the element name CreateJob.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public CreateJob1_Qualified CreateJob;

        public CreateJob_Deprecated_Aug13Request_Qualified()
        {
        }

        public CreateJob_Deprecated_Aug13Request_Qualified(CreateJob1_Qualified CreateJob)
        {
            this.CreateJob = CreateJob;
        }
    }

    /// <summary>
    /// The GetMediaFileStatus request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaFileStatusRequest_Qualified
    {
        /// <summary>
        /// Carries GetMediaFileStatus_Qualified under the element name GetMediaFileStatus.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaFileStatus_Qualified GetMediaFileStatus;

        public GetMediaFileStatusRequest_Qualified()
        {
        }

        public GetMediaFileStatusRequest_Qualified(GetMediaFileStatus_Qualified GetMediaFileStatus)
        {
            this.GetMediaFileStatus = GetMediaFileStatus;
        }
    }

    /// <summary>
    /// The GetJobStatus request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobStatusRequest_Qualified
    {
        /// <summary>
        /// Carries GetJobStatus_Qualified under the element name GetJobStatus.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobStatus_Qualified GetJobStatus;

        public GetJobStatusRequest_Qualified()
        {
        }

        public GetJobStatusRequest_Qualified(GetJobStatus_Qualified GetJobStatus)
        {
            this.GetJobStatus = GetJobStatus;
        }
    }

    /// <summary>
    /// The GetJobResults request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResultsRequest_Qualified
    {
        /// <summary>
        /// Carries GetJobResults_Qualified under the element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults_Qualified GetJobResults;

        public GetJobResultsRequest_Qualified()
        {
        }

        public GetJobResultsRequest_Qualified(GetJobResults_Qualified GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_DeprecatedRequest_Qualified
    {
        /// <summary>
        /// Carries GetJobResults1_Qualified under the element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults1_Qualified GetJobResults;

        public GetJobResults_DeprecatedRequest_Qualified()
        {
        }

        public GetJobResults_DeprecatedRequest_Qualified(GetJobResults1_Qualified GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_Dec09 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_Dec09Request_Qualified
    {
        /// <summary>
        /// Carries GetJobResults2_Qualified under the element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults2_Qualified GetJobResults;

        public GetJobResults_Deprecated_Dec09Request_Qualified()
        {
        }

        public GetJobResults_Deprecated_Dec09Request_Qualified(GetJobResults2_Qualified GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_May10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_May10Request_Qualified
    {
        /// <summary>
        /// Carries GetJobResults3_Qualified under the element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults3_Qualified GetJobResults;

        public GetJobResults_Deprecated_May10Request_Qualified()
        {
        }

        public GetJobResults_Deprecated_May10Request_Qualified(GetJobResults3_Qualified GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetJobResults_Deprecated_Dec10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobResults_Deprecated_Dec10Request_Qualified
    {
        /// <summary>
        /// Carries GetJobResults4_Qualified under the element name GetJobResults.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobResults4_Qualified GetJobResults;

        public GetJobResults_Deprecated_Dec10Request_Qualified()
        {
        }

        public GetJobResults_Deprecated_Dec10Request_Qualified(GetJobResults4_Qualified GetJobResults)
        {
            this.GetJobResults = GetJobResults;
        }
    }

    /// <summary>
    /// The GetMediaResultsFromAllRuns request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaResultsFromAllRunsRequest_Qualified
    {
        /// <summary>
        /// Carries GetMediaResultsFromAllRuns_Qualified under the element name
        /// GetMediaResultsFromAllRuns.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaResultsFromAllRuns_Qualified GetMediaResultsFromAllRuns;

        public GetMediaResultsFromAllRunsRequest_Qualified()
        {
        }

        public GetMediaResultsFromAllRunsRequest_Qualified(GetMediaResultsFromAllRuns_Qualified GetMediaResultsFromAllRuns)
        {
            this.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
        }
    }

    /// <summary>
    /// The GetMediaResultsFromAllRuns_Deprecated_Dec10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaResultsFromAllRuns_Deprecated_Dec10Request_Qualified
    {
        /// <summary>
        /// Carries GetMediaResultsFromAllRuns1_Qualified under the element name
        /// GetMediaResultsFromAllRuns.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaResultsFromAllRuns1_Qualified GetMediaResultsFromAllRuns;

        public GetMediaResultsFromAllRuns_Deprecated_Dec10Request_Qualified()
        {
        }

        public GetMediaResultsFromAllRuns_Deprecated_Dec10Request_Qualified(GetMediaResultsFromAllRuns1_Qualified GetMediaResultsFromAllRuns)
        {
            this.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
        }
    }

    /// <summary>
    /// The GetMediaResultsFromAllRuns_Deprecated_May10 request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaResultsFromAllRuns_Deprecated_May10Request_Qualified
    {
        /// <summary>
        /// Carries GetMediaResultsFromAllRuns2_Qualified under the element name
        /// GetMediaResultsFromAllRuns.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaResultsFromAllRuns2_Qualified GetMediaResultsFromAllRuns;

        public GetMediaResultsFromAllRuns_Deprecated_May10Request_Qualified()
        {
        }

        public GetMediaResultsFromAllRuns_Deprecated_May10Request_Qualified(GetMediaResultsFromAllRuns2_Qualified GetMediaResultsFromAllRuns)
        {
            this.GetMediaResultsFromAllRuns = GetMediaResultsFromAllRuns;
        }
    }

    /// <summary>
    /// The AddMediaFileToMediaSet request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class AddMediaFileToMediaSetRequest_Qualified
    {
        /// <summary>
        /// The body element is named AddMediaFileToMediaSet after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public AddMediaFileToMediaSet_Qualified AddMediaFileToMediaSet;

        public AddMediaFileToMediaSetRequest_Qualified()
        {
        }

        /// <summary>
        /// Stores the given body unchecked; null is kept.
        /// </summary>
        public AddMediaFileToMediaSetRequest_Qualified(AddMediaFileToMediaSet_Qualified AddMediaFileToMediaSet)
        {
            this.AddMediaFileToMediaSet = AddMediaFileToMediaSet;
        }
    }

    /// <summary>
    /// The ControlJob request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class ControlJobRequest_Qualified
    {
        /// <summary>
        /// The body element is named ControlJob after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public ControlJob_Qualified ControlJob;

        public ControlJobRequest_Qualified()
        {
        }

        public ControlJobRequest_Qualified(ControlJob_Qualified ControlJob)
        {
            this.ControlJob = ControlJob;
        }
    }

    /// <summary>
    /// The ControlMediaSet request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class ControlMediaSetRequest_Qualified
    {
        /// <summary>
        /// The body element is named ControlMediaSet after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public ControlMediaSet_Qualified ControlMediaSet;

        public ControlMediaSetRequest_Qualified()
        {
        }

        public ControlMediaSetRequest_Qualified(ControlMediaSet_Qualified ControlMediaSet)
        {
            this.ControlMediaSet = ControlMediaSet;
        }
    }

    /// <summary>
    /// The GetJobs request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetJobsRequest_Qualified
    {
        /// <summary>
        /// The body element is named GetJobs after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetJobs_Qualified GetJobs;

        public GetJobsRequest_Qualified()
        {
        }

        public GetJobsRequest_Qualified(GetJobs_Qualified GetJobs)
        {
            this.GetJobs = GetJobs;
        }
    }

    /// <summary>
    /// The GetSystemStatus request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetSystemStatusRequest_Qualified
    {
        /// <summary>
        /// The body element is named GetSystemStatus after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetSystemStatus_Qualified GetSystemStatus;

        public GetSystemStatusRequest_Qualified()
        {
        }

        public GetSystemStatusRequest_Qualified(GetSystemStatus_Qualified GetSystemStatus)
        {
            this.GetSystemStatus = GetSystemStatus;
        }
    }

    /// <summary>
    /// The GetProfiles request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetProfilesRequest_Qualified
    {
        /// <summary>
        /// The body element is named GetProfiles after this field.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetProfiles_Qualified GetProfiles;

        public GetProfilesRequest_Qualified()
        {
        }

        public GetProfilesRequest_Qualified(GetProfiles_Qualified GetProfiles)
        {
            this.GetProfiles = GetProfiles;
        }
    }

    /// <summary>
    /// The GetMediaLocations request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetMediaLocationsRequest_Qualified
    {
        /// <summary>
        /// The body element is named GetMediaLocations after this field and holds a
        /// GetMediaLocations_Qualified body.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetMediaLocations_Qualified GetMediaLocations;

        public GetMediaLocationsRequest_Qualified()
        {
        }

        public GetMediaLocationsRequest_Qualified(GetMediaLocations_Qualified GetMediaLocations)
        {
            this.GetMediaLocations = GetMediaLocations;
        }
    }

    /// <summary>
    /// The GetTemplatesForJob request message.
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public partial class GetTemplatesForJobRequest_Qualified
    {
        /// <summary>
        /// The body element is named GetTemplatesForJob after this field and holds a
        /// GetTemplatesForJob_Qualified body.
        /// </summary>
        [MessageBodyMember(Namespace = "http://www.tek.com/ixtavik/2007/03/22/reports/wsdl", Order = 0)]
        public GetTemplatesForJob_Qualified GetTemplatesForJob;

        public GetTemplatesForJobRequest_Qualified()
        {
        }

        /// <summary>
        /// Stores the given body as is.
        /// </summary>
        public GetTemplatesForJobRequest_Qualified(GetTemplatesForJob_Qualified GetTemplatesForJob)
        {
            this.GetTemplatesForJob = GetTemplatesForJob;
        }
    }
}
