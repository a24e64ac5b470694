/*
 * Opens and binds a connection to an LDAP server and searches it for directory entries. The
 * constructor stores the server settings and prepares a Novell connection with a time limit and
 * the SSL flag. Connect opens the socket to Server and Port and does an LDAPv3 simple bind. Search
 * then uses that same connection to run one subtree query per letter a to z and collects the
 * entries in an LDAPSearchResult. Failures are caught, logged to the event log and kept as the
 * last error, which GetError returns.
 */
using System;
using Novell.Directory.Ldap;
using System.Net;

using IXMEBEX.Aurora.MasterController.Business.Properties;
using IXMEBEX.Aurora.Shared.Errors;

namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    public class LDAPConnection
    {
        /// <summary>
        /// Server and Port are read by Connect; UseSSL is read once, in the constructor.
        /// </summary>
        LDAPServerSettings dirIdentifier = null;
        Novell.Directory.Ldap.LdapConnection connection = null;
        private string lastError = string.Empty;

        public LDAPConnection(LDAPServerSettings server)
        {
            dirIdentifier = server;
            // The constraints set below give each operation a 5000 ms limit and turn referral
            // following off.
            connection = new Novell.Directory.Ldap.LdapConnection();
            // A simple bind sends the password as given, so it is encrypted on the wire only
            // when UseSSL is set.
            connection.Constraints = new LdapConstraints(5000, false, null, 0);
            // SSL starts off and is switched on only from the settings, before any socket is
            // opened.
            connection.SecureSocketLayer = false;
            if (server.UseSSL)
            {
                connection.SecureSocketLayer = true;
            }
            lastError = string.Empty;
        }

        public LDAPConnection(string server, int port, bool useSSL)
            : this(new LDAPServerSettings { Server = server, Port = port, UseSSL = useSSL })
        {
        }

        /// <summary>
        /// Connect to server
        /// </summary>
        /// <param name="userDN">userDN</param>
        /// <param name="password">password</param>
        /// <returns>true on successfull connetion</returns>
        public bool Connect(string userDN, string password)
        {
            // Cleared first so that GetError reports only a failure from this call.
            lastError = string.Empty;
            bool result = true;
            try
            {
                connection.Connect(dirIdentifier.Server, dirIdentifier.Port);
                connection.Bind(Novell.Directory.Ldap.LdapConnection.Ldap_V3, userDN, password);
            }
            catch (Exception ee)
            {
                // An exception from either the socket connect or the bind gives false; the message
                // is kept for GetError and logged.
                result = false;
                lastError = ee.Message;
                EventLogger.WriteToEventLog(ee.Message, "LDAP Connect", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
            }
            return result;
        }

        public string GetError()
        {
            return lastError;
        }
        /// <summary>
        /// searches users for all of the letters in alphabet
        /// </summary>
        /// <param name="searchSet">searchSettings</param>
        /// <returns>returns search result</returns>
        public LDAPSearchResult Search(LDAPSearchSettings searchSet)
        {
            lastError = string.Empty;

            LDAPSearchResult srch = new LDAPSearchResult(searchSet);
            // Each letter gives one query, so entries whose cn starts with a digit or another
            // non-letter match none of the 26 queries.
            string a_z = "abcdefghijklmnopqrstuvwxyz";
            string searchQuery = "(&({0})(cn={1}*))";
            string searchTemplate = searchSet.SearchTemplate;
            string tempQuery = string.Empty;
            foreach (char c in a_z)
            {
                try
                {
                    // Example: template "objectClass=person" and letter 'b' give
                    // "(&(objectClass=person)(cn=b*))", so the template must be written without
                    // its own outer parentheses.
                    tempQuery = string.Format(searchQuery, searchTemplate, c);
                    LdapSearchResults response = connection.Search(searchSet.SearchDN, Novell.Directory.Ldap.LdapConnection.SCOPE_SUB, tempQuery, searchSet.GetSearchAttributes(), false);

                    while (response.hasMore())
                    {
                        LdapEntry en = response.next();
                        // The item is seeded with the requested attribute names, so only those
                        // names can hold values.
                        LDAPSearchItem item = new LDAPSearchItem(en.DN, searchSet.GetSearchAttributes());

                        foreach (LdapAttribute atr in en.getAttributeSet())
                        {
                            // StringValue gives a single value, so the other values of a
                            // multi-valued attribute are not kept.
                            item[atr.Name] = atr.StringValue;
                        }
                        srch.AddSearchItem(item);
                    }
                }
                catch (Exception ee)
                {
                    // A failed letter does not stop the loop: entries from the other letters are
                    // still returned, and lastError holds the last failure.
                    lastError = ee.Message;
                    EventLogger.WriteToEventLog("LDAP Search failed for search query : " + tempQuery + " -- " + ee.Message, "LDAP Search", System.Diagnostics.EventLogEntryType.Error, Resource.EventViewerFolder);
                }
            }
            return srch;
        }
    }
}
