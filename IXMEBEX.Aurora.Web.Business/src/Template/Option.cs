using System;

namespace IXMEBEX.Aurora.Web.Business.Template
{
    /// <summary>
    /// One member of the option list of a test argument or condition (tbl_OptionListMember).
    /// </summary>
    [Serializable]
    public class Option
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string Label { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Whether the template has this option chosen.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
