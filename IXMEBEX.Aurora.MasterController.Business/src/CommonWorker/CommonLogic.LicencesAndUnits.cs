using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.Entity;
using IXMEBEX.Aurora.MasterController.Business.ResultAnalyticsWorker;
using IXMEBEX.Aurora.MasterController.Data.CommonProvider;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.SlaveController.Interfaces.Entity;
using IXMEBEX.Aurora.VULicenseInfo;
using IXMEBEX.Licence;
using ProcessorContract = IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal.ProcessorContract;

namespace IXMEBEX.Aurora.MasterController.Business.CommonWorker
{
    /// <summary>
    /// The common logic the WCF services call: unit licences (through each unit's remoting
    /// object), the licence pools in use, the units' processors and settings, server folders,
    /// media data kept for the API, result comparison and the result analytics index.
    /// </summary>
    public partial class CommonLogic
    {
        #region Unit licences

        /// <summary>
        /// The unit's remoting object; null (with the message) when it cannot be had.
        /// </summary>
        private static IVerifier GetVerifier(LicenseVerificationUnit vu, out string outMessage)
        {
            outMessage = string.Empty;
            IVerifier verifier = (IVerifier)vu.GetRemoteReference(typeof(IVerifier));
            if (verifier == null)
            {
                outMessage = "Can not connect to verification unit " + vu.GetURL();
            }
            return verifier;
        }

        /// <summary>
        /// Activates the unit's licence with its LicenceKey; on success vu gets the new licence.
        /// </summary>
        public bool ActivateLicenceFromKey(ref LicenseVerificationUnit vu, out string outMessage)
        {
            IVerifier verifier = GetVerifier(vu, out outMessage);
            if (verifier == null || !verifier.Activate(vu.LicenceKey, out outMessage))
            {
                return false;
            }
            string infoMessage;
            GetVerificationUnitLicenceInfo(ref vu, out infoMessage);
            return true;
        }

        public bool ActivateLicenceFromFile(ref LicenseVerificationUnit vu, string fileContent, out string outMessage)
        {
            IVerifier verifier = GetVerifier(vu, out outMessage);
            return verifier != null && verifier.ActivateFromFile(fileContent, out outMessage);
        }

        public bool DeactivateLicence(ref LicenseVerificationUnit vu, out string outMessage)
        {
            IVerifier verifier = GetVerifier(vu, out outMessage);
            return verifier != null && verifier.Deactivate(out outMessage);
        }

        /// <summary>
        /// The request text for activating the unit's LicenceKey offline; empty when it fails.
        /// </summary>
        public string GetLicenceOfflineActivationRequest(ref LicenseVerificationUnit vu, out string outMessage)
        {
            IVerifier verifier = GetVerifier(vu, out outMessage);
            return verifier == null ? string.Empty : verifier.GetActivationRequest(vu.LicenceKey, out outMessage);
        }

        /// <summary>
        /// Fills vu with the unit's licence (key, dates, counts, status text).
        /// </summary>
        public bool GetVerificationUnitLicenceInfo(ref LicenseVerificationUnit vu, out string outMessage)
        {
            return VULicense.GetVULicenceInfo(ref vu, out outMessage);
        }

        /// <summary>
        /// The licence key and online-activation flag stored for the unit.
        /// </summary>
        public void UpdateLicenseKey(string hostIP, int portNo, string licenseKey)
        {
            string errorMessage = string.Empty;
            new SlaveConnection().UpdateLicenseKey(hostIP, portNo, licenseKey, ref errorMessage);
        }

        public void UpdateOnlineActivation(string hostIP, int portNo, bool onlineActivation)
        {
            string errorMessage = string.Empty;
            new SlaveConnection().UpdateOnlineActivation(hostIP, portNo, onlineActivation, ref errorMessage);
        }

        public bool GetLicenseInfo(string hostIP, int portNo, ref string errorMessage, out string licenseKey, out bool onlineActivation)
        {
            return new SlaveConnection().GetLicenseInfo(hostIP, portNo, ref errorMessage, out licenseKey, out onlineActivation);
        }

        public bool IsLicenseActivatedOnline(string hostIP, int portNo)
        {
            string errorMessage = string.Empty;
            string licenseKey;
            bool onlineActivation;
            return GetLicenseInfo(hostIP, portNo, ref errorMessage, out licenseKey, out onlineActivation) && onlineActivation;
        }

        #endregion

        #region Licence pools and features

        /// <summary>
        /// The units of each pool held by jobs in process, and the licensed ones.
        /// </summary>
        public void GetHardingFPAUnits(ref int usedUnits, ref int availableUnits)
        {
            usedUnits = GetCountOfHardingFPAFilesInProcess();
            availableUnits = HardingFPAUnitsCount;
        }

