/*
 * Loads job records from the master database through JobProcess and turns each DataRow into a
 * JobContract carrying status, template and, for some queries, stream data. The public entry
 * points fetch a DataSet for a plain list, a dashboard status view, a free-text search or a paged
 * filtered search. Each hands the DataSet to a row-filling path: FillJobCollection groups several
 * rows per job into one contract with one stream per row, FillSearchedJobCollection makes one
 * contract per row without streams, and SearchJobs builds contracts inline. FillJobData is shared
 * by both helpers and prefers the live status held by JobQueueProcess over the stored one. The
 * dashboard, paged search and pause methods share one rule that turns user name, user type and
 * multi-tenancy into an optional owner filter. PauseAllJobsInQueue raises the shared
 * JobQueueProcess.IsStopProcessing flag around a bulk status update and restarts the queue when
 * the update succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.MasterController.Data.ProfileProvider;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.UserWorker;
using System.Diagnostics;
using System.Xml;
using IXMEBEX.Aurora.MasterController.Mediators;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    public partial class JobLogic
    {
        /// <summary>
        /// Method to fetch information about all jobs in the master database by applying search filter in the database
        /// </summary>
        public List<JobContract> SearchJobs(string SearchExpresion)
        {
            // The list starts empty and is returned empty when the query yields no DataSet, no
            // table or no rows.
            List<JobContract> jobCollection = new List<JobContract>();
            try
            {
                // SearchExpresion is passed unchanged to the data layer, and each row of the first
                // table becomes one contract.
                DataSet dsJobs = JobProcess.Instance.SearchJobs(SearchExpresion);
                if (dsJobs != null && dsJobs.Tables.Count > 0 && dsJobs.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsJobs.Tables[0].Rows)
                    {
                        JobContract jc = new JobContract();
                        // Every column is checked with checkStringValue before conversion, so a
                        // value it rejects leaves the contract's default in place. A value that
                        // passes but cannot be converted makes Convert throw, which aborts the
                        // whole search.
                        if (CommonUtility.checkStringValue(dr["lJobId"].ToString()))
                        {
                            jc.JobId = Convert.ToInt64(dr["lJobId"].ToString());
                        }

                        // The queue entry is looked up by JobId, so JobId has to be filled first.
                        // If the row gave no usable id, the lookup uses the contract's default id.
                        QueueJobContract queueContract = JobQueueProcess.Instance.GetQueueJobContract(jc.JobId);
                        // A live, undeleted queue entry holds the current status and wins over the
                        // stored lJobStatusId. A deleted or absent entry falls back to the row
                        // value.
                        if ((queueContract != null) && (!queueContract.IsDeleted))
                        {
                            int qJobStatusId = queueContract.JobStatusId;
                            jc.JobStatusId = qJobStatusId;
                        }
                        else
                        {
                            if (CommonUtility.checkStringValue(dr["lJobStatusId"].ToString()))
                            {
                                jc.JobStatusId = Convert.ToInt16(dr["lJobStatusId"].ToString());
                            }
                        }

                    // Unlike FillJobData, this inline mapping reads no template name, user name or
                    // optional columns, so those contract fields keep their defaults in search
                    // results.
                    if (CommonUtility.checkStringValue(dr["tJobCode"].ToString()))
                    {
                        jc.JobCode = dr["tJobCode"].ToString();
                    }
                    if (CommonUtility.checkStringValue(dr["lTemplateId"].ToString()))
                    {
                        jc.TemplateId = Convert.ToInt64(dr["lTemplateId"].ToString());
                    }
                    if (CommonUtility.checkStringValue(dr["lUserId"].ToString()))
                    {
                        jc.UserId = Convert.ToInt64(dr["lUserId"].ToString());
                    }
                    if (CommonUtility.checkStringValue(dr["tContainerPath"].ToString()))
                    {
                        jc.ContainerPath = dr["tContainerPath"].ToString();
                    }
                    if (CommonUtility.checkStringValue(dr["tContainerName"].ToString()))
                    {
                        jc.ContainerName = dr["tContainerName"].ToString();
                    }
                    if (CommonUtility.checkStringValue(dr["tReportFolder"].ToString()))
                    {
                        jc.ReportFolder = dr["tReportFolder"].ToString();
                    }

                    if (CommonUtility.checkStringValue(dr["lSortOrder"].ToString()))
                    {
                        jc.SortOrder = Convert.ToInt64(dr["lSortOrder"].ToString());
                    }
                    // Dates are converted from the column's string form, so they are parsed with
                    // the current culture's rules.
                    if (CommonUtility.checkStringValue(dr["dJobAdded"].ToString()))
                    {
                        jc.JobAdded = Convert.ToDateTime(dr["dJobAdded"].ToString());
                    }
                    if (CommonUtility.checkStringValue(dr["dLastModified"].ToString()))
                    {
                        jc.LastModified = Convert.ToDateTime(dr["dLastModified"].ToString());
                    }
                    if (CommonUtility.checkStringValue(dr["dProcessStart"].ToString()))
                    {
                        jc.ProcessStart = Convert.ToDateTime(dr["dProcessStart"].ToString());
                    }
                    if (CommonUtility.checkStringValue(dr["dProcessEnd"].ToString()))
                    {
                        jc.ProcessEnd = Convert.ToDateTime(dr["dProcessEnd"].ToString());
                    }

                    if (CommonUtility.checkStringValue(dr["bIsOnHold"].ToString()))
                    {
                        jc.IsOnHold = Convert.ToBoolean(dr["bIsOnHold"].ToString());
                    }
                    if (CommonUtility.checkStringValue(dr["lErrorCount"].ToString()))
                    {
                        jc.ErrorCount = Convert.ToInt64(dr["lErrorCount"].ToString());
                    }
                    if (CommonUtility.checkStringValue(dr["lWarningCount"].ToString()))
                    {
                        jc.WarningCount = Convert.ToInt64(dr["lWarningCount"].ToString());
                    }
                    if (CommonUtility.checkStringValue(dr["lMaxTryCount"].ToString()))
                    {
                        jc.MaxTryCount = Convert.ToInt16(dr["lMaxTryCount"].ToString());
                    }

                    // Streams come from a separate GetJobStreams call for each job rather than
                    // from this row, so each returned row costs an extra lookup.
                    jc.JobStreams = GetJobStreams(jc.JobId);

                    // ProfileTemplateId is read without a Columns.Contains guard, so the search
                    // result must include this column or the indexer throws.
                    if (CommonUtility.checkStringValue(dr["ProfileTemplateId"].ToString()))
                    {
                        jc.ProfileTemplateId = Convert.ToInt32(dr["ProfileTemplateId"].ToString());
                    }

                    // Template choice: when checkLongValue accepts TemplateId, the regular
                    // template store is used. Only otherwise is ProfileTemplateId used to build a
                    // template from a profile template.
                    if (CommonUtility.checkLongValue(jc.TemplateId))
                    {
                        var temp = TemplateLogic.Instance.GetTemplates(jc.TemplateId);
                        // GetTemplates returns a dictionary keyed by the id as a string. If the id
                        // is absent, JobTemplateContract stays unset.
                        if (temp.ContainsKey(jc.TemplateId.ToString()))
                        {
                            jc.JobTemplateContract = temp[jc.TemplateId.ToString()];
                        }
                    }
                    else if (CommonUtility.checkLongValue(jc.ProfileTemplateId))
                    {
                        var profileTemplate = TemplateProcess.Instance.GetTemplateById(jc.ProfileTemplateId);
                        if (profileTemplate != null)
                        {
                            // The built template is never smart and has no items. A null bIsActive
                            // counts as inactive, and the owner is the job's UserId narrowed to
                            // int, so an id beyond Int32 range throws.
                            TemplateContract template = new TemplateContract()
                            {
                                Id = profileTemplate.Id,
                                IsActive = profileTemplate.bIsActive ?? false,
                                IsSmart = false,
                                Name = profileTemplate.Name,
                                UserId = Convert.ToInt32(jc.UserId),
                                TemplateItems = new Dictionary<string, ItemContract>()
                            };

                            // Without a ProfileDefault, the pass and fail move locations stay
                            // null.
                            if (profileTemplate.ProfileDefault != null)
                            {
                                string profileDefault = profileTemplate.ProfileDefault.Xml;
                                XmlDocument xmlDocument = new XmlDocument();
                                // LoadXml throws on malformed XML, and that exception propagates
                                // out of SearchJobs.
                                xmlDocument.LoadXml(profileDefault);
                                // The "//" XPath matches the first element with that name anywhere
                                // in the document. The null-conditional leaves the location null
                                // when the element is missing.
                                template.FailMoveContainerLocation = xmlDocument.SelectSingleNode("//TemplateTestsFailedMoveLocation")?.InnerText;
                                template.PassMoveContainerLocation = xmlDocument.SelectSingleNode("//TemplateTestsPassedMoveLocation")?.InnerText;
                            }

                            jc.JobTemplateContract = template;
                        }
                    }

                    jobCollection.Add(jc);
                }
                }
            }
            catch
            {
                // Failures are rethrown with their original stack, so callers see data-layer and
                // conversion exceptions directly.
                throw;
            }
            return jobCollection;
        }

        /// <summary>
        /// For seaching Jobs, unlike FillJobCollection(), it fills no streams
        /// </summary>
        private void FillSearchedJobCollection(List<JobContract> jobCollection, DataSet dsResult)
        {
            // Each row becomes its own contract. Unlike FillJobCollection, rows that share a job
            // id are not merged and get no streams.
            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drRow in dsResult.Tables[0].Rows)
                {
                    // A result without lJobId is treated as an error payload: its error column,
                    // when present, is logged and the loop stops at the first row, leaving the
                    // list empty.
                    if (!dsResult.Tables[0].Columns.Contains("lJobId"))
                    {
                        if (dsResult.Tables[0].Columns.Contains("error") && drRow["error"] != null)
                        {
                            EventLogger.WriteToEventLog("Error while searching jobs: " + drRow["error"].ToString(), "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                        break;
                    }

                    // lJobId is parsed outside the try, so an id that cannot be parsed escapes to
                    // the caller instead of being logged.
                    long jobId = Convert.ToInt64(drRow["lJobId"].ToString());

                    var jobContract = new JobContract();
                    jobContract.JobId = jobId;

                    // A row whose fields fail to convert is logged and skipped, so the list can
                    // hold fewer contracts than the result had rows.
                    try
                    {
                        FillJobData(jobContract, drRow);

                        // The template contract is built from columns of the same row, not from a
                        // separate template lookup.
                        jobContract.JobTemplateContract = new TemplateContract();
                        TemplateLogic.FillProfileTemplateContract(jobContract.JobTemplateContract, drRow);
                        jobCollection.Add(jobContract);
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteToEventLog(ex.Message, "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }
            }
        }

        public List<JobContract> GetJobs()
        {
            List<JobContract> jobCollection = new List<JobContract>();
            try
            {
                // The result is expected to hold one row per job stream, which FillJobCollection
                // groups by job.
                DataSet dsJobs = JobProcess.Instance.GetJobs();
                FillJobCollection(jobCollection, dsJobs);
            }
            catch
            {
                throw;
            }
            return jobCollection;
        }

        private void FillJobCollection(List<JobContract> jobCollection, DataSet dsResult)
        {
            if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow drRow in dsResult.Tables[0].Rows)
                {
                    // Rows repeat a job once per stream. Find looks for a contract already built
                    // for this id, scanning the list once for every row.
                    long jobId = Convert.ToInt64(drRow["lJobId"].ToString());
                    var jobContract = jobCollection.Find(jk => jk.JobId == jobId);
                    if (jobContract == null)
                    {
                        jobContract = new JobContract();
                        jobContract.JobId = jobId;
                        // The stream list is created before filling so that every row of this job
                        // can append to it.
                        jobContract.JobStreams = new List<StreamContract>();

                        // If filling fails, the contract is never added, so a later row with the
                        // same id tries to build it again.
                        try
                        {
                            FillJobData(jobContract, drRow);

                            jobContract.JobTemplateContract = new TemplateContract();
                            TemplateLogic.FillProfileTemplateContract(jobContract.JobTemplateContract, drRow);
                            jobCollection.Add(jobContract);
                        }
                        catch (Exception ex)
                        {
                            EventLogger.WriteToEventLog(ex.Message, "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                    }
                    // Every row contributes one stream, whether or not it started a new job. For
                    // example, three rows with lJobId 7 yield one contract holding three streams.
                    jobContract.JobStreams.Add(GetJobStream(drRow));
                }
            }
        }

        /// <summary>
        /// Wraps FillStreamContract so the stream columns of a row become a fresh StreamContract.
        /// </summary>
        private StreamContract GetJobStream(DataRow drRow)
        {
            StreamContract streamContract = new StreamContract();
            FillStreamContract(streamContract, drRow);
            return streamContract;
        }
        private static void FillJobData(JobContract jc, DataRow dr)
        {
            // Same precedence as in SearchJobs: an undeleted queue entry supplies the status, and
            // otherwise lJobStatusId from the row is used.
            var queueContract = JobQueueProcess.Instance.GetQueueJobContract(jc.JobId);
            if ((queueContract != null) && (!queueContract.IsDeleted))
            {
                jc.JobStatusId = queueContract.JobStatusId;
            }
            else
            {
                if (CommonUtility.checkStringValue(dr["lJobStatusId"].ToString()))
                {
                    jc.JobStatusId = Convert.ToInt16(dr["lJobStatusId"].ToString());
                }
            }

            if (CommonUtility.checkStringValue(dr["tJobCode"].ToString()))
            {
                jc.JobCode = dr["tJobCode"].ToString();
            }
            // Columns read here without a Columns.Contains check must exist in every result passed
            // in. A missing one makes the DataRow indexer throw ArgumentException, which both
            // collection fillers log before skipping the row.
            if (CommonUtility.checkStringValue(dr["lTemplateId"].ToString()))
            {
                jc.TemplateId = Convert.ToInt64(dr["lTemplateId"].ToString());
            }

            //tTemplateName and pTemplateName difference(pTemplateName= profile template name and tTemplateName is template table template name ) and displaying template name based on the conditions
            if (CommonUtility.checkStringValue(dr["tTemplateName"].ToString()))
            {
                jc.TemplateName = dr["tTemplateName"].ToString();
            }
            try
            {
                // pTemplateName is read after tTemplateName, so the profile name wins when both
                // have values. When pTemplateName is absent, the indexer throws, the empty catch
                // swallows it, and the tTemplateName value stays.
                if (CommonUtility.checkStringValue(dr["pTemplateName"].ToString()))
                {
                    jc.TemplateName = dr["pTemplateName"].ToString();
                }
            }
            catch (Exception)
            {
                // across the application their using pTemplateName and tTemplateName so added exception so that it avoids the
                // column missing exception it might come in future(because this condition has been used across the code)
            }

            if (CommonUtility.checkStringValue(dr["lUserId"].ToString()))
            {
                jc.UserId = Convert.ToInt64(dr["lUserId"].ToString());
            }
            if (CommonUtility.checkStringValue(dr["tContainerPath"].ToString()))
            {
                jc.ContainerPath = dr["tContainerPath"].ToString();
            }
            if (CommonUtility.checkStringValue(dr["tContainerName"].ToString()))
            {
                jc.ContainerName = dr["tContainerName"].ToString();
            }
            if (CommonUtility.checkStringValue(dr["tReportFolder"].ToString()))
            {
                jc.ReportFolder = dr["tReportFolder"].ToString();
            }

            if (CommonUtility.checkStringValue(dr["lSortOrder"].ToString()))
            {
                jc.SortOrder = Convert.ToInt64(dr["lSortOrder"].ToString());
            }
            if (CommonUtility.checkStringValue(dr["dJobAdded"].ToString()))
            {
                jc.JobAdded = Convert.ToDateTime(dr["dJobAdded"].ToString());
            }
            if (CommonUtility.checkStringValue(dr["dLastModified"].ToString()))
            {
                jc.LastModified = Convert.ToDateTime(dr["dLastModified"].ToString());
            }
            if (CommonUtility.checkStringValue(dr["dProcessStart"].ToString()))
            {
                jc.ProcessStart = Convert.ToDateTime(dr["dProcessStart"].ToString());
            }
            if (CommonUtility.checkStringValue(dr["dProcessEnd"].ToString()))
            {
                jc.ProcessEnd = Convert.ToDateTime(dr["dProcessEnd"].ToString());
            }

            if (CommonUtility.checkStringValue(dr["bIsOnHold"].ToString()))
            {
                jc.IsOnHold = Convert.ToBoolean(dr["bIsOnHold"].ToString());
            }
            if (CommonUtility.checkStringValue(dr["lErrorCount"].ToString()))
            {
                jc.ErrorCount = Convert.ToInt64(dr["lErrorCount"].ToString());
            }
            if (CommonUtility.checkStringValue(dr["lWarningCount"].ToString()))
            {
                jc.WarningCount = Convert.ToInt64(dr["lWarningCount"].ToString());
            }
            if (CommonUtility.checkStringValue(dr["lMaxTryCount"].ToString()))
            {
                jc.MaxTryCount = Convert.ToInt16(dr["lMaxTryCount"].ToString());
            }
            // tUserName, IsGenerateTemplate and bisxjcf are required columns here, although
            // SearchJobs never reads them.
            if (CommonUtility.checkStringValue(dr["tUserName"].ToString()))
            {
                jc.UserName = dr["tUserName"].ToString();
            }
            if (CommonUtility.checkStringValue(dr["IsGenerateTemplate"].ToString()))
            {
                jc.IsGenerateTemplate = Convert.ToBoolean(dr["IsGenerateTemplate"].ToString());
            }
            // The bisxjcf column maps to the xJCF property.
            if (CommonUtility.checkStringValue(dr["bisxjcf"].ToString()))
            {
                jc.xJCF = Convert.ToBoolean(dr["bisxjcf"].ToString());
            }

            // From here on each column is optional: Columns.Contains guards the read, so queries
            // that omit a column leave the contract default.
            if (dr.Table.Columns.Contains("IsMD5HashProcessed"))
            {
                if (CommonUtility.checkStringValue(dr["IsMD5HashProcessed"].ToString()))
                {
                    jc.IsMD5HashProcessed = Convert.ToBoolean(dr["IsMD5HashProcessed"].ToString());
                }
            }

            if (dr.Table.Columns.Contains("JobPriority"))
            {
                if (CommonUtility.checkStringValue(dr["JobPriority"].ToString()))
                {
                    jc.JobPriority = Convert.ToInt32(dr["JobPriority"].ToString());
                }
            }

            // ContainerMoveDestination and ContainerMoveReason are copied as text, without
            // conversion.
            if (dr.Table.Columns.Contains("ContainerMoveDestination"))
            {
                if (CommonUtility.checkStringValue(dr["ContainerMoveDestination"].ToString()))
                {
                    jc.ContainerMoveDestination = (dr["ContainerMoveDestination"].ToString());
                }
            }
            if(dr.Table.Columns.Contains("ContainerMoveReason"))
            {
                if (CommonUtility.checkStringValue(dr["ContainerMoveReason"].ToString()))
                {
                    jc.ContainerMoveReason = (dr["ContainerMoveReason"].ToString());
                }
            }

            if (dr.Table.Columns.Contains("lFileReadProfileId"))
            {
                if (CommonUtility.checkStringValue(dr["lFileReadProfileId"].ToString()))
                {
                    jc.FileReadProfileID = (Convert.ToInt64(dr["lFileReadProfileId"].ToString()));
                }
            }

            if (dr.Table.Columns.Contains("ProfileTemplateId"))
            {
                if (CommonUtility.checkStringValue(dr["ProfileTemplateId"].ToString()))
                {
                    // ProfileTemplateId is narrowed to int, so a value beyond Int32 range makes
                    // Convert throw.
                    jc.ProfileTemplateId = Convert.ToInt32(dr["ProfileTemplateId"].ToString());
                }
            }

            if (dr.Table.Columns.Contains("isSmart"))
            {
                if (CommonUtility.checkStringValue(dr["isSmart"].ToString()))
                {
                    // The isSmart column is stored on the job as HasSmartTemplate.
                    jc.HasSmartTemplate = Convert.ToBoolean(dr["isSmart"].ToString());
                }
            }

            // ProcessingVU is the last optional column. Any column not listed in this method is
            // ignored.
            if (dr.Table.Columns.Contains("ProcessingVU"))
            {
                if (CommonUtility.checkStringValue(dr["ProcessingVU"].ToString()))
                {
                    jc.ProcessingVU = dr["ProcessingVU"].ToString();
                }
            }

        }


        /// <summary>
        /// Method to fetch information about all active jobs in the master database
        /// </summary>
        public List<JobContract> GetActiveJobs()
        {
            List<JobContract> jobCollection;
            try
            {
                // Conversion of these rows goes to GetJobCollection rather than to the fill
                // helpers in this file.
                DataSet dsResult = JobProcess.Instance.GetActiveJobs();
                jobCollection = GetJobCollection(dsResult);
            }
            catch
            {
                throw;
            }
            return jobCollection;
        }

        //use of this data handler for getting active job with their streams also.
        public List<JobContract> GetJobsForDashBoard(string jobStatus, string subQuerySortOrder, string sortOrder, int limit, string userName, string userType, bool isMultiTenant)
        {
            // jobStatus is compared with the numeric text of JobStatus values, so any other value
            // returns an empty list.
            List<JobContract> jobCollection = new List<JobContract>();

            // ToString("d") formats each enum member as its integer value, which is the text the
            // caller's jobStatus must match.
            string running = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CurrentlyInProcess.ToString("d");
            string queue = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.NextInQueue.ToString("d");
            string completeStatus = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteNoErrorsOrWarnings.ToString("d");
            string completeWithError = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteWithErrors.ToString("d");
            string stopped = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.AbortedUser.ToString("d");
            string failed = IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.AbortedApplication.ToString("d");
            string adminusername = "admin";
            string supername = "superuser";
            try
            {
                string name = null;

                // Owner filter: in multi-tenant mode any non-null userName is used. Otherwise the
                // admin and superuser types, compared case-insensitively, get null and other types
                // use their own name. With a null userName, or a null userType outside
                // multi-tenancy, name stays null and no name is passed down.
                if (isMultiTenant && userName != null)
                {
                    name = userName;
                }
                else if (userName != null && userType != null)
                {
                    if ((adminusername.Equals(userType.ToLower(), StringComparison.OrdinalIgnoreCase))
                    || (supername.Equals(userType.ToLower(), StringComparison.OrdinalIgnoreCase)))
                    {
                        name = null;
                    }
                    else
                    {
                        name = userName;
                    }
                }

                #region Running Jobs

                if (running.Equals(jobStatus, StringComparison.OrdinalIgnoreCase))
                {
                    // Running jobs are fetched without subQuerySortOrder or limit, unlike the
                    // queue and finished branches.
                    DataSet dsResult = JobProcess.Instance.GetJobsInProcess(name, sortOrder);
                    FillJobCollection(jobCollection, dsResult);
                }
                #endregion
                #region Queue Jobs

                else if (queue.Equals(jobStatus, StringComparison.OrdinalIgnoreCase))
                {
                    // Queued jobs honour both sort orders and the row limit from the caller.
                    DataSet dsResult = JobProcess.Instance.GetJobsInQueue(name, subQuerySortOrder, sortOrder, limit);
                    FillJobCollection(jobCollection, dsResult);
                }
                #endregion
                #region Complete Jobs
                else if (completeStatus.Equals(jobStatus, StringComparison.OrdinalIgnoreCase)
                    || (completeWithError.Equals(jobStatus, StringComparison.OrdinalIgnoreCase))
                    || (stopped.Equals(jobStatus, StringComparison.OrdinalIgnoreCase))
                    || (failed.Equals(jobStatus, StringComparison.OrdinalIgnoreCase)))
                {

                    // The four finished states share one query, told apart by the numeric state
                    // that is passed.
                    int state = 3;

                    // Because jobStatus matched one of the numeric status strings, parsing yields
                    // that status, and 3 is kept only as the fallback when parsing fails.
                    bool okState = int.TryParse(jobStatus, out state);

                    if (!okState)
                    {
                        state = 3;
                    }

                    // The list is filled by FillJobCollection, so each finished job comes back
                    // with its streams grouped.
                    DataSet dsResult = JobProcess.Instance.GetJobsInCompleteState(state, name, subQuerySortOrder, sortOrder, limit);
                    FillJobCollection(jobCollection, dsResult);
                }
                #endregion

            }
            catch
            {
                throw;
            }

            // Container paths are rewritten outside the first try. An exception here stops the
            // loop silently, and the list is returned with the remaining items unchanged.
            try
            {
                foreach (var item in jobCollection)
                {
                    var origPath = item.ContainerPath;
                    // Only FTP and HTTP paths are rewritten, and paths of any other kind pass
                    // through as stored.
                    if (PathExtensions.IsFtp(origPath) || PathExtensions.IsHttp(origPath))
                    {
                        if (PathExtensions.IsPresignedUrl(origPath))
                        {
                            try
                            {
                                var pathUri = new Uri(origPath);
                                var segments = pathUri.Segments;
                                var lastSeg = segments[segments.Length - 1];
                                item.ContainerName = lastSeg;
                                var path = pathUri.Scheme + "://" + pathUri.Authority + pathUri.AbsolutePath;
                                item.ContainerPath = path.Remove(path.Length - lastSeg.Length);
                            }
                            catch (Exception) { EventLogger.WriteToEventLog("Error while parsing PresignedUrl " + origPath, "Master Controller GetJobsForDashBoard", EventLogEntryType.Error, Resource.EventViewerFolder); }
                        }
                        else
                        {
                            var firstIndex = origPath.IndexOf("//");
                            var startString = origPath.Substring(0, firstIndex + 2);
                            var remString = origPath.Substring(firstIndex + 2);
                            var secondIndex = remString.IndexOf("@");
                            var subRemString = secondIndex == -1 ? string.Empty : remString.Substring(0, secondIndex);
                            var thirdIndex = subRemString.IndexOf(":");
                            if (thirdIndex != -1 && secondIndex != -1)
                            {
                                origPath = startString + remString.Substring(secondIndex + 1);
                                item.ContainerPath = origPath;
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {

            }

            // The contracts in the list have been changed in place, so the caller gets the
            // rewritten paths.
            return jobCollection;
        }

        public bool PauseAllJobsInQueue(string userName, string userType, bool isMultiTenant, bool toHold)
        {
            // isUpdated stays false unless the data layer reports success.
            bool isUpdated = false;
            string adminusername = "admin";
            string supername = "superuser";

            try
            {
                try
                {
                    // Same owner rule as GetJobsForDashBoard: admin and superuser types outside
                    // multi-tenancy act on every user's queue.
                    string name = null;

                    if (isMultiTenant && userName != null)
                    {
                        name = userName;
                    }
                    else if (userName != null && userType != null)
                    {
                        if ((adminusername.Equals(userType.ToLower(), StringComparison.OrdinalIgnoreCase))
                        || (supername.Equals(userType.ToLower(), StringComparison.OrdinalIgnoreCase)))
                        {
                            name = null;
                        }
                        else
                        {
                            name = userName;
                        }
                    }

                    // -1 is passed when name is null. Otherwise the id comes from UserLogic by
                    // name and type.
                    int userId = -1;
                    if (name != null)
                    {
                        userId = UserWorker.UserLogic.Instance.GetUserId(name, userType);
                    }

                    // Raises the shared stop flag for the length of the bulk update. The finally
                    // block lowers it again whether the update succeeds, fails or throws.
                    JobQueueProcess.IsStopProcessing = true;

                    string errorMsg = string.Empty;
                    // toHold is forwarded to the data layer, which can report a message through
                    // errorMsg.
                    isUpdated = JobProcess.Instance.UpdateAllQueueJobsStatus(userId, toHold, ref errorMsg);


                    // Only after a successful update is the queue process started and
                    // IsQueueChanged raised on the shared Instance.
                    if (isUpdated)
                    {
                        JobQueueProcess.Instance.StartQueueProcess();
                        JobLogic.Instance.IsQueueChanged = true;
                    }
                }
                catch (Exception)
                {
                    // Exceptions are logged with a blank informational message and are not
                    // rethrown, so callers see only the return value. If StartQueueProcess throws
                    // after a successful update, true is still returned.
                    EventLogger.WriteToEventLog(" ", "Master Controller", EventLogEntryType.Information, Resource.EventViewerFolder);
                }
            }
            finally
            {
                // The flag is reset even on the false and exception paths, so queue processing is
                // never left stopped by this method.
                JobQueueProcess.IsStopProcessing = false;
            }
            return isUpdated;
        }




        public SearchResultContract SearchJobsWithPagination(SearchFilterContract searchFilter, string userName, string userType, bool isMultiTenant)
        {
            SearchResultContract resultContract = new SearchResultContract();
            List<JobContract> jobCollection = new List<JobContract>();

            string adminusername = "admin";
            string supername = "superuser";

            const int constRowsPerPage = 50;
            // The caller's NoOfRowsPerPage is overwritten in place with 50, so the page size is
            // fixed here whatever the filter asked for.
            searchFilter.NoOfRowsPerPage = constRowsPerPage;

            try
            {
                string name = null;

                // Same owner rule as GetJobsForDashBoard and PauseAllJobsInQueue.
                if (isMultiTenant && userName != null)
                {
                    name = userName;
                }
                else if (userName != null && userType != null)
                {
                    if ((adminusername.Equals(userType.ToLower(), StringComparison.OrdinalIgnoreCase))
                    || (supername.Equals(userType.ToLower(), StringComparison.OrdinalIgnoreCase)))
                    {
                        name = null;
                    }
                    else
                    {
                        name = userName;
                    }
                }

                // Pages are 1-based: PageNo 3 gives startIndex (3-1)*50 = 100, and a PageNo of
                // zero or less starts at 0.
                int startIndex = searchFilter.PageNo <= 0 ? 0 : (searchFilter.PageNo - 1) * constRowsPerPage;
                // FormatQuery is called twice with the same filter and offsets. A final argument
                // of false builds the page query, and true builds the row-count query.
                var queryFormatted = this.FormatQuery(searchFilter, startIndex, constRowsPerPage, name, false);
                DataSet dsJobs = JobProcess.Instance.SearchJobsByFilter(queryFormatted);

                // Page rows become one contract each, without streams, and a row that fails to
                // convert is logged and skipped.
                this.FillSearchedJobCollection(jobCollection, dsJobs);

                // PageNo is returned as supplied, even when it is zero or less.
                resultContract.PageNo = searchFilter.PageNo;
                resultContract.NoOfRowsPerPage = constRowsPerPage;
                // AvailableNoOfRows stays 0 when the count query returns no rows.
                resultContract.AvailableNoOfRows = 0;

                var queryFormattedRowCount = this.FormatQuery(searchFilter, startIndex, constRowsPerPage, name, true);
                DataSet dsJobsMeta = JobProcess.Instance.SearchJobsByFilter(queryFormattedRowCount);

                if (dsJobsMeta != null && dsJobsMeta.Tables.Count > 0 && dsJobsMeta.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsJobsMeta.Tables[0].Rows)
                    {
                        // A count result that lacks AvailableRowCount but has an error column is
                        // written to the event log.
                        if (!dsJobsMeta.Tables[0].Columns.Contains("AvailableRowCount") && dsJobsMeta.Tables[0].Columns.Contains("error") && dr["error"] != null)
                        {
                            EventLogger.WriteToEventLog("Error while getting row count for searching jobs: " + dr["error"].ToString(), "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }

                        // Each count row overwrites the total, so the value of the last row is
                        // returned.
                        if (dr["AvailableRowCount"] != null)
                        {
                            resultContract.AvailableNoOfRows = Convert.ToInt64(dr["AvailableRowCount"].ToString());
                        }
                    }
                }
            }
            catch
            {
                // Query and conversion failures reach the caller with their original stack, and no
                // partial result is returned.
                throw;
            }

            // Results are attached before the paths are rewritten. The same list is changed
            // afterwards, so the returned contract shows the rewritten paths.
            resultContract.JobSearchResults = jobCollection;

            try
            {
                // Same container path rewriting as GetJobsForDashBoard, including the silent stop
                // when an exception occurs.
                foreach (var item in jobCollection)
                {
                    var origPath = item.ContainerPath;
                    if (PathExtensions.IsFtp(origPath) || PathExtensions.IsHttp(origPath))
                    {
                        if (PathExtensions.IsPresignedUrl(origPath))
                        {
                            try
                            {
                                // A presigned URL is split into ContainerName, its last path
                                // segment, and ContainerPath, scheme and authority plus the
                                // remaining path, dropping the query string.
                                var pathUri = new Uri(origPath);
                                var segments = pathUri.Segments;
                                var lastSeg = segments[segments.Length - 1];
                                item.ContainerName = lastSeg;
                                var path = pathUri.Scheme + "://" + pathUri.Authority + pathUri.AbsolutePath;
                                item.ContainerPath = path.Remove(path.Length - lastSeg.Length);
                            }
                            catch (Exception) { EventLogger.WriteToEventLog("Error while parsing PresignedUrl " + origPath, "Master Controller GetJobsForDashBoard", EventLogEntryType.Error, Resource.EventViewerFolder); }
                        }
                        else
                        {
                            var firstIndex = origPath.IndexOf("//");
                            var startString = origPath.Substring(0, firstIndex + 2);
                            var remString = origPath.Substring(firstIndex + 2);
                            var secondIndex = remString.IndexOf("@");
                            var subRemString = secondIndex == -1 ? string.Empty : remString.Substring(0, secondIndex);
                            var thirdIndex = subRemString.IndexOf(":");
                            // Paths without an "@", or without a ":" before it, keep their stored
                            // form.
                            if (thirdIndex != -1 && secondIndex != -1)
                            {
                                origPath = startString + remString.Substring(secondIndex + 1);
                                item.ContainerPath = origPath;
                            }
                        }
                    }

                }
            }
            catch (Exception)
            {

            }

            // The result carries at most 50 jobs, together with the total row count from the
            // separate count query.
            return resultContract;
        }
    }
}
