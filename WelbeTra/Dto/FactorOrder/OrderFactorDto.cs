/*
 * Holds one flat order row: ids, delivery type, payment and user text, prices, city and shop,
 * cancel, repeal and payment flags, seen markers, stage timestamps and discount data. It carries
 * the order-row fields shared by OrderPackingDto, OrderPostDeliveryDto and OrderQueueDto, plus
 * TypeItemName, CashDesk, PeriodOfDeliveryTime and DeliveryCommitmentTime.
 */
using System;

namespace WelbeTra.Dto.FactorOrder
{
    public class OrderFactorDto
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
        /// <summary>
        /// OrderTimeAz is a non-nullable DateTime that reads as DateTime.MinValue if unset, while
        /// OrderTimeTa may be null.
        /// </summary>
        public DateTime OrderTimeAz { get; set; }
        public DateTime? OrderTimeTa { get; set; }
        public string Shop { get; set; }
        /// <summary>
        /// ShopId is nullable, so a row need not point to a shop even when Shop text is present.
        /// </summary>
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
        public DateTime? OrderReciveTime { get; set; }
        public string DeliveryManDescription { get; set; }
        public int SpDiscountPrice { get; set; }
        public string TypeItemName { get; set; }
        public string DiscountCode { get; set; }
        public DateTime? DeliveryManReadySeen { get; set; }
        public DateTime? DeliveryManSeen { get; set; }
        public string CashDesk { get; set; }
        /// <summary>
        /// Both are nullable ints, and no unit is given for them here.
        /// </summary>
        public int? PeriodOfDeliveryTime { get; set; }
        public int? DeliveryCommitmentTime { get; set; }
    }
}
