using WelbeTra.Dto.Common;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Request that switches one order product between active and inactive.
    /// </summary>
    public class ChangeAvailableSellerOrderProductCallerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int OrderProductId { get; set; }
        public ChangeAvailableSellerOrderProductMode ChangeAvailableSellerOrderProduct { get; set; }
    }
}
