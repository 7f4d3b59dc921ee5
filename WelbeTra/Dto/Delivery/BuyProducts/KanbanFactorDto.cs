/*
 * Describes one factor on a kanban board: timestamps, item counts split by seller availability,
 * stage flags and their times, prices, pay and send types, notes, customer contact, and a list of
 * KanbanFactorItemDto rows. The read-only ProductFactorStepType is worked out on every read from
 * six booleans: Cancel, OrderAccept, OrderReady, OrderSend, OrderRecive and PaymentConfirmation.
 * Setting those flags is the only way to change the stage it reports. The stage timestamps, such
 * as OrderAcceptTime, play no part in that result.
 */
using WelbeTra.Enum;
using System;
using System.Collections.Generic;

namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class KanbanFactorDto
    {
        /// <summary>
        /// Starts the item list empty, so rows can be added to a new object without a null check.
        /// </summary>
        public KanbanFactorDto()
        {
            KanbanFactorItems = new List<KanbanFactorItemDto>();
        }
        public int FactorId { get; set; }
        public DateTime FactorDateTime { get; set; }
        /// <summary>
        /// ReceiveDateTime is nullable here, unlike the non-nullable DateTime of the same name in
        /// DeliveryProductFactorsDto and OpenProductFactorsDto.
        /// </summary>
        public DateTime? ReceiveDateTime { get; set; }
        public TimeSpan TimeOrder { get; set; }
        public TimeSpan RemainingTime { get; set; }
        public DateTime? EstimatedDateTime { get; set; }
        public int CountAll { get; set; }
        public int CountSellerNotAvailable { get; set; }
        public int CountSellerAvailable { get; set; }
        public int CountSellerUnDefined { get; set; }
        public bool KeepRefrigerated { get; set; }
        public int CountBuy { get; set; }
        public int CountRead { get; set; }
        public DateTime? OrderAcceptTime { get; set; }
        public bool OrderAccept { get; set; }
        public DateTime? OrderReadyTime { get; set; }
        public bool OrderReady { get; set; }
        public DateTime? OrderSendTime { get; set; }
        public DateTime? DeliveryTime { get; set; }
        public bool OrderSend { get; set; }
        public DateTime? OrderReciveTime { get; set; }
        public bool OrderRecive { get; set; }
        public bool Cancel { get; set; }
        public DateTime? CancelDate { get; set; }
        /// <summary>
        /// The checks run top to bottom and the first match wins. Every branch before the Cancel
        /// check requires !Cancel, so Cancel set to true yields Cancel whatever the other flags
        /// are. Example: Cancel false, OrderAccept true, OrderReady true, OrderSend false gives
        /// Step3. The same flags with Cancel true give Cancel.
        /// </summary>
        public ProductFactorStepType ProductFactorStepType
        {
            get
            {
                if (!Cancel && !OrderAccept)
                {
                    return ProductFactorStepType.Step1;
                }
                if (!Cancel && OrderAccept && !OrderReady)
                {
                    return ProductFactorStepType.Step2;
                }
                if (!Cancel && OrderAccept && OrderReady && !OrderSend)
                {
                    return ProductFactorStepType.Step3;
                }
                if (!Cancel && OrderAccept && OrderReady && OrderSend && !OrderRecive)
                {
                    return ProductFactorStepType.Step4;
                }
                if (Cancel)
                {
                    return ProductFactorStepType.Cancel;
                }

                // Both of the last two branches need every stage flag set. PaymentConfirmation
                // alone then chooses the result: false gives UnPayed and true gives Done.
                if (!Cancel && OrderAccept && OrderReady && OrderSend && OrderRecive && !PaymentConfirmation)
                {
                    return ProductFactorStepType.UnPayed;
                }
                if (!Cancel && OrderAccept && OrderReady && OrderSend && OrderRecive && PaymentConfirmation)
                {
                    return ProductFactorStepType.Done;
                }
                return ProductFactorStepType.Step1;
            }
        }
        public int PriceAll { get; set; }
        public int Payable { get; set; }
        public int DeliveryPrice { get; set; }
        public int SpDiscount { get; set; }
        public PayType PayType { get; set; }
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
        public double? CustomerLat { get; set; }
        public double? CustomerLong { get; set; }
        /// <summary>
        /// Among the members shown, only the ProductFactorStepType getter reads this flag. There it
        /// splits a fully received factor into UnPayed or Done.
        /// </summary>
        public bool PaymentConfirmation { get; set; }
        public List<KanbanFactorItemDto> KanbanFactorItems { get; set; }
     
    }
}
