/*
 * Payment methods with Description labels; Online is 0, so an unset PayType holds it.
 */
using System.ComponentModel;

namespace WelbeTra.Enum
{
    public enum PayType
    {
        [Description("آنلاین")]
        Online = 0,
        [Description("نقدی")]
        Cash = 1,
        [Description("رسید بانکی")]
        Receipt = 2
    }
}
