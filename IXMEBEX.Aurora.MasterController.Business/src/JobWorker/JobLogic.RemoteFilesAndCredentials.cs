/*
 * Lists the files and folders at a location given as an S3-style HTTP(S) URL, an FTP URL or a
 * local or UNC path, and manages the stored FTP, S3 and CIFS path credentials that these accesses
 * use. GetFiles picks a route by the path's scheme. HTTP paths go to GetFilesFromCloud, which
 * takes keys from a stored S3 record or from user:secret@ in the URL. FTP paths get stored
 * credentials spliced into the URL and a process-wide change to FtpWebRequest before
 * GetFtpFilesList runs NLST and LIST. Other paths use Directory calls and open a CIFS share when
 * the first attempt fails. Every route yields a name-to-is-folder dictionary, credential lookups
 * match stored records by path prefix, and the poster-frame helpers parse stream and frame numbers
 * out of image file names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Net;
using System.Reflection;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.MasterController.Data.SettingsProvider;
using System.Collections.Specialized;
using System.Diagnostics;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.Shared.Cloud;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    public partial class JobLogic
    {
        #region Cifs file Model

        private Dictionary<string, bool> GetFilesFromCloud(string path, bool isSecure)
        {
            string accessKey = "";
            string secretKey = "";
            string endpointUrl = "";
            string bucketName = "";

            if (IsFileNeedsCredentials(path))
            {
                var s3Credentails = GetS3FilePathCredentials();
                var currentCredentail = s3Credentails
                    .Where(x => path.Contains(x.BucketName) && path.StartsWith(x.EndpointUrl)).FirstOrDefault();
                if (currentCredentail != null)
                {
                    accessKey = currentCredentail.AccessKey;
                    secretKey = currentCredentail.SecretKey;
                    bucketName = currentCredentail.BucketName;
                }
            }
            else
            {
                int protocolIndex = path.IndexOf("//");
                var protocol = path.Substring(0, protocolIndex + 2);
                var str = path.Substring(protocolIndex + 2);

                var myAtIndex = str.IndexOf("@");
                string userNamePassword = myAtIndex != -1 ? str.Substring(0, myAtIndex) : string.Empty;
                var mySeparatorIndex = userNamePassword.IndexOf(":");
                // Both a ':' and an '@' are required; a URL with only one of them is passed on
                // unchanged with empty keys.
                if (mySeparatorIndex != -1 && myAtIndex != -1)
                {
                    path = protocol + str.Substring(myAtIndex + 1);
                    accessKey = userNamePassword.Substring(0, mySeparatorIndex);
                    secretKey = userNamePassword.Substring(mySeparatorIndex + 1);
                }
            }

            // This second lookup runs on the path after any embedded credentials were removed, so
            // the endpoint-prefix test sees the plain host. With no match, signature "V4" and an
            // empty session token are used.
            var signatureVersion = "V4";
            var sessionTokens = "";
            var s3Credentail = GetS3FilePathCredentials()
                    .Where(x => path.Contains(x.BucketName) && path.StartsWith(x.EndpointUrl)).FirstOrDefault();
            if (s3Credentail != null)
            {
                signatureVersion = s3Credentail.SignatureVersion;
                sessionTokens = s3Credentail.SessionTokens;
            }
            return S3.GetFilesFromCloud(bucketName, path, accessKey, secretKey, endpointUrl, isSecure, signatureVersion, sessionTokens);
        }

        #endregion

        /// <summary>
        /// Returns the file and folder list for current directory.
        /// NOTE: files contains folders as well.
        /// </summary>
        /// <param name="uri"></param>
        /// <returns></returns>
        private static Dictionary<string, bool> GetFtpFilesList(Uri uri)
        {

            Dictionary<string, bool> result = new Dictionary<string, bool>();
            // Appending the slash makes both listing requests address the directory's contents
            // rather than the directory as an entry of its parent.
            if (!uri.AbsoluteUri.EndsWith("/"))
            {
                string path = uri.AbsoluteUri + "/";
                uri = new Uri(path);
            }
            FtpWebRequest ftpWebRequest = Ftp.CreateFtpRequest(uri);
            // NLST returns bare names, but some servers prefix them with a path, so everything up
            // to the last '/' is dropped below.
            ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectory; // "NLST";
            var response = ftpWebRequest.GetResponse();
            var reader = new StreamReader(response.GetResponseStream());
            var line = reader.ReadLine();
            var lines = new List<string>();
            while (line != null)
            {
                int lastIndexOf = line.LastIndexOf('/');
                if (lastIndexOf != -1) line = line.Substring(lastIndexOf + 1);
                lines.Add(line);
                line = reader.ReadLine();
            }
            reader.Close();
            response.Close();

            // The LIST loop takes the first name a detail line ends with. The order SortByLength
            // produces therefore decides which of two names sharing a suffix, such as "a.txt" and
            // "data.txt", is chosen.
            lines = SortByLength(lines).ToList<string>();
            // A fresh request is needed because an FtpWebRequest cannot be reused after
            // GetResponse.
            ftpWebRequest = Ftp.CreateFtpRequest(uri);

            ftpWebRequest.UsePassive = true;
            // LIST returns detail lines whose first character is 'd' for directories, which is how
            // the folder flag is set.
            ftpWebRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails; // "LIST";
            response = ftpWebRequest.GetResponse();
            reader = new StreamReader(response.GetResponseStream());
            line = reader.ReadLine();
            while (line != null)
            {
                string s = string.Empty;
                foreach (var fileOrFolder in lines)
                {
                    if (line.EndsWith(fileOrFolder))
                    {
                        s = fileOrFolder;
                        break;
                    }
                }
                // Detail lines that end with no NLST name are skipped. If two lines resolve to the
                // same name, Add throws, and that exception reaches GetFiles' catch.
                if (!string.IsNullOrEmpty(s))
                    result.Add(s, (line[0] == 'd'));
                line = reader.ReadLine();
            }
            reader.Close();
            response.Close();
            return result;
        }

        /// <summary>
        /// On the HTTP and FTP routes the caller's dictionary is replaced. On the local route
        /// entries are added into it, so the caller must pass a non-null dictionary, and a name
        /// already present throws. Any exception returns false with error set to its message, and
        /// files may then be partly filled.
        /// </summary>
        public bool GetFiles(string path, ref Dictionary<string, bool> files, ref string error)
        {
            bool result = true;

            try
            {
                string lowerPath = path.ToLower();
                if (path.IsHttp())
                {
                    var isSecure = false;
                    if (path.IsHttps())
                        isSecure = true;

                    files = GetFilesFromCloud(path, isSecure);
                }
                else if (lowerPath.StartsWith("ftp://"))
                {
                    if (IsFileNeedsCredentials(path))
                    {
                        path = GetPathWithCredentials(path);
                    }

                    var uri = new Uri(path);

                    // Runs before every FTP listing; it alters shared FtpWebRequest state for the
                    // whole process, not just this request.
                    SetMethodRequiresCWD();

                    files = GetFtpFilesList(uri);
                }
                else
                {
                    string[] directories = null;
                    try
                    {
                        directories = System.IO.Directory.GetDirectories(path + "\\");
                    }
                    catch (Exception ex)
                    {
                        EventLogger.WriteToEventLog(string.Concat("GetFiles: Directory.GetDirectories throws error, opening cifs connection only for cifs protocol ", ex.Message), "JobLogic", EventLogEntryType.Error, Resource.EventViewerFolder);
                        OpenCifsWhileListing(path);
                        directories = System.IO.Directory.GetDirectories(path + "\\");
                    }


                    foreach (var item in directories)
                    {
                        files.Add(Path.GetFileName(item), true);
                    }
                    // Files whose extension is ".db" in any case are left out; folders were added
                    // above with true, files get false.
                    foreach (var item in Directory.GetFiles(path, "*.*"))
                    {
                        if (!Path.GetExtension(item).ToLower().Equals(".db"))
                        {
                            files.Add(Path.GetFileName(item), false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                error = ex.Message;
                EventLogger.WriteToEventLog("GetFiles: Not able list files from storage " + error, "JobLogic", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return result;
        }

        /// <summary>
        /// Only UNC paths are handled. A stored Path is written without the leading backslashes, so
        /// "\\srv\share\x" matches a record with Path "srv\share". The loop stops at the first
        /// matching record whether access succeeds or fails, and a failure is only logged.
        /// </summary>
        public void OpenCifsWhileListing(string path)
        {
            if (!path.StartsWith(@"\\"))
                return;

            List<CifsFilePathCredentialContract> listCifsFilePathCredential = this.GetCifsFilePathCredentials();

            foreach (var fpc in listCifsFilePathCredential)
            {
                if (path.StartsWith(@"\\" + fpc.Path))
                {
	                try
	                {
                     CifsNetworkShareAccesser.Access(fpc.Path, fpc.UserName, fpc.Password);
                     break;
	                }
                    catch (Exception exc)
                    {
                       
                        EventLogger.WriteToEventLog("OpenCifsWhileListing: " + exc.Message, "JobLogic", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                      
                        break;
                    }
                    
                    

                }
            }
        }

        /// <summary>
        /// Uses reflection on the non-public members m_MethodInfo, KnownMethodInfo and Flags of
        /// FtpWebRequest, and ORs 0x100 into the Flags of every entry of the static KnownMethodInfo
        /// array. Because that array is static, the change lasts for the whole process and reaches
        /// every later FtpWebRequest. Repeated calls change nothing more, since the OR is
        /// idempotent. If the runtime lacks one of these fields, GetField returns null and the next
        /// access throws, which GetFiles catches.
        /// </summary>
        static void SetMethodRequiresCWD()
        {
            Type ftpWebRequestType = typeof(FtpWebRequest);
            FieldInfo methodInfoField = ftpWebRequestType.GetField("m_MethodInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            Type methodInfoType = methodInfoField.FieldType;
            FieldInfo knownMethodInfoField = methodInfoType.GetField("KnownMethodInfo", BindingFlags.NonPublic | BindingFlags.Static);
            Array knownMethodInfo = (Array)knownMethodInfoField.GetValue(null);

            FieldInfo flagsField = methodInfoType.GetField("Flags", BindingFlags.NonPublic | BindingFlags.Instance);
            int mask = (int)0x100;

            foreach (object methodInfo in knownMethodInfo)
            {
                int flags = (int)flagsField.GetValue(methodInfo);
                flags |= mask;
                flagsField.SetValue(methodInfo, flags);
            }
        }

        /// <summary>
        /// Returns true only when path is non-empty, path + "/Report.xml" exists and is non-empty,
        /// and its root element's local name is "AuroraReport", whatever its namespace. Malformed
        /// XML makes XDocument.Parse throw to the caller.
        /// </summary>
        public bool IsAuroraReport(string path)
        {
            var result = false;

            string reportPath = path + "/Report.xml";
            string reportContent = string.Empty;
            if (path.Length > 0 && System.IO.File.Exists(reportPath))
            {
                using (var reader = new StreamReader(reportPath))
                {
                    reportContent = reader.ReadToEnd();
                    reader.Close();
                }
                if (reportContent.Length > 0)
                {
                    XDocument xml = XDocument.Parse(reportContent);
                    if (xml.Root.Name.LocalName.Equals("AuroraReport"))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// This and the next two methods forward straight to the JobProcess singleton.
        /// </summary>
        public System.Collections.Generic.List<int> GetIDsByPath(string path)
        {
            return JobProcess.Instance.GetIDsByPath(path);
        }

        public Dictionary<int, string> GetLatestJobs(int count)
        {
            return JobProcess.Instance.GetLatestJobs(count);
        }

        public void HotFolderStartupReset()
        {
            JobProcess.Instance.HotFolderStartupReset();
        }

        /// <summary>
        /// Deletion depends on the current status. A queued job goes through DeleteJob. A running
        /// job is first removed with RemoveRunningJob, then its status is read again, since removal
        /// may change it, before DeleteCompletedJob. Any other status goes straight to
        /// DeleteCompletedJob. The status is passed as its numeric value in text, so an enum value
        /// of 3 becomes "3". If RemoveRunningJob fails, false is returned and no further deletion
        /// is tried.
        /// </summary>
        public bool DeleteJobOnAnyState(long jobId, ref string errorMessage)
        {
            bool isDeleted = false;
            var status = this.GetJobStatus(jobId);
            if (status == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.NextInQueue)
            {
                EventLogger.WriteToEventLog("Delete Ixtavik Job - status NextInQueue", "JobLogic", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
                isDeleted = this.DeleteJob(jobId, ref errorMessage);
            }
            else if (status == IXMEBEX.Aurora.Shared.CommonUtility.JobStatus.CurrentlyInProcess)
            {
                EventLogger.WriteToEventLog("Delete Ixtavik Job - status CurrentlyInProcess", "JobLogic", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
                isDeleted = this.RemoveRunningJob(jobId, ref errorMessage);
                if (isDeleted == true)
                {
                    var jobStatus = this.GetJobStatus(jobId);
                    var convertedJobStatus = Convert.ToInt16(jobStatus);
                    isDeleted = this.DeleteCompletedJob(jobId, ref errorMessage, convertedJobStatus.ToString());
                }
            }
            else
            {
                EventLogger.WriteToEventLog("Delete Ixtavik Job - status is not CurrentlyInProcess and NextInQueue", "JobLogic", System.Diagnostics.EventLogEntryType.Information, Resource.EventViewerFolder);
                var convertedJobStatus = Convert.ToInt16(status);
                isDeleted = this.DeleteCompletedJob(jobId, ref errorMessage, convertedJobStatus.ToString());
            }
            return isDeleted;

        }

        /// <summary>
        /// Forwards to the JobProcess singleton.
        /// </summary>
        public void DeleteJobCeriTalkEntries(string auroraJobId)
        {
            JobProcess.Instance.DeleteJobCeriTalkEntries(auroraJobId);
        }

        /// <summary>
        /// get the poster frame name by selected stream Index
        /// </summary>
        /// <param name="report_folder_path"></param>
        /// <param name="streamIndex"></param>
        /// <returns></returns>
        public String GetPosterFrameFileNameByStreamIndex(string report_folder_path, Int32 streamIndex)
        {
            String pfName = "";
            List<String> pfList = new List<string> ();

            pfList = GetPosterFrameFileNames(report_folder_path);


            foreach (var pf in pfList)
            {
                if (pf.Contains("_f"))
                {
                    int streamStartIndex = pf.IndexOf("_s");
                    int streamEndIndex = pf.IndexOf("_f");

                    if (streamStartIndex >= 0 && streamEndIndex > streamStartIndex)
                    {
                        var stream = pf.Substring(streamStartIndex + 2, streamEndIndex - (streamStartIndex + 2));
                        Int32 s = Convert.ToInt32(stream);
                        if (s == streamIndex)
                        {
                            pfName = pf;
                            break;

                        }
                    }
                }
            }

            return pfName;
        }

        /// <summary>
        /// Get the poster frame index from poster frame file name.
        /// </summary>
        /// <param name="report_folder_path"></param>
        /// <param name="streamIndex"></param>
        /// <returns></returns>
        public Int32 GetPosterFrameNumberByStreamIndex(string report_folder_path, Int32 streamIndex)
        {
            Int32 pfNumber = -1;

            string pfName = GetPosterFrameFileNameByStreamIndex(report_folder_path, streamIndex);

            if (pfName.Length > 0)
            {
                int streamStartIndex = pfName.IndexOf("_f");
                int streamEndIndex = pfName.IndexOf("_poster");

                if (streamStartIndex >= 0 && streamEndIndex > streamStartIndex)
                {
                    var fr = pfName.Substring(streamStartIndex + 2, streamEndIndex - (streamStartIndex + 2));
                    pfNumber = Convert.ToInt32(fr);

                }
            }

            return pfNumber;
        }
        /// <summary>
        /// Searches the report's images folder and its subfolders, and keeps files ending in
        /// "_poster.png", compared case-sensitively. The report-folder prefix and the surrounding
        /// slashes are removed, so the names start at "images". A missing report folder gives an
        /// empty list. A missing images folder throws, the error is logged, and the list stays
        /// empty.
        /// </summary>
        public List<string> GetPosterFrameFileNames(string report_folder_path)
        {
            List<String> pfList = new List<String>();

            try
            {
                if (Directory.Exists(report_folder_path))
                {
                    foreach (var fileName in Directory.GetFiles(report_folder_path + "/images", "*", SearchOption.AllDirectories))
                    {
                        var poster = fileName;
                        if (poster.StartsWith(report_folder_path))
                        {
                            poster = poster.Substring(report_folder_path.Length);
                        }
                        poster = poster.Trim(new[] { '\\', '/' });     
                        if (poster.EndsWith("_poster.png"))
                        {
                            pfList.Add(poster);
                        }
                    }

                }
            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }

            return pfList;
        }


        private void WriteError(string errorMessage)
        {
            EventLogger.WriteToEventLog(errorMessage, "Master Controller Business::JobLogic", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
        }

        #region FilePathCredentials

        public bool DeleteFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return FilePathCredentialsProcess.Instance.DeleteFilePathCredentials(filePathCredentialsId, ref errorMessage);

        }

        /// <summary>
        /// Maps the stored FTP records to contracts; on any error the message is logged and an
        /// empty list is returned.
        /// </summary>
        public List<FilePathCredentialContract> GetFilePathCredentials()
        {
            List<FilePathCredentialContract> listFilePathCredential = new List<FilePathCredentialContract>();
            try
            {
                List<FtpFilePathCredential> ftpFilePathCredential = FilePathCredentialsProcess.Instance.GetFilePathCredentials();
                listFilePathCredential = ftpFilePathCredential.Select((items) => new FilePathCredentialContract(items)).ToList();
            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            return listFilePathCredential;
        }

        /// <summary>
        /// Returns null when the lookup or the conversion throws, after logging the message.
        /// </summary>
        public FilePathCredentialContract GetFilePathCredentialsById(int filePathCredentialId)
        {
            FilePathCredentialContract filePathCredential = null;
            try
            {
                FtpFilePathCredential ftpFilePathCredential = FilePathCredentialsProcess.Instance.GetFilePathCredentialsById(filePathCredentialId);
                filePathCredential = new FilePathCredentialContract(ftpFilePathCredential);
            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            return filePathCredential;
        }

        /// <summary>
        /// The contract's Id is passed to the store as is. newFilePathCredentialId is changed only
        /// when the store reports success. An exception is logged and returns false, leaving
        /// errorMessage as the store last set it.
        /// </summary>
        public bool SaveFilePathCredentials(FilePathCredentialContract filePathCredential, ref Int32 newFilePathCredentialId, ref string errorMessage)
        {
            Boolean result = false;
            try
            {
                Int32 newFtpFilesPathId = filePathCredential.Id;
                String path = filePathCredential.Path;
                String username = filePathCredential.UserName;
                String password = filePathCredential.Password;

                int newFtpFilesPathID = 0;
                result = FilePathCredentialsProcess.Instance.SaveFilePathCredentials(newFtpFilesPathId, path, username, password, ref newFtpFilesPathID, ref  errorMessage);

                if (result == true)
                {
                    newFilePathCredentialId = newFtpFilesPathID;
                }

            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            return result;
        }

        public bool IsFileNeedsCredentials(string filePath)
        {
            bool result = false;
            string path = filePath.ToString();
            if (path.StartsWith("ftp://"))
            {
                string filestoken = path.Substring(6);
                int firstIndexFwdSlash = filestoken.IndexOf('/');
                if (firstIndexFwdSlash != -1)
                {
                    string containerToken = filestoken.Substring(0, firstIndexFwdSlash);
                    int containerIndex = containerToken.IndexOf(":");
                    if (containerIndex != -1)
                    {
                        string posswordcontainer = containerToken.Substring(containerIndex + 1);
                        int passwordToken = posswordcontainer.IndexOf("@");
                        if (passwordToken != -1)
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            else if (path.IsHttp())
            {
                if (PathExtensions.IsPresignedUrl(filePath))
                {
                    return false;
                }
                int slashesIndex = path.IndexOf("//");
                string filestoken = path.Substring(slashesIndex + 1);

                int containerIndex = filestoken.IndexOf(":");
                int passwordToken = filestoken.IndexOf("@");
                if (containerIndex != -1 && passwordToken != -1)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Stored credentials are looked up only when the destination needs them. When none match,
        /// userName stays null and the copy runs without credentials.
        /// </summary>
        public void copyFtpFiles(string sourceFolder, string destFolder)
        {
            string userName = null;
            string password = null;
            string tempDestFolder = destFolder;
            if (IsFileNeedsCredentials(destFolder))
            {
                GetCredentialsForPath(destFolder, out userName, out password);             
            }

            if (userName == null)
            {
                AuroraPath.CopyDirectory(sourceFolder, tempDestFolder);
            }
            else
            {
                AuroraPath.CopyDirectory(sourceFolder, tempDestFolder, userName, password);
            }
        }

        /// <summary>
        /// Creates the destination folder on the FTP server if it is absent, then uploads to
        /// destFileName. Any exception is swallowed without logging and only turns the result to
        /// false.
        /// </summary>
        public bool copyFtpFile(string sourceFile, string destFolder, string destFileName)
        {
            bool result = false;
            try
            {
                string userName = null;
                string password = null;

                if (IsFileNeedsCredentials(destFolder))
                {
                    GetCredentialsForPath(destFolder, out userName, out password);
                }

                if (userName == null)
                {
                    if (!Ftp.IsDirectoryExists(destFolder))
                    {
                        Ftp.CreateDirectory(destFolder);
                    }
                    if (destFolder[destFolder.Length - 1] != Path.DirectorySeparatorChar)
                        destFolder = destFolder + Path.DirectorySeparatorChar;

                    Ftp.Upload(sourceFile, destFileName);
                }
                else
                {
                    if (!Ftp.IsDirectoryExists(destFolder, userName, password))
                    {
                        Ftp.CreateDirectory(destFolder, userName, password);
                    }
                    if (destFolder[destFolder.Length - 1] != Path.DirectorySeparatorChar)
                        destFolder = destFolder + Path.DirectorySeparatorChar;

                    Ftp.Upload(sourceFile, destFileName, userName, password);
                }
                result = true;
            }
            catch 
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The first stored record whose Path prefixes filePath, ignoring case, and which
        /// Ftp.CheckFTPLocationValid accepts wins. Each prefix match costs a probe of the server.
        /// Both outputs stay null when nothing matches or the lookup throws.
        /// </summary>
        private void GetCredentialsForPath(string filePath, out string username, out string password)
        {
            username = null;
            password = null;

            FtpFilePathCredential currentPath = null;
            try
            {
                List<FtpFilePathCredential> listFilePathCredential = FilePathCredentialsProcess.Instance.GetFilePathCredentials();
                foreach (var fpc in listFilePathCredential)
                {
                    if (filePath.StartsWith(fpc.Path, StringComparison.OrdinalIgnoreCase) && Ftp.CheckFTPLocationValid(filePath, fpc.UserName, fpc.Password))
                    {
                        currentPath = fpc;
                        break;
                    }
                }

            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            if (currentPath != null)
            {
                username = currentPath.UserName;
                password = currentPath.Password;
            }
        }

        public String GetS3PathWithCredential(String filePath)
        {
            if (filePath.IsPresignedUrl())
            {
                return filePath;
            }

            string filePathWithCredential = null;
            var protocol = "";
            var path = "";
            var myIndex = filePath.IndexOf("//");
            if (myIndex != -1)
            {
                protocol = filePath.Substring(0, myIndex);
            }
            if (!String.IsNullOrEmpty(protocol))
            {
                protocol = protocol.ToLower();
            }

            var auroraS3Object = new AuroraS3Object(filePath, "");
            var listS3FilePathCredential = GetS3FilePathCredentials();
            foreach (var currentCredential in listS3FilePathCredential)
            {
                var bucketName = auroraS3Object.bucket;

                if (bucketName.Equals(currentCredential.BucketName) && filePath.StartsWith(currentCredential.EndpointUrl))
                {
                    // Backslashes become '/' only in the rewritten result; an unmatched path keeps
                    // them.
                    path = filePath.Replace(@"\", @"/");
                    filePathWithCredential = path.Substring(0, protocol.Length + 2) + currentCredential.AccessKey
                        + ":" + currentCredential.SecretKey + "@" + path.Substring(protocol.Length + 2);
                    break;
                }
            }
            if (filePathWithCredential == null)
            {
                filePathWithCredential = filePath;
            }
            return filePathWithCredential;
        }

        public string GetPathWithCredentials(string filePath)
        {
            string filePathWithCredential = null;

            FtpFilePathCredential currentPath = null;
            try
            {

                List<FtpFilePathCredential> listFilePathCredential = FilePathCredentialsProcess.Instance.GetFilePathCredentials();
                foreach (var fpc in listFilePathCredential)
                {
                    if (filePath.StartsWith(fpc.Path, StringComparison.OrdinalIgnoreCase) && Ftp.CheckFTPLocationValid(filePath, fpc.UserName, fpc.Password))
                    {
                        currentPath = fpc;
                        break;
                    }
                }

            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            if (currentPath != null)
            {
                StringBuilder Cloned = new StringBuilder("ftp://");
                Cloned.Append(Uri.EscapeDataString(currentPath.UserName));
                Cloned.Append(":");
                Cloned.Append(Uri.EscapeDataString(currentPath.Password));
                Cloned.Append("@");
                Cloned.Append(filePath.Substring("ftp://".Length));

                filePathWithCredential = Cloned.ToString();
            }
            else
            {
                filePathWithCredential = filePath;
            }

            return filePathWithCredential;
        }


        /// <summary>
        /// Uses the same matching as GetCredentialsForPath and returns the record's UserName,
        /// Password, Name and Path under those keys. Returns null when nothing matches or the
        /// lookup throws.
        /// </summary>
        public NameValueCollection GetCredentailsForPath(string filePath)
        {
            NameValueCollection result = null;

            try
            {
                List<FtpFilePathCredential> listFilePathCredential = FilePathCredentialsProcess.Instance.GetFilePathCredentials();
                foreach (var fpc in listFilePathCredential)
                {
                    if (filePath.StartsWith(fpc.Path, StringComparison.OrdinalIgnoreCase) && Ftp.CheckFTPLocationValid(filePath, fpc.UserName, fpc.Password))
                    {
                        result = new NameValueCollection();
                        result.Add("UserName", fpc.UserName);
                        result.Add("Password", fpc.Password);
                        result.Add("Name", fpc.Name);
                        result.Add("Path", fpc.Path);
                        break;
                    }
                }

            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            return result;

        }

        /// <summary>
        /// Tries a timestamp request first and falls back to a size request, since either may be
        /// refused depending on whether the path is a file or directory and on what the server
        /// supports. Any failure counts as invalid credentials. Responses are closed once received.
        /// </summary>
        public bool IsCredentialsValid(string filePath, string username, string password)
        {
            bool result = false;
            Uri serverUri = null;
            FtpWebRequest request = null;
            try
            {
                serverUri = new Uri(filePath);
                request = (FtpWebRequest)WebRequest.Create(serverUri);
                request.Credentials = new NetworkCredential(username, password);
                request.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                FtpWebResponse res = (FtpWebResponse)request.GetResponse();
                res.Close();
                result = true;
            }
            catch
            {
                result = false;
                serverUri = null;
                request = null;

                try
                {
                    // A new request is built because the first one was already used by GetResponse
                    // and cannot be sent again.
                    serverUri = new Uri(filePath);
                    request = (FtpWebRequest)WebRequest.Create(serverUri);
                    request.Credentials = new NetworkCredential(username, password);
                    request.Method = WebRequestMethods.Ftp.GetFileSize;
                    FtpWebResponse res = (FtpWebResponse)request.GetResponse();
                    res.Close();
                    result = true;
                }
                catch
                {
                    result = false;
                }

            }

            return result;
        }
        #endregion

        #region S3FilePathCredential

        /// <summary>
        /// Forwards to the S3 credential store singleton.
        /// </summary>
        public bool DeleteS3FilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return S3FilePathCredentialsProcess.Instance.DeleteFilePathCredentials(filePathCredentialsId, ref errorMessage);

        }

        /// <summary>
        /// Maps the stored S3 records to contracts; any error is logged and an empty list returned.
        /// </summary>
        public List<S3FilePathCredentialContract> GetS3FilePathCredentials()
        {
            List<S3FilePathCredentialContract> listFilePathCredential = new List<S3FilePathCredentialContract>();
            try
            {
                List<S3FilePathCredential> s3FilePathCredential = S3FilePathCredentialsProcess.Instance.GetFilePathCredentials();
                listFilePathCredential = s3FilePathCredential.Select((items) => new S3FilePathCredentialContract(items)).ToList();
            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            return listFilePathCredential;
        }

        /// <summary>
        /// Returns null when the lookup or the conversion throws, after logging the message.
        /// </summary>
        public S3FilePathCredentialContract GetS3FilePathCredentialsById(int filePathCredentialId)
        {
            S3FilePathCredentialContract filePathCredential = null;
            try
            {
                S3FilePathCredential s3FilePathCredential = S3FilePathCredentialsProcess.Instance.GetFilePathCredentialsById(filePathCredentialId);
                filePathCredential = new S3FilePathCredentialContract(s3FilePathCredential);
            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            return filePathCredential;
        }

        /// <summary>
        /// Wraps the loose values in a new record and saves it through SaveS3FilePathCredentials.
        /// The new id is discarded; only the success flag and Message reach the caller.
        /// </summary>
        public bool SaveApiS3Credentials(String EndpointUrl, String AccessKey, String SecretKey, String BucketName, String SignatureVersion, string SessionTokens, ref string Message)
        {
            var newFilePathCredentialId = 0;
            var s3FilePathCredential = new S3FilePathCredential();
            s3FilePathCredential.EndpointUrl = EndpointUrl;
            s3FilePathCredential.AccessKey = AccessKey;
            s3FilePathCredential.SecretKey = SecretKey;
            s3FilePathCredential.BucketName = BucketName;
            s3FilePathCredential.SignatureVersion = SignatureVersion;
            s3FilePathCredential.SessionTokens = SessionTokens;

            return SaveS3FilePathCredentials(new S3FilePathCredentialContract(s3FilePathCredential), ref newFilePathCredentialId, ref Message);
        }
        /// <summary>
        /// All contract fields, Id included, go to the store. newFilePathCredentialId changes only
        /// on success, and exceptions are logged and return false.
        /// </summary>
        public bool SaveS3FilePathCredentials(S3FilePathCredentialContract filePathCredential, ref Int32 newFilePathCredentialId, ref string errorMessage)
        {
            Boolean result = false;
            try
            {
                Int32 newFtpFilesPathId = filePathCredential.Id;
                String accessKey = filePathCredential.AccessKey;
                String secretKey = filePathCredential.SecretKey;
                String bucketName = filePathCredential.BucketName;
                String endpointUrl = filePathCredential.EndpointUrl;
                String signatureVersion = filePathCredential.SignatureVersion;
                string sessionTokens = filePathCredential.SessionTokens;

                int newCredentailId = 0;
                result = S3FilePathCredentialsProcess.Instance.SaveFilePathCredentials(endpointUrl, newFtpFilesPathId, accessKey, secretKey, bucketName, signatureVersion, sessionTokens, ref newCredentailId, ref  errorMessage);

                if (result == true)
                {
                    newFilePathCredentialId = newCredentailId;
                }

            }
            catch (Exception exc)
            {
                this.WriteError(exc.Message);
            }
            return result;
        }

        #endregion

        #region CifsFilePathCredential
        /// <summary>
        /// Forwards to the CIFS credential store singleton.
        /// </summary>
        public bool DeleteCifsFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return CifsFilePathCredentialsProcess.Instance.DeleteFilePathCredentials(filePathCredentialsId, ref errorMessage);

        }


        #endregion
    }
}
