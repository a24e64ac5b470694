/*
 * Holds one directory entry: its distinguished name and the values of a fixed set of attribute
 * names. Unknown names read as empty and cannot be written.
 */
using System.Collections.Generic;

namespace IXMEBEX.Aurora.MasterController.Business.LDAPConnection
{
    class LDAPSearchItem
    {
        private string DN = string.Empty;
        private Dictionary<string, string> attributes = new Dictionary<string, string>();

        /// <summary>
        /// The attribute names are fixed here, and every value starts as empty.
        /// </summary>
        public LDAPSearchItem(string dn, string[] attrs)
        {
            DN = dn;
            foreach (string s in attrs)
            {
                attributes[s] = string.Empty;
            }
        }

        public string GetDistinguishedName()
        {
            return DN;
        }

        public string this[string attribute]
        {
            get
            {
                string val;
                if ( ! attributes.TryGetValue(attribute, out val))
                {
                    val = string.Empty;
                }
                return val;
            }
            set
            {
                // The default dictionary comparer is case-sensitive, so a server attribute name
                // that differs in case from the configured name is dropped.
                if (attributes.ContainsKey(attribute))
                {
                    attributes[attribute] = value;
                }
            }
        }
    }
}
