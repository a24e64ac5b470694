using System;
using System.Collections;
using System.Collections.Generic;
using IXMEBEX.Aurora.SlaveController.Interfaces.Entity;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.Shared.Reports;

using IXMEBEX.Licence;

namespace IXMEBEX.Aurora.SlaveController.Interfaces
{
    /// <summary>
    /// Method Delegates
    /// </summary>
    public delegate void OnStop(object sender, ReportEventArgs arg);
    public delegate void OnComplete(object sender, ReportEventArgs arg);
    public delegate void OnReportsFound(object sender, ReportEventArgs arg);

    /// <summary>
    /// This interface will carry the declaration of all the slave functions
    /// </summary>
    public interface IVerifier
    {
        /// <summary>
        /// This event will get raised in case of 
        /// licence expire , not active scenario
        /// </summary>
        event OnStop Stop;

        /// <summary>
        /// This event will get raised on completion of job
        /// </summary>
        event OnComplete Complete;
        /// <summary>
        /// Raised with the same ReportEventArgs as Stop and Complete, so handlers get the job id
        /// and the report path.
        /// </summary>
        event OnReportsFound ReportsFound;

        /// <summary>
        /// This method will return the list of Available processor with all the System Info
        /// </summary>
        /// <returns>Return the list of IProcessorEntity</returns>
        List<IProcessorEntity> GetAvailableProcessors();

        /// <summary>
        /// Maximum processors in Slave box.
        /// </summary>
        int MaxAllowedProcessor { get; }

        /// <summary>
        /// Used processors in Slave box.
        /// </summary>
        int UsedProcessors { get; set; }

        /// <summary>
        /// Maximum Allowed Harding FPA units.
        /// </summary>
        int MaxAllowedHardingFPAUnits { get; }

        /// <summary>
        /// Maximum Allowed Harding FPA 4K units.
        /// </summary>
        int MaxAllowedHardingFPA4KUnits { get; }

        /// <summary>
        /// Dolby Feature Name for  D9
        /// </summary>
        string DolbyEStd { get; }

        /// <summary>
        /// MXF Feature name for Master
        /// </summary>
        string MXFMode { get; }

        /// <summary>
        /// AS10 MXF Feature name for Master
        /// </summary>
        string AS10MXFMode { get; }

        /// <summary>
        /// Aurora Pro Feature name for Master
        /// </summary>
        string AuroraPro { get; }

        /// <summary>
        /// This method will attach the events for the all interface level events
        /// </summary>
        void AttachEvent(Events EventName, EventWrapper ew);

        /// <summary>
        /// This method will start execution on VU for the given parameters
        /// </summary>
        /// <param name="vuParameters">A dictionary with all the required parameter form VU</param>
        /// <returns>true if execution is started else false</returns>        
        bool StartVU(IDictionary<string, string> vuParameters);

        /// <summary>
        /// This method will provide the status of the given job
        /// </summary>
        /// <param name="JobId">The job id of the job which is running on VU</param>
        /// <returns>Status of the perticular JobId</returns>
        /// <example>
        /// statusReturned[1] = CommonUtility.JobStatus.Error.ToString();
        /// statusReturned[0] = jobid
        /// </example>
        String[] GetJobStatus(String JobId);

        /// <summary>
        /// Gets the running job list
        /// </summary>
        Dictionary<String, JobsInProcess> RunningJobList { get; }

        /// <summary>
        /// This method will provide the complete report in the binary form
        /// </summary>
        /// <returns>Complete report in the binary form</returns>
        byte[] GetBinaryCompleteReport(String filePath);

        /// <summary>
        /// This method will delete the particular report folder path from VU
        /// </summary>
        /// <param name="filePath">Folder path with jobId</param>
        /// <returns>true = folder deleted, return false = not deleted</returns>
        bool DeleteReportFolder(String filePath);

        /// <summary>
        /// Gets or sets the master version
        /// </summary>
        String MasterVersion { get; set; }

        /// <summary>
        /// Gets or sets the slave ip address
        /// </summary>
        String SlaveIP { get; set; }

        /// <summary>
        /// Results come back through the ref arguments. isExist tells whether a report was found,
        /// and strReport carries its content.
        /// </summary>
        void CheckInProcessCompleteReport(String jobId, ref Boolean isExist, ref String strReport);

        /// <summary>
        /// Same ref convention as CheckInProcessCompleteReport: isExist is set to whether the
        /// report was found.
        /// </summary>
        void GetXMLReport(String jobId, ref Boolean isExist, ref String strReport);

        /// <summary>
        /// This method will provide the error/warning image required for the particular reports
        /// </summary>
        /// <param name="jobId">JobId path</param>
        /// <param name="imageId">Id of the image that needs to be served</param>
        /// <returns>Error images</returns>
        byte[] GetErrorImage(String jobId, String imageId, ref Boolean isExist);

        /// <summary>
        /// This method will save the complete report given by the vu
        /// </summary>
        /// <param name="reportFolderPath">Report folder path where all the report resides</param>
        /// <returns>true if saved</returns>
        bool SaveCompleteReport(String filePath, String reportFolderPath, ref Boolean isInValidReportXml);

        /// <summary>
        /// This method will provide the Slave assembly information
        /// </summary>
        /// <returns>Slave Assembly details</returns>
        SlaveAssemblyInfo GetSlaveAssemblyInfo();

        /// <summary>
        /// This method will remove the job from VU
        /// </summary>
        /// <param name="jobid">Job id which needs to be removed</param>
        /// <param name="removeJobDetails">To tell should remove all job details the given job id or not</param>
        /// <returns>true if deleted</returns>
        bool RemoveJob(String jobid, bool removeJobDetails);

