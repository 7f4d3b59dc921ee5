/*
 * Names the shop, with its AuthorizeCall, for a product category list request.
 */
namespace WelbeTra.Dto.Seller
{
    public class SellerProductCatCallerDto
    {
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
