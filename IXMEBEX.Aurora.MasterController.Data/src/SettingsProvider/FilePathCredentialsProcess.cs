using System;
using System.Collections.Generic;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The stored credentials of an FTP locations (table tbl_FilePathCredential).
    /// </summary>
    public class FilePathCredentialsProcess
    {
        private static FilePathCredentialsProcess instance;

        private const string Columns = "SELECT Id, Name, Path, UserName, Password FROM tbl_FilePathCredential ";

        public static FilePathCredentialsProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FilePathCredentialsProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Every stored credential.
        /// </summary>
        public List<FtpFilePathCredential> GetFilePathCredentials()
        {
            List<FtpFilePathCredential> credentials = new List<FtpFilePathCredential>();
            foreach (DataRow row in SqlHelper.ExecuteRows(Columns + "ORDER BY Id"))
            {
                credentials.Add(ToCredential(row));
            }
            return credentials;
        }

        /// <summary>
        /// The credential with that id, or null.
        /// </summary>
        public FtpFilePathCredential GetFilePathCredentialsById(int id)
        {
            DataRowCollection rows = SqlHelper.ExecuteRows(Columns + "WHERE Id = @id", SqlHelper.P("@id", id));
            return rows.Count > 0 ? ToCredential(rows[0]) : null;
        }

        /// <summary>
        /// Adds a credential when id is 0, otherwise updates that one; newId is its id.
        /// </summary>
        public bool SaveFilePathCredentials(int id, string path, string userName, string password, ref int newId, ref string errorMessage)
        {
            try
            {
                object savedId = SqlHelper.ExecuteScalar(id == 0
                    ? "INSERT INTO tbl_FilePathCredential (Path, UserName, Password) VALUES (@path, @userName, @password); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_FilePathCredential SET Path = @path, UserName = @userName, Password = @password WHERE Id = @id; SELECT Id FROM tbl_FilePathCredential WHERE Id = @id",
                    SqlHelper.P("@path", path), SqlHelper.P("@userName", userName), SqlHelper.P("@password", password), SqlHelper.P("@id", id));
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
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Removes the credential.
        /// </summary>
        public bool DeleteFilePathCredentials(int id, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_FilePathCredential WHERE Id = @id", ref errorMessage, SqlHelper.P("@id", id));
        }

        private static FtpFilePathCredential ToCredential(DataRow row)
        {
            FtpFilePathCredential credential = new FtpFilePathCredential();
            credential.Id = Convert.ToInt32(row["Id"]);
            credential.Name = row["Name"] as string;
            credential.Path = row["Path"] as string;
            credential.UserName = row["UserName"] as string;
            credential.Password = row["Password"] as string;
            return credential;
        }
    }
}
