using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.Collections;

using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.API;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.UserWorker;
using IXMEBEX.Aurora.MasterController.Wcf.LicenseStatus;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.Shared.Jobs;

using System.IO;
using System.Web;

using JobContract = IXMEBEX.Aurora.MasterController.Business.DataContracts.API.JobContract;
using MachineContract = IXMEBEX.Aurora.MasterController.Business.DataContracts.API.MachineContract;
using ProcessorContract = IXMEBEX.Aurora.MasterController.Business.DataContracts.API.ProcessorContract;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    /// <summary>
    /// One service instance lives for each client session and ConcurrencyMode.Single runs that
    /// session's calls one at a time. AddressFilterMode.Any accepts messages whatever their To
    /// address.
    /// </summary>
    [ServiceBehavior(Name = "ApiService", Namespace = "http://ixmebex.com/aurora/apiservice/2009/01", InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
    public class ApiService : IApiServiceContract
    {
        #region IApiServiceContact 4.3
    

        /// <summary>
        /// 4.3.0 - AddJob
        /// </summary>
        /// <param name="UserName">User name</param>
        /// <param name="Password">Password</param>
        /// <param name="FilePath">Full source file path with file name</param>
        /// <param name="TemplateName">Source file template name</param>
        /// <param name="PlaceAsHold">Job needs to be placed in hold queue</param>
        /// <param name="ReportFolder">Folder for reports</param>
        /// <param name="QueueOnTop">Place Job On top of Queue</param>
        /// <returns></returns>
        public JobContract AddJob(string UserName, string Password, string FilePath, string TemplateName, string ReportFolder, bool QueueOnTop, bool PlaceAsHold, string FileReadProfileName)
        {
            // The literal text "NULL" in any case and with surrounding spaces, for example " null
            // ", becomes a null report folder. A null argument throws here on Trim, so callers
            // must send a string.
            if (ReportFolder.Trim().ToUpper() == "NULL")
            {
                ReportFolder = null;
            }

            // This overload always passes xjcf as false and stamps the job with the current local
            // time.
            return this.AddJob(UserName, Password, FilePath, TemplateName, ReportFolder, QueueOnTop, PlaceAsHold, false, DateTime.Now,FileReadProfileName);
        }

        public JobContract AddJob(string UserName, string Password, string FilePath, string TemplateName, string ReportFolder, bool QueueOnTop, bool PlaceAsHold, bool xjcf, DateTime dateOfJob, string FileReadProfileName)
        {
            // The business job is cast to the API JobContract. The fixed 9 and the null reference
            // job are passed unchanged to SaveJob.
            return (JobContract)JobLogic.Instance.SaveJob(UserName, Password, FilePath, TemplateName, ReportFolder, QueueOnTop, PlaceAsHold, xjcf, dateOfJob, 9, null, FileReadProfileName);
        }

        /// <summary>
        /// 4.3.X - Make_xJCF
        /// </summary>
        /// <param name="UserName">User name</param>
        /// <param name="Password">Password</param>
        /// <param name="FilePath">Full source file path with file name</param>
        /// <param name="TemplateName">Source file template name</param>
        /// <param name="SystemId">SystemId name</param>
        /// <returns></returns>
        public string Make_xJCF(string UserName, string Password, string FilePath, string TemplateName, string SystemId, DateTime DueBy)
        {
            // The default container path must already exist. This method never creates it and
            // throws when it is missing.
            string containerPath = new CommonService().GetDefaultContainerPath();

            if (!Directory.Exists(containerPath))
            {
                throw new Exception("Failed to access container path, please check if '" + containerPath + "' is accessible");
            }

            // The xJCF subfolder is created on demand. Any failure while checking or creating it
            // is replaced by a generic exception, and the original error is not kept.
            containerPath = Path.Combine(containerPath, "xJCF");
            try
            {
                if (!Directory.Exists(containerPath))
                {
                    Directory.CreateDirectory(containerPath);
                }
            }
            catch
            {
                throw new Exception("Failed to access or create xJCF folder in '" + containerPath + "'");
            }

            try
            {
                //Create the xJCF
                xJCF thexJCF = new xJCF();
                // The name is the text after the last backslash or forward slash, plus ".xjcf".
                // For example "C:\in\a.mxf" gives "a.mxf.xjcf". With no separator, LastIndexOfAny
                // returns -1, so the whole path is used.
                thexJCF.FileName = FilePath.Substring(FilePath.LastIndexOfAny(new[] { '\\', '/' }) + 1) + ".xjcf";
                thexJCF.CreateDate = DateTime.Now;
                thexJCF.DueDate = DueBy;
                thexJCF.Password = Password;
                thexJCF.SourcePath = FilePath;
                thexJCF.SystemId = SystemId;
                thexJCF.Template = TemplateName;
                thexJCF.Username = UserName;
                thexJCF.Version = "1.0";
                thexJCF.Write(System.IO.Path.Combine(containerPath, thexJCF.FileName));

                return string.Format(" File {0} is posted successfully to xjcf folder {1} for container: {2} & template: {3}", thexJCF.FileName, containerPath, thexJCF.SourcePath, thexJCF.Template);
            }
            catch (Exception e)
            {
                // Failures while building or writing the file come back as the message text
                // instead of an exception. Callers must inspect the returned string, while folder
                // failures above are thrown.
                return e.Message;
            }
        }

        /// <summary>
        /// 4.3.1 - Move a job up/down the queue
        /// </summary>
        /// <param name="JobId">Id of job to move</param>
        /// <param name="Up">Move the job up or down the queue</param>
        /// <returns>job move</returns>
        public bool MoveJob(long JobId, bool Up)
        {
            string tmpKey = String.Empty;
            Business.DataContracts.JobContract job = null;
            // Existence is checked first so that an unknown id throws instead of reaching
            // SwapJobOrder. The key returned through tmpKey is discarded.
            if (new JobService().JobExists(JobId, out job))
            {
                return new JobService().SwapJobOrder(JobId, Up, ref tmpKey);
            }
            else
            {
                throw new Exception("Job does not exist");
            }
        }

        /// <summary>
        /// 4.3.2 - Move a job in/out of hold
        /// </summary>
        /// <param name="JobId">Id of job to move</param>
        /// <param name="hold">Whether to move the job in or out of hold</param>
        /// <returns>job hold</returns>
        public bool HoldJob(long JobId, bool hold)
        {
            Business.DataContracts.JobContract job = null;
            // JobExists supplies the stored job. Only IsOnHold is changed and the whole contract
            // is written back with UpdateJob.
            if (new JobService().JobExists(JobId, out job))
            {
                job.IsOnHold = hold;
                string tmpKey = String.Empty;
                return new JobService().UpdateJob(job, ref tmpKey);
            }
            else
            {
                throw new Exception("Job does not exist");
            }
        }

        /// <summary>
        /// 4.3.3 - Get queued jobs handled by this classs
        /// </summary>
        /// <returns>List of queued jobs</returns>
        public List<JobContract> GetJobsInQueue()
        {
            // In multi-tenant mode this call is refused with an exception rather than returning
            // jobs across tenants.
            if (CommonLogic.Instance.GetMultiTenantUsing())
                throw new Exception(Properties.Resource.MultiTenantModeError);

            List<JobContract> lstJobContracts = new List<JobContract>();
            List<Business.DataContracts.JobContract> rawList  = new JobService().GetJobsByJobStatusId(Convert.ToInt32(CommonUtility.JobStatus.Queued));

            foreach (Business.DataContracts.JobContract RawJob in rawList)
            {
                lstJobContracts.Add((JobContract)RawJob);
            }

            // The total needs every job's size before it can be written, so the sizes are summed
            // in this pass and stamped in the next. Every job gets the same count and the same
            // total. For example, three jobs of 100, 200 and an unreadable file give each job
            // QueueDepthFiles "3" and QueueDepthFileSize "300". An empty queue returns an empty
            // list.
            long totalQueueSize = 0;
            foreach (JobContract job in lstJobContracts)
            {
                job.QueueDepthFiles = lstJobContracts.Count.ToString();
                totalQueueSize += GetJobContainerFileSize(job);

            }

            foreach (JobContract job in lstJobContracts)
            {
                job.QueueDepthFileSize = totalQueueSize.ToString();

            }


            return lstJobContracts;
        }

        /// <summary>
        /// Any failure to read the container file counts as 0 bytes, whether the path is null, the
        /// file is missing or access is denied. The queue total therefore covers readable files
        /// only.
        /// </summary>
        private long GetJobContainerFileSize(JobContract job)
        {
            long fileSizeBytes = 0;
            try
            {
                FileInfo fi = new FileInfo(job.ContainerPath);
                fileSizeBytes = fi.Length;
            }
            catch (Exception) { }


            return fileSizeBytes;

        }

        /// <summary>
        /// 4.3.4 - Search jobs based on search criteria filter
        /// </summary>
        /// <param name="searchString">userName,fileName,JobStatus</param>
        /// <returns>List of jobs</returns>
        public List<JobContract> SearchJob(string searchString)
        {
            List<JobContract> lstJobContracts = new List<JobContract>();
            // Results keep their search order. A result whose JobID does not convert to a long, or
            // whose job no longer exists, is skipped silently by the empty catch.
            List<ResultAnalyticsSearchDataContract> searchResults = CommonLogic.Instance.GetSearchResults(searchString);

            foreach (ResultAnalyticsSearchDataContract result in searchResults)
            {
                try
                {
                    JobContract prevJob = new JobContract();
                    long jobId = Convert.ToInt64(result.JobID);
                    prevJob = GetStatus(jobId);

                    lstJobContracts.Add( prevJob);
                }
                catch
                {
                }
            }

            return lstJobContracts;
        }
        /// <summary>
        /// Returns the DescriptionAttribute text of an enum member, or the member name when it has
        /// no description.
        /// </summary>
        private string GetEnumDescription(Enum value)
        {
            System.Reflection.FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();

        }

        public string GetStatusDescription(long JobId)
        {
            JobContract job = GetStatus(JobId);
            string tmpStatus = String.Empty;
            string text = string.Empty;
            
            // Enum.Parse ignores case and also accepts numeric text. A status string that matches
            // no JobStatus member throws ArgumentException before the switch.
            int JobStatus = Convert.ToInt32(Enum.Parse(typeof(CommonUtility.JobStatus), job.Status, true));

            switch (JobStatus)
            {
                // Only Running reports the percentage complete. Queued reports no counts, and the
                // completed, rejected and aborted states report errors and warnings, for example
                // "Job 42 is <description>.  Errors: 1, Warnings: 2".
                case (int)CommonUtility.JobStatus.Running:
                    
                    tmpStatus = GetEnumDescription(CommonUtility.JobStatus.Running);
                    text = "Job " + job.JobId + " is " + tmpStatus + " with percentage completed: " + job.PercentComplete + ". Errors: "+ job.ErrorCount + ", Warnings: "+job.WarningCount;
                    
                    break;
                case (int)CommonUtility.JobStatus.Queued:
                    tmpStatus = GetEnumDescription(CommonUtility.JobStatus.Queued);
                    text = "Job " + job.JobId + " is " + tmpStatus;
                    
                    break;
                case (int)CommonUtility.JobStatus.Completed:
                    tmpStatus = GetEnumDescription(CommonUtility.JobStatus.Completed);
                    text = "Job " + job.JobId + " is " + tmpStatus + ".  Errors: " + job.ErrorCount + ", Warnings: " + job.WarningCount;
                    
                    break;
                case (int)CommonUtility.JobStatus.CompletedWithErrors:
                    tmpStatus = GetEnumDescription(CommonUtility.JobStatus.CompletedWithErrors);
                    text = "Job " + job.JobId + " is " + tmpStatus + ".  Errors: " + job.ErrorCount + ", Warnings: " + job.WarningCount;
                    
                    break;
                case (int)CommonUtility.JobStatus.CompletedWithWarnings:
                    tmpStatus = GetEnumDescription(CommonUtility.JobStatus.CompletedWithWarnings);
                    text = "Job " + job.JobId + " is " + tmpStatus + ".  Errors: " + job.ErrorCount + ", Warnings: " + job.WarningCount;
                    
                    break;
                case (int)CommonUtility.JobStatus.CompletedWithWarningsAndErrors:
                    tmpStatus = GetEnumDescription(CommonUtility.JobStatus.CompletedWithWarningsAndErrors);
                    text = "Job " + job.JobId + " is " + tmpStatus + ".  Errors: " + job.ErrorCount + ", Warnings: " + job.WarningCount;
                    break;
                case (int)CommonUtility.JobStatus.Rejected:
                    tmpStatus = GetEnumDescription(CommonUtility.JobStatus.Rejected);
                    text = "Job " + job.JobId + " is " + tmpStatus + ".  Errors: " + job.ErrorCount + ", Warnings: " + job.WarningCount;
                    break;
                case (int)CommonUtility.JobStatus.Aborted:
                    tmpStatus = GetEnumDescription(CommonUtility.JobStatus.Aborted);
                    text = "Job " + job.JobId + " is " + tmpStatus + ".  Errors: " + job.ErrorCount + ", Warnings: " + job.WarningCount;
                    break;
                // Statuses not listed above, such as OnHold, use the raw status text with no
                // description lookup.
                default:
                    text = "Job " + job.JobId + " is " + job.Status.ToString();
                    break;

            }
                return text;
         
        }

        /// <summary>
        /// 4.3.5 - Retrieve job status
        /// </summary>
        /// <param name="JobId"></param>
        /// <returns>returns status of Job</returns>
        public JobContract GetStatus(long JobId)
        {
            Business.DataContracts.JobContract job = null;
            // An unknown id throws instead of returning null. A found job is cast to the API
            // contract.
            if (new JobService().JobExists(JobId, out job))
            {
                return (JobContract)job;
            }
            else
            {
                throw new Exception("Job does not exist");
            }
        }

        /// <summary>
        /// 4.3.5 - Get XML report for job
        /// </summary>
        /// <param name="JobId"></param>
        /// <returns>returns status of XML Job</returns>
        public string GetReportXML(long JobId, ref string refMsg)
        {
            // The report services take the job id as a string. refMsg carries their messages back
            // to the caller.
            return new ReportService().GetReportXml(Convert.ToString(JobId), ref refMsg);
        }

        /// <summary>
        /// 4.3.5 - Get PDF report for job
        /// </summary>
        /// <param name="JobId"></param>
        /// <returns>returns status of PDF Job</returns>
        public byte[] GetReportPDF(long JobId, ref string refMsg)
        {
            return new ReportService().GetReportPDF(Convert.ToString(JobId), ref refMsg);
        }

        /// <summary>
        /// 4.3.5 - Get path for XML report for job
        /// </summary>
        /// <param name="JobId"></param>
        /// <returns>returns XML report path</returns>
        public string GetReportXmlPath(long JobId)
        {
            return new ReportService().GetReportXmlPath(Convert.ToString(JobId));
        }

        /// <summary>
        /// 4.3.6 - Get HTML report for job
        /// </summary>
        /// <param name="JobId">Id of the job which has to be expored as HTML</param>
        /// <returns>HTML taken from the XML in the report folder</returns>
        public string GetReportHTML(long JobId, ref string refMsg)
        {
            return new ReportService().GetReportHtml(Convert.ToString(JobId), ref refMsg);
        }

        /// <summary>
        /// 4.3.7 - Get machines in cluster
        /// </summary>
        /// <returns>List of slaves</returns>
        public List<MachineContract> GetMachines()
        {
            List<MachineContract> machineList = new List<MachineContract>();

            // This reads the shared static slave dictionary directly. If it changes while being
            // enumerated, the enumerator throws InvalidOperationException, and that exception is
            // not caught here.
            Dictionary<int, Business.Entity.SlaveEntity> slaveDictionary = Business.CommonWorker.SlaveConnection.slaveDictionary;

            foreach (Business.Entity.SlaveEntity machine in slaveDictionary.Values)
            {
                MachineContract machineContract = new MachineContract();
                // The host name is what goes into the IPAddress field. No address resolution takes
                // place.
                machineContract.IPAddress = machine.HostName;
                machineContract.PortNumber = machine.PortNumber;
                machineContract.ProcessorCount = machine.GetProcessorCount();
                machineContract.Status = Convert.ToString(machine.Status);
                machineList.Add(machineContract);

            }

            return machineList;
        }

        /// <summary>
        /// 4.3.8 - Get machines in cluster having specified IP Address
        /// </summary>
        /// <param name="ipAddress">ip address of a machine</param>
        /// <returns>List of slaves</returns>
        public List<MachineContract> GetMachinesByIpAddress(string ipAddress)
        {
            List<MachineContract> specifiedMachineLlist = new List<MachineContract>();

            try
            {
                Dictionary<int, Business.Entity.SlaveEntity> slaveDictionary = Business.CommonWorker.SlaveConnection.slaveDictionary;

                foreach (Business.Entity.SlaveEntity machine in slaveDictionary.Values)
                {
                    // The match is case-insensitive against the host name.
                    if (ipAddress.ToLower() == machine.HostName.ToLower())
                    {
                        MachineContract machineContract = new MachineContract();
                        machineContract.IPAddress = machine.HostName;
                        machineContract.PortNumber = machine.PortNumber;
                        machineContract.ProcessorCount = machine.GetProcessorCount();
                        machineContract.Status = Convert.ToString(machine.Status);
                        specifiedMachineLlist.Add(machineContract);
                    }
                }
            }
            catch (Exception) { }

            return specifiedMachineLlist;
        }

        /// <summary>
        /// 4.3.9 - Get processors in cluster
        /// </summary>
        /// <returns>List of processors</returns>
        public List<ProcessorContract> GetProcessors()
        {
            // The internal processor contracts are converted to the API shape before they are
            // returned.
            return Business.DataContracts.APIInternal.ProcessorContract.ConvertAPI(CommonLogic.Instance.GetProcessors());
        }

        /// <summary>
        /// 4.3.10 - Get templates in cluster
        /// </summary>
        /// <returns>List of templates</returns>
        public string[] GetTemplates()
        {
            // The empty string is passed as the filter argument to GetTemplates.
            Dictionary<string, TemplateContract> allTemplates = new JobService().GetTemplates(string.Empty);
            int i = 0;
           
            // The first pass counts active templates so that the array can be sized exactly. The
            // second pass fills it in dictionary enumeration order, with i advancing only on
            // active entries.
            int activeTemplateCount = 0;
            foreach (KeyValuePair<string, TemplateContract> Template in allTemplates)
            {
                if (Template.Value.IsActive == true)
                    activeTemplateCount++;
            }

            
            
            string[] ListTemplateWithActive = new String[activeTemplateCount];

            foreach (KeyValuePair<string, TemplateContract> Template in allTemplates)
            {
                if (Template.Value.IsActive == true)
                {
                    ListTemplateWithActive[i] = Template.Value.Name;
                    i++;
                }
            }

            return ListTemplateWithActive;
        }

       

        /// <summary>
        /// 4.3.11 - Get default container file path in cluster
        /// </summary>
        /// <param></param>
        /// <returns>default container file path</returns>
        public string GetDefaultContainerPath()
        {
            return new CommonService().GetDefaultContainerPath();

        }

        /// <summary>
        /// 4.3.12 - Get default report file path in cluster
        /// </summary>
        /// <param></param>
        /// <returns>default report file path</returns>
        public string GetDefaultReportPath()
        {
            return new CommonService().GetDefaultReportPath();

        }

        /// <summary>
        /// 4.3.12 - Get IBI data for a file
        /// </summary>
        /// <param></param>
        /// <returns>IBI Data for a file</returns>
        public string GetIBIData(string fileName, long fileSize)
        {
            string ibiString = CommonLogic.Instance.GetIBIData(fileName, fileSize);
            return ibiString;
        }

        /// <summary>
        /// 4.3.17 - Added this function for fetching Quality Error Data for a file
        /// </summary>
        /// <param></param>
        /// <returns> Quality Error Data for a file</returns>
        public byte[] GetQualityErrorData(string fileName, long fileSize)
        {
            return CommonLogic.Instance.GetQualityErrorData(fileName, fileSize);
        }

        /// <summary>
        /// 4.3.18 - Added this function for fetching Quality Error Index for a file
        /// </summary>
        /// <param></param>
        /// <returns>Quality Error Index for a file</returns>
        public byte[] GetQualityErrorIndex(string fileName, long fileSize)
        {
            return CommonLogic.Instance.GetQualityErrorIndex(fileName, fileSize);
        }


        /// <summary>
        /// 4.3.13 - Delte a job, then running then the results also get deleted if they exist.
        /// </summary>
        /// <param></param>
        /// <returns>confirmation whether the job has been deleted, or in case of error - exception error etc.</returns>
        public Boolean DeleteJob(long JobId, ref string refErrorMsg)
        {
            Business.DataContracts.JobContract job = null;

            //Check if job exists, if it does then proceed to do its deletion.
            if (new JobService().JobExists(JobId, out job))
            {
                //first check the job status, if its running or completed - or whether its error, completed with warnings etc.
                JobService js = new JobService();
                // The status is read again after the existence check, and it decides which removal
                // path runs.
                CommonUtility.JobStatus status = (CommonUtility.JobStatus)js.GetJobStatus(JobId);

                if (status.Equals(CommonUtility.JobStatus.Running))
                {
                    // A running job goes through RemoveRunningJob. Held and queued jobs use the
                    // plain delete.
                    return new JobService().RemoveRunningJob(JobId, ref refErrorMsg);

                }
                else if (status.Equals(CommonUtility.JobStatus.OnHold) || status.Equals(CommonUtility.JobStatus.Queued))
                {
                    return new JobService().DeleteJob(JobId, ref refErrorMsg);
                }

                else //Job completed, completed with warnings or errors, or rejected
                {
                    // Every other status, such as completed, rejected or aborted, goes through
                    // DeleteCompletedJob with an empty third argument.
                    return new JobService().DeleteCompletedJob(JobId, ref refErrorMsg, string.Empty);
                }
            }
            else
            {
                // Unlike MoveJob, HoldJob and GetStatus, an unknown job here returns false with a
                // message instead of throwing.
                refErrorMsg = "Job does not exist";
                return false;
            }
        }
            /// <summary>
            /// 4.3.15 - Delete a template by name
            /// </summary>
            /// <param name="templatename"></param>
            public void DeleteTemplateByName(string TemplateName)
            {
                try
                {
                    NewTemplateData ntd = new NewTemplateData();
                    ntd.DeleteTemplateByName(TemplateName);
                }
                catch (Exception ex)
                {
                    // The error is written to the event log first. It is then rethrown wrapped,
                    // with the original kept as InnerException.
                    EventLogger.WriteToEventLog("DeleteTemplateByName:> " + ex.Message, "ApiService", EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
                    throw new Exception("DeleteTemplateByName Error. For more details see the inner exception field.", ex);
                }
            }


            /// <summary>
            /// 4.3.16 - Export a template by name
            /// </summary>
            /// <param name="templatename"></param>
            public string ExportTemplateByName(string TemplateName)
            {
                try
                {
                    NewTemplateData ntd = new NewTemplateData();
                    return ntd.ExportTemplateByName(TemplateName);
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("ExportTemplateByName:> " + ex.Message, "ApiService", EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
                    throw new Exception("ExportTemplateByName Error. For more details see the inner exception field.", ex);
                }
            }

            /// <summary>
            /// 4.3.17 - Import template file
            /// </summary>
            /// <param name="templateXml"></param>
            public bool ImportTemplate(string TemplateXml, string userName, string password, out List<Business.DataContracts.API.ValidationError> ValidationErrors)
            {
                try
                {
                string refMsg = string.Empty;
                // The user is looked up with the final flag set to true, which the inline comment
                // marks as the database rather than LDAP. The second argument is an empty string.
                List<UserContract> user = UserLogic.Instance.GetUserByType(userName, @"", password, true, ref refMsg);//False -LDAP, True-DB

                // Exactly one match is required. Both zero and several matches throw "User does
                // not exist", which the catch below then logs and wraps.
                if (user.Count != 1)
                {
                    throw new Exception("User does not exist");
                }

                int UserId = user[0].Id;

                NewTemplateData ntd = new NewTemplateData();
                    List<Business.DataContracts.APIInternal.ValidationError> ValidationErrorsInternal;
                    bool success = ntd.ImportTemplate(TemplateXml, UserId, out ValidationErrorsInternal);
                    // The internal validation errors are converted to the API type. On an
                    // exception the out value is never used because the call throws.
                    ValidationErrors = Business.DataContracts.APIInternal.ValidationError.ConvertAPI(ValidationErrorsInternal);

                    return success;
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("ImportTemplate:> " + ex.Message, "ApiService", EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
                    throw new Exception("ImportTemplate Error. For more details see the inner exception field.", ex);
                }
            }

            /// <summary>
            /// Returns the status of the first readable license.
            /// </summary>
            /// <returns>
            /// object containing the license staus
            /// </returns>
            public LicenseStatusInfo Get_LicenseStatus()
            {
                CommonService cs = new CommonService();
                LicenseVerificationUnit[] licenVerUnits = cs.GetLicenceVerificationUnits();
                LicenseStatusInfo licenStatusObj = new LicenseStatusInfo();

                // These defaults are returned unchanged when there are no verification units.
                licenStatusObj.daysLeft = 0;
                licenStatusObj.hardingFPANum = 0;
                licenStatusObj.licenseSKU = "";
                licenStatusObj.licenseStatus = "";
                licenStatusObj.VUNum = 0;
                foreach (LicenseVerificationUnit licenverunit in licenVerUnits)
                {
                    try
                    {
                        
                        // The fields are reset before each unit is read, so a failed unit does not
                        // carry values into the next attempt. If every unit fails, the result
                        // holds whatever the last unit set before it failed.
                        licenStatusObj.daysLeft = 0;
                        licenStatusObj.hardingFPANum = 0;
                        licenStatusObj.licenseSKU = "";
                        licenStatusObj.licenseStatus = "";
                        licenStatusObj.VUNum = 0;
                        
                        // TimeSpan.Days truncates toward zero. An expiry 36 hours away gives 1,
                        // one 12 hours past gives 0, and only a full day past gives a negative
                        // number.
                        licenStatusObj.daysLeft = (licenverunit.ExpireDate - DateTime.Now).Days;
                        licenStatusObj.hardingFPANum = licenverunit.HardingFpaCnt;
                        licenStatusObj.licenseSKU = licenverunit.LicenseSku;
                        string status = licenverunit.LicenseStatus;
                        // The prefix check is case-sensitive. Any status not starting with
                        // "Activated" or "Trial" is reported as Inactive.
                        if (status.StartsWith("Activated") || status.StartsWith("Trial"))
                        {
                            licenStatusObj.licenseStatus = "Active";
                        }
                        else
                        {
                            licenStatusObj.licenseStatus = "Inactive";
                        }
                        licenStatusObj.VUNum = licenverunit.LicAllowedVUCnt;
                    }
                    catch
                    {
                        continue;
                    }
                    // The loop stops at the first unit read without an exception. Failed units
                    // fall through to continue.
                    break; // just query the first available license in this array.                    
                }
                return licenStatusObj;
            }

        /// <summary>
        /// 4.3.18 - toggle to VU single core/multicore running mode.
        /// </summary>
        /// <param name=""></param>
        /// <returns>
        /// True: if command succeeds. False: if command fails.
        /// isVUMultiCoreModeEnabled: display current core standing.
        /// </returns>
        public bool ToggleVUCoreMode(out bool isVUMultiCoreModeEnabled)
        {
            isVUMultiCoreModeEnabled = false;
            bool retSuccess = false;
            try
            {
                CommonService cs = new CommonService();
                // SetMultiCoreStatus switches the mode and returns the resulting flag. Any value
                // other than "1" is treated as single core.
                string retMultiCoreFlag = cs.SetMultiCoreStatus();
                if (retMultiCoreFlag == "1") //'1' indicates VU is on Multi-core, '0' - VU is on single core.
                {
                    isVUMultiCoreModeEnabled = true;
                }
                else
                {
                    isVUMultiCoreModeEnabled = false;
                }
                retSuccess = true;
            }
            catch
            {
                //retSuccess is false.
            }
            // On any exception the result is false and the out flag stays false, so a false mode
            // flag alone does not mean the toggle ran.
            return retSuccess;
        }

        /// <summary>
        /// 4.3.19 - check VU core mode.
        /// </summary>
        /// <param name=""></param>
        /// <returns>
        /// True: if command succeeds. False: if command fails.
        /// </returns>
        public bool isVUMultiCore() 
        {
            bool isVUMultiCoreModeEnabled = false;
            CommonService cs = new CommonService();
            // No exception is caught here, so failures from GetMultiCoreStatus reach the caller.
            string retMultiCoreFlag = cs.GetMultiCoreStatus();
            if (retMultiCoreFlag == "1") //'1' indicates VU is on Multi-core, '0' - VU is on single core.
            {
                isVUMultiCoreModeEnabled = true;
            }
            return isVUMultiCoreModeEnabled;
        }
        /// <summary>
        /// 4.3.20 - retrieve service map data in string.
        /// </summary>
        /// <param name=""></param>
        /// <returns>serviecMap string</returns>
        public string GetServiceMapData(string fileFullPath)
        {
            string serviecMapData = string.Empty;
            // A blank or whitespace-only path, or a file that does not exist, returns an empty
            // string without reaching CommonLogic. A null path throws on Trim.
            if (fileFullPath.Trim().Length > 0)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileFullPath);
                if (fi.Exists)
                {
                    // Both the full path and the current file length are passed. A file whose
                    // length has changed is looked up with the new length.
                    serviecMapData = CommonLogic.Instance.GetServiceMapData(fi.FullName, fi.Length);
                }
            }
            return serviecMapData;
        }

        /// <summary>
        /// 4.3.21 - set service map data data with string.
        /// </summary>
        /// <param name=""></param>
        /// <returns>success bool</returns>
        public bool SetServiceMapData(string fileFullPath, string serviceMapData)
        {
            bool successFlag = false;
            // A blank path or a missing file returns false without saving anything. A null path
            // throws on Trim.
            if (fileFullPath.Trim().Length > 0)
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileFullPath);
                if (fi.Exists)
                {
                    successFlag = CommonLogic.Instance.SaveServiceMapData(fi.FullName, fi.Length, serviceMapData);
                }
            }
            return successFlag;
        }

        /// <summary>
        /// 4.3.22 - Overload of AddJob
        /// </summary>
        /// <param name="UserName">User name</param>
        /// <param name="Password">Password</param>
        /// <param name="FilePath">Full source file path with file name</param>
        /// <param name="TemplateName">Source file template name</param>
        /// <param name="PlaceAsHold">Job needs to be placed in hold queue</param>
        /// <param name="ReportFolder">Folder for reports</param>
        /// <param name="QueueOnTop">Place Job On top of Queue</param>
        /// /// <param name="ReferenceJobId">Reference Job ID</param>
        /// <returns></returns>
        public JobContract AddJobWithReferenceCompare(string UserName, string Password, string FilePath, string TemplateName, string ReportFolder, bool QueueOnTop, bool PlaceAsHold, int ReferenceJobId)
        {
            // This overload has no file read profile. Its report folder is passed as given,
            // without the "NULL" translation done in AddJob.
            return (JobContract)JobLogic.Instance.SaveJob(UserName, Password, FilePath, TemplateName, ReportFolder, QueueOnTop, PlaceAsHold, false,DateTime.Now, 9, ReferenceJobId);
        }

        /// <summary>
        /// 4.3.23 - AddComparisonJob
        /// </summary>
        /// <param name="ReferenceJobId">Reference Job Id</param>
        /// <param name="DownstreamJobId">Downstream Job Id</param>
        /// <returns>Comparison Job Token or error string</returns>
        public string AddComparisonJob(int ReferenceJobId, int DownstreamJobId)
        {
            // The returned string is either a comparison token or error text, so callers must tell
            // the two apart themselves.
            return CommonLogic.Instance.AddCompareJob(ReferenceJobId, DownstreamJobId);
        }



        /// <summary>
        /// 4.3.24 - Obtain the status of a comparison job
        /// </summary>
        /// <param name="ComparisonJobStaus">Comparison Job id</param>
        /// <returns>Comparison Job Status</returns>
        public ResultComparisonJob GetComparisonJobStatus(string ComparisonJobStaus)
        {
            return CommonLogic.Instance.GetStatus(ComparisonJobStaus);
        }

        /// <summary>
        /// 4.3.25 - Get all comparison jobs
        /// </summary>
        /// <returns>Comparison Job List</returns>
        public List<ResultComparisonJob> GetAllComparisonJobs()
        {
            // Like GetJobsInQueue, this refuses to run in multi-tenant mode.
            if (CommonLogic.Instance.GetMultiTenantUsing())
                throw new Exception(Properties.Resource.MultiTenantModeError);

            return CommonLogic.Instance.GetAllComparisonJobs();
        }

        /// <summary>
        /// 4.3.26 - Import profile file
        /// </summary>
        /// <param name="ProfileXml"></param>
        /// <param name="ProfileType"></param>
        public bool ImportProfile(string ProfileType, string ProfileXml, out List<Business.DataContracts.API.ValidationError> ValidationErrors)
        {
            try
            {
                NewTemplateData ntd = new NewTemplateData();
                List<Business.DataContracts.APIInternal.ValidationError> ValidationErrorsInternal;
                // NewTemplateData.ImportProfile takes the XML first and the type second, which is
                // the reverse of this method's parameter order.
                bool success = ntd.ImportProfile(ProfileXml, ProfileType, out ValidationErrorsInternal);
                ValidationErrors = Business.DataContracts.APIInternal.ValidationError.ConvertAPI(ValidationErrorsInternal);

                return success;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("ImportProfile:> " + ex.Message, "ApiService", EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
                throw new Exception("ImportProfile Error. For more details see the inner exception field.", ex);
            }
        }

        #endregion
    }

   
}
