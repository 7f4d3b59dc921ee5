/*
 * Names an image and the product id to remove it from, plus the AuthorizeCall.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller.Product
{
    public class RemoveProductImageCaller
    {
        public string Image { get; set; }
        public int ProductId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
