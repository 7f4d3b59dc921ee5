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

        /// <summary>
        /// The action sheet's "ناموجود" (code 2) and a row's toggle of an active product: out of stock.
        /// </summary>
        [Description("ناموجود توسط فروشنده")]
        SellerUnAvailable = 2,

        /// <summary>
        /// A row's toggle of a product that is not active: back in stock.
        /// </summary>
        [Description("موجود توسط فروشنده")]
        SellerAvailable = 3
    }
}
