/*
 * Wraps one MySQL connection for the upgrader: createConnection opens it, executeQuery and
 * executeNonQuery run statements on it, and closeConnection closes it. All of these members share
 * the connection field, so createConnection must succeed before any other call.
 */
using System.Data;
using MySqlConnector;
using System.Collections.Generic;
using System.Linq;
using System;

namespace AuroraTemplateUpgrader
{
    public class DataAccess
    {
        /// <summary>
        /// Set only by createConnection and null until then, so the other methods depend on that
        /// call having been made.
        /// </summary>
        protected MySqlConnection connection;

        /// <summary>
        /// Builds a SQL login connection string from the four arguments and opens it. Returns false
        /// only on MySqlException; other exceptions reach the caller.
        /// </summary>
        public bool createConnection(string SqlInstance, string DatabaseName, string username, string password)
        {
            LogFile.Instance.WriteToLogFile("Creating Database connection");
            string sConnectionString = "Data Source = " + SqlInstance + ";Initial Catalog = " + DatabaseName + ";User ID = " + username + ";Password = " + password;
            connection = new MySqlConnection(sConnectionString);
            try
            {   
                // The connection was just created, so it is not Open and Open runs; a Broken state
                // also passes the first test.
                if (connection.State != System.Data.ConnectionState.Open || connection.State == System.Data.ConnectionState.Broken)
                {
                    connection.Open();
                }
            }
            catch (MySqlException sqle)
            {
                Console.WriteLine("Upgrade Failed!");
                Console.WriteLine("Usage: AuroraDatabaseUpgrader.exe <Sql_Instance> <DatabaseName> <UserName> <Password>");
                LogFile.Instance.WriteToLogFile("Sql connection failed.");
                LogFile.Instance.WriteToLogFile(sqle.Message);
                LogFile.Instance.WriteToLogFile("Usage: AuroraDatabaseUpgrader.exe <Sql_Instance> <DatabaseName> <UserName> <Password>");
                Console.WriteLine("For more details refer LogFile.txt in the same folder of executable.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fill runs the SELECT on the shared connection and adds one table to the returned DataSet
        /// for each result set.
        /// </summary>
        public DataSet executeQuery(string Select)
        {
            DataSet ds = new DataSet();
            using (MySqlCommand cmd = new MySqlCommand(Select))
            {
                cmd.Connection = connection;
                MySqlDataAdapter adapter = new MySqlDataAdapter(Select, connection);
                adapter.Fill(ds);
            }
            return ds;
        }

        public bool executeNonQuery(string Update, Dictionary<string, string> colNameValpair)
        {
            bool isUpdateCommandExecuted;
            using (MySqlCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = Update;
                // Each key becomes a named parameter, so the keys must match the parameter names
                // used in Update.
                foreach (KeyValuePair<string, string> col in colNameValpair.AsEnumerable())
                {
                    cmd.Parameters.AddWithValue(col.Key, col.Value);
                }
                // Any nonzero affected-row count converts to true: 3 rows gives true, and 0 rows
                // gives false.
                isUpdateCommandExecuted = Convert.ToBoolean(cmd.ExecuteNonQuery());
            }
            return isUpdateCommandExecuted;
        }

        public void closeConnection()
        {
            LogFile.Instance.WriteToLogFile("Closing Database connection");
            // If the connection is already closed, this only logs that state.
            if (connection.State != System.Data.ConnectionState.Closed)
            {
                connection.Close();
            }
            else
            {
                LogFile.Instance.WriteToLogFile("connection.State = Closed");
            }
        }
    }
}
