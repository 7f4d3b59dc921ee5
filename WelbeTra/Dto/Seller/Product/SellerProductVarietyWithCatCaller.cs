/*
 * Asks for varieties by seller and category; ProductId is optional and may be null.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerProductVarietyWithCatCaller
    {
        public int SellerId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
        public int CatId { get; set; }
        public int? ProductId { get; set; }
    }
}
