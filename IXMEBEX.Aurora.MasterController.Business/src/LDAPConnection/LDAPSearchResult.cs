/*
 * Collects the entries found by an LDAP search and turns them into UserContract objects. Items are
 * added by the search, and GetResults maps each one using the stored search settings. Email, name
 * and user name come from the entry's attributes. Active, UserType and Notification are literal
 * setting values, so every user gets the same status and types. User and notification types are
 * resolved against lists loaded once per call from UserLogic.
 */
using System.Collections.Generic;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;
using IXMEBEX.Aurora.MasterController.Business.UserWorker;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    public class LDAPSearchResult
    {
        /// <summary>
        /// Email, FirstName, LastName and UserName name LDAP attributes; Active, UserType and
        /// Notification are values applied to every user.
        /// </summary>
        private LDAPSearchSettings searchSet;
        private List<LDAPSearchItem> ldapRes = new List<LDAPSearchItem>();

        public LDAPSearchResult(LDAPSearchSettings searchSettings)
        {
            searchSet = searchSettings;
        }

        internal void AddSearchItem(LDAPSearchItem item)
        {
            ldapRes.Add(item);
        }

        internal void Clear()
        {
            ldapRes.Clear();
        }

        /// <summary>
        /// Example: "True" or "false" parse normally; null or "" gives true; "no" (any case) or "0"
        /// gives false; any other text, such as "yes" or "1", gives true.
        /// </summary>
        private bool GetBool(string val)
        {
            bool res = true;
            if (bool.TryParse(val, out res))
            {
                return res;
            }

            if (string.IsNullOrEmpty(val))
            {
                return true;
            }

            if (val.Equals("no", System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (val.Equals("0", System.StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            return true;
        }

        public List<UserContract> GetResults()
        {
            List<UserContract> setRes = new List<UserContract>();
            string userTypeInfo;
            string notificationTypeInfo;
            string errMsg = string.Empty;
            // A load error is only logged at Information level and mapping goes on; the lookup
            // helpers keep their defaults when given a null or empty list.
            List<UserContract> notiList = UserLogic.Instance.GetNotificationTypes(ref errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                EventLogger.WriteToEventLog("Error while loading notification type. " + errMsg,
                                            "Web.UI", System.Diagnostics.EventLogEntryType.Information,
                                            Properties.Resource.EventViewerFolder);
            }
            errMsg = string.Empty;
            List<UserContract> userTypes = UserLogic.Instance.GetUserType(ref errMsg);
            if (!string.IsNullOrEmpty(errMsg))
            {
                EventLogger.WriteToEventLog("Error while loading user type. " + errMsg,
                                            "Web.UI", System.Diagnostics.EventLogEntryType.Information,
                                            Properties.Resource.EventViewerFolder);
            }

            foreach (LDAPSearchItem si in ldapRes)
            {
                UserContract user = new UserContract();
                user.Id = 0;
                user.DistinguishedName = si.GetDistinguishedName();
                user.Password = "";
                user.AttachPDF = false;
                // The indexer returns "" when the setting is empty or the entry has no such
                // attribute, so these fields are never null.
                user.Email = si[searchSet.Email];
                user.FirstName = si[searchSet.FirstName];
                user.LastName = si[searchSet.LastName];
                user.UserName = si[searchSet.UserName];
                // The setting value itself is parsed, not an attribute of the entry, so every user
                // gets the same flag.
                user.IsActive = GetBool(searchSet.Active);
                if (string.IsNullOrEmpty(searchSet.UserType))
                {
                    // These defaults match the ones GetUserType falls back to.
                    user.UserType = "General";
                    user.UserTypeId = 2;
                }
                else
                {
                    // Example: "3" with a listed type of id 3 named "Admin" gives 3 and "Admin";
                    // "admin" matches by name and gives the same result; "Foo" gives 2 and
                    // "General".
                    user.UserTypeId = GetUserType(userTypes, searchSet.UserType, out userTypeInfo);
                    user.UserType = userTypeInfo;
                }
                if (string.IsNullOrEmpty(searchSet.Notification))
                {
                    user.NotificationType = "None";
                    user.NotificationTypeId = 0;
                }
                else
                {
                    // Example: "5" with a listed id 5 gives 5 and its name; "5" with no match
                    // gives 5 and "None"; non-numeric text gives 0 and "None".
                    user.NotificationTypeId = GetNotificationType(notiList, searchSet.Notification, out notificationTypeInfo);
                    user.NotificationType = notificationTypeInfo;
                }
                setRes.Add(user);
            }
            return setRes;
        }

        /// <summary>
        /// Get user type id from user type
        /// </summary>
        /// <param name="users">List of user</param>
        /// <param name="userType">UserType/UserTypeId</param>
        /// <param name="userTypeInfo">User type</param>
        /// <returns>User type id</returns>
        private int GetUserType(List<UserContract> users, string userType, out string userTypeInfo)
        {
            userTypeInfo = "General";
            int userTypeId = 2;
            if (!string.IsNullOrEmpty(userType))
            {
                // A non-numeric value is a type name; unmatched names keep id 2 and "General".
                bool isInt = int.TryParse(userType, out userTypeId);
                if (!isInt)
                {
                    // TryParse already sets 0 on failure, so this restores the default id before a
                    // name lookup.
                    userTypeId = 2;
                }
                if (users != null && users.Count > 0)
                {
                    // Numeric values are matched by id, others by name. An id with no match keeps
                    // the parsed id and the name "General".
                    if (isInt)
                    {
                        foreach (UserContract user in users)
                        {
                            if (user.UserTypeId == userTypeId)
                            {
                                userTypeInfo = user.UserType;
                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (UserContract user in users)
                        {
                            if (string.Equals(user.UserType, userType, System.StringComparison.OrdinalIgnoreCase))
                            {
                                userTypeInfo = user.UserType;
                                userTypeId = user.UserTypeId;
                                break;
                            }
                        }
                    }
                }
            }
            return userTypeId;
        }

        /// <summary>
        /// Get notification type id from notification id
        /// </summary>
        /// <param name="notificationUsers">List of notification</param>
        /// <param name="notificationType"> Notification type id/notification type</param>
        /// <param name="notificationTypeInfo">Notification type info</param>
        /// <returns>Notification type id</returns>
        private int GetNotificationType(List<UserContract> notificationUsers, string notificationType, out string notificationTypeInfo)
        {
            notificationTypeInfo = "None";
            int notificationTypeId = 0;
            if (!string.IsNullOrEmpty(notificationType))
            {
                // Only numeric values are looked up. A failed parse sets the id to 0, and the name
                // stays "None", because no name match is tried.
                bool isInt = int.TryParse(notificationType, out notificationTypeId);
                if (notificationUsers != null && notificationUsers.Count > 0)
                {
                    if (isInt)
                    {
                        foreach (UserContract user in notificationUsers)
                        {
                            if (user.NotificationTypeId == notificationTypeId)
                            {
                                notificationTypeInfo = user.NotificationType;
                                break;
                            }
                        }
                    }
                }
            }
            return notificationTypeId;
        }
    }
}
