/*
 * Names the shop, with its AuthorizeCall, for an order work time request.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    public class OrderShopWorkTimeCallerDto
    {
        public int ShopId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
