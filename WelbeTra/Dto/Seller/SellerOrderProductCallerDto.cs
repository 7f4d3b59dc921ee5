/*
 * Names the shop and an optional category id, with the AuthorizeCall, for an order product
 * request.
 */
namespace WelbeTra.Dto.Seller
{
    public class SellerOrderProductCallerDto
    {
        public Common.AuthorizeCall AuthorizeCall { get; set; }
        public int ShopId { get; set; }
        public int? CatId { get; set; }
    }
}
