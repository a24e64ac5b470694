/*
 * Reads, saves and deletes credential rows of one table named by the subclass, mapping each row to
 * a new T. The constructor fixes the table and builds the column list that every read starts from,
 * so a subclass only chooses the table and T. Save and delete report failure through a false
 * result and errorMessage; the reads have no catch of their own.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.SettingsProvider
{
    /// <summary>
    /// The stored user names and passwords of one kind of location, kept in one table.
    /// </summary>
    public abstract class PathCredentialsProcess<T> where T : PathCredential, new()
    {
        private readonly string table;
        private readonly string columns;

        protected PathCredentialsProcess(string table)
        {
            this.table = table;
            // Ends in a space so a clause can follow directly, as in the read by id, which sends
            // the list followed by WHERE Id = @id.
            columns = "SELECT Id, Name, Path, UserName, Password FROM " + table + " ";
        }

        /// <summary>
        /// Every stored credential.
        /// </summary>
        public List<T> GetFilePathCredentials()
        {
            List<T> credentials = new List<T>();
            foreach (DataRow row in SqlHelper.ExecuteRows(columns + "ORDER BY Id"))
            {
                credentials.Add(ToCredential(row));
            }
            return credentials;
        }

        /// <summary>
        /// The credential with that id, or null.
        /// </summary>
        public T GetFilePathCredentialsById(int id)
        {
            DataRowCollection rows = SqlHelper.ExecuteRows(columns + "WHERE Id = @id", SqlHelper.P("@id", id));
            return rows.Count > 0 ? ToCredential(rows[0]) : null;
        }

        /// <summary>
        /// Adds a credential when id is 0, otherwise updates that one; newId is its id.
        /// </summary>
        public bool SaveFilePathCredentials(int id, string path, string userName, string password, ref int newId, ref string errorMessage)
        {
            try
            {
                // One round trip both writes and returns the id. On insert, LAST_INSERT_ID gives
                // the new row's id; on update, the follow-up SELECT returns the id only if that
                // row exists. @id is passed in both cases, though the insert text does not use it.
                object savedId = SqlHelper.ExecuteScalar(id == 0
                    ? "INSERT INTO " + table + " (Path, UserName, Password) VALUES (@path, @userName, @password); SELECT LAST_INSERT_ID()"
                    : "UPDATE " + table + " SET Path = @path, UserName = @userName, Password = @password WHERE Id = @id; SELECT Id FROM " + table + " WHERE Id = @id",
                    SqlHelper.P("@path", path), SqlHelper.P("@userName", userName), SqlHelper.P("@password", password), SqlHelper.P("@id", id));
                // Covers an update whose id has no row, when the scalar comes back without a
                // value. newId keeps the caller's value.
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
            return SqlHelper.TryExecute("DELETE FROM " + table + " WHERE Id = @id", ref errorMessage, SqlHelper.P("@id", id));
        }

        private static T ToCredential(DataRow row)
        {
            T credential = new T();
            credential.Id = Convert.ToInt32(row["Id"]);
            // These fields use as, so a database NULL becomes null instead of throwing. Id is
            // converted and cannot be NULL.
            credential.Name = row["Name"] as string;
            credential.Path = row["Path"] as string;
            credential.UserName = row["UserName"] as string;
            credential.Password = row["Password"] as string;
            return credential;
        }
    }
}
