/*
 * Holds the mapping used for an LDAP user search and import: the base DN, a filter template,
 * attribute names and literal values for the user fields, and three policy enums. The constructor
 * parses a semicolon-separated list of key='value' pairs, and ToString writes all twelve keys back
 * in that format. GetSearchAttributes gives the non-empty string fields, which the search uses
 * both as the attributes requested from the server and as the keys of each result item.
 */
using System;
using System.Linq;

namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    public class LDAPSearchSettings
    {

        public string SearchDN = string.Empty;
        public string SearchTemplate = string.Empty;
        public string UserName = string.Empty;
        public string FirstName = string.Empty;
        public string LastName = string.Empty;
        public string Email = string.Empty;
        public string Notification = string.Empty;
        public string UserType = string.Empty;
        public string Active = string.Empty;

        /// <summary>
        /// A policy missing from the map keeps its enum's default value.
        /// </summary>
        public LDAPImportType ImportPolicy;
        public LDAPConflictType ConflictPolicy;
        public LDAPUpdateType UpdatePolicy;

        public LDAPSearchSettings(string map)
        {
            // Empty segments are dropped, so a trailing ';' is harmless.
            string[] values = map.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] pair;
            foreach (string s in values)
            {
                // The count of 2 splits only at the first '=', so "SearchDN='OU=Staff,DC=corp'"
                // keeps "OU=Staff,DC=corp" as the value once the quotes are trimmed.
                pair = s.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
                // Entries with no value, such as "Email=", shrink to one part and are skipped.
                // Unknown keys are skipped too. Keys are matched ignoring case but are not
                // trimmed, so surrounding spaces prevent a match.
                if (pair.Length == 2)
                {
                    if (pair[0].Equals("SearchDN", StringComparison.OrdinalIgnoreCase))
                    {
                        // Trim removes only single quotes at either end, not spaces.
                        SearchDN = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("SearchTemplate", StringComparison.OrdinalIgnoreCase))
                    {
                        SearchTemplate = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("UserName", StringComparison.OrdinalIgnoreCase))
                    {
                        UserName = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("FirstName", StringComparison.OrdinalIgnoreCase))
                    {
                        FirstName = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("LastName", StringComparison.OrdinalIgnoreCase))
                    {
                        LastName = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("Email", StringComparison.OrdinalIgnoreCase))
                    {
                        Email = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("Notification", StringComparison.OrdinalIgnoreCase))
                    {
                        Notification = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("UserType", StringComparison.OrdinalIgnoreCase))
                    {
                        UserType = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("Active", StringComparison.OrdinalIgnoreCase))
                    {
                        Active = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("ImportPolicy", StringComparison.OrdinalIgnoreCase))
                    {
                        // Enum.Parse is case-sensitive and throws on an unknown name, and the
                        // exception leaves the constructor.
                        ImportPolicy = (LDAPImportType)Enum.Parse(typeof(LDAPImportType), pair[1].Trim('\''));
                    }
                    else if (pair[0].Equals("ConflictPolicy", StringComparison.OrdinalIgnoreCase))
                    {
                        ConflictPolicy = (LDAPConflictType)Enum.Parse(typeof(LDAPConflictType), pair[1].Trim('\''));
                    }
                    else if (pair[0].Equals("UpdatePolicy", StringComparison.OrdinalIgnoreCase))
                    {
                        UpdatePolicy = (LDAPUpdateType)Enum.Parse(typeof(LDAPUpdateType), pair[1].Trim('\''));
                    }
                }
            }
        }

        public LDAPSearchSettings()
        {
        }

        public override string ToString()
        {
            // Every value is quoted, so the constructor can read this output back, unless a value
            // itself contains ';', which the parser splits on first.
            string result = string.Format("SearchDN='{0}';SearchTemplate='{1}';UserName='{2}';FirstName='{3}';LastName='{4}';Email='{5}';Notification='{6}';UserType='{7}';Active='{8}';ImportPolicy='{9}';ConflictPolicy='{10}';UpdatePolicy='{11}';",
                SearchDN, SearchTemplate, UserName, FirstName, LastName, Email, Notification, UserType, Active,
                ImportPolicy.ToString(), ConflictPolicy.ToString(), UpdatePolicy.ToString());

            return result;
        }

        public string[] GetSearchAttributes()
        {
            string[] search = new string[]{SearchDN,
            SearchTemplate,
            UserName,
            FirstName,
            LastName,
            Email,
            Notification,
            UserType,
            Active};

            // Every non-empty field is included, including SearchDN, SearchTemplate and the
            // literal Notification, UserType and Active values. Example: only UserName='uid' set
            // gives ["uid"].
            return search.Where(a => !string.IsNullOrEmpty(a)).ToArray();
        }
    }
}
