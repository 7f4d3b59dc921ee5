/*
 * Carries an image as Base64 text with a title, the product id it attaches to, and the
 * AuthorizeCall.
 */
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace WelbeTra.Dto.Seller.Product
{
    public class AddProductImageCaller
    {
        public string ImageTitle { get; set; }
        public string Base64 { get; set; }
        public int ProductId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
