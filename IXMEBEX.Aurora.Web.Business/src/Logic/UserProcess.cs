/*
 * Gives the web layer one shared object for user management: reading, creating, updating, deleting
 * and validating users, changing passwords, status and rights, and reading or setting LDAP server
 * and search settings. Each method is a straight pass-through to the user service singleton,
 * returning its result and forwarding any ref or out parameters unchanged.
 */
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Web.Data.UserProxy;
using System;
using System.Collections.Generic;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;

namespace IXMEBEX.Aurora.Web.Business.Logic
{
    public class UserProcess
    {
        static UserProcess instance = null;

        private UserProcess()
        {

        }

        public static UserProcess Instance
        {
            get
            {
                // Created on first access; the private constructor makes this property the only
                // way to get an instance.
                if (instance == null)
                {
                    instance = new UserProcess();
                }
                return instance;
            }
        }

        public UserContract GetUser(string userId)
        {
            return UserService.Instance.GetUser(userId);
        }

        public bool UpdateUser(UserContract userContract)
        {
            return UserService.Instance.UpdateUser(userContract);
        }

        public bool ChangePassword(string userId, string oldPassword, string newPassword)
        { 
           return UserService.Instance.ChangePassword(userId, oldPassword, newPassword);
        }

        public String GetPassword(String username) { 
            return UserService.Instance.GetPassword(username);
        }

        /// <summary>
        /// isCreated reports through the out parameter whether the service created the user,
        /// separately from the returned contract.
        /// </summary>
        public UserContract CreateUser(string username, string password, string firstName,
                                    string lastName, string email, int userTypeId, bool isActive, out bool isCreated)
        {
            return UserService.Instance.CreateUser(username, password, firstName,
                                        lastName, email, userTypeId, isActive, out isCreated);
            
        }

        public bool ValidateUser(string username, string password)
        {
            return UserService.Instance.ValidateUser(username, password);
        }

        public bool ChangeStatus(string userId, bool bStatus)
        { 
            return UserService.Instance.ChangeStatus(userId,bStatus);
        }

        //user rights admin.
        public bool SetUserRights(string userId, string userRight)
        {
            return UserService.Instance.SetUserRights(userId, userRight);
        }

        /// <summary>
        /// Calls that take a ref errorMessage let the service write error text back to the caller
        /// instead of only returning a value.
        /// </summary>
        public UserContract[] GetAllUsers(ref string errorMessage)
        {
            return UserService.Instance.GetAllUsers(ref errorMessage);
        }

        public bool DeleteUser(long lUserId, ref string errorMessage)
        {
            return UserService.Instance.DeleteUser(lUserId, ref  errorMessage);
        }

        /// <summary>
        /// Forwards all fields plus OriginaluserId to the service, which returns its result, fills
        /// errorMessage by reference and sets NewUserId through the out parameter.
        /// </summary>
        public bool SaveUpdateUser(long OriginaluserId, string tUserName, string tPassword, string tFirstName, string tLastName, string tEmail, bool bAttachPDF, string lUserType, string lNotificationType, bool bIsActive,
                    ref string errorMessage, out long NewUserId)
        {
            return UserService.Instance.SaveUpdateUser(OriginaluserId, tUserName, tPassword, tFirstName, tLastName, tEmail, bAttachPDF, lUserType, lNotificationType, bIsActive, ref errorMessage, out NewUserId);
        }

        public UserContract[] GetUserType(ref string errorMessage)
        { 
           return UserService.Instance.GetUserType(ref errorMessage);
        }

        public UserContract[] GetNotificationTypes(ref string errorMessage)
        {
            return UserService.Instance.GetNotificationTypes(ref errorMessage);
        }

        /// <summary>
        /// The LDAP server and search settings are stored and read back through the service as
        /// whole objects.
        /// </summary>
        public void SetLDAPServer(LDAPServerSettings ldapServerSettings)
        {
            UserService.Instance.SetLDAPServer(ldapServerSettings);
        }
        public LDAPServerSettings GetLDAPServer()
        {
            return UserService.Instance.GetLDAPServer();
        }
        public void SetLDAPSearchSettings(LDAPSearchSettings ldapSearchSettings)
        {
            UserService.Instance.SetLDAPSearchSettings(ldapSearchSettings);
        }

        public LDAPSearchSettings GetLDAPSearchSettings() { 
            return UserService.Instance.GetLDAPSearchSettings();
        }

        /// <summary>
        /// Takes a distinguished name rather than the plain user name ValidateUser takes, and
        /// returns the service's boolean result.
        /// </summary>
        public bool LDAPLogin(string userDN, string password) { 
            return UserService.Instance.LDAPLogin(userDN, password);
        }

        /// <summary>
        /// Uses the administrator DN and password given and returns the service's import response
        /// object.
        /// </summary>
        public LDAPImportResponce LDAPImport(string adminDN, string password) { 
            return UserService.Instance.LDAPImport(adminDN, password);   
        }

        /// <summary>
        /// Sends the whole list in one service call, with errors reported through errorMessage.
        /// </summary>
        public bool UpdateUsers(List<UserContract> users, ref string errorMessage)
        {
            return UserService.Instance.UpdateUsers(users, ref errorMessage);
        }
    }
}
