/*
 * Exposes a per-session WCF service whose methods mostly hand their arguments straight to the
 * CommonLogic singleton. A few calls go instead to SlaveConnection, JobLogic, ReportLogic,
 * XmlValidation or ScheduleJobDeletion. Many wrappers catch any exception, write the exception
 * text and inner message to the event log under "WCF Common Service", and return a default value
 * so the client gets no fault. The UI licensing calls pair activation with writes of the stored
 * key and online-activation flag, so the order of those calls matters. The only state on the class
 * is a static cached version string shared by every session.
 */
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.JobWorker;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.ResultComparison;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.External;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    //Class Handles Common Operations

    [ServiceBehavior(Name = "CommonService",
    Namespace = "http://zalrotor.com/aurora/commonservice/2015/01",
    InstanceContextMode = InstanceContextMode.PerSession,
    ConcurrencyMode = ConcurrencyMode.Single)]
    public class CommonService : ICommonServiceContract
    {
        /// <summary>
        /// Cached version text shared by all sessions and instances. The empty string means not yet
        /// read, and GetMasterAssemblyVersion fills it on first use. Because it is public, any
        /// other value placed here is returned unchanged.
        /// </summary>
        public static string AssemblyVersion = string.Empty;


        /// <summary>
        /// Plain pass-through. vu is by ref, so whatever CommonLogic writes into the unit reaches
        /// the caller. Unlike the UI variant below, it neither stores the key nor touches the
        /// online-activation flag.
        /// </summary>
        public bool ActivateLicenceFromKey(
             ref LicenseVerificationUnit vu, out string outMessage)
        {
            return CommonLogic.Instance.ActivateLicenceFromKey(ref vu, out outMessage);
        }

        /// <summary>
        /// Wraps key activation with bookkeeping for the host and port in vu, so later UI calls can
        /// tell how the licence was activated.
        /// </summary>
        public bool ActivateLicenceFromKeyThroughUI(
             ref LicenseVerificationUnit vu, out string outMessage)
        {

            // start with the assumption that activation will fail
            bool successfulActivation = false;
            // The key is stored before activation is attempted, so it stays recorded even if the
            // activation call then fails.
            CommonLogic.Instance.UpdateLicenseKey(vu.HostIP, vu.PortNumber, vu.LicenceKey);
            // vu goes by ref, so the host and port read on the next call are whatever the
            // activation call left in the unit.
            successfulActivation = CommonLogic.Instance.ActivateLicenceFromKey(ref vu, out outMessage);

             // Records the outcome as the online flag. A failed attempt writes false; for example,
             // activation returning false stores false for that host and port.
             CommonLogic.Instance.UpdateOnlineActivation(vu.HostIP, vu.PortNumber, successfulActivation);
            return successfulActivation;
        }

        /// <summary>
        /// Allows deactivation only when the stored flag says the licence was activated online.
        /// Otherwise it returns false with a fixed message and an error log entry.
        /// </summary>
        public bool DeactivateLicenseFromKeyThroughUI(
              ref LicenseVerificationUnit vu, out string outMessage)
        {
            bool licenseDeactivated = false;
            outMessage = string.Empty;

            // This flag is set by the UI key activation and cleared by file activation. A licence
            // activated from a file is therefore refused here.
            if (CommonLogic.Instance.IsLicenseActivatedOnline(vu.HostIP, vu.PortNumber))
            {
                licenseDeactivated = CommonLogic.Instance.DeactivateLicence(ref vu, out outMessage);
                // The flag is cleared whatever DeactivateLicence returned, so a failed
                // deactivation still leaves the licence marked as not online.
                CommonLogic.Instance.UpdateOnlineActivation(vu.HostIP, vu.PortNumber, false);
            }
            else
            {
                // outMessage was set to empty above, so it always holds a defined value on both
                // branches.
                outMessage = "Deactivation cannot be done. License is not activated through online activation";
                EventLogger.WriteToEventLog("License deactivateion cannot be done as it is not activated online",
                     "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return licenseDeactivated;

        }


        /// <summary>
        /// Returns the stored key and online flag for the host and port. The bool result and
        /// errorMessage report the outcome from CommonLogic.
        /// </summary>
        public bool GetLicenseInfo(string hostIP, int portNo,  ref string errorMessage,out string licenseKey, out bool onlineActivation)
        {
            return CommonLogic.Instance.GetLicenseInfo(hostIP, portNo,ref errorMessage, out licenseKey, out onlineActivation);
        }

        /// <summary>
        /// Offline request path. It stores the key first, like the UI activation, but leaves the
        /// online flag alone.
        /// </summary>
        public string GetLicenceOfflineActivationRequest(ref LicenseVerificationUnit vu, out string outMessage)
        {
            CommonLogic.Instance.UpdateLicenseKey(vu.HostIP, vu.PortNumber, vu.LicenceKey);
            return CommonLogic.Instance.GetLicenceOfflineActivationRequest(ref vu, out outMessage);
        }

        /// <summary>
        /// File-based activation counts as offline, so the flag is cleared before the attempt.
        /// </summary>
        public bool ActivateLicenceFromFile(ref LicenseVerificationUnit vu, string file_cont, out string outMessage)
        {
            bool licenseActivated = false;
            // Because the clear comes first, even a failed file activation leaves the flag at
            // false.
            CommonLogic.Instance.UpdateOnlineActivation(vu.HostIP, vu.PortNumber, false);
            licenseActivated = CommonLogic.Instance.ActivateLicenceFromFile(ref vu, file_cont, out outMessage);
            return licenseActivated;
        }

        /// <summary>
        /// Fills the licence details of vu in place; used per slave by GetLicenceVerificationUnits.
        /// </summary>
        public bool GetVerificationUnitLicenceInfo(ref LicenseVerificationUnit vu, out string outMessage)
        {
            return CommonLogic.Instance.GetVerificationUnitLicenceInfo(ref vu, out outMessage);
        }

        public bool DeactivateLicence(ref LicenseVerificationUnit vu, out string outMessage)
        {
            return CommonLogic.Instance.DeactivateLicence(ref vu, out outMessage);
        }

        /// <summary>
        /// Builds one licence unit per active slave whose licence query succeeds. Inactive slaves
        /// and failed queries are skipped silently, so an empty slave table yields an empty array.
        /// Entries follow the dictionary's enumeration order.
        /// </summary>
        public LicenseVerificationUnit[] GetLicenceVerificationUnits()
        {
            string outMessage = string.Empty;
            List<LicenseVerificationUnit> lvuList = new List<LicenseVerificationUnit>();
            string dummy = string.Empty;
            // The error text from GetSlaves is discarded; only the returned table is used.
            Dictionary<int, SlaveContract> slaves = GetSlaves(ref dummy);
            LicenseVerificationUnit lvu;
            foreach (KeyValuePair<int, SlaveContract> kvp in slaves)
            {
                lvu = new LicenseVerificationUnit();
                if (kvp.Value.IsActive)
                {
                    bool result = false;
                    // Only connection details are copied in. Note that the slave's HostName goes
                    // into HostIP, and the licence fields come from the query below.
                    lvu.PortNumber = kvp.Value.PortNumber;
                    lvu.HostIP = kvp.Value.HostName;
                    lvu.Protocol = kvp.Value.ProtocolName;
                    lvu.ServiceName = kvp.Value.ServiceName;
                    // outMessage is overwritten on each pass and never returned, so per-slave
                    // failure text is lost.
                    result = this.GetVerificationUnitLicenceInfo(ref lvu, out outMessage);
                    if (result == true)
                    {
                        lvuList.Add(lvu);
                    }
                }

            }
            return lvuList.ToArray();
        }

        /// <summary>
        /// On an exception the ref values keep what they held when it was thrown: the caller's
        /// inputs, or whatever CommonLogic had set by then.
        /// </summary>
        public void GetProcessors(ref int availableProcessors, ref int processorsInUse)
        {
            try
            {
                CommonLogic.Instance.GetProcessors(ref availableProcessors, ref processorsInUse);
            }
            catch (Exception exe)
            {
                // Log text is the full exception string, plus a space and the inner message when
                // there is one. For example, an outer error wrapping "disk full" logs the full
                // text followed by " disk full". The same pattern repeats in the wrappers below.
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                {
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Returns a fresh empty list when CommonLogic throws, so callers see "no processors"
        /// rather than a service fault.
        /// </summary>
        public List<ProcessorContract> GetProcessorsDetails()
        {
            try
            {
                return CommonLogic.Instance.GetProcessors();
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                {
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return (new List<ProcessorContract>());
        }

        /// <summary>
        /// Same ref-plus-log pattern as GetProcessors: on failure both counts keep whatever values
        /// they held.
        /// </summary>
        public void GetHardingFPAUnits(ref int usedUnits, ref int availableUnits)
        {
            try
            {
                CommonLogic.Instance.GetHardingFPAUnits(ref usedUnits, ref availableUnits);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                {
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }


        }

        public void GetHardingFPA4KUnits(ref int usedUnits, ref int availableUnits)
        {
            try
            {
                CommonLogic.Instance.GetHardingFPA4KUnits(ref usedUnits, ref availableUnits);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                {
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }


        }

        /// <summary>
        /// These four count getters have no try block, so an exception from CommonLogic reaches the
        /// client as a WCF fault.
        /// </summary>
        public uint GetAutoFixCorrectionCount()
        {
            return CommonLogic.Instance.AutoFixCorrectionCount();
        }

        public uint GetAutoFixCorrectionInUse()
        {
            return CommonLogic.Instance.AutoFixCorrectionInUse();
        }

        public uint GetPVQLicenseCount()
        {
            return CommonLogic.Instance.PVQLicenseCount();
        }

        public uint GetPVQLicenseInUse()
        {
            return CommonLogic.Instance.PVQLicenseInUse();
        }

        /// <summary>
        /// The caller's string is the fallback: if CommonLogic throws before assigning, the
        /// passed-in value comes back.
        /// </summary>
        public void GetDolbyEStd(ref string dolbyEStdValue)
        {
            try
            {
                CommonLogic.Instance.GetDolbyEStd(ref dolbyEStdValue);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// "Off" is the value reported whenever CommonLogic throws.
        /// </summary>
        public string GetDolbyEnabledStatus()
        {
            string dolbyEnabledValue = "Off";
            try
            {
                dolbyEnabledValue = CommonLogic.Instance.GetDolbyEnabled();
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return dolbyEnabledValue;
        }

        public void GetMXFMode(ref string MXFModeValue)
        {
            try
            {
                CommonLogic.Instance.GetMXFMode(ref MXFModeValue);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        public void GetAS10MXFMode(ref string as10MXFMode)
        {
            try
            {
                CommonLogic.Instance.GetAS10MXFMode(ref as10MXFMode);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        public void GetAuroraPro(ref string auroraProValue)
        {
            try
            {
                CommonLogic.Instance.GetAuroraPro(ref auroraProValue);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// A failed query reports zero devices, the same as a machine that has none.
        /// </summary>
        public int GetCUDADeviceCnt()
        {
            int cudaDeviceCount = 0;
            try
            {
                cudaDeviceCount = CommonLogic.Instance.GetCUDADevCnt();
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return cudaDeviceCount;
        }

        /// <summary>
        /// "0" is returned on failure, so it cannot be told apart from a real "0" status.
        /// </summary>
        public string GetMultiCoreStatus() // Multicore legacy to Professional-CUDA
        {
            string multicoreValue = "0";
            try
            {
                multicoreValue = CommonLogic.Instance.GetMultiCoreEnabledStatus();
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return multicoreValue;
        }


        /// <summary>
        /// A setter that returns a status string. It uses the same "0" fallback as the getter, so a
        /// failed set looks like a "0" reply.
        /// </summary>
        public string SetMultiCoreStatus() // Multicore legacy to Professional-CUDA
        {
            string multicoreValue = "0";
            try
            {
                multicoreValue = CommonLogic.Instance.SetMultiCoreEnabledStatus();
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return multicoreValue;
        }


        #region Common Methods of Slave Configuration


        public string GetSlaveServiceName()
        {
            return CommonLogic.Instance.GetSlaveServiceName();
        }

        /// <summary>
        /// Static slave lookups. Unlike the add, remove and update methods below, they have no try
        /// block, so exceptions propagate as faults.
        /// </summary>
        public Dictionary<int, SlaveContract> GetSlaves(ref string errorMessage)
        {
            return SlaveConnection.GetSlaves(ref errorMessage);
        }

        public Dictionary<int, SlaveContract> GetSlavesForGrid(ref string errorMessage)
        {
            return SlaveConnection.GetSlavesForGrid(ref errorMessage);
        }

        /// <summary>
        /// A new SlaveConnection is created per call. Zero is returned when it throws, and ErrMsg
        /// keeps whatever was written before the throw.
        /// </summary>
        public int AddSlave(SlaveContract contract, ref string ErrMsg)
        {
            int i = 0;
            try
            {


                i = new SlaveConnection().AddSlave(contract, ref ErrMsg);
            }

            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return i;
        }

        /// <summary>
        /// Returns false both when the removal reports failure and when it throws; only the event
        /// log tells the two apart.
        /// </summary>
        public bool Remove(int slaveId, ref string ErrMsg)
        {
            bool i = false;
            try
            {
                i = new SlaveConnection().Remove(slaveId, ref ErrMsg);
            }

            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return i;
        }

        /// <summary>
        /// Same pattern as Remove: false on a reported failure or on an exception.
        /// </summary>
        public bool Update(int slaveId, SlaveContract slave, ref string ErrMsg)
        {
            bool i = false;
            try
            {
                i = new SlaveConnection().Update(slaveId, slave, ref ErrMsg);
            }

            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return i;
        }

        #endregion

        /// <summary>
        /// Reads the configured container path and converts it through CommonLogic's UNC lookup. If
        /// the result is null or empty, an error is logged and that same null or empty value is
        /// returned instead of a fault.
        /// </summary>
        public string GetDefaultContainerPath()
        {
            string defaultContainerPath = string.Empty;
            try
            {
                // Returns null when the key is absent from the configuration file.
                defaultContainerPath = System.Configuration.ConfigurationManager.AppSettings["DefaultContainerPath"];

                defaultContainerPath = CommonLogic.Instance.GetUNCPath(defaultContainerPath);

                if (string.IsNullOrEmpty(defaultContainerPath))
                {
                    // Thrown only to reach the shared logging catch below; the caller still
                    // receives the empty or null value.
                    throw new Exception("DefaultContainerPath is not defined");
                }
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                {
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return defaultContainerPath;
        }

        public string GetDefaultReportPath()
        {
            return CommonLogic.Instance.GetDefaultReportPath();
        }

        /// <summary>
        /// Both dictionaries and error are by ref. After an exception they hold whatever
        /// CommonLogic had filled before it threw.
        /// </summary>
        public void GetDirectoryFiles(string path, ref Dictionary<string, string> directoryCollection, ref Dictionary<string, string> fileCollection, ref string error)
        {
            try
            {
                CommonLogic.Instance.GetDirectoryFiles(path, ref directoryCollection, ref fileCollection, ref error);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                {
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                }

                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }
        /// <summary>
        /// false means either "no child node" or "lookup threw"; only the event log distinguishes
        /// them.
        /// </summary>
        public bool IsChildNodeExists(string path)
        {
            bool isChildNodeExist = false;
            try
            {
                isChildNodeExist = CommonLogic.Instance.IsChildNodeExists(path);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return isChildNodeExist;
        }

        public Dictionary<string, SlaveAssemblyInfo> GetSlaveAssemblyInfo()
        {
            return CommonLogic.Instance.GetSlaveAssemblyInfo();
        }

        public string GetMasterAssemblyVersion()
        {
            if (AssemblyVersion == "")
                AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return AssemblyVersion;
        }

        /// <summary>
        /// The flag is passed through unchanged, so its sense is whatever CommonLogic gives
        /// notCheckIntegrity.
        /// </summary>
        public bool SetCheckFileIntegrity(bool notCheckIntegrity, string userName)
        {
            return CommonLogic.Instance.SetCheckFileIntegrity(notCheckIntegrity, userName);
        }

        public bool GetCheckFileIntegrity(out bool notCheckIntegrity, out string userName)
        {
            return CommonLogic.Instance.GetCheckFileIntegrity(out notCheckIntegrity, out userName);
        }

        /// <summary>
        /// Static validation: errors is by ref and receives the validation errors it collects.
        /// </summary>
        public bool ValidateXml(string xml, ref List<ValidationError> errors)
        {
            return XmlValidation.ValidateXml(xml, ref errors);
        }

        public void UpdatePdfFileNameFormat(String format)
        {
            CommonLogic.Instance.SetPdfFileNameFormat(format);
        }

        public String GetPdfFileNameFormat()
        {
            return CommonLogic.Instance.GetPdfFileNameFormat();
        }

        /// <summary>
        /// Enable flag and location go through together in one call.
        /// </summary>
        public bool SetQuarantineLocation(bool enable, String location)
        {
            return CommonLogic.Instance.SetQuarantineLocation(enable, location);
        }

        public bool GetQuarantineLocation(out string location)
        {
            return CommonLogic.Instance.GetQuarantineLocation(out location);
        }

        // NTppmPath
        public string GetBrowserControlMode()
        {
            return CommonLogic.Instance.GetBrowserControlMode();
        }

        // NTppmPath
        public bool SetBrowserControlMode(int mode)
        {
            // Stays false when the set throws, the same value as a refused set.
            bool modeset = false;
            try
            {
                modeset = CommonLogic.Instance.SetBrowserControlMode(mode);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                {
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return modeset;
        }

        public String GetServerFileSelectorDefaultLocation()
        {
            return CommonLogic.Instance.GetServerFileSelectorDefaultLocation();
        }

        public bool SetServerFileSelectorDefaultLocation(String defaultPath)
        {
            // Same fallback: false on an exception, after logging it.
            bool locationSet = false;
            try
            {
                locationSet = CommonLogic.Instance.SetServerFileSelectorDefaultLocation(defaultPath);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return locationSet;
        }

        public Dictionary<string, string> GetNetworkDrives()
        {
            return CommonLogic.Instance.GetNetworkDrives();
        }

        public string GetUNCPathFromPath(string path)
        {
            return CommonLogic.Instance.GetUNCPathFromPath(path);
        }

        /// <summary>
        /// Any exception is swallowed without logging and null is returned, so callers must treat
        /// null as "no information".
        /// </summary>
        public string GetMediaFileInfo(string filePath)
        {
            try
            {
                return CommonLogic.Instance.GetMediaFileInfo(filePath);
            }
            catch
            {
            }

            return null;
        }

        public bool SetMD5HashOption(bool enableHashCreation)
        {
            return CommonLogic.Instance.SetMD5HashOption(enableHashCreation);
        }

        public bool GetMD5HashEnabledStatus()
        {
            return CommonLogic.Instance.GetMD5HashEnabledStatus();
        }

        // Sequence Frame Wait Duration - Application to Get and Set the value
        public int GetSequenceFileReadWaitDuration()
        {
            return CommonLogic.Instance.GetSequenceFileReadWaitDuration();
        }

        // Sequence Frame Wait Duration - Application to Get and Set the value
        public bool SetSequenceFileReadWaitDuration(int duration)
        {
            // No range check at this layer; the duration reaches CommonLogic as given.
            return CommonLogic.Instance.SetSequenceFileReadWaitDuration(duration);
        }

        // Added one more new paramter for Sequence Skip frames - Application UI to get and set the details 
        public int GetSequenceFileSkipFrames()
        {
            return CommonLogic.Instance.GetSequenceFileSkipFrames();
        }

        // Added one more new paramter for Sequence Skip frames - Application UI to get and set the details 
        public bool SetSequenceFileSkipFrames(int skipFrames)
        {
            // The frame count is passed unchanged, with no check here.
            return CommonLogic.Instance.SetSequenceFileSkipFrames(skipFrames);
        }

        // Added one more new paramter for Sequence Skiip frames - Application UI to get and set the details 
        public String GetSequenceFileFrameRate()
        {
            return CommonLogic.Instance.GetSequenceFileFrameRate();
        }

        // Added one more new paramter for Sequence Skiip frames - Application UI to get and set the details 
        public bool SetSequenceFileFrameRate(String rate)
        {
            // The rate is a string; any parsing happens in CommonLogic.
            return CommonLogic.Instance.SetSequenceFileFrameRate(rate);
        }

        // Custom Branding options
        public bool SaveCustomReportInfomration(bool customLogoEnabled, String customReportLogoPath,
            String websiteText, String websiteLink, String mailText, String mailLink)
        {
            // Enable flag, logo path and the two text/link pairs are forwarded in the same order.
            return CommonLogic.Instance.SaveCustomReportInfomration(customLogoEnabled, customReportLogoPath,
            websiteText, websiteLink, mailText, mailLink);
        }

        // Custom Branding options
        public Dictionary<String, String> GetCustomReportInformation()
        {
            return CommonLogic.Instance.GetCustomReportInformation();
        }

        // XMLOutput Console UI - Compatibility with file based output structures 
        public bool SaveXMLOutputCompatibilityInfo(bool auroraReportEnabled, String auroraReportFolderPath,
            bool ixtavikReportEnabled, String ixtavikReportType, String ixtavikReportFolderPath,
            bool fimsebuReportEnabled, bool audioLoudnessCorrectionCSVLogEnabled, String dolbyLoudnessFolderPath,
            bool pseCertificatePdfEnabled, String pseCertificateFolderPath, String pseCertificateFileNameFormat,
			bool auroraPdfReportEnabled, string auroraPdfReportFolderPath, string auroraPdfFileNameFormat)
        {

            // Fourteen mostly bool and string parameters are forwarded by position. Swapping two
            // strings would still compile, so keep this order in step with CommonLogic's
            // signature.
            return CommonLogic.Instance.SaveXMLOutputCompatibilityInfo(auroraReportEnabled, auroraReportFolderPath,
             ixtavikReportEnabled, ixtavikReportType, ixtavikReportFolderPath,
             fimsebuReportEnabled, audioLoudnessCorrectionCSVLogEnabled, dolbyLoudnessFolderPath,
			 pseCertificatePdfEnabled, pseCertificateFolderPath, pseCertificateFileNameFormat,
			 auroraPdfReportEnabled, auroraPdfReportFolderPath, auroraPdfFileNameFormat);
        }

        // XMLOutput Console UI - Compatibility with file based output structures 
        public Dictionary<String, String> GetXMLOutputCompatibilityInfo()
        {
            return CommonLogic.Instance.GetXMLOutputCompatibilityInfo();
        }

        // On Save of Rule Editor Create Reports.xsl file from Default.xsl
        public bool CopyIxtavikReportXslFile(string sourceFilename, string destFilename)
        {
            // Source and destination names are forwarded as given.
            return CommonLogic.Instance.CopyIxtavikReportXslFile(sourceFilename, destFilename);
        }

        public bool IsReportFolderPathValid(string folderPath)
        {
            return CommonLogic.Instance.IsReportFolderPathValid(folderPath);
        }

		// Export Aurora PDF report
        public bool IsAuroraPdfReportFolderPathValid(string folderPath)
        {
            return CommonLogic.Instance.IsAuroraPdfReportFolderPathValid(folderPath);
        }

        /// <summary>
        /// Picks the folder where the job's report data is looked up, then lets CommonLogic build
        /// the PDF name from it. The folder is either the configured ReportPath or a
        /// WebAppDownloads folder beneath it.
        /// </summary>
        public string GetWellFormedPDFFileName(string jobId, string fileName, string productName, string PDFNameFormat, bool isPseReport)
        {
            // Starts as the configured ReportPath, which is the result whenever the job has no
            // ReportFolder.
            var reportPath = ConfigurationManager.AppSettings["ReportPath"]; // backward compatibility
            var reportStorageFolder = reportPath; // backward compatibility

            // jobId must parse as a 64-bit integer: Convert.ToInt64 throws on non-numeric text,
            // and null becomes 0. The returned job info is dereferenced with no null check.
            var jobInfo = JobLogic.Instance.GetJobInfo(Convert.ToInt64(jobId));
            // For a job whose status is not CompleteNoErrorsOrWarnings, the job's own ReportFolder
            // is the candidate; otherwise the configured ReportPath is. Calling ToString on a
            // missing ReportPath setting would throw.
            if (jobInfo.ReportFolder != null)
            {
                // Use the same path that is used to determine the AuroraReport folder.
                string reportPathToUse = jobInfo.JobStatusId != (int)IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CompleteNoErrorsOrWarnings ? jobInfo.ReportFolder : ConfigurationManager.AppSettings["ReportPath"].ToString();

                // Only an http location changes the outcome. A non-http ReportFolder never becomes
                // the storage folder, which then stays the configured path.
                if (reportPathToUse != null && reportPathToUse.IsHttp())
                {
                    String webAppDownloadsFolderName = "WebAppDownloads";
                    // Downloads go under the configured ReportPath, not under the job's folder.
                    String webAppDownloadsFolderPath = PathExtensions.CombinePath(reportPath, webAppDownloadsFolderName);
                    String downloadFolderPath = PathExtensions.CombinePath(webAppDownloadsFolderPath, jobId);
                    
                    // Fetches the job's report XML into the downloads folder unless it is already
                    // present there.
                    bool isFileDownloaded = ReportLogic.Instance.DownloadReportXmlIfNotExists(reportPathToUse, webAppDownloadsFolderPath, jobId);
                    // On success the folder holding the downloaded XML is used. Otherwise it falls
                    // back to ReportPath. For example, an unfinished job with an http ReportFolder
                    // whose download fails still ends up with ReportPath.
                    if (isFileDownloaded)
                    {
                        reportStorageFolder = webAppDownloadsFolderPath;
                    }
                    else
                    {
                        reportStorageFolder = reportPath;
                    }
                }
                else
                {
                    reportStorageFolder = reportPath;
                }
            }
            // The chosen folder is passed last, after the caller's name format and PSE flag.
            return CommonLogic.Instance.GetWellFormedPDFFileName(jobId, fileName, productName, PDFNameFormat, isPseReport, reportStorageFolder);
        }

        public bool SetQCEventLocationInfo(String frameCount, String GOP, String msRuntime,
            String frameTimecodeRelToStartTimeCode, String frameTimecodeRelFromStartTimeCode)
        {
            // The five location options are strings and are forwarded in the same order.
            return CommonLogic.Instance.SetQCEventLocationInfo(frameCount, GOP, msRuntime,
                frameTimecodeRelToStartTimeCode, frameTimecodeRelFromStartTimeCode);
        }

        /// <summary>
        /// All location options come back as one name/value dictionary.
        /// </summary>
        public bool GetQCEventLocationInfo(out Dictionary<String, String> qcEventsLocationInfo)
        {
            return CommonLogic.Instance.GetQCEventLocationInfo(out qcEventsLocationInfo);
        }

        // EBU TestCode Full/Short Expression
        public String GetEBUTestCodeDisplayMode()
        {
            return CommonLogic.Instance.GetEBUTestCodeDisplayMode();
        }

        // EBU TestCode Full/Short Expression
        public bool SetEBUTestCodeDisplayMode(int mode)
        {
            // Same false fallback and logging as SetBrowserControlMode.
            bool modeset = false;
            try
            {
                modeset = CommonLogic.Instance.SetEBUTestCodeDisplayMode(mode);
            }
            catch (Exception exe)
            {
                string childErrorMessage = exe.ToString();
                if (exe.InnerException != null)
                {
                    childErrorMessage = childErrorMessage + " " + exe.InnerException.Message.ToString();
                }
                EventLogger.WriteToEventLog(childErrorMessage, "WCF Common Service", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return modeset;
        }

        // Feature to set a default result-XSL
        public String GetDefaultResultsXSL()
        {
            // Pass-through with no try block.
            return CommonLogic.Instance.GetDefaultResultsXSL();
        }

        // REST API Integration
        public String GetCanopusStatus()
        {
            // Stays empty if CommonLogic returns without assigning. "Disabled" replaces it only
            // when the call throws, and nothing is logged.
            String canopusCustVal = String.Empty;
            try
            {
                CommonLogic.Instance.GetCanopusStatus(ref canopusCustVal);
            }
            catch
            {
                canopusCustVal = "Disabled";
            }
            return canopusCustVal;
        }

        public string GetJ2KGPUStatus() //Changes for Multicore legacy to Professional-CUDA
        {
            // Same pattern: empty unless assigned, and "Disabled" on any exception, with no log
            // entry.
            String jpeg2kGpuVal = String.Empty;
            try
            {
                CommonLogic.Instance.GetJ2KGPUStatus(ref jpeg2kGpuVal);
            }
            catch
            {
                jpeg2kGpuVal = "Disabled";
            }
            return jpeg2kGpuVal;
           }
        
        // Comparison tool
        public int GetCompareJobsShowMode()
        {
            return CommonLogic.Instance.GetCompareJobsShowMode();
        }

        // Comparison tool
        public void SetCompareJobsShowMode(int mode)
        {
            CommonLogic.Instance.SetCompareJobsShowMode(mode);
        }

        // Comparison tool
        public String GetCompareJobsAccuracy()
        {
            return CommonLogic.Instance.GetCompareJobsAccuracy();
        }

        // Comparison tool
        public void SetCompareJobsAccuracy(String accuracy)
        {
            CommonLogic.Instance.SetCompareJobsAccuracy(accuracy);
        }

        // Comparison tool
        public bool GetResultComparisonEnabled()
        {
            return CommonLogic.Instance.GetResultComparisonEnabled();
        }

        // Comparison tool
        public String AddCompareJob(int referenceId, int dowstreamId)
        {
            // Reference job id first, then downstream id; the string result comes from CommonLogic
            // unchanged.
            return CommonLogic.Instance.AddCompareJob(referenceId, dowstreamId);
        }

        // Comparison tool
        public List<ResultComparisonJob> GetReferenceJobs(int jobId)
        {
            // Lists the comparison entries CommonLogic links to jobId as reference jobs.
            return CommonLogic.Instance.GetReferenceJobs(jobId);
        }

        // Comparison tool
        public List<ResultComparisonJob> GetDownstreamJobs(int jobId)
        {
            // Same lookup for downstream jobs.
            return CommonLogic.Instance.GetDownstreamJobs(jobId);
        }

        // Comparison tool
        public bool ResultComparisonRecentlyUpdated()
        {
            return CommonLogic.Instance.ResultComparisonRecentlyUpdated();
        }

        public bool CreateInitialReportsIndex()
        {
            // These indexing calls have no try block, so failures surface as faults.
            return CommonLogic.Instance.CreateInitialReportsIndex();
        }

        public bool CleanAndCreateInitialReportsIndex()
        {
            return CommonLogic.Instance.CleanAndCreateInitialReportsIndex();
        }

        public ResultAnalyticsContract GetProgressStatus()
        {
            return CommonLogic.Instance.GetProgressStatus();
        }

        public bool CancelResultAnalyticsIndexing()
        {
            return CommonLogic.Instance.CancelResultAnalyticsIndexing();
        }

        public String GetResultAnalyticsIndexLocation()
        {
            return CommonLogic.Instance.GetResultAnalyticsIndexLocation();
        }

        public String SetResultAnalyticsIndexLocation(String val)
        {
            // A setter that returns a string produced by CommonLogic.
            return CommonLogic.Instance.SetResultAnalyticsIndexLocation(val);
        }

        public String GetResultAnalyticsIndexOperationStatus()
        {
            return CommonLogic.Instance.GetResultAnalyticsIndexOperationStatus();
        }

        public String SetResultAnalyticsIndexOperationStatus(String val)
        {
            return CommonLogic.Instance.SetResultAnalyticsIndexOperationStatus(val);
        }
        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResults(String query)
        {
            return CommonLogic.Instance.GetSearchResults(query);
        }

        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResultsForDisplay(out int listedCount, out int totalCount, String query)
        {
            // The service puts query last but CommonLogic takes it first; the out counts are
            // filled by CommonLogic.
            return CommonLogic.Instance.GetResultAnalyticsSearchResultsForDisplay(query, out listedCount, out totalCount);
        }

        public byte[] ExportResultAnalyticsSearchResults(out string errorMessage, String query)
        {
            // Same reordering: query moves to the front, and errorMessage is filled alongside the
            // returned bytes.
            return CommonLogic.Instance.ExportResultAnalyticsSearchResults(query, out errorMessage);
        }
        
        public bool DeleteReportIndexUsingJobId(String jobId)
        {
            // The job id stays a string here; it is not parsed at this layer.
            return CommonLogic.Instance.DeleteReportIndexUsingJobId(jobId);
        }

        public bool GetAdvancedAudioReportEnabled()
        {
            return CommonLogic.Instance.GetAdvancedAudioReportEnabled();
        }

        public void SetAdvancedAudioReportEnabled(bool genAdvancedRep)
        {
            // Flag forwarded with no result returned.
            CommonLogic.Instance.SetAdvancedAudioReportEnabled(genAdvancedRep);
        }

        // Global Audio Service Map setting
        public void SetGlobalAudioServiceMap(String asm)
        {
            // Service map text is stored as given.
            CommonLogic.Instance.SetGlobalAudioServiceMap(asm);
        }

        // Global Audio Service Map setting
        public String GetGlobalAudioServiceMap()
        {
            return CommonLogic.Instance.GetGlobalAudioServiceMap();
        }
		
        public void SetGlobalAudioServiceMapForceStereoPair(bool force)
        {
            // Forced stereo-pair flag is forwarded unchanged.
            CommonLogic.Instance.SetGlobalAudioServiceMapForceStereoPair(force);
        }

        public bool GetGlobalAudioServiceMapForceStereoPair()
        {
            return CommonLogic.Instance.GetGlobalAudioServiceMapForceStereoPair();
        }
		
         public void SetGlobalAc3CrcCheckDisabled(bool disabled)
         {
             // Disabled flag forwarded; the getter below reads it back.
             CommonLogic.Instance.SetGlobalAc3CrcCheckDisabled(disabled);
         }

         public bool GetGlobalAc3CrcCheckDisabled()
         {
             return CommonLogic.Instance.GetGlobalAc3CrcCheckDisabled();
         }

        public void SetAnalyticsCompareFingerprintsEnabled(bool enabled)
        {
            // Enable flag forwarded unchanged.
            CommonLogic.Instance.SetAnalyticsCompareFingerprintsEnabled(enabled);
        }

        public bool GetAnalyticsCompareFingerprintsEnabled()
        {
            return CommonLogic.Instance.GetAnalyticsCompareFingerprintsEnabled();
        }

        public string GetCoreCountPerVU()
        {
            // The core count travels as a string here but as an int in the marketplace variant and
            // the maximum below.
            return CommonLogic.Instance.GetCoreCountPerVU();
        }

        public int GetCoreCountPerVUForAWSMarketplace()
        {
            return CommonLogic.Instance.GetCoreCountPerVUForAWSMarketplace();
        }

        public bool SetCoreCountPerVU(string val)
        {
            // The value is a string; any parsing or limit against MaxCoreCountPerVU is up to
            // CommonLogic.
            return CommonLogic.Instance.SetCoreCountPerVU(val);
        }

        public int MaxCoreCountPerVU()
        {
            return CommonLogic.Instance.MaxCoreCountPerVU();
        }

        public void SetDecryptionKeyLocation(bool mediaContainerLocatio, String locationPath)
        {

            // The flag and path are stored together; the getter returns the path and the flag
            // through its out parameter.
            CommonLogic.Instance.SetDecryptionKeyLocation(mediaContainerLocatio, locationPath);
        }

        public String GetDecryptionKeyLocation(out bool mediaContainerLocatio) 
        {

            return CommonLogic.Instance.GetDecryptionKeyLocation(out mediaContainerLocatio);
        }

        public void SetTimecodeOrder(string timecodeOrder)
        {
            // Order text is stored as given.
            CommonLogic.Instance.SetTimecodeOrder(timecodeOrder);
        }

        public string GetTimecodeOrder()
        {
            return CommonLogic.Instance.GetTimecodeOrder();
        }

        public void SetCalcTimecodeBasedOnFrameNum(bool enabled)
        {
            // Flag forwarded unchanged.
            CommonLogic.Instance.SetCalcTimecodeBasedOnFrameNum(enabled);
        }

        public bool GetCalcTimecodeBasedOnFrameNum()
        {
            return CommonLogic.Instance.GetCalcTimecodeBasedOnFrameNum();
        }
        
        public bool GetMultiTenantUsing()
        {
            return CommonLogic.Instance.GetMultiTenantUsing();
        }
        
        public void SetMultiTenantUsing(bool multiTenantUsing)
        {
            // Flag forwarded unchanged.
            CommonLogic.Instance.SetMultiTenantUsing(multiTenantUsing);
        }

        // CheckMaxJob in MultiTenant to queue job
        public bool CheckMutiTenantUserJobAdd(int userId)
        {
            // Returns CommonLogic's answer for the given user id as a bool.
            return CommonLogic.Instance.CheckMutiTenantUserJobAdd(userId);
        }

        public bool OpenSlaveCifsConnection(String path, String username, String password)
        {
            // Path and credentials go to CommonLogic unchanged; this class stores none of them.
            return CommonLogic.Instance.OpenSlaveCifsConnection(path, username, password);
        }

        public void SetCifsPath(List<String> pathList)
        {
            // The whole path list is handed over in one call.
            CommonLogic.Instance.SetCifsPath(pathList);
        }

       public bool SetGrowingFileEnabled(bool isGrowingFileEnabled)
        {
            // The bool result comes from CommonLogic.
            return CommonLogic.Instance.SetGrowingFileEnabled(isGrowingFileEnabled);
        }

        public bool GetGrowingFileEnabled()
        {
           return  CommonLogic.Instance.GetGrowingFileEnabled();
        }

        public bool SetGrowingFileStabilizationInterval(int growingFileStabilizationInterval)
        {
            // Interval forwarded with no range check here.
            return CommonLogic.Instance.SetGrowingFileStabilizationInterval(growingFileStabilizationInterval);

        }

        public int GetGrowingFileStabilizationInterval()
        {
            return CommonLogic.Instance.GetGrowingFileStabilizationInterval();
        }
	    public uint GetTekMosLicenseCount()
        {
            // Two licence count getters with no try block.
            return CommonLogic.Instance.TekMosLicenseCount();
        }
        public uint GetTekMosLicenseInUse()
        {
            return CommonLogic.Instance.TekMosLicenseInUse();
        }

        // IMF Database
        public int CheckAndCreateImfDatabaseXml(string fileNamePath, out string trackDetailsFilePath)
        {
            // Returns an int status from CommonLogic and the track-details path through the out
            // parameter.
            return CommonLogic.Instance.CheckAndCreateImfDatabaseXml(fileNamePath, out trackDetailsFilePath);
        }

        // Get Floating License Details
        public bool IsFloatingLicenseInUse()
        {
            // Floating-licence queries are plain pass-throughs; the port comes back as a string.
            return CommonLogic.Instance.IsFloatingLicenceInUse();
        }

        public string GetFloatingLicenseServerIP()
        {
            return CommonLogic.Instance.GetFloatingLicenseServerIP();
        }

        public string GetFloatingLicenseServerPort()
        {
            return CommonLogic.Instance.GetFloatingLicenseServerPort();
        }
        
        public String GetSystemConfigurationProperty(String propertyName)
        {
            // Looks up one named property; the value is whatever CommonLogic returns for it.
            return CommonLogic.Instance.GetSystemConfigurationProperty(propertyName);
        }

        #region Config_export change
        // Config Export-09242015
        public bool SaveScheduledJobDeletionInfo(bool isEnableJobDeletion, String noOfDaysStr, 
            string deletionTimeStr, bool isDeleteJobReport, bool isBackupDeletedJobs, string fileSelectorPath)
        {
            // Days and time arrive as strings; any parsing happens in CommonLogic.
            bool savedToDb= CommonLogic.Instance.SaveScheduledJobDeletionInfo(isEnableJobDeletion, noOfDaysStr, deletionTimeStr,
                isDeleteJobReport, isBackupDeletedJobs, fileSelectorPath);
            // The scheduler is started after every save, even one that returned false. The
            // method's result reflects only the save.
            ScheduleJobDeletion.Instance.Start();
            return savedToDb;
        }

        // Config Export-09252015
        public Dictionary<String, String> GetScheduledJobDeletionInfo()
        {
            return CommonLogic.Instance.GetScheduledJobDeletionInfo();
        }

        public String GetScheduledJobDeletionStatus()
        {
            // Status comes from the scheduler itself, not from the saved settings.
            return ScheduleJobDeletion.Instance.GetStatus();
        }

        #endregion

        #region Feature Access
        public string GetFeature(Features featureInfo)
        {
            // Returns the feature text CommonLogic gives for the requested feature.
            return CommonLogic.Instance.GetFeature(featureInfo);
        }

        public bool IsProductTypeAuroraNormal()
        {
            // Product-type checks are forwarded unchanged.
            return CommonLogic.Instance.IsProductTypeAuroraNormal();
        }
        public bool IsProductTypeAuroraFileQCPro()
        {
            return CommonLogic.Instance.IsProductTypeAuroraFileQCPro();
        }

        public bool IsProductTypeAuroraFileQCProPlus()
        {
            return CommonLogic.Instance.IsProductTypeAuroraFileQCProPlus();
        }
        #endregion

        #region Manage Reports

        public string GetAuroraReportFolderPath()
        {
            // Pass-through with no fallback.
            return CommonLogic.Instance.GetAuroraReportFolderPath();
        }
        #endregion

        #region Global Email Setting 
        public bool SendTestEmail(String toEmailAddress)
        {
            // The address goes through unchanged; the bool result is whatever CommonLogic reports.
            return CommonLogic.Instance.SendTestEmail(toEmailAddress);
        }

        #endregion

    }
}
