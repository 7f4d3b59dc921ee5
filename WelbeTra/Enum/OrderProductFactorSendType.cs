/*
 * Ways an order is sent, each with a Description label; NoSelect at 0 is what an unset value
 * holds.
 */
using System.ComponentModel;

namespace WelbeTra.Enum
{
    public enum OrderProductFactorSendType
    {
        [Description("نامشخص")]
        NoSelect = 0,

        [Description("حضوری")]
        NonDelivery = 1,

        [Description("پیک فروشگاه")]
        ShopDelivery = 2,

        [Description("پیک اختصاصی")]
        BelnerixDelivery = 3,
    }
}
