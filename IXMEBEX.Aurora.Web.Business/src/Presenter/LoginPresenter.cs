/*
 * Decides whether a login succeeds and which user id and user type go with it, along one of two
 * paths chosen by the LOGIN_USING_INSTANCEID feature setting. When that feature holds a true
 * string, ValidateLogin hands off to validateEc2InstanceId, which finds the user through
 * getUserContract. A user with a stored password is checked by query. One without a stored
 * password is accepted when the typed password equals the machine's EC2 instance id. Otherwise
 * ValidateLogin queries LoginProcess by name and password and compares the first row itself.
 * SetCurrentUser and ClearCurrentUser only forward to JobProcess.
 */
using System;
using System.Diagnostics;
using System.Web.UI.WebControls;
using IXMEBEX.Aurora.Web.Data.UserProxy;
using IXMEBEX.Aurora.Web.Business.Logic;
using IXMEBEX.Aurora.Web.Data.ServiceAccess;
using IXMEBEX.Aurora.Shared.Product;
using IXMEBEX.Aurora.Shared;
using IXMEBEX.Aurora.Shared.Errors;
using IXMEBEX.Aurora.Web.Data.Properties;
using Amazon.Util;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.LDAPConnection;

namespace IXMEBEX.Aurora.Web.Business.Presenter
{
    public class LoginPresenter
    {
        #region Methods

      
        public bool ValidateLogin(TextBox txtUser, TextBox txttPwd, out long? UserId, out string UserType)
        {
            UserContract[] userContract = null;
            UserId = null;
            UserType = null;
            bool retStatus = false;
            // The feature value is a string, and only what StringExtensions.HasTrueString accepts
            // switches to instance-id login; any other value, including null, takes the query path
            // below.
            string ec2Instance = CommonProcess.Instance.GetFeature(Features.LOGIN_USING_INSTANCEID);
            if (StringExtensions.HasTrueString(ec2Instance))
            {
                UserContract usrContract = validateEc2InstanceId(txtUser.Text, txttPwd.Text);
                if (usrContract != null)
                {
                    UserId = usrContract.Id;
                    UserType = usrContract.UserType;
                    EventLogger.WriteToEventLog("ValidateLogin returns true", "LoginPresenter", EventLogEntryType.Information, Resource.EventViewerFolder);
                    retStatus = true;
                }
                else
                {
                    UserId = null;
                    UserType = null;
                    EventLogger.WriteToEventLog("ValidateLogin returns false because usrContract is null", "LoginPresenter", EventLogEntryType.Information, Resource.EventViewerFolder);
                    retStatus = false;
                }
            }
            else
            {
                try
                {
                    string _returnMsg = string.Empty;
                    string _userName = txtUser.Text;
                    string _pwd = txttPwd.Text;
                    // The empty second argument and the true flag go to GetUserByType as they
                    // stand; only the first returned contract is examined, and an empty array
                    // leaves retStatus false.
                    userContract = LoginProcess.Instance.GetUserByType(_userName, string.Empty, _pwd, true, ref _returnMsg);
                    if (userContract.Length > 0)
                    {
                        // User names match case-insensitively with ordinal rules, while the
                        // password must match exactly, character for character.
                        if (_userName.Equals(userContract[0].UserName, StringComparison.OrdinalIgnoreCase) && _pwd.Equals(userContract[0].Password))
                        {
                            UserId = userContract[0].Id;
                            UserType = userContract[0].UserType;
                            retStatus = true;
                        }
                        else
                            if (_userName.Equals(userContract[0].UserName, StringComparison.OrdinalIgnoreCase) && userContract[0].Password == "" && userContract[0].DistinguishedName != "")
                            {
                                // Second accepted case: the name matches, the stored password is
                                // exactly "" and DistinguishedName differs from "", so the typed
                                // password is not compared here and acceptance rests on
                                // GetUserByType having returned this user.
                                UserId = userContract[0].Id;
                                UserType = userContract[0].UserType;
                                retStatus = true;
                            }
                    }

                }
                catch (Exception)
                {
                    // Rethrowing means a failed lookup, including a null result from
                    // GetUserByType, reaches the caller as an exception rather than as a false
                    // return.
                    throw;
                }
            }
            return retStatus;
        }

