/*
 * Holds one order as listed for customer delivery, with identity, payment, delivery-man, shop and
 * city text, money amounts as ints, and a timestamp for each handling step. It is a plain property
 * bag with no logic, so nothing keeps related fields consistent, such as Cancel and CancelTxt.
 */
using System;

namespace WelbeTra.Dto.FactorOrder
{
    public class OrderCustomerDeliveryDto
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
        /// <summary>
        /// OrderTimeAz is non-nullable, but OrderTimeTa may be null.
        /// </summary>
        public DateTime? OrderTimeTa { get; set; }
        public string Shop { get; set; }
        /// <summary>
        /// ShopId is nullable while Shop is free text, so a shop name can be present with no id.
        /// </summary>
        public int? ShopId { get; set; }
        public bool Cancel { get; set; }
        public bool PaymentConfirmation { get; set; }
        public string UserMobile { get; set; }
        public bool Repeal { get; set; }
        public string Seen { get; set; }
        public string SeenShop { get; set; }
        /// <summary>
        /// Each of these step timestamps is nullable, so any consumer that compares or formats them
        /// needs null checks.
        /// </summary>
        public DateTime? OrderAcceptTime { get; set; }
        public DateTime? OrderReadyTime { get; set; }
        public DateTime? OrderSendTime { get; set; }
        public DateTime? OrderReciveTime { get; set; }
        public string DeliveryManDescription { get; set; }
        public int SpDiscountPrice { get; set; }
        public string DiscountCode { get; set; }


        public DateTime? DeliveryManReadySeen { get; set; }
        public DateTime? DeliveryManSeen { get; set; }

    }
}