        public void GetHardingFPA4KUnits(ref int usedUnits, ref int availableUnits)
        {
            usedUnits = GetCountOfHardingFPA4KFilesInProcess();
            availableUnits = HardingFPA4KUnitsCount;
        }

        public uint AutoFixCorrectionInUse()
        {
            return (uint)GetCountOfAutoFixFilesInProcess();
        }

        public uint PVQLicenseInUse()
        {
            return (uint)GetCountOfPVQFilesInProcess();
        }

        public uint TekMosLicenseInUse()
        {
            return (uint)GetCountOfTekMOSFilesInProcess();
        }

        /// <summary>
        /// The licence's Dolby E and MXF (Metaglue) processing modes, AS-10 ("On"/"Off"), edition
        /// (SKU), Canopus and JPEG 2000 GPU decoding ("True"/"False").
        /// </summary>
        public void GetDolbyEStd(ref string dolbyEStdValue)
        {
            string message;
            dolbyEStdValue = LicenseFactory.Instance.GetStdDolbyEProcessing(out message);
        }

        public void GetMXFMode(ref string mxfModeValue)
        {
            string message;
            mxfModeValue = LicenseFactory.Instance.GetStdMetaglueProcessing(out message);
        }

        public void GetAS10MXFMode(ref string as10MXFMode)
        {
            string message;
            as10MXFMode = LicenseFactory.Instance.GetAS10Enabled(out message) ? "On" : "Off";
        }

        public void GetAuroraPro(ref string auroraProValue)
        {
            string message;
            auroraProValue = LicenseFactory.Instance.GetVUSKU(out message);
        }

        public void GetCanopusStatus(ref string canopusValue)
        {
            string message;
            canopusValue = LicenseFactory.Instance.GetCanopusEnabled(out message).ToString();
        }

        public void GetJ2KGPUStatus(ref string jpeg2kGpuValue)
        {
            string message;
            jpeg2kGpuValue = LicenseFactory.Instance.GetJ2KGPUEnabled(out message).ToString();
        }

        public bool IsProductTypeAuroraNormal()
        {
            return ProductInfo.Instance.IsProductTypeAuroraNormal();
        }

        public bool IsProductTypeAuroraFileQCPro()
        {
            return ProductInfo.Instance.IsProductTypeAuroraFileQCPro();
        }

        public bool IsProductTypeAuroraFileQCProPlus()
        {
            return ProductInfo.Instance.IsProductTypeAuroraFileQCProPlus();
        }

        #endregion

        #region Units

        /// <summary>
        /// The units connected now.
        /// </summary>
        private static List<SlaveEntity> ConnectedSlaves()
        {
            return new List<SlaveEntity>(SlaveConnection.slaveDictionary.Values).FindAll(
                slave => slave.Status == ConnectionStatus.Connected && slave.RemoteSlaveObject != null);
        }

        /// <summary>
        /// Every processor of the connected units with its load.
        /// </summary>
        public List<ProcessorContract> GetProcessors()
        {
            List<ProcessorContract> processors = new List<ProcessorContract>();
            foreach (SlaveEntity slave in ConnectedSlaves())
            {
                if (slave.Procesors != null)
                {
                    foreach (IProcessorEntity processor in slave.Procesors)
                    {
                        processors.Add(new ProcessorContract() { CpuUsage = processor.LoadPercentage, ProcessorId = processor.ProcessorId, ServerIp = slave.HostName });
                    }
                }
            }
            return processors;
        }

        /// <summary>
        /// The CUDA devices of the connected units.
        /// </summary>
        public int GetCUDADevCnt()
        {
            int count = 0;
            foreach (SlaveEntity slave in ConnectedSlaves())
            {
                count += slave.RemoteSlaveObject.GetCUDADeviceCnt();
            }
            return count;
        }

        /// <summary>
        /// The multi-core setting (appSetting EnableMulticoreSupport, "0" when unset); setting it
        /// hands it to every connected unit.
        /// </summary>
        public string GetMultiCoreEnabledStatus()
        {
            string value = GetSystemConfigurationProperty("EnableMulticoreSupport");
            return string.IsNullOrEmpty(value) ? "0" : value;
        }

        public string SetMultiCoreEnabledStatus()
        {
            string value = GetMultiCoreEnabledStatus();
            foreach (SlaveEntity slave in ConnectedSlaves())
            {
                slave.RemoteSlaveObject.SetMultiCoreEnabledStatus(Convert.ToInt32(value));
            }
            return value;
        }

        /// <summary>
        /// The service name of the first connected unit ("Aurora Verifier" without one).
        /// </summary>
        public string GetSlaveServiceName()
        {
            List<SlaveEntity> slaves = ConnectedSlaves();
            return slaves.Count > 0 ? slaves[0].GetSlaveServiceName() : "Aurora Verifier";
        }

