/*
 * Pairs a product id with a SellerId and the AuthorizeCall; the sibling caller uses ShopId
 * instead.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerAddShopToProductCaller
    {
        public int ProductId { get; set; }
        public int SellerId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
