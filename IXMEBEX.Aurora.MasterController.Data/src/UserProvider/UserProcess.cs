using System;
using System.Data;

namespace IXMEBEX.Aurora.MasterController.Data.UserProvider
{
    /// <summary>
    /// Aurora users, their types and notification types, and the LDAP settings. Errors are
    /// returned through errorMessage.
    /// </summary>
    public class UserProcess
    {
        private static UserProcess instance;

        private const string UserColumns =
            "SELECT u.lUserId, u.tUserName, u.tPassword, u.tPassword AS Password, u.tFirstName, u.tLastName, u.tEmail, u.UserTypeId, t.tUserType, " +
            "u.NotificationTypeId, n.NotificationType, u.AttachPDF, u.bIsActive, u.DistinguishedName, u.dCreated " +
            "FROM tbl_User u LEFT JOIN tbl_UserType t ON t.UserTypeId = u.UserTypeId LEFT JOIN tbl_NotificationType n ON n.id = u.NotificationTypeId ";

        public static UserProcess Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UserProcess();
                }
                return instance;
            }
        }

        /// <summary>
        /// Adds a user when originalUserId is 0, otherwise updates that user; newUserId is the
        /// user's id (0 on error). The type ids come as numbers in text.
        /// </summary>
        public bool SaveUpdateUser(long originalUserId, string userName, string password, string firstName, string lastName, string email, bool attachPdf,
            string userTypeId, string notificationTypeId, bool isActive, string distinguishedName, ref string errorMessage, out long newUserId)
        {
            newUserId = 0;
            try
            {
                string sql = originalUserId == 0
                    ? "INSERT INTO tbl_User (tUserName, tPassword, tFirstName, tLastName, tEmail, AttachPDF, UserTypeId, NotificationTypeId, bIsActive, DistinguishedName) " +
                      "VALUES (@userName, @password, @firstName, @lastName, @email, @attachPdf, @userTypeId, @notificationTypeId, @isActive, @dn); SELECT LAST_INSERT_ID()"
                    : "UPDATE tbl_User SET tUserName = @userName, tPassword = @password, tFirstName = @firstName, tLastName = @lastName, tEmail = @email, " +
                      "AttachPDF = @attachPdf, UserTypeId = @userTypeId, NotificationTypeId = @notificationTypeId, bIsActive = @isActive, DistinguishedName = @dn " +
                      "WHERE lUserId = @id; SELECT lUserId FROM tbl_User WHERE lUserId = @id";
                object id = SqlHelper.ExecuteScalar(sql, SqlHelper.P("@userName", userName), SqlHelper.P("@password", password),
                    SqlHelper.P("@firstName", firstName), SqlHelper.P("@lastName", lastName), SqlHelper.P("@email", email),
                    SqlHelper.P("@attachPdf", attachPdf), SqlHelper.P("@userTypeId", Convert.ToInt32(userTypeId)),
                    SqlHelper.P("@notificationTypeId", Convert.ToInt32(notificationTypeId)), SqlHelper.P("@isActive", isActive),
                    SqlHelper.P("@dn", distinguishedName ?? string.Empty), SqlHelper.P("@id", originalUserId));
                if (id == null)
                {
                    errorMessage = "User not found";
                    return false;
                }
                newUserId = Convert.ToInt64(id);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Removes the user.
        /// </summary>
        public bool DeleteUser(long userId, ref string errorMessage)
        {
            return SqlHelper.TryExecute("DELETE FROM tbl_User WHERE lUserId = @id", ref errorMessage, SqlHelper.P("@id", userId));
        }

        /// <summary>
        /// The user of that name (and e-mail, when one is given) with that active state whose
        /// password matches; with an empty password, the directory (LDAP) user of that name,
        /// whose password the directory checks. Columns as GetAllUsers. Null on error.
        /// </summary>
        public DataSet GetUserByType(string userName, string email, string password, bool isActive, ref string errorMessage)
        {
            try
            {
                return SqlHelper.ExecuteDataSet(UserColumns +
                    "WHERE u.tUserName = @userName AND u.bIsActive = @isActive AND (@email = '' OR u.tEmail = @email) " +
                    "AND ((@password = '' AND u.DistinguishedName <> '') OR (@password <> '' AND BINARY u.tPassword = BINARY @password))",
                    SqlHelper.P("@userName", userName), SqlHelper.P("@email", email ?? string.Empty),
                    SqlHelper.P("@password", password ?? string.Empty), SqlHelper.P("@isActive", isActive));
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Every user: lUserId, tUserName, tPassword/Password, tFirstName, tLastName, tEmail,
        /// UserTypeId, tUserType, NotificationTypeId, NotificationType, AttachPDF, bIsActive,
        /// DistinguishedName, dCreated. Null on error.
        /// </summary>
        public DataSet GetAllUsers(ref string errorMessage)
        {
            return Query(UserColumns + "ORDER BY u.tUserName", ref errorMessage);
        }

        /// <summary>
        /// The user types: UserTypeId, tUserType. Null on error.
        /// </summary>
        public DataSet GetUserType(ref string errorMessage)
        {
            return Query("SELECT UserTypeId, tUserType FROM tbl_UserType ORDER BY UserTypeId", ref errorMessage);
        }

        /// <summary>
        /// The notification types: id, NotificationType. Null on error.
        /// </summary>
        public DataSet GetNotificationTypes(ref string errorMessage)
        {
            return Query("SELECT id, NotificationType FROM tbl_NotificationType ORDER BY id", ref errorMessage);
        }

        /// <summary>
        /// Stores the LDAP server settings (LDAPServerSettings text form).
        /// </summary>
        public void SetLDAPServer(string settings)
        {
            SqlHelper.SetSetting("LDAPServer", settings);
        }

        /// <summary>
        /// The stored LDAP server settings; empty when none are stored.
        /// </summary>
        public string GetLDAPServer()
        {
            return SqlHelper.GetSetting("LDAPServer") ?? string.Empty;
        }

        /// <summary>
        /// Stores the LDAP search settings (LDAPSearchSettings text form).
        /// </summary>
        public void SetLDAPSearchSettings(string settings)
        {
            SqlHelper.SetSetting("LDAPSearchSettings", settings);
        }

        /// <summary>
        /// The stored LDAP search settings; empty when none are stored.
        /// </summary>
        public string GetLDAPSearchSettings()
        {
            return SqlHelper.GetSetting("LDAPSearchSettings") ?? string.Empty;
        }

        private static DataSet Query(string sql, ref string errorMessage)
        {
            try
            {
                return SqlHelper.ExecuteDataSet(sql);
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return null;
            }
        }
    }
}
