/*
 * Serves user management and LDAP import over WCF, mostly handing each call to the UserLogic
 * singleton. Failures become an error message, a null or false result, and an event-log entry.
 * GetUserByType falls back to LDAP bind checks when no internal user matches the given
 * credentials. LDAPImport connects and searches LDAP, then compares the results with the internal
 * user list in three passes: new users, name conflicts with internal-only accounts, and changed
 * LDAP-backed accounts. Each pass is saved or kept according to the import, conflict and update
 * policies, and whatever remains is returned for the caller to decide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
using IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts;
using IXMEBEX.Aurora.MasterController.Business.UserWorker;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.MasterController.Wcf.Properties;

namespace IXMEBEX.Aurora.MasterController.Wcf.Implementation
{
    [ServiceBehavior(Name = "UserService",
    Namespace = "http://zalrotor.com/aurora/userservice/2015/01",
    InstanceContextMode = InstanceContextMode.PerSession,
    ConcurrencyMode = ConcurrencyMode.Single)]
    public class UserService : IUserServiceContract
    {
        #region IUserServiceContract Members

        public UserContract GetUser(string userId)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool UpdateUser(UserContract userContract)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ChangePassword(string userId, string oldPassword, string newPassword)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string GetPassword(string username)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public UserContract CreateUser(string username, string password, string firstName, string lastName, string email,
                                       int userTypeId, bool isActive, out bool isCreated)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ValidateUser(string username, string password)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool ChangeStatus(string userId, bool bStatus)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool SetUserRights(string userId, UserRights userRight)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IUserServiceContract Members


        /// <summary>
        /// UserLogic may set errorMessage without throwing, and an exception sets it to ex.Message
        /// and returns null. LDAPImport treats a non-empty errorMessage from this call as a reason
        /// to stop.
        /// </summary>
        public List<UserContract> GetAllUsers(ref string errorMessage)
        {
            List<UserContract> userContracts = null;
            try
            {
                userContracts = UserLogic.Instance.GetAllUsers(ref errorMessage);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                errorMessage = ex.Message;
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF User Service", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return userContracts;
        }

        /// <summary>
        /// The first query uses the given password and active flag. If that finds nobody, a second
        /// query passes an empty password and true. Only the candidates whose distinguished name
        /// accepts an LDAP bind with the given password are kept.
        /// </summary>
        public List<UserContract> GetUserByType(string UserName, string Email, string Password, bool IsActive, ref string errorMessage)
        {
            List<UserContract> userContracts = null;

            try
            {
                userContracts = UserLogic.Instance.GetUserByType(UserName, Email, Password, IsActive, ref errorMessage);

                if (userContracts.Count == 0)
                {
                    userContracts = UserLogic.Instance.GetUserByType(UserName, Email, "", true, ref errorMessage);
                    // The loop runs backward so that RemoveAt does not shift entries that are
                    // still to be checked.
                    for (int i = userContracts.Count - 1; i >= 0; i--)
                    {
                        // Each candidate costs one LDAP bind. An empty result therefore means
                        // neither the internal check nor any bind succeeded.
                        if (!LDAPLogin(userContracts[i].DistinguishedName, Password))
                        {
                            userContracts.RemoveAt(i);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                // Any exception, even one after the first query succeeded, returns null with
                // errorMessage set.
                userContracts = null;
                errorMessage = ex.Message;
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF User Service", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return userContracts;
        }

        public bool DeleteUser(long lUserId, ref string errorMessage)
        {
            try
            {
                // Unlike GetAllUsers, an exception here leaves errorMessage as it was; it is only
                // logged, and false is returned.
                return UserLogic.Instance.DeleteUser(lUserId, ref errorMessage);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF User Service", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }

            return false;
        }

        public bool SaveUpdateUser(long OriginaluserId, string tUserName, string tPassword, string tFirstName, string tLastName,
            string tEmail, bool bAttachPDF, string lUserType, string lNotificationType, bool bIsActive, ref string errorMessage, out long NewUserId)
        {
            try
            {
                return UserLogic.Instance.SaveUpdateUser(OriginaluserId, tUserName, tPassword, tFirstName, tLastName,
                    tEmail, bAttachPDF, lUserType, lNotificationType, bIsActive, ref errorMessage, out NewUserId);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                // Set before returning false because an out parameter must be assigned on every
                // normal exit. Zero stands for no user created.
                NewUserId = 0;
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF User Service", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return false;
        }

        public List<UserContract> GetUserType(ref string errorMessage)
        {
            List<UserContract> userContracts = null;
            try
            {
                // A thrown exception leaves errorMessage as it was and returns null.
                // GetNotificationTypes below works the same way.
                userContracts = UserLogic.Instance.GetUserType(ref errorMessage);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF User Service", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return userContracts;
        }

        public List<UserContract> GetNotificationTypes(ref string errorMessage)
        {
            List<UserContract> userContracts = null;
            try
            {
                userContracts = UserLogic.Instance.GetNotificationTypes(ref errorMessage);
            }
            catch (Exception ex)
            {
                string strExceptionMessage = ex.ToString();
                if (ex.InnerException != null)
                    strExceptionMessage = strExceptionMessage + " " + ex.InnerException.Message.ToString();
                EventLogger.WriteToEventLog(strExceptionMessage, "WCF User Service", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return userContracts;
        }

        public bool UpdateUsers(List<UserContract> users, ref string errorMessage)
        {
            // There is no try/catch here, so an exception thrown during any of LDAPImport's saves
            // escapes LDAPImport as well.
            return UserLogic.Instance.UpdateUsers(users, ref errorMessage);
        }


        public void SetLDAPServer(LDAPServerSettings ldapServerSettings)
        {
            UserLogic.Instance.SetLDAPServer(ldapServerSettings);
        }

        public LDAPServerSettings GetLDAPServer()
        {
            return UserLogic.Instance.GetLDAPServer();
        }

        public void SetLDAPSearchSettings(LDAPSearchSettings ldapSearchSettings)
        {
            UserLogic.Instance.SetLDAPSearchSettings(ldapSearchSettings);
        }

        public LDAPSearchSettings GetLDAPSearchSettings()
        {
            return UserLogic.Instance.GetLDAPSearchSettings();
        }

        public bool LDAPLogin(String userDN, String password)
        {
            return UserLogic.Instance.LDAPLogin(userDN, password);
        }

        /// <summary>
        /// Selects the LDAP users whose name matches no internal user, ignoring case, and sets
        /// their Id to 0. UserContract is a class, as the Id assignment on foreach variables shows.
        /// These are the same objects held in LDAPImport's ldapUsers list, so the list sees the
        /// change.
        /// </summary>
        private static List<UserContract> GetNewFromLDAP(List<UserContract> ldapUsers, List<UserContract> internalUsers)
        {
            List<UserContract> newUsers = new List<UserContract>();

            var commonUsers = from ldpU in ldapUsers
                              where internalUsers.Find(a => a.UserName.Equals(ldpU.UserName, StringComparison.OrdinalIgnoreCase)) == null
                              select ldpU;

            foreach (var i in commonUsers)
            {
                UserContract ldpU = i;
                ldpU.Id = 0;
                newUsers.Add(ldpU);
            }

            return newUsers;
        }

        /// <summary>
        /// Selects the LDAP users whose name matches an internal user with no distinguished name,
        /// that is an internal-only account. Each gets that account's Id, so saving it targets that
        /// internal record.
        /// </summary>
        private static List<UserContract> GetConflictFromLDAP(List<UserContract> ldapUsers, List<UserContract> internalUsers)
        {
            List<UserContract> confUsers = new List<UserContract>();

            foreach (UserContract ldpU in ldapUsers)
            {
                UserContract intU = internalUsers.Find(a => (a.UserName.Equals(ldpU.UserName, StringComparison.OrdinalIgnoreCase))
                        && (String.IsNullOrEmpty(a.DistinguishedName)));
                if (!Equals(intU, null))
                {
                    ldpU.Id = intU.Id;
                    confUsers.Add(ldpU);
                }
            }

            return confUsers;
        }

        /// <summary>
        /// True only when the names match ignoring case and the internal user already has a DN, and
        /// then either the DNs differ or some attribute differs. An attribute counts only when its
        /// search setting is non-empty. Example: with FirstName mapped, equal DNs, and "Ann"
        /// against "ANN", the result is false. With "Ann" against "Bob", the result is true.
        /// </summary>
        private bool UserUpdatePredicate(UserContract ldapUser, UserContract internalUser, LDAPSearchSettings searchSet)
        {
            if (!ldapUser.UserName.Equals(internalUser.UserName, StringComparison.OrdinalIgnoreCase))
                return false;
            if (string.IsNullOrEmpty(internalUser.DistinguishedName))
                return false;
            if (!ldapUser.DistinguishedName.Equals(internalUser.DistinguishedName, StringComparison.OrdinalIgnoreCase))
                return true;
            if (!(string.IsNullOrEmpty(searchSet.Active))
                 && (ldapUser.IsActive != internalUser.IsActive)) return true;
            if (!(string.IsNullOrEmpty(searchSet.Email))
                 && (!ldapUser.Email.Equals(internalUser.Email, StringComparison.OrdinalIgnoreCase))) return true;
            if (!(string.IsNullOrEmpty(searchSet.FirstName))
                 && (!ldapUser.FirstName.Equals(internalUser.FirstName, StringComparison.OrdinalIgnoreCase))) return true;
            if (!(string.IsNullOrEmpty(searchSet.LastName))
                 && (!ldapUser.LastName.Equals(internalUser.LastName, StringComparison.OrdinalIgnoreCase))) return true;
            if (!(string.IsNullOrEmpty(searchSet.Notification))
                 && (!ldapUser.NotificationType.Equals(internalUser.NotificationType, StringComparison.OrdinalIgnoreCase))) return true;
            if (!(string.IsNullOrEmpty(searchSet.UserType))
                 && (!ldapUser.UserType.Equals(internalUser.UserType, StringComparison.OrdinalIgnoreCase))) return true;

            return false;
        }

        private List<UserContract> GetUpdateFromLDAP(List<UserContract> ldapUsers, List<UserContract> internalUsers, LDAPSearchSettings searchSet)
        {
            List<UserContract> updateUsers = new List<UserContract>();

            foreach (UserContract ldpU in ldapUsers)
            {
                // Takes the first internal user the predicate accepts and copies its Id onto the
                // LDAP user.
                UserContract intU = internalUsers.Find(a => UserUpdatePredicate(ldpU, a, searchSet));


                if (!Equals(intU, null))
                {
                    ldpU.Id = intU.Id;
                    updateUsers.Add(ldpU);
                }
            }

            return updateUsers;
        }


        /// <summary>
        /// Each step returns right away on error. Saves made in earlier steps are not undone by a
        /// later failure.
        /// </summary>
        public LDAPImportResponce LDAPImport(string adminDN, string password)
        {
            Business.LDAPConnection.LDAPConnection ldap = new Business.LDAPConnection.LDAPConnection(this.GetLDAPServer());
            // connect to LDAP server
            if (!ldap.Connect(adminDN, password))
            {
                return new LDAPImportResponce(ldap.GetError());
            }

            LDAPSearchSettings searchSet = this.GetLDAPSearchSettings();
            // Search all LDAP for users
            List<UserContract> ldapUsers = ldap.Search(searchSet).GetResults();
            // An empty search counts as failure only when LDAP also reports an error. An empty
            // search with no error goes on and returns empty lists.
            if (ldapUsers.Count == 0 && !String.IsNullOrEmpty(ldap.GetError()))
            {
                return new LDAPImportResponce(ldap.GetError());
            }

            // Get users
            string errorMessage = string.Empty;
            // A null list becomes empty so the comparisons below do not throw. The check that
            // follows stops the import if the user list could not be read.
            List<UserContract> Users = GetAllUsers(ref errorMessage) ?? new List<UserContract>();
            if (!String.IsNullOrEmpty(errorMessage))
            {
               return new LDAPImportResponce(errorMessage);
            }

            // Get users to import and add it to database
            List<UserContract> newUsers = GetNewFromLDAP(ldapUsers, Users);
            // With the All import policy, new users are saved now and the list is cleared so they
            // are not returned. Under any other policy they go back to the caller.
            if (searchSet.ImportPolicy == LDAPImportType.All && newUsers.Count > 0)
            {
                errorMessage = string.Empty;
                if (!this.UpdateUsers(newUsers, ref errorMessage))
                {        
                   return new LDAPImportResponce(errorMessage);
                }
                newUsers.Clear();
            }

            // Get user in conflict to import and
            List<UserContract> conflictUsers = GetConflictFromLDAP(ldapUsers, Users);
            // PreferLDAP writes the LDAP data over the internal-only accounts. Both PreferLDAP and
            // PreferInternal then clear the list, so conflicts are returned only under any other
            // conflict policy.
            if (searchSet.ConflictPolicy == LDAPConflictType.PreferLDAP && conflictUsers.Count > 0)
            {
                errorMessage = string.Empty;
                if (!this.UpdateUsers(conflictUsers, ref errorMessage))
                {
                  return new LDAPImportResponce(errorMessage);
                }
            }

            // Do policy for users in conflict
            if (searchSet.ConflictPolicy == LDAPConflictType.PreferInternal ||
                searchSet.ConflictPolicy == LDAPConflictType.PreferLDAP)
            {
                conflictUsers.Clear();
            }

            // Get user update
            List<UserContract> updateUsers = GetUpdateFromLDAP(ldapUsers, Users, searchSet);
            // Update policy follows the same pattern: PreferLDAP saves the changes, PreferLDAP or
            // PreferInternal clears the list, and any other policy returns the list to the caller.
            if (searchSet.UpdatePolicy == LDAPUpdateType.PreferLDAP && updateUsers.Count > 0)
            {
                errorMessage = string.Empty;
                if (!this.UpdateUsers(updateUsers, ref errorMessage))
                {
                 return new LDAPImportResponce(errorMessage);
                }
            }

            // Do policy for users to update
            if (searchSet.UpdatePolicy == LDAPUpdateType.PreferLDAP ||
                searchSet.UpdatePolicy == LDAPUpdateType.PreferInternal)
            {
                updateUsers.Clear();
            }

            // When the search returned users and LDAP still reports an error, the results are
            // partial. The changes already saved stay in place, but the caller gets an error
            // message instead of the lists.
            if (ldapUsers.Count > 0 && !String.IsNullOrEmpty(ldap.GetError()))
            {
                return new LDAPImportResponce("Import is incomplete. " + (ldap).GetError() + ". See Event Viewer for more details.");
            }

            // The lists hold only the users that the policies left undecided.
            return new LDAPImportResponce(newUsers, conflictUsers, updateUsers);
        }

        #endregion

    }
}
