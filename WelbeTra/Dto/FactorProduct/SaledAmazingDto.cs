/*
 * Holds one sold item for a sales listing, with product, seller, customer and city names. State,
 * SendType and PayedType come in as display text rather than codes, while DateTime here is a real
 * DateTime.
 */
using System;

namespace WelbeTra.Dto.FactorProduct
{
    public class SaledAmazingDto
    {
        public int Id { get; set; }
        public int FactorId { get; set; }
        public DateTime DateTime { get; set; }
        public string ProductName { get; set; }
        public string SellerName { get; set; }
        public string CustomerName { get; set; }
        public string CustomerMobil { get; set; }
        public int Count { get; set; }
        public int Price { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string SendType { get; set; }
        public string PayedType { get; set; }
    }
}
