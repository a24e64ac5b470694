using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IXMEBEX.Aurora.Web.Data.JobProxy;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Data;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using System.Globalization;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    /// <summary>
    /// Presenter for FTP, S3 and CIFS location credentials: saves, loads, deletes and checks them,
    /// and renders each kind as an HTML table with edit and delete buttons.
    /// </summary>
    public class FilePathCredentialsPresenter
    {
        /// <summary>
        /// Picks which client-side edit and delete functions a button calls.
        /// </summary>
        public enum CredentialsType
        {
            Ftp,
            S3,
            Cifs
        };

        /// <summary>Validate and Save the File Path Credentials</summary>
        /// <returns>bool - Result status</returns>
        public bool SaveFilePathCredentials(int filePathCredentialsId, string path, string userName, string password, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            return Logic.JobProcess.Instance.SaveFilePathCredentials(filePathCredentialsId, path, userName, password, ref newFilePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// Get the FTP file path credentials
        /// </summary>
        /// <returns>FTP file path credentials</returns>
        public List<FilePathCredentialContract> GetFilePathCredentials()
        {
            return Logic.JobProcess.Instance.GetFilePathCredentials();
        }

        /// <summary>
        /// Delete FilePath Credentials
        /// </summary>
        /// <param name="filePathCredentialsId">FilePathCredentials Id</param>
        /// <param name="errorMessage">Error message to be shown on front end</param>
        /// <returns>True if gets deleted in DB</returns>
        public bool DeleteFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return Logic.JobProcess.Instance.DeleteFilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// Get FTP file path credentials by ID
        /// </summary>
        /// <param name="filePathCredentialsId">File path credentials ID</param>
        /// <returns>IFTP credentials contract by ID</returns>
        public FilePathCredentialContract GetFilePathCredentialsById(int filePathCredentialsId)
        {
            return Logic.JobProcess.Instance.GetFilePathCredentialsById(filePathCredentialsId);
        }

        /// <summary>
        /// Prepare the FTP file path credentials data as a table
        /// </summary>
        /// <remarks>
        /// This will be used to display the current FTP file path credentials
        /// </remarks>
        /// <returns>Ftp profile data list</returns>
        public string GetFtpFilePathCredentialsData()
        {
            var data = string.Empty;
            var filePathCredentials = Logic.JobProcess.Instance.GetFilePathCredentials();
            data = "<table class=\"table table-bordered table-condensed\" width=\"90%\">" +
                   "<th>URL</th>" +
                   "<th>User Name</th>" +
                   "<th>Password</th>" + "<th></th>";

            foreach (FilePathCredentialContract filePathCredential in filePathCredentials)
            {
                // Always returns an empty class, so rows carry class="".
                string css = GetLogDataRowCSS(filePathCredential);
                data += string.Format("<tr class=\"" + css + "\">" +
                    "<td>{0}</td>" +
                    "<td>{1}</td>" +
                    "<td>{2}</td>" +
                    "<td>{3}{4}</td>",
                    Encode(filePathCredential.Path),
                    Encode(filePathCredential.UserName),
                    EncodePassword(filePathCredential.Password),
                    GetEditButton(filePathCredential.Id, CredentialsType.Ftp),
                    GetDeleteButton(filePathCredential.Id, CredentialsType.Ftp)
                );
            }
            data += "</table>";
            return data;
        }

        /// <summary>Validate and Save the S3 File Path Credentials</summary>
        public bool SaveS3FilePathCredentials(int filePathCredentialsId, string endpointUrl, string accessKey, string secretKey, string bucketName, string signatureVersion, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            return Logic.JobProcess.Instance.SaveS3FilePathCredentials(filePathCredentialsId, endpointUrl, accessKey, secretKey, bucketName, signatureVersion, ref newFilePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// Get the S3 file path credentials
        /// </summary>
        /// <returns>S3 file path credentials</returns>
        public List<S3FilePathCredentialContract> GetS3FilePathCredentials()
        {
            return Logic.JobProcess.Instance.GetS3FilePathCredentials();
        }

        /// <summary>
        /// Delete FilePath Credentials
        /// </summary>
        /// <param name="filePathCredentialsId">FilePathCredentials Id</param>
        /// <param name="errorMessage">Error message to be shown on front end</param>
        /// <returns>True if gets deleted in DB</returns>
        public bool DeleteS3FilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return Logic.JobProcess.Instance.DeleteS3FilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// Get S3 file path credentials by ID
        /// </summary>
        /// <param name="filePathCredentialsId">File path credentials ID</param>
        /// <returns>S3 credentials contract by ID</returns>
        public S3FilePathCredentialContract GetS3FilePathCredentialsById(int filePathCredentialsId)
        {
            return Logic.JobProcess.Instance.GetS3FilePathCredentialsById(filePathCredentialsId);
        }

        /// <summary>
        /// Prepare the S3 file path credentials data as a table
        /// </summary>
        /// <remarks>
        /// This will be used to display the current S3 file path credentials
        /// </remarks>
        /// <returns>S3 profile data list</returns>
        public string GetS3FilePathCredentialsData()
        {
            var data = string.Empty;
            var filePathCredentials = Logic.JobProcess.Instance.GetS3FilePathCredentials();
            data = "<table class=\"table table-bordered table-condensed\" width=\"90%\">" +
                   "<th>Endpoint Url</th>" +
                   "<th>Access Key</th>" +
                   "<th>Secret Key</th>" +
                   "<th>Signature Version</th>" +
                   "<th>Bucket Name</th>" + "<th></th>";

            foreach (S3FilePathCredentialContract filePathCredential in filePathCredentials)
            {
                string css = string.Empty;
                data += string.Format("<tr class=\"" + css + "\">" +
                    "<td>{0}</td>" +
                    "<td>{1}</td>" +
                    "<td>{2}</td>" +
                    "<td>{3}</td>" +
                    "<td>{4}</td>" +
                    "<td>{5}{6}</td>",
                    Encode(filePathCredential.EndpointUrl),
                    Encode(filePathCredential.AccessKey),
                    EncodePassword(filePathCredential.SecretKey),
                    Encode(filePathCredential.SignatureVersion),
                    Encode(filePathCredential.BucketName),
                    GetEditButton(filePathCredential.Id, CredentialsType.S3),
                    GetDeleteButton(filePathCredential.Id, CredentialsType.S3)
                );
            }
            data += "</table>";
            return data;
        }

        /// <summary>Validate and Save the CIFS File Path Credentials</summary>
        public bool SaveCifsFilePathCredentials(int filePathCredentialsId, string path, string userName, string password, ref int newFilePathCredentialsId, ref string errorMessage)
        {
            return Logic.JobProcess.Instance.SaveCifsFilePathCredentials(filePathCredentialsId, path, userName, password, ref newFilePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// Get the CIFS file path credentials
        /// </summary>
        /// <returns>CIFS file path credentials</returns>
        public List<CifsFilePathCredentialContract> GetCifsFilePathCredentials()
        {
            return Logic.JobProcess.Instance.GetCifsFilePathCredentials();
        }

        /// <summary>
        /// Delete FilePath Credentials
        /// </summary>
        /// <param name="filePathCredentialsId">FilePathCredentials Id</param>
        /// <param name="errorMessage">Error message to be shown on front end</param>
        /// <returns>True if gets deleted in DB</returns>
        public bool DeleteCifsFilePathCredentials(int filePathCredentialsId, ref string errorMessage)
        {
            return Logic.JobProcess.Instance.DeleteCifsFilePathCredentials(filePathCredentialsId, ref errorMessage);
        }

        /// <summary>
        /// Get CIFS file path credentials by ID
        /// </summary>
        /// <param name="filePathCredentialsId">File path credentials Id</param>
        /// <returns>ICifs credentials contract by Id</returns>
        public CifsFilePathCredentialContract GetCifsFilePathCredentialsById(int filePathCredentialsId)
        {
            return Logic.JobProcess.Instance.GetCifsFilePathCredentialsById(filePathCredentialsId);
        }

        /// <summary>
        /// Prepare the Cifs file path credentials data as a table
        /// </summary>
        /// <remarks>
        /// This will be used to display the current Cifs file path credentials
        /// </remarks>
        /// <returns>Cifs profile data list</returns>
        public string GetCifsFilePathCredentialsData()
        {
            var data = string.Empty;
            var filePathCredentials = Logic.JobProcess.Instance.GetCifsFilePathCredentials();
            data = "<table class=\"table table-bordered table-condensed\" width=\"90%\">" +
                   "<th>Server Name</th>" +
                   "<th>User Name</th>" +
                   "<th>Password</th>" + "<th></th>";

            foreach (CifsFilePathCredentialContract filePathCredential in filePathCredentials)
            {
                string css = string.Empty;
                data += string.Format("<tr class=\"" + css + "\">" +
                    "<td>{0}</td>" +
                    "<td>{1}</td>" +
                    "<td>{2}</td>" +
                    "<td>{3}{4}</td>",
                    Encode(filePathCredential.Path),
                    Encode(filePathCredential.UserName),
                    EncodePassword(filePathCredential.Password),
                    GetEditButton(filePathCredential.Id, CredentialsType.Cifs),
                    GetDeleteButton(filePathCredential.Id, CredentialsType.Cifs)
                );
            }
            data += "</table>";
            return data;
        }

        /// <summary>
        /// Get the value HTML will have as the css clas name
        /// </summary>
        /// <param name="entry">
        /// A file path credential contract.
        /// </param>
        /// <returns>
        /// Value to be the css class name
        /// </returns>
        private static string GetLogDataRowCSS(FilePathCredentialContract entry)
        {
            return "";
        }

        private static string GetDeleteButton(int id, CredentialsType type)
        {
            string content = string.Empty;
            switch (type)
            {
                case CredentialsType.Ftp:
                    content = "<input type='button' class='btn btn-sm btn-danger' value='Delete' onclick='DeleteFtpFilePathCredential({0})'>";
                    break;
                case CredentialsType.S3:
                    content = "<input type='button' class='btn btn-sm btn-danger' value='Delete' onclick='DeleteS3FilePathCredential({0})'>";
                    break;
                case CredentialsType.Cifs:
                    content = "<input type='button' class='btn btn-sm btn-danger' value='Delete' onclick='DeleteCifsFilePathCredential({0})'>";
                    break;
            }
            // The id is formatted with the current culture; for an int with no format string this
            // yields plain digits, so the onclick call stays valid script.
            return string.Format(content, id.ToString(CultureInfo.CurrentCulture));
        }

        private static string GetEditButton(int id, CredentialsType type)
        {
            string content = string.Empty;
            switch (type)
            {
                case CredentialsType.Ftp:
                    content = "<input type='button' class='btn btn-sm btn-success ' value='Edit' onclick='EditFtpFileCredentials({0})'>";
                    break;
                case CredentialsType.S3:
                    content = "<input type='button' class='btn btn-sm btn-success ' value='Edit' onclick='EditS3FileCredentials({0})'>";
                    break;
                case CredentialsType.Cifs:
                    content = "<input type='button' class='btn btn-sm btn-success ' value='Edit' onclick='EditCifsFileCredentials({0})'>";
                    break;
            }
            return string.Format(content, id.ToString(CultureInfo.CurrentCulture));
        }

        private static string Encode(string value)
        {
            return System.Web.HttpContext.Current.Server.HtmlEncode(value);
        }

        /// <summary>
        /// Shows only the length, e.g. "abc123" becomes "******". A null value throws
        /// NullReferenceException, so every listed credential must have a password or secret key.
        /// </summary>
        private static string EncodePassword(string value)
        {
            return new string('*', value.Length);
        }

        public bool CheckFTPLocationValid(string path, string userName, string password)
        {
            return Ftp.CheckFTPLocationValid(path, userName, password);
        }
        
        public bool CheckCifsLocationValid(string path, string userName, string password)
        {
            // A null or empty path fails the check without opening a connection; otherwise
            // surrounding whitespace is removed before connecting.
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }
            path = path.Trim();
            return CommonService.Instance.OpenSlaveCifsConnection(path, userName, password);
        }
        
        /// <summary>
        /// Lists an FTP directory from two listings: plain names, and detailed lines whose first
        /// character marks a folder with "d".
        /// </summary>
        public List<BrowseFileContract> GetDirContents(string path, string userName, string password)
        {
            List<BrowseFileContract> ftpFiles = new List<BrowseFileContract>();
            List<string> files = Ftp.GetDirectoriesList(path, userName, password);
            List<string> filesDetails = Ftp.GetDirectoriesListDetails(path, userName, password);
            foreach (var file in files)
            {
                // Matches a name to the first detail line ending with a space followed by it, so
                // only a whole trailing field counts. Names with no detail line are left out.
                var fileDetail = filesDetails.Where(x => x.EndsWith(" " + file, StringComparison.Ordinal)).FirstOrDefault();
                if (!string.IsNullOrEmpty(fileDetail))
                {
                    ftpFiles.Add(new BrowseFileContract() { Name = file, IsFolder = fileDetail.StartsWith("d") });
                }

            }
            return ftpFiles;
        }

        public bool CheckS3LocationValid(string endpointUrl, string accessKey, string secretKey, string bucketName, string signatureVersion)
        {
            // The last argument is passed as an empty string.
            return S3.checkS3BucketAccess(endpointUrl, accessKey, secretKey, bucketName, signatureVersion, "");
        }
    }
}
