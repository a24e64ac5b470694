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

        [Description("LIFO")]
        LIFO=1,

        [Description("Date created asc")]
        DateCreatedAsc=2,
        
        [Description("Date created desc")]
        DateCreatedDesc=3,

        [Description("Date modified asc")]
        DateModifiedAsc=4,

        [Description("Date modified desc")]
        DateModifiedDesc=5,

        [Description("Filename asc")]
        FilenameAsc=6,

        [Description("Filename desc")]
        FilenameDesc=7,

        [Description("File size asc")]
        FileSizeAsc=8,

        [Description("File size desc")]
        FileSizeDesc=9     

    }
}
