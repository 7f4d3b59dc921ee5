/*
 * Names the shop, with its AuthorizeCall, for a queue list request.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductQueueCallerDto
    {
        public int ShopId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
