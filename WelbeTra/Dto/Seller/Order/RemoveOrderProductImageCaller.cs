/*
 * Names an image and the order product id to remove it from, plus the AuthorizeCall.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller.Order
{
    public class RemoveOrderProductImageCaller
    {
        public string Image { get; set; }
        public int OrderProductId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
