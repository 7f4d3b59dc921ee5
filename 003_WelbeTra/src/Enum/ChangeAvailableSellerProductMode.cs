using System.ComponentModel;

namespace WelbeTra.Enum
{
    /// <summary>
    /// Mode for marking a seller's product as available or not.
    /// </summary>
    public enum ChangeAvailableSellerProductMode
    {
        [Description("موجود")]
        Available = 0,

        [Description("ناموجود")]
        NotAvailable = 1,

        [Description("موجود توسط فروشنده")]
        SellerAvailable = 2,

        [Description("ناموجود توسط فروشنده")]
        SellerUnAvailable = 3
    }
}
