/*
 * Loads hot-folder configuration rows from the job data layer into HotFolderContract objects, and
 * passes hot-folder item, time-code, SMTP and job-folder calls through to JobProcess. FTP and HTTP
 * paths get credentials added when IsFileNeedsCredentials asks for them. GetHotFolders builds
 * contracts for all rows returned and skips any row that fails to convert, while GetHotFolder
 * looks one folder up by name: first with any user:password part stripped from a remote URL, then
 * with the name as given. Scheduled cleanup reads the old jobs, optionally copies their report
 * folders into a temporary folder and zips it, deletes the jobs from the database, and only then
 * removes their report folders and related entries. SMTP passwords read back from the database are
 * decrypted with a TripleDES key derived from an MD5 hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Security.Cryptography;
using System.Text;

using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;

using IXMEBEX.Aurora.MasterController.Data;
using IXMEBEX.Aurora.MasterController.Data.JobProvider;

using IXMEBEX.Aurora.MasterController.Business.DataContracts;

using ZipFile = Ionic.Zip.ZipFile;


using System.Xml;
using System.Configuration;
using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.MasterController.Business.ReportWorker;

namespace IXMEBEX.Aurora.MasterController.Business.JobWorker
{
    public partial class JobLogic
    {
        public List<HotFolderContract> GetHotFolders()
        {
            // Starts empty and is returned as is when the query fails or yields no rows, so
            // callers get an empty list rather than null.
            List<HotFolderContract> hotFolderContracts = new List<HotFolderContract>();
            DataSet ds = null;

            // A data-layer exception is logged and leaves ds null, which the check below turns
            // into an empty result instead of a throw.
            try
            {
                ds = JobProcess.Instance.GetHotFolders();
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("GetHotFolders error:> " + ex.Message, "JobLogic", EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return hotFolderContracts;
            }

            // Each row is converted inside its own try block. A row that throws, for example on a
            // non-numeric id or a NULL cascaded value, is logged with its zero-based index and
            // left out, while later rows are still added.
            for (int iter = 0; iter < ds.Tables[0].Rows.Count; iter++)
            {
                //There were instances where some problem during reading hot folders caused the reading the hot folders to fail completely
                //Even if a single hot folder processing fails the rest of the hot folders were not processed.
                //This avoids failure of the reading all folder processing if single folder processing fails
                try
                {
                    DataRow dr = ds.Tables[0].Rows[iter];
                    HotFolderContract hotFolderContract = new HotFolderContract();

                    string hotFolderName = dr["hotFolderName"].ToString();
                    if (CommonUtility.checkStringValue(hotFolderName))
                    {
                        string scheme = hotFolderName;
                        if (scheme.StartsWith("ftp://"))
                        {
                            if (IsFileNeedsCredentials(hotFolderName))
                                hotFolderName = GetPathWithCredentials(hotFolderName);
                        }
                        if (scheme.IsHttp())
                        {
                            if (IsFileNeedsCredentials(hotFolderName))
                                hotFolderName = GetS3PathWithCredential(hotFolderName);
                        }
                        hotFolderContract.HotFolderPath = hotFolderName;
                    }

                    // templateId stays declared outside the column block because the
                    // useTemplateLocation step below needs it; it remains null when the column is
                    // DBNull.
                    string templateId = null;
                    if (!DBNull.Value.Equals(dr["TemplateId"]))
                    {
                        templateId = dr["TemplateId"].ToString();

                        if (CommonUtility.checkStringValue(templateId))
                        {
                            hotFolderContract.TemplateId = Convert.ToInt64(templateId);
                        }
                    }

                    if (!DBNull.Value.Equals(dr["tTemplateName"]))
                    {
                        string tempName = dr["tTemplateName"].ToString();

                        if (CommonUtility.checkStringValue(tempName))
                        {
                            hotFolderContract.TemplateName = tempName;
                        }
                    }

                    // An empty id leaves Id at the contract's default instead of failing the row.
                    string hotFolderId = dr["id"].ToString();
                    if (CommonUtility.checkStringValue(hotFolderId))
                    {
                        hotFolderContract.Id = Convert.ToInt64(hotFolderId);
                    }

                    string successPath = dr["SuccessPath"].ToString();
                    if (CommonUtility.checkStringValue(successPath))
                    {
                        string scheme = successPath;
                        if (scheme.StartsWith("ftp://"))
                        {
                            if (IsFileNeedsCredentials(successPath))
                                successPath = GetPathWithCredentials(successPath);
                        }

                        if (scheme.StartsWith("http://") || scheme.StartsWith("https://"))
                        {
                            if (IsFileNeedsCredentials(successPath))
                                successPath = GetS3PathWithCredential(successPath);
                        }

                        hotFolderContract.SuccessPath = successPath;
                    }

                    string errorPath = dr["ErrorPath"].ToString();
                    if (CommonUtility.checkStringValue(errorPath))
                    {
                        string scheme = errorPath;
                        if (scheme.StartsWith("ftp://"))
                        {
                            if (IsFileNeedsCredentials(errorPath))
                                errorPath = GetPathWithCredentials(errorPath);
                        }
                        if (scheme.StartsWith("http://") || scheme.StartsWith("https://"))
                        {
                            if (IsFileNeedsCredentials(errorPath))
                                errorPath = GetS3PathWithCredential(errorPath);
                        }
                        hotFolderContract.ErrorPath = errorPath;
                    }

                    // UserName and UserPass are copied as stored; blank values are skipped and
                    // leave the contract properties at their defaults.
                    string userName = dr["UserName"].ToString();
                    if (CommonUtility.checkStringValue(userName))
                    {
                        hotFolderContract.UserName = userName;
                    }

                    string userPass = dr["UserPass"].ToString();
                    if (CommonUtility.checkStringValue(userPass))
                    {
                        hotFolderContract.UserPass = userPass;
                    }

                    // These three columns are converted without a DBNull check. A NULL in any of
                    // them makes the conversion throw, and the catch below then skips the whole
                    // row.
                    hotFolderContract.Cascaded = Convert.ToInt32(dr["cascaded"]);
                    hotFolderContract.Subfolders = Convert.ToBoolean(dr["subfolders"]);
                    hotFolderContract.SortMode = Convert.ToInt32(dr["sortMode"].ToString());

                    // A NULL priority becomes 9, the low-priority value; a non-null but blank
                    // value leaves Priority at the contract default instead.
                    if (!DBNull.Value.Equals(dr["priority"]))
                    {
                        string priority = dr["priority"].ToString();
                        if (CommonUtility.checkStringValue(priority))
                        {
                            hotFolderContract.Priority = Convert.ToInt32(priority);
                        }
                    }
                    else
                    {
                        hotFolderContract.Priority = 9; // Low priority
                    }

                    // When useTemplateLocation is true and a template id was read, the template's
                    // default move paths from TemplateProcess overwrite the success and error
                    // paths set above. Each one is replaced only where the returned string is
                    // non-empty; an empty returned error path keeps the row's ErrorPath. The
                    // regular TemplateId is used here because the smart-template override comes
                    // later.
                    if (!DBNull.Value.Equals(dr["useTemplateLocation"]))
                    {
                        hotFolderContract.UseTemplateMoveContainerLocation = Convert.ToBoolean(dr["useTemplateLocation"].ToString());
                        if (hotFolderContract.UseTemplateMoveContainerLocation)
                        {
                            if (templateId != null)
                            {
                                // The out arguments reuse the successPath and errorPath locals, so
                                // the row values are discarded after this call. The template paths
                                // are stored without the credential step.
                                TemplateProcess.Instance.GetTemplateDefaultMovePaths(Convert.ToInt32(templateId), out successPath, out errorPath);

                                if (successPath.Length > 0)
                                {
                                    hotFolderContract.SuccessPath = successPath;
                                }
                                if (errorPath.Length > 0)
                                {
                                    hotFolderContract.ErrorPath = errorPath;
                                }
                            }
                        }
                    }

                    // Set to false first so that a NULL or blank column still yields an explicit
                    // false.
                    hotFolderContract.LeaveFilesInPlace = false;
                    if (!DBNull.Value.Equals(dr["LeaveFilesInPlace"]))
                    {
                        string leaveFilesInPlace = dr["LeaveFilesInPlace"].ToString();
                        if (CommonUtility.checkStringValue(leaveFilesInPlace))
                        {
                            hotFolderContract.LeaveFilesInPlace = Convert.ToBoolean(leaveFilesInPlace);
                        }
                    }

                    // A smart template id is stored negated by prefixing a minus sign, so
                    // SmartTemplateId 12 becomes TemplateId -12. It replaces any TemplateId read
                    // above, and SmartTemplateName likewise replaces TemplateName.
                    if (!DBNull.Value.Equals(dr["SmartTemplateId"]))
                    {
                        string smartTemplateId = dr["SmartTemplateId"].ToString();
                        if (CommonUtility.checkStringValue(smartTemplateId))
                        {
                            smartTemplateId = "-" + smartTemplateId;
                            hotFolderContract.TemplateId = Convert.ToInt64(smartTemplateId);
                        }
                    }

                    if (!DBNull.Value.Equals(dr["SmartTemplateName"]))
                    {
                        string strSmartTemplateName = dr["SmartTemplateName"].ToString();
                        if (CommonUtility.checkStringValue(strSmartTemplateName))
                        {
                            hotFolderContract.TemplateName = strSmartTemplateName;
                        }
                    }

                    // ForeignKeyApplied is set only when the column is non-NULL; otherwise the
                    // contract default stays.
                    if (!DBNull.Value.Equals(dr["ForeignKeyApplied"]))
                    {
                        hotFolderContract.ForeignKeyApplied = Convert.ToBoolean(dr["ForeignKeyApplied"]);
                    }

                    // Include and exclude filter strings are copied through unparsed; blank ones
                    // leave the properties unset.
                    if (!DBNull.Value.Equals(dr["IncludeFilters"]))
                    {
                        string strIncludeFilters = dr["IncludeFilters"].ToString();
                        if (CommonUtility.checkStringValue(strIncludeFilters))
                        {
                            hotFolderContract.IncludeFilters = strIncludeFilters;
                        }
                    }

                    if (!DBNull.Value.Equals(dr["ExcludeFilters"]))
                    {
                        string strExcludeFilters = dr["ExcludeFilters"].ToString();
                        if (CommonUtility.checkStringValue(strExcludeFilters))
                        {
                            hotFolderContract.ExcludeFilters = strExcludeFilters;
                        }
                    }

                    // Defaults to false, like LeaveFilesInPlace, so NULL or blank stored values
                    // give an explicit false.
                    hotFolderContract.MoveSidecarFiles = false;
                    if (!DBNull.Value.Equals(dr["MoveSidecarFiles"]))
                    {
                        string strMoveSidecarFiles = dr["MoveSidecarFiles"].ToString();
                        if (CommonUtility.checkStringValue(strMoveSidecarFiles))
                        {
                            hotFolderContract.MoveSidecarFiles = Convert.ToBoolean(strMoveSidecarFiles);
                        }
                    }

                    hotFolderContracts.Add(hotFolderContract);
                }
                catch (Exception ex)
                {
                    EventLogger.WriteToEventLog("GetHotFolders. error processing HF number " + iter.ToString() + ":> " + ex.Message, "JobLogic", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }

            return hotFolderContracts;
        }

        /// <summary>
        /// Looks one hot folder up by name and converts its first row into a contract, or returns
        /// null when neither lookup finds a row. It reads the lTemplateId column rather than
        /// TemplateId, and does not read UserPass, subfolders or sortMode. It only records
        /// useTemplateLocation without fetching template paths, and leaves Priority untouched when
        /// the column is NULL.
        /// </summary>
        public static HotFolderContract GetHotFolder(string hotFolderName)
        {
            HotFolderContract hotFolderContract = null;
            DataSet hotFolderDataSet = null;
            string tempHotFolderName = hotFolderName;
            // Only remote names are rewritten, and only when IsFileNeedsCredentials says the name
            // needs no added credentials, so a name carrying inline credentials is first tried
            // without them.
            if (tempHotFolderName.IsHttp() || tempHotFolderName.IsFtp())
            {
                bool needsCredential = JobLogic.Instance.IsFileNeedsCredentials(hotFolderName);
                //For the new folders if user does not enter the username pass in URL itself for s3 or ftp
                //We assume that all new S3/ftp addresses are added to the DB without username and password
                if (!needsCredential)
                {
                    try
                    {
                        //Remove username and password from the existing folder name
                        //As all new s3 and ftp adresses are added to db with no username and password
                        int ind = tempHotFolderName.IndexOf("//");
                        string scheme = tempHotFolderName.Substring(0, ind + 2);
                        string strWithOutScheme = tempHotFolderName.Substring(ind + 2);
                        int lastAtInd = strWithOutScheme.IndexOf("@");
                        string mayBeUserNamePass = strWithOutScheme.Substring(0, lastAtInd);
                        int mayBeUserNamePassCol = mayBeUserNamePass.IndexOf(":");
                        if (mayBeUserNamePassCol != -1
                            && lastAtInd != -1)
                        {
                            tempHotFolderName = scheme + strWithOutScheme.Substring(lastAtInd + 1);
                        }
                    }
                    catch (Exception)
                    {
                        //String reorganization failed.
                        //use old string without any change
                    }
                }
            }
            // The data layer is queried with the possibly stripped name first.
            hotFolderDataSet = JobProcess.Instance.GetHotFolder(tempHotFolderName);

            //For backword compatibility try with the name provided also
            if (((tempHotFolderName.IsHttp() || tempHotFolderName.IsFtp()) && hotFolderDataSet == null)
                || (hotFolderDataSet == null || hotFolderDataSet.Tables.Count < 1
                || hotFolderDataSet.Tables[0].Rows.Count < 1))
            {
                // The retry with the name exactly as passed runs whenever the first query returned
                // null, no tables or no rows. When tempHotFolderName was left unchanged, this
                // repeats the same query.
                hotFolderDataSet = JobProcess.Instance.GetHotFolder(hotFolderName);
            }

            // Only the first row is used if several match.
            if (hotFolderDataSet != null && hotFolderDataSet.Tables.Count > 0 && hotFolderDataSet.Tables[0].Rows.Count >= 1)
            {
                DataRow dr = hotFolderDataSet.Tables[0].Rows[0];
                hotFolderContract = new HotFolderContract();

                // Same credential handling as in GetHotFolders, reached through JobLogic.Instance
                // because this method is static.
                string hotFolderPath = dr["hotFolderName"].ToString();
                if (CommonUtility.checkStringValue(hotFolderPath))
                {
                    string scheme = hotFolderPath;
                    if (scheme.StartsWith("ftp://"))
                    {
                        if (JobLogic.Instance.IsFileNeedsCredentials(hotFolderPath))
                            hotFolderPath = JobLogic.Instance.GetPathWithCredentials(hotFolderPath);
                    }

                    if (scheme.StartsWith("http://") || scheme.StartsWith("https://"))
                    {
                        if (JobLogic.Instance.IsFileNeedsCredentials(hotFolderPath))
                            hotFolderPath = JobLogic.Instance.GetS3PathWithCredential(hotFolderPath);
                    }

                    hotFolderContract.HotFolderPath = hotFolderPath;
                }
                if (!DBNull.Value.Equals(dr["lTemplateId"]))
                {
                    string templateId = dr["lTemplateId"].ToString();

                    if (CommonUtility.checkStringValue(templateId))
                    {
                        hotFolderContract.TemplateId = Convert.ToInt64(templateId);
                    }
                }

                if (!DBNull.Value.Equals(dr["tTemplateName"]))
                {
                    string tempName = dr["tTemplateName"].ToString();
                    if (CommonUtility.checkStringValue(tempName))
                    {
                        hotFolderContract.TemplateName = tempName;
                    }
                }

                // An empty id leaves Id at its default.
                string microsoftHotFolderId = dr["id"].ToString();
                if (CommonUtility.checkStringValue(microsoftHotFolderId))
                {
                    hotFolderContract.Id = Convert.ToInt64(microsoftHotFolderId);
                }

                string successPath = dr["SuccessPath"].ToString();
                if (CommonUtility.checkStringValue(successPath))
                {
                    string scheme = successPath;
                    if (scheme.StartsWith("ftp://"))
                    {
                        if (JobLogic.Instance.IsFileNeedsCredentials(successPath))
                            successPath = JobLogic.Instance.GetPathWithCredentials(successPath);
                    }

                    if (scheme.StartsWith("http://") || scheme.StartsWith("https://"))
                    {
                        if (JobLogic.Instance.IsFileNeedsCredentials(successPath))
                            successPath = JobLogic.Instance.GetS3PathWithCredential(successPath);
                    }

                    hotFolderContract.SuccessPath = successPath;
                }

                string errorPath = dr["ErrorPath"].ToString();
                if (CommonUtility.checkStringValue(errorPath))
                {
                    string scheme = errorPath;
                    if (scheme.StartsWith("ftp://"))
                    {
                        if (JobLogic.Instance.IsFileNeedsCredentials(errorPath))
                            errorPath = JobLogic.Instance.GetPathWithCredentials(errorPath);
                    }

                    if (scheme.StartsWith("http://") || scheme.StartsWith("https://"))
                    {
                        if (JobLogic.Instance.IsFileNeedsCredentials(errorPath))
                            errorPath = JobLogic.Instance.GetS3PathWithCredential(errorPath);
                    }
                    hotFolderContract.ErrorPath = errorPath;
                }

                string userName = dr["UserName"].ToString();
                if (CommonUtility.checkStringValue(userName))
                {
                    hotFolderContract.UserName = userName;
                }

                // Unlike GetHotFolders, a NULL priority is not replaced by 9 here.
                if (!DBNull.Value.Equals(dr["priority"]))
                {
                    string str = dr["priority"].ToString();
                    if (CommonUtility.checkStringValue(str))
                    {
                        hotFolderContract.Priority = Convert.ToInt32(str);
                    }
                }

                hotFolderContract.LeaveFilesInPlace = false;
                if (!DBNull.Value.Equals(dr["LeaveFilesInPlace"]))
                {
                    string leaveFilesInPlace = dr["LeaveFilesInPlace"].ToString();
                    if (CommonUtility.checkStringValue(leaveFilesInPlace))
                    {
                        hotFolderContract.LeaveFilesInPlace = Convert.ToBoolean(leaveFilesInPlace);
                    }
                }

                // As in GetHotFolders, a smart template id is negated and overrides TemplateId,
                // e.g. 7 becomes -7.
                if (!DBNull.Value.Equals(dr["SmartTemplateId"]))
                {
                    string strSmartTemplateId = dr["SmartTemplateId"].ToString();
                    if (CommonUtility.checkStringValue(strSmartTemplateId))
                    {
                        strSmartTemplateId = "-" + strSmartTemplateId;
                        hotFolderContract.TemplateId = Convert.ToInt64(strSmartTemplateId);
                    }
                }

                if (!DBNull.Value.Equals(dr["SmartTemplateName"]))
                {
                    string strSmartTemplateName = dr["SmartTemplateName"].ToString();
                    if (CommonUtility.checkStringValue(strSmartTemplateName))
                    {
                        hotFolderContract.TemplateName = strSmartTemplateName;
                    }
                }

                if (!DBNull.Value.Equals(dr["ForeignKeyApplied"]))
                {
                    hotFolderContract.ForeignKeyApplied = Convert.ToBoolean(dr["ForeignKeyApplied"]);
                }

                // Only the flag is stored; the template's default move paths are not applied in
                // this method.
                if (!DBNull.Value.Equals(dr["useTemplateLocation"]))
                {
                    hotFolderContract.UseTemplateMoveContainerLocation = Convert.ToBoolean(dr["useTemplateLocation"]);
                }

                // cascaded is DBNull-checked here, so a NULL leaves Cascaded at its default
                // instead of failing the lookup.
                if (!DBNull.Value.Equals(dr["cascaded"]))
                {
                    string strCascaded = dr["cascaded"].ToString();
                    if (CommonUtility.checkStringValue(strCascaded))
                    {
                        hotFolderContract.Cascaded = Convert.ToInt32(strCascaded);
                    }
                }

                if (!DBNull.Value.Equals(dr["IncludeFilters"]))
                {
                    string strIncludeFilters = dr["IncludeFilters"].ToString();
                    if (CommonUtility.checkStringValue(strIncludeFilters))
                    {
                        hotFolderContract.IncludeFilters = strIncludeFilters;
                    }
                }

                if (!DBNull.Value.Equals(dr["ExcludeFilters"]))
                {
                    string strExcludeFilters = dr["ExcludeFilters"].ToString();
                    if (CommonUtility.checkStringValue(strExcludeFilters))
                    {
                        hotFolderContract.ExcludeFilters = strExcludeFilters;
                    }
                }

                hotFolderContract.MoveSidecarFiles = false;
                if (!DBNull.Value.Equals(dr["MoveSidecarFiles"]))
                {
                    string strMoveSidecarFiles = dr["MoveSidecarFiles"].ToString();
                    if (CommonUtility.checkStringValue(strMoveSidecarFiles))
                    {
                        hotFolderContract.MoveSidecarFiles = Convert.ToBoolean(strMoveSidecarFiles);
                    }
                }
            }

            return hotFolderContract;
        }

        /// <summary>
        /// Recomputes the item's HashCode from the container's current state, then saves every item
        /// field through JobProcess. The returned bool and errorMessage come straight from the data
        /// layer.
        /// </summary>
        public bool SaveHotFolderItem(HotFolderItemContract hfic, ref string errorMessage)
        {
            if (hfic.HotFolderPath.IsFtp()
                || hfic.HotFolderPath.IsHttp())
            {
                hfic.HashCode = GetContainerInfo(hfic.HotFolderPath + "/" + hfic.Container).HashCode;
            }
            else
            {
                hfic.HashCode = GetContainerInfo(hfic.HotFolderPath + "\\" + hfic.Container).HashCode;
            }

            bool result = JobProcess.Instance.SaveHotFolderItem(hfic.Id, hfic.HotFolderPath, hfic.Container, hfic.TemplateName, hfic.JobId, hfic.JobStatus, hfic.NewLocation, hfic.Status, hfic.HashCode, hfic.HotFolderId, ref errorMessage);

            return result;
        }


        public bool SaveUniversalTimeCodes(string startTimeCode, string endTimeCode, ref string errorMessage)
        {
            // Pass-through to the data layer; success and errorMessage come from JobProcess.
            return JobProcess.Instance.SaveUniversalTimeCodes(startTimeCode, endTimeCode, ref errorMessage);
        }

        /// <summary>
        /// Returns true and fills both codes from the first row only when a row exists. Otherwise
        /// it returns false and leaves the caller's ref values unchanged. A NULL column becomes an
        /// empty string through ToString.
        /// </summary>
        public bool GetUniversalTimeCodes(ref string startTimeCode, ref string endTimeCode)
        {
            bool result = false;
            DataSet dsUTC = JobProcess.Instance.GetUniversalTimeCodes();

            if (dsUTC != null && dsUTC.Tables.Count > 0 && dsUTC.Tables[0].Rows.Count >= 1)
            {
                result = true;
                DataRow dr = dsUTC.Tables[0].Rows[0];
                startTimeCode = dr["StartTimeCode"].ToString();
                endTimeCode = dr["EndTimeCode"].ToString();
            }

            return result;
        }

        public bool SaveSMTPInfo(string serverIPAddress, string fromEmailId, string portNumber, byte authenticationType, string emailUser, string emailPassword, byte connectionType, string emailSubjectFormat, ref string errorMessage)
        {
            // Pass-through to the data layer; the values are handed over as given, and success and
            // errorMessage come from JobProcess.
            return JobProcess.Instance.SaveSMTPInfo(serverIPAddress, fromEmailId, portNumber, authenticationType, emailUser, emailPassword, connectionType, emailSubjectFormat, ref errorMessage);
        }

        /// <summary>
        /// Turns a Base64-encoded TripleDES ciphertext back into a UTF-8 string. The key is the
        /// 16-byte MD5 hash of the UTF-8 bytes of the fixed key string, which TripleDES accepts as
        /// a two-part key. ECB mode needs no IV, and TransformFinalBlock strips the PKCS7 padding.
        /// Invalid Base64 throws FormatException, and a wrong key or damaged data throws
        /// CryptographicException; neither is caught here.
        /// </summary>
        public static String Decrypt(string cipherString)
        {
            byte[] key; byte[] results;
            byte[] decryptArray = Convert.FromBase64String(cipherString);

            string strCipherKey = "<CIPHER_KEY>";

            MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
            key = hashmd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strCipherKey));
            hashmd5.Clear();

            TripleDESCryptoServiceProvider tdesAlgorithm = new TripleDESCryptoServiceProvider();

            tdesAlgorithm.Key = key;
            tdesAlgorithm.Mode = CipherMode.ECB;
            tdesAlgorithm.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = tdesAlgorithm.CreateDecryptor();
            results = cTransform.TransformFinalBlock(decryptArray, 0, decryptArray.Length);

            tdesAlgorithm.Clear();
            return System.Text.Encoding.UTF8.GetString(results);
        }

        /// <summary>
        /// Fills every ref argument from the first SMTP row and returns true, or returns false and
        /// leaves them untouched when there is no row.
        /// </summary>
        public bool GetSMTPInfo(ref string serverIPAddress, ref string fromEmailId, ref string portNumber, ref byte authenticationType, ref string emailUser, ref string emailPassword, ref byte connectionType, ref string emailSubjectFormat)
        {
            bool result = false;
            DataSet dsSMTPInfo = JobProcess.Instance.GetSMTPInfo();

            if (dsSMTPInfo != null && dsSMTPInfo.Tables.Count > 0 && dsSMTPInfo.Tables[0].Rows.Count >= 1)
            {
                result = true;
                DataRow dr = dsSMTPInfo.Tables[0].Rows[0];
                serverIPAddress = dr["ServerIPAddress"].ToString();
                fromEmailId = dr["FromEmailId"].ToString();
                portNumber = dr["PortNumber"].ToString();
                string authenTypeStr = dr["AuthenticationType"].ToString();
                // byte.TryParse writes 0 into authenticationType when the text is empty or not a
                // byte value (e.g. "300" gives 0), and its return value is ignored; connectionType
                // below behaves the same way.
                byte.TryParse(authenTypeStr, out authenticationType);
                emailUser = dr["EmailUser"].ToString();
                emailPassword = dr["EmailPassword"].ToString();
                // Only a password with non-whitespace content is decrypted; an exception from
                // Decrypt propagates out of GetSMTPInfo.
                if (!String.IsNullOrEmpty(emailPassword))
                {
                    if (emailPassword.Trim().Length > 0)
                    {
                        emailPassword = Decrypt(emailPassword);
                    }
                }
                string connectionTypeStr = dr["ConnectionType"].ToString();
                byte.TryParse(connectionTypeStr, out connectionType);
                emailSubjectFormat = dr["EmailSubjectFormat"].ToString();
            }
            return result;
        }

        /// <summary>
        /// Recursively copies src into dst, creating dst as needed and overwriting existing files.
        /// The Path attribute on the root element of each copied Report.xml is rewritten to the
        /// relative value ".".
        /// </summary>
        public static void CopyReportDirectory(string src, string dst)
        {
            // Appends a separator so that dst + name forms a child path, e.g. "D:\bk\123" becomes
            // "D:\bk\123\". An empty dst makes the index -1 and throws.
            if (dst[dst.Length - 1] != Path.DirectorySeparatorChar)
            {
                dst += Path.DirectorySeparatorChar;
            }

            if (!Directory.Exists(dst))
            {
                Directory.CreateDirectory(dst);
            }
            String[] files = Directory.GetFileSystemEntries(src);

            string filename;
            foreach (string element in files)
            {
                if (Directory.Exists(element))
                {
                    // Subdirectories recurse with dst + name, and the recursive call adds its own
                    // trailing separator.
                    CopyReportDirectory(element, dst + Path.GetFileName(element));
                }
                else
                {
                    filename = Path.GetFileName(element);
                    File.Copy(element,dst + filename, true);

                    // The match on the name is an exact, case-sensitive comparison. The file is
                    // already copied, so if the XML cannot be loaded or has no Path attribute
                    // (attribute is null and the assignment throws), the unmodified copy stays and
                    // the error is only logged.
                    if (filename == "Report.xml")
                    {
                        try
                        {
                            XmlDocument xmlDoc = new XmlDocument();
                            xmlDoc.Load(element);
                            XmlAttribute attribute = xmlDoc.DocumentElement.Attributes["Path"];
                            attribute.Value = ".";
                            Xml.WriteXmlDoc(xmlDoc, dst + filename);
                        }
                        catch (Exception ex)
                        {
                            // The job id in the message is the last segment of dst after the
                            // trailing separator is trimmed, e.g. "D:\bk\123\" yields "123".
                            dst = dst.TrimEnd(Path.DirectorySeparatorChar);
                            EventLogger.WriteToEventLog("Wrong Report.xml file for job " + dst.Substring(dst.LastIndexOf(Path.DirectorySeparatorChar) + 1) + ": " + ex.Message, "Master Controller", EventLogEntryType.Error, Resource.EventViewerFolder);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the jobs that GetOldJobs returns for noOfDaysOlder, in three stages: an optional
        /// zip backup of their report folders into backupFolderPath, deletion of the job rows
        /// through DeleteJobsUsingCreatedTime, then per-job deletion of report folders and a
        /// DeleteJobCeriTalkEntries call. The job list is read before the database delete, so the
        /// cleanup loop still has the rows. Failures are written to the event log rather than
        /// thrown.
        /// </summary>
        public void ScheduledDeletionOfOlderJobs(int noOfDaysOlder, bool isDeleteJobReport, bool isBackupDeletedJobsReport, string backupFolderPath)
        {
            try
            {
                //Get the local time
                DateTime reportFileCreationRefTime = DateTime.Now;

                // The timestamp for the zip name is taken from local time before any work starts.
                // When no old jobs come back, the method only logs that and deletes nothing.
                DataSet dsOldJobs = JobProcess.Instance.GetOldJobs(noOfDaysOlder);
                if (dsOldJobs != null && dsOldJobs.Tables.Count > 0 && dsOldJobs.Tables[0].Rows.Count >= 1)
                {
                    // ReportPath from the app settings is the fallback base folder for any job
                    // whose tReportFolder is NULL.
                    string reportPath = ConfigurationManager.AppSettings["ReportPath"];

                    if (isDeleteJobReport)
                    {
                        // A backup is made only when report deletion and backup are both
                        // requested; without report deletion the report folders stay on disk.
                        if (isBackupDeletedJobsReport)
                        {
                            //Create Temp Report Backup Folder under %Temp%\AuroraBackup \reportFolderPath
                            String reportsForBackupFolder = System.Environment.GetEnvironmentVariable("TEMP");
                            // The temp base is the TEMP environment variable, or
                            // Path.GetTempPath() when that is unset. Any AuroraBackup folder left
                            // from an earlier run is deleted recursively, so the zip holds only
                            // this run's reports.
                            if (String.IsNullOrEmpty(reportsForBackupFolder)) { reportsForBackupFolder = Path.GetTempPath(); }
                            reportsForBackupFolder = Path.Combine(reportsForBackupFolder, "AuroraBackup");
                            if (Directory.Exists(reportsForBackupFolder))
                            {
                                Directory.Delete(reportsForBackupFolder, true);//Delete all files and folders in the directory recursively
                            }
                            Directory.CreateDirectory(reportsForBackupFolder);

                            EventLogger.WriteToEventLog("Temp backup path used for Scheduled Job deletion is " + reportsForBackupFolder, "JobLogic", EventLogEntryType.Information, Resource.EventViewerFolder);

                            string jobId;
                            object folderPathObj;
                            string folderPath;

                            // Each job's reports land in AuroraBackup\<jobId>. HTTP report folders
                            // are downloaded by ReportLogic using the base folder and job id and
                            // skip the local copy; local ones are copied only if base\jobId
                            // exists. A failure is logged per job and the loop continues, so the
                            // zip can lack some jobs.
                            foreach (DataRow dr in dsOldJobs.Tables[0].Rows)
                            {
                                jobId = dr["lJobId"].ToString();

                                try
                                {
                                    folderPathObj = dr["tReportFolder"];
                                    folderPath = (folderPathObj != null && !(folderPathObj is DBNull)) ? folderPathObj.ToString() : reportPath;

                                    if (folderPath.IsHttp())
                                    {
                                        ReportLogic.Instance.DownloadReportFolderFromS3(folderPath, reportsForBackupFolder, jobId);
                                        continue;
                                    }

                                    folderPath = PathExtensions.CombinePath(folderPath, jobId);
                                    if (Directory.Exists(folderPath))
                                    {
                                        JobLogic.CopyReportDirectory(folderPath, PathExtensions.CombinePath(reportsForBackupFolder, jobId));
                                    }
                                }
                                catch (Exception ex)
                                {
                                    EventLogger.WriteToEventLog("Scheduled Job deletion : copying report failed for jobid - " + jobId + " " + ex.ToString(), "JobLogic", EventLogEntryType.Information, Resource.EventViewerFolder);
                                }

                            }

                            // Create the zip file in the backup folder
                            string filename = "AuroraBackup " + reportFileCreationRefTime.ToString("MM-dd-yyyy HH-mm-ss") + ".zip";
                            // The zip name is "AuroraBackup " plus the start time in MM-dd-yyyy
                            // HH-mm-ss form, and the temp folder is deleted after zipping. If Zip
                            // throws, the outer catch ends the method before any database
                            // deletion.
                            string backupFilePath = PathExtensions.CombinePath(backupFolderPath, filename);
                            Zip(reportsForBackupFolder, backupFilePath);
                            Directory.Delete(reportsForBackupFolder, true);
                        }
                    }

                    // DeleteJobsUsingCreatedTime gets the same day count as GetOldJobs. A result
                    // of zero or less is treated as failure: it is logged and no report folders
                    // are removed.
                    string outJobId;
                    object outFolderPathObj;
                    string outFolderPath;

                    //Delete the jobs from database
                    if (JobProcess.Instance.DeleteJobsUsingCreatedTime(noOfDaysOlder) > 0)
                    {
                        //Jobs deleted from database, now Delete the job report files
                        foreach (DataRow dr in dsOldJobs.Tables[0].Rows)
                        {
                            // The job id is joined to the base path before the HTTP test, so the
                            // remote folder passed to DeleteCompleteFolder is base/jobId. Local
                            // folders are deleted recursively only if they exist.
                            // DeleteJobCeriTalkEntries runs for each job whether or not reports
                            // are deleted, and a failure for one job does not stop the rest.
                            outJobId = dr["lJobId"].ToString();

                            try
                            {
                                if (isDeleteJobReport)
                                {
                                    outFolderPathObj = dr["tReportFolder"];
                                    outFolderPath = (outFolderPathObj != null && !(outFolderPathObj is DBNull)) ? outFolderPathObj.ToString() : reportPath;

                                    outFolderPath = PathExtensions.CombinePath(outFolderPath, outJobId);
                                    if (outFolderPath.IsHttp())
                                    {
                                        ReportLogic.Instance.DeleteCompleteFolder(outFolderPath);
                                    }
                                    else
                                    {
                                        if (System.IO.Directory.Exists(outFolderPath))
                                        {
                                            System.IO.Directory.Delete(outFolderPath, true);//Delete all files and folders in the directory recursively
                                        }
                                    }
                                }

                                DeleteJobCeriTalkEntries(dr["lJobId"].ToString());
                                
                            }
                            catch (Exception ex)
                            {
                                EventLogger.WriteToEventLog("Scheduled Job deletion : deleting report failed for jobid - " + outJobId + " " + ex.ToString(), "JobLogic", EventLogEntryType.Information, Resource.EventViewerFolder);
                            }

                        }
                    }
                    else
                    {
                        EventLogger.WriteToEventLog("Failed to delete the jobs in database during scheduled deletion", "JobLogic", EventLogEntryType.Error, Resource.EventViewerFolder);
                    }
                }
                else
                {
                    EventLogger.WriteToEventLog("Jobs older than " + noOfDaysOlder.ToString() + " days do not exist", "JobLogic", EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }
            catch (Exception ex)
            {
                EventLogger.WriteToEventLog("Scheduled job deletion failed " + ex.Message, "JobLogic", EventLogEntryType.Error, Resource.EventViewerFolder);
            }
        }

        /// <summary>
        /// Zip up the passed report folder to the output file
        /// </summary>
        /// <param name="reportsForBackupFolder">Path of the folder containing a set of Report folders to backup</param>
        /// <param name="backupFilePath">Zip will contain all folders in the reportsFolder</param>
        private void Zip(String reportsForBackupFolder, String backupFilePath)
        {
            using (ZipFile zip = new ZipFile())
            {
                // Zip64 is used only when the archive needs it, so small backups stay in the plain
                // format.
                zip.UseZip64WhenSaving = Ionic.Zip.Zip64Option.AsNecessary;

                // Only subdirectories are added, each under its own folder name at the archive
                // root; AuroraBackup\123 becomes folder 123 in the zip. Files lying directly in
                // reportsForBackupFolder are not included.
                foreach (String reportDir in Directory.GetDirectories(reportsForBackupFolder))
                {
                    zip.AddDirectory(reportDir, Path.GetFileName(reportDir));
                }
                // The archive comment records the local host name from Dns.GetHostName.
                zip.Comment = String.Format("This Aurora jobs zip archive was created on machine '{0}'", Dns.GetHostName());
                zip.Save(backupFilePath);
            }
        }

        /// <summary>
        /// Appends to the caller's list rather than replacing it, so existing entries stay and a
        /// path listed twice in the data is added twice; blank paths are skipped.
        /// </summary>
        public void GetToBeDeletedJobFolderPaths(List<string> toBeDeletedFolderPathsList)
        {
            DataSet toBeDeletedJobFolderPathsDataSet = JobProcess.Instance.GetToBeDeletedJobFolderPaths();

            if (toBeDeletedJobFolderPathsDataSet != null && toBeDeletedJobFolderPathsDataSet.Tables.Count > 0 && toBeDeletedJobFolderPathsDataSet.Tables[0].Rows.Count >= 1)
            {
                string deleteFolderPath;
                foreach (DataRow dr in toBeDeletedJobFolderPathsDataSet.Tables[0].Rows)
                {
                    deleteFolderPath = dr["JobFolderPath"].ToString();

                    if (CommonUtility.checkStringValue(deleteFolderPath))
                    {
                        toBeDeletedFolderPathsList.Add(deleteFolderPath);
                    }
                }
            }
        }

        public bool RemoveToBeDeletedJobFolderPath(string deleteFolderPath, ref string errorMessage)
        {
            bool result = false;
            
            // The initial false is always replaced by the data layer's answer; errorMessage is
            // filled there.
            result = JobProcess.Instance.RemoveToBeDeletedJobFolderPath(deleteFolderPath, ref errorMessage);
            
            return result;
        }

        public Dictionary<long, string> GetHotFolderJobs(string HotFolderPath, long templateID)
        {
            // Pass-through to JobProcess, which builds the dictionary keyed by long.
            return JobProcess.Instance.GetHotFolderJobs(HotFolderPath, templateID);
        }

        public Dictionary<long, JobProcess.HotFolderItem> GetHotFolderItems(string HotFolderPath, bool subfolders, string templateName, string status, bool isForeignKeyApplied, long hotFolderId)
        {
            // Pass-through to JobProcess; every filter argument is forwarded unchanged.
            return JobProcess.Instance.GetHotFolderItems(HotFolderPath, subfolders, templateName, status, isForeignKeyApplied, hotFolderId);
        }
        //This is the method called from event handlers file created event handler when event is generated from FTP location
        public Dictionary<long, JobProcess.HotFolderItem> GetHotFolderItemsForFile(string HotFolderPath, string fileName, bool subfolders, string templateName, bool isForeignKeyApplied, long hotFolderId)
        {
            return JobProcess.Instance.GetHotFolderItemsForFile(HotFolderPath, fileName, subfolders, templateName, isForeignKeyApplied, hotFolderId);
        }

        /// <summary>
        /// Check if jobs are in queue or processing status for HotFolderFile
        /// This can be used to dodge duplicate folders being sent
        /// this API is an optimization, since FetchAndSaveHotFolderItemsChangeForHotFolder does the overall work, but once
        /// FTP/S3 Updates are introduced, the event triggered for new files will be sent through.  These events can be spurious
        /// because the same file can be changed repeatedly through the FileSystemWatcher API.  Therefore we will check first on a
        /// per-file basis to see if a job is queued or in processing status.
        ///   if not, we will issue call to create/update HotFolderItems which will create/update DB as well as create
        ///   and queue jobs
        /// </summary>
        /// <param name="hotFolderPath">HotFolder absolute path (does not include filename)</param>
        /// <param name="fileName">str filename (no directory path part to it?)</param>
        /// <param name="subfolders">whether or not the HotFolder is subfolder-recursive</param>
        /// <returns></returns>
        public bool CheckIfJobsInQueueOrProcessingStatusForHotFolderFile(string hotFolderPath, string fileName, bool subfolders)
        {
            return JobProcess.Instance.CheckIfJobsInQueueOrProcessingStatusForHotFolderFile(hotFolderPath, fileName, subfolders);
        }

        public bool UpdateHotFolderItemStatus(string HotFolderPath, string Container, long JobId, string status, string NewLocation)
        {
            // Pass-through to JobProcess, which reports whether the status update succeeded.
            return JobProcess.Instance.UpdateHotFolderItemStatus(HotFolderPath, Container, JobId, status, NewLocation);
        }

        /// <summary>
        /// Returns a deferred LINQ query that orders strings longest first and is re-evaluated each
        /// time it is enumerated. Strings of equal length keep their input order because LINQ
        /// ordering is stable, so a, abc, ab gives abc, ab, a. A null element makes enumeration
        /// throw.
        /// </summary>
        private static IEnumerable<string> SortByLength(IEnumerable<string> e)
        {
            var sorted = from s in e
                         orderby s.Length descending
                         select s;


            return sorted;
        }
    }
}
