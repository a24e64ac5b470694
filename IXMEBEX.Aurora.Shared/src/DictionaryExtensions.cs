using System.Collections.Generic;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// Extension methods for settings dictionaries.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Returns the value stored under the key, or null when the key is absent.
        /// </summary>
        /// <param name="dictionary">settings read as key and value</param>
        /// <param name="key">key to look up</param>
        public static string GetValueFromKey(this Dictionary<string, string> dictionary, string key)
        {
            string value;
            dictionary.TryGetValue(key, out value);
            return value;
        }
    }
}
