using System.ComponentModel;

namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// Container to hold Job priority mode
    /// </summary>
    public enum JobPriorityMode
    {
        /// <summary>
        /// mode 1
        /// </summary>
        [Description("1")]
        One = 1,
        /// <summary>
        /// mode 2
        /// </summary>
        [Description("2")]
        Two = 2,
        /// <summary>
        /// mode 3
        /// </summary>
        [Description("3")]
        Three = 3,
        /// <summary>
        /// mode 4
        /// </summary>
        [Description("4")]
        Four = 4,
        /// <summary>
        /// mode 5
        /// </summary>
        [Description("5")]
        Five = 5,
        /// <summary>
        /// mode 6
        /// </summary>
        [Description("6")]
        Six = 6,
        /// <summary>
        /// mode 7
        /// </summary>
        [Description("7")]
        Seven = 7,
        /// <summary>
        /// mode 8
        /// </summary>
        [Description("8")]
        Eight = 8,
        /// <summary>
        /// mode 9
        /// </summary>
        [Description("9")]
        Nine = 9
    }
}
