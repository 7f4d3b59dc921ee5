using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Request for an empty new-product form of one category.
    /// </summary>
    public class CreateProductSellerCaller
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int ProductCatId { get; set; }
        public int ShopId { get; set; }
    }
}
