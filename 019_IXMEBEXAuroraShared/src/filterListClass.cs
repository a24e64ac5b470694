using System.Collections.Generic;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// The files a watch folder never queues as media: the .md5 checksum files that are written
    /// beside a container, and the thumbs.db thumbnail cache Windows leaves in media folders.
    /// </summary>
    public class filterListClass
    {
        /// <summary>
        /// the rules; a file that matches any of them is left out
        /// </summary>
        public List<filterStruct> filterList = new List<filterStruct>
        {
            new filterStruct(".md5", string.Empty, string.Empty),
            new filterStruct("thumbs.db", "thumbs.db", string.Empty)
        };
    }
}
