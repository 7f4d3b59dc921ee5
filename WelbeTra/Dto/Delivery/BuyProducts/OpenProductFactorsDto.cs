/*
 * Summarises one factor: timing, item counts split by seller availability, a refrigeration flag,
 * prices, notes, send type, city, and customer contact and position. Its product lines sit in
 * OpenProductFactorShops. The constructor starts that list empty, so a new object can be filled
 * without a null check.
 */
using WelbeTra.Enum;
using System;
using System.Collections.Generic;

namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class OpenProductFactorsDto
    {
        public OpenProductFactorsDto()
        {
            OpenProductFactorShops = new List<OpenProductFactorShopDto>();
        }
        public int FactorId { get; set; }
        public DateTime FactorDateTime { get; set; }
        public TimeSpan RemainingTime { get; set; }
        /// <summary>
        /// ReceiveDateTime is a non-nullable DateTime, so if it is never set it reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime ReceiveDateTime { get; set; }
        public int CountAll { get; set; }
        public int CountSellerNotAvailable { get; set; }
        public int CountSellerAvailable { get; set; }
        public int CountSellerUnDefined { get; set; }
        public bool KeepRefrigerated { get; set; }
        public int CountBuy { get; set; }
        public int CountRead { get; set; }
        public int PriceAll { get; set; }
        public int Payable { get; set; }
        public int Type { get; set; }
        public string CustomerNote { get; set; }
        public string SupporterNote { get; set; }
        public string DeliveryNote { get; set; }
        public ProductFactorSendType SendType { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public string CustomerFName { get; set; }
        public string CustomerLName { get; set; }
        public string CustomerTel { get; set; }
        public string CustomerMobil { get; set; }
        public string CustomerAddress { get; set; }
        /// <summary>
        /// Customer coordinates are nullable, so a missing position stays null instead of becoming
        /// 0,0.
        /// </summary>
        public double? CustomerLat { get; set; }
        public double? CustomerLong { get; set; }

        public List<OpenProductFactorShopDto> OpenProductFactorShops { get; set; }
    }
}
