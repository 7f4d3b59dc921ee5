/*
 * Asks for the items of one property for a seller, with the AuthorizeCall.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerPropItemWithPropCaller
    {
        public int PropertyId { get; set; }
        public int SellerId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
