/*
 * Carries a seller product search for one shop; each filter is nullable so it can be left out.
 */
using WelbeTra.Enum;

namespace WelbeTra.Dto.Seller
{
    public class ProductSearchForSellerDto
    {
        public string Title { get; set; }
        public int? CatId { get; set; }
        public bool? Special { get; set; }
        public bool? IsActive { get; set; }
        public bool? IsEndInventory { get; set; }
        public bool? IsEndBuild { get; set; }
        /// <summary>
        /// Starts as Newest when the property is not set, but an explicit null still replaces it.
        /// </summary>
        public ProductSort? Sort { get; set; } = ProductSort.Newest;
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
