using System;

namespace IXMEBEX.Aurora.Web.Business.Template
{
    /// <summary>
    /// A relational operator a test can be set with (tbl_RelationalOperator), such as "less than".
    /// </summary>
    [Serializable]
    public class TestRelationalOperator
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Whether the template's test uses this operator.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
