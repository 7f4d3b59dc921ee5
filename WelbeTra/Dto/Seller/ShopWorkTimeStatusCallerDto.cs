/*
 * Names the shop, with its AuthorizeCall, for a work time status request.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    public class ShopWorkTimeStatusCallerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int ShopId { get; set; }
    }
}
