using WelbeTra.Dto.Common;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Request that marks one shop product as available or not.
    /// </summary>
    public class ChangeAvailableSellerProductCallerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int ProductId { get; set; }
        public ChangeAvailableSellerProductMode ChangeAvailableSellerProduct { get; set; }
    }
}
