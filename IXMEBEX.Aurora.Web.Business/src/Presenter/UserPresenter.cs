/*
 * Sits between ASP.NET Web Forms controls and UserProcess. It fills the user grid and the user
 * type and notification type drop-down lists, and it passes add, update, save, delete, bulk update
 * and LDAP calls straight through. Add, update and save all call SaveUpdateUser; an add sends user
 * id 0 and an active flag of true. Before the grid is bound, the passwords it shows are masked by
 * a shared static action. Messages from UserProcess reach the caller through ref string
 * parameters, and each catch block rethrows the exception unchanged.
 */
namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    using System;
    using IXMEBEX.Aurora.Web.Business.Logic;
    using IXMEBEX.Aurora.Web.Data.UserProxy;
    using System.Linq;
    using System.Collections.Generic;
    using IXMEBEX.Aurora.MasterController.Business.DataContracts;
    using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;

    /// <summary>
    /// The CZAR UserPresenter
    /// </summary>
    public class UserPresenter
    {
        /// <summary>
        /// This static delegate is run on each array element through Array.ForEach. It replaces
        /// Password on the contract objects themselves, so any later code that uses the same
        /// objects sees only asterisks.
        /// </summary>
        private static Action<UserContract> encodePasswordAction = item => item.Password = EncodePassword(item.Password);

        /// <summary>
        /// Populate Data In Users Grid
        /// </summary>
        /// <param name="AllUsers"></param>
        /// <param name="Message"></param>
        public void BindGrid(System.Web.UI.WebControls.GridView grdview, ref string Message, System.Web.UI.HtmlControls.HtmlTableRow showAllUserLink)
        {
            string Messagee = string.Empty;
            try
            {
                // UserProcess writes its status text straight into the caller's ref Message.
                var AllUsers = UserProcess.Instance.GetAllUsers(ref Message);
                // If the result is null or empty, the grid is bound to null, which clears it, and
                // the method returns before showAllUserLink is touched, so the link keeps the
                // visibility it had.
                if (null == AllUsers || AllUsers.Length < 1)
                {
                    grdview.DataSource = null;
                    grdview.DataBind();
                    return;
                }

                if (AllUsers.Length > 0)
                {
                    // The link is made visible whenever at least one user exists, even when there
                    // are ten or fewer. Masking runs on the whole array before it is cut down.
                    showAllUserLink.Visible = true;
                    Array.ForEach(AllUsers, encodePasswordAction);

                    // Only the first ten users are bound to the grid; with 25 users, elements 0 to
                    // 9 are shown.
                    if (AllUsers.Length > 10)
                    {
                        AllUsers = AllUsers.ToList().GetRange(0, 10).ToArray();
                    }
                }

                grdview.DataSource = AllUsers;
                grdview.DataBind();

            }
            catch (Exception)
            {
                // A bare throw rethrows the exception and keeps its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Encode a string with the character *, one for each character.
        /// </summary>
        /// <param name="value">string to be encoded</param>
        /// <returns></returns>
        private static string EncodePassword(string value)
        {
            // Only the length is kept: "abc" becomes "***", and an empty string stays empty.
            return new string('*', value.Length);
        }

        /// <summary>
        /// Passwords are not masked here, and the status message from UserProcess is thrown away.
        /// </summary>
        public List<UserContract> GettAllUsers()
        {
            string Message = string.Empty;
            UserContract[] AllUsers = UserProcess.Instance.GetAllUsers(ref Message);

            // Callers always get a list back: an empty one when UserProcess returns null or no
            // users.
            if (null != AllUsers && AllUsers.Length > 0)
            {
                return AllUsers.ToList();             
            }
            else
            {
                return new List<UserContract>();
            }
        }

        /// <summary>
        /// Populate Data In Footer Dropdown
        /// </summary>
        /// <param name="resouceGroupValuesGridView"></param>
        public void BindDropDownInFooter(System.Web.UI.WebControls.DropDownList ddl,
            ref string Messagee)
        {
            try
            {
                // Existing items are removed before the new data source is bound.
                ddl.Items.Clear();

                string Message = string.Empty;
                // The status text from GetUserType is written into the caller's ref Messagee.
                UserContract[] UserType = UserProcess.Instance.GetUserType(ref Messagee);

                ddl.DataSource = UserType;
                // These names are UserContract properties: the list shows UserType, and
                // SelectedValue carries UserTypeId.
                ddl.DataTextField = "UserType";
                ddl.DataValueField = "UserTypeId";
                ddl.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Populate Data In Footer Dropdown
        /// </summary>
        /// <param name="resouceGroupValuesGridView"></param>
        public void BindNotificationTypeDropDown(System.Web.UI.WebControls.DropDownList ddl,
            ref string Messagee)
        {
            try
            {
                ddl.Items.Clear();

                string Message = string.Empty;
                // The notification types come back as UserContract objects, and the status text
                // goes into the caller's ref Messagee.
                UserContract[] NotificationTypes = UserProcess.Instance.GetNotificationTypes(ref Messagee);

                ddl.DataSource = NotificationTypes;
                // The list shows NotificationType, and SelectedValue carries NotificationTypeId.
                ddl.DataTextField = "NotificationType";
                ddl.DataValueField = "NotificationTypeId";
                ddl.DataBind();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// DeleteRowInGrid
        /// </summary>
        public void DeleteRowInGrid(long UserId, ref string Message)
        {
            try
            {
                string Messages = string.Empty;
                // Any failure text from DeleteUser comes back through the caller's ref Message.
                UserProcess.Instance.DeleteUser(UserId, ref Message);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Add data in Grid
        /// </summary>
        public void AddUser(System.Web.UI.WebControls.TextBox txtUserName,
                             System.Web.UI.WebControls.TextBox txtFooterPassword,
                             System.Web.UI.WebControls.TextBox txtFirstName,
                             System.Web.UI.WebControls.TextBox txtLastName,
                             System.Web.UI.WebControls.TextBox txtEmail,
                             bool attachPDF,
                             System.Web.UI.WebControls.DropDownList ddlUserType,
                             System.Web.UI.WebControls.DropDownList ddlNotificationType,
                             ref string Message,
                             out long NewUserId)
        {
            string Messages = string.Empty;
            try
            {
                // An id of 0 together with an active flag of true makes this an add. The id of the
                // new user is returned through the out parameter NewUserId. User type and
                // notification type are passed as the SelectedValue strings of the drop-down
                // lists.
                UserProcess.Instance.SaveUpdateUser(0, txtUserName.Text,
                    txtFooterPassword.Text, txtFirstName.Text, txtLastName.Text,
                    txtEmail.Text, attachPDF, ddlUserType.SelectedValue, ddlNotificationType.SelectedValue, true, ref Message, out NewUserId);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Update data in Grid
        /// </summary>
        public void UpdateRowInGrid(long UserId,
                                     System.Web.UI.WebControls.TextBox txtUserName,
                                     System.Web.UI.WebControls.TextBox txtPassword,
                                     System.Web.UI.WebControls.TextBox txtFirstName,
                                     System.Web.UI.WebControls.TextBox txtLastName,
                                     System.Web.UI.WebControls.TextBox txtEmail,
                                     bool attachPDF,
                                     System.Web.UI.WebControls.DropDownList ddlUserType,
                                     System.Web.UI.WebControls.DropDownList ddlNotificationType,
                                     bool isActive,
                                     long Id,
                                     ref string Message)
        {
            string Messages = string.Empty;
            long NewUserId = 0;

            try
            {
                // The password is read from txtPassword as it stands, and the id returned through
                // NewUserId is not used.
                UserProcess.Instance.SaveUpdateUser(UserId, txtUserName.Text,
                    txtPassword.Text, txtFirstName.Text, txtLastName.Text,
                    txtEmail.Text, attachPDF, ddlUserType.SelectedValue, ddlNotificationType.SelectedValue, isActive, ref Message, out NewUserId);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Update data in Grid
        /// </summary>
        public void SaveUser(long userId,
                                     string userName,
                                     string password,
                                     string firstName,
                                     string lastName,
                                     string email,
                                     bool attachPDF,
                                     string userType,
                                     string notificationType,
                                     bool isActive,
                                     ref string Message)
        {
            string Messages = string.Empty;
            long NewUserId = 0;

            try
            {
                // Sends the same call as UpdateRowInGrid but takes plain strings instead of
                // controls, so it can be used without a Web Forms page. An id of 0 follows the
                // same path that AddUser uses.
                UserProcess.Instance.SaveUpdateUser(userId, userName,
                    password, firstName, lastName,
                    email, attachPDF, userType, notificationType, isActive, ref Message, out NewUserId);

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Save LDAPServerSettings
        /// </summary>
        /// <param name="ldapServerSettings"></param>
        public void SetLDAPServer(LDAPServerSettings ldapServerSettings)
        {
            // The settings object is passed to UserProcess as it is, with no checks here.
            UserProcess.Instance.SetLDAPServer(ldapServerSettings);
        }

        /// <summary>
        /// Get LDAPServerSettings
        /// </summary>
        public LDAPServerSettings GetLDAPServer()
        {
            return UserProcess.Instance.GetLDAPServer();
        }

        /// <summary>
        /// Save LDAPSearchSettings
        /// </summary>
        /// <param name="ldapSearchSettings"></param>
        public void SetLDAPSearchSettings(LDAPSearchSettings ldapSearchSettings)
        {
            UserProcess.Instance.SetLDAPSearchSettings(ldapSearchSettings);
        }

        /// <summary>
        /// Get LDAPSearchSettings
        /// </summary>
        public LDAPSearchSettings GetLDAPSearchSettings()
        {
            return UserProcess.Instance.GetLDAPSearchSettings();
        }

        /// <summary>
        /// Authenticate User by ldap
        /// </summary>
        /// <param name="userDN"></param>
        /// <param name="password"></param>
        public bool LDAPLogin(string userDN, string password)
        {
            // Returns whatever UserProcess.LDAPLogin returns for the given DN and password.
            return UserProcess.Instance.LDAPLogin(userDN, password);
        }

        /// <summary>
        /// Import LDAPUsers
        /// </summary>
        /// <param name="adminDN"></param>
        /// <param name="password"></param>
        public LDAPImportResponce LDAPImport(string adminDN, string password)
        {
            // Returns the import response from UserProcess unchanged.
            return UserProcess.Instance.LDAPImport(adminDN, password);
        }

        /// <summary>
        /// Update Users
        /// </summary>
        /// <param name="users"></param>
        /// <param name="errorMessage"></param>
        public bool UpdateUsers(System.Collections.Generic.List<UserContract> users, ref string errorMessage)
        {
            // Sends the whole list in one call; any failure text comes back through errorMessage.
            return UserProcess.Instance.UpdateUsers(users, ref errorMessage);
        }
    }
}
