/*
 * Declares the WCF operations a client can call to manage users: reading, creating, updating and
 * deleting accounts, changing passwords, status and rights, and listing user and notification
 * types. It also covers reading and storing LDAP server and search settings, logging in and
 * importing through LDAP. Several operations return extra results through ref or out parameters,
 * which travel back in the reply message.
 */
#region Resources
using System;
using System.Collections.Generic;
using System.ServiceModel;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;
#endregion
namespace IXMEBEX.Aurora.MasterController.Wcf.ServiceContracts
{
    /// <summary>
    /// Namespace and Name set the contract's identity in the metadata and messages, so changing
    /// either breaks clients already bound to it.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/aurora/userservice/2015/01", Name = "UserServiceContract")]
    internal interface IUserServiceContract
    {
        [OperationContract]
        UserContract GetUser(String userId);

        [OperationContract]
        Boolean UpdateUser(UserContract userContract);

        [OperationContract]
        Boolean ChangePassword(String userId, String oldPassword, String newPassword);

        [OperationContract]
        String GetPassword(String username);

        /// <summary>
        /// The created user comes back as the return value, while isCreated reports success as an
        /// out value in the same reply.
        /// </summary>
        [OperationContract]
        UserContract CreateUser(String username, String password, String firstName, String lastName, String email, int userTypeId, bool isActive, out bool isCreated);

        [OperationContract]
        Boolean ValidateUser(String username, String password);

        [OperationContract]
        Boolean ChangeStatus(String userId, Boolean bStatus);

        [OperationContract]
        Boolean SetUserRights(String userId, UserRights userRight);

        /// <summary>
        /// The caller's errorMessage is sent to the service, and whatever the service sets it to is
        /// returned to the caller after the call.
        /// </summary>
        [OperationContract]
        List<UserContract> GetAllUsers(ref string errorMessage);

        [OperationContract]
        List<UserContract> GetUserByType(string UserName, string Email, string Password, bool IsActive, ref string errorMessage);

        [OperationContract]
        bool DeleteUser(long lUserId, ref string errorMessage);

        /// <summary>
        /// The bool result reports success, and the new user's ID comes back through the out
        /// parameter NewUserId.
        /// </summary>
        [OperationContract]
        bool SaveUpdateUser(long OriginaluserId, string tUserName, string tPassword, string tFirstName, string tLastName, string tEmail, Boolean bAttachPDF, string lUserType,
             string lNotificationType, Boolean bIsActive, ref string errorMessage, out long NewUserId);

        [OperationContract]
        List<UserContract> GetUserType(ref string errorMessage);

        [OperationContract]
        List<UserContract> GetNotificationTypes(ref string errorMessage);

        /// <summary>
        /// IsOneWay is not set, so this void operation still waits for the service to reply, and
        /// service faults still reach the caller.
        /// </summary>
        [OperationContract]
        void SetLDAPServer(LDAPServerSettings ldapServerSettings);

        [OperationContract]
        LDAPServerSettings GetLDAPServer();

        [OperationContract]
        void SetLDAPSearchSettings(LDAPSearchSettings ldapSearchSettings);

        [OperationContract]
        LDAPSearchSettings GetLDAPSearchSettings();

        [OperationContract]
        Boolean LDAPLogin(string userDN, string password);

        [OperationContract]
        LDAPImportResponce LDAPImport(string adminDN, string password);

        [OperationContract]
        bool UpdateUsers(List<UserContract> users, ref string errorMessage);
    }
}
