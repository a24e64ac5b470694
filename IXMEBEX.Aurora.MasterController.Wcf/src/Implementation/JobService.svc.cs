/*
 * Exposes job, template, hot-folder, file-browsing, credential and configuration operations as a
 * WCF service, and most public methods forward to a business-layer object such as
 * JobLogic.Instance or TemplateLogic.Instance. WCF creates one JobService per client session and
 * runs its calls one at a time. The class has no fields, so any state, such as the queue-changed
 * flag, lives in those business objects and not in the session. Most wrappers catch any exception,
 * write it to the event log and return false, null, JobStatus.None or an empty collection. A few
 * methods add steps of their own: job deletion clears related entries and the report index,
 * template reads turn profile templates into TemplateContract dictionaries, and file browsing
 * turns a name-to-folder map into pages of 12500 entries.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using System.Diagnostics;
using System.ServiceModel.Activation;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.External;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;


namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// PerSession gives each client session its own instance, and Single lets that instance handle
    /// only one call at a time. AddressFilterMode.Any accepts a message whatever its To address,
    /// and Allowed lets the host run with ASP.NET compatibility either on or off.
    /// </summary>
    [ServiceBehavior(Name = "JobService",
    Namespace = "http://zalrotor.com/aurora/jobservice/2015/01",
    InstanceContextMode = InstanceContextMode.PerSession,
    ConcurrencyMode = ConcurrencyMode.Single,
    AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class JobService : IJobServiceContract
    {
        #region IJobServiceContract Members

        /// <summary>
        /// This method and the next three have no try/catch. An exception from JobLogic goes to the
        /// WCF runtime and faults the call, instead of being logged here and turned into a default
        /// value.
        /// </summary>
        public long GetLastJobCompleted()
        {
            return JobLogic.Instance.GetLastJobCompleted();
        }

        public long GetLastJobAbortedByUser()
        {
            return JobLogic.Instance.GetLastJobAbortedByUser();
        }

        public long GetLastJobAbortedByApp()
        {
            return JobLogic.Instance.GetLastJobAbortedByApp();
        }

        /// <summary>
        /// Both the bool and the out parameter come straight from JobLogic, so FoundJob holds
        /// whatever JobLogic assigned to it, including on a false result.
        /// </summary>
        public bool JobExists(long jobid, out JobContract FoundJob)
        {
            return JobLogic.Instance.JobExists(jobid, out FoundJob);
        }

        /// <summary>
        /// The job must exist before the swap is attempted. Direction comes from isMoveUp, and any
        /// reason for refusing the swap comes back through errorMessage.
        /// </summary>
        public bool SwapJobOrder(long jobId, bool isMoveUp, ref string errorMessage)
        {
            JobContract FoundJob;
            bool res = false;

            // If the job is not found, the method returns false and leaves errorMessage as the
            // caller sent it. JobExists runs outside the try, so an exception from the lookup is
            // not logged here and reaches the caller as a fault.
            if (JobExists(jobId, out FoundJob))
            {
                try
                {
                    res = JobLogic.Instance.SwapJobOrder(jobId, isMoveUp, ref errorMessage);
                }
                catch (Exception ex)
                {
                    // The log text starts as ex.ToString(), which already carries the type,
                    // message, stack trace and inner exception chain. The inner exception's
                    // message is then appended once more at the end, and every catch block in this
                    // class builds its log text the same way.
                    string exMessage = ex.ToString();
                    if (ex.InnerException != null)
                    {
                        exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                    }
                    // The exception is written to the event log under the "WCF Service" source
                    // name and the Resource.EventViewerFolder log, and it is not rethrown. The
                    // caller therefore sees only res still set to false, plus whatever
                    // errorMessage JobLogic set before it threw.
                    EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }
            return res;
        }

        /// <summary>
        /// The whole job contract is passed to JobLogic unchanged. A false result comes either from
        /// JobLogic refusing the update, with errorMessage filled in, or from an exception that was
        /// logged below.
        /// </summary>
        public bool UpdateJob(JobContract job, ref string errorMessage)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.UpdateJob(job, ref errorMessage);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return res;
        }

        /// <summary>
        /// After a successful delete, two extra cleanups run for the same job id, passed as a
        /// string: the job's CeriTalk entries and its report index.
        /// </summary>
        public bool DeleteJob(long jobId, ref string errorMessage)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.DeleteJob(jobId, ref errorMessage);

                // The cleanups run only when JobLogic reports that the job row was deleted. A
                // false result skips them, so no related data is removed for a job that still
                // exists.
                if (res == true)
                {
                    // Each cleanup sits in its own empty catch. A failure in either one is neither
                    // logged nor reported, does not stop the other cleanup, and cannot change res,
                    // which is already true.
                    try
                    {
                        JobLogic.Instance.DeleteJobCeriTalkEntries(jobId.ToString());
                    }
                    catch { }

                    //Delete Report Index
                    try
                    {
                        // A new CommonService object is created for this one call and is not kept
                        // afterwards.
                        CommonService ObjCommonService = new CommonService();
                        ObjCommonService.DeleteReportIndexUsingJobId(jobId.ToString());
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            // True means the job itself was removed. The cleanups may still have failed silently.
            return res;
        }

        /// <summary>
        /// Returns nothing, so a failure shows up only as an event-log entry and never reaches the
        /// caller.
        /// </summary>
        public void CancelAllQueueJobs()
        {
            try
            {
                JobLogic.Instance.CancelAllQueueJobs();
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Unlike DeleteJob, the two cleanups below share the outer try. If
        /// DeleteJobCeriTalkEntries throws, the report-index deletion is skipped and the error is
        /// logged, but res stays true because it was set before the cleanups started.
        /// </summary>
        public bool DeleteCompletedJob(long jobId, ref string errorMessage, string jobStatusId)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.DeleteCompletedJob(jobId, ref errorMessage, jobStatusId);

                // The cleanups run only after a successful delete, and jobStatusId is used only by
                // JobLogic in the delete itself.
                if (res == true)
                {
                    // delete last ceritalk report 
                    JobLogic.Instance.DeleteJobCeriTalkEntries(jobId.ToString());

                    //Delete Report Index
                    CommonService ObjCommonService = new CommonService();
                    ObjCommonService.DeleteReportIndexUsingJobId(jobId.ToString());
                }
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return res;
        }


        /// <summary>
        /// Forwards the removal to JobLogic. Any reason for refusing it comes back through
        /// errorMessage, and an exception leaves the result false.
        /// </summary>
        public bool RemoveRunningJob(long jobId, ref string errorMessage)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.RemoveRunningJob(jobId, ref errorMessage);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return res;
        }

        /// <summary>
        /// Returns null if an exception was logged. Otherwise it returns whatever JobLogic returned
        /// for that id, which may also be null.
        /// </summary>
        public JobContract GetJobInfo(long jobId)
        {
            JobContract job = null;
            try
            {
                job = JobLogic.Instance.GetJobInfo(jobId);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return job;
        }

        /// <summary>
        /// JobStatus.None is the default, so a logged exception and a status of None look the same
        /// to the caller.
        /// </summary>
        public JobStatus GetJobStatus(long jobId)
        {
            JobStatus jobStatus = JobStatus.None;

            try
            {
                jobStatus = JobLogic.Instance.GetJobStatus(jobId);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return jobStatus;
        }

        /// <summary>
        /// A plain save passes no reference job: the optional referenceJobId of SaveJobInt stays
        /// null.
        /// </summary>
        public bool SaveJob(JobContract job, ref long newJobId, ref string errorMessage)
        {
            return SaveJobInt(job, ref newJobId, ref errorMessage);
        }

        /// <summary>
        /// SaveJob and SaveJobWithCompare both go through this method, and the only difference is
        /// whether referenceJobId is null or holds a value. JobLogic fills newJobId through the ref
        /// parameter.
        /// </summary>
        private bool SaveJobInt(JobContract job, ref long newJobId, ref string errorMessage, int? referenceJobId = null)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.SaveJob(job, ref newJobId, ref errorMessage, referenceJobId);

                if (res == true)
                {
                    // On success, an Information entry records the id JobLogic assigned, so each
                    // created job can be traced in the event log.
                    EventLogger.WriteToEventLog(@"New JobId=" + newJobId.ToString() + " created", "WCF Service", EventLogEntryType.Information, Resource.EventViewerFolder);
                }
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return res;
        }

        /// <summary>
        /// The int reference id is converted implicitly to int? and handed to SaveJobInt, which
        /// passes it on to JobLogic.SaveJob.
        /// </summary>
        public bool SaveJobWithCompare(JobContract job, ref long newJobId, ref string errorMessage, int referenceJobId)
        {
            return SaveJobInt(job, ref newJobId, ref errorMessage, referenceJobId);
        }

        /// <summary>
        /// The search expression is passed through unchanged. Null comes back both when an
        /// exception was logged and when JobLogic returns null, so callers need to check for null.
        /// </summary>
        public List<JobContract> SearchJobs(string searchExpression)
        {
            List<JobContract> jobs = null;
            try
            {
                jobs = JobLogic.Instance.SearchJobs(searchExpression);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return jobs;
        }

        /// <summary>
        /// Like the other job list reads, this starts from null rather than an empty list, so a
        /// logged failure reaches the caller as null.
        /// </summary>
        public List<JobContract> GetJobs()
        {
            List<JobContract> jobs = null;
            try
            {
                jobs = JobLogic.Instance.GetJobs();
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return jobs;
        }

        /// <summary>
        /// Only the numeric status id is used to filter, and JobLogic does the filtering itself.
        /// </summary>
        public List<JobContract> GetJobsByJobStatusId(int jobStatusId)
        {
            List<JobContract> jobs = null;
            try
            {
                jobs = JobLogic.Instance.GetJobsByJobStatusId(jobStatusId);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return jobs;
        }

        /// <summary>
        /// This is a thin wrapper: null on a logged exception, otherwise JobLogic's list as it is.
        /// </summary>
        public List<JobContract> GetActiveJobs()
        {
            List<JobContract> jobs = null;
            try
            {
                jobs = JobLogic.Instance.GetActiveJobs();
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return jobs;
        }

        /// <summary>
        /// The status, sort-order, limit and tenant arguments reach JobLogic unchanged as strings
        /// and values. Nothing here checks or cleans them.
        /// </summary>
        public List<JobContract> GetJobsForDashBoard(string jobStatus, string subQuerySortOrder, string sortOrder, int limit, string userName, string userType, bool isMultiTenant)
        {
            List<JobContract> jobs = null;
            try
            {
                jobs = JobLogic.Instance.GetJobsForDashBoard(jobStatus, subQuerySortOrder, sortOrder, limit, userName, userType, isMultiTenant);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return jobs;
        }

        /// <summary>
        /// toHold is forwarded so that JobLogic decides the direction, and the user and tenant
        /// arguments limit which queued jobs are affected.
        /// </summary>
        public bool PauseAllJobsInQueue(string userName, string userType, bool isMultiTenant, bool toHold)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.PauseAllJobsInQueue(userName, userType, isMultiTenant, toHold);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return res;
        }


        /// <summary>
        /// pageNum and pageSize go to JobLogic without checks, so zero or negative values are
        /// handled, or not, there.
        /// </summary>
        public List<JobContract> GetOlderJobs(int jobStatusId, int pageNum, int pageSize)
        {
            List<JobContract> jobs = null;
            try
            {
                jobs = JobLogic.Instance.GetOlderJobs(jobStatusId, pageNum, pageSize);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return jobs;
        }

        /// <summary>
        /// totalRecords is a ref parameter that JobLogic fills with the full count for paging. If
        /// an exception is logged, it keeps whatever value it held at that point.
        /// </summary>
        public List<JobContract> GetAllCompletedJobs(long currentPage, long pageSize, long jobStatusId, ref long totalRecords)
        {
            List<JobContract> jobs = null;
            try
            {
                jobs = JobLogic.Instance.GetAllCompletedJobs(currentPage, pageSize, jobStatusId, ref totalRecords);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return jobs;
        }

        /// <summary>
        /// Unlike most methods here, this one rethrows after logging, so the client learns about
        /// the failure instead of getting null.
        /// </summary>
        public List<StreamContract> GetContainerStreams(string filePath, string imfDatabaseXmlFilePath)
        {
            List<StreamContract> streams = null;
            try
            {
                streams = JobLogic.Instance.GetContainerStreams(filePath, imfDatabaseXmlFilePath);
                // An empty stream list is logged as an error but still returned as a normal
                // result, so the caller gets an empty list and no fault.
                if (streams.Count == 0)
                    EventLogger.WriteToEventLog("File cannot be verified because it doesn’t not have any contents (Video, Audio or Text)",
                        "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
                // The new exception carries only the original message. The original type, stack
                // trace and inner exception stay in the event-log entry written just above.
                throw new Exception(ex.Message);
            }
            return streams;
        }

        /// <summary>
        /// The three ids arrive as strings. Null, "" and "0" mean 0 for the item and type filters,
        /// and anything else must parse as a 64-bit integer.
        /// </summary>
        public List<ItemContract> GetTemplateItems(string templateId, string templateItem, string itemType)
        {
            List<ItemContract> items = new List<ItemContract>();
            try
            {
                long templateItemId = 0, itemTypeId = 0;
                // Example: templateItem "15" gives 15 and "" gives 0. A value like "abc" makes
                // Convert.ToInt64 throw FormatException, which is logged, and the empty list
                // created above is returned.
                if (templateItem == null || templateItem == "" || templateItem == "0")
                {
                    templateItemId = 0;
                }
                else
                {
                    templateItemId = Convert.ToInt64(templateItem);
                }
                if (itemType == null || itemType == "" || itemType == "0")
                {
                    itemTypeId = 0;
                }
                else
                {
                    itemTypeId = Convert.ToInt64(itemType);
                }
                // templateId is not checked first: Convert.ToInt64 returns 0 for null but throws
                // FormatException for "" or non-numeric text, which ends in the same logged,
                // empty-list result.
                items = TemplateLogic.Instance.GetTemplateItems(Convert.ToInt64(templateId), templateItemId, itemTypeId);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return items;
        }

        /// <summary>
        /// Copies a profile's name, XML, id and active flag into an ItemContract. The item type id
        /// and type name are the ones supplied by the caller.
        /// </summary>
        private ItemContract FillItemContract(ProfileContract profile, int profileTypeId, string profileType)
        {
            // Convert profile into ItemContract
            ItemContract item = new ItemContract
            {
                Name = profile.Name,
                ItemType = profileType,
                ItemTypeId = profileTypeId,
                ItemText = profile.Xml,
                ItemId = profile.Id,
                IsActive = profile.IsActive
            };
            return item;
        }

        /// <summary>
        /// Same mapping as the profile overload, but for the template record itself.
        /// FillTemplateContract uses it to add the template as its own item.
        /// </summary>
        private ItemContract FillItemContract(ProfileTemplateContract template, int profileTypeId, string profileType)
        {
            // Convert template into ItemContract
            ItemContract item = new ItemContract
            {
                Name = template.Name,
                ItemType = profileType,
                ItemTypeId = profileTypeId,
                ItemText = template.Xml,
                ItemId = template.Id,
                IsActive = template.IsActive
            };
            return item;
        }

        /// <summary>
        /// Builds the TemplateContract shape that clients expect out of a ProfileTemplateContract.
        /// The template's own row becomes one item, and each linked profile that is set becomes
        /// another, keyed by its id.
        /// </summary>
        private TemplateContract FillTemplateContract(ProfileTemplateContract profileTemplate)
        {
            TemplateContract templateContract = new TemplateContract();

            // populate TemplateContract
            templateContract.Id = profileTemplate.Id;
            templateContract.IsActive = profileTemplate.IsActive;
            // UserId, IsSmart and the two time codes below are fixed values here and are not read
            // from the profile template.
            templateContract.UserId = 32;
            templateContract.IsSmart = false;
            templateContract.Name = profileTemplate.Name;

            templateContract.EndTimeCode = string.Empty;
            templateContract.StartTimeCode = string.Empty;

            templateContract.TemplateItems = new Dictionary<string, ItemContract>();
            // The template's own key is its id with a leading space, such as " 7" for Id 7, while
            // profile keys are bare ids such as "7". A profile whose id matches the template's
            // therefore gets a different key. Dictionary.Add throws ArgumentException on a
            // repeated key.
            templateContract.TemplateItems.Add(" "+profileTemplate.Id.ToString(), FillItemContract(profileTemplate, 0, "Template"));

            // Each linked profile is optional and is added only when set, with item type ids 1, 3,
            // 4 and 5. Two linked profiles that share an Id would collide in Add, and GetTemplates
            // would log the exception.
            if (profileTemplate.ProfileQcTests != null)
            {
                ProfileContract profileQcTest = profileTemplate.ProfileQcTests;
                templateContract.TemplateItems.Add(profileQcTest.Id.ToString(), FillItemContract(profileQcTest, 1, "QC Tests"));
            }
            if (profileTemplate.ProfileDefault != null)
            {
                ProfileContract profileDefault = profileTemplate.ProfileDefault;
                templateContract.TemplateItems.Add(profileDefault.Id.ToString(), FillItemContract(profileDefault, 3, "Default Conditions"));
            }

            if (profileTemplate.ProfileAudioReport != null)
            {
                ProfileContract profileAudioReporting = profileTemplate.ProfileAudioReport;
                templateContract.TemplateItems.Add(profileAudioReporting.Id.ToString(), FillItemContract(profileAudioReporting, 4, "Audio Layout & Reporting"));
            }
            if (profileTemplate.ProfileFileRead != null)
            {
                ProfileContract profileFileReadCondition = profileTemplate.ProfileFileRead;
                templateContract.TemplateItems.Add(profileFileReadCondition.Id.ToString(), FillItemContract(profileFileReadCondition, 5, "File Read Conditions"));
            }
            return templateContract;
        }

        /// <summary>
        /// Reads through Business.ProfileWorker.TemplateLogic, a different class from the
        /// unqualified TemplateLogic that the other template methods use. The result is keyed by
        /// template id as a string.
        /// </summary>
        public Dictionary<string, TemplateContract> GetTemplates(string templateId)
        {
            TemplateContract template = new TemplateContract();
            Dictionary<string, TemplateContract> templates = new Dictionary<string, TemplateContract>();

            try
            {
                // Null, "" or "0" means all templates. Each one is converted and added in the
                // order GetTemplates returns them.
                if (templateId == null || templateId == "" || templateId == "0")
                {
                    List<ProfileTemplateContract> profileTemplates = Business.ProfileWorker.TemplateLogic.Instance.GetTemplates();
                    foreach (ProfileTemplateContract profileTemplate in profileTemplates)
                    {
                        templates.Add(profileTemplate.Id.ToString(), FillTemplateContract(profileTemplate));
                    }
                }
                else
                {
                    int id = 0;
                    // Text that is not numeric, such as "x", fails TryParse and silently gives an
                    // empty dictionary, with no log entry. An id with no matching template gives
                    // the same result.
                    if (int.TryParse(templateId, out id))
                    {
                        ProfileTemplateContract profileTemplate = Business.ProfileWorker.TemplateLogic.Instance.GetTemplateById(id);
                        if (profileTemplate != null)
                        {
                            templates.Add(profileTemplate.Id.ToString(), FillTemplateContract(profileTemplate));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            // If an exception stops the loop partway, the dictionary holds only the templates
            // added before it, and that partial result is returned.
            return templates;
        }


        /// <summary>
        /// Null, "" and "0" become 0 before the call. Any other text must convert with
        /// Convert.ToInt64, and if it fails the empty list is returned after logging.
        /// </summary>
        public List<ItemTypeContract> GetItemTypes(string itemTypeId)
        {
            List<ItemTypeContract> itemTypes = new List<ItemTypeContract>();
            try
            {
                if (itemTypeId == null || itemTypeId == "" || itemTypeId == "0")
                {
                    itemTypes = TemplateLogic.Instance.GetItemTypes(0);
                }
                else
                {
                    itemTypes = TemplateLogic.Instance.GetItemTypes(Convert.ToInt64(itemTypeId));
                }
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return itemTypes;
        }

        /// <summary>
        /// Starts from an empty list, so a logged failure gives the caller an empty list rather
        /// than null.
        /// </summary>
        public List<ItemUnitContract> GetItemUnits()
        {
            List<ItemUnitContract> itemUnits = new List<ItemUnitContract>();
            try
            {
                itemUnits = TemplateLogic.Instance.GetItemUnits();
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return itemUnits;
        }

        /// <summary>
        /// The new template id comes back through the ref parameter as a string, not a number.
        /// </summary>
        public bool SaveTemplate(TemplateContract pTemplate, ref string newTemplateId, ref string errorMessage)
        {
            bool res = false;
            try
            {
                res = TemplateLogic.Instance.SaveTemplate(pTemplate, ref newTemplateId, ref errorMessage);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return res;
        }

        /// <summary>
        /// The status flag is forwarded with the id. How it affects the delete is decided in
        /// TemplateLogic.
        /// </summary>
        public bool DeleteTemplate(long templateId, bool status, ref string errorMessage)
        {
            bool res = false;
            try
            {
                res = TemplateLogic.Instance.DeleteTemplate(templateId, status, ref errorMessage);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return res;
        }

        /// <summary>
        /// The database record is removed first, and the path is passed to HotFolderProcessor only
        /// after that succeeds.
        /// </summary>
        public bool DeleteHotFolder(long hotFolderId, string hotFolderPath, ref string errorMessage)
        {
            bool res = false;
            try
            {

                res = JobLogic.Instance.DeleteHotFolder(hotFolderId, ref errorMessage);

                if (res)
                {
                    // If this step throws, res stays true and the exception is logged, so the
                    // caller sees success even though the folder's processing was not deleted.
                    HotFolderProcessor.Instance.DeleteHotFolder(hotFolderPath);
                }
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return res;
        }

        /// <summary>
        /// The queue-changed flag lives on JobLogic.Instance and not on this per-session object.
        /// This getter and the setter below read and write that one property without any locking of
        /// their own.
        /// </summary>
        public bool GetJobChangeStatus()
        {
            return JobLogic.Instance.IsQueueChanged;
        }

        public void SetJobChangeStatus(bool status)
        {
            JobLogic.Instance.IsQueueChanged = status;
        }

        /// <summary>
        /// Saves a hot folder with all of its settings and returns its id. The same id also comes
        /// back through the ref parameter hotFolderID.
        /// </summary>
        public long SaveHotFolder(ref long hotFolderID, int userId, string path, long templateID, string successPath, string errorPath, int cascaded, bool checkSubfolders, int sortMode, int priority, bool useTemplateMoveContainerLocation, bool LeaveFilesInPlace, bool foreignKeyApplied, string includeFilters, string excludeFilters, bool moveSidecarFiles, ref string errorMessage)
        {
            bool isUpdate = false;
            try
            {
                //check if path is already present
                HotFolderContract hotFolderResult = null;
                // This is a static lookup on JobLogic, not a call on JobLogic.Instance. A non-null
                // result means the path is already stored, and isUpdate is set for the steps that
                // follow.
                hotFolderResult = JobLogic.GetHotFolder(path);

                if (hotFolderResult != null)
                {
                    isUpdate = true; //update existing Hot Folder details
                }

                hotFolderID = JobLogic.Instance.SaveHotFolder(ref hotFolderID,
                    userId,
                    path,
                    templateID,
                    successPath,
                    errorPath,
                    cascaded,
                    checkSubfolders,
                    sortMode,
                    priority,
                    useTemplateMoveContainerLocation,
                    LeaveFilesInPlace,
                    foreignKeyApplied,
                    includeFilters,
                    excludeFilters,
                    moveSidecarFiles,
                    ref errorMessage);

                // An id greater than zero is treated as success, and only then are the lookup and
                // the log entry below done.
                if (hotFolderID > 0)
                {
                    if (!isUpdate)
                    {
                        //rescan for new entry
                        hotFolderResult = JobLogic.GetHotFolder(path);
                    }

                    EventLogger.WriteToEventLog("New Hot Folder created", "WCF Service", EventLogEntryType.Information, Resource.EventViewerFolder);
                }
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            // If JobLogic threw before assigning, the return value is whatever id the caller
            // passed in. For example, a new folder sent with 0 comes back as 0.
            return hotFolderID;
        }

        /// <summary>
        /// Null means either a logged exception or a null list from JobLogic.
        /// </summary>
        public List<HotFolderContract> GetHotFolders()
        {
            List<HotFolderContract> hotFolders = null;
            try
            {
                hotFolders = JobLogic.Instance.GetHotFolders();
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return hotFolders;
        }

        /// <summary>
        /// Reads through LanguagesLogic and not JobLogic, with the same catch-log-return-null
        /// handling as the job list reads.
        /// </summary>
        public List<LanguagesContract> GetLanguages()
        {
            List<LanguagesContract> languages = null;
            try
            {
                languages = LanguagesLogic.Instance.GetLanguages();
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return languages;
        }

        /// <summary>
        /// Both time codes are forwarded as strings without checking their format here.
        /// </summary>
        public bool SaveUniversalTimeCodes(string startTimeCode, string endTimeCode, ref string errorMessage)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.SaveUniversalTimeCodes(startTimeCode, endTimeCode, ref errorMessage);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return res;
        }

        /// <summary>
        /// JobLogic fills the two time codes through the ref parameters. After a logged exception,
        /// they keep whatever values they held when it was thrown.
        /// </summary>
        public bool GetUniversalTimeCodes(ref string startTimeCode, ref string endTimeCode)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.GetUniversalTimeCodes(ref startTimeCode, ref endTimeCode);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return res;
        }

        /// <summary>
        /// Every SMTP setting is forwarded as given, including the password and a port number kept
        /// as a string. The two byte values are passed through unchanged.
        /// </summary>
        public bool SaveSMTPInfo(string serverIPAddress, string fromEmailId, string portNumber, byte authenticationType, string emailUser, string emailPassword, byte connectionType, string emailSubjectFormat, ref string errorMessage)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.SaveSMTPInfo(serverIPAddress, fromEmailId, portNumber, authenticationType, emailUser, emailPassword, connectionType, emailSubjectFormat, ref errorMessage);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return res;
        }

        /// <summary>
        /// The eight settings come back through ref parameters. A false result may leave them
        /// partly filled if JobLogic had started writing them before it failed.
        /// </summary>
        public bool GetSMTPInfo(ref string serverIPAddress, ref string fromEmailId, ref string portNumber, ref byte authenticationType, ref string emailUser, ref string emailPassword, ref byte connectionType, ref string emailSubjectFormat)
        {
            bool res = false;
            try
            {
                res = JobLogic.Instance.GetSMTPInfo(ref serverIPAddress, ref fromEmailId, ref portNumber, ref authenticationType, ref emailUser, ref emailPassword, ref connectionType, ref emailSubjectFormat);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return res;
        }
        /// <summary>
        /// No try/catch here: JobLogic reports failure through the bool and the error string, and
        /// an exception reaches the caller as a fault.
        /// </summary>
        public bool GetFiles(string path, ref Dictionary<string, bool> files, ref string error)
        {
            return JobLogic.Instance.GetFiles(path, ref files, ref error);
        }

        /// <summary>
        /// Turns JobLogic's map of entry name to is-folder flag into a list of BrowseFileContract.
        /// When the listing fails, the list stays empty and the reason is left in error.
        /// </summary>
        public List<BrowseFileContract> GetFileList(string path, ref string error)
        {
            List<BrowseFileContract> g = new List<BrowseFileContract>();

            Dictionary<string, bool> files = new Dictionary<string, bool>();

            bool res = JobLogic.Instance.GetFiles(path, ref files, ref error);
            if (res)
            {
                foreach (KeyValuePair<string, bool> f in files)
                {
                    BrowseFileContract file = new BrowseFileContract();
                    file.Name = f.Key;
                    file.IsFolder = f.Value;
                    g.Add(file);
                }
            }
            return g;
        }

        /// <summary>
        /// Each call lists the whole path again through GetFileList and then cuts out one page of
        /// 12500 entries. The error text from the listing is discarded here.
        /// </summary>
        public List<BrowseFileContract> GetFileListPaged(string path, int pageIndex, ref int fileCountRemaining)
        {
            string error = "";

            List<BrowseFileContract> files = this.GetFileList(path, ref error);
            
            // fileCountRemaining counts entries from the start of this page onward. For example,
            // with 30000 entries and pageIndex 1, it is 17500 and the page returned holds entries
            // 12500 to 24999. With pageIndex 2, it is 5000.
            fileCountRemaining = files.Count - (pageIndex * 12500);

            //pageIndex is 0 at the start.
            return files.Skip(pageIndex * 12500).Take(12500).ToList();
        }
        #endregion
        /// <summary>
        /// This and GetLatestJobs have no try/catch, so JobLogic exceptions fault the call.
        /// </summary>
        public List<int> GetIDsByPath(string path)
        {
            return JobLogic.Instance.GetIDsByPath(path);
        }
        public Dictionary<int, string> GetLatestJobs(int count)
        {
            return JobLogic.Instance.GetLatestJobs(count);
        }
        #region FilePathCredentials

        #region SLP

        /// <summary>
        /// The SLP, S3 and CIFS groups below each offer delete, list, get-by-id and save
        /// operations. All of them forward directly to JobLogic with no try/catch, and each save
        /// returns the new id through a ref int.
        /// </summary>
        public bool DeleteFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return JobLogic.Instance.DeleteFilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        public List<FilePathCredentialContract> GetFilePathCredentials()
        {
            return JobLogic.Instance.GetFilePathCredentials();
        }

        public FilePathCredentialContract GetFilePathCredentialsById(int filePathCredentialId)
        {
            return JobLogic.Instance.GetFilePathCredentialsById(filePathCredentialId);
        }

        public bool SaveFilePathCredentials(FilePathCredentialContract filePathCredential,
            ref int newFilePathCredentialId, ref string errorMessage)
        {
            return JobLogic.Instance.SaveFilePathCredentials(filePathCredential,
                ref newFilePathCredentialId, ref errorMessage);
        }

        #endregion

        #region S3
        /// <summary>
        /// S3 credentials use their own contract type and JobLogic methods, separate from the SLP
        /// and CIFS ones.
        /// </summary>
        public bool DeleteS3FilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return JobLogic.Instance.DeleteS3FilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        public List<S3FilePathCredentialContract> GetS3FilePathCredentials()
        {
            return JobLogic.Instance.GetS3FilePathCredentials();
        }

        public S3FilePathCredentialContract GetS3FilePathCredentialsById(int filePathCredentialId)
        {
            return JobLogic.Instance.GetS3FilePathCredentialsById(filePathCredentialId);
        }

        public bool SaveS3FilePathCredentials(S3FilePathCredentialContract filePathCredential,
            ref int newFilePathCredentialId, ref string errorMessage)
        {
            return JobLogic.Instance.SaveS3FilePathCredentials(filePathCredential,
                ref newFilePathCredentialId, ref errorMessage);
        }
        #endregion

        #region CIFS
        /// <summary>
        /// CIFS credentials follow the same four-operation pattern as the other two groups.
        /// </summary>
        public bool DeleteCifsFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return JobLogic.Instance.DeleteCifsFilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        public List<CifsFilePathCredentialContract> GetCifsFilePathCredentials()
        {
            return JobLogic.Instance.GetCifsFilePathCredentials();
        }

        public CifsFilePathCredentialContract GetCifsFilePathCredentialsById(int filePathCredentialId)
        {
            return JobLogic.Instance.GetCifsFilePathCredentialsById(filePathCredentialId);
        }

        public bool SaveCifsFilePathCredentials(CifsFilePathCredentialContract filePathCredential,
            ref int newFilePathCredentialId, ref string errorMessage)
        {
            return JobLogic.Instance.SaveCifsFilePathCredentials(filePathCredential,
                ref newFilePathCredentialId, ref errorMessage);
        }
        #endregion

        #endregion

        #region DXW Configuration

        # region DXW Configuration Entries
        /// <summary>
        /// The DXW methods also forward with no try/catch, so failures reach the client as faults
        /// and not as false or null.
        /// </summary>
        public List<DXWConfigurationContract> GetDXWConfigurations()
        {
            return JobLogic.Instance.GetDXWConfigurations();
        }

        public List<DXWFileContract> GetDXWFileEntries()
        {
            return JobLogic.Instance.GetDXWFileEntries();
        }

        /// <summary>
        /// Adding calls JobLogic.AddOrEditDXWConfiguration, while updating below calls
        /// UpdateDXWConfiguration.
        /// </summary>
        public bool AddDXWConfiguration(DXWConfigurationContract dXWConfigurationContract)
        {
            return JobLogic.Instance.AddOrEditDXWConfiguration(dXWConfigurationContract);
        }

        public bool UpdateDXWConfiguration(DXWConfigurationContract dXWConfigurationContract)
        {
            return JobLogic.Instance.UpdateDXWConfiguration(dXWConfigurationContract);
        }

        public bool DeleteDXWConfiguration(long dXWConfigId)
        {
            return JobLogic.Instance.DeleteDXWConfiguration(dXWConfigId);
        }
        # endregion

        # region DXW Configuration FilePathEntries
        /// <summary>
        /// File entries are added, updated and deleted separately from their configurations, and
        /// each is deleted by its own id.
        /// </summary>
        public bool AddDXWFileEntry(DXWFileContract dxwFileContract)
        {
            return JobLogic.Instance.AddDXWFileEntry(dxwFileContract);
        }

        public bool UpdateDXWFileEntry(DXWFileContract dxwFileContract)
        {
            return JobLogic.Instance.UpdateDXWFileEntry(dxwFileContract);
        }

        public bool DeleteDXWFileEntry(long dxwFileContractId)
        {
            return JobLogic.Instance.DeleteDXWFileEntry(dxwFileContractId);
        }

        /// <summary>
        /// Takes an int id, while DeleteDXWConfiguration takes a long.
        /// </summary>
        public DXWConfigurationContract GetDXWConfigurationForId(int dxwConfigId)
        {
            return JobLogic.Instance.GetDXWConfigurationForId(dxwConfigId);
        }
        # endregion
        #endregion

        #region Pagination Search
        
        /// <summary>
        /// The filter, user and tenant arguments go to JobLogic unchanged. Null comes back if an
        /// exception was logged.
        /// </summary>
        public SearchResultContract SearchJobsWithPagination(SearchFilterContract searchFilter, string userName, string userType, bool isMultiTenant)
        {
            SearchResultContract jobs = null;
            try
            {
                jobs = JobLogic.Instance.SearchJobsWithPagination(searchFilter, userName, userType, isMultiTenant);
            }
            catch (Exception ex)
            {
                string exMessage = ex.ToString();
                if (ex.InnerException != null)
                {
                    exMessage = exMessage + " " + ex.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(exMessage, "WCF Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return jobs;
            
        }
        #endregion
       


    }
}
