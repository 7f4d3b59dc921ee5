/*
 * Names the shop and the AuthorizeCall for a request for categories used in product creation.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace WelbeTra.Dto.Seller.Product
{
    public class SellerCreateProductCatCallerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int ShopId { get; set; }
    }
}