        /// <summary>
        /// The assemblies of each connected unit, by "host:port".
        /// </summary>
        public Dictionary<string, SlaveAssemblyInfo> GetSlaveAssemblyInfo()
        {
            Dictionary<string, SlaveAssemblyInfo> info = new Dictionary<string, SlaveAssemblyInfo>();
            foreach (SlaveEntity slave in ConnectedSlaves())
            {
                info[slave.HostName + ":" + slave.PortNumber] = slave.RemoteSlaveObject.GetSlaveAssemblyInfo();
            }
            return info;
        }

        /// <summary>
        /// Opens a CIFS share with its credentials on every connected unit; false when one fails.
        /// </summary>
        public bool OpenSlaveCifsConnection(string path, string username, string password)
        {
            bool opened = true;
            foreach (SlaveEntity slave in ConnectedSlaves())
            {
                opened = slave.RemoteSlaveObject.SetSlaveCifsConnection(path, username, password) && opened;
            }
            return opened;
        }

        public void SetCifsPath(List<string> pathList)
        {
            foreach (SlaveEntity slave in ConnectedSlaves())
            {
                slave.RemoteSlaveObject.SetCifsPath(pathList);
            }
        }

        /// <summary>
        /// The cores a unit process may take: this machine's, less those kept for the system
        /// (appSetting CoresForOSBackgroundTasks), at least 1; on the AWS Marketplace edition
        /// they are shared by the connected processors.
        /// </summary>
        public int MaxCoreCountPerVU()
        {
            int reserved;
            int.TryParse(GetSystemConfigurationProperty("CoresForOSBackgroundTasks"), out reserved);
            return Math.Max(1, Environment.ProcessorCount - reserved);
        }

        public int GetCoreCountPerVUForAWSMarketplace()
        {
            int vdasProcessors = 0;
            int processors = 0;
            GetProcessors(ref vdasProcessors, ref processors);
            return Math.Max(1, MaxCoreCountPerVU() / Math.Max(1, processors));
        }

        public bool SetCoreCountPerVU(string value)
        {
            int count;
            if (!int.TryParse(value, out count) || count < 1 || count > MaxCoreCountPerVU())
            {
                return false;
            }
            setAppConfig("CoreCountPerVU", value);
            return true;
        }

