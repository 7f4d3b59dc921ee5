/*
 * Holds one item row: detail, factor, shop and product ids, read count against total count, price,
 * product name and image, shop name, and seller contact. SellerLat and SellerLong are plain
 * doubles, so unset values read as 0.
 */
namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class ProductDeliveryItemDto
    {
        public int DetailId { get; set; }
        public int CountRead { get; set; }
        public int Price { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public int FactorId { get; set; }
        public int CountAll { get; set; }
        public int ProductId { get; set; }
        public string ProuctName { get; set; }
        public string ProuctImage { get; set; }
        public string SellerTel { get; set; }
        public string SellerMobil { get; set; }
        public string SellerAddress { get; set; }
        public double SellerLat { get; set; }
        public double SellerLong { get; set; }
    }
}
