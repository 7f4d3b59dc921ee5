using System;

namespace WelbeTra.Dto.FactorProduct
{
    /// <summary>
    /// Describes a product factor as shown for post delivery, with the shared delivery fields and a
    /// single Status flag. Price, TransferCash and DiscountCodePrice are whole ints, so fractional
    /// amounts cannot be held.
    /// </summary>
    public class ProductPostDeliveryDto
    {
        public int Id { get; set; }
        public DateTime InsertDateTime { get; set; }
        public int OperationId { get; set; }
        public string OperationName { get; set; }
        /// <summary>
        /// SendType and OrderType are raw ints with no enum, so their meaning lives in whichever
        /// code fills them.
        /// </summary>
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
        public bool PaymentConfirmation { get; set; }
        /// <summary>
        /// SeenName is a name string, not a flag or a time.
        /// </summary>
        public string SeenName { get; set; }
        public DateTime? OrderAcceptTime { get; set; }
        public DateTime? OrderReadyTime { get; set; }
        public DateTime? OrderSendTime { get; set; }
        /// <summary>
        /// DeliveryTime and OrderReciveTime are separate nullable stamps, and either can be set
        /// without the other.
        /// </summary>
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
        /// <summary>
        /// true -> تحویل داده شده
        /// false -> تحویل نداده شده
        /// </summary>
        public bool Status { get; set; }
    }
}
