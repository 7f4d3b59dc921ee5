/*
 * Describes a full product factor row and is the widest of the product shapes. Besides the shared
 * delivery fields, it adds a cash desk, an item type name, and both a boolean flag and a nullable
 * timestamp for each handling step. The flags and the timestamps are set independently, so nothing
 * here keeps them consistent.
 */
using System;

namespace WelbeTra.Dto.FactorProduct
{
    public class ProductFactorDto
    {
        public int Id { get; set; }
        public DateTime InsertDateTime { get; set; }
        public int OperationId { get; set; }
        public string OperationName { get; set; }
        public int SendType { get; set; }
        public int OrderType { get; set; }
        public string DeliveryManName { get; set; }
        public int? UserId { get; set; }
        public string User { get; set; }
        public string UserMobil { get; set; }
        public string CancelTxt { get; set; }
        public int Price { get; set; }
        public int TransferCash { get; set; }
        public string CityName { get; set; }
        public string CashDesk { get; set; }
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
        public string TypeItemName { get; set; }

        public DateTime? DeliveryManReadySeen { get; set; }
        public DateTime? DeliveryManSeen { get; set; }
        public bool AndroidBuy { get; set; }
        /// <summary>
        /// These flags sit beside the matching nullable timestamps, and neither is derived from the
        /// other, so code that fills this object has to set both.
        /// </summary>
        public bool OrderAccept { get; set; }
        public bool OrderSend { get; set; }
        public bool OrderRecive { get; set; }
        public bool OrderReady { get; set; }
        public bool Cancel { get; set; }

        public DateTime? CommitBuyDate { get; set; }
        public string CommitBuyUserName { get; set; }
        /// <summary>
        /// Both periods are nullable ints, and the code gives no unit for them.
        /// </summary>
        public int? PeriodOfDeliveryTime { get; set; }
        public int? DeliveryCommitmentTime { get; set; }
    }
}
