/*
 * Names the seller, with its AuthorizeCall, for a product status count request.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller.Product
{
    public class StatusProductWithSellerCaller
    {
        public int SellerId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
