namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    using IXMEBEX.Aurora.MasterController.Business;
    using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
    using IXMEBEX.Aurora.MasterController.Business.Entity;
    using IXMEBEX.Aurora.MasterController.Business.JobWorker;
    using IXMEBEX.Aurora.MasterController.Business.ProfileWorker;
    using IXMEBEX.Aurora.MasterController.Business.UserWorker;
    using IXMEBEX.Aurora.MasterController.Wcf.AuroraTemplate;
    using IXMEBEX.Aurora.MasterController.Wcf.Implementation;
    using IXMEBEX.Aurora.MasterController.Wcf.LicenseStatusZalrotor;
    using IXMEBEX.Aurora.MasterController.Wcf.Properties;
    using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
    using IXMEBEX.Aurora.Shared;
    using IXMEBEX.Aurora.Shared.CommonUtility;
    using IXMEBEX.Aurora.Shared.Errors;
    using IXMEBEX.Aurora.Shared.Jobs;
    using IXMEBEX.Aurora.Shared.Product;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using JobContract = IXMEBEX.Aurora.MasterController.Business.DataContracts.APIZalrotor.JobContract;

    /// <summary>
    /// The API client service for all API functionalities
    /// </summary>
    [ServiceBehavior(Name = "ApiService", Namespace = "http://vendor.example/aurora/apiservice/2015/01", InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class ApiServiceZalrotor : IApiServiceZalrotorContract
    {
        /// <summary>
        /// Shared by all instances of this per-session service. It serialises picking a template
        /// name and saving the template in AddJobWithTemplateXML across concurrent sessions in this
        /// process.
        /// </summary>
        private static readonly object lockToAvoidDuplicateTemplateName = new object();

        #region Ingest

        /// <summary>
        /// Add the specified job to Aurora. A full file path with no credentials and a user with access to the file are expected as parameters.
        /// </summary>
        /// <param name="UserName">User name of the user adding the job</param>
        /// <param name="Password">Password of the user adding the job</param>
        /// <param name="FilePath">Full file path to be processed. This file must be accessible to both the client and the server</param>
        /// <param name="TemplateName">Name of the template to be applied to the file.  If the template doesn't exist an error is thrown.</param>
        /// <param name="ReportFolder">Location of the report folder.  This is where the created report will be saved. If NULL or empty string are supplied the default report folder will be used.</param>
        /// <param name="QueueOnTop">Whether to place the job onto the front of the job queue or not</param>
        /// <param name="PlaceAsHold">Whether to place the job on hold or not</param>
        public JobContract AddJob(string UserName, string Password, string FilePath, string TemplateName, string ReportFolder, bool QueueOnTop, bool PlaceAsHold, string FileReadProfileName)
        {
            // The literal "NULL", in any case and trimmed, is treated as no folder, so the default
            // report folder is used. This overload always submits a non-xJCF job dated now.
            if (string.IsNullOrEmpty(ReportFolder) || ReportFolder.Trim().ToUpper() == "NULL")
            {
                ReportFolder = null;
            }

            //Get Default API job priority from app.config, if its missing or modified wrongly set highest priority
            int apiJobpriority = 9;
            // API jobs take the configured AuroraAPIJobPriority when it parses as an integer from
            // 1 to 9. Anything else, including a missing value, "0", "12" or "high", falls back to
            // 9.
            string appConfigPriority = JobLogic.Instance.GetAppConfiguration("AuroraAPIJobPriority");
            int jobPriority;
            if (!string.IsNullOrEmpty(appConfigPriority))
            {
                if (int.TryParse(appConfigPriority, out jobPriority))
                {
                    if (jobPriority >= 1 && jobPriority <= 9)
                        apiJobpriority = jobPriority;
                }
            }

            return this.AddJob(UserName, Password, FilePath, TemplateName, ReportFolder, QueueOnTop, PlaceAsHold, xjcf: false, dateOfJob: DateTime.Now, FileReadProfileName: FileReadProfileName, Priority: apiJobpriority);
        }

        /// <summary>
        /// Add the specified job to Aurora. A full file path with no credentials and a user with access to the file are expected as parameters.
        /// </summary>
        /// <param name="UserName">User name of the user adding the job</param>
        /// <param name="Password">Password of the user adding the job</param>
        /// <param name="FilePath">Full file path to be processed. This file must be accessible to both the client and the server</param>
        /// <param name="TemplateName">Name of the template to be applied to the file.  If the template doesn't exist an error is thrown.</param>
        /// <param name="ReportFolder">Location of the report folder.  This is where the created report will be saved. If NULL or empty string are supplied the default report folder will be used.</param>
        /// <param name="QueueOnTop">Whether to place the job onto the front of the job queue or not</param>
        /// <param name="PlaceAsHold">Whether to place the job on hold or not</param>
        /// <param name="xjcf">Run the job in xJCF mode</param>
        /// <param name="dateOfJob">specify when the job should be executed. Pass a special value DateTime.MinValue in the format '1/1/0001 00:00:00 AM' to execute job immediately</param>
        public JobContract AddJob(string UserName, string Password, string FilePath, string TemplateName, string ReportFolder, bool QueueOnTop, bool PlaceAsHold, bool xjcf, DateTime dateOfJob, string FileReadProfileName, int Priority)
        {
            // The report folder is passed through unchanged here; only the public overload above
            // maps "NULL" to null.
            JobContract result = (JobContract)JobLogic.Instance.SaveJob(UserName, Password, FilePath, TemplateName, ReportFolder, QueueOnTop, PlaceAsHold, xjcf, dateOfJob, Priority, null, FileReadProfileName);

            if (result != null)
            {
                // Credentials are removed from the container path before the contract goes back to
                // the client. The same is done in every method here that returns job contracts.
                result.ContainerPath = result.ContainerPath.GetPathWithoutCredentials();
            }

            return result;
        }

        /// <summary>
        /// Adds a new job to Aurora system with corresponding Branch XMLs.
        /// This API will create the template with corresponding branches and will use the template to add the job as part of the same API.
        /// For example creates a template from Branch XMLs provided and add a job to Aurora with new template created as a template to be applied on the file.
        /// </summary>
        /// <param name="UserName"> Login details of user (user name and password) to access Aurora </param>
        /// <param name="Password"> Login details of user (user name and password) to access Aurora </param>
        /// <param name="FilePath">Full file path to be processed. This file must be accessible to both the client and the server</param>       
        /// <param name="ReportFolder">Location of the report folder.  This is where the created report will be saved. If NULL or empty string are supplied the default report folder will be used.</param>
        /// <param name="jobPriority">the priority of the Job between 1 and 9 </param>
        /// <param name="PlaceAsHold">Whether to place the job on hold or not</param>
        /// <param name="qcBranchXML">complete QC Tests Branch XML with defaults configured for all the test instances</param>
        /// <param name="fileReadCondBranchXML">Branch XML of File read Conditions Branch</param>
        /// <param name="defaultCondBranchXML">Branch XML of Tolerances branch with substitutionsused and default tolerances configured</param>
        /// <param name="audioLayoutBranchXML">Branch XML of Audio layout with program map configuration, metadata configuration etc</param>
        /// <param name="autoFixOptionsXML">Settings for AutoFix correction and AutoFix validation</param>
        /// <param name="validationErrorsAggregated">Valdiation Error for any branches that fails valdiation while creating the template</param>
        /// <param name="templateName">Optional template name, if empty system generates a template name</param>
        /// <returns>JobContract of the new job. the client can use the jobId to track the job status</returns>
        public JobContract AddJobWithTemplateXML(string UserName, string Password, string FilePath, string ReportFolder, int jobPriority, bool PlaceAsHold, string qcBranchXML, string fileReadCondBranchXML, string defaultCondBranchXML, string audioLayoutBranchXML, string autoFixOptionsXML, string templateName, out List<ValidationError> validationErrorsAggregated)
        {
            validationErrorsAggregated = new List<ValidationError>();
            List<ValidationError> validationErrors;
            string qcTestsName = string.Empty;
            string fileReadCondName = string.Empty;
            string defCondName = string.Empty;
            string audioLayoutName = string.Empty;

            int qcTestsId = 0;
            int fileReadCondId = 0;
            int defConditionsId = 0;
            int audioLayoutId = 0;

            //Import QCTest Branch Xml to Database, Mandatory Parameter
            if (!string.IsNullOrEmpty(qcBranchXML))
            {
                // The QC branch is the only one passed through AddTestDefaults. The other branches
                // below only get namespaces added. The return value of the import is not used: a
                // validation failure shows up in validationErrors, and a failed import throws.
                string XmlForImport = Business.ProfileWorker.TemplateLogic.Instance.AddTestDefaults(qcBranchXML);
                this.ImportPartialTemplateWithoutNames(PartialTemplateType: "QCTests", PartialTemplateXml: XmlForImport, ValidationErrors: out validationErrors, partialTemplateName: out qcTestsName, profileId: out qcTestsId);
                validationErrorsAggregated.AddRange(validationErrors);
            }
            else
            {
                EventLogger.WriteToEventLog("AddJobWithTemplateXML:> qcBranchXML parameter was expected, but not provided", "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                throw new Exception("AddJobWithTemplateXML:> qcBranchXML parameter was expected, but not provided");
            }

            //Import File read Conditions Branch Xml to Database, if the profile is not sent use the Default
            if (!string.IsNullOrEmpty(fileReadCondBranchXML))
            {
                // Each optional branch either imports the supplied XML under a generated name or
                // falls back to a named default profile. Either way, the branch file name set
                // further down is the profile name plus ".xml", for example "File Read Condition
                // Default.xml".
                string XmlForImport = Business.ProfileWorker.TemplateLogic.Instance.AddNamespaces(fileReadCondBranchXML);
                this.ImportPartialTemplateWithoutNames(PartialTemplateType: "FileReadConditions", PartialTemplateXml: XmlForImport, ValidationErrors: out validationErrors, partialTemplateName: out fileReadCondName, profileId: out fileReadCondId);
                validationErrorsAggregated.AddRange(validationErrors);
            }
            else
            {
                //Continue using the default file read conditions
                fileReadCondName = "File Read Condition Default";
                ProfileContract profileContract = ProfileLogic.Instance.GetProfileByName(fileReadCondName);
                fileReadCondId = profileContract.Id;
            }

            //Import Defaults Conditions Branch Xml to Database, if the profile is not sent use the Default
            if (!string.IsNullOrEmpty(defaultCondBranchXML))
            {
                string XmlForImport = Business.ProfileWorker.TemplateLogic.Instance.AddNamespaces(defaultCondBranchXML);
                this.ImportPartialTemplateWithoutNames(PartialTemplateType: "DefaultConditions", PartialTemplateXml: XmlForImport, ValidationErrors: out validationErrors, partialTemplateName: out defCondName, profileId: out defConditionsId);
                validationErrorsAggregated.AddRange(validationErrors);
            }
            else
            {
                //Continue using the default value
                defCondName = "Default Conditions Default";
                ProfileContract profileContract = ProfileLogic.Instance.GetProfileByName(defCondName);
                defConditionsId = profileContract.Id;
            }

            //Import AudioLayout Branch Xml to Database, if the profile is not sent use the Default
            if (!string.IsNullOrEmpty(audioLayoutBranchXML))
            {
                string XmlForImport = Business.ProfileWorker.TemplateLogic.Instance.AddNamespaces(audioLayoutBranchXML);
                this.ImportPartialTemplateWithoutNames(PartialTemplateType: "AudioLayoutAndReporting", PartialTemplateXml: XmlForImport, ValidationErrors: out validationErrors, partialTemplateName: out audioLayoutName, profileId: out audioLayoutId);
                validationErrorsAggregated.AddRange(validationErrors);
            }
            else
            {
                //Continue using the Default value
                audioLayoutName = "Audio Layout and Reporting Default";
                ProfileContract profileContract = ProfileLogic.Instance.GetProfileByName(audioLayoutName);
                audioLayoutId = profileContract.Id;
            }

            //If the provided Container for reporting is empty use the default container
            if (string.IsNullOrEmpty(ReportFolder) || ReportFolder.Trim().ToUpper() == "NULL")
            {
                // The literal text "NULL", in any case and with surrounding spaces, means the same
                // as empty: the default report folder.
                ReportFolder = null;
            }

            //Verify if Branch Xml failed validation then return
            if (validationErrorsAggregated != null && validationErrorsAggregated.Count > 0)
            {
                // Each branch is imported as soon as it validates, so this check runs after those
                // imports, not before them. Returning null here leaves already imported branches
                // in place. The template deletion further down only runs once a template has been
                // saved.
                EventLogger.WriteToEventLog("AddJobWithTemplateXML API - Add Job creation failed because template could not be created", "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                return null;
            }
            
            AuroraTemplate.Template aTemplate = new AuroraTemplate.Template();
            branch qcTestsBranch = new branch();
            // Branch files are referenced by the profile names returned from the imports or chosen
            // as defaults above, so these lines must run after all four branches are resolved.
            qcTestsBranch.file = qcTestsName + ".xml";
            branch audioLayoutBranch = new branch();
            audioLayoutBranch.file = audioLayoutName + ".xml";
            branch fileReadCondBranch = new branch();
            fileReadCondBranch.file = fileReadCondName + ".xml";
            branch defCondBranch = new branch();
            defCondBranch.file = defCondName + ".xml";

            Branches eachBranches = new Branches();
            eachBranches.AudioLayoutAndReporting = audioLayoutBranch;
            eachBranches.DefaultConditions = defCondBranch;
            eachBranches.FileReadConditions = fileReadCondBranch;
            eachBranches.QCTests = qcTestsBranch;

            aTemplate.Branches = eachBranches;

            //Save the template using the branch XMLs
            int id = -1;
            bool saveStatus = false;

            // The lock is static, so it spans every session instance in this process; with one
            // instance per session, an instance-level lock would let two concurrent sessions pick
            // the same generated name. The name check and the template save both sit inside the
            // lock, so a second caller cannot claim the name between them. Job creation happens
            // after the lock is released.
            lock (lockToAvoidDuplicateTemplateName)
            {
                if (string.IsNullOrEmpty(templateName))
                {
                    //Now create the template Unique Name
                    long ticks = DateTime.Now.Ticks;
                    // Generated names combine a fixed prefix with the current tick count. For
                    // example, ticks 5000 give "API_Template_5000"; if that name is taken, the
                    // loop below tries "API_Template_1_5000", then "API_Template_2_5000", and so
                    // on, keeping the first free name.
                    string uniqueName = "API_Template_" + ticks;
                    if (Business.ProfileWorker.TemplateLogic.Instance.IsTemplateNameExists(uniqueName))
                    {
                        for (int index = 1; index < int.MaxValue; index++)
                        {
                            uniqueName = "API_Template_" + index + "_" + ticks;
                            if (!Business.ProfileWorker.TemplateLogic.Instance.IsTemplateNameExists(uniqueName))
                                break;
                        }
                    }
                    aTemplate.name = uniqueName;
                }
                else
                {
                    // A caller-supplied name is used exactly as given. Whether that name already
                    // exists is not checked here.
                    aTemplate.name = templateName;
                }

                string templateXML = aTemplate.xmlSerialize();

                //Save the Template before executing the Job
                saveStatus = Business.ProfileWorker.TemplateLogic.Instance.SaveTemplateFromXML(aTemplate.name, templateXML, qcTestsId, defConditionsId, audioLayoutId, fileReadCondId, out id);
            }

            //Create the Job now
            try
            {
                if (saveStatus)
                {
                    bool xjcf = false;
                    // The job is always queued normally here, not on top, and uses no file read
                    // profile. A null result from AddJob is returned as is; only an exception
                    // triggers deletion of the template.
                    JobContract result = this.AddJob(UserName, Password, FilePath, aTemplate.name, ReportFolder, false, PlaceAsHold, xjcf, DateTime.Now, null, jobPriority);
                    return result;
                }
                else
                {
                    EventLogger.WriteToEventLog("Add Job creation failed because template could not be created - AddJobWithTemplateXML API", "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                    throw new Exception("Add Job creation failed because template could not be created");
                }
            }
            catch (Exception ex)
            {
                // This catch sees both exceptions from AddJob and the exception thrown when the
                // template save failed. The template and its branches are deleted only if the save
                // succeeded. Any deletion error is appended to the rethrown message, so the caller
                // learns the template may still exist.
                EventLogger.WriteToEventLog("Exception when adding a job using AddJobWithTemplateXML :> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);

                string error = string.Empty;
                if (saveStatus)
                {
                    EventLogger.WriteToEventLog("Deleting template and template branches created as part of AddJobWithTemplateXML API", "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                    Business.ProfileWorker.TemplateLogic.Instance.DeleteTemplateAndTemplateBranches(id, ref error);
                    error = string.IsNullOrEmpty(error) ? string.Empty : " Template Deletion Failed : " + error;
                }

                throw new Exception("AddJobWithTemplateXML API failed : " + ex.Message + " " + error);
            }
        }
        #endregion

        #region xJCF Submission
        /// <summary>
        /// Add an xJCF to the container xJCF folder.  This will create a file in the xJCF folder and then the Master Controller will pick this up 
        /// at the next interval and create a job to be submitted. The Master Controller will then perform the submission.
        /// The file will be named the name of the submitted source file + ".xjcf".
        /// Calls to this method will be name overwritten due to the name format rule above.
        /// </summary>
        /// <param name="UserName">The username with access to the source file and report folder. This username will be used to add the job.</param>
        /// <param name="Password">The password for to the user above.</param>
        /// <param name="FilePath">The full path to the source file.</param>
        /// <param name="TemplateName">The name of the template that will be used to perform the file submission</param>
        /// <param name="SystemId">SystemId that xJCF was created</param>
        /// <param name="DueBy">Date the source file is due to be submitted</param>
        public string Make_xJCF(string UserName, string Password, string FilePath, string TemplateName, string SystemId, DateTime DueBy)
        {
            CommonService commonService = new CommonService();

            string containerPath = commonService.GetDefaultContainerPath();

            //Check container path accessibility
            if (!Directory.Exists(containerPath))
            {
                throw new Exception("Failed to access container path, please check if '" + containerPath + "' is accessible");
            }

            containerPath = Path.Combine(containerPath, "xJCF");

            try
            {
                //Create XJCF folder inside container if it does not exists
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
                //Create and save XJCF file
                xJCF xjcf = new xJCF();
                // Keeps only the text after the last '\' or '/'. When neither is present,
                // LastIndexOfAny returns -1, so the whole FilePath is used. For example,
                // "\\srv\media\a.mxf" becomes "a.mxf.xjcf".
                xjcf.FileName = FilePath.Substring(FilePath.LastIndexOfAny(new[] { '\\', '/' }) + 1) + ".xjcf";
                string xjcfFilePath = Path.GetFullPath(Path.Combine(containerPath, xjcf.FileName));
                string xjcfFolder = Path.GetFullPath(containerPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                // The resolved file path must lie directly inside the xJCF folder. Any name that
                // resolves elsewhere is rejected before anything is written. Both sides are full
                // paths, and the folder side has trailing separators trimmed so the comparison
                // matches GetDirectoryName's form.
                if (!string.Equals(Path.GetDirectoryName(xjcfFilePath), xjcfFolder, StringComparison.OrdinalIgnoreCase))
                {
                    throw new Exception("Invalid source file name '" + xjcf.FileName + "'");
                }
                xjcf.CreateDate = DateTime.Now;
                xjcf.DueDate = DueBy;
                xjcf.Password = Password;
                xjcf.SourcePath = FilePath;
                xjcf.SystemId = SystemId;
                xjcf.Template = TemplateName;
                xjcf.Username = UserName;
                xjcf.Version = "1.0";
                // A later call for a source file with the same name overwrites this file. That is
                // because the xJCF name is derived only from the source file name.
                xjcf.Write(xjcfFilePath);
                string containerPathWithoutCredentials = xjcf.SourcePath.GetPathWithoutCredentials();
                return string.Format(
                    " File {0} is posted successfully to xjcf folder {1} for container: {2} & template: {3}",
                    xjcf.FileName,
                    Path.Combine(containerPath, "xJCF"),
                    containerPathWithoutCredentials,
                    xjcf.Template);
            }
            catch (Exception e)
            {
                // Failures here are returned as the message text, not thrown. Callers get a string
                // either way and must inspect it to tell success from failure. The container
                // checks above, by contrast, do throw.
                return e.Message;
            }
        }
        #endregion
        #region Job Options
        /// <summary>
        /// Move the specified Job to the top or bottom position in the job queue. 
        /// </summary>
        /// <param name="JobId">The id of the job to move</param>
        /// <param name="Up">Move the job Up to the Next position in the priority queue, if false move the job one position lower in the queue.</param>
        /// <returns>True if successful</returns>
        public bool MoveJob(long JobId, bool Up)
        {
            string refErrorMsg = string.Empty;
            var job = new JobService();
            IXMEBEX.Aurora.MasterController.Business.DataContracts.JobContract jobContract = null;
            // The existence check turns an unknown id into an exception instead of a false return
            // from SwapJobOrder.
            if (job.JobExists(JobId, out jobContract))
            {
                return new JobService().SwapJobOrder(JobId, Up, ref refErrorMsg);
            }
            throw new Exception("Job does not exist");
        }

        /// <summary>
        /// Stop the specified Job from executing or release the Job from On Hold so it can be processed.
        /// </summary>
        /// <param name="JobId">The id of the job to hold or release.</param>
        /// <param name="hold">Set as true to hold the job from executing. Set as false to release the job from on hold</param>
        /// <returns>True if successful</returns>
        public bool HoldJob(long JobId, bool hold)
        {
            var job = new JobService();
            IXMEBEX.Aurora.MasterController.Business.DataContracts.JobContract jobContract = null;
            // The whole contract returned by JobExists is written back with only IsOnHold changed.
            // An unknown id throws.
            if (job.JobExists(JobId, out jobContract))
            {
                jobContract.IsOnHold = hold;
                string refMsg = string.Empty;
                return job.UpdateJob(jobContract, ref refMsg);
            }
            throw new Exception("Job does not exist");
        }

        /// <summary>
        /// Get the list of jobs currently in the system queue
        /// </summary>
        /// <returns>List of JobContract</returns>
        public List<JobContract> GetJobsInQueue()
        {
            // In multi-tenant mode, this system-wide listing is refused with an exception. Only
            // jobs with status Ready are returned.
            if (CommonLogic.Instance.GetMultiTenantUsing())
            {
                throw new Exception(IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.MultiTenantModeError);
            }

            List<JobContract> retValue = new List<JobContract>();
            List<IXMEBEX.Aurora.MasterController.Business.DataContracts.JobContract> jobs = new JobService().GetJobsByJobStatusId(Convert.ToInt32(CommonUtility.JobStatus.Ready));
            foreach (IXMEBEX.Aurora.MasterController.Business.DataContracts.JobContract job in jobs)
            {
                // The path is stripped on the business contract before conversion, so the
                // converted contract carries the stripped path.
                job.ContainerPath = job.ContainerPath.GetPathWithoutCredentials();
                retValue.Add((JobContract)job);
            }

            return retValue;
        }

        public List<JobContract> SearchJob(string searchString)
        {
            List<JobContract> ret = new List<JobContract>();
            // Each search hit is resolved through GetStatus. Hits whose JobID does not convert to
            // a long, or whose job no longer exists, are dropped silently by the empty catch. No
            // hits gives an empty list.
            foreach (ResultAnalyticsSearchDataContract search in CommonLogic.Instance.GetSearchResults(searchString))
            {
                try
                {
                    JobContract j = new JobContract();
                    long jobId = Convert.ToInt64(search.JobID);
                    j = GetStatus(jobId);
                    ret.Add(j);
                }
                catch
                {

                }
            }
            return ret;
        }

        string GetEnumDescription(Enum value)
        {
            // Falls back to the member name when the field has no DescriptionAttribute. Only named
            // enum members are passed in by this class.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes =
            (DescriptionAttribute[])fi.GetCustomAttributes(
            typeof(DescriptionAttribute),
            false);

            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return value.ToString();
        }

        public string GetStatusDescription(long JobId)
        {
            JobContract jc = GetStatus(JobId);

            string statusDescription = string.Empty;
            string EnumDescription = string.Empty;

            // Status arrives as a string and is parsed case-insensitively into JobStatus. A value
            // that is not a member name or number makes Enum.Parse throw.
            int enumJobStatus = Convert.ToInt32(Enum.Parse(typeof(CommonUtility.JobStatus), jc.Status, true));
            // Executing includes the percentage complete, Ready carries no counts, and the other
            // named states include error and warning counts. For example: "Job 42 is
            // <description>. Errors: 1, Warnings: 0".
            switch (enumJobStatus)
            {
                case (int)CommonUtility.JobStatus.Executing:
                    EnumDescription = GetEnumDescription(CommonUtility.JobStatus.Executing);
                    statusDescription = "Job " + jc.JobId + " is " + EnumDescription + " with percentage completed: " + jc.PercentComplete + ". Errors: " + jc.ErrorCount + ", Warnings: " + jc.WarningCount;
                    break;
                case (int)CommonUtility.JobStatus.Ready:
                    EnumDescription = GetEnumDescription(CommonUtility.JobStatus.Ready);
                    statusDescription = "Job " + jc.JobId + " is " + EnumDescription;
                    break;
                case (int)CommonUtility.JobStatus.Aborted:
                    EnumDescription = GetEnumDescription(CommonUtility.JobStatus.Aborted);
                    statusDescription = "Job " + jc.JobId + " is " + EnumDescription + ".  Errors: " + jc.ErrorCount + ", Warnings: " + jc.WarningCount;
                    break;
                case (int)CommonUtility.JobStatus.Completed:
                    EnumDescription = GetEnumDescription(CommonUtility.JobStatus.Completed);
                    statusDescription = "Job " + jc.JobId + " is " + EnumDescription + ".  Errors: " + jc.ErrorCount + ", Warnings: " + jc.WarningCount;
                    break;
                case (int)CommonUtility.JobStatus.Error:
                    EnumDescription = GetEnumDescription(CommonUtility.JobStatus.Error);
                    statusDescription = "Job " + jc.JobId + " is " + EnumDescription + ".  Errors: " + jc.ErrorCount + ", Warnings: " + jc.WarningCount;
                    break;
                case (int)CommonUtility.JobStatus.Finished:
                    EnumDescription = GetEnumDescription(CommonUtility.JobStatus.Finished);
                    statusDescription = "Job " + jc.JobId + " is " + EnumDescription + ".  Errors: " + jc.ErrorCount + ", Warnings: " + jc.WarningCount;
                    break;
                case (int)CommonUtility.JobStatus.Waiting:
                    EnumDescription = GetEnumDescription(CommonUtility.JobStatus.Waiting);
                    statusDescription = "Job " + jc.JobId + " is " + EnumDescription + ".  Errors: " + jc.ErrorCount + ", Warnings: " + jc.WarningCount;
                    break;
                case (int)CommonUtility.JobStatus.PSE:
                    EnumDescription = GetEnumDescription(CommonUtility.JobStatus.PSE);
                    statusDescription = "Job " + jc.JobId + " is " + EnumDescription + ".  Errors: " + jc.ErrorCount + ", Warnings: " + jc.WarningCount;
                    break;
                // A value that parsed but matches no case is shown as the raw status string,
                // without counts.
                default:
                    statusDescription = "Job " + jc.JobId + " is " + jc.Status.ToString();
                    break;
            }
            return statusDescription;

        }
        /// <summary>
        /// Returns the overall status, percentage completed and speed of the job.  The job id is returned from the AddJob function.
        /// </summary>
        /// <param name="JobId">Id of the job to get the status of</param>
        public JobContract GetStatus(long JobId)
        {
            IXMEBEX.Aurora.MasterController.Business.DataContracts.JobContract jobContract = null;
            var job = new JobService();
            // Unknown ids throw rather than return null. SearchJob and GetStatusDescription rely
            // on that exception.
            if (job.JobExists(JobId, out jobContract))
            {
                jobContract.ContainerPath = jobContract.ContainerPath.GetPathWithoutCredentials();
                return (JobContract)jobContract;
            }
            throw new Exception("Job does not exist");
        }

        #endregion

        #region Reporting

        /// <summary>
        /// Retrieve the XML report file of the specified job.  This is only possible if the 'Include Detailed Results' is set in the
        /// reporting options of the job before it is processed.
        /// </summary>
        /// <param name="JobId">The ID of the job to get the report of</param>
        /// <param name="refMsg">If the method returns an empty string then refMsg may contain an error message</param>
        /// <returns>The content of the XML report file</returns>
        public string GetReportXML(long JobId, ref string refMsg)
        {
            // Job ids are handed to ReportService as decimal strings.
            return new ReportService().GetReportXml(Convert.ToString(JobId), ref refMsg);
        }

        /// <summary>
        /// Retrieve the PDF report file of the specified job.  This is only possible if the 'PDF' Output Type is set in the
        /// reporting options of the job before it is processed.
        /// </summary>
        /// <param name="JobId">The ID of the job to get the report of</param>
        /// <param name="refMsg">If the method returns null then refMsg may contain an error message</param>
        /// <returns>Return the PDF report file in a byte Array</returns>
        public byte[] GetReportPDF(long JobId, ref string refMsg)
        {
            return new ReportService().GetReportPDF(Convert.ToString(JobId), ref refMsg);
        }

        /// <summary>
        /// Retrieve the PDF PSE report file of the specified job.
        /// </summary>
        /// <param name="JobId">The ID of the job to get the report of</param>
        /// <param name="refMsg">If the method returns null then refMsg may contain an error message</param>
        /// <returns>Return the PDF report file in a byte Array</returns>
        public byte[] GetPSECertificatePDF(long JobId, ref string refMsg)
        {
            return new ReportService().GetPSECertificatePDF(Convert.ToString(JobId), ref refMsg);
        }

        /// <summary>
        /// Retrieve the XML report file path of the specified job.  This is only possible if the 'Include Detailed Results' is set in the
        /// reporting options of the job before it is processed and IIS has been configured to allow read access to the Aurora report data folder.
        /// </summary>
        /// <param name="JobId">The ID of the job to get the report of</param>
        /// <returns>The http path to the requested .xml file</returns>
        public string GetReportXmlPath(long JobId)
        {
            return new ReportService().GetReportXmlPath(Convert.ToString(JobId));
        }

        /// <summary>
        /// Retrieve the HTML report file of the specified job.  This is only possible if the 'HTML Report' Output Type is set in the
        /// reporting options of the job before it is processed.
        /// </summary>
        /// <param name="JobId">The ID of the job to get the report of</param>
        /// <param name="refMsg">If the method returns null or empty string then refMsg may contain an error message</param>
        /// <returns>Return the html report file in a string</returns>
        public string GetReportHTML(long JobId, ref string refMsg)
        {
            return new ReportService().GetReportHtml(Convert.ToString(JobId), ref refMsg);
        }

        #endregion

        #region General Use And Status Functions

        /// <summary>
        /// Return a list of machines currently manageable by the service
        /// </summary>
        public List<MachineContract> GetMachines()
        {
            List<MachineContract> machines = new List<MachineContract>();
            // Reads the live slave dictionary directly, so the result reflects the connections
            // known at the moment of the call. HostName is reported in the IPAddress field.
            Dictionary<int, SlaveEntity> slaveDictionary = SlaveConnection.slaveDictionary;

            foreach (IXMEBEX.Aurora.MasterController.Business.Entity.SlaveEntity sl in slaveDictionary.Values)
            {
                var machine = new MachineContract();
                machine.IPAddress = sl.HostName;
                machine.PortNumber = sl.PortNumber;
                machine.ProcessorCount = sl.GetProcessorCount();
                machine.Status = sl.Status.ToString();
                machine.ActiveVUCount = sl.GetProcessorsInUseCount();
                machine.Version = sl.Version;
                machine.TotalVUCount = sl.GetTotalVUCount();
                machines.Add(machine);
            }

            return machines;
        }

        /// <summary>
        /// Get the list of all processors in the currently active
        /// license key that are manageable by the service
        /// </summary>
        public List<ProcessorContract> GetProcessors()
        {
            return IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ProcessorContract.ConvertAPIZalrotor(IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.Instance.GetProcessors());
        }

        /// <summary>
        /// Get the list of all templates in the system
        /// </summary>
        /// <returns>List of template names</returns>
        public string[] GetTemplates()
        {
            Dictionary<string, IXMEBEX.Aurora.MasterController.Business.DataContracts.TemplateContract> results = new JobService().GetTemplates(string.Empty);
            int index = 0;

            int activeTemplates = 0;
            foreach (KeyValuePair<string, TemplateContract> template in results)
            {
                if (template.Value.IsActive)
                    activeTemplates += 1;
            }

            int templateCount = activeTemplates;
            List<IXMEBEX.Aurora.Shared.Template> smart = new NewTemplateData().GetAllSmartTemplates();
            if (smart != null)
            {
                templateCount += smart.Count;
            }

            // The array is sized to the active template count plus the smart template count. The
            // filling loop below must apply the same IsActive filter: counting more than it fills
            // leaves null slots at the end, and filling more than it counts throws
            // IndexOutOfRangeException.
            string[] templates = new string[templateCount];
            // Active stored templates come first in the returned array, then smart templates, each
            // in enumeration order.
            foreach (KeyValuePair<string, TemplateContract> template in results)
            {
                if (template.Value.IsActive)
                {
                    templates[index] = template.Value.Name;
                    index++;
                }
            }

            if (smart != null)
            {
                foreach (IXMEBEX.Aurora.Shared.Template smartTemplate in smart)
                {
                    templates[index] = smartTemplate.Name;
                    index++;
                }
            }

            return templates;
        }

        /// <summary>
        /// Return the default container path string defined in the IXMEBEX.Aurora.MasterController.Wcf App.config
        /// </summary>
        public string GetDefaultContainerPath()
        {
            return new CommonService().GetDefaultContainerPath();
        }

        /// <summary>
        /// Return the default report path string defined in the IXMEBEX.Aurora.MasterController.Wcf App.config
        /// </summary>
        public string GetDefaultReportPath()
        {
            return new CommonService().GetDefaultReportPath();
        }

        #endregion

        #region Attachments

        /// <summary>
        /// Retrieve the IBI data file of the specified job.  This is only possible if the 'Duplicate' Output Type is set in the
        /// reporting options of the job before it is processed.
        /// </summary>
        /// <param name="fileName">The name of the iBI file to get the report of</param>
        /// <param name="fileSize">The fileSize of the iBI file to get the report of</param>
        /// <returns>The content of the iBI data file</returns>
        public string GetIBIData(string fileName, long fileSize)
        {
            string iBIData = IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.Instance.GetIBIData(fileName, fileSize);

            return iBIData;
        }

        /// <summary>
        /// Retrieve the Quality Error data file of the specified job.  This is only possible if the 'Duplicate' Output Type is set in the
        /// reporting options of the job before it is processed.
        /// </summary>
        /// <param name="fileName">The name of the Quality Error file to get the report of</param>
        /// <param name="fileSize">The fileSize of the Quality Error file to get the report of</param>
        /// <returns>The content of the Quality Error event data file as a byte array</returns>
        public byte[] GetQualityErrorData(string fileName, long fileSize)
        {
            return IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.Instance.GetQualityErrorData(fileName, fileSize);
        }

        /// <summary>
        /// Retrieve the Quality Error Index file of the specified job.  This is only possible if the 'Duplicate' Output Type is set in the
        /// reporting options of the job before it is processed.
        /// </summary>
        /// <param name="fileName">The name of the Quality Error file to get the report of</param>
        /// <param name="fileSize">The fileSize of the Quality Error file to get the report of</param>
        /// <returns>The content of the Quality Error index file as a byte array</returns>
        public byte[] GetQualityErrorIndex(string fileName, long fileSize)
        {
            return IXMEBEX.Aurora.MasterController.Business.CommonWorker.CommonLogic.Instance.GetQualityErrorIndex(fileName, fileSize);
        }

        #endregion

        #region Job Processing

        /// <summary>
        /// Delete the specified Job.  The job can be in any state - queued, running or complete.
        /// </summary>
        /// <param name="JobId">The id of the job to delete</param>
        /// <param name="refErrorMsg">The error message if false is returned.</param>
        /// <returns>True if the job is successfully deleted.</returns>
        public bool DeleteJob(long JobId, ref string refErrorMsg)
        {
            string containerPath = string.Empty;

            var job = new JobService();
            IXMEBEX.Aurora.MasterController.Business.DataContracts.JobContract jobContract = null;
            if (job.JobExists(JobId, out jobContract))
            {
                JobService jobService = new JobService();
                // Status is read again after the existence check and selects the delete path.
                // Executing jobs go to RemoveRunningJob, Waiting and Ready to DeleteJob, and every
                // other status to DeleteCompletedJob, with an empty container path.
                CommonUtility.JobStatus jobStatus = (CommonUtility.JobStatus)jobService.GetJobStatus(JobId);

                if (jobStatus.Equals(CommonUtility.JobStatus.Executing))
                {
                    return new JobService().RemoveRunningJob(JobId, ref refErrorMsg);
                }
                else if (jobStatus.Equals(CommonUtility.JobStatus.Waiting) || jobStatus.Equals(CommonUtility.JobStatus.Ready))
                {
                    return new JobService().DeleteJob(JobId, ref refErrorMsg);
                }
                else
                {
                    return new JobService().DeleteCompletedJob(JobId, ref refErrorMsg, containerPath);
                }
            }
            else
            {
                // Unlike MoveJob, HoldJob and GetStatus, an unknown job here is reported through
                // refErrorMsg and false rather than an exception.
                refErrorMsg = "Job does not exist";
                return false;
            }
        }

        #endregion

        #region Template Operations

        /// <summary>
        /// Works with the specified name and deletes the template from database if it exists and also deletes the branches of the template
        /// if any <seealso cref="IXMEBEX.Aurora.MasterController.Wcf.Implementation.ApiService.ImportTemplate"/>
        /// </summary>
        /// <param name="TemplateName">The name of the template</param>
        public void DeleteTemplateByName(string TemplateName)
        {
            try
            {
                NewTemplateData newTemplateData = new NewTemplateData();
                newTemplateData.DeleteTemplateByName(TemplateName);
            }
            catch (Exception ex)
            {
                IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("DeleteTemplateByName:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                // The original exception is kept as InnerException so clients can see the cause;
                // the same pattern is used by the export and import methods.
                throw new Exception("DeleteTemplateByName Error. For more details see the inner exception field.", ex);
            }
        }

        /// <summary>
        /// Works with the specified name and exports the template from database if it exists and also exports the branches of the template
        /// if any <seealso cref="IXMEBEX.Aurora.MasterController.Wcf.Implementation.ApiService.ImportTemplate"/>
        /// </summary>
        /// <param name="TemplateName">The name of the template</param>
        public string ExportTemplateByName(string TemplateName)
        {
            try
            {
                NewTemplateData newTemplateData = new NewTemplateData();
                string exportTemplateData = newTemplateData.ExportTemplateByName(TemplateName);

                return exportTemplateData;
            }
            catch (Exception ex)
            {
                IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("ExportTemplateByName:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                throw new Exception("ExportTemplateByName Error. For more details see the inner exception field.", ex);
            }
        }

        /// <summary>
        /// Imports specified XML into database.
        /// </summary>
        /// <param name="TemplateXml"> Template XML content </param>
        /// <param name="userName"> Login details of user (user name and password) to access Aurora </param>
        /// <param name="password"> Login details of user (user name and password) to access Aurora </param>
        /// <param name="ValidationErrors">Outputs collection of validation errors.</param>
        /// <remarks>
        /// Client has to call the XMLValidator before importing any XML. The XMLValidator will address some of the key issues that can occur during/after import of template XML.
        /// For example the object IDs (Primary Keys) of each entity stored in the database is unique, if any template is deleted partially from database and if there is any reference to those IDs in FileReadEventConditnons and/or LogEventConditions.
        /// Validator checks if any IDs are not defined and if not defined it will give specific error message, so that the issue can be investigated or the settings can be fixed. Validator also provides recommendations to be followed before importing the template XML.
        /// </remarks>
        /// <returns>True on success and False on failure</returns>
        public bool ImportTemplate(string TemplateXml, string userName, string password, out List<ValidationError> ValidationErrors)
        {
            try
            {
                string refMsg = string.Empty;
                // The user lookup must yield exactly one match. No match or several matches both
                // raise "User does not exist", which is wrapped by the catch below.
                var userList = UserLogic.Instance.GetUserByType(userName, String.Empty, password, true, ref refMsg);

                if (userList.Count != 1)
                    throw new Exception("User does not exist");

                int userId = userList[0].Id;
                NewTemplateData newTemplateData = new NewTemplateData();
                List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError> validationErrors = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError>();
                var result = newTemplateData.ImportTemplate(TemplateXml, userId, out validationErrors);

                // Validation errors are returned even when the import itself reports false.
                ValidationErrors = IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError.ConvertAPIZalrotor(validationErrors);
                return result;
            }
            catch (Exception ex)
            {
                IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("ImportTemplate:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                throw new Exception("ImportTemplate Error. For more details see the inner exception field.", ex);
            }
        }
        #endregion

        #region Licence
        /// <summary>
        /// Provides the license status by returning the License status data contract.
        /// </summary>        
        /// <returns>Returns the LiceseContract which is a license status data contract "LicenseStatusInfo.cs"</returns>
        public LicenseStatusInfo Get_LicenseStatus()
        {
            CommonService comSer = new CommonService();
            LicenseVerificationUnit[] licenceVerfUnits = comSer.GetLicenceVerificationUnits();

            LicenseStatusInfo licStatus = new LicenseStatusInfo();
            int processorCount = 0;
            int processorLicenseCount = 0;
            string AuroraEnterprise = string.Empty;
            int hardingFPAUnits = 0;
            int hardingFPA4KUnits = 0;
            int cudaDeviceCount = 0;
            int cudaDeviceCount4K = 0;

            comSer.GetProcessors(ref processorCount, ref processorLicenseCount);

            // This is the provisional status, based only on the processor count. It is replaced if
            // a local verification unit is found below.
            if (processorCount > 0)
            {
                licStatus.licenseStatus = "Active";
            }
            else
            {
                licStatus.licenseStatus = "Inactive";
            }

            comSer.GetAuroraPro(ref AuroraEnterprise);

            // "Pro" with 4 or more processors is reported as "Pro (Enterprise)". The product-type
            // checks that follow take precedence over both.
            if (AuroraEnterprise.Equals("Pro", StringComparison.OrdinalIgnoreCase) && processorCount >= 4)
                AuroraEnterprise = "Pro (Enterprise)";

            if (CommonLogic.Instance.IsProductTypeAuroraFileQCPro())
            {
                AuroraEnterprise = "File QC Pro";
            }
            else if (CommonLogic.Instance.IsProductTypeAuroraFileQCProPlus())
            {
                AuroraEnterprise = "File QC Pro Plus";
            }
            comSer.GetHardingFPAUnits(ref cudaDeviceCount, ref hardingFPAUnits);
            comSer.GetHardingFPA4KUnits(ref cudaDeviceCount4K, ref hardingFPA4KUnits);

            licStatus.daysLeft = 0;

            licStatus.hardingFPANum = hardingFPAUnits;
            licStatus.hardingFPA4KNum = hardingFPA4KUnits;
            licStatus.licenseSKU = "Aurora " + AuroraEnterprise;
            licStatus.VUNum = processorCount;
            string awsMarketPlaceString = CommonLogic.Instance.GetFeature(Features.USE_ALL_CORES); ;
            // When the USE_ALL_CORES feature is on, cores per VU come from the marketplace count
            // instead of the configured value.
            if (StringExtensions.HasTrueString(awsMarketPlaceString))
            {
                licStatus.coresPerVU = CommonLogic.Instance.GetCoreCountPerVUForAWSMarketplace();
            }
            else
            {
                licStatus.coresPerVU = Convert.ToInt32(CommonLogic.Instance.GetCoreCountPerVU());
            }
            licStatus.gpusAvailable = comSer.GetCUDADeviceCnt();

            // "On-Metaglue" is reported to API clients simply as "On". Other values pass through
            // unchanged.
            comSer.GetMXFMode(ref licStatus.mxfAS11);
            if (licStatus.mxfAS11 == "On-Metaglue")
            {
                licStatus.mxfAS11 = "On";
            }

            comSer.GetAS10MXFMode(ref licStatus.mxfAS10);


            licStatus.autoFixCorrection = Convert.ToInt32(comSer.GetAutoFixCorrectionCount());
            licStatus.pvq = Convert.ToInt32(comSer.GetPVQLicenseCount());
            licStatus.tekmos = Convert.ToInt32(comSer.GetTekMosLicenseCount());

            licStatus.dolby = comSer.GetDolbyEnabledStatus();

            foreach (LicenseVerificationUnit u in licenceVerfUnits)
            {
                try
                {
                    if (u.HostIP == "127.0.0.1")
                    {
                        // TimeSpan.Days truncates toward zero. For example, 2 days and 20 hours
                        // left gives 2, and an expiry 30 hours ago gives -1. When no local unit is
                        // found, daysLeft stays 0.
                        licStatus.daysLeft = (u.ExpireDate - DateTime.Now).Days;
                        string licStat = u.LicenseStatus;

                        // Status text is matched by prefix and case-sensitively. Anything not
                        // starting with "Activated", "Trial" or "Licensed" is reported as
                        // Inactive.
                        if (licStat.StartsWith("Activated") || licStat.StartsWith("Trial") || licStat.StartsWith("Licensed"))
                        {
                            licStatus.licenseStatus = "Active";
                        }
                        else
                        {
                            licStatus.licenseStatus = "Inactive";
                        }
                        break;
                    }
                }
                catch { }
            }

            if (licStatus.licenseStatus == string.Empty && licenceVerfUnits.Length > 0)
            {
                LicenseVerificationUnit u = licenceVerfUnits[0];
                licStatus.daysLeft = (u.ExpireDate - DateTime.Now).Days;
                string licStat = u.LicenseStatus;

                if (licStat.StartsWith("Activated") || licStat.StartsWith("Trial") || licStat.StartsWith("Licensed"))
                {
                    licStatus.licenseStatus = "Active";
                }
                else
                {
                    licStatus.licenseStatus = "Inactive";
                }
            }

            return licStatus;
        }

        /// <summary>
        /// To be used to Toggle Multi-core mode of VU
        /// </summary>
        /// <param name="isVUMultiCoreModeEnabled">Returns the Multi-Core mode bool</param>
        /// <returns>Returns the status of toggling success or failure</returns>
        public bool ToggleVUCoreMode(out bool isVUMultiCoreModeEnabled)
        {
            isVUMultiCoreModeEnabled = false;
            bool result = false;
            try
            {
                // SetMultiCoreStatus returns the state after toggling; only "1" means multi-core
                // is on. Any exception yields false, with the out value left false.
                string status = new CommonService().SetMultiCoreStatus();
                if (status == "1")
                    isVUMultiCoreModeEnabled = true;
                else
                    isVUMultiCoreModeEnabled = false;

                result = true;
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// To be used to inquire whether VU is in Multi-core mode 
        /// </summary>
        /// <returns>bool value suggesting Multi core setting of VU</returns>
        public bool isVUMultiCore()
        {
            bool result = false;
            // Only the exact string "1" counts as multi-core; any other value, including null,
            // means single-core.
            string status = new CommonService().GetMultiCoreStatus();
            if (status == "1")
                result = true;
            return result;
        }
        #endregion
        #region Service map
        /// <summary>
        /// Get the Service Map data for a given fileFullPath. Note: The Cached Service Map should have been previously generated and stored 
        /// for this feature to be functional.
        /// </summary>
        /// <param name="fileFullPath"> Full path of the media file for which the calling client is requesting the Service Map data.</param>
        /// <returns> Service Map XML is returned as an out parameter</returns>
        /// 
        public string GetServiceMapData(string fileFullPath)
        {
            string serviceMapData = string.Empty;
            // A whitespace-only path, or a file that does not exist, yields an empty string. A
            // relative path is resolved against the process working directory by FileInfo.
            if (fileFullPath.Trim().Length > 0)
            {
                FileInfo fileInfo = new FileInfo(fileFullPath);
                if (fileInfo.Exists)
                {
                    // The resolved full path and the file's current size are both passed along.
                    serviceMapData = CommonLogic.Instance.GetServiceMapData(fileInfo.FullName, fileInfo.Length);
                }
            }
            return serviceMapData;
        }

        /// <summary>
        /// To import Service Map for a given fileFullPath. This will be used to avoid any rediagnosis on unedited files. This API should be followed by the API to submit the Job (which determines Pass/Fail)
        /// </summary>
        /// <param name="fileFullPath"> Full path of the media file</param>
        /// <param name="serviceMapData"> Content of the universal registry file as Service Map data</param>
        /// <returns> Returns a boolean value indicating save status</returns>
        public bool SetServiceMapData(string fileFullPath, string serviceMapData)
        {
            bool saveStatus = false;
            // A whitespace-only path or a missing file returns false without saving anything.
            if (fileFullPath.Trim().Length > 0)
            {
                FileInfo fileInfo = new FileInfo(fileFullPath);
                if (fileInfo.Exists)
                {
                    saveStatus = CommonLogic.Instance.SaveServiceMapData(fileInfo.FullName, fileInfo.Length, serviceMapData);
                }
            }
            return saveStatus;
        }
        #endregion

        #region add job with comparison
        /// <summary>
        /// Add the specified job to Aurora. A full file path with no credentials and a user with access to the file are expected as parameters.
        /// </summary>
        /// <param name="UserName">User name of the user adding the job</param>
        /// <param name="Password">Password of the user adding the job</param>
        /// <param name="FilePath">Full file path to be processed. This file must be accessible to both the client and the server</param>
        /// <param name="TemplateName">Name of the template to be applied to the file.  If the template doesn't exist an error is thrown.</param>
        /// <param name="ReportFolder">Location of the report folder.  This is where the created report will be saved. If NULL or empty string are supplied the default report folder will be used.</param>
        /// <param name="QueueOnTop">Whether to place the job onto the front of the job queue or not</param>
        /// <param name="PlaceAsHold">Whether to place the job on hold or not</param>
        /// <param name="ReferenceJobId">The id of the job to be used to compare with this job id. Refer the AddComparisonJob api to add compare job</param> 
        public JobContract AddJobWithReferenceCompare(string UserName, string Password, string FilePath, string TemplateName, string ReportFolder, bool QueueOnTop, bool PlaceAsHold, int ReferenceJobId)
        {
            //Get Default API job priority from app.config, if its missing or modified wrongly set highest priority
            int apiJobpriority = 9;
            // Uses the same priority rule as AddJob: the configured value if it is 1 to 9,
            // otherwise 9. Unlike AddJob, ReportFolder is passed unchanged, and no file read
            // profile is given.
            string appConfigPriority = JobLogic.Instance.GetAppConfiguration("AuroraAPIJobPriority");
            int jobPriority;
            if (!string.IsNullOrEmpty(appConfigPriority))
            {
                if (int.TryParse(appConfigPriority, out jobPriority))
                {
                    if (jobPriority >= 1 && jobPriority <= 9)
                        apiJobpriority = jobPriority;
                }
            }
            JobContract result = (JobContract)JobLogic.Instance.SaveJob(UserName, Password, FilePath, TemplateName, ReportFolder, QueueOnTop, PlaceAsHold, false, DateTime.Now, apiJobpriority, ReferenceJobId);

            if (result != null)
            {
                result.ContainerPath = result.ContainerPath.GetPathWithoutCredentials();
            }

            return result;
        }

        /// <summary>
        /// To create user defined comparison job. System defined comparison jobs can be created using JobSubmit with ReferenceJobId (not Async)
        /// </summary>
        /// <param name="ReferenceJobId">Id of the source of truth job</param>
        /// <param name="DownstreamJobId">Id of the downstream job</param>
        /// <returns>Returns the new comparison job Id</returns>
        public string AddComparisonJob(int ReferenceJobId, int DownstreamJobId)
        {
            return CommonLogic.Instance.AddCompareJob(ReferenceJobId, DownstreamJobId);
        }

        /// <summary>
        /// To get the comparison result after creating user defined comparison job
        /// </summary>
        /// <param name="ComparisonJobStaus">Pass the comparison job Id</param>
        /// <returns>Returns ResultComparisonJob data contract</returns>
        public IXMEBEX.Aurora.Shared.ResultComparison.ResultComparisonJob GetComparisonJobStatus(String ComparisonJobStaus)
        {
            return CommonLogic.Instance.GetStatus(ComparisonJobStaus);
        }

        /// <summary>
        /// Get the list of comparison jobs from DB
        /// </summary>
        /// <returns>Rerurns the List of comparison jobs</returns>
        public List<IXMEBEX.Aurora.Shared.ResultComparison.ResultComparisonJob> GetAllComparisonJobs()
        {
            // In multi-tenant mode, the full comparison job list is refused with an exception.
            if (CommonLogic.Instance.GetMultiTenantUsing())
            {
                throw new Exception(IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.MultiTenantModeError);
            }
            return CommonLogic.Instance.GetAllComparisonJobs();
        }
        #endregion
        #region doNotUseImportProfileFromAPI
        /// <summary>
        /// Imports specified XML into database.
        /// </summary>
        /// <param name="ProfileType"> Branch name such as Audio layout, defaltConditions, QCTests, FileReadConditions and AutoFixCorrection (Case Sensitive)</param>
        /// <param name="ProfileXml"> Profile Branch XML content </param>
        /// <param name="ValidationErrors">Outputs collection of validation errors.</param>
        /// <remarks>
        /// Client has to call the ImportProfile API. ImportProfile API will perform the validations for the XML. 
        /// Validations checks for issues that could occur while importing a XML. Validator checks, if any IDs are 
        /// not defined and if not defined it will give specific error message, so that the issue can be investigated or 
        /// the settings can be fixed. Validator also provides recommendations to be followed before importing the profile XML.
        /// </remarks>
        /// <returns>True on success and False on failure</returns>
        public bool ImportProfile(string ProfileType, string ProfileXml, out List<ValidationError> ValidationErrors)
        {
            // This delegates directly to ImportPartialTemplate, so the same AutoFixCorrection
            // handling and error rules apply.
            return this.ImportPartialTemplate(ProfileType, ProfileXml, out ValidationErrors);
        }
        #endregion

        #region deprecated
        /// <summary>
        /// Imports Partial Template with Name.
        /// </summary>
        /// <param name="PartialTemplateType">input the partial template type</param>
        /// <param name="PartialTemplateXml">pass the exported branch xml for the given branch name</param>
        /// <param name="ValidationErrors">Outputs collection of validation errors.</param>
        public bool ImportPartialTemplate(string PartialTemplateType, string PartialTemplateXml, out List<ValidationError> ValidationErrors)
        {
            bool saved = false;
            try
            {
                List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError> validationErrors = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError>();

                //Remove loudnessFixCorrection if Profile is AutoFixCorrection, so that validation of UserReferenceLoudness is not done.
                if ("AutoFixCorrection".Equals(PartialTemplateType, StringComparison.OrdinalIgnoreCase))
                {
                    // The stripped XML is also what gets imported, not only what gets validated,
                    // so loudness correction settings from the input are not stored.
                    PartialTemplateXml = Business.ProfileWorker.TemplateLogic.Instance.RemoveLoudnessCorrectionFromXml(PartialTemplateXml);
                }

                saved = XmlValidation.ValidateProfileXml(PartialTemplateXml, PartialTemplateType, ref validationErrors);
                ValidationErrors = IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError.ConvertAPIZalrotor(validationErrors);

                // A validation failure returns false with the errors listed. An import failure, by
                // contrast, throws with the import message wrapped as the inner exception.
                if (saved)
                {
                    string refMsg;
                    saved = Business.ProfileWorker.TemplateLogic.Instance.ImportBranchXml(PartialTemplateType, PartialTemplateXml, out refMsg);

                    if (!saved)
                    {
                        throw new Exception(refMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("ImportPartialTemplate:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                throw new Exception("ImportPartialTemplate Error. For more details see the inner exception field.", ex);
            }

            return saved;
        }
        #endregion
        #region nonInterfaceMembers

        /// <summary>
        /// Imports a template branch XML without template names and returns the generated profile name and id.
        /// </summary>
        /// <param name="PartialTemplateType">input the partial template type</param>
        /// <param name="PartialTemplateXml">pass the branch xml for the given branch name</param>
        /// <param name="ValidationErrors">Outputs collection of validation errors.</param>
        /// <param name="partialTemplateName">Output the partial template name based on the type provided</param>
        /// <param name="profileId">Output the id of the imported profile</param>
        private bool ImportPartialTemplateWithoutNames(string PartialTemplateType, string PartialTemplateXml, out List<ValidationError> ValidationErrors, out string partialTemplateName, out int profileId)
        {
            bool saved = false;
            string profileName = string.Empty;
            int profId = 0;

            try
            {
                List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError> validationErrors = new List<IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError>();

                //Remove loudnessFixCorrection if Profile is AutoFixCorrection, so that validation of UserReferenceLoudness is not done.
                if ("AutoFixCorrection".Equals(PartialTemplateType, StringComparison.OrdinalIgnoreCase))
                {
                    // As in ImportPartialTemplate, the stripped XML is both validated and
                    // imported.
                    PartialTemplateXml = Business.ProfileWorker.TemplateLogic.Instance.RemoveLoudnessCorrectionFromXml(PartialTemplateXml);
                }

                saved = XmlValidation.ValidateProfileXml(PartialTemplateXml, PartialTemplateType, ref validationErrors);
                ValidationErrors = IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ValidationError.ConvertAPIZalrotor(validationErrors);

                if (saved)
                {
                    string refMsg;
                    saved = Business.ProfileWorker.TemplateLogic.Instance.ImportBranchXmlWithoutTemplateNames(PartialTemplateType, PartialTemplateXml, out refMsg, out profileName, out profId);

                    if (!saved)
                    {
                        throw new Exception(refMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("ImportPartialTemplate:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                throw new Exception("ImportPartialTemplate Error. For more details see the inner exception field.", ex);
            }

            // When validation fails, the name stays empty and the id stays 0. Callers must check
            // ValidationErrors before using either.
            partialTemplateName = profileName;
            profileId = profId;

            return saved;
        }
        #endregion
        #region doNotUseImportPartialTemplatesFromAPI
        /// <summary>
        /// Imports the profiles contained in a zip file.
        /// </summary>
        /// <param name="templateZipFileContent">Zip file containing individual profiles</param>
        /// <param name="templateZipFileName">file name</param>
        public bool ImportProfiles(byte[] templateZipFileContent, string templateZipFileName)
        {
            bool success = false;

            try
            {
                // Unlike the other template operations, exceptions here are only logged and
                // returned as false, not rethrown.
                success = Business.ProfileWorker.TemplateLogic.Instance.ImportTemplate(templateZipFileContent, templateZipFileName);
            }
            catch (Exception ex)
            {
                success = false;
                IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("ImportProfiles:> " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return success;
        }
        #endregion
        #region VU_Hosts_Config

        /// <summary>
        /// To newly activate licence through online mode
        /// </summary>
        /// <param name="licenseKey">licence key</param>
        /// <param name="ipAddress">specify the VU ip address. Use 127.0.0.1 to activate local licence. If null 127.0.0.1 will be selected</param>
        /// <param name="statusMsg">out variable giving out the error message</param>
        /// <returns>Returns the status of the operation</returns>        
        public bool ActivateVULicenseOnline(string licenseKey, string ipAddress, out string statusMsg)
        {
            bool retVal = false;
            string error = "";
            statusMsg = error;
            // While a floating licence is in use, nothing is attempted, and the method returns
            // false with an empty status message.
            bool isFloatingLicUsed = CommonLogic.Instance.IsFloatingLicenceInUse();
            if (!isFloatingLicUsed)
            {
                CommonService commonSer = new CommonService();
                LicenseVerificationUnit[] licenceVerfUnits = commonSer.GetLicenceVerificationUnits();

                // Every unit whose HostIP equals the target is activated. retVal and error end up
                // reflecting the last attempt, and an exception on one unit sets retVal to false.
                foreach (LicenseVerificationUnit verUnit in licenceVerfUnits)
                {
                    try
                    {
                        // A null or whitespace address means the local unit, 127.0.0.1. Addresses
                        // are compared as exact strings.
                        if (!string.IsNullOrWhiteSpace(ipAddress))
                        {
                            if (verUnit.HostIP.Equals(ipAddress))
                            {
                                LicenseVerificationUnit licenceVerfUnit1 = verUnit;
                                licenceVerfUnit1.LicenceKey = licenseKey;
                                retVal = CommonLogic.Instance.ActivateLicenceFromKey(ref licenceVerfUnit1, out error);
                            }
                        }
                        else
                        {
                            if (verUnit.HostIP.Equals("127.0.0.1"))
                            {
                                LicenseVerificationUnit licenceVerfUnit1 = verUnit;
                                licenceVerfUnit1.LicenceKey = licenseKey;
                                retVal = CommonLogic.Instance.ActivateLicenceFromKey(ref licenceVerfUnit1, out error);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        retVal = false;
                        IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("ActivateVULicenseOnline failed : " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }

                // An error text from the activation call takes precedence over the generic success
                // or failure message.
                if (!string.IsNullOrWhiteSpace(error))
                {
                    statusMsg = error;
                }
                else
                {
                    if (!retVal)
                    {
                        statusMsg = "Activation of license " + licenseKey + " failed.";
                    }
                    else
                    {
                        statusMsg = "Activation of license " + licenseKey + " key was successful.";
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// To deactivate licence through online mode
        /// </summary>
        /// <param name="ipAddress">specify the VU ip address. Use 127.0.0.1 to deactivate local licence. If null 127.0.0.1 will be selected</param>
        /// <param name="statusMsg">out variable giving out the error message</param>
        /// <returns>Returns the status of the operation</returns>
        public bool DeactivateVULicenseOnline(string ipAddress, out string statusMsg)
        {
            bool retVal = false;
            string error = "";
            statusMsg = error;
            // While a floating licence is in use, nothing is attempted, and the method returns
            // false with an empty status message.
            bool isFloatingLicUsed = CommonLogic.Instance.IsFloatingLicenceInUse();
            if (!isFloatingLicUsed)
            {
                CommonService commonSer = new CommonService();
                LicenseVerificationUnit[] licenceVerfUnits = commonSer.GetLicenceVerificationUnits();

                // Every unit whose HostIP equals the target is deactivated. retVal and error
                // reflect the last attempt; a blank address selects 127.0.0.1.
                foreach (LicenseVerificationUnit verUnit in licenceVerfUnits)
                {
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(ipAddress))
                        {
                            if (verUnit.HostIP.Equals(ipAddress))
                            {
                                LicenseVerificationUnit licenceVerfUnit1 = verUnit;
                                retVal = CommonLogic.Instance.DeactivateLicence(ref licenceVerfUnit1, out error);
                            }
                        }
                        else
                        {
                            if (verUnit.HostIP.Equals("127.0.0.1"))
                            {
                                LicenseVerificationUnit licenceVerfUnit1 = verUnit;
                                retVal = CommonLogic.Instance.DeactivateLicence(ref licenceVerfUnit1, out error);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        retVal = false;
                        IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("DeactivateVULicenseOnline failed : " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }

                // Here a whitespace-only error counts as an error, whereas activation ignores it
                // by checking IsNullOrWhiteSpace.
                if (!string.IsNullOrEmpty(error))
                {
                    statusMsg = error;
                }
                else
                {
                    if (!retVal)
                    {
                        statusMsg = "Deactivation of license failed.";
                    }
                    else
                    {
                        statusMsg = "Deactivation of license was successful.";
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Get the list of jobs currently in the system process
        /// </summary>
        /// <returns>List of JobContract</returns>
        public List<JobContract> GetJobsInProcess()
        {
            // In multi-tenant mode, this system-wide listing is refused with an exception. Only
            // jobs with status Executing are returned.
            if (CommonLogic.Instance.GetMultiTenantUsing())
            {
                throw new Exception(IXMEBEX.Aurora.MasterController.Wcf.Properties.Resource.MultiTenantModeError);
            }

            List<JobContract> retValue = new List<JobContract>();
            List<IXMEBEX.Aurora.MasterController.Business.DataContracts.JobContract> jobs = new JobService().GetJobsByJobStatusId(Convert.ToInt32(CommonUtility.JobStatus.Executing));
            foreach (IXMEBEX.Aurora.MasterController.Business.DataContracts.JobContract job in jobs)
            {
                job.ContainerPath = job.ContainerPath.GetPathWithoutCredentials();
                retValue.Add((JobContract)job);
            }

            return retValue;
        }

        /// <summary>
        /// To add specified Verification unit to the database
        /// </summary>
        /// <param name="hostAddress">specify the host machine address</param>
        /// <param name="portNumber">specify the port number with which the above machine has connection</param>
        /// <returns>True or False specifying the success  or failure</returns>
        public bool AddVerificationUnit(string hostAddress, int portNumber)
        {
            string refMsg = string.Empty;
            bool retVal = false;
            CommonService commonSer = new CommonService();
            try
            {
                // File QC Pro and Pro Plus refuse new verification units. This is logged and
                // returned as false, not thrown.
                if (commonSer.IsProductTypeAuroraFileQCPro() || commonSer.IsProductTypeAuroraFileQCProPlus())
                {
                    EventLogger.WriteToEventLog("This Product does not support adding verification unit", "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                    return false;
                }

                SlaveContract sc = new SlaveContract();
                sc.HostName = hostAddress;
                sc.ProtocolName = "TCP";
                sc.ServiceName = "AuroraVerifier";

                // A port of zero or less falls back to 9002.
                if (portNumber <= 0)
                    portNumber = 9002;

                sc.PortNumber = portNumber;

                sc.IsActive = true;
                commonSer.AddSlave(sc, ref refMsg);

                IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("AddVerificationUnit for host : " + hostAddress + " executed. " + refMsg, "ApiService", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);

                // Success means AddSlave left refMsg empty; any message is treated as failure.
                if (string.IsNullOrEmpty(refMsg))
                    retVal = true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("AddVerificationUnit failed for hostname : " + hostAddress + " " + refMsg + ". " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                refMsg = "AddVerificationUnit failed for hostname : " + hostAddress + ". " + refMsg;
            }

            return retVal;
        }

        /// <summary>
        /// To remove the existing verification unit from portal using API
        /// </summary>
        /// <param name="hostAddress">specify hostname of the machine whose VU has to be removed</param>
        /// <returns>True or False specifying the success or failure</returns>
        public bool RemoveVerificationUnit(string hostAddress)
        {
            string refMsg = string.Empty;
            bool retVal = false;
            CommonService commonSer = new CommonService();

            try
            {
                Dictionary<int, SlaveContract> slaves = commonSer.GetSlaves(ref refMsg);
                SlaveContract slCont = null;

                foreach (SlaveContract cont in slaves.Values)
                {
                    // The trimmed address must equal HostName exactly, including case; the first
                    // match wins. An empty address matches nothing.
                    if (!string.IsNullOrEmpty(hostAddress) && hostAddress.Trim().Equals(cont.HostName))
                    {
                        slCont = cont;
                        break;
                    }
                }

                // With no match, slCont is still null here. The resulting exception is logged by
                // the catch and reported as false.
                commonSer.Remove(slCont.ID, ref refMsg);

                IXMEBEX.Aurora.Shared.Errors.EventLogger.WriteToEventLog("RemoveVerificationUnit for host : " + hostAddress + " executed. " + refMsg, "ApiService", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);

                // Success means Remove left refMsg empty; any message counts as failure.
                if (string.IsNullOrEmpty(refMsg))
                    retVal = true;
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("RemoveVerificationUnit failed for hostname : " + hostAddress + " Exception details: " + ex.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);

                refMsg = "RemoveVerificationUnit failed for host : " + hostAddress;
            }

            return retVal;
        }


        /// <summary>
        /// Adds a S3  credentials and updates details to S3 Credentials table and View
        /// </summary>
        /// <param name="EndpointUrl">Customer extended endpoint url</param>
        /// <param name="AccessKey">Key to access the Bucket</param>
        /// <param name="SecretKey">secretkey to enable the access to bucket </param>
        /// <param name="BucketName">bucket name</param>
        /// <param name="SignatureVersion">Signature version to be used to interact with s3 bucket . it could be V2 or V4 </param>
        /// <param name="SessionTokens">sessiontoken</param>
        /// <param name="Message">message</param>
        /// <returns>true if S3 Credentials is added to the tabel or else false </returns>
        public bool AddS3Credentials(string EndpointUrl, string AccessKey, string SecretKey, string BucketName, string SignatureVersion, string SessionTokens, ref string Message)
        {
            bool status = false;
            try
            {
                Message = "";
                // Whitespace-only session tokens are stored as an empty string.
                if (string.IsNullOrWhiteSpace(SessionTokens))
                {
                    SessionTokens = string.Empty;
                }

                // A blank signature version defaults to "V4", and any value is upper-cased, so
                // "v2" becomes "V2".
                if (string.IsNullOrEmpty(SignatureVersion) || string.IsNullOrWhiteSpace(SignatureVersion))
                    SignatureVersion = "V4";

                SignatureVersion = SignatureVersion.ToUpper();

                // Credentials are saved only after the bucket access check succeeds.
                status = S3.checkS3BucketAccess(EndpointUrl, AccessKey, SecretKey, BucketName, SignatureVersion, SessionTokens);

                if (status)
                {
                    JobLogic.Instance.SaveApiS3Credentials(EndpointUrl, AccessKey, SecretKey, BucketName, SignatureVersion, SessionTokens, ref Message);
                    // A non-empty Message from the save means it failed, even though no exception
                    // was thrown.
                    if (!string.IsNullOrEmpty(Message))
                    {
                        status = false;
                        EventLogger.WriteToEventLog("AddS3Credentials API - Adding Credentials to S3 Credentias table failed. " + Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                        return status;
                    }
                    Message = "Success";
                    status = true;
                    EventLogger.WriteToEventLog("AddS3Credentials API - Added S3 Credentials to S3 Credentias table", "ApiService", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
                }
                else
                {
                    status = false;
                    EventLogger.WriteToEventLog("AddS3Credentials API - Adding Credentials to S3 Credentias table failed ", "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                    Message = "Adding Credentials to S3 Credentias table failed ";
                }
            }
            catch (Exception e)
            {
                status = false;
                EventLogger.WriteToEventLog("AddS3Credentials API - Adding Credentials to S3 Credentias table failed. " + e.Message, "ApiService", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                Message = "Adding Credentials to S3 Credentias table failed " + e.Message;
            }
            return status;
        }
        #endregion
    }
}
