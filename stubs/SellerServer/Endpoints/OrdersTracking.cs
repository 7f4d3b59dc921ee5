// Stand-in for the seller web service, which cannot be had here: the order factors (sales of made-to-order
// products, data/orderstracking.json) in their five stages (queue = waiting for the seller's confirmation,
// preparation, on delivery, final sale, canceled) and the calls of the orders tracking page and its detail pages.
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using WelbeTra.Dto.Common;
using WelbeTra.Dto.Seller;

namespace SellerServer
{
    public partial class SellerData
    {
        public List<OrderFactor> OrderFactors { get; set; } = new List<OrderFactor>();
    }

    public enum OrderFactorStage
    {
        Queue,
        Preparation,
        OnDelivery,
        FinalSale,
        Canceled
    }

    public class OrderFactor
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public OrderFactorStage Stage { get; set; }
        public DateTime? InsertDate { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public List<OrderFactorLine> Lines { get; set; } = new List<OrderFactorLine>();

        public int Price => Lines.Sum(l => l.Price);
    }

    public class OrderFactorLine
    {
        public int Id { get; set; }

        /// <summary>
        /// The shop's made-to-order product the customer ordered.
        /// </summary>
        public int ProductOrderId { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The photo's path on the shop's site, e.g. "Images/OrderProducts/201.jpg"; blank for none.
        /// </summary>
        public string Image { get; set; }
        public List<string> Items { get; set; } = new List<string>();
        public int Fie { get; set; }
        public int Count { get; set; }
        public int CountSupplied { get; set; }
        public int Score { get; set; }

        /// <summary>
        /// The seller's note (the reason for an unavailable item).
        /// </summary>
        public string Description { get; set; }
        public string CustomerDescription { get; set; }
        public string SupportDescription { get; set; }
        public bool IsEditable { get; set; }
        public bool IsAvailable { get; set; }

        public int Price => Fie * Count;
    }

    public static partial class SellerEndpoints
    {
        private const string OrderFactorSite = "https://shop.example/";

        /// <summary>
        /// The part every order factor caller DTO shares (the canceled list is sent a FactorOrderQueueCallerDto).
        /// </summary>
        private class OrderFactorCaller
        {
            public int? FactorId { get; set; }
            public int ShopId { get; set; }
            public AuthorizeCall AuthorizeCall { get; set; }
        }

        public static string GetFactorOrderQueueAsync(SellerCall call) => OrderFactorPage(call, OrderFactorStage.Queue);

        public static string GetFactorOrderPreparationAsync(SellerCall call) => OrderFactorPage(call, OrderFactorStage.Preparation);

        public static string GetFactorOrderOnDeliveryAsync(SellerCall call) => OrderFactorPage(call, OrderFactorStage.OnDelivery);

        public static string GetFactorOrderFinalSaleAsync(SellerCall call) => OrderFactorPage(call, OrderFactorStage.FinalSale);

        public static string GetFactorOrderCanceledAsync(SellerCall call) => OrderFactorPage(call, OrderFactorStage.Canceled);

        public static string GetFactorOrderQueueDetailAsync(SellerCall call) => OrderFactorLines(call, OrderFactorStage.Queue);

        public static string GetFactorOrderPreparationDetailAsync(SellerCall call) => OrderFactorLines(call, OrderFactorStage.Preparation);

        public static string GetFactorOrderOnDeliveryDetailAsync(SellerCall call) => OrderFactorLines(call, OrderFactorStage.OnDelivery);

        public static string GetFactorOrderFinalSaleDetailAsync(SellerCall call) => OrderFactorLines(call, OrderFactorStage.FinalSale);

        public static string GetFactorOrderCanceledDetailAsync(SellerCall call) => OrderFactorLines(call, OrderFactorStage.Canceled);

