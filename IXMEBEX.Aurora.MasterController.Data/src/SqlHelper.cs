using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace IXMEBEX.Aurora.MasterController.Data
{
    /// <summary>
    /// Opens a connection to the Aurora database for each call and runs parameterized SQL or a
    /// stored procedure on it. The connection string is the ConnectionString appSetting unless
    /// the caller passes one.
    /// </summary>
    internal static class SqlHelper
    {
        /// <summary>
        /// The ConnectionString appSetting of the running program.
        /// </summary>
        internal static string ConnectionString
        {
            get { return ConfigurationManager.AppSettings["ConnectionString"]; }
        }

        /// <summary>
        /// A parameter; null is sent as SQL NULL.
        /// </summary>
        internal static MySqlParameter P(string name, object value)
        {
            return new MySqlParameter(name, value ?? DBNull.Value);
        }

        /// <summary>
        /// An OUT parameter of a stored procedure.
        /// </summary>
        internal static MySqlParameter Out(string name, MySqlDbType type)
        {
            MySqlParameter parameter = new MySqlParameter(name, type);
            parameter.Direction = ParameterDirection.Output;
            return parameter;
        }

        /// <summary>
        /// Fills a DataSet with every result set of the SQL text.
        /// </summary>
        internal static DataSet ExecuteDataSet(string sql, params MySqlParameter[] parameters)
        {
            return ExecuteDataSet(ConnectionString, CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Fills a DataSet with every result set of the SQL text or stored procedure.
        /// </summary>
        internal static DataSet ExecuteDataSet(string conStr, CommandType type, string sql, params MySqlParameter[] parameters)
        {
            DataSet ds = new DataSet();
            using (MySqlConnection connection = new MySqlConnection(conStr ?? ConnectionString))
            using (MySqlCommand command = CreateCommand(connection, type, sql, parameters))
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(command))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// Runs the SQL text and returns the number of rows it changed.
        /// </summary>
        internal static int ExecuteNonQuery(string sql, params MySqlParameter[] parameters)
        {
            return ExecuteNonQuery(ConnectionString, CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Runs the SQL text or stored procedure and returns the number of rows it changed; OUT
        /// parameters hold their values afterwards.
        /// </summary>
        internal static int ExecuteNonQuery(string conStr, CommandType type, string sql, params MySqlParameter[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(conStr ?? ConnectionString))
            using (MySqlCommand command = CreateCommand(connection, type, sql, parameters))
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs the SQL text; false with the error's message in errorMessage when it fails.
        /// </summary>
        internal static bool TryExecute(string sql, ref string errorMessage, params MySqlParameter[] parameters)
        {
            try
            {
                ExecuteNonQuery(sql, parameters);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Runs the SQL text and returns the first column of the first row (null for no row or
        /// SQL NULL).
        /// </summary>
        internal static object ExecuteScalar(string sql, params MySqlParameter[] parameters)
        {
            using (MySqlConnection connection = new MySqlConnection(ConnectionString))
            using (MySqlCommand command = CreateCommand(connection, CommandType.Text, sql, parameters))
            {
                connection.Open();
                object value = command.ExecuteScalar();
                return value == DBNull.Value ? null : value;
            }
        }

        /// <summary>
        /// The rows of the first result set of the SQL text.
        /// </summary>
        internal static DataRowCollection ExecuteRows(string sql, params MySqlParameter[] parameters)
        {
            return ExecuteDataSet(sql, parameters).Tables[0].Rows;
        }

        /// <summary>
        /// The value of a named setting of tbl_Settings (null when it is not stored).
        /// </summary>
        internal static string GetSetting(string name)
        {
            object value = ExecuteScalar("SELECT Value FROM tbl_Settings WHERE Name = @name", P("@name", name));
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// Stores a named setting of tbl_Settings, replacing its earlier value.
        /// </summary>
        internal static void SetSetting(string name, string value)
        {
            ExecuteNonQuery("REPLACE INTO tbl_Settings (Name, Value) VALUES (@name, @value)", P("@name", name), P("@value", value));
        }

        /// <summary>
        /// A column's value as int?, null for SQL NULL.
        /// </summary>
        internal static int? NullableInt(DataRow row, string column)
        {
            return row.IsNull(column) ? (int?)null : Convert.ToInt32(row[column]);
        }

        /// <summary>
        /// A column's value as bool?, null for SQL NULL.
        /// </summary>
        internal static bool? NullableBool(DataRow row, string column)
        {
            return row.IsNull(column) ? (bool?)null : Convert.ToBoolean(row[column]);
        }

        /// <summary>
        /// Parameters @name0, @name1, ... holding the values, for an IN (...) list; their names
        /// joined with commas come back in names.
        /// </summary>
        internal static MySqlParameter[] InList<T>(string name, IList<T> values, out string names)
        {
            MySqlParameter[] parameters = new MySqlParameter[values.Count];
            string[] parameterNames = new string[values.Count];
            for (int index = 0; index < values.Count; index++)
            {
                parameterNames[index] = "@" + name + index;
                parameters[index] = P(parameterNames[index], values[index]);
            }
            names = string.Join(", ", parameterNames);
            return parameters;
        }

        private static MySqlCommand CreateCommand(MySqlConnection connection, CommandType type, string sql, MySqlParameter[] parameters)
        {
            MySqlCommand command = new MySqlCommand(sql, connection);
            command.CommandType = type;
            if (parameters != null)
            {
                command.Parameters.AddRange(parameters);
            }
            return command;
        }
    }
}
