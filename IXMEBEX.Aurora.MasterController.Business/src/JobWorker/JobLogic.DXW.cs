/*
 * Exposes JobLogic operations that pass work to the singleton process objects
 * (CifsFilePathCredentialsProcess, JobProcess) and turn their results into contracts for CIFS path
 * credentials, hot-folder hash codes, DXW configurations and DXW file entries. Reads convert
 * DataSet rows field by field, skipping DBNull values and text that CommonUtility.checkStringValue
 * rejects. Most read paths log failures through WriteError or the event log instead of throwing,
 * so callers get empty lists, null, default contracts or false. Hashing and DXW folder listing
 * look up the S3 signature version and session tokens for HTTP paths from the first S3 credential
 * whose bucket name appears in the credential-free path and whose endpoint URL starts it. Folder
 * listing recurses into subfolders and records each folder's matching files in a shared AuthorList
 * dictionary keyed by folder path.
 */
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.MasterController.Data.SettingsProvider;
using IXMEBEX.Aurora.SlaveController.Interfaces;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Cloud;
using IXMEBEX.Aurora.Shared.Errors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    public partial class JobLogic
    {
        #region SettingsFilePathCredential

        /// <summary>
        /// Wraps each credential record from the process in a contract. The result is assigned only
        /// after ToList completes, so any exception leaves an empty list rather than null or a
        /// partial list, and the message goes to WriteError.
        /// </summary>
        public List<CifsFilePathCredentialContract> GetCifsFilePathCredentials()
        {
            var result = new List<CifsFilePathCredentialContract>();
            try
            {
                var results = CifsFilePathCredentialsProcess.Instance.GetFilePathCredentials();
                result = results
                    .Select(items => new CifsFilePathCredentialContract(items))
                    .ToList();
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return result;
        }


        /// <summary>
        /// Returns null when the lookup or the contract constructor throws. Otherwise it wraps
        /// whatever the process returns, so an unknown id is not checked for here.
        /// </summary>
        public CifsFilePathCredentialContract GetCifsFilePathCredentialsById(int filePathCredentialId)
        {
            CifsFilePathCredentialContract result = null;
            try
            {
                var results = CifsFilePathCredentialsProcess.Instance.GetFilePathCredentialsById(filePathCredentialId);
                result = new CifsFilePathCredentialContract(results);
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns false on a failed save or an exception, including a null contract.
        /// newFilePathCredentialId changes only on success, while errorMessage is handed straight
        /// to the process and keeps whatever it was set to there.
        /// </summary>
        public bool SaveCifsFilePathCredentials(CifsFilePathCredentialContract filePathCredential, ref int newFilePathCredentialId, ref string errorMessage)
        {
            var returnvalue = false;
            try
            {
                var filePathCredentialId = filePathCredential.Id;
                var folderPath = filePathCredential.Path;
                var userName = filePathCredential.UserName;
                var password = filePathCredential.Password;
                // The id goes into a local first, so a failed save cannot overwrite the caller's
                // ref value.
                var tempNewFilePathCredentialId = 0;

                returnvalue = CifsFilePathCredentialsProcess.Instance.SaveFilePathCredentials(
                    filePathCredentialId, folderPath, userName, password, ref tempNewFilePathCredentialId, ref errorMessage);
                if (returnvalue)
                {
                    newFilePathCredentialId = tempNewFilePathCredentialId;
                }
            }
            catch (Exception ex)
            {
                WriteError(ex.Message);
            }
            return returnvalue;
        }




        #endregion

        #region HotFolder

        /// <summary>
        /// To get the hashcode of a file and its dependencies (if any)
        /// </summary>
        /// <param name="completeFilePath"></param>
        /// <returns></returns>
        private string GetHashCodeWithDependencies(string completeFilePath)
        {
            var hashCode = null as string;
            // These defaults stay in use for non-HTTP paths and for HTTP paths that no S3
            // credential matches.
            var signatureVersion = "V4";
            var sessiontokens = "";

            var containerEntry = GetContainerDependencies(completeFilePath);
            // An empty or null Container means the file has no container entry, so only the file's
            // own last-written time is hashed.
            if (string.IsNullOrEmpty(containerEntry.Container))
            {
                if (completeFilePath.IsHttp())
                {
                    var newpath = completeFilePath.GetPathWithoutCredentials();
                    var creds = GetS3FilePathCredentials();
                    var s3filepathcredential = creds.Where(x => newpath.Contains(x.BucketName) && newpath.StartsWith(x.EndpointUrl)).FirstOrDefault();
                    if (s3filepathcredential != null)
                    {
                        signatureVersion = s3filepathcredential.SignatureVersion;
                        sessiontokens = s3filepathcredential.SessionTokens;
                    }
                }

                var creationTime = completeFilePath.GetFileNameLastWrittenDateTime(signatureVersion, sessiontokens);
                if (!string.IsNullOrEmpty(creationTime))
                {
                    // The time text is hashed with MD5. When it is empty, hashCode stays null, and
                    // callers treat that as "no hash".
                    hashCode = creationTime.GetMD5HashCode();
                }
            }
            else
            {
                // Container case: the container's time from GetFileNameDateTime is joined with
                // each dependency's last-written time in list order before hashing.
                var completeFilePathToBeUsed = containerEntry.Container;

                if (completeFilePathToBeUsed.IsHttp())
                {
                    var newpath = completeFilePathToBeUsed.GetPathWithoutCredentials();
                    var creds = GetS3FilePathCredentials();
                    var s3filepathcredential = creds.Where(x => newpath.Contains(x.BucketName) && newpath.StartsWith(x.EndpointUrl)).FirstOrDefault();
                    if (s3filepathcredential != null)
                    {
                        signatureVersion = s3filepathcredential.SignatureVersion;
                        sessiontokens = s3filepathcredential.SessionTokens;
                    }
                }

                var creationTime = completeFilePathToBeUsed.GetFileNameDateTime(signatureVersion, sessiontokens);
                if (!string.IsNullOrEmpty(creationTime))
                {
                    // Example: container time "A" with dependency times "B" and "C" hashes
                    // MD5("ABC"). A dependency with an empty time adds nothing, so any change to a
                    // present time or to the order changes the hash.
                    for (var depIndex = 0; depIndex < containerEntry.Dependencies.Count; depIndex++)
                    {
                        var dependency = containerEntry.Dependencies.ElementAt(depIndex);

                        if (dependency.IsHttp())
                        {
                            var newpath = dependency.GetPathWithoutCredentials();
                            var creds = GetS3FilePathCredentials();
                            var s3filepathcredential = creds.Where(x => newpath.Contains(x.BucketName) && newpath.StartsWith(x.EndpointUrl)).FirstOrDefault();
                            if (s3filepathcredential != null)
                            {
                                // signatureVersion and sessiontokens are not reset per dependency.
                                // A dependency that matches no credential reuses the values set
                                // for the container or an earlier dependency.
                                signatureVersion = s3filepathcredential.SignatureVersion;
                                sessiontokens = s3filepathcredential.SessionTokens;
                            }
                        }

                        var depCreationTime = dependency.GetFileNameLastWrittenDateTime(signatureVersion, sessiontokens);
                        if (!string.IsNullOrEmpty(depCreationTime))
                        {
                            creationTime = creationTime + depCreationTime;
                        }
                    }

                    // Reached only when the container's own time is non-empty. Otherwise
                    // dependencies are never read and null is returned.
                    hashCode = creationTime.GetMD5HashCode();
                }
            }
            return hashCode;
        }

        /// <summary>
        /// Updates Hashcode for a media file matching HotFolder regex
        /// </summary>
        public bool UpdateHotFolderItemHashCode(long JobId, string completeFilePath)
        {
            string hash = null;
            // A hashing exception is logged under "JobService" and treated the same as an empty
            // hash.
            try
            {
                hash = GetHashCodeWithDependencies(completeFilePath);
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Failed to get hash code: " + ex.Message, "JobService",
                   EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
            }
            // With no hash, the store is not touched and false is returned. Otherwise the process
            // result is returned.
            if (string.IsNullOrEmpty(hash))
            { return false; }
            return JobProcess.Instance.UpdateHotFolderItemHashCode(JobId, hash);
        }



        #endregion HotFolder

        /// <summary>
        /// Clears list and its items
        /// </summary>
        /// <param name="list"></param>
        public void ClearCollections(ref List<ContainerListStructClass> list)
        {
            // Nulls Container, CreationDateTime and HashCode on every entry, then empties the list
            // and sets the caller's variable to null through ref. Each entry's Dependencies must
            // be non-null, or reading Count throws.
            foreach (var entry in list)
            {
                entry.Container = null;
                entry.CreationDateTime = null;
                entry.HashCode = null;
                var dependancyFiles = entry.Dependencies;
                for (var index = 0; index < dependancyFiles.Count; index++)
                {
                    var olditem = dependancyFiles.ElementAt(index);
                    olditem = null;
                }
            }
            list.Clear();
            list = null;
        }

        /// <summary>
        /// Clears spicific entry
        /// </summary>
        /// <param name="ContainerEntry"></param>
        public void ClearContainerListEntry(ContainerListStructClass ContainerEntry)
        {
            // Clears the three fields on the object the caller passed, so the caller's own
            // reference stays valid and sees the cleared values. Dependencies must be non-null
            // here as well.
            ContainerEntry.Container = null;
            ContainerEntry.CreationDateTime = null;
            ContainerEntry.HashCode = null;
            var dependancyFiles = ContainerEntry.Dependencies;
            for (var index = 0; index < dependancyFiles.Count; index++)
            {
                var olditem = dependancyFiles.ElementAt(index);
                olditem = null;
            }
            ContainerEntry = null;
        }

        public bool checkS3BucketAccess(string filePath)
        {
            //get path credential
            var signatureVersion = "V4";
            var sessiontokens = "";
            // The S3 endpoint, keys and bucket passed below all come from this object, built from
            // the path with an empty second argument.
            var awsFile = new AuroraS3Object(filePath, "");
            var newpath = filePath.GetPathWithoutCredentials();
            var creds = this.GetS3FilePathCredentials();
            // Credential match rule: take the first credential whose BucketName occurs anywhere in
            // the credential-free path and whose EndpointUrl is a prefix of it. If none matches,
            // V4 and empty session tokens are used.
            var s3filepathcredential = creds.Where(x => newpath.Contains(x.BucketName) && newpath.StartsWith(x.EndpointUrl)).FirstOrDefault();
            if (s3filepathcredential != null)
            {
                signatureVersion = s3filepathcredential.SignatureVersion;
                sessiontokens = s3filepathcredential.SessionTokens;
            }

            // There is no try/catch here, so exceptions from credential lookup or the access check
            // reach the caller.
            return IXMEBEX.Aurora.Shared.S3.checkS3BucketAccess(awsFile.EndpointUrl, awsFile.S3Accesskey, awsFile.S3Secretkey, awsFile.bucket, signatureVersion, sessiontokens);
        }


        #region DXW


        /// <summary>
        /// Reads the first table of the process result. A failed call or a missing or empty table
        /// returns an empty list. A row that fails conversion is logged with its index and skipped,
        /// so the list can be shorter than the table.
        /// </summary>
        public List<DXWConfigurationContract> GetDXWConfigurations()
        {
            List<DXWConfigurationContract> dXWConfigurationContracts = new List<DXWConfigurationContract>();


            DataSet dataSet = null;
            try
            {
                dataSet = JobProcess.Instance.GetDXWConfigurations();
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("GetDXWConfigurations error:> " + ex.Message, "JobLogic",
                      EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
            }

            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return dXWConfigurationContracts;
            }

            for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
            {
                try
                {
                    DataRow dr = dataSet.Tables[0].Rows[i];

                    DXWConfigurationContract dXWConfigurationContract = new DXWConfigurationContract();

                    string idValue = dr["id"].ToString();
                    // Id is set only when checkStringValue accepts the text. Convert.ToInt64
                    // throws on non-numeric text, which drops the whole row through the catch
                    // below.
                    if (CommonUtility.checkStringValue(idValue))
                    {
                        dXWConfigurationContract.Id = Convert.ToInt64(idValue);
                    }

                    string folderPathValue = dr["FolderPath"].ToString();

                    if (CommonUtility.checkStringValue(folderPathValue))
                    {
                        // path keeps the stored text, so both scheme tests look at the database
                        // value. Credential rewriting is applied to folderPathValue, so the
                        // contract carries the path with credentials added when
                        // IsFileNeedsCredentials asks for them.
                        string path = folderPathValue;
                        if (path.StartsWith("ftp://") && IsFileNeedsCredentials(folderPathValue))
                        {
                            folderPathValue = GetPathWithCredentials(folderPathValue);
                        }
                        if (path.IsHttp() && IsFileNeedsCredentials(folderPathValue))
                            folderPathValue = GetS3PathWithCredential(folderPathValue);
                        dXWConfigurationContract.FolderPath = folderPathValue;
                    }

                    // Optional columns are checked against DBNull before ToString. A NULL column
                    // leaves the property at the contract's default.
                    if (!DBNull.Value.Equals(dr["RegExForAudioFiles"]))
                    {
                        string regExForAudioFilesValue = dr["RegExForAudioFiles"].ToString();
                        if (CommonUtility.checkStringValue(regExForAudioFilesValue))
                        {
                            dXWConfigurationContract.RegExForAudioFiles = regExForAudioFilesValue;
                        }
                    }

                    if (!DBNull.Value.Equals(dr["RegExForVideoFiles"]))
                    {
                        string regExForVideoFilesValue = dr["RegExForVideoFiles"].ToString();
                        if (CommonUtility.checkStringValue(regExForVideoFilesValue))
                        {
                            dXWConfigurationContract.RegExForVideoFiles = regExForVideoFilesValue;
                        }
                    }

                    if (!DBNull.Value.Equals(dr["LocationPreference"]))
                    {
                        string locationPreferenceValue = dr["LocationPreference"].ToString();
                        if (CommonUtility.checkStringValue(locationPreferenceValue))
                        {
                            // Convert.ToByte accepts 0 to 255. Text such as "300" or "abc" throws
                            // and skips the whole row.
                            dXWConfigurationContract.LocationPreference = Convert.ToByte(locationPreferenceValue);
                        }
                    }

                    if (!DBNull.Value.Equals(dr["UserDefinedFolderPath"]))
                    {
                        string userDefinedFolderPath = dr["UserDefinedFolderPath"].ToString();
                        if (CommonUtility.checkStringValue(userDefinedFolderPath))
                        {
                            dXWConfigurationContract.UserDefinedFolderPath = userDefinedFolderPath;
                        }
                    }

                    dXWConfigurationContracts.Add(dXWConfigurationContract);
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("GetDXWConfigurations - error  " + i.ToString() + ":> " + ex.Message, "JobLogic",
                                           EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
                }

            }
            return dXWConfigurationContracts;

        }

        /// <summary>
        /// Every DXW file entry (Id, FilePath, HashCode, DXWConfigId). A row that fails to convert
        /// is logged and skipped.
        /// </summary>
        public List<DXWFileContract> GetDXWFileEntries()
        {
            List<DXWFileContract> dXWFileContracts = new List<DXWFileContract>();


            DataSet dataSet = null;
            try
            {
                // A failure here is logged, and the empty-set check below then returns an empty
                // list.
                dataSet = JobProcess.Instance.GetDXWFileEntries();
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("GetDXWFileEntries error:> " + ex.Message, "JobLogic",
                      EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
            }

            if (dataSet == null || dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
            {
                return dXWFileContracts;
            }

            for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
            {
                try
                {
                    DataRow dr = dataSet.Tables[0].Rows[i];

                    DXWFileContract dXWFileEntryContract = new DXWFileContract();

                    string idValue = dr["Id"].ToString();
                    if (CommonUtility.checkStringValue(idValue))
                    {
                        // Non-numeric Id text throws and skips the row through the catch below.
                        dXWFileEntryContract.Id = Convert.ToInt64(idValue);
                    }

                    string filePathValue = dr["FilePath"].ToString();
                    if (CommonUtility.checkStringValue(filePathValue))
                    {
                        dXWFileEntryContract.DxwFilePath = filePathValue;
                    }

                    if (!DBNull.Value.Equals(dr["HashCode"]))
                    {
                        string hashCodeValue = dr["HashCode"].ToString();
                        if (CommonUtility.checkStringValue(hashCodeValue))
                        {
                            dXWFileEntryContract.HashCode = hashCodeValue;
                        }
                    }

                    // DXWConfigId links the file entry to its configuration. A NULL value leaves
                    // DxwConfigId at its default.
                    if (!DBNull.Value.Equals(dr["DXWConfigId"]))
                    {
                        string dxwConfigIdValue = dr["DXWConfigId"].ToString();
                        if (CommonUtility.checkStringValue(dxwConfigIdValue))
                        {
                            dXWFileEntryContract.DxwConfigId = Convert.ToInt64(dxwConfigIdValue);
                        }
                    }

                    dXWFileContracts.Add(dXWFileEntryContract);
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("GetDXWConfigurations - error  " + i.ToString() + ":> " + ex.Message, "JobLogic",
                                           EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
                }

            }
            return dXWFileContracts;

        }

        public bool AddOrEditDXWConfiguration(DXWConfigurationContract dXWConfigurationContract)
        {
            // The contract's Id is passed by ref, but the updated id and error message are locals
            // and are discarded, so the contract is not updated with a new id. Exceptions from the
            // process are not caught here.
            var newDxwConfigId = dXWConfigurationContract.Id;
            string newErrorMessage = string.Empty;

            return JobProcess.Instance.AddOrEditDXWConfiguration(ref newDxwConfigId, dXWConfigurationContract.FolderPath, dXWConfigurationContract.RegExForAudioFiles, dXWConfigurationContract.RegExForVideoFiles
              , dXWConfigurationContract.LocationPreference, dXWConfigurationContract.UserDefinedFolderPath, ref newErrorMessage);
        }

        public bool DeleteDXWConfiguration(long dxwConfigId)
        {
            string errorMessage = string.Empty;
            // The data layer deletes the configuration's file entries with it.
            return JobProcess.Instance.DeleteDXWConfiguration(dxwConfigId, ref errorMessage);
        }

        /// <summary>
        /// Stores the edited configuration (the contract's Id names it).
        /// </summary>
        public bool UpdateDXWConfiguration(DXWConfigurationContract dXWConfigurationContract)
        {
            // Same call as AddOrEditDXWConfiguration, so whether the store inserts or updates
            // depends on the Id it receives.
            return AddOrEditDXWConfiguration(dXWConfigurationContract);
        }

        public bool UpdateDXWFileEntry(DXWFileContract dxwFileContract)
        {
            string errorMessage = string.Empty;
            // The error message is discarded, so callers only see the bool. Exceptions propagate.
            return JobProcess.Instance.UpdateDXWFileEntry(dxwFileContract.Id, dxwFileContract.DxwFilePath, dxwFileContract.HashCode, dxwFileContract.DxwConfigId, ref errorMessage);
        }

        public bool AddDXWFileEntry(DXWFileContract dxwFileContract)
        {
            // The id the store assigns is kept in a local and not written back to the contract, so
            // callers that need it must read the entries again.
            long newDxwFileId = -1;
            string errorMessage = string.Empty;
            return JobProcess.Instance.AddDXWFileEntry(dxwFileContract.DxwFilePath, dxwFileContract.HashCode, dxwFileContract.DxwConfigId, ref newDxwFileId, ref errorMessage);
        }

        public bool DeleteDXWFileEntry(long dxwFileId)
        {
            string errorMessage = string.Empty;
            // Returns the process result. The error text is not passed on.
            return JobProcess.Instance.DeleteDXWFileEntry(dxwFileId, ref errorMessage);
        }

        public DXWConfigurationContract GetDXWConfigurationForId(int dxwConfigId)
        {
            DataSet dataSet = null;
            // The contract is created up front, so this method never returns null, even when the
            // lookup fails.
            DXWConfigurationContract dXWConfigurationContract = new DXWConfigurationContract();
            try
            {
                dataSet = JobProcess.Instance.GetDXWConfigurationForId(dxwConfigId);

                // A missing table or a missing row throws here, before Id is set, so the logged
                // failure returns a contract with only default values. A later failure leaves the
                // contract partly filled.
                DataRow dr = dataSet.Tables[0].Rows[0];

                // Id is taken from the argument, not from the row.
                dXWConfigurationContract.Id = dxwConfigId;

                string folderPathValue = dr["FolderPath"].ToString();

                if (CommonUtility.checkStringValue(folderPathValue))
                {
                    string path = folderPathValue;
                    if (path.StartsWith("ftp://") && IsFileNeedsCredentials(folderPathValue))
                    {
                        folderPathValue = GetPathWithCredentials(folderPathValue);
                    }
                    if (path.IsHttp() && IsFileNeedsCredentials(folderPathValue))
                        folderPathValue = GetS3PathWithCredential(folderPathValue);
                    dXWConfigurationContract.FolderPath = folderPathValue;
                }

                if (!DBNull.Value.Equals(dr["RegExForAudioFiles"]))
                {
                    string regExForAudioFilesValue = dr["RegExForAudioFiles"].ToString();
                    if (CommonUtility.checkStringValue(regExForAudioFilesValue))
                    {
                        dXWConfigurationContract.RegExForAudioFiles = regExForAudioFilesValue;
                    }
                }

                if (!DBNull.Value.Equals(dr["RegExForVideoFiles"]))
                {
                    string regExForVideoFilesValue = dr["RegExForVideoFiles"].ToString();
                    if (CommonUtility.checkStringValue(regExForVideoFilesValue))
                    {
                        dXWConfigurationContract.RegExForVideoFiles = regExForVideoFilesValue;
                    }
                }

                if (!DBNull.Value.Equals(dr["LocationPreference"]))
                {
                    string locationPreferenceValue = dr["LocationPreference"].ToString();
                    if (CommonUtility.checkStringValue(locationPreferenceValue))
                    {
                        dXWConfigurationContract.LocationPreference = Convert.ToByte(locationPreferenceValue);
                    }
                }

                if (!DBNull.Value.Equals(dr["UserDefinedFolderPath"]))
                {
                    string userDefinedFolderPath = dr["UserDefinedFolderPath"].ToString();
                    if (CommonUtility.checkStringValue(userDefinedFolderPath))
                    {
                        dXWConfigurationContract.UserDefinedFolderPath = userDefinedFolderPath;
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("GetDXWConfigurations error:> " + ex.Message, "JobLogic",
                      EventLogEntryType.Error, Properties.Resource.EventViewerFolder);
            }
            return dXWConfigurationContract;
        }

        public List<ContainerListStructClass> GetDxwFiles(string dxwMainFolderPathFromConfig, long ConfigId, bool rootFolder, string videoMatch, string audioMatch, ref Dictionary<string, List<ContainerListStructClass>> AuthorList)
        {
            List<ContainerListStructClass> result = null;
            try
            {
                // Returns the files directly in this folder. Subfolder lists are added to
                // AuthorList by the recursion.
                result = listFilesInDirectoryForDXWFolder(dxwMainFolderPathFromConfig, ConfigId, ref AuthorList, videoMatch, audioMatch, rootFolder);
            }
            catch (Exception faild)
            {
                // On failure the result stays null. The two calls after logging run outside any
                // try, so an exception they throw escapes this method.
                EventLogger.WriteToEventLog("GetFiles: Directory.GetDirectories throws error : " + faild.Message, "JobLogic",
                      EventLogEntryType.Error, Properties.Resource.EventViewerFolder);

                this.OpenCifsWhileListing(dxwMainFolderPathFromConfig);
                Directory.GetDirectories(dxwMainFolderPathFromConfig + "\\");
            }
            return result;
        }

        /// <summary>
        /// Gets all the files in the given directory matching the given search pattern
        /// </summary>
        private List<ContainerListStructClass> listFilesInDirectoryForDXWFolder(string directoryPath, long ConfigId, ref Dictionary<string, List<ContainerListStructClass>> AuthorList,
           string videoMatch, string audioMatch, bool rootFolder)
        {
            List<ContainerListStructClass> retVal = new List<ContainerListStructClass>();
            // Given a path ending in a separator, both branches below yield the folder itself.
            // Local example: Path.GetDirectoryName of C:\a\b\ is C:\a\b. FTP and HTTP paths just
            // lose the trailing '/'.
            directoryPath = directoryPath.AppendSlashToFolderPath();
            var files = new Dictionary<string, bool>();
            var errorMessage = string.Empty;

            var parentPath = (directoryPath.IsFtp() || directoryPath.IsHttp())
                ? directoryPath.TrimEnd('/')
                : Path.GetDirectoryName(directoryPath);

            // files is keyed by entry name, and the keys are joined to the folder path below.
            // errorMessage is not inspected, so a failed listing just yields no entries.
            GetFiles(parentPath, ref files, ref errorMessage);
            
            var folderPath = parentPath;

            bool isPathFtpOrHttp = false;
            if (folderPath.IsFtp() || folderPath.IsHttp())
            {
                isPathFtpOrHttp = true;
            }
            // FTP and HTTP paths are joined with a forward slash, while local and share paths go
            // through Path.Combine so that the backslash is inserted correctly.
            List<string> allFilesPath = files.Select(@file => {
                return isPathFtpOrHttp ? folderPath + "/" + @file.Key : System.IO.Path.Combine(folderPath, @file.Key);
            
            }).ToList();

            var entry = new ContainerListStructClass();
            for (var index = 0; index < allFilesPath.Count; index++)
            {

                // A new entry object is made on each pass, so every entry added to retVal is a
                // separate object.
                entry = new ContainerListStructClass();
                string file = allFilesPath.ElementAt(index);

                

                // A subfolder is listed recursively with rootFolder false, and its list is stored
                // here under the joined child path. That value can be null when the child listing
                // failed. Dictionary.Add throws on a duplicate key, for example when an AuthorList
                // that already holds these folders is passed in again.
                if (SimpleFileWrapper.DirExists(file))
                {

                    AuthorList.Add(file, GetDxwFiles(file, ConfigId, false, videoMatch, audioMatch, ref AuthorList));
                }
                else
                {
                    var newpath = file.GetPathWithoutCredentials();

                    // Filters are tested against the credential-free path, so credentials embedded
                    // in the stored path do not affect matching.
                    var isMatchingVideoFile = IsFilterPassed(newpath, videoMatch, "",true);
                    var isMatchingAudioFile = IsFilterPassed(newpath, audioMatch, "", true);
                    var isMatchingDXWFile = false;


                    // The extension test accepts only ".DXW" or ".dxw", so ".Dxw" is skipped. The
                    // name compare below ignores case.
                    if (newpath.EndsWith(".DXW") || newpath.EndsWith(".dxw"))
                    {
                        var fileName = newpath.Substring(newpath.LastIndexOf(newpath.GetDirectorySeparatorForPath()) + 1);
                        var parentFolderHashCode = HashExtensions.GetMD5HashCode(folderPath);
                        var expectedDxwFile = folderPath.Substring(folderPath.LastIndexOf(folderPath.GetDirectorySeparatorForPath()) + 1);
                        // Expected name: MD5 of the full folder path, the last folder segment and
                        // the config id. Example: for a folder ending in Show1 with ConfigId 7,
                        // the name is "<md5>-Show1-7.dxw". The hash covers the whole folderPath
                        // string, so the same folder reached through a differently written path
                        // expects a different name.
                        var expectedDxwFileName = parentFolderHashCode + "-" + expectedDxwFile + "-" + ConfigId + ".dxw";

                        if (fileName.Equals(expectedDxwFileName, StringComparison.OrdinalIgnoreCase))
                        {
                            isMatchingDXWFile = true;
                        }
                    }


                    if (isMatchingVideoFile || isMatchingAudioFile || isMatchingDXWFile)
                    {
                        var signatureVersion = "V4";
                        var sessiontokens = "";
                        try
                        {
                            if (file.IsHttp())
                            {
                                var creds = this.GetS3FilePathCredentials();
                                var s3filepathcredential = creds.Where(x => newpath.Contains(x.BucketName) && newpath.StartsWith(x.EndpointUrl)).FirstOrDefault();
                                if (s3filepathcredential != null)
                                {
                                    signatureVersion = s3filepathcredential.SignatureVersion;
                                    sessiontokens = s3filepathcredential.SessionTokens;
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // The prefix records the match kind, in priority order: a file matching
                        // both the video and audio patterns is tagged "video-".
                        if (isMatchingVideoFile)
                        {
                            entry.Container = "video-" + file;
                        }
                        else if (isMatchingAudioFile)
                        {
                            entry.Container = "audio-" + file;
                        }
                        else if(isMatchingDXWFile)
                        {
                            entry.Container = "dxw-" + file;
                        }
                        else
                        {
                            entry.Container = file;
                        }                       
                        // Only the container and its time are set here. HashCode is left unset.
                        entry.CreationDateTime = file.GetFileNameDateTime(signatureVersion,sessiontokens);
                        retVal.Add(entry);
                    }
                }
            }

            // Only the top-level call stores its own list, under parentPath. Nested calls' lists
            // are stored by the loop above, so AuthorList ends with one key per folder visited.
            if (rootFolder)
            {
                AuthorList.Add(parentPath, retVal);
            }

            return retVal;
        }


        public bool createDXWFileOnLocation(DXWFileContract dxwFileContract)
        {
            return false;
        }


        #endregion
    }
}
