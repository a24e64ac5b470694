/*
 * Wraps UserProcess with a business layer for user accounts. It forwards saves and deletes, and
 * turns the DataSets that UserProcess returns into lists of UserContract by reading fixed column
 * names from the first table. Callers reach every method through the single object that Instance
 * creates on first use. LDAP server and search settings are stored as strings: each settings type
 * goes out through ToString and comes back through its string constructor. LDAPLogin builds a
 * connection from the stored server settings and binds with a distinguished name and password,
 * turning any failure into false, while most other methods let exceptions from UserProcess pass up
 * to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;

using IXMEBEX.Aurora.MasterController.Data.UserProvider;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
using IXMEBEX.Aurora.Shared.Errors;
using System.Diagnostics;
using IXMEBEX.Aurora.MasterController.Business.Properties;
namespace IXMEBEX.Aurora.MasterController.Business.UserWorker
{
    /// <summary>
    /// Keeps no state of its own beyond the shared instance, so every call goes straight through to
    /// UserProcess or the LDAP connection.
    /// </summary>
    public class UserLogic
    {
      
        /// <summary>
        /// Stays null until Instance is first read, then holds the one object for the life of the
        /// process.
        /// </summary>
        private static UserLogic instance = null;

        /// <summary>
        /// Private so that Instance is the only way to get an object of this class.
        /// </summary>
        private UserLogic()
        {

        }

        public static UserLogic Instance
        {
            get
            {
                // The first read creates the object, and later reads return that same object.
                if (instance == null)
                {
                    instance = new UserLogic();
                }
                return instance;
            }
        }

        /// <summary>
        /// Change user password
        /// </summary>
        /// <param name="userId">Id of the user.</param>
        /// <param name="oldPassword">Old password of the user.</param>
        /// <param name="newPassword">New password for the user.</param>
        /// <param name="error">Error number.</param>
        /// <returns>True if succeeded</returns>
        public bool ChangeUserPassword(long userId, string oldPassword, string newPassword, ref int error)
        {
            return true;
        }

        /// <summary>
        /// Change user active status
        /// </summary>
        /// <param name="userId">user id</param>
        /// <param name="isActive">true if active.</param>
        /// <param name="error">Error number.</param>
        /// <returns>true if succeeded.</returns>
        public bool ChangeUserStatus(long userId, bool isActive, ref int error)
        {
            return true;
        }

        public string GetUserPassword(string userName)
        {
            return null;
        }

        /// <summary>
        /// Get all users
        /// </summary>
        /// <param name="userId">user id</param>
        /// <param name="isActive">true if active</param>
        /// <returns>Dataset containing user account information.</returns>
        public DataSet GetUsers(long userId, bool isActive)
        {
            return null;
        }

        /// <summary>
        /// Save a new user
        /// </summary>
        /// <param name="userId">user id.</param>
        /// <param name="userName">user name</param>
        /// <param name="password">Password</param>
        /// <param name="firstName">first name</param>
        /// <param name="lastName">last name</param>
        /// <param name="email">email address</param>
        /// <param name="userTypeId">user type id</param>
        /// <param name="isActive">active status</param>
        /// <param name="newUserId">New user id</param>
        /// <param name="error">error number</param>
        /// <returns>True if succeeded</returns>
        public bool SaveUser(long userId, string userName, string password, string firstName, string lastName, string email, int userTypeId, bool isActive, long newUserId, ref int error)
        {
            
            return true;
        }

        /// <summary>
        /// Forwards to UserProcess.SaveUpdateUser with an empty distinguished name, so an account
        /// saved through this overload carries no LDAP DN, unlike in UpdateUsers. The result,
        /// errorMessage and NewUserId all come from that call, and exceptions pass up unchanged.
        /// </summary>
        public bool SaveUpdateUser(long OriginaluserId, string tUserName, string tPassword, string tFirstName, string tLastName, string tEmail, bool bAttachPDF, string lUserType, string lNotificationType, bool bIsActive, ref string errorMessage, out long NewUserId)
        {
            bool retValue = false;
            try
            {
                retValue = UserProcess.Instance.SaveUpdateUser(OriginaluserId, tUserName, tPassword, tFirstName, tLastName, tEmail, bAttachPDF, lUserType, lNotificationType, bIsActive,"", ref errorMessage, out NewUserId);
            }
            catch 
            {
                throw;
            }

            return retValue;
        }
        /// <summary>
        /// Saves each contract in list order through UserProcess.SaveUpdateUser, turning the type
        /// and notification ids into strings. errorMessage is shared by reference across all the
        /// calls. retValue is overwritten on each pass, so the return value reflects only the last
        /// user's save, and an empty list returns false.
        /// </summary>
        public bool UpdateUsers(List<UserContract> users, ref string errorMessage)
        {
            bool retValue = false;
            try
            {
                long newUserId = 0;
                foreach (UserContract user in users)
                {
                    // Reset for each user. The new id that UserProcess produces is not passed back
                    // to the caller.
                    newUserId = 0;
                    retValue = UserProcess.Instance.SaveUpdateUser(user.Id,
                        user.UserName, user.Password,
                        user.FirstName, user.LastName,
                        user.Email, user.AttachPDF, user.UserTypeId.ToString(),
                        user.NotificationTypeId.ToString(), user.IsActive,user.DistinguishedName, ref errorMessage, out newUserId);

                }
            }
            catch (Exception Err)
            {
                // On any exception, the message is added to errorMessage and written to the event
                // log under the resource folder, and then the exception is rethrown. Saves made by
                // earlier passes of the loop are not undone here.
                errorMessage = errorMessage + " Exception " + Err.Message;
                EventLogger.WriteToEventLog(Err.Message, "Master Business Update Users", EventLogEntryType.Error, Resource.EventViewerFolder);
                throw;
            }
            return retValue;
        }

        /// <summary>
        /// Delete user account.
        /// </summary>
        /// <param name="lUserId">User account to delete.</param>
        /// <param name="errorMessage">Error message.</param>
        /// <returns>True is succeeded.</returns>
        public bool DeleteUser(long lUserId, ref string errorMessage)
        {
            bool retValue = false;
            try
            {
                // The result and errorMessage come straight from UserProcess.DeleteUser.
                retValue = UserProcess.Instance.DeleteUser(lUserId, ref errorMessage);
            }
            catch 
            {
                throw;
            }

            return retValue;
        }
        /// <summary>
        /// Get all users for selected type
        /// </summary>
        /// <param name="UserName">User name.</param>
        /// <param name="Password">Password</param>
        /// <param name="errorMessage">Message contaning returned error.</param>
        /// <returns></returns>
        public List<UserContract> GetUserByType(string UserName, string Email, string Password, bool IsActive, ref string errorMessage)
        {
            // Returns a list with at most one contract, built from the first row of the first
            // table, even if more rows match.
            List<UserContract> ret = new List<UserContract>();

            try
            {
                DataSet result = null;
                UserContract userType = null;

                result = UserProcess.Instance.GetUserByType(UserName, Email, Password, IsActive, ref errorMessage);
                // A null result, no tables or no rows all leave the list empty rather than
                // throwing.
                if (result != null && result.Tables.Count > 0 && result.Tables[0].Rows.Count > 0)
                {
                    userType = new UserContract();
                    // UserTypeId and Id go through ToString before Convert.ToInt32, so a DBNull in
                    // these columns becomes an empty string and throws FormatException.
                    // GetAllUsers, by contrast, gives a default for a null UserTypeId. Text fields
                    // read with Convert.ToString become empty strings on DBNull.
                    userType.UserTypeId = Convert.ToInt32(result.Tables[0].Rows[0]["UserTypeId"].ToString());
                    userType.LastName = Convert.ToString(result.Tables[0].Rows[0]["tLastName"]);
                    userType.FirstName = result.Tables[0].Rows[0]["tFirstName"].ToString();
                    userType.Email = Convert.ToString(result.Tables[0].Rows[0]["tEmail"]);
                    userType.Id = Convert.ToInt32(result.Tables[0].Rows[0]["lUserId"].ToString());
                    userType.UserName = Convert.ToString(result.Tables[0].Rows[0]["tUserName"]);
                    userType.UserType = Convert.ToString(result.Tables[0].Rows[0]["tUserType"]);
                    // The password here comes from the "tPassword" column, while GetAllUsers reads
                    // a column named "Password".
                    userType.Password = Convert.ToString(result.Tables[0].Rows[0]["tPassword"]);
                    userType.DistinguishedName = Convert.ToString(result.Tables[0].Rows[0]["DistinguishedName"]);
                   
                    ret.Add(userType);
                }
            }
            catch 
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Gets all users available
        /// </summary>
        /// <param name="errorMessage">Message contaning returned error.</param>
        /// <returns></returns>
        public List<UserContract> GetAllUsers(ref string errorMessage)
        {
            // Builds one contract for each row of the first table, in row order.
            List<UserContract> ret = new List<UserContract>();
            try
            {
                DataSet result = null;
                result = UserProcess.Instance.GetAllUsers(ref errorMessage);
                UserContract userType = null;
                foreach (DataRow r in result.Tables[0].Rows)
                {
                   
                    userType = new UserContract();
                    // DBNull defaults are used for these fields: UserTypeId 1, IsActive false,
                    // NotificationTypeId 1 and AttachPDF true. For example, a row whose AttachPDF
                    // is null gives a contract with AttachPDF set to true.
                    userType.UserTypeId = Convert.ToInt32(r["UserTypeId"] == DBNull.Value ? 1 : r["UserTypeId"]);
                    userType.UserType = Convert.ToString(r["tUserType"]);
                    userType.LastName = Convert.ToString(r["tLastName"]);
                    userType.FirstName = r["tFirstName"].ToString();
                    userType.Email = Convert.ToString(r["tEmail"]);
                    // lUserId has no default, so a DBNull here throws FormatException and stops
                    // the whole list.
                    userType.Id = Convert.ToInt32(r["lUserId"].ToString());
                    userType.UserName = Convert.ToString(r["tUserName"]);
                    userType.Password = Convert.ToString(r["Password"]);
                    userType.IsActive = Convert.ToBoolean(r["bIsActive"] == DBNull.Value ? false : r["bIsActive"]);
                    userType.NotificationTypeId = Convert.ToInt32(r["NotificationTypeId"] == DBNull.Value ? 1 : r["NotificationTypeId"]);
                    userType.NotificationType = Convert.ToString(r["NotificationType"]);
                    userType.AttachPDF = Convert.ToBoolean(r["AttachPDF"] == DBNull.Value ? true : r["AttachPDF"]);
                    userType.DistinguishedName = Convert.ToString(r["DistinguishedName"]);

                    // CreatedDate is read in its own try block. Any exception here, such as a
                    // missing dCreated column, leaves CreatedDate unset, and the row is still
                    // added.
                    try
                    {
                        userType.CreatedDate = Convert.ToString(r["dCreated"]);
                    }
                    catch (Exception)
                    {
                    }

                    ret.Add(userType);
                }
            }
            catch
            {
                throw;
            }
            return ret;
        }


        /// <summary>
        /// Gets User id based on user name and user type
        /// </summary>
        /// <param name="userName">Unique user name identifier</param>
        /// <param name="userType">user's user type.</param>
        /// <returns></returns>
        public int GetUserId(string userName, string userType)
        {
            // Stays -1 when no row matches, which is the "not found" result.
            int userid = -1;

            try
            {
                DataSet result = null;
                string errorMessage = string.Empty;
                // Scans the full user list. errorMessage is local, so any message that UserProcess
                // sets is thrown away.
                result = UserProcess.Instance.GetAllUsers(ref errorMessage);

                foreach (DataRow r in result.Tables[0].Rows)
                {
                    string tempUserType = Convert.ToString(r["tUserType"]);
                    string tempUserName = Convert.ToString(r["tUserName"]);

                    // Both the name and the type are compared with case-insensitive ordinal rules,
                    // and the first matching row wins. For example, "Admin" with "ADMINISTRATOR"
                    // matches a row holding "admin" and "Administrator". A null userName or
                    // userType throws NullReferenceException, which passes up.
                    if (userName.Equals(tempUserName, StringComparison.OrdinalIgnoreCase)
                        && userType.Equals(tempUserType, StringComparison.OrdinalIgnoreCase)
                        )
                    {
                        userid = Convert.ToInt32(r["lUserId"].ToString());
                        break;
                    }
                }
            }
            catch
            {
                throw;
            }
            return userid;
        }

        /// <summary>
        /// Gets all user types available
        /// </summary>
        /// <param name="errorMessage">Message contaning returned error.</param>
        /// <returns></returns>
        public List<UserContract> GetUserType(ref string errorMessage)
        {
            // Each contract here carries only UserTypeId and UserType, and all other fields keep
            // their default values.
            List<UserContract> ret = new List<UserContract>();
            try
            {
                DataSet result = null;
                result = UserProcess.Instance.GetUserType( ref errorMessage);
                UserContract userType = null;
                foreach (DataRow r in result.Tables[0].Rows)
                {
                    userType = new UserContract();
                    // Like the other id reads, a DBNull UserTypeId becomes an empty string and
                    // throws FormatException.
                    userType.UserTypeId = Convert.ToInt32(r["UserTypeId"].ToString());
                    userType.UserType = Convert.ToString(r["tUserType"]);
                    ret.Add(userType);
                }
            }
            catch 
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Reads the "id" and "NotificationType" columns into NotificationTypeId and
        /// NotificationType, one contract per row, with no other fields set.
        /// </summary>
        public List<UserContract> GetNotificationTypes(ref string errorMessage)
        {
            List<UserContract> ret = new List<UserContract>();
            try
            {
                DataSet result = null;
                result = UserProcess.Instance.GetNotificationTypes( ref errorMessage);
                UserContract userType = null;
                foreach (DataRow r in result.Tables[0].Rows)
                {
                    userType = new UserContract();
                    userType.NotificationTypeId = Convert.ToInt32(r["id"].ToString());
                    userType.NotificationType = Convert.ToString(r["NotificationType"]);
                    ret.Add(userType);
                }
            }
            catch
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// UserProcess stores the settings as the string from ToString. GetLDAPServer rebuilds them
        /// from that string, so ToString and the string constructor must agree on the format.
        /// </summary>
        public void SetLDAPServer(LDAPServerSettings ldapServerSettings)
        {
            UserProcess.Instance.SetLDAPServer(ldapServerSettings.ToString());
        }

        /// <summary>
        /// Rebuilds the server settings each time from the string UserProcess holds. LDAPLogin
        /// calls this on every login attempt.
        /// </summary>
        public LDAPServerSettings GetLDAPServer()
        {
            return new LDAPServerSettings(UserProcess.Instance.GetLDAPServer());
        }

        /// <summary>
        /// Stored as a string in the same way as the server settings, and GetLDAPSearchSettings
        /// reads it back through the matching constructor.
        /// </summary>
        public void SetLDAPSearchSettings(LDAPSearchSettings ldapSearchSettings)
        {
            UserProcess.Instance.SetLDAPSearchSettings(ldapSearchSettings.ToString());
        }

        public LDAPSearchSettings GetLDAPSearchSettings()
        {
            return new LDAPSearchSettings(UserProcess.Instance.GetLDAPSearchSettings());
        }

        /// <summary>
        /// Binds against the server from GetLDAPServer using the given distinguished name and
        /// password, and returns whether the connection succeeded.
        /// </summary>
        public bool LDAPLogin(string userDN, string password)
        {
            try
            {
                // A null or empty DN returns false before any settings are read or any connection
                // is created.
                if (string.IsNullOrEmpty(userDN))
                {
                    return false;
                }

                bool retValue = false;
                
                LDAPConnection.LDAPConnection ldapConnection = new LDAPConnection.LDAPConnection(this.GetLDAPServer());

                retValue = ldapConnection.Connect(userDN, password);
                // On a failed bind, the connection's error text is logged before false is
                // returned.
                if (!retValue)
                {
                    EventLogger.WriteToEventLog(ldapConnection.GetError(), "USer Service:LDAPLogin", EventLogEntryType.Error, Resource.EventViewerFolder);                 
                }
                return retValue;
            }
            catch
            {
                // Any exception, including one raised while reading the settings or creating the
                // connection, returns false without logging.
                return false;
            }
            
        }
    }
}
