/*
 * Carries the shop, an optional factor id and the AuthorizeCall for a queue detail request.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductQueueDetailCallerDto
    {
        public int? FactorId { get; set; }
        public int ShopId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
