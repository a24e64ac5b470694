/*
 * Runs the product's database scripts over a MySqlConnector connection. Install reads the database
 * name into a static field and rewrites the connection string to point at information_schema. It
 * then opens the connection and hands it to ExecuteSql. ExecuteSql builds a USE or drop-and-create
 * prefix and appends a script file chosen by the option and cut by GetScript. It splits the result
 * into batches and runs them in order until one fails. GetScript reads files beside the static
 * masterControllerExe path, which Install copies from the instance property just before
 * ExecuteSql. Uninstall drops the database named by the static databaseName, which Install sets.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.SetupWizard.Properties;
using MySqlConnector;

namespace IXMEBEX.Aurora.SetupWizard
{
    /// <summary>
    /// class to install script
    /// </summary>
    public class ScriptInstall
    {
        #region const
        /// <summary>
        /// Option values compared in ExecuteSql; together with the literal "Create" they pick the
        /// script. Any other option runs only the USE batch.
        /// </summary>
        public const string UPDATE_OPTION = "Update";
        public const string INSTALL_TEMPLATES = "InstallTemplates";
        public const string ADD_ASPNET = "AddASPNET";
        public const string ADD_MULTILANGUAGEUI = "AddMultiLanguageUI";
        public const string UPDATE_AWSMARKETPLACE = "AWSMarketplaceUpdate";
        #endregion

        /// <summary>
        /// Gets or sets the master controller exe.
        /// </summary>
        /// <value>The master controller exe.</value>
        private static string masterControllerExe;
        /// <summary>
        /// Install copies this into the static masterControllerExe field before any script is read,
        /// because the static GetScript cannot see the property.
        /// </summary>
        public string MasterControllerExe { get; set; }

        /// <summary>
        /// connection string to install database.
        /// </summary>
        private string conStr = "packet size=4096;integrated security=SSPI;data source=\"(local)\";" +
            "persist security info=False;initial catalog=master";

        /// <summary>
        /// Name of the database to install.
        /// </summary>
        private static string databaseName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptInstall"/> class.
        /// </summary>
        public ScriptInstall(string masterControllerExe)
        {
            MasterControllerExe = masterControllerExe;
        }

        /// <summary>
        /// Gets the script.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="old_version">The old_version.</param>
        /// <param name="current_version">The current_version.</param>
        /// <returns></returns>
        private static string GetScript(string name, string old_version, string current_version)
        {
            string url = string.Empty;

            string __exFile = masterControllerExe;
            // Cuts the file name after the last backslash and adds the DataBase folder, e.g.
            // C:\App\ctl.exe and Install.txt give C:\App\DataBase\Install.txt. A path with no
            // backslash makes LastIndexOf return -1 and Remove throw.
            url = __exFile.Remove(__exFile.LastIndexOf('\\'));
            url = url + "\\DataBase\\" + name;

            StreamReader sr = File.OpenText(url);
            string script = sr.ReadToEnd();

            // Empty versions mean the start or end of the file. Example: with markers "1.0" and
            // "1.1" in the file, the text runs from the last "1.0" to the last "1.1", so only the
            // statements between them are returned.
            int start = string.IsNullOrEmpty(old_version) ? 0 : script.LastIndexOf(old_version);
            int end = string.IsNullOrEmpty(current_version) ? script.Length : script.LastIndexOf(current_version);

            if (!string.IsNullOrEmpty(old_version) && start == -1)
            {
                throw new Exception("Cannot update Database from version " + old_version);
            }

            if (!string.IsNullOrEmpty(current_version) && end == -1)
            {
                throw new Exception("Cannot update Database to version " + current_version);
            }

            // Skips the rest of the old version's marker line so that line is not run. When no
            // version is given, start stays 0 and the file is read from its first character.
            if (start != 0)
            {
                start = script.IndexOf("\n", start);
            }

            // An end at or before the start yields an empty script, for example when both versions
            // are the same marker. Then only the USE batch runs.
            if ((end - start) <= 0)
            {
                return "";
            }

            return script.Substring(start, (end - start));
        }

        /// <summary>
        /// Escapes a name for use inside square brackets.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Doubles each closing bracket so a name like a]b stays one bracketed identifier:
            // [a]]b]. Null becomes an empty name.
            return (name ?? string.Empty).Replace("]", "]]");
        }

        /// <summary>
        /// Escapes a value for use inside a string literal.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            // Doubles single quotes so the text stays inside one literal, e.g. it's becomes it''s.
            // Null becomes empty.
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Hides the password of a connection string.
        /// </summary>
        private static string HidePassword(string connection)
        {
            // Keeps the key and equals sign and masks everything up to the next semicolon. For
            // example, "User ID=sa;Password=abc;" is logged as "User ID=sa;Password=*****;". Both
            // password and pwd match, in any case.
            return Regex.Replace(connection ?? string.Empty, "((?:password|pwd)\\s*=)[^;]*", "$1*****", RegexOptions.IgnoreCase);
        }

        #region public functions
        /// <summary>
        /// Gets the login.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <returns></returns>
        public static string GetLogin(string connectionString)
        {
            // Rebuilds the connection string with database=information_schema (MariaDB's catalog), so connecting does not depend
            // on the target database existing. The key must be exactly lowercase "database" after
            // trimming; other keys pass through unchanged. Every part gets a ';' appended, so an
            // input ending in ';' comes out ending in ';;'.
            string con = string.Empty;
            char[] sep = new char[] { ';' };
            string[] conParams = connectionString.Split(sep);
            // Example: "server=h; database=app" becomes "server=h;database=information_schema;".
            // The replaced part loses its leading space, while the other parts are copied
            // untrimmed.
            foreach (string param in conParams)
            {
                char[] prmSep = new char[] { '=' };
                string[] param1 = param.Split(prmSep);
                if ((param1[0] != null) && (param1[0].Trim() == "database"))
                {
                    con = con + "database" + "=" + "information_schema" + ";";
                }
                else
                {
                    con = con + param + ";";
                }
            }

            return con;
        }

        /// <summary>
        /// Installs the script
        /// </summary>
        /// <param name="_databasename">database name</param>
        /// <param name="option">Install or update script.</param>
        /// <param name="old_version">The old_version.</param>
        /// <param name="current_version">The current_version.</param>
        /// <returns></returns>
        private static bool ExecuteSql(MySqlConnection sqlCon, string _databasename, string option, string old_version,
            string current_version, ref string errMsg)
        {
            EventLogger.WriteToEventLog("ExecuteSql>> " + option, "Controller Installer",
                System.Diagnostics.EventLogEntryType.Information, Resources.EventViewerFolder);

            bool ret = true;
            string[] sql;
            // A GO separator needs whitespace after it, and either whitespace before it or a line
            // start. The surrounding whitespace is consumed with it.
            Regex go = new Regex("\\s+GO\\s+|^GO\\s+", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            string script = string.Empty;
            // Create drops any existing database of that name before creating it again, then
            // appends the whole Install.txt with no version cut.
            if (option == "Create")
            {
                script = "DROP DATABASE IF EXISTS [" + QuoteIdentifier(_databasename) + "]\n GO\n\n CREATE DATABASE [" + QuoteIdentifier(_databasename) +
                                "]\n GO \n\n USE [" + QuoteIdentifier(_databasename) + "]\n GO \n\n";
                script = script + "\n" + GetScript("Install.txt", "", "");
            }
            else
            {
                // Every other option first selects the database. Only the update script is cut by
                // version; the others are read whole.
                script = "USE [" + QuoteIdentifier(_databasename) + "]\n GO\n";
                switch (option)
                {
                    case UPDATE_OPTION:
                        script = script + "\n" + GetScript("UpdateScript.txt", old_version, current_version);
                        break;

                    case INSTALL_TEMPLATES:
                        script = script + "\n" + GetScript("InstallDefaultTemplates.sql", string.Empty, string.Empty);
                        break;

                    case ScriptInstall.ADD_MULTILANGUAGEUI:
                        script = script + "\n" + GetScript("MultiLanguageUI.txt", string.Empty, string.Empty);
                        break;
                    case UPDATE_AWSMARKETPLACE:
                        script = script + "\n" + GetScript("AWSMarketplaceUpdateScript.txt", string.Empty, string.Empty);
                        break;
                }
            }

            // The MariaDB client's DELIMITER lines and "END //" ends (procedures.sql) end a batch as GO does.
            script = Regex.Replace(script, "^DELIMITER\\s+\\S+[ \\t]*$|//[ \\t]*$", "\nGO\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            // Split keeps the text between separators. Empty pieces, such as the one before a GO
            // at the very start, are skipped by the length check below.
            sql = go.Split(script);
            // One command object is reused for every batch on the connection that Install opened.
            MySqlCommand comm = sqlCon.CreateCommand();
            comm.Connection = sqlCon;

            foreach (string stSql in sql)
            {
                if (stSql.Length > 0)
                {
                    comm.CommandText = stSql;
                    comm.CommandType = System.Data.CommandType.Text;
                    try
                    {
                        comm.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // The first failing batch is logged and stops the loop, so later batches
                        // do not run. No transaction is opened here, so batches already run are
                        // not rolled back by this method. The statement text is added to errMsg
                        // only when the exception has an inner exception.
                        EventLogger.WriteToEventLog(stSql, "Controller Installer", System.Diagnostics.EventLogEntryType.Error, Resources.EventViewerFolder);
                        ret = false;
                        errMsg = e.Message;
                        if (e.InnerException != null)
                        {
                            errMsg = "SQL Statement: " + stSql + ". Error:" + errMsg + " " + e.InnerException.Message;
                        }

                        break;
                    }
                }
            }

            EventLogger.WriteToEventLog("ExecuteSql<< " + option, "Controller Installer",
                System.Diagnostics.EventLogEntryType.Information, Resources.EventViewerFolder);
            return ret;
        }

        /// <summary>
        /// Executes the drop.
        /// </summary>
        /// <param name="sqlCon">The SQL connection.</param>
        private static void ExecuteDrop(MySqlConnection sqlCon)
        {
            // Closes an open connection and reopens it, so the drop always runs on a freshly
            // opened connection, then closes it again.
            if (sqlCon.State != System.Data.ConnectionState.Closed)
            {
                sqlCon.Close();
            }
            sqlCon.Open();

            MySqlCommand comm = sqlCon.CreateCommand();
            comm.Connection = sqlCon;
            // Uses the static databaseName from the last Install call, quoted like the names in
            // ExecuteSql.
            string sql = " DROP DATABASE IF EXISTS [" + QuoteIdentifier(databaseName) + "]\n";
            comm.CommandText = sql;
            comm.CommandType = System.Data.CommandType.Text;
            comm.ExecuteNonQuery();
            sqlCon.Close();
        }
        #endregion

        /// <summary>
        /// Installs the specified connection string.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="option">The option.</param>
        /// <param name="old_version">The old_version.</param>
        /// <param name="current_version">The current_version.</param>
        /// <returns></returns>

        public bool Install(string connectionString, string option, string old_version, string current_version, ref string errMsg)
        {
            EventLogger.WriteToEventLog("Install>> " + option, "Controller Installer",
                System.Diagnostics.EventLogEntryType.Information, Resources.EventViewerFolder);
            bool ret = true;

            try
            {
                // The name is read before conStr is rewritten to point at the catalog.
                databaseName = GetDatabaseName(connectionString);
                // From here conStr points at information_schema. Uninstall on this instance reuses
                // it when the saved state holds no connection string.
                conStr = GetLogin(connectionString);
                EventLogger.WriteToEventLog("Install conStr=" + HidePassword(conStr), "Controller Installer",
                    System.Diagnostics.EventLogEntryType.Information, Resources.EventViewerFolder);
                // The using block closes the connection after ExecuteSql, also when it throws.
                using (MySqlConnection sqlCon = new MySqlConnection(conStr))
                {
                    sqlCon.Open();
                    // Must come before ExecuteSql, because GetScript reads the static field, not
                    // the property.
                    masterControllerExe = MasterControllerExe;
                    ret = ExecuteSql(sqlCon, databaseName, option, old_version, current_version, ref errMsg);
                }
            }
            catch (Exception ex)
            {
                // Errors outside the batch loop land here, such as a missing script file, a bad
                // path or a failed open. They return false with the message. Batch errors are
                // caught inside ExecuteSql and only return false.
                ret = false;
                errMsg = ex.Message;
                if (ex.InnerException != null)
                {
                    errMsg = errMsg + "\n" + ex.InnerException.Message;
                }

                EventLogger.WriteToEventLog(errMsg, "Controller Installer", System.Diagnostics.EventLogEntryType.Error, Resources.EventViewerFolder);
            }

            EventLogger.WriteToEventLog("Install<< " + option, "Controller Installer",
                System.Diagnostics.EventLogEntryType.Information, Resources.EventViewerFolder);
            return ret;
        }

        /// <summary>
        /// Returns the trimmed value of the first part whose trimmed key is exactly lowercase
        /// "database", or an empty string if there is none. A "database" part with no '=' makes
        /// param1[1] throw. Text after a second '=' is dropped.
        /// </summary>
        private string GetDatabaseName(string connectionString)
        {
            char[] sep = new char[] { ';' };
            string[] conParams = connectionString.Split(sep);
            string databaseName = string.Empty;
            foreach (string param in conParams)
            {
                char[] prmSep = new char[] { '=' };
                string[] param1 = param.Split(prmSep);
                if ((param1[0] != null) && (param1[0].Trim() == "database"))
                {
                    databaseName = param1[1].Trim();
                    break;
                }
            }
            return databaseName;
        }

        /// <summary>
        /// Uninstalls the specified saved state.
        /// </summary>
        /// <param name="savedState">State of the saved.</param>
        public void Uninstall(IDictionary savedState)
        {
            // When the saved state holds an encrypted connection string, it is decrypted with the
            // key and IV stored beside it and replaces conStr. Otherwise the value from an earlier
            // Install on this instance, or the field's initial value, is used.
            if (savedState.Contains("conStr"))
            {
                RijndaelCryptography rc = new RijndaelCryptography();
                rc.Key = (byte[])savedState["key"];
                rc.IV = (byte[])savedState["IV"];
                conStr = rc.Decrypt((byte[])savedState["conStr"]);
            }

            // ExecuteDrop opens and closes the connection itself; the using block only disposes
            // it.
            using (MySqlConnection sqlCon = new MySqlConnection(conStr))
            {
                ExecuteDrop(sqlCon);
            }
        }
    }
}
