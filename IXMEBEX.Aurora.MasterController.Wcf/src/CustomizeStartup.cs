using System;
using System.Collections.Generic;
using System.Configuration;

namespace IXMEBEX.Aurora.MasterController.Wcf
{
    /// <summary>
    /// This class is implmented as singleton class, it will be used to perform any custom rule or logic on start up or run time.
    /// </summary>
    
    public sealed class CustomizeStartup
    {
        private static CustomizeStartup instance = null;

        CustomizeStartup()
        {
        }

        public static CustomizeStartup GetInstance()
        {
            if (instance == null)
            {
                instance = new CustomizeStartup();
            }

            return instance;
        }

        /// <summary>
        /// This function first check if application is running under the aws mode, if running in aws mode it would fetch the instance id
        /// and use it as the new application password
        /// </summary>
        public void ExecuteCustomAmazonInstanceStartup()
        {

            bool isAWSMode = IsAmazonInstanceMode();
            if (isAWSMode == true)
            {
                string instanceId = GetInstanceID();
                // Only a non-empty response replaces the password. An empty instance id leaves the
                // admin password unchanged.
                if (instanceId.Length > 0)
                {
                    ResetPassword(instanceId);
                }
            }
        }

        /// <summary>
        /// This functio check if QC application is running in amazon instance mode.
        /// </summary>
        private bool IsAmazonInstanceMode()
        {

            bool result = false;
            // Only the exact value "1" turns the mode on. A missing key or any other value leaves
            // it off.
            if (ConfigurationManager.AppSettings["AmazonQCInstance"] != null && ConfigurationManager.AppSettings["AmazonQCInstance"].ToString() == "1")
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// This function gets the instance id by quering amazon instance id retrevial url.
        /// </summary>
        private String GetInstanceID()
        {
            String instanceId = String.Empty;
            String amazonInstanceUrl = String.Empty;
            if (ConfigurationManager.AppSettings["AmazonInstanceIDURL"] != null && ConfigurationManager.AppSettings["AmazonInstanceIDURL"].ToString().Length > 0)
            {
                amazonInstanceUrl = ConfigurationManager.AppSettings["AmazonInstanceIDURL"].ToString();
            }
            Uri uri = new Uri(amazonInstanceUrl);
            // The mode is checked again here, so the URL is only requested in instance mode.
            if (IsAmazonInstanceMode())
            {
                instanceId = Aurora.Shared.Http.GetWebResponse(uri);
            }

            return instanceId;
        }

        /// <summary>
        /// This function resets the "Admin" password of Quality Control Portal.
        /// </summary>
        /// <param name="newPassword">New password for admin user</param>
        /// <returns>bool result</returns>
        private bool ResetPassword(String newPassword)
        {
            bool result = true;
            try
            {
                String error = "";
                Int64 userId = 0;
                Implementation.UserService userService = new Implementation.UserService();
                List<Business.DataContracts.UserContract> users = userService.GetAllUsers(ref error);
                // With no users, nothing is changed and the result stays true.
                if (users.Count > 0)
                {
                    // The name comparison ignores case, so "Admin" or "ADMIN" also match. Only the
                    // first match from Find is updated.
                    if (users.FindAll(userRow => userRow.UserName.ToLower() == "admin").Count > 0)
                    {
                        Business.DataContracts.UserContract admin = users.Find(userRow => userRow.UserName.ToLower() == "admin");
                        // Every other field is passed back as read, so only the password changes.
                        // The error text and userId are not checked.
                        userService.SaveUpdateUser(admin.Id, admin.UserName, newPassword, admin.FirstName, admin.LastName, admin.Email, admin.AttachPDF, admin.UserTypeId.ToString(), admin.NotificationTypeId.ToString(), admin.IsActive, ref error, out userId);
                    }
                }
            }
            catch
            {
                // Any exception is swallowed and reported as false.
                // ExecuteCustomAmazonInstanceStartup ignores this result.
                result = false;   
            }
            return result;
        }


    }
}
