/*
 * Shipping speeds with Description labels; here Post, not a no-choice member, holds 0 and is the
 * default.
 */
using System.ComponentModel;

namespace WelbeTra.Enum
{
    public enum ProductFactorSendType
    {
        [Description("پستی")]
        Post = 0,

        [Description("فوری")]
        Fast = 1,

        [Description("اکسپرس")]
        Express = 2,

        [Description("عادی")]
        Normal = 3,
    }
}
