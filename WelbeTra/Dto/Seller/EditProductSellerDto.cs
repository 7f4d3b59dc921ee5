using System.Collections.Generic;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Shop product loaded for editing and sent back on save. Images change on the server at
    /// once, so ImagesList is only read.
    /// </summary>
    public class EditProductSellerDto
    {
        /// <summary>
        /// Shop product id: it comes with the product and tells the server which one is saved.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public int CatId { get; set; }
        public List<string> BarcodeList { get; set; }
        public List<EditProductSellerVarietyDto> EditProductSellerVariety { get; set; }
        public List<EditProductSellerItemDto> EditProductSellerItems { get; set; }
        public List<string> ImagesList { get; set; }
    }
}
