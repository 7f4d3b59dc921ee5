using System.Collections.Generic;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Order product loaded for editing and sent back on save. OrderShopCat and Unit are the
    /// titles of OrderShopCatId and UnitId; images change on the server at once.
    /// </summary>
    public class EditOrderProductSellerDto
    {
        /// <summary>
        /// Order product id: it comes with the product and tells the server which one is saved.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public int OrderShopCatId { get; set; }
        public string OrderShopCat { get; set; }
        public int UnitId { get; set; }
        public string Unit { get; set; }
        public List<string> ImagesList { get; set; }
        public List<EditOrderProductItemSellerDto> EditOrderProductSellerItems { get; set; }
    }
}
