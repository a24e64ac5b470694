/*
 * Lists the hot folder file selection orders. Each value carries a Description attribute holding
 * its display text. The values 0 to 9 are set explicitly, so reordering the members does not
 * change them.
 */
using System.ComponentModel;

namespace IXMEBEX.Aurora.Shared.CommonUtility
{
    /// <summary>
    /// try defines the file selection modes possible for hot folder
    /// </summary>
    public enum HotfolderSortMode
    {
         [Description("FIFO")]
        FIFO=0,

        /// <summary>
        /// Value 1 is named NONE, but its Description text is LIFO.
        /// </summary>
        [Description("LIFO")]
        NONE=1,

        /// <summary>
        /// From here on, each sort key comes as an ascending value, then a descending value one
        /// higher.
        /// </summary>
        [Description("Date created asc")]
        FILE_DATE_OLD=2,
        
        [Description("Date created desc")]
        FILE_DATE_NEW=3,

        [Description("Date modified asc")]
        SOURCE_DATE_OLD=4,

        [Description("Date modified desc")]
        SOURCE_DATE_NEW=5,

        [Description("Filename asc")]
        FILE_NAME_ASCENDING=6,

        [Description("Filename desc")]
        FILE_NAME_DESCENDING=7,

        [Description("File size asc")]
        FILE_SIZE_ASC=8,

        [Description("File size desc")]
        FILE_SIZE_DESC=9     

    }
}
