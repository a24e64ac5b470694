using System;
using System.Collections.Generic;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The stored credentials of a CIFS (network share) locations (table tbl_CifsFilePathCredential).
    /// </summary>
    public class CifsFilePathCredentialsProcess
    {
        private static CifsFilePathCredentialsProcess instance;

        private const string Columns = "SELECT Id, Name, Path, UserName, Password FROM tbl_CifsFilePathCredential ";

        public static CifsFilePathCredentialsProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CifsFilePathCredentialsProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Every stored credential.
        /// </summary>
        public List<CifsFilePathCredential> GetFilePathCredentials()
        {
            List<CifsFilePathCredential> credentials = new List<CifsFilePathCredential>();
            foreach (DataRow row in SqlHelper.ExecuteRows(Columns + "ORDER BY Id"))
            {
                credentials.Add(ToCredential(row));
            }
            return credentials;
        }

        /// <summary>
        /// The credential with that id, or null.
        /// </summary>
        public CifsFilePathCredential GetFilePathCredentialsById(int id)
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
                    ? "INSERT INTO tbl_CifsFilePathCredential (Path, UserName, Password) VALUES (@path, @userName, @password); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_CifsFilePathCredential SET Path = @path, UserName = @userName, Password = @password WHERE Id = @id; SELECT Id FROM tbl_CifsFilePathCredential WHERE Id = @id",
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
            return SqlHelper.TryExecute("DELETE FROM tbl_CifsFilePathCredential WHERE Id = @id", ref errorMessage, SqlHelper.P("@id", id));
        }

        private static CifsFilePathCredential ToCredential(DataRow row)
        {
            CifsFilePathCredential credential = new CifsFilePathCredential();
            credential.Id = Convert.ToInt32(row["Id"]);
            credential.Name = row["Name"] as string;
            credential.Path = row["Path"] as string;
            credential.UserName = row["UserName"] as string;
            credential.Password = row["Password"] as string;
            return credential;
        }
    }
}
