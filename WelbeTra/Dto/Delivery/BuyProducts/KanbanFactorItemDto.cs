/*
 * Holds one product line inside a kanban factor: detail and factor ids, price, counts split by
 * seller availability, a refrigeration flag, product and shop names, seller comment and contact,
 * and an optional nested KanbanFactorShopDto.
 */
namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class KanbanFactorItemDto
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
        public int ProductId { get; set; }
        public string ProuctName { get; set; }
        public string ProuctImage { get; set; }
        /// <summary>
        /// This is a nested shop record held next to the flat ShopId and ShopName fields. Nothing
        /// here keeps the two in step, and it may be null.
        /// </summary>
        public KanbanFactorShopDto Shop { get; set; }
        public string SellerComment { get; set; }
        public string SellerTel { get; set; }
        public string SellerMobil { get; set; }
        public string SellerAddress { get; set; }
        /// <summary>
        /// Seller coordinates are nullable, so an unknown position stays null instead of reading as
        /// 0.
        /// </summary>
        public double? SellerLat { get; set; }
        public double? SellerLong { get; set; }

    }
}
