/*
 * Describes one order for delivery: its times, totals, type, shop, customer and seller contacts
 * and coordinates, and its line items.
 */
using System;
using System.Collections.Generic;

namespace WelbeTra.Dto.Delivery.BuyOrder
{
    public class DeliveryOrderFactorsDto
    {
        /// <summary>
        /// Starts the item list empty so an order with no lines can be iterated without a null
        /// check.
        /// </summary>
        public DeliveryOrderFactorsDto()
        {
            OrderDeliveryItem=new List<OrderDeliveryItemDto>();
        }
        public int FactorId { get; set; }
        public DateTime FactorDateTime { get; set; }
        public DateTime ReceiveDateTime { get; set; }
        public TimeSpan RemainingTime { get; set; }
        public int CountAll { get; set; }
        public int PriceAll { get; set; }
        public int Payable { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// ShopId is the only nullable id here, so code reading it must handle null.
        /// </summary>
        public int? ShopId { get; set; }
        public string ShopName { get; set; }
        /// <summary>
        /// These coordinates are plain doubles, so an unset position reads as 0 rather than null.
        /// </summary>
        public double Lat { get; set; }
        public double Long { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public string CustomerMobil { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerNote { get; set; }
        public string SupporterNote { get; set; }
        public string DeliveryNote { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public string SellerTel { get; set; }
        public string SellerMobil { get; set; }
        public string SellerAddress { get; set; }
        public double SellerLat { get; set; }
        public double SellerLong { get; set; }
        public List<OrderDeliveryItemDto> OrderDeliveryItem { get; set; }
        
    }
}
