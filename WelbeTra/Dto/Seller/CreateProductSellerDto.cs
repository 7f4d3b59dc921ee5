using System.Collections.Generic;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Product;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// New shop product: the server sends the empty form, the page fills and saves it.
    /// </summary>
    public class CreateProductSellerDto
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int ShopId { get; set; }
        public int CatId { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// In toman; the page's price entry binds it.
        /// </summary>
        public long Price { get; set; }
        public List<string> BarcodeList { get; set; }
        public List<CreateProductImageDto> CreateProductImages { get; set; }
        public List<CreateProductSellerItemDto> CreateProductSellerItems { get; set; }
        public List<CreateProductSellerVarietyDto> CreateProductSellerVariety { get; set; }
    }
}
