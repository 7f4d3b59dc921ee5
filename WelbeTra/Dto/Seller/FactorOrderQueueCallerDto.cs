/*
 * Carries the data for queued orders: a shop request, a list row, a detail line with availability
 * flags, a detail request with an optional factor id, and a commit request for one detail line.
 * The row's images live as JSON text in ImageString. Images parses that text, and ImagesList turns
 * the parsed entries into URLs.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorOrderQueueCallerDto
    {
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }

    public class FactorOrderQueueDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Id 3 gives CT-3.
        /// </summary>
        public string Code { get { return $"CT-{Id}"; } }
        public int Price { get; set; }
        public DateTime? InsertDate { get; set; }
        public string PersianInsertDateStr { get { return InsertDate != null ? InsertDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public DateTime? DeliveryDate { get; set; }
        public string DeliveryDateStr { get { return DeliveryDate != null ? DeliveryDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public string ImageString { get; set; }
        public List<string> Images
        {
            get
            {
                // A null ImageString yields an empty list, which ImagesList treats as having no
                // images.
                if (ImageString == null)
                    return new List<string>();

                return JsonConvert.DeserializeObject<List<string>>(ImageString);
            }
            set
            {
                ImageString = JsonConvert.SerializeObject(value);
            }
        }
        public List<string> ImagesList
        {
            get
            {
                // Falls back to a single placeholder URL when no entry is non-empty.
                if (Images == null || Images.Count(c => !string.IsNullOrEmpty(c)) <= 0)
                {
                    var noImages = new List<string>() { "https://shop.example/Content/Images/SellerImages/logoNoImage.png" };
                    return noImages;
                }
                else
                {
                    // An element holding the JSON array of q.jpg maps to the host prefix followed
                    // by q.jpg.
                    return Images.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => "https://shop.example/" + (JsonConvert.DeserializeObject<List<string>>(v)).First()).ToList();
                }
            }
        }
    }

    public class FactorOrderQueueDetailDto
    {
        public int Id { get; set; }
        public int FactorId { get; set; }
        public int ProductOrderId { get; set; }
        public int Fie { get; set; }
        public int Price { get; set; }
        public int Count { get; set; }
        public int CountSupplied { get; set; }
        public int Score { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public List<string> Items { get; set; }
        public string Description { get; set; }
        public string CustomerDescription { get; set; }
        public string SupportDescription { get; set; }
        /// <summary>
        /// The two flags are independent, and nothing here ties IsEditable to IsAvailable.
        /// </summary>
        public bool IsEditable { get; set; }
        public bool IsAvailable { get; set; }
    }

    public class FactorOrderQueueDetailCallerDto
    {
        /// <summary>
        /// FactorId is nullable, unlike in the other detail requests, so the factor can be left
        /// unset.
        /// </summary>
        public int? FactorId { get; set; }
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }

    /// <summary>
    /// Carries a detail line id, a shop note and an availability flag, with no ShopId or
    /// AuthorizeCall.
    /// </summary>
    public class CommitFactorOrderQueueDetailCallerDto
    {
        public int FactorOrderDetailId { get; set; }
        public string ShopDescription { get; set; }
        public bool IsAvailable { get; set; }
    }
}
