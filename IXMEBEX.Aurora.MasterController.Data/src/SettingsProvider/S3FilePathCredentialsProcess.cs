/*
 * Reads, saves and deletes S3 credential rows in tbl_S3FilePathCredential through one lazily
 * created instance, mapping each row to a new S3FilePathCredential. Every read starts from the
 * Columns text and adds its own clause. Saving chooses an insert or an update by id in one
 * statement batch that also returns the id. Save and delete report failure through a false result
 * and errorMessage; the reads have no catch of their own.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The stored credentials of S3 buckets (table tbl_S3FilePathCredential).
    /// </summary>
    public class S3FilePathCredentialsProcess
    {
        private static S3FilePathCredentialsProcess instance;

        private const string Columns = "SELECT Id, EndpointUrl, AccessKey, SecretKey, BucketName, SignatureVersion, SessionTokens FROM tbl_S3FilePathCredential ";

        public static S3FilePathCredentialsProcess Instance
        {
            get
            {
                // Only the first read builds the object; later reads return the same one.
                if (instance == null)
                {
                    instance = new S3FilePathCredentialsProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Every stored credential.
        /// </summary>
        public List<S3FilePathCredential> GetFilePathCredentials()
        {
            List<S3FilePathCredential> credentials = new List<S3FilePathCredential>();
            foreach (DataRow row in SqlHelper.ExecuteRows(Columns + "ORDER BY Id"))
            {
                credentials.Add(ToCredential(row));
            }
            return credentials;
        }

        /// <summary>
        /// The credential with that id, or null.
        /// </summary>
        public S3FilePathCredential GetFilePathCredentialsById(int id)
        {
            DataRowCollection rows = SqlHelper.ExecuteRows(Columns + "WHERE Id = @id", SqlHelper.P("@id", id));
            return rows.Count > 0 ? ToCredential(rows[0]) : null;
        }

        /// <summary>
        /// Adds a credential when id is 0, otherwise updates that one; newId is its id.
        /// </summary>
        public bool SaveFilePathCredentials(string endpointUrl, int id, string accessKey, string secretKey, string bucketName, string signatureVersion,
            string sessionTokens, ref int newId, ref string errorMessage)
        {
            try
            {
                // When id is 0, the insert runs and LAST_INSERT_ID returns the row's new id.
                // Otherwise the update runs, and the SELECT returns the id only when that row
                // exists. All seven parameters go with either text, and the insert leaves @id
                // unused. endpointUrl comes before id in this method's parameter list.
                object savedId = SqlHelper.ExecuteScalar(id == 0
                    ? "INSERT INTO tbl_S3FilePathCredential (EndpointUrl, AccessKey, SecretKey, BucketName, SignatureVersion, SessionTokens) " +
                      "VALUES (@endpointUrl, @accessKey, @secretKey, @bucketName, @signatureVersion, @sessionTokens); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_S3FilePathCredential SET EndpointUrl = @endpointUrl, AccessKey = @accessKey, SecretKey = @secretKey, BucketName = @bucketName, " +
                      "SignatureVersion = @signatureVersion, SessionTokens = @sessionTokens WHERE Id = @id; SELECT Id FROM tbl_S3FilePathCredential WHERE Id = @id",
                    SqlHelper.P("@endpointUrl", endpointUrl), SqlHelper.P("@accessKey", accessKey), SqlHelper.P("@secretKey", secretKey),
                    SqlHelper.P("@bucketName", bucketName), SqlHelper.P("@signatureVersion", signatureVersion),
                    SqlHelper.P("@sessionTokens", sessionTokens), SqlHelper.P("@id", id));
                // An update of an id with no row gives no scalar. newId keeps the caller's value
                // and the message is fixed text.
                if (savedId == null)
                {
                    errorMessage = "Credential not found";
                    return false;
                }
                newId = Convert.ToInt32(savedId);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception while saving ends here with its message, and newId is not touched.
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Removes the credential.
        /// </summary>
        public bool DeleteFilePathCredentials(int id, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_S3FilePathCredential WHERE Id = @id", ref errorMessage, SqlHelper.P("@id", id));
        }

        private static S3FilePathCredential ToCredential(DataRow row)
        {
            S3FilePathCredential credential = new S3FilePathCredential();
            // Id goes through Convert.ToInt32 and fails on NULL. The string columns use as, so a
            // NULL gives null, as for SessionTokens on a row stored without one.
            credential.Id = Convert.ToInt32(row["Id"]);
            credential.EndpointUrl = row["EndpointUrl"] as string;
            credential.AccessKey = row["AccessKey"] as string;
            credential.SecretKey = row["SecretKey"] as string;
            credential.BucketName = row["BucketName"] as string;
            credential.SignatureVersion = row["SignatureVersion"] as string;
            credential.SessionTokens = row["SessionTokens"] as string;
            return credential;
        }
    }
}
