/*
 * Serves as the web business layer's entry point for jobs and file-path credentials. Most methods
 * pass their arguments to JobService.Instance and return its result, and the list methods turn a
 * null array into an empty list. The rest build DataTable and DataView rows for the job grids and
 * dashboard: each JobContract is merged with the live BriefReport from ReportProcess to produce
 * progress text, error and warning counts, time strings and a CSS class. GetJobs keeps a static
 * table of active jobs and reloads it when JobService reports a job change, in multi-tenant mode,
 * or on first use. The static LastServerUpdate timestamp is shared by GetJobs, IsUpdateNeedeed and
 * the dashboard fetch methods, so every caller sees the same cache.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Web.Business.Presenter;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System.Linq;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    /// <summary>
    /// The constructor is private, so the class is reached only through Instance. Apart from
    /// ShowLink it has no instance state; the cached job table and the update timestamp are static
    /// fields at the end of the class.
    /// </summary>
    public class JobProcess
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobProcess"/> class.
        /// </summary>
        private JobProcess()
        { }

        /// <summary>
        /// singleton instance.
        /// </summary>
        private static JobProcess instance = null;

        /// <summary>
        /// gets the singleton instance.
        /// </summary>
        public static JobProcess Instance
        {
            get
            {
                // Creates the object on the first access, and every later access returns that same
                // object.
                if (instance == null)
                {
                    instance = new JobProcess();
                }

                return instance;
            }
        }

        /// <summary>
        /// sets the tenant information of the user
        /// </summary>
        /// <param name="loggedInUserId"></param>
        public void SetCurrentUser(int loggedInUserId)
        {
            // Passes straight through to JobService; this class keeps no record of the current
            // user itself.
            JobService.Instance.SetCurrentUser(loggedInUserId);
        }

        /// <summary>
        /// reset the current user
        /// </summary>
        public void ClearCurrentUser()
        {
            // Also a pass-through. Nothing cached in this class, such as AllJobs or
            // LastServerUpdate, is reset when the user is cleared.
            JobService.Instance.ClearCurrentUser();
        }

        /// <summary>
        /// method for creating and editing the FTP and CIFs filepath credentials
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <param name="path">
        /// The path.
        /// </param>
        /// <param name="userName">
        /// The user name.
        /// </param>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <param name="newFilePathCredentialsId">
        /// The new file path credentials id.
        /// </param>
        /// <param name="errorMessage">
        /// The error message.
        /// </param>
        /// <returns>
        /// The save file path credentials.
        /// </returns>
        public bool SaveFilePathCredentials(int filePathCredentialsId, string path, string userName, string password, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            // The service fills newFilePathCredentialsId and errorMessage through the ref
            // parameters. This layer does not validate the inputs or read those values back.
            return JobService.Instance.SaveFilePathCredentials(filePathCredentialsId, path, userName, password, ref newFilePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// method for retrieving the FTP and CIFs filepath credentials
        /// </summary>
        /// <returns>
        /// The System.Collections.Generic.List`1[T -> IXMEBEX.Aurora.Web.Data.JobProxy.FilePathCredentialContract].
        /// </returns>
        public List<FilePathCredentialContract> GetFilePathCredentials()
        {
            FilePathCredentialContract[] filePathCredentialContract = JobService.Instance.GetFilePathCredentials();
            // A null array from the service becomes an empty list, so callers can bind or
            // enumerate the result without a null check.
            if (filePathCredentialContract != null)
            {
                return filePathCredentialContract.ToList<FilePathCredentialContract>();
            }
            else
            {
                return new List<FilePathCredentialContract>();
            }
        }

        /// <summary>
        /// method for deleting the FTP and CIFs filepath credentials
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <param name="errorMessage">
        /// The error message.
        /// </param>
        /// <returns>
        /// The method for delete file path credentials.
        /// </returns>
        public bool DeleteFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            // The id and the error text go to the service unchanged, and the returned flag is the
            // service's own result.
            return JobService.Instance.DeleteFilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// gets the FTP and CIFs file path credentials
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <returns>
        /// The get file path credentials by id.
        /// </returns>
        public FilePathCredentialContract GetFilePathCredentialsById(int filePathCredentialsId)
        {
            // Returns whatever the service returns for the id; unlike the list methods, no null
            // replacement happens here.
            return JobService.Instance.GetFilePathCredentialsById(filePathCredentialsId);
        }

        /// <summary>
        /// this method creates or updates the S3 file path credentials
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <param name="endpointUrl">
        /// The endpoint url.
        /// </param>
        /// <param name="accessKey">
        /// The access key.
        /// </param>
        /// <param name="secretKey">
        /// The secret key.
        /// </param>
        /// <param name="bucketName">
        /// The bucket name.
        /// </param>
        /// <param name="signatureVersion">
        /// The signature version.
        /// </param>
        /// <param name="newFilePathCredentialsId">
        /// The new file path credentials id.
        /// </param>
        /// <param name="errorMessage">
        /// The error message.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool SaveS3FilePathCredentials(int filePathCredentialsId, string endpointUrl, string accessKey, string secretKey, string bucketName, string signatureVersion, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            // Same shape as SaveFilePathCredentials with the S3 fields added. All values,
            // including the secret key, are handed on exactly as given.
            return JobService.Instance.SaveS3FilePathCredentials(filePathCredentialsId, endpointUrl, accessKey, secretKey, bucketName, signatureVersion, ref newFilePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// this method will return the list of intances at S3 objects
        /// </summary>
        /// <returns>
        /// The System.Collections.Generic.List`1[T -> IXMEBEX.Aurora.Web.Data.JobProxy.S3FilePathCredentialContract].
        /// </returns>
        public List<S3FilePathCredentialContract> GetS3FilePathCredentials()
        {
            S3FilePathCredentialContract[] s3FilePathCredentials = JobService.Instance.GetS3FilePathCredentials();
            // Same null-to-empty-list rule as GetFilePathCredentials, so an empty S3 set and a
            // null reply look alike to callers.
            if (s3FilePathCredentials != null)
            {
                return s3FilePathCredentials.ToList<S3FilePathCredentialContract>();
            }
            else
            {
                return new List<S3FilePathCredentialContract>();
            }
        }

        /// <summary>
        /// this method will delete the S3 file path credentials by id
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <param name="errorMessage">
        /// The error message.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool DeleteS3FilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            // Pass-through; any validation of the id happens in the service.
            return JobService.Instance.DeleteS3FilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// get the S3 file path credentials by id
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <returns>
        /// The IXMEBEX.Aurora.Web.Data.JobProxy.S3FilePathCredentialContract.
        /// </returns>
        public S3FilePathCredentialContract GetS3FilePathCredentialsById(int filePathCredentialsId)
        {
            // The result is returned as is, so callers must handle whatever the service gives for
            // an unknown id.
            return JobService.Instance.GetS3FilePathCredentialsById(filePathCredentialsId);
        }

        /// <summary>
        /// this method will insert or update the CIFs file path credentials
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <param name="path">
        /// The path.
        /// </param>
        /// <param name="userName">
        /// The user name.
        /// </param>
        /// <param name="password">
        /// The password.
        /// </param>
        /// <param name="newFilePathCredentialsId">
        /// The new file path credentials id.
        /// </param>
        /// <param name="errorMessage">
        /// The error message.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool SaveCifsFilePathCredentials(int filePathCredentialsId, string path, string userName, string password, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            // The CIFS variant of SaveFilePathCredentials, with the same ref outputs filled by the
            // service.
            return JobService.Instance.SaveCifsFilePathCredentials(filePathCredentialsId, path, userName, password, ref newFilePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// GEt the list of CIFS path credentials
        /// </summary>
        /// <returns>
        /// The System.Collections.Generic.List`1[T -> IXMEBEX.Aurora.Web.Data.JobProxy.CifsFilePathCredentialContract].
        /// </returns>
        public List<CifsFilePathCredentialContract> GetCifsFilePathCredentials()
        {
            CifsFilePathCredentialContract[] cifsFilePathCredentialContract = JobService.Instance.GetCifsFilePathCredentials();
            // A null array from the service becomes an empty list, as in the other credential list
            // methods.
            if (cifsFilePathCredentialContract != null)
            {
                return cifsFilePathCredentialContract.ToList<CifsFilePathCredentialContract>();
            }
            else
            {
                return new List<CifsFilePathCredentialContract>();
            }
        }

        /// <summary>
        /// delete the CIFS path credentials by id
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <param name="errorMessage">
        /// The error message.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool DeleteCifsFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            // Returns the service's flag; errorMessage is filled only by the service.
            return JobService.Instance.DeleteCifsFilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// get the CIFS file path credentials by id
        /// </summary>
        /// <param name="filePathCredentialsId">
        /// The file path credentials id.
        /// </param>
        /// <returns>
        /// The IXMEBEX.Aurora.Web.Data.JobProxy.CifsFilePathCredentialContract.
        /// </returns>
        public CifsFilePathCredentialContract GetCifsFilePathCredentialsById(int filePathCredentialsId)
        {
            // Pass-through lookup with no null substitution.
            return JobService.Instance.GetCifsFilePathCredentialsById(filePathCredentialsId);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show link].
        /// </summary>
        /// <value></value>
        [System.ComponentModel.DefaultValue(false)]
        public bool ShowLink { get; private set; }

        /// <summary>
        /// Creates the job from data table.
        /// </summary>
        /// <returns></returns>
        DataTable CreateJobDataTable()
        {
            // The column names and types defined here are the keys used by AddJobInDataTable,
            // AddJobToDashboardTable and the RowFilter and Sort strings in GetJobs. If a column is
            // renamed, the DataRow indexer throws for the old name, and the row-adding methods
            // then drop the whole job through their catch.
            DataTable myDataTable = new DataTable();
            myDataTable.Clear();
            // Any exception while adding columns is swallowed, and the table is returned with
            // whatever columns were added before the failure.
            try
            {
                DataColumn myDataColumn;

                // 1 Job No. Info
                myDataColumn = new DataColumn();
                // JobId is a string column even though the row methods assign a long, because the
                // DataRow converts the value. A RowFilter such as JobId like '%12%' can therefore
                // match on its digits as text.
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "JobId";
                myDataTable.Columns.Add(myDataColumn);

                //2 Codec
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "Codecs";
                myDataTable.Columns.Add(myDataColumn);

                //3 Job Code
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "JobCode";
                myDataTable.Columns.Add(myDataColumn);

                //4 Container Info
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "ContainerName";
                myDataTable.Columns.Add(myDataColumn);

                //5 Container path
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "ContainerPath";
                myDataTable.Columns.Add(myDataColumn);

                //6 Job status
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "JobStatusId";
                myDataTable.Columns.Add(myDataColumn);

                //7 Time for processing
                myDataColumn = new DataColumn();
                // The DateTime columns allow DBNull and default to it, so a row for a job with no
                // start or end time can be added without setting them.
                myDataColumn.DataType = System.Type.GetType("System.DateTime");
                myDataColumn.AllowDBNull = true;
                myDataColumn.DefaultValue = System.DBNull.Value;
                myDataColumn.ColumnName = "ProcessStart";
                myDataTable.Columns.Add(myDataColumn);

                //8
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.DateTime");
                myDataColumn.AllowDBNull = true;
                myDataColumn.DefaultValue = System.DBNull.Value;
                myDataColumn.AllowDBNull = true;
                myDataColumn.ColumnName = "ProcessEnd";
                myDataTable.Columns.Add(myDataColumn);

                //9 Job order
                myDataColumn = new DataColumn();
                // JobOrder and JobPriority are Int64 so the sorts in GetJobs compare them as
                // numbers. As text, 10 would sort before 9.
                myDataColumn.DataType = System.Type.GetType("System.Int64");
                myDataColumn.ColumnName = "JobOrder";
                myDataTable.Columns.Add(myDataColumn);

                //10 Job on hold status
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "IsOnHold";
                myDataTable.Columns.Add(myDataColumn);

                //11 Template Name
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "TemplateName";
                myDataTable.Columns.Add(myDataColumn);

                //12 Job completion(%)
                myDataColumn = new DataColumn();
                // Progress is text because it holds labels such as Finalizing..., Growing and 100%
                // as well as plain percentages.
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "Progress";
                myDataTable.Columns.Add(myDataColumn);

                //13 Start Time
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.DateTime");
                myDataColumn.AllowDBNull = true;
                myDataColumn.DefaultValue = System.DBNull.Value;
                myDataColumn.ColumnName = "StartTime";
                myDataTable.Columns.Add(myDataColumn);

                //14 Time to complete
                myDataColumn = new DataColumn();
                // TimeCompletion is typed TimeSpan but is given strings: the report's
                // TimeToComplete, or a trimmed time in queue. Each value must convert to TimeSpan,
                // otherwise the assignment throws.
                myDataColumn.DataType = System.Type.GetType("System.TimeSpan");
                myDataColumn.AllowDBNull = true;
                myDataColumn.DefaultValue = System.DBNull.Value;
                myDataColumn.ColumnName = "TimeCompletion";
                myDataTable.Columns.Add(myDataColumn);

                //15 Errors
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "Errors";
                myDataTable.Columns.Add(myDataColumn);

                //16 Warnings
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "Warnings";
                myDataTable.Columns.Add(myDataColumn);

                //17 Color CSS
                myDataColumn = new DataColumn();
                // ColorCSS holds a CSS class name returned by GetStyle, such as btn-success or
                // btn-danger, not a colour value.
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "ColorCSS";
                myDataTable.Columns.Add(myDataColumn);

                //18 End Time
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.DateTime");
                myDataColumn.AllowDBNull = true;
                myDataColumn.DefaultValue = System.DBNull.Value;
                myDataColumn.ColumnName = "EndTime";
                myDataTable.Columns.Add(myDataColumn);

                // UserName is compared for exact equality by the non-admin filter in GetJobs, so
                // it must hold the same text as the userName passed there.
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "UserName";
                myDataTable.Columns.Add(myDataColumn);

                //19 Job add
                myDataColumn = new DataColumn();
                // JobAdded is kept as a string. GetJobs parses it back with Convert.ToDateTime to
                // compute how long a job has waited in the queue.
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.AllowDBNull = true;
                myDataColumn.ColumnName = "JobAdded";
                myDataTable.Columns.Add(myDataColumn);

                //20
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Int64");
                myDataColumn.ColumnName = "JobPriority";
                myDataTable.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "JobPriorityDesc";
                myDataTable.Columns.Add(myDataColumn);

                // ProcessingVU is filled only by AddJobToDashboardTable. Rows built by
                // AddJobInDataTable leave it at the default DBNull.
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "ProcessingVU";
                myDataTable.Columns.Add(myDataColumn);

            }
            catch { }

            return myDataTable;
        }

        /// <summary>
        /// Gets the data table from job contract.
        /// </summary>
        /// <param name="objJobContract"></param>
        /// <returns></returns>
        DataTable ConvertToTable(JobContract[] objJobContract)
        {
            // Starts from the shared column layout and adds one row per contract. A null array
            // gives an empty table that still has all the columns.
            DataTable myDataTable = CreateJobDataTable();

            if (objJobContract != null)
            {
                for (int i = 0; i < objJobContract.Length; i++)
                {
                    // Codecs from all streams are joined with no separator: streams with codecs A
                    // and B give AB. The Codecs LIKE filter in GetJobs searches this joined text.
                    string forLogicCodec = string.Empty;
                    // This loop and the argument list run outside any try. Each contract therefore
                    // needs non-null JobStreams and ContainerPath; a null there throws out of
                    // ConvertToTable instead of skipping that job.
                    foreach (StreamContract streamcontract in objJobContract[i].JobStreams)
                    {
                        forLogicCodec += streamcontract.Codec;
                    }
                    // Every field is passed as text. AddJobInDataTable converts JobId and
                    // SortOrder back to Int64 and the process dates back to DateTime.
                    AddJobInDataTable(objJobContract[i].JobId.ToString(),
                                        objJobContract[i].JobCode,
                                        objJobContract[i].ContainerName, objJobContract[i].JobStatusId.ToString(),
                                        objJobContract[i].ProcessStart.ToString(),
                                        objJobContract[i].ProcessEnd.ToString(), objJobContract[i].SortOrder.ToString(),
                                        objJobContract[i].IsOnHold.ToString(), objJobContract[i].TemplateName, forLogicCodec,
                                        objJobContract[i].UserName, objJobContract[i].JobAdded.ToString(),
                                        objJobContract[i].ContainerPath.ToString(), objJobContract[i].JobPriority.ToString(), myDataTable);
                }
            }
            return myDataTable;
        }

        /// <summary>
        /// Adds the job in data table.
        /// </summary>
        /// <param name="JobId">The job id.</param>
        /// <param name="JobCode">The jobCode.</param>
        /// <param name="ContainerName">Name of the container.</param>
        /// <param name="JobStatusId">The job status id.</param>
        /// <param name="ProcessStart">The process start.</param>
        /// <param name="ProcessEnd">The process end.</param>
        /// <param name="JobOrder">The job order.</param>
        /// <param name="IsOnHold">The is on hold.</param>
        /// <param name="TemplateName">Name of the template.</param>
        /// <param name="Codecs">The codecs.</param>
        /// <param name="myDataTable">My data table.</param>
        void AddJobInDataTable(string JobId, string JobCode, string ContainerName, string JobStatusId, string ProcessStart,
                               string ProcessEnd, string JobOrder, string IsOnHold, string TemplateName, string Codecs, string userName, string jobAdded,
                               string ContainerPath, string jobPriority, DataTable myDataTable)
        {
            try
            {
                // The brief report is fetched once per job, so a table of n jobs makes n report
                // calls.
                BriefReport callBackData = ReportProcess.Instance.GetBriefReport(JobId);
                // NewRow only creates a row with this table's schema. The row is not in the table
                // until Rows.Add at the end, so an exception before that leaves this job out,
                // through the outer catch.
                DataRow myDataRow = myDataTable.NewRow();
                myDataRow["JobId"] = Convert.ToInt64(JobId);
                myDataRow["JobCode"] = JobCode;
                myDataRow["ContainerName"] = ContainerName;
                myDataRow["ContainerPath"] = ContainerPath;
                myDataRow["JobStatusId"] = JobStatusId;
                if (ProcessStart != null && ProcessStart != "")
                {
                    // Converting to a short date string and storing that in a DateTime column
                    // keeps only the date, and the time of day becomes midnight. EndTime below
                    // keeps the full text.
                    myDataRow["ProcessStart"] = Convert.ToDateTime(ProcessStart).ToShortDateString();
                }
                else
                {
                    myDataRow["ProcessStart"] = System.DBNull.Value;
                }
                if (ProcessEnd != null && ProcessEnd != "")
                {
                    myDataRow["ProcessEnd"] = Convert.ToDateTime(ProcessEnd).ToShortDateString();
                }
                else
                {
                    myDataRow["ProcessEnd"] = System.DBNull.Value;
                }

                // A non-numeric JobOrder makes Convert.ToInt64 throw, and the job is left out of
                // the table.
                myDataRow["JobOrder"] = Convert.ToInt64(JobOrder);
                myDataRow["IsOnHold"] = IsOnHold;
                myDataRow["Codecs"] = Codecs;
                myDataRow["TemplateName"] = TemplateName;

                // Completed must be integer text, or Int32.Parse throws and the job is skipped.
                // For example, 42 gives 42%, 100 or more gives Finalizing..., and -1 gives
                // Growing.
                if (Int32.Parse(callBackData.Completed) >= 100)
                {
                    myDataRow["Progress"] = "Finalizing...";
                }
                else if (Int32.Parse(callBackData.Completed) < 0)
                {
                    myDataRow["Progress"] = "Growing";
                }
                else
                {
                    myDataRow["Progress"] = callBackData.Completed + "%";
                }

                // Overrides the label based on the report. A status at or above
                // CompleteNoErrorsOrWarnings shows 100%, so such a job with a Completed value of
                // 57 still displays 100%. This depends on the numeric order of the JobStatus
                // values, and a status string that will not parse is ignored here.
                try
                {
                    int JobStatusIdToInt = Int32.Parse(JobStatusId);

                    if (JobStatusIdToInt >= (int)JobStatus.CompleteNoErrorsOrWarnings)
                    {
                        myDataRow["Progress"] = "100%";
                    }
                }
                catch
                {
                }

                // Empty report times leave StartTime and TimeCompletion at their DBNull default
                // instead of storing empty strings.
                if (!string.IsNullOrEmpty(callBackData.StartTime))
                {
                    myDataRow["StartTime"] = callBackData.StartTime;
                }
                if (!string.IsNullOrEmpty(callBackData.TimeToComplete))
                {
                    myDataRow["TimeCompletion"] = callBackData.TimeToComplete;
                }

                myDataRow["Errors"] = callBackData.Errors;
                myDataRow["Warnings"] = callBackData.Warnings;
                // For status strings 3, 4 and 5, the class comes from the live error and warning
                // counts: errors 0 with warnings 2 picks the CompleteWithWarnings style. All other
                // statuses are mapped directly through GetStyle.
                if (JobStatusId.Equals("3") || JobStatusId.Equals("4") || JobStatusId.Equals("5"))
                {
                    myDataRow["ColorCSS"] = updateSingleJob(callBackData.Errors, callBackData.Warnings);
                }
                else
                {
                    myDataRow["ColorCSS"] = GetStyle(JobStatusId);
                }

                // EndTime gets the full ProcessEnd text, unlike the shortened ProcessEnd column
                // above, so it keeps the time of day.
                if (ProcessEnd != null && ProcessEnd != "")
                {
                    myDataRow["EndTime"] = ProcessEnd;
                }
                else
                {
                    myDataRow["EndTime"] = System.DBNull.Value;
                }
                // A missing JobAdded becomes an empty string rather than DBNull.
                if (jobAdded != null && jobAdded != "")
                {
                    myDataRow["JobAdded"] = jobAdded;
                }
                else
                {
                    myDataRow["JobAdded"] = string.Empty;
                }
                myDataRow["UserName"] = userName;
                //tbl_JobInfo.JobPriority
                myDataRow["JobPriority"] = jobPriority;
                int priorityValue = 9;

                // TryParse overwrites priorityValue with the parsed number, or with 0 when parsing
                // fails. Only on success is the value cast to JobPriorityMode and turned into its
                // description text.
                if (int.TryParse(jobPriority, out priorityValue))
                {
                    myDataRow["JobPriorityDesc"] = Routines.ToDescription(((JobPriorityMode)priorityValue));
                }
                else
                {
                    myDataRow["JobPriorityDesc"] = "";
                }

                // The row joins the table only after every column has been set without an
                // exception.
                myDataTable.Rows.Add(myDataRow);
            }
            catch { }
        }

        /// <summary>
        /// Gets the data table from Dashboard contract.
        /// </summary>
        /// <param name="objJobContract"></param>
        /// <returns></returns>
        DataTable ConvertToDashboardTable(JobContract[] objJobContract)
        {
            // Works like ConvertToTable but also passes ProcessingVU and calls
            // AddJobToDashboardTable. That method differs in the deleted-template label, the
            // colour rule for status 1, and the time in queue.
            DataTable myDataTable = CreateJobDataTable();

            if (objJobContract != null)
            {
                for (int i = 0; i < objJobContract.Length; i++)
                {
                    string forLogicCodec = string.Empty;
                    foreach (StreamContract streamcontract in objJobContract[i].JobStreams)
                    {
                        forLogicCodec += streamcontract.Codec;
                    }
                    AddJobToDashboardTable(objJobContract[i].JobId.ToString(),
                                        objJobContract[i].JobCode,
                                        objJobContract[i].ContainerName, objJobContract[i].JobStatusId.ToString(),
                                        objJobContract[i].ProcessStart.ToString(),
                                        objJobContract[i].ProcessEnd.ToString(), objJobContract[i].SortOrder.ToString(),
                                        objJobContract[i].IsOnHold.ToString(), objJobContract[i].TemplateName, forLogicCodec,
                                        objJobContract[i].UserName, objJobContract[i].JobAdded.ToString(),
                                        objJobContract[i].ContainerPath.ToString(), objJobContract[i].JobPriority.ToString(),
                        objJobContract[i].ProcessingVU, myDataTable);
                }
            }
            return myDataTable;
        }

        /// <summary>
        ///  Adding jobs to dash board table data
        /// </summary>
        /// <param name="JobId"></param>
        /// <param name="JobCode"></param>
        /// <param name="ContainerName"></param>
        /// <param name="JobStatusId"></param>
        /// <param name="ProcessStart"></param>
        /// <param name="ProcessEnd"></param>
        /// <param name="JobOrder"></param>
        /// <param name="IsOnHold"></param>
        /// <param name="TemplateName"></param>
        /// <param name="Codecs"></param>
        /// <param name="userName"></param>
        /// <param name="jobAdded"></param>
        /// <param name="ContainerPath"></param>
        /// <param name="jobPriority"></param>
        /// <param name="processingVU"></param>
        /// <param name="myDataTable"></param>
        void AddJobToDashboardTable(string JobId, string JobCode, string ContainerName, string JobStatusId, string ProcessStart, string ProcessEnd, string JobOrder, string IsOnHold, string TemplateName, string Codecs, string userName, string jobAdded, string ContainerPath, string jobPriority, string processingVU, DataTable myDataTable)
        {
            try
            {
                BriefReport callBackData = ReportProcess.Instance.GetBriefReport(JobId);
                DataRow myDataRow = myDataTable.NewRow();
                myDataRow["JobId"] = Convert.ToInt64(JobId);
                myDataRow["JobCode"] = JobCode;
                myDataRow["ContainerName"] = ContainerName;
                myDataRow["ContainerPath"] = ContainerPath;
                myDataRow["JobStatusId"] = JobStatusId;
                if (ProcessStart != null && ProcessStart != "")
                {
                    myDataRow["ProcessStart"] = Convert.ToDateTime(ProcessStart).ToShortDateString();
                }
                else
                {
                    myDataRow["ProcessStart"] = System.DBNull.Value;
                }
                if (ProcessEnd != null && ProcessEnd != "")
                {
                    myDataRow["ProcessEnd"] = Convert.ToDateTime(ProcessEnd).ToShortDateString();
                }
                else
                {
                    myDataRow["ProcessEnd"] = System.DBNull.Value;
                }

                myDataRow["JobOrder"] = Convert.ToInt64(JobOrder);
                myDataRow["IsOnHold"] = IsOnHold;
                myDataRow["Codecs"] = Codecs;
                // A null template name is shown as *Template Deleted*; AddJobInDataTable passes
                // the null through unchanged.
                if (TemplateName == null)
                {
                    myDataRow["TemplateName"] = "*Template Deleted*";
                }
                else
                {
                    myDataRow["TemplateName"] = TemplateName;
                }

                // Same progress rules as AddJobInDataTable: at or above 100 gives Finalizing..., a
                // negative value gives Growing, otherwise the value plus %. A non-numeric
                // Completed drops the job.
                if (Int32.Parse(callBackData.Completed) >= 100)
                {
                    myDataRow["Progress"] = "Finalizing...";
                }
                else if (Int32.Parse(callBackData.Completed) < 0)
                {
                    myDataRow["Progress"] = "Growing";
                }
                else
                {
                    myDataRow["Progress"] = callBackData.Completed + "%";
                }

                try
                {
                    int JobStatusIdToInt = Int32.Parse(JobStatusId);

                    // Status values at or above CompleteNoErrorsOrWarnings always display 100%,
                    // whatever the report says.
                    if (JobStatusIdToInt >= (int)JobStatus.CompleteNoErrorsOrWarnings)
                    {
                        myDataRow["Progress"] = "100%";
                    }
                }
                catch
                {
                }

                if (!string.IsNullOrEmpty(callBackData.StartTime))
                {
                    myDataRow["StartTime"] = callBackData.StartTime;
                }
                if (!string.IsNullOrEmpty(callBackData.TimeToComplete))
                {
                    myDataRow["TimeCompletion"] = callBackData.TimeToComplete;
                }

                myDataRow["Errors"] = callBackData.Errors;
                myDataRow["Warnings"] = callBackData.Warnings;
                // Unlike AddJobInDataTable, status 1 also takes its colour from the error and
                // warning counts, so a running job that already has errors shows the error style.
                if (JobStatusId.Equals("1") || JobStatusId.Equals("3") || JobStatusId.Equals("4") || JobStatusId.Equals("5"))
                {
                    myDataRow["ColorCSS"] = updateSingleJob(callBackData.Errors, callBackData.Warnings);
                }
                else
                {
                    myDataRow["ColorCSS"] = GetStyle(JobStatusId);
                }

                if (ProcessEnd != null && ProcessEnd != "")
                {
                    myDataRow["EndTime"] = ProcessEnd;
                }
                else
                {
                    myDataRow["EndTime"] = System.DBNull.Value;
                }
                if (jobAdded != null && jobAdded != "")
                {
                    myDataRow["JobAdded"] = jobAdded;
                }
                else
                {
                    myDataRow["JobAdded"] = string.Empty;
                }

                // For status 2, the TimeCompletion taken from the report is replaced by the time
                // since JobAdded. The TimeSpan text is cut at its first dot, so 01:02:03.4567890
                // becomes 01:02:03.
                if (JobStatusId.Equals("2") && (!string.IsNullOrEmpty(jobAdded)))
                {
                    string timeInQueue = Convert.ToString(System.DateTime.Now - Convert.ToDateTime(myDataRow["JobAdded"]));
                    //update the time in queue for in queue jobs
                    myDataRow["TimeCompletion"] = (timeInQueue.Split('.'))[0];
                }

                myDataRow["UserName"] = userName;
                // The dashboard is the only place that fills ProcessingVU.
                myDataRow["ProcessingVU"] = processingVU;
                //tbl_JobInfo.JobPriority
                myDataRow["JobPriority"] = jobPriority;
                int priorityValue = 9;

                if (int.TryParse(jobPriority, out priorityValue))
                {
                    myDataRow["JobPriorityDesc"] = Routines.ToDescription(((JobPriorityMode)priorityValue));
                }
                else
                {
                    myDataRow["JobPriorityDesc"] = "";
                }

                myDataTable.Rows.Add(myDataRow);
            }
            catch { }
        }

        /// <summary>
        /// Converts to search result job info.
        /// </summary>
        /// <param name="jobInfo">The job info.</param>
        /// <param name="resultJobInfo">The result job info.</param>
        public void ConvertJobToSearchResultJobInfo(JobContract jobInfo, ref AuroraVerifierPresenter.SearchResultJobInfo resultJobInfo)
        {
            // The report is fetched before any status check, and its Completed value is parsed
            // below outside a try. A non-numeric Completed therefore throws to the caller instead
            // of being skipped.
            BriefReport callBackData = ReportProcess.Instance.GetBriefReport(Convert.ToString(jobInfo.JobId));
            resultJobInfo.JobId = Convert.ToString(jobInfo.JobId);
            resultJobInfo.ContainerName = jobInfo.ContainerName;
            resultJobInfo.ContainerPath = jobInfo.ContainerPath;
            resultJobInfo.JobStatusId = jobInfo.JobStatusId;
            resultJobInfo.TemplateName = jobInfo.TemplateName;
            // Uses the same placeholder for a null template name as the dashboard table.
            if (jobInfo.TemplateName == null)
            {
                resultJobInfo.TemplateName = "*Template Deleted*";
            }
            // The stored counts are used by default. Only a job currently in process takes the
            // live counts from the report instead.
            resultJobInfo.Errors = Convert.ToString(jobInfo.ErrorCount);
            resultJobInfo.Warnings = Convert.ToString(jobInfo.WarningCount);
            if (jobInfo.JobStatusId == ((short)JobStatus.CurrentlyInProcess))
            {
                resultJobInfo.Errors = callBackData.Errors;
                resultJobInfo.Warnings = callBackData.Warnings;
            }
            // The colour comes from the live report counts for jobs in process and for the three
            // completed statuses, and from GetStyle for queued and aborted jobs. For completed
            // jobs the colour therefore uses the report counts, while the Errors and Warnings text
            // above uses the stored counts.
            if (jobInfo.JobStatusId == ((short)JobStatus.CurrentlyInProcess) || jobInfo.JobStatusId == ((short)JobStatus.CompleteWithWarnings) || jobInfo.JobStatusId == ((short)JobStatus.CompleteWithErrors) || jobInfo.JobStatusId == ((short)JobStatus.CompleteNoErrorsOrWarnings))
            {
                resultJobInfo.ColorCSS = updateSingleJob(callBackData.Errors, callBackData.Warnings);
            }
            else
            {
                resultJobInfo.ColorCSS = GetStyle(jobInfo.JobStatusId.ToString());
            }
            // Same thresholds as the table builders: 100 or more gives Finalizing..., a negative
            // value gives Growing, otherwise the percentage.
            if (Int32.Parse(callBackData.Completed) >= 100)
            {
                resultJobInfo.Progress = "Finalizing...";
            }
            else if (Int32.Parse(callBackData.Completed) < 0)
            {
                resultJobInfo.Progress = "Growing";
            }
            else
            {
                resultJobInfo.Progress = callBackData.Completed + "%";
            }

            //*************************SPECIAL CASES*************************/*
            try
            {
                // A finished status overrides the report and shows 100%; this depends on the
                // completed and aborted statuses ordering at or above CompleteNoErrorsOrWarnings.
                if (jobInfo.JobStatusId >= (int)JobStatus.CompleteNoErrorsOrWarnings)
                {
                    resultJobInfo.Progress = "100%";
                }
            }
            catch { }

            // Starts empty, so a job with no report time that is not in the queue gets no label
            // prefix below.
            resultJobInfo.TimeRemainingOrTimeInQueueOrDuration = string.Empty;

            if (!string.IsNullOrEmpty(callBackData.TimeToComplete))
            {
                resultJobInfo.TimeRemainingOrTimeInQueueOrDuration = callBackData.TimeToComplete;
            }

            string jobAdded = string.Empty;
            // Everything from here on, including UserName, IsOnHold and JobStatus, is set only
            // when JobAdded is non-null. Otherwise those members keep whatever values
            // resultJobInfo already had.
            if (jobInfo.JobAdded != null)
            {
                jobAdded = jobInfo.JobAdded.ToString();

                // Queued jobs show how long they have waited, cut at the first dot: a span of
                // 00:05:10.1234567 becomes 00:05:10.
                if (jobInfo.JobStatusId == (short)JobStatus.NextInQueue && (!string.IsNullOrEmpty(jobAdded)))
                {
                    string timeInQueue = Convert.ToString(System.DateTime.Now - Convert.ToDateTime(jobAdded));
                    //update the time in queue for in queue jobs
                    resultJobInfo.TimeRemainingOrTimeInQueueOrDuration = (timeInQueue.Split('.'))[0];
                }

                //update the remaining(for in process jobs) or in queue(for in queue jobs), etc string
                if (!string.IsNullOrEmpty(resultJobInfo.TimeRemainingOrTimeInQueueOrDuration))
                {
                    // The prefix depends on the status. For example, a queued job with 00:05:10
                    // becomes In Queue : 00:05:10, and any status other than in process or queued
                    // is labelled Duration.
                    string tempstr = string.Empty;
                    if (jobInfo.JobStatusId == ((short)JobStatus.CurrentlyInProcess))
                    {
                        tempstr = "Remaining : ";
                    }
                    else if (jobInfo.JobStatusId == ((short)JobStatus.NextInQueue))
                    {
                        tempstr = "In Queue : ";
                    }
                    else
                    {
                        tempstr = "Duration : ";
                    }
                    resultJobInfo.TimeRemainingOrTimeInQueueOrDuration = tempstr + resultJobInfo.TimeRemainingOrTimeInQueueOrDuration;
                }

                resultJobInfo.StartOrEndOrAddedTime = string.Empty;
                // Jobs in process show the report start time reformatted by DateTime.ToString.
                // Queued jobs show the add time, and all other jobs show the ProcessEnd text.
                if (jobInfo.JobStatusId == ((short)JobStatus.CurrentlyInProcess))
                {
                    if (!string.IsNullOrEmpty(callBackData.StartTime))
                    {
                        resultJobInfo.StartOrEndOrAddedTime = "Start : " + System.Convert.ToDateTime(callBackData.StartTime).ToString();
                    }
                }
                else if (jobInfo.JobStatusId == ((short)JobStatus.NextInQueue))
                {
                    resultJobInfo.StartOrEndOrAddedTime = "Add : " + jobAdded;
                }
                else//completed state jobs
                {
                    resultJobInfo.StartOrEndOrAddedTime = "End : " + jobInfo.ProcessEnd.ToString();
                }

                resultJobInfo.UserName = jobInfo.UserName;
                resultJobInfo.IsOnHold = jobInfo.IsOnHold;

                var tempstring = string.Empty;
                // Maps status codes to display labels. The three completed statuses share the
                // label Completed, and any status not listed gives an empty string.
                switch (jobInfo.JobStatusId)
                {
                    case (short)JobStatus.CurrentlyInProcess:
                        tempstring = "In Process";
                        break;
                    case (short)JobStatus.NextInQueue:
                        tempstring = "In Queue";
                        break;
                    case (short)JobStatus.CompleteWithWarnings:
                    case (short)JobStatus.CompleteWithErrors:
                    case (short)JobStatus.CompleteNoErrorsOrWarnings:
                        tempstring = "Completed";
                        break;
                    case (short)JobStatus.AbortedUser:
                        tempstring = "Aborted, User";
                        break;
                    case (short)JobStatus.AbortedApplication:
                        tempstring = "Aborted, Application";
                        break;
                    case (short)JobStatus.AbortedTemplate:
                        tempstring = "Aborted, Template";
                        break;
                    default:
                        tempstring = "";
                        break;
                }

                resultJobInfo.JobStatus = tempstring;
            }
        }

        /// <summary>
        /// Gets the job status.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <returns>JobStatus</returns>
        public JobStatus GetJobStatus(string jobId)
        {
            // jobId must be numeric text; long.Parse throws for anything else, including null.
            return JobService.Instance.GetJobStatus(long.Parse(jobId));
        }

        /// <summary>
        /// Saves the job.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="templateId">The template id.</param>
        /// <param name="jobPath">The job path.</param>
        /// <param name="jobFullName">Name of the job full.</param>
        /// <param name="reportFolderPath">The report folder path.</param>
        /// <param name="sortOrder">The sort order.</param>
        /// <param name="jobStreams">The job streams.</param>
        /// <param name="newJobId">The new job id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns>bool</returns>
        public bool SaveJob(long userId, String templateId, string jobPath, string jobFullName, string reportFolderPath, int sortOrder, StreamContract[] jobStreams, ref long newJobId, ref string errorMessage)
        {
            // Convenience overload that passes no template generation and no reference job.
            return SaveJob(userId, templateId, jobPath, jobFullName, reportFolderPath, sortOrder, jobStreams, ref newJobId, ref errorMessage, false, null);
        }

        /// <summary>
        /// Saves the job.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="templateId">The template id.</param>
        /// <param name="jobPath">The job path.</param>
        /// <param name="jobFullName">Name of the job full.</param>
        /// <param name="reportFolderPath">The report folder path.</param>
        /// <param name="sortOrder">The sort order.</param>
        /// <param name="jobStreams">The job streams.</param>
        /// <param name="newJobId">The new job id.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns>bool</returns>
        public bool SaveJob(long userId, String templateId, string jobPath, string jobFullName, string reportFolderPath, int sortOrder, StreamContract[] jobStreams, ref long newJobId, ref string errorMessage, bool IsGenerateTemplate, Int32? referenceJobId)
        {
            // Builds a new contract that always starts as NextInQueue and not on hold, with
            // JobAdded taken from this server's clock.
            JobContract newJob = new JobContract();
            newJob.ContainerName = jobFullName;
            newJob.ContainerPath = jobPath;
            newJob.ReportFolder = reportFolderPath;
            newJob.SortOrder = sortOrder;
            newJob.JobAdded = System.DateTime.Now;
            newJob.xJCF = false;
            // jobStreams must not be null, because ToList throws ArgumentNullException on null.
            newJob.JobStreams = jobStreams.ToList();
            newJob.UserId = userId;
            newJob.JobStatusId = (short)JobStatus.NextInQueue;
            // The sign of templateId decides which field is set: -12 sets TemplateId to 12, while
            // 7 sets ProfileTemplateId to 7. A null string converts to 0 and takes the profile
            // branch, and non-numeric text throws FormatException.
            int tId = Convert.ToInt32(templateId);
            if (tId < 0)
            {
                newJob.TemplateId = (long)Math.Abs(tId);
            }
            else
            {
                newJob.ProfileTemplateId = tId;
            }
            newJob.IsOnHold = false;
            newJob.IsGenerateTemplate = IsGenerateTemplate;
            // The priority is fixed at this value for every job created here; callers have no
            // parameter to choose it.
            newJob.JobPriority = (byte)9;

            // referenceJobId goes to the service next to the contract and is not stored in it.
            return JobService.Instance.SaveJob(newJob, ref newJobId, ref errorMessage, referenceJobId);
        }

        /// <summary>
        /// Gets the job info.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <returns>JobContract</returns>
        public JobContract GetJobInfo(long jobId)
        {
            // Returns the service's contract as is; UpdateJob below uses the same call as its
            // starting point.
            return JobService.Instance.GetJobInfo(jobId);
        }

        /// <summary>
        /// Searches the jobs.
        /// </summary>
        /// <param name="SearchExpresion">The search expresion.</param>
        /// <returns>JobContract[]</returns>
        public JobContract[] SearchJobs(string SearchExpresion)
        {
            // The search expression is passed unchanged; no escaping is done here, unlike the
            // RowFilter search in GetJobs.
            return JobService.Instance.SearchJobs(SearchExpresion);
        }

        /// <summary>
        /// Updates the jobs.
        /// </summary>
        /// <param name="errors">The errors.</param>
        /// <param name="warnings">The warnings.</param>
        /// <returns>string</returns>
        public string updateSingleJob(string errors, string warnings)
        {
            // Errors take precedence over warnings. Errors 3 with warnings 5 give the
            // CompleteWithErrors style, errors 0 with warnings 5 give the CompleteWithWarnings
            // style, and 0 and 0 give the clean-completion style. Null or non-numeric counts make
            // long.Parse throw, and the method returns an empty string.
            string ColorCSS = string.Empty;
            try
            {
                ColorCSS = (long.Parse(errors) > 0) ? (GetStyle(((int)JobStatus.CompleteWithErrors).ToString())) :
                            (long.Parse(warnings) > 0) ? (GetStyle(((int)JobStatus.CompleteWithWarnings).ToString())) :
                            (GetStyle(((int)JobStatus.CompleteNoErrorsOrWarnings).ToString()));
            }
            catch { }
            return ColorCSS;
        }

        /// <summary>
        /// This method is used to update the only the last job row
        /// </summary>
        /// <param name="jobStatus">The job status id.</param>
        /// <returns></returns>
        public string updateSingleJob(string jobStatus)
        {
            // Thin wrapper around GetStyle. A null status throws inside GetStyle, and the wrapper
            // returns an empty string instead.
            string ColorCSS = string.Empty;
            try
            {
                ColorCSS = (GetStyle(jobStatus));
            }
            catch { }
            return ColorCSS;
        }

        /// <summary>
        /// Escapes a value for use inside a quoted LIKE pattern of a row filter.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>the escaped value</returns>
        private static string EscapeLikeValue(string value)
        {
            // LIKE wildcards and brackets are wrapped in brackets so they match literally, and
            // single quotes are doubled so the value cannot close the quoted pattern. For example,
            // 50%'s becomes 50[%]''s. A null value is treated as empty.
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value ?? string.Empty)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    escaped.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    escaped.Append("''");
                }
                else
                {
                    escaped.Append(c);
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Gets the datatable with jobs.
        /// </summary>
        /// <param name="status">The job status</param>
        /// <param name="searchStr">The filter criteria</param>
        /// <param name="LastUpdate">The last update time from controller</param>
        /// <param name="isModified">is Modified flag</param>
        /// <returns>DataView</returns>
        public DataView GetJobs(int status, string searchStr, DateTime LastUpdate, string userName, string userType, out bool isModified)
        {
            // isModified starts true when the caller's last update is older than the shared server
            // timestamp. It is set true again whenever the cache is reloaded below.
            isModified = false;
            if (LastUpdate < LastServerUpdate)
            {
                isModified = true;
            }

            // Both checks call the services on every request, before the cache is looked at.
            bool isMultiTenant = CommonService.Instance.GetMultiTenantUsing();
            bool flagOfJobStateChange = GetJobChangeStatus();

            //getting all jobs from server and store in session state.
            if (AllJobs == null || flagOfJobStateChange || isMultiTenant)
            {
                //set the change flag as off
                SetJobChangeStatus(false);

                //Converting the array object to datatable
                AllJobs = ConvertToTable(JobService.Instance.GetActiveJobs());
                // The reload happens on first use, after any reported job change, and on every
                // call in multi-tenant mode. The change flag is cleared just before the fetch, and
                // the timestamp is moved to now afterwards.
                LastServerUpdate = DateTime.Now;
                isModified = true;
                AllJobsUpdated = true;
            }

            // Status 0 only refreshes the cache and returns null, so callers must handle a null
            // view.
            if (status == 0)
            {
                return null;
            }

            if (status == ((short)JobStatus.CurrentlyInProcess))
            {
                //update only in process jobs
                var allRows = AllJobs.Select(" JobStatusId = " + (int)JobStatus.CurrentlyInProcess);
                // Rows of the cached table are changed in place, so the new progress, times and
                // counts stay in AllJobs for later calls and for any other view over it. A
                // non-numeric Completed throws out of GetJobs here.
                foreach (DataRow dr in allRows)
                {
                    string jobId = dr["JobId"].ToString();
                    BriefReport callBackData = ReportProcess.Instance.GetBriefReport(jobId);
                    if (Int32.Parse(callBackData.Completed) >= 100)
                    {
                        dr["Progress"] = "Finalizing...";
                    }
                    else if (Int32.Parse(callBackData.Completed) < 0)
                    {
                        dr["Progress"] = "Growing";
                    }
                    else
                    {
                        dr["Progress"] = callBackData.Completed + "%";
                    }

                    if (!string.IsNullOrEmpty(callBackData.StartTime))
                    {
                        dr["StartTime"] = callBackData.StartTime;
                    }
                    if (!string.IsNullOrEmpty(callBackData.TimeToComplete))
                    {
                        dr["TimeCompletion"] = callBackData.TimeToComplete;
                    }
                    dr["Errors"] = callBackData.Errors;
                    dr["Warnings"] = callBackData.Warnings;
                    // The colour always follows the live counts here, so a running job with errors
                    // shows the error style.
                    dr["ColorCSS"] = updateSingleJob(callBackData.Errors, callBackData.Warnings);
                }
            }

            //update all queue jobs, since their "in queue time" value will change
            if (status == ((short)JobStatus.NextInQueue))
            {
                var allRows = AllJobs.Select("JobStatusId = " + (int)JobStatus.NextInQueue);

                // AllJobsUpdated is set by a reload and cleared by the next in-queue request;
                // nothing else in this class reads it.
                if (AllJobsUpdated)
                {
                    AllJobsUpdated = false;
                }

                // Recomputed on every call because the waiting time keeps growing. Each in-queue
                // row needs JobAdded text that Convert.ToDateTime can parse.
                foreach (DataRow dr in allRows)
                {
                    //update the time in queue for in queue jobs
                    string timeInQueue = Convert.ToString(System.DateTime.Now - Convert.ToDateTime(dr["JobAdded"]));
                    dr["TimeCompletion"] = (timeInQueue.Split('.'))[0];
                }
            }

            DataView dv = null;
            //get the jobs(from the source table) by the JobStatus
            if ((status == ((short)JobStatus.CompleteNoErrorsOrWarnings) || status == ((short)JobStatus.AbortedTemplate) || status == ((short)JobStatus.AbortedApplication) || status == ((short)JobStatus.AbortedUser)))
            {
                // Clean-completed and aborted statuses are fetched fresh from the service instead
                // of being read from the active-jobs cache. The view is the DefaultView of that
                // new table.
                dv = (ConvertToTable(JobService.Instance.GetJobsByJobStatusId(status)).DefaultView);
            }
            else
            {
                // Every other status filters a new view over the cached table, so the filter and
                // sort set below belong to this call alone.
                dv = new DataView(AllJobs);
            }

            //initialise the filter to 1=1
            dv.RowFilter = " (1 = 1) ";

            //Search jobs by name or criteria
            if (searchStr != "")
            {
                // With a search string, the filter matches it anywhere in JobId, Codecs,
                // ContainerName or TemplateName. For statuses below 10 it also requires that exact
                // JobStatusId, so searching abc with status 2 keeps only rows whose status is 2
                // and that contain abc.
                string likeValue = EscapeLikeValue(searchStr);
                dv.RowFilter = string.Format(" (JobId like '%{0}%' or Codecs like '%{0}%' or ContainerName like '%{0}%' or TemplateName like '%{0}%') and JobStatusId = '{1}'", likeValue, status);
                //for completed state jobs, add additional search criteria
                if (status >= 10)
                {
                    // Status 10 and above is handled by AuroraVerifierPresenter.GetIsMember. Its
                    // returned filter text is ANDed after the search terms in place of the status
                    // equality.
                    dv.RowFilter = string.Format(" (JobId like '%{0}%' or Codecs like '%{0}%' or ContainerName like '%{0}%' or TemplateName like '%{0}%') and ", likeValue) + " " + AuroraVerifierPresenter.GetIsMember(status.ToString());
                }
            }
            else
            {
                //for completed state jobs, add additional search criteria
                if (status >= 10)
                {
                    dv.RowFilter = AuroraVerifierPresenter.GetIsMember(status.ToString());
                }
                else
                {
                    // Without a search, CompleteNoErrorsOrWarnings, AbortedUser and
                    // AbortedApplication keep the 1 = 1 filter, because their view already comes
                    // from a status-specific service call. AbortedTemplate is fetched the same way
                    // but still gets the equality filter.
                    if (status != ((short)JobStatus.CompleteNoErrorsOrWarnings) && status != ((short)JobStatus.AbortedUser) && status != ((short)JobStatus.AbortedApplication))
                    {
                        dv.RowFilter = string.Format(" JobStatusId = {0}", status);
                    }
                }
            }

            //sort job in queue with job priority information
            if (status == ((short)JobStatus.NextInQueue))
            {
                // Lower JobPriority values come first, and ties are broken by JobOrder. Both are
                // numeric columns, so 9 sorts before 10.
                dv.Sort = "JobPriority asc, JobOrder asc ";
            }
            else if (status == ((short)JobStatus.CurrentlyInProcess))
            {
                // In-process jobs are listed in queue order only.
                dv.Sort = " JobOrder asc ";
            }
            else
            {
                // Every other status shows the most recent ProcessEnd first, with the higher JobId
                // first when end times are equal.
                dv.Sort = "ProcessEnd desc,JobId desc";
            }

            // Only the user types admin and superuser, compared without case, see all rows. For
            // anyone else, the current filter is wrapped in parentheses and ANDed with an exact
            // UserName match, with quotes in the name doubled. userType must not be null.
            if (userType.ToLower() != "admin" && userType.ToLower() != "superuser")
            {
                dv.RowFilter = string.Format(" ({0}) and ([UserName] = '{1}') ", dv.RowFilter, (userName ?? string.Empty).Replace("'", "''"));
            }

            return dv;
        }

        /// <summary>
        /// Asks the service on each call; nothing is cached in this class.
        /// </summary>
        public bool IsMultiTenant()
        {
            return CommonService.Instance.GetMultiTenantUsing();
        }

        public bool IsUpdateNeedeed(DateTime lastUpdate, out bool isMultiTenant)
        {
            // Uses the same conditions GetJobs uses to decide on a reload, but only reports the
            // result: the change flag is read and not cleared, and no jobs are fetched. The
            // multi-tenant setting is also returned through the out parameter.
            bool isModified = false;
            bool isLastUpdatedTimeSmaller = false;
            isMultiTenant = false;
            if (lastUpdate < LastServerUpdate)
            {
                isLastUpdatedTimeSmaller = true;
            }

            isMultiTenant = CommonService.Instance.GetMultiTenantUsing();
            bool flagOfJobStateChange = GetJobChangeStatus();
            //getting all jobs from server and store in session state.
            if (flagOfJobStateChange || isLastUpdatedTimeSmaller || isMultiTenant)
            {
                isModified = true;
            }
            return isModified;
        }

        public DataView GetJobsInProcess(int status, string userName, string userType, bool isMultiTenant, out bool isModified)
        {
            // Fetches from the service on every call instead of using the AllJobs cache. The first
            // sort argument is null, and the page size is -1.
            DataView dtView = null;
            isModified = false;
            try
            {
                string strJobStatusId = status.ToString();
                string sortExpression = "[JobInfo].lSortOrder ASC";
                int pageSize = -1;

                // userName, userType and isMultiTenant go to the service, so any per-user
                // restriction here is applied there and not through a RowFilter as in GetJobs.
                JobContract[] objJobContract = JobService.Instance.GetJobsForDashBoard(strJobStatusId, null, sortExpression, pageSize, userName, userType, isMultiTenant);
                DataTable dataTable = ConvertToDashboardTable(objJobContract);
                dtView = dataTable.DefaultView;
                // A successful fetch sets LastServerUpdate and reports modified. On any exception
                // the method logs a warning and returns null with isModified false.
                LastServerUpdate = DateTime.Now;
                isModified = true;
            }
            catch
            {
                EventLogger.WriteToEventLog("Erros when getting Jobs InProcess state", "Web.UI", System.Diagnostics.EventLogEntryType.Warning, Data.Properties.Resource.EventViewerFolder);
            }
            return dtView;
        }

        public DataView GetJobsInQueue(int status, string userName, string userType, bool isMultiTenant, out bool isModified)
        {
            DataView dtView = null;
            isModified = false;
            try
            {
                string strJobStatusId = status.ToString();
                // Two forms of the sort are passed, one with tbl_JobInfo and one with [JobInfo]
                // column names. Highest priority comes first, then the newest job id.
                string sortExpression = "tbl_JobInfo.JobPriority ASC, tbl_JobInfo.lJobId DESC";
                string order = "[JobInfo].JobPriority ASC,  [JobInfo].lJobId DESC";
                // Asks for 20 queued jobs; the in-process call passes -1 instead.
                int pageSize = 20;

                JobContract[] objJobContract = JobService.Instance.GetJobsForDashBoard(strJobStatusId, sortExpression, order, pageSize, userName, userType, isMultiTenant);
                DataTable dataTable = ConvertToDashboardTable(objJobContract);
                dtView = dataTable.DefaultView;
                LastServerUpdate = DateTime.Now;
                isModified = true;
            }
            catch
            {
                EventLogger.WriteToEventLog("Erros when getting Jobs InQueue state", "Web.UI", System.Diagnostics.EventLogEntryType.Warning, Data.Properties.Resource.EventViewerFolder);
            }
            return dtView;
        }

        /// <summary>
        /// pause all jobs in the queue.
        /// </summary>
        /// <param name="userName">The user name.</param>
        /// <param name="userType">The user type.</param>
        /// <param name="isMultiTenant">The is multi tenant.</param>
        /// <param name="toHold">The to hold.</param>
        public void PauseAllJobsInQueue(string userName, string userType, bool isMultiTenant, bool toHold)
        {
            // All four arguments go to the service; toHold chooses between holding and releasing.
            JobService.Instance.PauseAllJobsInQueue(userName, userType, isMultiTenant, toHold);
        }

        public DataView GetJobsInCompletedState(int status, string userName, string userType, bool isMultiTenant, out bool isModified)
        {
            DataView dtView = null;
            isModified = false;
            try
            {
                string strJobStatusId = status.ToString();
                string sortExpression = "tbl_JobInfo.dProcessEnd DESC, tbl_JobInfo.lJobId DESC";
                string order = "[JobInfo].dProcessEnd DESC, [JobInfo].lJobId DESC";
                // The page size is 10, raised to 20 for CompleteNoErrorsOrWarnings; jobs are
                // ordered by latest end time, then highest id.
                int pageSize = 10;

                if (status == (int)JobStatus.CompleteNoErrorsOrWarnings)
                {
                    pageSize = 20;
                }

                JobContract[] objJobContract = JobService.Instance.GetJobsForDashBoard(strJobStatusId, sortExpression, order, pageSize, userName, userType, isMultiTenant);
                DataTable dataTable = ConvertToDashboardTable(objJobContract);
                dtView = dataTable.DefaultView;
                LastServerUpdate = DateTime.Now;
                isModified = true;
            }
            catch (Exception ex)
            {
                // Unlike the other two dashboard methods, this log entry includes the status and
                // the exception message.
                EventLogger.WriteToEventLog("Erros when getting Jobs InComplete state - " + status + " Exception " + ex.Message, "Web.UI", System.Diagnostics.EventLogEntryType.Warning, Data.Properties.Resource.EventViewerFolder);
            }
            return dtView;
        }

        public DataView GetOlderJobs(int jobStatusId, int pageNum, int pageSize)
        {
            DataTable myDataTable = null;

            // There is no try here, so service or conversion exceptions reach the caller. The
            // paging values are passed to the service unchanged.
            myDataTable = ConvertToTable(JobService.Instance.GetOlderJobs(jobStatusId, pageNum, pageSize));
            DataView dv = myDataTable.DefaultView;

            return dv;
        }

        /// <summary>
        /// Gets the style.
        /// </summary>
        /// <param name="JobStatusId">The job status.</param>
        /// <returns>string</returns>
        public static string GetStyle(string JobStatusId)
        {
            string ColorCSS = string.Empty;
            // The id is trimmed first, so " 4 " matches 4, and a null id throws
            // NullReferenceException. Codes 5 to 8 share btn-danger, and both 2 and unknown codes
            // give btn-default.
            switch (JobStatusId.Trim())
            {
                case "1": //in process
                    ColorCSS = "btn-success"; //"lickgreen";
                    break;
                case "2": //in queue
                    ColorCSS = "btn-default"; // "softestyellow";
                    break;
                case "3": //Completed with success
                    ColorCSS = "btn-success"; //"green";
                    break;
                case "4": //Completed with warning
                    ColorCSS = "btn-warning"; //"lightyellow";
                    break;
                case "5": //Completed with error
                case "6": //aborted by user
                case "7": //aboted by application
                case "8": //aborted by template
                    ColorCSS = "btn-danger"; //"lightred";
                    break;
                default:
                    ColorCSS = "btn-default"; //"white";
                    break;
            }
            return ColorCSS;
        }

        public JobContract[] GetAllCompletedJobs(long currentPage, long pageSize, long jobStatusId, ref long totalRecords)
        {
            // totalRecords is filled by the service through the ref parameter.
            return JobService.Instance.GetAllCompletedJobs(currentPage, pageSize, jobStatusId, ref totalRecords);
        }

        public bool UpdateJob(long jobId, string sortOrder, string jobStatusId, string processStart, string processEnd, bool isOnHold, ref string errorMessage)
        {
            // Only non-empty strings are converted; an empty one leaves that field as the job
            // has it stored. Non-numeric or non-date text throws before the service call.
            // IsOnHold is always sent.
            JobContract job = JobService.Instance.GetJobInfo(jobId) ?? new JobContract();
            // If the service returns no job, a new contract is used, and only the supplied fields,
            // the id and IsOnHold are set on it. JobId is written in both cases so the update
            // targets the requested job.
            job.JobId = jobId;
            if (!string.IsNullOrEmpty(sortOrder))
            {
                job.SortOrder = Convert.ToInt64(sortOrder);
            }
            if (!string.IsNullOrEmpty(jobStatusId))
            {
                // Convert.ToInt16 accepts a value such as 3 but throws OverflowException above
                // 32767.
                job.JobStatusId = (short)Convert.ToInt16(jobStatusId);
            }
            if (!string.IsNullOrEmpty(processStart))
            {
                job.ProcessStart = Convert.ToDateTime(processStart);
            }
            if (!string.IsNullOrEmpty(processEnd))
            {
                job.ProcessEnd = Convert.ToDateTime(processEnd);
            }

            job.IsOnHold = isOnHold;

            return JobService.Instance.UpdateJob(job, ref errorMessage);
        }

        public bool DeleteJob(long jobId, ref string errorMessage)
        {
            bool deleteStatus = false;
            // Deletion is tried only for queued jobs. Any other status returns false without
            // calling the service and leaves errorMessage unchanged.
            JobStatus jobStatus = GetJobStatus(jobId.ToString());

            if (jobStatus == JobStatus.NextInQueue)
            {
                deleteStatus = JobService.Instance.DeleteJob(jobId, ref errorMessage);
            }

            return deleteStatus;
        }

        /// <summary>
        /// Cancel all queue jobs.
        /// </summary>
        public void CancelAllQueueJobs()
        {
            // Cancels on the service side only; the AllJobs cache here is refreshed only when
            // GetJobs next sees the change flag.
            JobService.Instance.CancelAllQueueJobs();
        }

        public bool RemoveRunningJob(long jobId, ref string errorMessage)
        {
            bool deleteStatus = false;
            JobStatus jobStatus = GetJobStatus(jobId.ToString());

            // Only a job the service reports as currently in process is removed; otherwise the
            // method returns false and the service is not called.
            if (jobStatus == JobStatus.CurrentlyInProcess)
            {
                deleteStatus = JobService.Instance.RemoveRunningJob(jobId, ref errorMessage);
            }

            return deleteStatus;
        }

        public bool RemoveCompletedJob(long jobId, ref string errorMessage)
        {
            bool deleteStatus = false;
            JobStatus jobStatus = GetJobStatus(jobId.ToString());

            // Any status other than in process or queued is treated as completed here, including
            // the aborted ones.
            if (jobStatus != JobStatus.CurrentlyInProcess && jobStatus != JobStatus.NextInQueue)
            {
                // The enum's numeric value is converted and sent to the service as text.
                int jobStatusId = Convert.ToInt16(jobStatus);

                deleteStatus = JobService.Instance.DeleteCompletedJob(jobId, ref errorMessage, jobStatusId.ToString());
            }

            return deleteStatus;
        }

        /// <summary>
        /// gets templates
        /// </summary>
        /// <param name="templateId">template id</param>
        /// <returns>the templates</returns>
        public Dictionary<string, TemplateContract> GetTemplates(string templateId)
        {
            // The dictionary comes straight from the service.
            return JobService.Instance.GetTemplates(templateId);
        }

        /// <summary>
        /// Gets the container streams.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>StreamContract[]</returns>
        public StreamContract[] GetContainerStreams(string filePath, string imfDatabaseXmlFilePath)
        {
            // The streams are read first, and then the IMF database XML file is removed. The
            // streams are returned whether or not the delete succeeds.
            var streamContract = JobService.Instance.GetContainerStreams(filePath, imfDatabaseXmlFilePath);
            if (!string.IsNullOrEmpty(imfDatabaseXmlFilePath))
            {
                try
                {
                    // File.Delete will throw an exception when the filename is too long
                    // Delete the IMF db xml file
                    if (LongPathFile.Exists(imfDatabaseXmlFilePath))
                    {
                        int resultCode = LongPathFile.Delete(imfDatabaseXmlFilePath);
                        // A non-zero result from LongPathFile.Delete is only logged as information
                        // and does not change the return value.
                        if (resultCode != 0)
                        {
                            EventLogger.WriteToEventLog("Failed to delete the file " + imfDatabaseXmlFilePath,
                                "Web.UI",
                                System.Diagnostics.EventLogEntryType.Information, Data.Properties.Resource.EventViewerFolder);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions during the delete are logged with their message and do not stop
                    // the streams from being returned.
                    EventLogger.WriteToEventLog("Failed to delete the file " + imfDatabaseXmlFilePath + " " + ex.Message,
                        "Web.UI",
                        System.Diagnostics.EventLogEntryType.Information, Data.Properties.Resource.EventViewerFolder);
                }
            }

            return streamContract;
        }

        public bool GetFiles(string path, ref Dictionary<string, bool> files, ref string error)
        {
            // files and error are filled by the service through the ref parameters, and the flag
            // is its result.
            return JobService.Instance.GetFiles(path, ref files, ref error);
        }

        public List<BrowseFileContract> GetFileList(string path, ref string error)
        {
            // The list is returned as the service gives it; no null replacement happens here.
            return JobService.Instance.GetFileList(path, ref error);
        }

        /// <summary>
        /// Swaps the job order.
        /// </summary>
        /// <param name="jobId">The job id.</param>
        /// <param name="isMoveUp">if set to <c>true</c> [is move up].</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns>bool</returns>
        public bool SwapJobOrder(long jobId, bool isMoveUp, ref string errorMessage)
        {
            // The service moves the job one step up or down; the cached AllJobs table is not
            // touched here.
            return JobService.Instance.SwapJobOrder(jobId, isMoveUp, ref errorMessage);
        }

        public long GetLastJobCompleted()
        {
            // Returns the service's value unchanged, as do the two aborted-job lookups below.
            return JobService.Instance.GetLastJobCompleted();
        }

        public long GetLastJobAbortedByUser()
        {
            return JobService.Instance.GetLastJobAbortedByUser();
        }

        public long GetLastJobAbortedByApp()
        {
            return JobService.Instance.GetLastJobAbortedByApp();
        }

        public bool DeleteHotFolder(long hotFolderId, string hotFolderPath, ref string errorMessage)
        {
            // Both the id and the path are sent to the service.
            return JobService.Instance.DeleteHotFolder(hotFolderId, hotFolderPath, ref errorMessage);
        }

        /// <summary>
        /// Gets the job change status. It is true if a job is added, modified
        /// or removed from the Aurora queue
        /// </summary>
        /// <returns>bool</returns>
        public bool GetJobChangeStatus()
        {
            // Read by GetJobs and IsUpdateNeedeed; only GetJobs clears it, through
            // SetJobChangeStatus(false).
            return JobService.Instance.GetJobChangeStatus();
        }

        /// <summary>
        /// Sets the job change status.
        /// </summary>
        /// <param name="status">if set to <c>true</c> [status].</param>
        public void SetJobChangeStatus(bool status)
        {
            // Setting true makes the next GetJobs call reload its cache, and setting false
            // suppresses that reload.
            JobService.Instance.SetJobChangeStatus(status);
        }

        public long SaveHotFolder(ref long hotFolderID, int userId, string path, long templateID, string successPath, string errorPath, int cascaded, bool checkSubfolders, int sortMode, int priority, bool useTemplateMoveContainerLocation, bool LeaveFilesInPlace, bool foreignKeyApplied, string includeFilters, string excludeFilters, bool moveSidecarFiles, ref string errorMessage)
        {
            // All settings are passed in the order given. hotFolderID is passed by ref, and the
            // service's long result is returned.
            return JobService.Instance.SaveHotFolder(ref hotFolderID, userId, path, templateID, successPath, errorPath, cascaded, checkSubfolders, sortMode, priority, useTemplateMoveContainerLocation, LeaveFilesInPlace, foreignKeyApplied, includeFilters, excludeFilters, moveSidecarFiles, ref errorMessage);
        }

        public HotFolderContract[] GetHotFolders()
        {
            return JobService.Instance.GetHotFolders();
        }

        public void SaveUniversalTimeCodes(string startTimeCode, string endTimeCode, ref string errorMessage)
        {
            // The outcome is reported only through errorMessage; the method returns nothing.
            JobService.Instance.SaveUniversalTimeCodes(startTimeCode, endTimeCode, ref errorMessage);
        }

        public bool GetUniversalTimeCodes(ref string startTimeCode, ref string endTimeCode)
        {
            return JobService.Instance.GetUniversalTimeCodes(ref startTimeCode, ref endTimeCode);
        }

        public bool SaveSMTPInfo(string serverIPAddress, string fromEmailId, string portNumber, byte authenticationType, string emailUser, string emailPassword, byte connectionType, string emailSubjectFormat, ref string errorMessage)
        {
            return JobService.Instance.SaveSMTPInfo(serverIPAddress, fromEmailId, portNumber, authenticationType, emailUser, emailPassword, connectionType, emailSubjectFormat, ref errorMessage);
        }

        public bool GetSMTPInfo(ref string serverIPAddress, ref string fromEmailId, ref string portNumber, ref byte authenticationType, ref string emailUser, ref string emailPassword, ref byte connectionType, ref string emailSubjectFormat)
        {
            // Every SMTP field is filled through the ref parameters, and the flag is the service's
            // result.
            return JobService.Instance.GetSMTPInfo(ref serverIPAddress, ref fromEmailId, ref portNumber, ref authenticationType, ref emailUser, ref emailPassword, ref connectionType, ref emailSubjectFormat);
        }

        public List<int> GetIDsByPath(string path)
        {
            // The id list is returned as the service gives it.
            return JobService.Instance.GetIDsByPath(path);
        }

        /// <summary>
        /// Gets the latest jobs.
        /// </summary>
        /// <param name="count">The count.</param>
        /// <returns>returns the dictionry.</returns>
        public Dictionary<int, string> GetLatestJobs(int count)
        {
            // count is passed to the service, which decides how many entries come back.
            return JobService.Instance.GetLatestJobs(count);
        }

        #region DXWConfiguration Methods

        public DXWConfigurationContract[] GetDXWConfigurations()
        {
            // Returns the service's array without a null-to-empty conversion.
            return JobService.Instance.GetDXWConfigurations();
        }

        public bool AddOrEditDXWConfiguration(DXWConfigurationContract dXWConfigurationContract)
        {
            // Both adding and editing go through the service's AddDXWConfiguration.
            return JobService.Instance.AddDXWConfiguration(dXWConfigurationContract);
        }

        public bool UpdateDXWConfiguration(DXWConfigurationContract dXWConfigurationContract)
        {
            return false;
        }

        public bool DeleteDXWConfiguration(long dxwConfigId)
        {
            // Returns the service's flag for the given id.
            return JobService.Instance.DeleteDXWConfiguration(dxwConfigId);
        }

        public DXWConfigurationContract GetDXWConfigurationForId(int id)
        {
            return JobService.Instance.GetDXWConfigurationForId(id);
        }
        #endregion

        #region Pagination

        public SearchResultContract SearchJobsWithPagination(string fileNameFilter, string templateNameFilter, int pageNo, string userName, string userType, bool isMultiTenant)
        {
            SearchFilterContract filter = new SearchFilterContract();
            // Blank or whitespace-only filters become null: "   " is sent as null, while "abc" is
            // sent as is.
            filter.FileName = string.IsNullOrWhiteSpace(fileNameFilter) ? null : fileNameFilter;
            filter.TemplateName = string.IsNullOrWhiteSpace(templateNameFilter) ? null : templateNameFilter;
            filter.PageNo = pageNo;

            return JobService.Instance.SearchJobsWithPagination(filter, userName, userType, isMultiTenant);
        }

        #endregion Pagination

        /// <summary>
        /// Shared by every caller. GetJobs and IsUpdateNeedeed compare the caller's last update
        /// against it, and each cache reload or successful dashboard fetch resets it to now. It
        /// starts at the moment the type is initialised.
        /// </summary>
        public static DateTime LastServerUpdate = DateTime.Now;
        /// <summary>
        /// Set by a reload in GetJobs and cleared by the next in-queue request.
        /// </summary>
        private static bool AllJobsUpdated = false;
        /// <summary>
        /// The shared table of active jobs. It is null until the first GetJobs call, then rebuilt
        /// on reload and updated in place for in-process and queued rows.
        /// </summary>
        private static DataTable AllJobs = null;
    }
}
