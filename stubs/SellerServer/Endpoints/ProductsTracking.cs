// Stand-in for the seller web service, which cannot be had here: the product factors (data/productstracking.json)
// in their five stages (queue = waiting for the seller's confirmation, preparation, on delivery, final sale,
// canceled) and the calls of the products tracking page and its detail pages.
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using WelbeTra.Dto.Seller;

namespace SellerServer
{
    public partial class SellerData
    {
        public List<ProductFactor> ProductFactors { get; set; } = new List<ProductFactor>();
    }

    public class ProductFactor : Factor<ProductFactorLine>
    {
        /// <summary>
        /// Why a canceled factor was canceled.
        /// </summary>
        public string CancelType { get; set; }
    }

    public class ProductFactorLine : FactorLine
    {
        /// <summary>
        /// The catalogue product the customer bought.
        /// </summary>
        public int ProductId { get; set; }
    }

    public static partial class SellerEndpoints
    {
        public static string GetFactorProductQueueAsync(SellerCall call) => ProductFactorPage(call, FactorStage.Queue);

        public static string GetFactorProductPreparationAsync(SellerCall call) => ProductFactorPage(call, FactorStage.Preparation);

        public static string GetFactorProductOnDeliveryAsync(SellerCall call) => ProductFactorPage(call, FactorStage.OnDelivery);

        public static string GetFactorProductFinalSaleAsync(SellerCall call) => ProductFactorPage(call, FactorStage.FinalSale);

        public static string GetFactorProductCanceledAsync(SellerCall call) => ProductFactorPage(call, FactorStage.Canceled);

        public static string GetFactorProductQueueDetailAsync(SellerCall call) => ProductFactorLines(call, FactorStage.Queue);

        public static string GetFactorProductPreparationDetailAsync(SellerCall call) => ProductFactorLines(call, FactorStage.Preparation);

        public static string GetFactorProductOnDeliveryDetailAsync(SellerCall call) => ProductFactorLines(call, FactorStage.OnDelivery);

        public static string GetFactorProductFinalSaleDetailAsync(SellerCall call) => ProductFactorLines(call, FactorStage.FinalSale);

        public static string GetFactorProductCanceledDetailAsync(SellerCall call) => ProductFactorLines(call, FactorStage.Canceled);

        public static string GetFactorProductMasterCanceledSaleAsync(SellerCall call)
        {
            var caller = call.Read<FactorCaller>();
            var refusal = CheckShop(call, caller?.AuthorizeCall, caller?.ShopId ?? 0);
            if (refusal != null)
                return refusal;

            var canceled = ShopProductFactors(call, caller.ShopId, FactorStage.Canceled).ToList();
            return Reply(true, "", new FactorProductMasterCanceledDto
            {
                SumPrice = canceled.Sum(f => (long)f.Price),
                SumCount = canceled.Count
            });
        }

        /// <summary>
        /// The seller's answers to queued lines (see CommitFactorQueue).
        /// </summary>
        public static string CommitFactorProductQueueDetailAsync(SellerCall call)
        {
            var seller = call.CheckAuthorize(call.ReadAuthorize());
            if (seller == null)
                return NotAuthorized();

            var answers = call.Read<List<CommitFactorProductQueueDetailCallerDto>>();
            return CommitFactorQueue(seller, call.Data.ProductFactors, answers.Select(a => (a.FactorProductDetailId, a.IsAvailable, a.ShopDescription)),
                "پاسخ شما ثبت شد و فاکتور به مرحله آماده سازی رفت");
        }

        /// <summary>
        /// One page of the shop's factors in that stage, newest first; Images holds one JSON-array string
        /// per line (the photo's path), as the DTOs read it.
        /// </summary>
        private static string ProductFactorPage(SellerCall call, FactorStage stage) => FactorPage(call, shopId =>
            ShopProductFactors(call, shopId, stage).OrderByDescending(f => f.Id).Select(f => new
            {
                f.Id,
                f.Price,
                f.InsertDate,
                f.DeliveryDate,
                Images = f.Lines.Select(l => JsonConvert.SerializeObject(new[] { l.Image })).ToList()
            }));

        private static string ProductFactorLines(SellerCall call, FactorStage stage) => FactorLines(call,
            caller => ShopProductFactors(call, caller.ShopId, stage).Where(f => f.Id == caller.FactorId),
            factor => factor.Lines.Select(l => new
            {
                l.Id,
                FactorId = factor.Id,
                l.ProductId,
                l.Price,
                l.Fie,
                l.Count,
                l.CountSupplied,
                l.Score,
                l.Name,
                Image = FactorSite + l.Image,
                l.Items,
                l.Description,
                l.CustomerDescription,
                l.SupportDescription,
                l.IsEditable,
                l.IsAvailable,
                factor.CancelType
            }));

        private static IEnumerable<ProductFactor> ShopProductFactors(SellerCall call, int shopId, FactorStage stage) =>
            call.Data.ProductFactors.Where(f => f.ShopId == shopId && f.Stage == stage);
    }
}
