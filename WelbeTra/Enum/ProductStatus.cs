/*
 * Product display statuses with Description labels; None, labelled with an underscore, is 0 and
 * the default.
 */
using System.ComponentModel;

namespace WelbeTra.Enum
{
    public enum ProductStatus
    {
        [Description("_")]
        None = 0,
        [Description("جدید")]
        New = 1,
        [Description("ویژه")]
        Special = 2,
        [Description("شگفت انگیز")]
        Amazing = 3,
    }
}
