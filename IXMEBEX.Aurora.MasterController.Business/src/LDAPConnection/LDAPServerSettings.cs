/*
 * Holds the LDAP server address, port and SSL flag. The string constructor parses
 * "Server='x';Port='389';UseSSL='False'" style text, and ToString writes the same format back.
 */
using System;

namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    public class LDAPServerSettings
    {
        public string Server = string.Empty;
        public int Port;
        public bool UseSSL;

        public LDAPServerSettings() { }
        /// <summary>
        /// LdapServer settings.
        /// </summary>
        /// <param name="settings">"Server='127.0.0.1';Port='389';UseSSL='False'"</param>
        public LDAPServerSettings(string settings)
        {
            string[] map = settings.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            string[] pair;
            foreach (string s in map)
            {
                // Unlike the search settings parser, this splits on every '=', so a value
                // containing '=' gives more than two parts and is ignored.
                pair = s.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                if (pair.Length == 2)
                {
                    if (pair[0].Equals("Server", StringComparison.OrdinalIgnoreCase))
                    {
                        Server = pair[1].Trim('\'');
                    }
                    else if (pair[0].Equals("Port", StringComparison.OrdinalIgnoreCase))
                    {
                        // int.Parse and bool.Parse throw on bad text such as Port='abc'.
                        // bool.Parse accepts "True" or "false" in any case. A missing Port stays
                        // 0.
                        Port = int.Parse(pair[1].Trim('\''));
                    }
                    else if (pair[0].Equals("UseSSL", StringComparison.OrdinalIgnoreCase))
                    {
                        UseSSL = bool.Parse(pair[1].Trim('\''));
                    }
                }
            }
        }

        public override string ToString()
        {
            string result = string.Format("Server='{0}';Port='{1}';UseSSL='{2}';",
               Server, Port, UseSSL);

            return result;
        }
    }
}
