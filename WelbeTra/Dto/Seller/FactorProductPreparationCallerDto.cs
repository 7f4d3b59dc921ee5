/*
 * Names the shop, with its AuthorizeCall, for a preparation list request.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductPreparationCallerDto
    {
        public int ShopId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
