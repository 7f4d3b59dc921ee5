/*
 * Carries an image as Base64 text with a title, the order product id it attaches to, and the
 * AuthorizeCall.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller.Order
{
    public class AddOrderProductImageCaller
    {
        public string ImageTitle { get; set; }
        public string Base64 { get; set; }
        public int OrderProductId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
