// Stand-in for the seller web service, which cannot be had here: the order factors (sales of made-to-order
// products, data/orderstracking.json) in their five stages (queue = waiting for the seller's confirmation,
// preparation, on delivery, final sale, canceled) and the calls of the orders tracking page and its detail pages.
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using WelbeTra.Dto.Seller;

namespace SellerServer
{
    public partial class SellerData
    {
        public List<OrderFactor> OrderFactors { get; set; } = new List<OrderFactor>();
    }

    public class OrderFactor : Factor<OrderFactorLine>
    {
    }

    public class OrderFactorLine : FactorLine
    {
        /// <summary>
        /// The shop's made-to-order product the customer ordered.
        /// </summary>
        public int ProductOrderId { get; set; }
    }

    public static partial class SellerEndpoints
    {
        public static string GetFactorOrderQueueAsync(SellerCall call) => OrderFactorPage(call, FactorStage.Queue);

        public static string GetFactorOrderPreparationAsync(SellerCall call) => OrderFactorPage(call, FactorStage.Preparation);

        public static string GetFactorOrderOnDeliveryAsync(SellerCall call) => OrderFactorPage(call, FactorStage.OnDelivery);

        public static string GetFactorOrderFinalSaleAsync(SellerCall call) => OrderFactorPage(call, FactorStage.FinalSale);

        public static string GetFactorOrderCanceledAsync(SellerCall call) => OrderFactorPage(call, FactorStage.Canceled);

        public static string GetFactorOrderQueueDetailAsync(SellerCall call) => OrderFactorLines(call, FactorStage.Queue);

        public static string GetFactorOrderPreparationDetailAsync(SellerCall call) => OrderFactorLines(call, FactorStage.Preparation);

        public static string GetFactorOrderOnDeliveryDetailAsync(SellerCall call) => OrderFactorLines(call, FactorStage.OnDelivery);

        public static string GetFactorOrderFinalSaleDetailAsync(SellerCall call) => OrderFactorLines(call, FactorStage.FinalSale);

        public static string GetFactorOrderCanceledDetailAsync(SellerCall call) => OrderFactorLines(call, FactorStage.Canceled);

        /// <summary>
        /// The seller's answers to queued lines (see CommitFactorQueue).
        /// </summary>
        public static string CommitFactorOrderQueueDetailAsync(SellerCall call)
        {
            var seller = call.CheckAuthorize(call.ReadAuthorize());
            if (seller == null)
                return NotAuthorized();

            var answers = call.Read<List<CommitFactorOrderQueueDetailCallerDto>>();
            return CommitFactorQueue(seller, call.Data.OrderFactors, answers.Select(a => (a.FactorOrderDetailId, a.IsAvailable, a.ShopDescription)),
                "سفارش تایید شد و به مرحله آماده سازی رفت");
        }

        /// <summary>
        /// One page of the shop's factors in that stage, newest first. ImageString is the JSON of a list
        /// holding one JSON-array string per line photo, as the DTOs read it.
        /// </summary>
        private static string OrderFactorPage(SellerCall call, FactorStage stage) => FactorPage(call, shopId =>
            ShopOrderFactors(call, shopId, stage).OrderByDescending(f => f.Id).Select(f => new
            {
                f.Id,
                f.Price,
                f.InsertDate,
                f.DeliveryDate,
                ImageString = JsonConvert.SerializeObject(f.Lines.Where(l => !string.IsNullOrWhiteSpace(l.Image))
                    .Select(l => JsonConvert.SerializeObject(new[] { l.Image })))
            }));

        /// <summary>
        /// The lines of one factor of the shop in that stage; a queue call without FactorId gets the lines
        /// of every queued factor of the shop.
        /// </summary>
        private static string OrderFactorLines(SellerCall call, FactorStage stage) => FactorLines(call,
            caller => ShopOrderFactors(call, caller.ShopId, stage).Where(f => caller.FactorId == null || f.Id == caller.FactorId),
            f => f.Lines.Select(l => new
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
                Image = string.IsNullOrWhiteSpace(l.Image) ? null : FactorSite + l.Image,
                l.Items,
                l.Description,
                l.CustomerDescription,
                l.SupportDescription,
                l.IsEditable,
                l.IsAvailable
            }));

        private static IEnumerable<OrderFactor> ShopOrderFactors(SellerCall call, int shopId, FactorStage stage) =>
            call.Data.OrderFactors.Where(f => f.ShopId == shopId && f.Stage == stage);
    }
}
