/*
 * Carries data for final-sale orders: a filter request, a list row, a detail line and a detail
 * request. The row stores images as JSON text in ImageString, which Images parses on each read and
 * serializes on each set. ImagesList maps the parsed entries to display URLs and falls back to one
 * placeholder when none is non-empty.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorOrderFinalSaleCallerDto
    {
        public int ShopId { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// These bounds are plain ints, so an unset bound is 0, while the date bounds are nullable
        /// and stay null when unset.
        /// </summary>
        public int MoneyFrom { get; set; }
        public int MoneyTo { get; set; }
        public DateTime? BuyDateFrom { get; set; }
        public DateTime? BuyDateTo { get; set; }
        public DateTime? DeliveryDateFrom { get; set; }
        public DateTime? DeliveryDateTo { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
    public class FactorOrderFinalSaleDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Code is derived from Id and changes whenever Id changes, so Id 7 gives CT-7.
        /// </summary>
        public string Code { get { return $"CT-{Id}"; } }
        public int Price { get; set; }
        public DateTime? InsertDate { get; set; }
        public string PersianInsertDateStr { get { return InsertDate != null ? InsertDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public DateTime? DeliveryDate { get; set; }
        /// <summary>
        /// Without a date the text is a fixed Persian phrase.
        /// </summary>
        public string DeliveryDateStr { get { return DeliveryDate != null ? DeliveryDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public string ImageString { get; set; }
        public List<string> Images
        {
            get
            {
                if (ImageString == null)
                    return new List<string>();

                return JsonConvert.DeserializeObject<List<string>>(ImageString);
            }
            set
            {
                // Setting null stores the JSON text null, which reads back as null and sends
                // ImagesList to its placeholder.
                ImageString = JsonConvert.SerializeObject(value);
            }
        }
        public List<string> ImagesList
        {
            get
            {
                if (Images == null || Images.Count(c => !string.IsNullOrEmpty(c)) <= 0)
                {
                    var noImages = new List<string>() { "https://shop.example/Content/Images/SellerImages/logoNoImage.png" };
                    return noImages;
                }
                else
                {
                    // Only non-blank elements are kept, and each is parsed as a JSON array whose
                    // first entry is appended to the host prefix.
                    return Images.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => "https://shop.example/" + (JsonConvert.DeserializeObject<List<string>>(v)).First()).ToList();
                }
            }
        }
    }

    public class FactorOrderFinalSaleDetailDto
    {
        public int Id { get; set; }
        public int FactorId { get; set; }
        public int ProductOrderId { get; set; }
        public int Price { get; set; }
        public int Fie { get; set; }
        public int Count { get; set; }
        public int CountSupplied { get; set; }
        public int Score { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public List<string> Items { get; set; }
        public string Description { get; set; }
        public string CustomerDescription { get; set; }
        public string SupportDescription { get; set; }
    }

    /// <summary>
    /// Names the factor and shop whose detail lines are requested, plus the caller's AuthorizeCall.
    /// </summary>
    public class FactorOrderFinalSaleDetailCallerDto
    {
        public int FactorId { get; set; }
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
