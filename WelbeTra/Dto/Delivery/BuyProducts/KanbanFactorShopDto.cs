/*
 * Holds a plain shop record: id, name, phone numbers, address, state and city as text, and a
 * nullable latitude and longitude.
 */
namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class KanbanFactorShopDto
    {
        public int Id { get; set; }
        public string Tel { get; set; }
        public string ShopName { get; set; }
        public string Mobil { get; set; }
        public string Address { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public double? Lat { get; set; }
        public double? Long { get; set; }

    }
}
