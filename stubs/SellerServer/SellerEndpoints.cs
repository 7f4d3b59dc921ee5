// Stand-in for the seller web service, which cannot be had here: the handlers and their shared helpers, and the
// factor types the order factors and the product factors share.
//
// Adding endpoints: each area writes its own SellerEndpoints.<Area>.cs with
//     public static partial class SellerEndpoints { public static string <MethodName>(SellerCall call) { ... } }
// where <MethodName> is the ISellerService method (e.g. GetSellerUnitsAsync). The dispatcher finds every
// public static (SellerCall) -> string method by reflection; helpers stay internal. The area's data goes
// in SellerData.<Area>.cs (`public partial class SellerData { public List<X> Xs { get; set; } = new List<X>(); }`)
// and data/<area>.json, whose top-level keys are those properties.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using BrilaVel.Library;
using WelbeTra.Dto.Common;

namespace SellerServer
{
    /// <summary>
    /// Queue = waiting for the seller's confirmation.
    /// </summary>
    public enum FactorStage
    {
        Queue,
        Preparation,
        OnDelivery,
        FinalSale,
        Canceled
    }

    public class Factor<TLine> where TLine : FactorLine
    {
        public int Id { get; set; }
        public int ShopId { get; set; }
        public FactorStage Stage { get; set; }
        public DateTime? InsertDate { get; set; }
        public DateTime? DeliveryDate { get; set; }

        /// <summary>
        /// A queued factor the seller has not yet been told of (see CheckHasNewFactorsAsync).
        /// </summary>
        public bool IsNew { get; set; }
        public List<TLine> Lines { get; set; } = new List<TLine>();

        public int Price => Lines.Sum(l => l.Price);
    }

    public class FactorLine
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The photo's path on the shop's site, e.g. "Images/Products/101.jpg"; an order line's may be blank.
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
        private const string FactorSite = "https://shop.example/";

        internal const string NotAuthorizedMessage = "نام کاربری یا رمز عبور صحیح نمی باشد. لطفا دوباره وارد شوید";

        /// <summary>
        /// The encrypted ResultValue the app expects; data goes in ReturnData as JSON (enums as ints).
        /// </summary>
        internal static string Reply(bool status, string message, object data = null)
        {
            var resultValue = new ResultValue { Status = status, Messages = message, ReturnData = data };
            return new MyEncryptor().Encrypt(JsonConvert.SerializeObject(resultValue));
        }

        internal static string NotAuthorized() => Reply(false, NotAuthorizedMessage);

        /// <summary>
        /// One page of items: Page is 1-based, PageCount is the page size.
        /// </summary>
        internal static List<T> Page<T>(IEnumerable<T> items, PagingDto pagingDto) =>
            items.Skip((pagingDto.Page - 1) * pagingDto.PageCount).Take(pagingDto.PageCount).ToList();

        /// <summary>
        /// PagingDto.ExtraData (a JSON value after reading) as T.
        /// </summary>
        internal static T Extra<T>(PagingDto pagingDto) =>
            pagingDto.ExtraData == null ? default : JToken.FromObject(pagingDto.ExtraData).ToObject<T>();

        /// <summary>
        /// Null when the credentials are a seller's and the shop is one of theirs, else the refusal to send.
        /// </summary>
        internal static string CheckShop(SellerCall call, AuthorizeCall authorizeCall, int shopId)
        {
            var seller = call.CheckAuthorize(authorizeCall);
            if (seller == null)
                return NotAuthorized();
            if (seller.Shops.All(s => s.Id != shopId))
                return Reply(false, "این فروشگاه متعلق به شما نیست");
            return null;
        }

        /// <summary>
        /// The product find gives for the seller of these credentials, else null with the refusal to send.
        /// </summary>
        internal static T SellerProduct<T>(SellerCall call, AuthorizeCall authorizeCall, Func<SellerAccount, T> find, out string refusal)
            where T : class
        {
            refusal = null;
            var seller = call.CheckAuthorize(authorizeCall);
            if (seller == null)
            {
                refusal = NotAuthorized();
                return null;
            }

            var product = find(seller);
            if (product == null)
                refusal = Reply(false, "محصول مورد نظر یافت نشد");
            return product;
        }

        /// <summary>
        /// Keeps the picture's bytes and adds its address (addressStart, then a random part) to the images;
        /// false when the text is no base64.
        /// </summary>
        internal static bool KeepPicture(Dictionary<string, byte[]> pictures, List<string> images, string addressStart, string base64)
        {
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(base64 ?? "");
            }
            catch (FormatException)
            {
                return false;
            }
            if (bytes.Length == 0)
                return false;