        /// <summary>
        /// Stores the seller's answer (available or not, and the note) on each editable line and moves the
        /// factors from the queue to preparation. Nothing is stored when a line is not in a queued factor of
        /// the seller's shops.
        /// </summary>
        public static string CommitFactorOrderQueueDetailAsync(SellerCall call)
        {
            var seller = call.CheckAuthorize(call.ReadAuthorize());
            if (seller == null)
                return NotAuthorized();

            var answers = call.Read<List<CommitFactorOrderQueueDetailCallerDto>>() ?? new List<CommitFactorOrderQueueDetailCallerDto>();
            if (answers.Count == 0)
                return Reply(false, "هیچ کالایی ارسال نشده است");

            var shopIds = seller.Shops.Select(s => s.Id).ToList();
            var answered = new List<(OrderFactor Factor, OrderFactorLine Line, CommitFactorOrderQueueDetailCallerDto Answer)>();
            foreach (var answer in answers)
            {
                var factor = call.Data.OrderFactors.FirstOrDefault(f => shopIds.Contains(f.ShopId) &&
                                                                       f.Lines.Any(l => l.Id == answer.FactorOrderDetailId));
                if (factor == null)
                    return Reply(false, "این کالا در فاکتورهای فروشگاه شما نیست");
                if (factor.Stage != OrderFactorStage.Queue)
                    return Reply(false, $"فاکتور {factor.Id} در صف تایید نیست");

                answered.Add((factor, factor.Lines.First(l => l.Id == answer.FactorOrderDetailId), answer));
            }

            foreach (var (_, line, answer) in answered.Where(a => a.Line.IsEditable))
            {
                line.IsAvailable = answer.IsAvailable;
                line.Description = answer.ShopDescription;
                line.IsEditable = false;
            }
            foreach (var factor in answered.Select(a => a.Factor).Distinct())
                factor.Stage = OrderFactorStage.Preparation;

            return Reply(true, "سفارش تایید شد و به مرحله آماده سازی رفت");
        }

        /// <summary>
        /// One page of the shop's factors in that stage, newest first. ImageString is the JSON of a list
        /// holding one JSON-array string per line photo, as the DTOs read it.
        /// </summary>
        private static string OrderFactorPage(SellerCall call, OrderFactorStage stage)
        {
            var pagingDto = call.Read<PagingDto>();
            var caller = Extra<OrderFactorCaller>(pagingDto);
            var refusal = CheckOrderFactorShop(call, caller);
            if (refusal != null)
                return refusal;

            var factors = ShopOrderFactors(call, caller.ShopId, stage).OrderByDescending(f => f.Id).Select(f => new
            {
                f.Id,
                f.Price,
                f.InsertDate,
                f.DeliveryDate,
                ImageString = JsonConvert.SerializeObject(f.Lines.Where(l => !string.IsNullOrWhiteSpace(l.Image))
                    .Select(l => JsonConvert.SerializeObject(new[] { l.Image })))
            });
            return Reply(true, "", Page(factors, pagingDto));
        }

        /// <summary>
        /// The lines of one factor of the shop in that stage; a queue call without FactorId gets the lines
        /// of every queued factor of the shop.
        /// </summary>
        private static string OrderFactorLines(SellerCall call, OrderFactorStage stage)
        {
            var caller = call.Read<OrderFactorCaller>();
            var refusal = CheckOrderFactorShop(call, caller);
            if (refusal != null)
                return refusal;

            var factors = ShopOrderFactors(call, caller.ShopId, stage)
                .Where(f => caller.FactorId == null || f.Id == caller.FactorId).ToList();
            if (factors.Count == 0)
                return Reply(false, "فاکتور مورد نظر یافت نشد");

            return Reply(true, "", factors.SelectMany(f => f.Lines.Select(l => new
            {
                l.Id,
                FactorId = f.Id,
                l.ProductOrderId,
                l.Fie,
                l.Price,
                l.Count,
                l.CountSupplied,
                l.Score,
                l.Name,
                Image = string.IsNullOrWhiteSpace(l.Image) ? null : OrderFactorSite + l.Image,
                l.Items,
                l.Description,
                l.CustomerDescription,
                l.SupportDescription,
                l.IsEditable,
                l.IsAvailable
            })));
        }

        /// <summary>
        /// The refusal when the credentials are wrong or the shop is not the seller's, else null.
        /// </summary>
        private static string CheckOrderFactorShop(SellerCall call, OrderFactorCaller caller)
        {
            var seller = call.CheckAuthorize(caller?.AuthorizeCall);
            if (seller == null)
                return NotAuthorized();
            if (seller.Shops.All(s => s.Id != caller.ShopId))
                return Reply(false, "این فروشگاه متعلق به شما نیست");
            return null;
        }

        private static IEnumerable<OrderFactor> ShopOrderFactors(SellerCall call, int shopId, OrderFactorStage stage) =>
            call.Data.OrderFactors.Where(f => f.ShopId == shopId && f.Stage == stage);
    }
}
