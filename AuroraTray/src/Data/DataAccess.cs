using System;
using System.Collections;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace AuroraTray.Data
{
    /// <summary>
    /// Runs the stored procedures of the database named by the ConnectionString appSetting.
    /// </summary>
    public class DataAccess : IDisposable
    {
        private readonly MySqlConnection connection = new MySqlConnection(ConfigurationManager.AppSettings["ConnectionString"]);

        /// <summary>
        /// The @error output of the last ExecuteNonQuerySP, empty when it gave none.
        /// </summary>
        public string DBError { get; private set; }

        /// <summary>
        /// Runs a procedure with the given input parameters and returns its result sets.
        /// </summary>
        public DataSet ExecuteQuerySP(string procedureName, Hashtable cmdParams)
        {
            DataSet result = new DataSet();
            using (MySqlCommand command = CreateCommand(procedureName, cmdParams))
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(command))
            {
                adapter.Fill(result);
            }
            return result;
        }

        /// <summary>
        /// Runs a procedure with input parameters and output parameters; the outputs are written
        /// back into cmdOutParams. Returns the number of rows the procedure changed.
        /// </summary>
        public int ExecuteNonQuerySP(string procedureName, Hashtable cmdParams, ref Hashtable cmdOutParams)
        {
            using (MySqlCommand command = CreateCommand(procedureName, cmdParams))
            {
                foreach (DictionaryEntry entry in cmdOutParams)
                {
                    command.Parameters.Add(new MySqlParameter((string)entry.Key, entry.Value) { Direction = ParameterDirection.Output });
                }
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                int rowsAffected = command.ExecuteNonQuery();
                foreach (string name in new ArrayList(cmdOutParams.Keys))
                {
                    cmdOutParams[name] = command.Parameters[name].Value;
                }
                DBError = cmdOutParams.ContainsKey("@error") ? Convert.ToString(cmdOutParams["@error"]) : string.Empty;
                return rowsAffected;
            }
        }

        private MySqlCommand CreateCommand(string procedureName, Hashtable cmdParams)
        {
            MySqlCommand command = new MySqlCommand(procedureName, connection);
            command.CommandType = CommandType.StoredProcedure;
            foreach (DictionaryEntry entry in cmdParams)
            {
                command.Parameters.AddWithValue((string)entry.Key, entry.Value);
            }
            return command;
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