            var address = addressStart + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".jpg";
            pictures[address] = bytes;
            images.Add(address);
            return true;
        }

        /// <summary>
        /// A picture with a title, kept by keep; the reply is the product's full list.
        /// </summary>
        internal static string AddPicture(string imageTitle, Func<bool> keep, List<string> images)
        {
            if (string.IsNullOrWhiteSpace(imageTitle))
                return Reply(false, "عنوان عکس الزامی می باشد!");
            if (!keep())
                return Reply(false, "تصویر ارسالی معتبر نیست");

            return Reply(true, "عکس اضافه شد", images);
        }

        /// <summary>
        /// Removes the picture from the images, its title from titles (when the product keeps titles) and its
        /// bytes; the reply is the full list.
        /// </summary>
        internal static string RemovePicture(Dictionary<string, byte[]> pictures, List<string> images, List<string> titles, string image)
        {
            var index = images.IndexOf(image);
            if (index < 0)
                return Reply(false, "عکس مورد نظر یافت نشد");
            images.RemoveAt(index);
            if (titles != null && index < titles.Count)
                titles.RemoveAt(index);
            pictures.Remove(image);

            return Reply(true, "عکس حذف شد", images);
        }

        /// <summary>
        /// The part every factor caller DTO shares (the canceled order list is sent a FactorOrderQueueCallerDto).
        /// </summary>
        internal class FactorCaller
        {
            public int? FactorId { get; set; }
            public int ShopId { get; set; }
            public AuthorizeCall AuthorizeCall { get; set; }
        }

        /// <summary>
        /// One page of the rows shopRows gives for the shop of the caller in the PagingDto's ExtraData.
        /// </summary>
        internal static string FactorPage(SellerCall call, Func<int, IEnumerable<object>> shopRows)
        {
            var pagingDto = call.Read<PagingDto>();
            var caller = Extra<FactorCaller>(pagingDto);
            var refusal = CheckShop(call, caller?.AuthorizeCall, caller?.ShopId ?? 0);
            if (refusal != null)
                return refusal;

            return Reply(true, "", Page(shopRows(caller.ShopId), pagingDto));
        }

        /// <summary>
        /// The lines of the factors pick finds for the caller; refused when it finds none.
        /// </summary>
        internal static string FactorLines<TFactor>(SellerCall call, Func<FactorCaller, IEnumerable<TFactor>> pick,
            Func<TFactor, IEnumerable<object>> lines)
        {
            var caller = call.Read<FactorCaller>();
            var refusal = CheckShop(call, caller?.AuthorizeCall, caller?.ShopId ?? 0);
            if (refusal != null)
                return refusal;

            var factors = pick(caller).ToList();
            if (factors.Count == 0)
                return Reply(false, "فاکتور مورد نظر یافت نشد");

            return Reply(true, "", factors.SelectMany(lines));
        }

        /// <summary>
        /// Stores the seller's answer (available or not, and the note) on each editable line and moves the
        /// factors from the queue to preparation. Nothing is stored when a line is not in a queued factor of
        /// the seller's shops.
        /// </summary>
        internal static string CommitFactorQueue<TLine>(SellerAccount seller, IEnumerable<Factor<TLine>> factors,
            IEnumerable<(int LineId, bool IsAvailable, string Description)> answers, string committedMessage) where TLine : FactorLine
        {
            var shopIds = seller.Shops.Select(s => s.Id).ToList();
            var answered = new List<(Factor<TLine> Factor, TLine Line, bool IsAvailable, string Description)>();
            foreach (var answer in answers)
            {
                var factor = factors.FirstOrDefault(f => shopIds.Contains(f.ShopId) && f.Lines.Any(l => l.Id == answer.LineId));
                if (factor == null)
                    return Reply(false, "این کالا در فاکتورهای فروشگاه شما نیست");
                if (factor.Stage != FactorStage.Queue)
                    return Reply(false, $"فاکتور {factor.Id} در صف تایید نیست");

                answered.Add((factor, factor.Lines.First(l => l.Id == answer.LineId), answer.IsAvailable, answer.Description));
            }

            foreach (var (_, line, isAvailable, description) in answered.Where(a => a.Line.IsEditable))
            {
                line.IsAvailable = isAvailable;
                line.Description = description;
                line.IsEditable = false;
            }
            foreach (var factor in answered.Select(a => a.Factor).Distinct())
                factor.Stage = FactorStage.Preparation;

            return Reply(true, committedMessage);
        }
    }
}
