/*
 * Describes one line of a delivery order: product id, name, image, count and price, tied to its
 * order by FactorId.
 */
namespace WelbeTra.Dto.Delivery.BuyOrder
{
    public class OrderDeliveryItemDto
    {
        public int DetailId { get; set; }
        public int FactorId { get; set; }
        public int CountAll { get; set; }
        public int ProductId { get; set; }
        public int Price { get; set; }
        public string ProuctName { get; set; }
        public string ProuctImage { get; set; }
    
    }
}
