/*
 * Two modes for switching an order product on or off, each with a Description label.
 */
using System.ComponentModel;

namespace WelbeTra.Enum
{
    public enum ChangeAvailableSellerOrderProductMode
    {
        [Description("فعال")]
        Active = 0,

        [Description("غیر فعال")]
        DeActive = 1
    }
}
