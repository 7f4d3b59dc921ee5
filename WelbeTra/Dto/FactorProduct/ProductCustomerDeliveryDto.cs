/*
 * Describes one product factor as shown for customer delivery. It carries operation, send and
 * order types as raw ints, customer and delivery-man details, int amounts, and a nullable
 * timestamp for each handling step. It has no logic, and the queue, packing and post-delivery
 * shapes repeat the same fields as separate classes, so a field added here is not shared with
 * them.
 */
using System;

namespace WelbeTra.Dto.FactorProduct
{
    public class ProductCustomerDeliveryDto
    {
        public int Id { get; set; }
        public DateTime InsertDateTime { get; set; }
        public int OperationId { get; set; }
        public string OperationName { get; set; }
        public int SendType { get; set; }
        public int OrderType { get; set; }
        public string DeliveryManName { get; set; }
        /// <summary>
        /// UserId is nullable here, unlike the order delivery shape, so a factor may have no linked
        /// user.
        /// </summary>
        public int? UserId { get; set; }
        public string User { get; set; }
        public string UserMobil { get; set; }
        public string CancelTxt { get; set; }
        public int Price { get; set; }
        public int TransferCash { get; set; }
        public string CityName { get; set; }
        public bool PaymentConfirmation { get; set; }
        public string SeenName { get; set; }
        public DateTime? OrderAcceptTime { get; set; }
        public DateTime? OrderReadyTime { get; set; }
        public DateTime? OrderSendTime { get; set; }
        public DateTime? DeliveryTime { get; set; }
        public DateTime? OrderReciveTime { get; set; }
        public string DeliveryManDescription { get; set; }
        public int DiscountCodePrice { get; set; }
        public string DiscountCode { get; set; }
        public string SellerDescription { get; set; }
        public DateTime? DeliveryManReadySeen { get; set; }
        public DateTime? DeliveryManSeen { get; set; }
        public bool AndroidBuy { get; set; }

        public DateTime? CommitBuyDate { get; set; }
        public string CommitBuyUserName { get; set; }
    }
}
