/*
 * Describes one order line: price, total count split by seller availability, read and buy counts,
 * and its shop and product.
 */
namespace WelbeTra.Dto.Delivery.BuyOrder
{
    public class KanbanOrderFactorItemDto
    {
        public int DetailId { get; set; }
        public int FactorId { get; set; }
        public int Price { get; set; }
        public int CountAll { get; set; }
        public int CountSellerNotAvailable { get; set; }
        public int CountSellerAvailable { get; set; }
        public int CountSellerUnDefined { get; set; }
        public int CountRead { get; set; }
        public int CountBuy { get; set; }
        /// <summary>
        /// ShopId is a plain int here, while the order classes hold it as nullable.
        /// </summary>
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public int ProductId { get; set; }
        public string ProuctName { get; set; }
        public string ProuctImage { get; set; }
    }
}
