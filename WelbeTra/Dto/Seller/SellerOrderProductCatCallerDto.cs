/*
 * Names the shop, with its AuthorizeCall, for an order product category request.
 */
namespace WelbeTra.Dto.Seller
{
    public class SellerOrderProductCatCallerDto
    {
        public Common.AuthorizeCall AuthorizeCall { get; set; }
        public int ShopId { get; set; }
    }
}
