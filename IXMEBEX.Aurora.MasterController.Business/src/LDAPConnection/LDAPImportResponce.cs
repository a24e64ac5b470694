/*
 * Carries the result of an LDAP import: a status, an error text and three user lists for new,
 * conflicting and updated users. One constructor sets an error, and another fills the lists and
 * derives the status from them.
 */
using System;
using System.Collections.Generic;
using IXMEBEX.Aurora.MasterController.Business.DataContracts;

namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    [Serializable]
    public class LDAPImportResponce
    {
        /// <summary>
        /// Only the error constructor and the list constructor with some users set this; otherwise
        /// it keeps the enum's default value.
        /// </summary>
        public LDAPImportStatus Status;
        public string Error = string.Empty;
        public List<UserContract> ImportList = new List<UserContract>();
        public List<UserContract> ConflictList = new List<UserContract>();
        public List<UserContract> UpdateList = new List<UserContract>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public LDAPImportResponce()
        {
        }

        /// <summary>
        /// Load only error
        /// </summary>
        /// <param name="error"></param>
        public LDAPImportResponce(string error)
        {
            Status = LDAPImportStatus.Error;
            Error = error;
        }

        public LDAPImportResponce(List<UserContract> importUsers, List<UserContract> conflictUsers, List<UserContract> updateUsers)
        {
            // A null or empty argument leaves the empty list from the field initializer in place,
            // so none of the lists is ever null after construction.
            if (importUsers != null && importUsers.Count > 0)
            {
                ImportList = importUsers;
            }
            if (conflictUsers != null && conflictUsers.Count > 0)
            {
                ConflictList = conflictUsers;
            }
            if (updateUsers != null && updateUsers.Count > 0)
            {
                UpdateList = updateUsers;
            }
            // Example: 2 imports, 0 conflicts and 1 update give 3, so the status becomes
            // DecisionRequired. All empty leaves the default.
            if (ImportList.Count + ConflictList.Count + UpdateList.Count > 0)
            {
                Status = LDAPImportStatus.DecisionRequired;
            }
        }
    }
}