        public UserContract validateEc2InstanceId(string user, string password)
        {
            string instanceId = null;
            UserContract userContract = null;
            // getUserContract swallows its own errors, so an unknown user and a failed user load
            // both end here as null.
            userContract = getUserContract(user);
            if (userContract == null)
            {
                EventLogger.WriteToEventLog("validateEc2InstanceId, User Contract is NULL", "LoginPresenter", EventLogEntryType.Error, Resource.EventViewerFolder);
                return null;
            }

            string userContractPwd = userContract.Password;

            // A non-empty stored password selects the ordinary query path; only users whose stored
            // password is null or empty can sign in with the instance id.
            if (!string.IsNullOrEmpty(userContractPwd))
            {
                try
                {
                    string _returnMsg = string.Empty;
                    var userContractTest = LoginProcess.Instance.GetUserByType(user, string.Empty, password, true, ref _returnMsg);
                    // An empty result falls through to the final return null, and any exception
                    // from the query also yields null.
                    if (userContractTest.Length > 0)
                    {
                        EventLogger.WriteToEventLog("validateEc2InstanceId, Returning User Contract" + userContractTest[0], "LoginPresenter", EventLogEntryType.Information, Resource.EventViewerFolder);
                        
                        return userContractTest[0];
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
            else
            {

                try
                {
                    // Reading the instance id from the EC2 metadata service fails off EC2; the
                    // empty catch leaves instanceId null, which makes the method return null.
                    instanceId = EC2InstanceMetadata.InstanceId;
                    EventLogger.WriteToEventLog("Ec2 Instance Id retrieved", "LoginPresenter", EventLogEntryType.Information, Resource.EventViewerFolder);

                }
                catch (Exception)
                {
                }

                if (instanceId != null && userContract != null)
                {
                    // The name check ignores case under invariant culture, but the instance id
                    // must equal the typed password exactly.
                    if (userContract.UserName.Equals(user, StringComparison.InvariantCultureIgnoreCase) && instanceId.Equals(password))
                    {
                        EventLogger.WriteToEventLog("Validation Success and returrning User Contract " + userContract.UserName, "LoginPresenter", EventLogEntryType.Information, Resource.EventViewerFolder);
                        string returnMessage = string.Empty;
                        long id = 0;

                        // Writes the user back with the instance id as the third argument and
                        // every other field copied from the stored contract; the ids are turned
                        // into strings by appending "", and returnMessage and id are not read
                        // afterwards.
                        UserService.Instance.SaveUpdateUser(userContract.Id, userContract.UserName, instanceId, userContract.FirstName, userContract.LastName, userContract.Email, userContract.AttachPDF, userContract.UserTypeId + "",
                            userContract.NotificationTypeId + "", userContract.IsActive, ref returnMessage, out id);
                        return userContract;
                    }
                }
                return null;
            }
            return null;
        }



        public UserContract getUserContract(string userName)
        {
            try
            {
                string _returnMsg = string.Empty;
                // Scans the full user list and returns the first case-insensitive name match; a
                // null list, no match or any exception gives null.
                UserContract[] users = UserProcess.Instance.GetAllUsers(ref _returnMsg);
                if (users != null)
                {
                    foreach (UserContract user in users)
                    {
                        if (user.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return user;

                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public void SetCurrentUser(int userId)
        {
            JobProcess.Instance.SetCurrentUser(userId);
        }

        public void ClearCurrentUser()
        {
            JobProcess.Instance.ClearCurrentUser();
        }

        #endregion Methods
    }
}