        /// <summary>
        /// This method will remove the job from process list.
        /// </summary>
        bool DeleteFromRegistry(string jobId);

        /// <summary>
        /// Gets or sets the master ip address
        /// </summary>
        String MasterIpAddress { get; set; }

        /// <summary>
        /// Gets or sets the master full qualified host name
        /// </summary>
        String MasterFullyQualifiedHostName { get; set; }

        /// <summary>
        /// Gets or sets the Master MAC Address
        /// </summary>
        String MasterMacAddress { get; set; }

        /// <summary>
        /// Save the Incomplete Report
        /// </summary>
        /// <param name="jobId">JobId of the job</param>
        /// <param name="reportFolderPath">Path of the incompl;ete report path</param>
        /// <returns>True if report paresed successfully/Else if the report could not be parsed</returns>
        bool SaveInCompleteReport(String jobId, String reportFolderPath, String status);

        /// <summary>
        /// The ReportEventArgs Length prefix is built from the WorkingDirectory setting, so this
        /// value and that setting should agree.
        /// </summary>
        string GetWorkingDirectory();

        /// <summary>
        /// Returns status fields for one job, read from the registry that DeleteFromRegistry
        /// removes entries from.
        /// </summary>
        string[] ReadJobStatusFromRegistry(string jobId);

        int GetCUDADeviceCnt();

        /// <summary>
        /// Used together with GetReportFolderFileContentLength and GetReportFolderFileContent to
        /// pull a report folder one file at a time.
        /// </summary>
        string[] GetReportFolderFileList(string report_folder_path);
        /// <summary>
        /// The file bytes come back through the out argument rather than a return value.
        /// </summary>
        void GetReportFolderFileContent(string report_file_name, out byte[] file_cont);

        /// <summary>
        /// A long, so file sizes above 2 GB can be reported.
        /// </summary>
        long GetReportFolderFileContentLength(string file_name);

        string GetSlaveServiceName();
        /// <summary>
        /// Success is the return value; outMessage carries the text to show the user either way.
        /// </summary>
        bool Activate(string licInfo, out string outMessage);
        /// <summary>
        /// The licence key comes back through licKey, alongside the kind of activation.
        /// </summary>
        LicenceActivationType GetLastActivationInfo(out string licKey);
        DateTime GetLicenceExpireDate();
        DateTime GetUpdatesExpireDate();
        int GetLicenceAllowedVUCnt();
        bool Deactivate(out string outMessage);
        /// <summary>
        /// Builds a request from licKey that can be taken elsewhere and then applied with
        /// ActivateFromFile.
        /// </summary>
        string GetActivationRequest(string licKey, out string outMessage);
        bool ActivateFromFile(string file_cont, out string outMessage);
        string GetSKUVersion();

        /// <summary>
        /// Takes an int, not a bool; the accepted values are defined by the implementation.
        /// </summary>
        bool SetMultiCoreEnabledStatus(int value);
        /// <summary>
        /// Each Get...Enabled call with an out message returns the flag and puts explanatory text
        /// in outMessage.
        /// </summary>
        bool GetCanopusEnabled(out string outMessage);
        bool GetJ2KGPUEnabled(out string outMessage);
        bool GetResultComparisonEnabled(out string outMessage);

        void SetAdvancedAudioReportEnabled(bool genAdvancedRep);
        /// <summary>
        /// The spelling of this member is part of the remoted contract, so callers must use it as
        /// it stands.
        /// </summary>
        void SetGenerateAudioFingerprintEnabked(bool genFingerprint);
        void SetCalcTimecodeBasedOnFrameNum(bool enabled);

        /// <summary>
        /// Method to set total core utilization count for VU
        /// </summary>
        bool SetCustomCoreUtilizationCount(int count);

        Dictionary<string, string> GetTestNames();

        /// <summary>
        /// Total AutoFix corrections allowed; GetAutoFixCorrectionInUse returns how many are taken,
        /// and JobsInProcess.UseAutoFixCorrection marks a job that uses one.
        /// </summary>
        uint GetAutoFixCorrectionCount();
        uint GetAutoFixCorrectionInUse();
        bool IsAutoFixAvailabe();

        //Method to set proper credentials on slave box to access the CIFS mount directory
        // this method should be called before calling start VU.
        bool SetSlaveCifsConnection(string path, string username, string password);

        // Calling this method will clear the existing PathList and set new ones.
        // It should be called after every SetSlaveCifsConnection
        // New list of paths will be updated only when next job will run.
        void SetCifsPath(List<string> pathList);

        /// <summary>
        /// The PVQ and TekMos groups follow the same total, in-use and available pattern as
        /// AutoFix.
        /// </summary>
        uint GetPVQLicenseCount();
        uint GetPVQLicenseInUse();
        bool IsPVQLicenseAvailable();

        uint GetTekMosLicenseCount();
        uint GetTekMosLicenseInUse();
        bool IsTekMosLicenseAvailable();

        //Configure Node locked/CLM license
        bool SetLicenseConfig(bool isFloatingLicenseUsed, string floatingLicenseServerIP, string floatingLicenseServerPort);

        bool GetDolbyEnabled();

        /// <summary>
        /// When isLogErrorMsg is false, callers should not expect copy errors to be logged.
        /// </summary>
        void LargeFileCopy(string sourceFilePath, string destinationFilePath, bool isLogErrorMsg);

        bool GetHEVCEnabled(out string outMessage);

        string GetVersion();

        /// <summary>
        /// Applies to later activations made through Activate.
        /// </summary>
        void SetOnlineActivationEnabled(bool isOnlineActivationEnabled);
    }
}
