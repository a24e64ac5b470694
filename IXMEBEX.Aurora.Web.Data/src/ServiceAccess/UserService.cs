/*
 * Forwards user, password and LDAP requests from the web site to the master's user service through
 * one UserServiceContractClient. That client takes its binding and address from the "UserService"
 * endpoint. Each method reads Channel, which creates the client on first use or after a fault, and
 * then makes one call. Two adaptations happen here: SetUserRights turns a right's name into a
 * UserRights value, and list results are copied into arrays, with a null list giving null.
 * Everything else, including passwords and ref or out results, passes through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.APIInternal;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Settings;
using IXMEBEX.Aurora.MasterController.Business.DataContracts.Template;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.CommonUtility;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Shared.Reports;
using IXMEBEX.Aurora.Shared.ResultComparison;
using IXMEBEX.Aurora.Web.Data.UserProxy;

namespace IXMEBEX.Aurora.Web.Data.ServiceAccess
{
    /// <summary>
    /// The web site's access to the master's user service.
    /// </summary>
    public class UserService
    {
        /// <summary>
        /// Created once during type initialization; every caller of Instance shares it and its
        /// client.
        /// </summary>
        private static readonly UserService instance = new UserService();
        /// <summary>
        /// Replaced only when null or Faulted; a client in any other state keeps being used.
        /// </summary>
        private UserServiceContractClient client;

        public static UserService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The client's channel; a client faulted by a lost connection is replaced by a new one.
        /// </summary>
        private IUserServiceContract Channel
        {
            get
            {
                if (client == null || client.State == CommunicationState.Faulted)
                {
                    client = new UserServiceContractClient();
                }
                return client.Channel;
            }
        }

        public bool SetUserRights(string userId, string userRight)
        {
            // Channel is read before Enum.Parse runs, so a bad string fails after the client
            // exists but before any message is sent. Parse is case-sensitive. A name matching no
            // member throws ArgumentException and null throws ArgumentNullException. A numeric
            // string such as "7" parses even when no member has that value.
            return Channel.SetUserRights(userId, (UserRights)Enum.Parse(typeof(UserRights), userRight));
        }

        public Boolean ChangePassword(String userId, String oldPassword, String newPassword)
        {
            return Channel.ChangePassword(userId, oldPassword, newPassword);
        }

        public Boolean ChangeStatus(String userId, Boolean bStatus)
        {
            return Channel.ChangeStatus(userId, bStatus);
        }

        public UserContract CreateUser(String username, String password, String firstName, String lastName, String email, int userTypeId, bool isActive, out bool isCreated)
        {
            // isCreated is filled from the service's out value alongside the returned contract.
            return Channel.CreateUser(username, password, firstName, lastName, email, userTypeId, isActive, out isCreated);
        }

        public bool DeleteUser(long lUserId, ref string errorMessage)
        {
            return Channel.DeleteUser(lUserId, ref errorMessage);
        }

        public UserContract[] GetAllUsers(ref string errorMessage)
        {
            // The ?. operator turns a null list from the service into a null array instead of
            // throwing, while an empty list gives an empty array. GetNotificationTypes,
            // GetUserByType and GetUserType convert their results the same way.
            return Channel.GetAllUsers(ref errorMessage)?.ToArray();
        }

        public LDAPSearchSettings GetLDAPSearchSettings()
        {
            return Channel.GetLDAPSearchSettings();
        }

        public LDAPServerSettings GetLDAPServer()
        {
            return Channel.GetLDAPServer();
        }

        public UserContract[] GetNotificationTypes(ref string errorMessage)
        {
            return Channel.GetNotificationTypes(ref errorMessage)?.ToArray();
        }

        public String GetPassword(String username)
        {
            return Channel.GetPassword(username);
        }

        public UserContract GetUser(String userId)
        {
            return Channel.GetUser(userId);
        }

        public UserContract[] GetUserByType(string UserName, string Email, string Password, bool IsActive, ref string errorMessage)
        {
            // The password is sent to the service together with the name, e-mail and active flag.
            // The result is an array and can hold more than one user.
            return Channel.GetUserByType(UserName, Email, Password, IsActive, ref errorMessage)?.ToArray();
        }

        public UserContract[] GetUserType(ref string errorMessage)
        {
            return Channel.GetUserType(ref errorMessage)?.ToArray();
        }

        public LDAPImportResponce LDAPImport(string adminDN, string password)
        {
            return Channel.LDAPImport(adminDN, password);
        }

        public Boolean LDAPLogin(string userDN, string password)
        {
            return Channel.LDAPLogin(userDN, password);
        }

        public bool SaveUpdateUser(long OriginaluserId, string tUserName, string tPassword, string tFirstName, string tLastName, string tEmail, Boolean bAttachPDF, string lUserType, string lNotificationType, Boolean bIsActive, ref string errorMessage, out long NewUserId)
        {
            // All twelve arguments are forwarded in order. User type and notification type go as
            // strings rather than as the UserTypes or NotificationTypes enums. NewUserId is set
            // from the service's out value.
            return Channel.SaveUpdateUser(OriginaluserId, tUserName, tPassword, tFirstName, tLastName, tEmail, bAttachPDF, lUserType, lNotificationType, bIsActive, ref errorMessage, out NewUserId);
        }

        public void SetLDAPSearchSettings(LDAPSearchSettings ldapSearchSettings)
        {
            Channel.SetLDAPSearchSettings(ldapSearchSettings);
        }

        public void SetLDAPServer(LDAPServerSettings ldapServerSettings)
        {
            Channel.SetLDAPServer(ldapServerSettings);
        }

        public Boolean UpdateUser(UserContract userContract)
        {
            return Channel.UpdateUser(userContract);
        }

        public bool UpdateUsers(List<UserContract> users, ref string errorMessage)
        {
            // The whole list is sent in one call, and errorMessage returns the service's message
            // by ref.
            return Channel.UpdateUsers(users, ref errorMessage);
        }

        public Boolean ValidateUser(String username, String password)
        {
            return Channel.ValidateUser(username, password);
        }
    }
}
