using System.Collections.Generic;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// The rules for files a watch folder leaves out; a file that matches any of them is not queued.
    /// </summary>
    public class filterListClass
    {
        /// <summary>
        /// the rules; none are defined
        /// </summary>
        public List<filterStruct> filterList = new List<filterStruct>();
    }
}
