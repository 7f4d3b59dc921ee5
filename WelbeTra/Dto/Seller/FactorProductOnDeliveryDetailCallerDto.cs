/*
 * Identifies a factor and shop pair, plus the AuthorizeCall, for an on-delivery detail request.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductOnDeliveryDetailCallerDto
    {
        public int FactorId { get; set; }
        public int ShopId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
