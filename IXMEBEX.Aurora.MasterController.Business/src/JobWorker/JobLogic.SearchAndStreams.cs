/*
 * Builds SQL text for a paged or counted job search, turns job data sets from the data layer into
 * JobContract lists, reads per-media key files, reads a media container's stream list, and walks
 * hot folders to collect container files with their dependencies. FormatQuery uses
 * EscapeWildCharacters to quote user values for LIKE. GetContainerStreams first works out
 * credentials and a decryption key. It then calls GetMediaInfo, which creates a separate AppDomain
 * for each call, runs the MediaStreams loader there and unloads the domain; the returned XML is
 * parsed into StreamContract items. GetFileAndFolderDependencies calls itself for each
 * subdirectory and uses IsFilterPassed for the regex include and exclude checks. The methods share
 * no fields in this file; they reach shared singletons such as JobProcess.Instance and
 * CommonLogic.Instance.
 */
using IXMEBEX.Aurora.MasterController.Business.CommonWorker;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using MediaStreams;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

using Amazon.Util;
using Ionic.Zip;
using System.Threading.Tasks;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    public partial class JobLogic
    {
        /// <summary>
        /// Forms the query.
        /// </summary>
        /// <param name="searchFilter">The search filter.</param>
        /// <returns>Query string.</returns>
        private string FormatQuery(SearchFilterContract searchFilter, int offSetIndex, int noOfRows, string userName, bool isCountOnly)
        {
            // The query starts empty, and any exception while building it is logged and swallowed,
            // so callers get an empty string rather than an exception.
            string query = "";
            try
            {
                StringBuilder innerQueryBuilder = new StringBuilder();
                // The inner SELECT becomes the derived table [JobInfo] that the outer query
                // selects from, so every [JobInfo] column named in the outer SELECT must also be
                // listed here.
                innerQueryBuilder.Append("( SELECT lJobId, tJobCode, lTemplateId, tContainerPath, tContainerName, tReportFolder, lSortOrder, dJobAdded,");
                innerQueryBuilder.Append("dLastModified, dProcessStart, dProcessEnd, lJobStatusId, bIsOnHold, lErrorCount, lWarningCount, lMaxTryCount, bIsxjcf, IsGenerateTemplate, JobPriority, ProfileTemplateId, [User].lUserId, [User].tUserName FROM dbo.tbl_JobInfo JOIN dbo.tbl_User as [User] on tbl_JobInfo.lUserId = [User].lUserId ");

                // WHERE is written only when at least one condition follows; the same null checks
                // decide the AND connectors below, so all of them must change together.
                if (userName != null || searchFilter.FileName != null || searchFilter.TemplateName != null)
                {
                    innerQueryBuilder.Append(" WHERE ");
                }

                if (userName != null)
                {
                    // Apostrophes are doubled so the name stays inside the literal, e.g. O'Neil
                    // becomes O''Neil.
                    innerQueryBuilder.Append(" [User].tUserName = '" + userName.Replace("'", "''") + "'");
                    if (searchFilter.FileName != null || searchFilter.TemplateName != null)
                    {
                        innerQueryBuilder.Append(" AND");
                    }
                }

                // hitStart records that an opening parenthesis was written, so the matching
                // closing parenthesis is appended after the file and template conditions.
                bool hitStart = false;
                if (searchFilter.FileName != null || searchFilter.TemplateName != null)
                {
                    hitStart = true;
                    innerQueryBuilder.Append(" ( ");
                }

                if (searchFilter.FileName != null)
                {
                    string escapeChar = string.Empty;
                    // escapeChar comes back empty when the name holds none of %, _ or [, and then
                    // the LIKE is written without an ESCAPE clause.
                    string searchContainer = EscapeWildCharacters(searchFilter.FileName, out escapeChar);

                    if (string.IsNullOrEmpty(escapeChar))
                    {
                        // A job matches when the text occurs anywhere in either the container name
                        // or the container path; the N prefix makes the literal Unicode.
                        innerQueryBuilder.Append(" ( tContainerName LIKE N'%" + searchContainer + "%' OR tContainerPath LIKE N'%" + searchContainer + "%' )");
                    }
                    else
                    {
                        innerQueryBuilder.Append(" ( tContainerName LIKE N'%" + searchContainer + "%' ESCAPE '" + escapeChar + "' OR tContainerPath LIKE N'%" + searchContainer + "%' ESCAPE '" + escapeChar + "' )");
                    }

                }

                if (searchFilter.TemplateName != null)
                {
                    // AND is written only when a file-name condition precedes it, so both filters
                    // must hold when both are given.
                    if (searchFilter.FileName != null)
                    {
                        innerQueryBuilder.Append(" AND");
                    }

                    string escapeChar = string.Empty;
                    string searchString = EscapeWildCharacters(searchFilter.TemplateName, out escapeChar);

                    if (string.IsNullOrEmpty(escapeChar))
                    {
                        // The template text is matched against both profile template names and
                        // classic template names through subqueries, so a job passes if either of
                        // its template ids points to a matching name.
                        innerQueryBuilder.Append(" ( ProfileTemplateId IN (SELECT Id FROM dbo.tbl_ProfileTemplate WHERE Name LIKE N'%" + searchString + "%') OR lTemplateId IN (SELECT lTemplateId FROM dbo.tbl_Template WHERE tTemplateName LIKE N'%" + searchString + "%') )");
                    }
                    else
                    {
                        innerQueryBuilder.Append(" ( ProfileTemplateId IN (SELECT Id FROM dbo.tbl_ProfileTemplate WHERE Name LIKE N'%" + searchString + "%'  ESCAPE '" + escapeChar + "' ) OR lTemplateId IN (SELECT lTemplateId FROM dbo.tbl_Template WHERE tTemplateName LIKE N'%" + searchString + "%'  ESCAPE '" + escapeChar + "' ) )");
                    }
                }
                if (hitStart)
                {
                    innerQueryBuilder.Append(" ) ");
                }

                // The count form leaves out ORDER BY and OFFSET, because SQL Server rejects ORDER
                // BY in a derived table without OFFSET or TOP, and the count must cover every
                // match rather than one page.
                if (isCountOnly)
                {
                    innerQueryBuilder.Append(" ) AS [JobInfo]");
                }
                else
                {
                    // A caller's OrderBy is used only when it consists solely of word characters,
                    // dots, brackets, commas and spaces; "lJobId DESC" passes, while "lJobId-1"
                    // fails on the hyphen and falls back to the default order.
                    if (searchFilter.OrderBy != null && Regex.IsMatch(searchFilter.OrderBy, @"^[\w\.\[\], ]+$"))
                    {
                        // OFFSET/FETCH does the paging: with offSetIndex 40 and noOfRows 20, rows
                        // 41 to 60 of the chosen order come back.
                        innerQueryBuilder.Append(" order by " + searchFilter.OrderBy + " OFFSET " + offSetIndex + " ROWS FETCH NEXT " + noOfRows + " ROWS ONLY ) AS [JobInfo]");
                    }
                    else
                    {
                        // The default order is lowest JobPriority first, then the highest job id
                        // first within the same priority.
                        innerQueryBuilder.Append(" order by tbl_JobInfo.JobPriority ASC, tbl_JobInfo.lJobId DESC OFFSET " + offSetIndex + " ROWS FETCH NEXT " + noOfRows + " ROWS ONLY ) AS [JobInfo]");
                    }
                }

                // The outer query wraps the derived table; in count mode it yields a single
                // AvailableRowCount column.
                StringBuilder queryBuilder = new StringBuilder();
                if (isCountOnly)
                {
                    queryBuilder.Append(" SELECT COUNT(*) as AvailableRowCount FROM ");
                }
                else
                {
                    queryBuilder.Append(" SELECT [JobInfo].lJobId, [JobInfo].tJobCode, [JobInfo].lTemplateId, [JobInfo].lUserId, [JobInfo].tContainerPath, [JobInfo].tContainerName, [JobInfo].tReportFolder, [JobInfo].lSortOrder, [JobInfo].dJobAdded,[JobInfo].dLastModified, [JobInfo].dProcessStart, [JobInfo].dProcessEnd, [JobInfo].lJobStatusId, [JobInfo].bIsOnHold, [JobInfo].lErrorCount, [JobInfo].lWarningCount, [JobInfo].lMaxTryCount, [JobInfo].bIsxjcf, [JobInfo].IsGenerateTemplate, [JobInfo].JobPriority, [JobInfo].ProfileTemplateId, [JobInfo].tUserName, [Template].tTemplateName, [Template].bIsActive, [Template].isSmart, [Template].tStartTimeCode, [Template].tEndTimeCode, [ProfileTemplate].Name as pTemplateName, [ProfileTemplate].bIsActive FROM ");
                }
                queryBuilder.Append(innerQueryBuilder.ToString());
                // LEFT OUTER JOINs keep jobs whose template or profile template id has no matching
                // row; those template columns then come back null.
                queryBuilder.Append(" LEFT OUTER JOIN dbo.tbl_Template AS [Template] ON [JobInfo].lTemplateId = [Template].lTemplateId LEFT OUTER JOIN dbo.tbl_ProfileTemplate AS [ProfileTemplate] ON [JobInfo].ProfileTemplateId = [ProfileTemplate].Id");
                query = queryBuilder.ToString();

                // The full query text is written to the event log on every successful build.
                EventLogger.WriteToEventLog("Search query details : " + query, "Master Controller", 
                    EventLogEntryType.Information, Resource.EventViewerFolder);
            }
            catch (Exception exception)
            {
                EventLogger.WriteToEventLog("Exception while creating search query" + exception.ToString(), "Master Controller",
                   EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return query;
        }

        /// <summary>
        /// Escapes apostrophes and LIKE wildcard characters in a search value.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private string EscapeWildCharacters(string name, out string escapeChar)
        {
            // An empty escapeChar on return tells the caller that no ESCAPE clause is needed.
            escapeChar = string.Empty;

            string processedStr = name;
            string apostrophe = "'";

            // These are the characters with pattern meaning in SQL Server LIKE; they are looked
            // for in the original name, not in the processed one.
            string[] wildChars = {"%", "_", "[" };
            bool wildCharFound = false;
            foreach (string wildChar in wildChars)
            {
                if (name.Contains(wildChar))
                {
                    wildCharFound = true;
                    // '|' becomes the escape character as soon as any one wildcard is found, and
                    // the search stops there.
                    escapeChar = "|";
                    break;
                }
            }

            if (processedStr.Contains(apostrophe))
            {
                // Apostrophes are doubled for every value, whether or not it holds wildcards.
                processedStr = processedStr.Replace(apostrophe, apostrophe + apostrophe);
            }

            if (wildCharFound)
            {
                // Existing '|' characters are doubled before the wildcards are prefixed, so the
                // prefixes added next are not doubled themselves: "a|b_c" becomes "a||b_c" and
                // then "a||b|_c"; in the reverse order it would end as "a||b||_c".
                if (processedStr.Contains(escapeChar))
                {
                    processedStr = processedStr.Replace(escapeChar, escapeChar + escapeChar);
                }
                foreach (string wildChar in wildChars)
                {
                    if (processedStr.Contains(wildChar))
                    {
                        // Every occurrence of each wildcard gets the escape prefix; ']' is left
                        // alone because only '[' opens a character set.
                        processedStr = processedStr.Replace(wildChar, escapeChar + wildChar);
                    }
                }
            }
                        
            return processedStr;
        }

        /// <summary>
        /// Fetches the jobs with one status and maps the data set to contracts; the catch only
        /// rethrows, so exceptions reach the caller with their original stack.
        /// </summary>
        public List<JobContract> GetJobsByJobStatusId(int jobStatusId)
        {
            List<JobContract> objCollection;
            try
            {
                DataSet dsResult = JobProcess.Instance.GetJobsByJobStatusId(jobStatusId);
                objCollection = GetJobCollection(dsResult);
            }
            catch
            {
                throw;
            }
            return objCollection;
        }

        /// <summary>
        /// Wraps FillJobCollection so callers get a new list filled from the data set.
        /// </summary>
        private List<JobContract> GetJobCollection(DataSet dsResult)
        {
            var objCollection = new List<JobContract>();
            FillJobCollection(objCollection, dsResult);
            return objCollection;
        }

        /// <summary>
        /// To retrieve jobs with job status id, page number and page size.
        /// </summary>
        /// <param name="jobStatusId">JobStatusId.</param>
        /// <param name="pageNum">Current retrival count from database.</param>
        /// <param name="pageSize">Required rows count.</param>
        /// <returns>Job collection.</returns>
        public List<JobContract> GetOlderJobs(int jobStatusId, int pageNum, int pageSize)
        {
            // The status and paging values go to the data layer unchanged; the rows it returns are
            // mapped through FillJobCollection.
            var objCollection = new List<JobContract>();
            try
            {
                DataSet dsResult = JobProcess.Instance.GetOlderJobs(jobStatusId, pageNum, pageSize);
                FillJobCollection(objCollection, dsResult);
            }
            catch
            {
                throw;
            }
            return objCollection;
        }

        /// <summary>
        /// totalRecords is a ref value, so the caller's value stays unchanged when the second
        /// result table is missing or empty.
        /// </summary>
        public List<JobContract> GetAllCompletedJobs(long currentPage, long pageSize, long jobStatusId, ref long totalRecords)
        {
            var objCollection = new List<JobContract>();
            try
            {
                DataSet dsResult = JobProcess.Instance.GetAllCompletedJobs(currentPage, pageSize, jobStatusId);
                FillJobCollection(objCollection, dsResult);

                // The second result table, when present, carries the total job count in the
                // TotalJobs column of its first row; a non-numeric value makes long.Parse throw,
                // and the exception is rethrown.
                if (dsResult != null && dsResult.Tables.Count > 1 && dsResult.Tables[1].Rows.Count > 0)
                {
                    totalRecords = long.Parse(dsResult.Tables[1].Rows[0]["TotalJobs"].ToString());
                }
            }
            catch
            {
                throw;
            }
            return objCollection;
        }

        /// <summary>
        /// With the common-folder setting, the key file is the media path plus ".key". Otherwise it
        /// sits in the configured key location under the media file's name. For example,
        /// "/in/clip.mxf" with key location "/keys" becomes "/keys/clip.mxf.key".
        /// </summary>
        public string GetJobAESKey(string mediaName)
        {
            bool isCommonFolder = true;
            string decryptionKeyLocation = CommonLogic.Instance.GetDecryptionKeyLocation(out isCommonFolder);
            string keyFile = mediaName;
            if (!isCommonFolder)
            {
                keyFile = SimpleFileWrapper.PathCombine(decryptionKeyLocation, SimpleFileWrapper.GetName(mediaName));
            }
            keyFile = keyFile + ".key";
            string jobAESKey = string.Empty;
            try
            {
                using (Stream fileStream = SimpleFileWrapper.GetStream(keyFile))
                {
                    BinaryReader br = new BinaryReader(fileStream);
                    // The whole file is read as raw bytes and returned as Base64; the length is
                    // cast to int, so the key file is read in one call.
                    jobAESKey = Convert.ToBase64String(br.ReadBytes((int)fileStream.Length));
                }
            }
            catch (Exception e)
            {
                EventLogger.WriteToEventLog("Try job key " + PathExtensions.GetPathWithoutCredentials(keyFile) + " FAILED:>" + e.Message, "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
                // Any failure to open or read the key gives an empty string, and the logged path
                // has its credentials stripped.
                jobAESKey = string.Empty;
            }
            return jobAESKey;
        }

        /// <summary>
        /// GetContainerStreams list from container.
        /// </summary>
        /// <param name="filePath">Path of the file.</param>
        /// <returns>Stream collection.</returns>
        public List<StreamContract> GetContainerStreams(string filePath)
        {
            // Convenience overload that passes no IMF database XML path.
            return GetContainerStreams(filePath, (string)null);
        }


        public List<StreamContract> GetContainerStreams(string filePath, string imfDatabaseXmlFilePath)
        {
            List<StreamContract> lstStreamContract = new List<StreamContract>();


            try
            {
                
                // Defaults of signature version V4 and no session token are used unless a stored
                // S3 credential entry below supplies other values.
                string signatureVersion = "V4";
                string sessionTokens = "";
                if (PathExtensions.IsHttp(filePath))
                {
                    try
                    {
                        // For HTTP paths that need credentials and are not presigned, keys from
                        // the instance's IAM role are put into the URL as "key:secret@". If no
                        // role metadata comes back, the keys stay empty and only ":@" is inserted.
                        if (IsFileNeedsCredentials(filePath) && !PathExtensions.IsPresignedUrl(filePath))
                        {
                            string accessKey = "";
                            string secretAccessKey = "";
                            // Check for EC2 IAM role settings
                            Amazon.Util.IAMSecurityCredentialMetadata iamSecurityMetadata = S3.getS3CredentialsFromIAMRole();
                            if (iamSecurityMetadata != null)
                            {
                                accessKey = iamSecurityMetadata.AccessKeyId;
                                secretAccessKey = iamSecurityMetadata.SecretAccessKey;
                                sessionTokens = iamSecurityMetadata.Token;
                            }

                            string prefix = "";

                            int index = filePath.IndexOf("//");
                            if (index != -1)
                            {
                                prefix = filePath.Substring(0, index);
                            }

                            if (!string.IsNullOrEmpty(prefix))
                            {
                                prefix = prefix.ToLower();
                            }
                            filePath = filePath.Substring(0, prefix.Length + 2) + accessKey + ":" + secretAccessKey + "@" + filePath.Substring(prefix.Length + 2);
                        }
                        else
                        {
                            // Otherwise the stored S3 credentials are searched for the first entry
                            // whose bucket name occurs in the path and whose endpoint URL begins
                            // it; that entry supplies the signature version and session token.
                            string filePathWthoutCred = PathExtensions.GetPathWithoutCredentials(filePath);
                            S3FilePathCredentialContract s3FilePathCredential = 
                                GetS3FilePathCredentials().Where(x => filePathWthoutCred.Contains(x.BucketName) && filePathWthoutCred.StartsWith(x.EndpointUrl)).FirstOrDefault();

                            if(s3FilePathCredential != null)
                            {
                                signatureVersion = s3FilePathCredential.SignatureVersion;
                                sessionTokens = s3FilePathCredential.SessionTokens;
                            }
                        }

                    }
                    catch (Exception)
                    { }
                }
                string encryptionKey = string.Empty;
                // The decryption key is read only when the look-for-decryption-key property is on,
                // and it is derived from the path as it stands now.
                if (CommonLogic.Instance.GetLookForDecryptionKeyProperty())
                {
                    encryptionKey = GetJobAESKey(filePath);
                }

                // Get CheckSidecarFiles property and send it to get streaminfo
                string checkSideCarFiles = CommonLogic.Instance.GetCheckSideCarFilesProperty();
                              
                string tmpCheckSideCarFiles = null;
                // Only the exact value "1" is forwarded to the loader; any other value, null
                // included, passes null.
                if (checkSideCarFiles != null && "1".Equals(checkSideCarFiles))
                {
                    tmpCheckSideCarFiles = checkSideCarFiles;
                    EventLogger.WriteToEventLog("CheckSidecarFiles property set for mediainfo : " + checkSideCarFiles, "Master Controller", EventLogEntryType.Information, Resource.EventViewerFolder);
                }
                else
                {
                    EventLogger.WriteToEventLog("CheckSidecarFiles property is not set while getting streaminfo", "Master Controller", EventLogEntryType.Information, Resource.EventViewerFolder);
                }

                string xmlStream = GetMediaInfo(encryptionKey, tmpCheckSideCarFiles, filePath, imfDatabaseXmlFilePath, signatureVersion, sessionTokens);
                

                // A null result means the loader call failed inside GetMediaInfo, where that
                // failure was logged.
                if (xmlStream == null)
                {
                    throw new Exception("Failed to get stream information for file " + PathExtensions.GetPathWithoutCredentials(filePath));
                }

                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xmlStream);
                // The loader reports failures as an ErrorCondition/error element, and its text
                // becomes the exception message.
                XmlNode errorsNode = xmlDocument.SelectSingleNode("ErrorCondition/error");
                if (errorsNode != null)
                {
                    throw new Exception(errorsNode.InnerText);
                }
                XmlNode streamsNode = xmlDocument.SelectSingleNode("StreamInfo/Streams");

                // IsTruncated and Is4KVideo are container-level flags that default to "No" when
                // missing or empty; each stream contract gets the same values.
                string isTruncated = "No";

                XmlNode isTruncatedNode = xmlDocument.SelectSingleNode("StreamInfo/IsTruncated");

                if (isTruncatedNode != null)
                {
                    isTruncated = isTruncatedNode.InnerText;
                    if (string.IsNullOrEmpty(isTruncated))
                    {
                        isTruncated = "No";
                    }
                }

                XmlNode is4KVideoNode = xmlDocument.SelectSingleNode("StreamInfo/Is4KVideo");

                string is4KVideo = "No";

                if (is4KVideoNode != null)
                {
                    is4KVideo = is4KVideoNode.InnerText;
                    if (string.IsNullOrEmpty(is4KVideo))
                    {
                        is4KVideo = "No";
                    }
                }

                if (streamsNode != null)
                {
                    // Each child of Streams yields one StreamContract, and its code comes from the
                    // Number attribute, so Number="2" gives "Stream #2".
                    foreach (System.Xml.XmlElement streamNode in streamsNode.ChildNodes)
                    {
                        StreamContract objStreamContract = new StreamContract();
                        objStreamContract.StreamCode = "Stream #" + streamNode.GetAttribute("Number");

                        // StreamName, StreamID, StreamDuration and StreamType must each exist with
                        // a text child; if one is missing, an exception is thrown and the whole
                        // call fails through the catch below.
                        var streamname = streamNode.SelectSingleNode("StreamName").ChildNodes[0].Value;
                        objStreamContract.Codec = streamname;
                        var streamid = streamNode.SelectSingleNode("StreamID").ChildNodes[0].Value;
                        objStreamContract.StreamPID = streamid;
                        var streamduration = streamNode.SelectSingleNode("StreamDuration").ChildNodes[0].Value;
                        objStreamContract.Runtime = streamduration;
                        objStreamContract.IsTruncated = isTruncated;
                        objStreamContract.Is4KVideoInStream = is4KVideo;
                        objStreamContract.StreamType = streamNode.SelectSingleNode("StreamType").ChildNodes[0].Value;

                        lstStreamContract.Add(objStreamContract);
                    }
                }

                streamsNode = null;
                xmlDocument = null;
            }
            catch (System.Exception exc)
            {
                // The catch builds one new exception whose message joins the full exception text,
                // its message and any inner message; the original exception is not attached as
                // InnerException.
                string errors = string.Empty;
                errors += exc.ToString() + Environment.NewLine;
                errors += exc.Message.ToString() + Environment.NewLine;
                if (exc.InnerException != null)
                {
                    errors += exc.InnerException.Message.ToString() + Environment.NewLine;
                }

                throw new Exception(errors);
            }
            return lstStreamContract;
        }

        /// <summary>
        /// GetContainerStreams in a seperate appdomain
        /// </summary>
        /// <param name="encryptionKey"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string GetMediaInfo(string encryptionKey, string checkSideCarFiles, string filePath, string imfDatabaseXmlFilePath, string signatureVersion, string sessionTokens)
        {
            // MediaStreams.dll is expected in the same folder as the executing assembly.
            string location = Assembly.GetExecutingAssembly().Location;
            location = Path.GetDirectoryName(location);
            location = Path.Combine(location, "MediaStreams.dll");

            AppDomainSetup domaininfo = new AppDomainSetup();
            // This assembly's folder, as the service's own domain has it on Windows (mono-service's
            // first domain has mono's folder).
            domaininfo.ApplicationBase = Path.GetDirectoryName(location);
            // With shadow copying on, the new domain loads copies of assemblies from a cache
            // instead of the files in the application folder.
            domaininfo.ShadowCopyFiles = "true";
            domaininfo.CachePath = "temp";
            domaininfo.ApplicationName = "Main";

            // A fresh domain is created for every call, using the current domain's evidence, and
            // it is unloaded after the call so that whatever the loader loaded is released.
            AppDomain domain = AppDomain.CreateDomain("MediaInfoDomain", AppDomain.CurrentDomain.Evidence, domaininfo);

            var streamInfoType = typeof(StreamInfo);
            var _runTimeType = typeof(MediaInfoLoader);
            // MediaInfoLoader is instantiated inside the new domain, and Unwrap gives a proxy cast
            // to the loader interface, so GetMediaInfoXml runs there and only strings cross the
            // boundary.
            var obj = domain.CreateInstance(_runTimeType.Assembly.FullName, _runTimeType.FullName);
            var dynamicWrapper = (MediaInfoLoaderInterface)obj.Unwrap();

            string mediaInfo = null;
            try
            {
                mediaInfo = dynamicWrapper.GetMediaInfoXml(location, streamInfoType.FullName, encryptionKey, checkSideCarFiles, filePath, imfDatabaseXmlFilePath, signatureVersion, sessionTokens);
            }
            catch (TargetInvocationException ex)
            {
                // On a TargetInvocationException the failure is logged as a warning and mediaInfo
                // stays null, which GetContainerStreams turns into an exception.
                EventLogger.WriteToEventLog("Failed to get stream info for " + PathExtensions.GetPathWithoutCredentials(filePath) + ex.StackTrace, "JobLogic", EventLogEntryType.Warning, Resource.EventViewerFolder);
            }

            try
            {
                // Unload is tried whether or not the loader call succeeded, and an
                // AppDomainUnloadedException is logged rather than thrown.
                AppDomain.Unload(domain);
            }
            catch (AppDomainUnloadedException appEx)
            {
                EventLogger.WriteToEventLog("Get stream info - failed to unload appdomain " + PathExtensions.GetPathWithoutCredentials(filePath) + appEx.StackTrace, "JobLogic", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            
            return mediaInfo;
        }

        /// <summary>
        /// Collects the containers under a path for a hot folder, descending into subdirectories.
        /// bRefFound is set to true when an .ism or .m3u8 file yields dependencies, and this method
        /// never sets it back to false.
        /// </summary>
        private List<ContainerListStructClass> GetFileAndFolderDependencies(HotFolderContract hotFolder, string path, ref bool bRefFound)
        {
            var containerList = new List<ContainerListStructClass>();
            // Nothing is collected unless the hot folder path is an existing directory or an FTP
            // location, or the path starts with "http".
            if (!(Directory.Exists(hotFolder.HotFolderPath)
                    || Ftp.IsFtp(hotFolder.HotFolderPath)
                    || path.StartsWith("http")))
            {
                return containerList;
            }
            // The path is processed when it is the hot folder root, or when both the error and
            // success paths are set and neither contains it, or when it lies under the hot folder
            // with leave-in-place or template-move set; otherwise an empty list comes back.
            if (!(hotFolder.HotFolderPath.Equals(path) ||
                (!string.IsNullOrEmpty(hotFolder.ErrorPath) && !hotFolder.ErrorPath.Contains(path) && !string.IsNullOrEmpty(hotFolder.SuccessPath) && !hotFolder.SuccessPath.Contains(path))
                || (hotFolder.LeaveFilesInPlace && path.Contains(hotFolder.HotFolderPath))
                || (hotFolder.UseTemplateMoveContainerLocation && path.Contains(hotFolder.HotFolderPath))
                ))
                    {
                return containerList;
            }
            Dictionary<string, bool> listOfFiles = new Dictionary<string, bool>();
            string watchLocation = string.Empty;
            // GetFiles fills a map of entry names to flags. At the hot folder root without
            // subfolders, only entries flagged false are taken; in every other case all entries
            // are taken.
            Instance.GetFiles(path, ref listOfFiles, ref watchLocation);

            var filesPaths = new List<string>(); 
            // A folder holding Report.xml (flagged false) that IsAuroraReport accepts is skipped
            // entirely by clearing its listing.
            if (listOfFiles.Contains(new KeyValuePair<string, bool>("Report.xml", false)) && IsAuroraReport(path))
            {
                listOfFiles.Clear();
            }
            string folderPath = path;
            var s = PathExtensions.GetDirectorySeparatorForPath(path);
            var pathSepLocation = path.LastIndexOf(s);
            // A separator is appended when the path has one but doesn't end with it, e.g.
            // "C:\in\sub" becomes "C:\in\sub\"; a path with no separator stays as it is.
            if (pathSepLocation != -1 && pathSepLocation != path.Length - 1)
            {
                folderPath = path + s;
            }

            bool isPathFtpOrHttp = false;
            if(folderPath.IsFtp() || folderPath.IsHttp())
            {
                // FTP and HTTP paths are joined by plain concatenation below, because Path.Combine
                // would use the local separator.
                isPathFtpOrHttp = true;
            }
            //Spanned Folders
            if (hotFolder.Subfolders || (hotFolder.HotFolderPath != path))
            {
                filesPaths = listOfFiles.Select(file => isPathFtpOrHttp? folderPath + file.Key : Path.Combine(folderPath, file.Key)).ToList();
            }
            else
            {
                filesPaths = listOfFiles.Where(file => file.Value == false).Select(file => isPathFtpOrHttp? folderPath + file.Key : Path.Combine(folderPath, file.Key)).ToList();
            }
          
            // The loop reads filesPaths.Count on each pass, because .vix and .pd siblings may be
            // removed from filesPaths during the loop.
            for (int iterator = 0; iterator < filesPaths.Count; iterator++)
            {
                var container = new ContainerListStructClass();
                try
                {
                    var element = filesPaths.ElementAt(iterator);
                    
                    if (SimpleFileWrapper.DirExists(element))
                    {
                        // Subdirectories are handled by a recursive call with the same hot folder
                        // and flag, and their containers are appended in order.
                        var containerListOfTheElement = this.GetFileAndFolderDependencies(hotFolder, element, ref bRefFound);
                        for (int containerListIterator = 0; containerListIterator < containerListOfTheElement.Count; containerListIterator++)
                        {
                            containerList.Add(containerListOfTheElement.ElementAt(containerListIterator));
                        }
                    }
                    else
                    {
                        string pathWithOutCredentials = PathExtensions.GetPathWithoutCredentials(element);
                        // Filters are matched against the path with its credentials stripped, and
                        // files that fail them are skipped without adding a container.
                        if (!IsFilterPassed(pathWithOutCredentials, hotFolder.IncludeFilters, hotFolder.ExcludeFilters))
                        {
                            continue;
                        }
                        List<string> dependencies = new List<string>();
                        string extn = Path.GetExtension(element).ToLower();

                        switch (extn)
                        {
                            case ".ism":
                                dependencies = this.GetISMDependencies(element);
                                // For .ism, the first returned entry becomes the container and the
                                // rest become its dependencies; an empty result adds nothing for
                                // that file.
                                if (dependencies.Count > 0)
                                {
                                    container.Container = dependencies.ElementAt(0);

                                    for (int depIterator = 1; depIterator < dependencies.Count; depIterator++)
                                    {
                                        container.Dependencies.Add(dependencies.ElementAt(depIterator));
                                    }

                                    containerList.Add(container);
                                    bRefFound = true;
                                }
                                break;
                            case ".m3u8":
                                dependencies = this.GetM3U8Dependencies(element);
                                // .m3u8 playlists follow the same rule: the first entry is the
                                // container and the rest are its dependencies.
                                if (dependencies.Count > 0)
                                {
                                    container.Container = dependencies.ElementAt(0);

                                    for (int depIterator = 1; depIterator < dependencies.Count; depIterator++)
                                    {
                                        container.Dependencies.Add(dependencies.ElementAt(depIterator));
                                    }

                                    containerList.Add(container);
                                    bRefFound = true;
                                }
                                break;
                            default:
                                string mediaInfoFile = element;
                                var dir = Path.GetDirectoryName(mediaInfoFile);
                                var file = Path.GetFileName(mediaInfoFile);
                                // An extensionless file whose "<name>.pd" sibling is in the same
                                // listing counts as a PD mezzanine.
                                bool isPdMezz = "" == extn
                                     && null != filesPaths.Find(x => x == mediaInfoFile + ".pd");
                                if (IXMEBEX.Aurora.Shared.Ftp.IsFtp(element))
                                {
                                    container.Container = mediaInfoFile;
                                }
                                else if (element.StartsWith("http") || element.StartsWith("https"))
                                {
                                    container.Container = mediaInfoFile;
                                }
                                else
                                {
                                    // A local path is rebuilt as directory, platform separator and
                                    // file name; a bare file name with an empty directory is used
                                    // as it stands.
                                    if (dir.Length > 0)
                                    {
                                        mediaInfoFile = dir + Path.DirectorySeparatorChar + file;
                                        container.Container = mediaInfoFile;
                                    }
                                    else
                                    {
                                        container.Container = mediaInfoFile;
                                    }
                                }
                                // For a PD mezzanine, its .vix and .pd siblings are dropped: each
                                // is removed from containerList if already added, or otherwise
                                // from filesPaths so the loop won't visit it.
                                if (isPdMezz)
                                {
                                    var VixFilePath = from contList in containerList
                                                      where contList.Container == mediaInfoFile + ".vix"
                                                      select contList;
                                    if (VixFilePath.Count() != 0)
                                    {
                                        containerList.Remove(VixFilePath.ElementAt(0));
                                    }
                                    else
                                    {
                                        filesPaths.Remove(element + ".vix");
                                    }
                                    var PdFilePath = from contList in containerList
                                                     where contList.Container == mediaInfoFile + ".pd"
                                                     select contList;
                                    if (PdFilePath.Count() != 0)
                                    {
                                        containerList.Remove(PdFilePath.ElementAt(0));
                                    }
                                    else
                                    {
                                        filesPaths.Remove(element + ".pd");
                                    }
                                }
                                containerList.Add(container);
                                break;
                        }
                        try
                        {
                            dependencies.Clear();
                        }
                        catch (Exception e)
                        {
                            dependencies = null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error on one entry is logged and the loop moves to the next entry, so
                    // that entry adds no container.
                    EventLogger.WriteToEventLog("Joblogic - Exception in GetFileAndFolderDependencies " + ex.Message, "Master Controller",
                        EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }


            return containerList;
        }

        /// <summary>
        /// A path passes when the include regex, if not blank, matches and the exclude regex, if
        /// not blank, doesn't. An invalid include pattern fails the path, and an invalid exclude
        /// pattern fails it too. A null or blank path is never tested, so it passes. With include
        /// "\.mxf$" and exclude "proxy", "/a/clip.mxf" passes and "/a/clip_proxy.mxf" fails.
        /// </summary>
        private bool IsFilterPassed(string filePath, string includeFilter, string excludeFilter)
        {
            bool returnValue = false;
            bool matchIncludeFilter = true;
            if (includeFilter != null && includeFilter.Trim().Length > 0)
            {
                if (filePath != null && filePath.Trim().Length > 0)
                {
                    try
                    {
                        matchIncludeFilter = Regex.IsMatch(filePath, includeFilter);
                    }
                    catch (Exception e)
                    {
                        matchIncludeFilter = false;
                    }
                }
            }

            bool matchExcludeFilter = false;
            if (excludeFilter != null && excludeFilter.Trim().Length > 0)
            {
                if (filePath != null && filePath.Trim().Length > 0)
                {
                    try
                    {
                        matchExcludeFilter = Regex.IsMatch(filePath, excludeFilter);
                    }
                    catch (Exception e)
                    {
                        matchExcludeFilter = true;
                    }
                }
            }
            returnValue = (matchIncludeFilter && !matchExcludeFilter) ? true : false;
            return returnValue;

        }

        /// <summary>
        /// Same check as the three-argument overload, except that ignoreFileIfIncludeIsEmpty makes
        /// a null or empty include filter reject the path. A whitespace-only include filter still
        /// lets the path pass, because it fails both the trimmed-length test and IsNullOrEmpty.
        /// </summary>
        private bool IsFilterPassed(string filePath, string includeFilter, string excludeFilter, bool ignoreFileIfIncludeIsEmpty)
        {
            bool returnValue = false;
            bool matchIncludeFilter = true;
            if (includeFilter != null && includeFilter.Trim().Length > 0)
            {
                if (filePath != null && filePath.Trim().Length > 0)
                {
                    try
                    {
                        matchIncludeFilter = Regex.IsMatch(filePath, includeFilter);
                    }
                    catch (Exception e)
                    {
                        matchIncludeFilter = false;
                    }
                }
            }
            else if (string.IsNullOrEmpty(includeFilter))
            {
                if (ignoreFileIfIncludeIsEmpty)
                {
                    matchIncludeFilter = false;
                }
            }

            bool matchExcludeFilter = false;
            if (excludeFilter != null && excludeFilter.Trim().Length > 0)
            {
                if (filePath != null && filePath.Trim().Length > 0)
                {
                    try
                    {
                        matchExcludeFilter = Regex.IsMatch(filePath, excludeFilter);
                    }
                    catch (Exception e)
                    {
                        matchExcludeFilter = true;
                    }
                }
            }
            returnValue = (matchIncludeFilter && !matchExcludeFilter) ? true : false;
            return returnValue;

        }
    }
}
