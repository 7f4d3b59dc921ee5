/*
 * Holds a flat order row matching OrderPackingDto and OrderQueueDto property for property. It has
 * ids, delivery type, payment and user text, prices, city and shop, cancel, repeal and payment
 * flags, seen markers, four nullable stage timestamps and discount data. Compared with
 * OrderFactorDto it drops TypeItemName, CashDesk and the two delivery-time ints.
 */
using System;

namespace WelbeTra.Dto.FactorOrder
{
    public class OrderPostDeliveryDto
    {
        public int Id { get; set; }
        public DateTime InsertDateTime { get; set; }
        public int DeliveryType { get; set; }
        public string PaymentType { get; set; }
        public string User { get; set; }
        public int UserId { get; set; }
        public string DeliveryMan { get; set; }
        public string CancelTxt { get; set; }
        public int Price { get; set; }
        public int TransferCash { get; set; }
        public string City { get; set; }
        public DateTime OrderTimeAz { get; set; }
        public DateTime? OrderTimeTa { get; set; }
        public string Shop { get; set; }
        public int? ShopId { get; set; }
        public bool Cancel { get; set; }
        public bool PaymentConfirmation { get; set; }
        public string UserMobile { get; set; }
        public bool Repeal { get; set; }
        public string Seen { get; set; }
        public string SeenShop { get; set; }
        public DateTime? OrderAcceptTime { get; set; }
        public DateTime? OrderReadyTime { get; set; }
        public DateTime? OrderSendTime { get; set; }
        /// <summary>
        /// Each stage timestamp is nullable, so a stage can be left without a time. Nothing here
        /// checks that the times run in order.
        /// </summary>
        public DateTime? OrderReciveTime { get; set; }
        public string DeliveryManDescription { get; set; }
        public int SpDiscountPrice { get; set; }
     
        public string DiscountCode { get; set; }
        public DateTime? DeliveryManReadySeen { get; set; }
        public DateTime? DeliveryManSeen { get; set; }
    }
}
