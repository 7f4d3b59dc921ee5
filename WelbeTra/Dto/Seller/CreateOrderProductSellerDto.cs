using System.Collections.Generic;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// New order product. OrderShopCatId is null or 0 until a group is chosen, and the item list
    /// stays null until the first item is added.
    /// </summary>
    public class CreateOrderProductSellerDto
    {
        public int ShopId { get; set; }
        public string Name { get; set; }
        public int? OrderShopCatId { get; set; }
        public int UnitId { get; set; }
        public List<CreateOrderProductImageDto> ImagesList { get; set; }
        public List<CreateOrderProductItemSellerDto> CreateOrderProductSellerItems { get; set; }
    }
}
