using System.Collections.Generic;

namespace IXMEBEX.Aurora.Shared
{
    /// <summary>
    /// A media container found in a watch folder, with the files it depends on.
    /// </summary>
    public class ContainerListStructClass
    {
        /// <summary>
        /// Creates an entry with empty texts and no dependencies.
        /// </summary>
        public ContainerListStructClass()
        {
            Container = string.Empty;
            Dependencies = new List<string>();
            HashCode = string.Empty;
            CreationDateTime = string.Empty;
        }

        /// <summary>
        /// sets or gets the full path of the container
        /// </summary>
        public string Container { get; set; }

        /// <summary>
        /// gets the full paths of the files the container depends on
        /// </summary>
        public List<string> Dependencies { get; private set; }

        /// <summary>
        /// sets or gets the hash of the container's and dependencies' names and dates, used to
        /// notice a changed file
        /// </summary>
        public string HashCode { get; set; }

        /// <summary>
        /// sets or gets the container's date text
        /// </summary>
        public string CreationDateTime { get; set; }
    }
}
