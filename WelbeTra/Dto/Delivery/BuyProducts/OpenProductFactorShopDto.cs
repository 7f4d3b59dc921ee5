/*
 * Holds one product line of a factor: ids, price, counts split by seller availability, a
 * refrigeration flag, shop name and city, product name and image, and seller comment and contact.
 */
namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class OpenProductFactorShopDto
    {
        public int DetailId { get; set; }
        public int FactorId { get; set; }
        public int Price { get; set; }
        public int CountAll { get; set; }
        public int CountSellerNotAvailable { get; set; }
        public int CountSellerAvailable { get; set; }
        public int CountSellerUnDefined { get; set; }
        public bool KeepRefrigerated { get; set; }
        public int CountRead { get; set; }
        public int CountBuy { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public string ShopCity { get; set; }
        public int ProductId { get; set; }
        public string ProuctName { get; set; }
        public string ProuctImage { get; set; }
        public string SellerComment { get; set; }
        public string SellerTel { get; set; }
        public string SellerMobil { get; set; }
        public string SellerAddress { get; set; }
        /// <summary>
        /// SellerLat and SellerLong are non-nullable doubles, so an absent position reads as 0
        /// rather than null, unlike the nullable pair in KanbanFactorItemDto.
        /// </summary>
        public double SellerLat { get; set; }
        public double SellerLong { get; set; }
    }
}
