/*
 * Describes one order with its timings, pay and send type, item counts split by seller
 * availability, workflow flags with their times, totals, and customer and seller contacts. Its
 * step is not stored but derived on each read from the Cancel, OrderAccept, OrderReady, OrderSend,
 * OrderRecive and PaymentConfirmation flags; the matching time fields and the counts play no part
 * in it. Line items start as an empty list.
 */
using System;
using System.Collections.Generic;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Delivery.BuyOrder
{
    public class KanbanOrderFactorDto
    {
        /// <summary>
        /// Starts the item list empty so it can be read without a null check.
        /// </summary>
        public KanbanOrderFactorDto()
        {
            KanbanOrderFactorItems=new List<KanbanOrderFactorItemDto>();
        }
        public int FactorId { get; set; }
        public DateTime FactorDateTime { get; set; }
        public TimeSpan TimeOrder { get; set; }
        public TimeSpan RemainingTime { get; set; }
        /// <summary>
        /// Unlike FactorDateTime, this and the later workflow times are nullable, so an unset time
        /// is null rather than a default date.
        /// </summary>
        public DateTime? ReceiveDateTime { get; set; }
        public DateTime? EstimatedDateTime { get; set; }
        public PayType PayType { get; set; }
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
        /// Each check needs all earlier flags true, so a later flag set alone does not advance the
        /// step: OrderSend true with OrderReady false still gives Step2.
        /// </summary>
        public OrderProductFactorStepType ProductFactorStepType
        {
            get
            {
                //step1
                if (!Cancel && OrderAccept == false)
                    return OrderProductFactorStepType.Step1;
                //step2
                if (!Cancel && OrderAccept == true && OrderReady == false)
                    return OrderProductFactorStepType.Step2;
                //step3
                if (!Cancel && OrderAccept == true && OrderReady == true && OrderSend == false)
                    return OrderProductFactorStepType.Step3;
                //step4
                if (!Cancel && OrderAccept == true && OrderReady == true && OrderSend == true && OrderRecive == false)
                    return OrderProductFactorStepType.Step4;
                // Every earlier check also needs Cancel false, so Cancel outranks all other flags;
                // an accepted, sent order that is cancelled still returns Cancel.
                if (Cancel == true)
                    return OrderProductFactorStepType.Cancel;
                // Once received, PaymentConfirmation decides the last step: all flags true except
                // payment gives UnPayed, and payment true gives Done.
                if (!Cancel && OrderAccept == true && OrderReady == true && OrderSend == true && OrderRecive == true &&
                    PaymentConfirmation == false)
                    return OrderProductFactorStepType.UnPayed;
                if (!Cancel && OrderAccept == true && OrderReady == true && OrderSend == true &&
                    OrderRecive == true &&
                    PaymentConfirmation == true)
                    return OrderProductFactorStepType.Done;
                return OrderProductFactorStepType.Step1;
            }
        }
        public int PriceAll { get; set; }
        public int Payable { get; set; }
        public int DeliveryPrice { get; set; }
        public int SpDiscount { get; set; }
        public int Type { get; set; }
        public string CustomerNote { get; set; }
        public string SupporterNote { get; set; }
        public string DeliveryNote { get; set; }
        public OrderProductFactorSendType SendType { get; set; }
        public int? ShopId { get; set; }
        public string ShopName { get; set; }
        public int CityId { get; set; }
        public string CityName { get; set; }
        public string CustomerFullName { get; set; }
        public string CustomerTel { get; set; }
        public string CustomerMobil { get; set; }
        public string CustomerAddress { get; set; }
        /// <summary>
        /// These coordinates are nullable, unlike Lat and Long in DeliveryOrderFactorsDto, so an
        /// unset position is null rather than 0.
        /// </summary>
        public double? CustomerLat { get; set; }
        public double? CustomerLong { get; set; }
        public string SellerTel { get; set; }
        public string SellerMobil { get; set; }
        public string SellerAddress { get; set; }
        public double? SellerLat { get; set; }
        public double? SellerLong { get; set; }
        /// <summary>
        /// Within this class only ProductFactorStepType reads it, and only after the order is
        /// received.
        /// </summary>
        public bool PaymentConfirmation { get; set; }
        public List<KanbanOrderFactorItemDto>KanbanOrderFactorItems{get;set;}
    }
}