        /// <summary>
        /// In multi-tenant mode a user may add a job only while no other user's job is queued or
        /// in process.
        /// </summary>
        public bool CheckMutiTenantUserJobAdd(int userId)
        {
            if (!GetMultiTenantUsing())
            {
                return true;
            }
            foreach (DataRow job in JobProcess.Instance.GetActiveJobs().Tables[0].Rows)
            {
                if (Convert.ToInt32(job["lUserId"]) != userId)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Server folders and files

        /// <summary>
        /// The subfolders and files of a server folder, each name with its full path.
        /// </summary>
        public void GetDirectoryFiles(string path, ref Dictionary<string, string> directoryCollection, ref Dictionary<string, string> fileCollection, ref string error)
        {
            try
            {
                foreach (string directory in Directory.GetDirectories(path))
                {
                    directoryCollection[Path.GetFileName(directory)] = directory;
                }
                foreach (string file in Directory.GetFiles(path))
                {
                    fileCollection[Path.GetFileName(file)] = file;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
        }

        public bool IsChildNodeExists(string path)
        {
            return Directory.Exists(path) && Directory.GetDirectories(path).Length > 0;
        }

        /// <summary>
        /// The network drives of this machine (drive name without its separator) with their shares.
        /// </summary>
        public Dictionary<string, string> GetNetworkDrives()
        {
            Dictionary<string, string> drives = new Dictionary<string, string>();
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType == DriveType.Network)
                {
                    drives[drive.Name.TrimEnd('\\', '/', ':')] = GetUNCPath(drive.Name);
                }
            }
            return drives;
        }

        public string GetUNCPathFromPath(string path)
        {
            return GetUNCPath(path);
        }

        /// <summary>
        /// The stream list XML of a media file.
        /// </summary>
        public string GetMediaFileInfo(string filePath)
        {
            return new MediaStreams.StreamInfo().BuildMediaInfoXmlWithKey(string.Empty, GetCheckSideCarFilesProperty(), filePath, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Copies a stylesheet of the Ixtavik report folder (names relative to it) onto another.
        /// </summary>
        public bool CopyIxtavikReportXslFile(string sourceFilename, string destFilename)
        {
            string folder = GetIxtavikReportFolderPath();
            File.Copy(Path.Combine(folder, sourceFilename), Path.Combine(folder, destFilename), true);
            return true;
        }

        /// <summary>
        /// Whether reports can be written to the folder (it is made when missing).
        /// </summary>
        public bool IsReportFolderPathValid(string folderPath)
        {
            try
            {
                Directory.CreateDirectory(folderPath);
                string probe = Path.Combine(folderPath, Guid.NewGuid().ToString("N"));
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsAuroraPdfReportFolderPathValid(string folderPath)
        {
            return IsReportFolderPathValid(folderPath);
        }

        /// <summary>
        /// Writes the IMF asset details of a package beside it (trackDetailsFilePath); the
        /// result is LoadAndGetAssetDetailsXml's.
        /// </summary>
        public int CheckAndCreateImfDatabaseXml(string fileNamePath, out string trackDetailsFilePath)
        {
            string xml;
            int result = LoadAndGetAssetDetailsXml(fileNamePath, out xml);
            trackDetailsFilePath = string.Empty;
            if (!string.IsNullOrEmpty(xml))
            {
                trackDetailsFilePath = Path.ChangeExtension(fileNamePath, ".ImfDatabase.xml");
                File.WriteAllText(trackDetailsFilePath, xml);
            }
            return result;
        }

        #endregion

        #region Media data for the API

        /// <summary>
        /// The data stored for a media file by name and size (see SaveIBIData); empty or null when none.
        /// </summary>
        public string GetIBIData(string mediaName, long mediaSize)
        {
            byte[] data = CommonProcess.Instance.GetMediaData("IBI", mediaName, mediaSize, false);
            return data == null ? string.Empty : Encoding.ASCII.GetString(data);
        }

        public byte[] GetQualityErrorData(string mediaName, long mediaSize)
        {
            return CommonProcess.Instance.GetMediaData("QualityError", mediaName, mediaSize, false);
        }

        public byte[] GetQualityErrorIndex(string mediaName, long mediaSize)
        {
            return CommonProcess.Instance.GetMediaData("QualityError", mediaName, mediaSize, true);
        }

        public string GetServiceMapData(string mediaName, long mediaSize)
        {
            byte[] data = CommonProcess.Instance.GetMediaData("ServiceMap", mediaName, mediaSize, false);
            return data == null ? string.Empty : Encoding.UTF8.GetString(data);
        }

        public bool SaveServiceMapData(string mediaName, long mediaSize, string serviceMapData)
        {
            CommonProcess.Instance.SaveMediaData("ServiceMap", mediaName, mediaSize, Encoding.UTF8.GetBytes(serviceMapData), null);
            return true;
        }

        #endregion

        #region Result comparison and analytics

        public string AddCompareJob(int referenceJobId, int downstreamJobId)
        {
            return ResultComparisonWorker.ResultComparisonWorker.Instance.Add(referenceJobId, downstreamJobId);
        }

        public ResultComparisonJob GetStatus(string comparisonId)
        {
            return ResultComparisonWorker.ResultComparisonWorker.Instance.GetStatus(comparisonId);
        }

        public List<ResultComparisonJob> GetReferenceJobs(int jobId)
        {
            return ResultComparisonWorker.ResultComparisonWorker.Instance.GetReferenceJobs(jobId);
        }

        public List<ResultComparisonJob> GetDownstreamJobs(int jobId)
        {
            return ResultComparisonWorker.ResultComparisonWorker.Instance.GetDownstreamJobs(jobId);
        }

        public List<ResultComparisonJob> GetAllComparisonJobs()
        {
            return ResultComparisonWorker.ResultComparisonWorker.Instance.GetAllJobs();
        }

        public bool ResultComparisonRecentlyUpdated()
        {
            return ResultComparisonWorker.ResultComparisonWorker.Instance.RecentlyModified();
        }

        public bool CreateInitialReportsIndex()
        {
            return ResultAnalyticsLogic.GetInstance().CreateInitialReportsIndex();
        }

        public bool CleanAndCreateInitialReportsIndex()
        {
            return ResultAnalyticsLogic.GetInstance().CleanAndCreateInitialReportsIndex();
        }

        public ResultAnalyticsContract GetProgressStatus()
        {
            return ResultAnalyticsLogic.GetInstance().GetProgressStatus();
        }

        public bool CancelResultAnalyticsIndexing()
        {
            return ResultAnalyticsLogic.GetInstance().CancelResultAnalyticsIndexing();
        }

        public List<ResultAnalyticsSearchDataContract> GetSearchResults(string query)
        {
            return ResultAnalyticsLogic.GetInstance().GetSearchResults(query);
        }

        public List<ResultAnalyticsSearchDataContract> GetResultAnalyticsSearchResultsForDisplay(string query, out int listedCount, out int totalCount)
        {
            return ResultAnalyticsLogic.GetInstance().GetResultAnalyticsSearchResultsForDisplay(query, out listedCount, out totalCount);
        }

        public byte[] ExportResultAnalyticsSearchResults(string query, out string errorMessage)
        {
            return ResultAnalyticsLogic.GetInstance().ExportResultAnalyticsSearchResults(query, out errorMessage);
        }

        #endregion
    }
}
