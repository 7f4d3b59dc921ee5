/*
 * Flattens one factor into timing, item counts, prices, notes, customer contact and location, city
 * and send type. Its per-item rows sit in a list of ProductDeliveryItemDto. The constructor sets
 * that list to an empty instance, so a new object starts with a list that can be added to rather
 * than null.
 */
using WelbeTra.Enum;
using System;
using System.Collections.Generic;

namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class DeliveryProductFactorsDto
    {
        public DeliveryProductFactorsDto()
        {
            ProductDeliveryItem = new List<ProductDeliveryItemDto>();
        }
        public int FactorId { get; set; }
        public DateTime FactorDateTime { get; set; }
        public DateTime ReceiveDateTime { get; set; }
        public TimeSpan RemainingTime { get; set; }
        public int CountAll { get; set; }
        public int CountRead { get; set; }
        public int PriceAll { get; set; }
        public int Payable { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// Lat and Long are plain doubles that read as 0 when unset, while CustomerLat and
        /// CustomerLong below are nullable, so a missing customer position stays null instead of
        /// becoming 0,0.
        /// </summary>
        public double Lat { get; set; }
        public double Long { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerNote { get; set; }
        public string SupporterNote { get; set; }
        public string DeliveryNote { get; set; }
        public string CustomerFName { get; set; }
        public string CustomerLName { get; set; }
        public string CustomerTel { get; set; }
        public string CustomerMobil { get; set; }
        public string CustomerAddress { get; set; }
        public double? CustomerLat { get; set; }
        public double? CustomerLong { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public ProductFactorSendType SendType { get; set; }

        /// <summary>
        /// The setter is public, so assigning null here replaces the empty list the constructor
        /// created.
        /// </summary>
        public List<ProductDeliveryItemDto> ProductDeliveryItem { get; set; }
    }
}
