// Stand-in for the seller web service, which cannot be had here: the product factors (data/productstracking.json)
// in their five stages (queue = waiting for the seller's confirmation, preparation, on delivery, final sale,
// canceled) and the calls of the products tracking page and its detail pages.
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
        public List<ProductFactor> ProductFactors { get; set; } = new List<ProductFactor>();
    }

    public enum ProductFactorStage
    {
        Queue,
        Preparation,
        OnDelivery,
        FinalSale,
        Canceled
    }

    public class ProductFactor
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public ProductFactorStage Stage { get; set; }
        public DateTime? InsertDate { get; set; }
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// Why a canceled factor was canceled.
        /// </summary>
        public string CancelType { get; set; }
        public List<ProductFactorLine> Lines { get; set; } = new List<ProductFactorLine>();

        public int Price => Lines.Sum(l => l.Price);
    }

    public class ProductFactorLine
    {
        public int Id { get; set; }

        /// <summary>
        /// The catalogue product the customer bought.
        /// </summary>
        public int ProductId { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The photo's path on the shop's site, e.g. "Images/Products/101.jpg".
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
        private const string ProductFactorSite = "https://shop.example/";

        /// <summary>
        /// The part every product factor caller DTO shares.
        /// </summary>
        private class ProductFactorCaller
        {
            public int? FactorId { get; set; }
            public int ShopId { get; set; }
            public AuthorizeCall AuthorizeCall { get; set; }
        }

        public static string GetFactorProductQueueAsync(SellerCall call) => ProductFactorPage(call, ProductFactorStage.Queue);

        public static string GetFactorProductPreparationAsync(SellerCall call) => ProductFactorPage(call, ProductFactorStage.Preparation);

        public static string GetFactorProductOnDeliveryAsync(SellerCall call) => ProductFactorPage(call, ProductFactorStage.OnDelivery);

        public static string GetFactorProductFinalSaleAsync(SellerCall call) => ProductFactorPage(call, ProductFactorStage.FinalSale);

        public static string GetFactorProductCanceledAsync(SellerCall call) => ProductFactorPage(call, ProductFactorStage.Canceled);

        public static string GetFactorProductQueueDetailAsync(SellerCall call) => ProductFactorLines(call, ProductFactorStage.Queue);

        public static string GetFactorProductPreparationDetailAsync(SellerCall call) => ProductFactorLines(call, ProductFactorStage.Preparation);

        public static string GetFactorProductOnDeliveryDetailAsync(SellerCall call) => ProductFactorLines(call, ProductFactorStage.OnDelivery);

        public static string GetFactorProductFinalSaleDetailAsync(SellerCall call) => ProductFactorLines(call, ProductFactorStage.FinalSale);

        public static string GetFactorProductCanceledDetailAsync(SellerCall call) => ProductFactorLines(call, ProductFactorStage.Canceled);

        public static string GetFactorProductMasterCanceledSaleAsync(SellerCall call)
        {
            var caller = call.Read<ProductFactorCaller>();
            var refusal = CheckProductFactorShop(call, caller);
            if (refusal != null)
                return refusal;

            var canceled = ShopProductFactors(call, caller.ShopId, ProductFactorStage.Canceled).ToList();
            return Reply(true, "", new FactorProductMasterCanceledDto
            {
                SumPrice = canceled.Sum(f => (long)f.Price),
                SumCount = canceled.Count
            });
        }

        /// <summary>
        /// Stores the seller's answer (available or not, and the note) on each editable line and moves the
        /// factors from the queue to preparation. Nothing is stored when a line is not in a queued factor
        /// of the seller's shops.
        /// </summary>
        public static string CommitFactorProductQueueDetailAsync(SellerCall call)
        {
            var seller = call.CheckAuthorize(call.ReadAuthorize());
            if (seller == null)
                return NotAuthorized();

            var answers = call.Read<List<CommitFactorProductQueueDetailCallerDto>>();
            var shopIds = seller.Shops.Select(s => s.Id).ToList();
            var answered = new List<(ProductFactor Factor, ProductFactorLine Line, CommitFactorProductQueueDetailCallerDto Answer)>();
            foreach (var answer in answers)
            {
                var factor = call.Data.ProductFactors.FirstOrDefault(f => shopIds.Contains(f.ShopId) &&
                                                                         f.Lines.Any(l => l.Id == answer.FactorProductDetailId));
                if (factor == null)
                    return Reply(false, "این کالا در فاکتورهای فروشگاه شما نیست");
                if (factor.Stage != ProductFactorStage.Queue)
                    return Reply(false, $"فاکتور {factor.Id} در صف تایید نیست");

                answered.Add((factor, factor.Lines.First(l => l.Id == answer.FactorProductDetailId), answer));
            }

            foreach (var (_, line, answer) in answered.Where(a => a.Line.IsEditable))
            {
                line.IsAvailable = answer.IsAvailable;
                line.Description = answer.ShopDescription;
                line.IsEditable = false;
            }
            foreach (var factor in answered.Select(a => a.Factor).Distinct())
                factor.Stage = ProductFactorStage.Preparation;

            return Reply(true, "پاسخ شما ثبت شد و فاکتور به مرحله آماده سازی رفت");
        }

        /// <summary>
        /// One page of the shop's factors in that stage, newest first; Images holds one JSON-array string
        /// per line (the photo's path), as the DTOs read it.
        /// </summary>
        private static string ProductFactorPage(SellerCall call, ProductFactorStage stage)
        {
            var pagingDto = call.Read<PagingDto>();
            var caller = Extra<ProductFactorCaller>(pagingDto);
            var refusal = CheckProductFactorShop(call, caller);
            if (refusal != null)
                return refusal;

            var factors = ShopProductFactors(call, caller.ShopId, stage).OrderByDescending(f => f.Id).Select(f => new
            {
                f.Id,
                f.Price,
                f.InsertDate,
                f.DeliveryDate,
                Images = f.Lines.Select(l => JsonConvert.SerializeObject(new[] { l.Image })).ToList()
            });
            return Reply(true, "", Page(factors, pagingDto));
        }

        private static string ProductFactorLines(SellerCall call, ProductFactorStage stage)
        {
            var caller = call.Read<ProductFactorCaller>();
            var refusal = CheckProductFactorShop(call, caller);
            if (refusal != null)
                return refusal;

            var factor = ShopProductFactors(call, caller.ShopId, stage).FirstOrDefault(f => f.Id == caller.FactorId);
            if (factor == null)
                return Reply(false, "فاکتور مورد نظر یافت نشد");

            return Reply(true, "", factor.Lines.Select(l => new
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
                Image = ProductFactorSite + l.Image,
                l.Items,
                l.Description,
                l.CustomerDescription,
                l.SupportDescription,
                l.IsEditable,
                l.IsAvailable,
                factor.CancelType
            }));
        }

        /// <summary>
        /// The refusal when the credentials are wrong or the shop is not the seller's, else null.
        /// </summary>
        private static string CheckProductFactorShop(SellerCall call, ProductFactorCaller caller)
        {
            var seller = call.CheckAuthorize(caller?.AuthorizeCall);
            if (seller == null)
                return NotAuthorized();
            if (seller.Shops.All(s => s.Id != caller.ShopId))
                return Reply(false, "این فروشگاه متعلق به شما نیست");
            return null;
        }

        private static IEnumerable<ProductFactor> ShopProductFactors(SellerCall call, int shopId, ProductFactorStage stage) =>
            call.Data.ProductFactors.Where(f => f.ShopId == shopId && f.Stage == stage);
    }
}
