/*
 * Pairs a product id with a ShopId and the AuthorizeCall; the sibling caller uses SellerId
 * instead.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerAddToProductCaller
    {
        public int ProductId { get; set; }
        public int ShopId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
