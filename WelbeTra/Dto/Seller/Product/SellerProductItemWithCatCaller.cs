/*
 * Asks for property items by seller and category; ProductId is nullable, so a request can omit the
 * product.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerProductItemWithCatCaller
    {
        public int SellerId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
        public int CatId { get; set; }
        public int? ProductId { get; set; }
    }
}
