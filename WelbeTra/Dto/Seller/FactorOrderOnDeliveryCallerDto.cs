/*
 * Defines the data for orders out for delivery: a shop-scoped request, a list row, a detail line
 * and a detail request. The row computes its code, date texts and image URLs on read. Images reads
 * and writes ImageString as JSON, and ImagesList builds URLs from the first entry of each nested
 * array.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Carries only the shop and the AuthorizeCall, with no filter fields.
    /// </summary>
    public class FactorOrderOnDeliveryCallerDto
    {
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
    public class FactorOrderOnDeliveryDto
    {
        public int Id { get; set; }
        public string Code { get { return $"CT-{Id}"; } }
        public int Price { get; set; }
        public DateTime? InsertDate { get; set; }
        public string PersianInsertDateStr { get { return InsertDate != null ? InsertDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public DateTime? DeliveryDate { get; set; }
        /// <summary>
        /// Follows the same null rule as the insert date: with no date, the text is a fixed Persian
        /// phrase.
        /// </summary>
        public string DeliveryDateStr { get { return DeliveryDate != null ? DeliveryDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public string ImageString { get; set; }
        public List<string> Images
        {
            get
            {
                // No stored text gives a new empty list rather than null.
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
                // Null or all-empty entries give a one-item list holding the placeholder image
                // URL.
                if (Images == null || Images.Count(c => !string.IsNullOrEmpty(c)) <= 0)
                {
                    var noImages = new List<string>() { "https://shop.example/Content/Images/SellerImages/logoNoImage.png" };
                    return noImages;
                }
                else
                {
                    // For example, one element whose text is the JSON array of x.png gives the
                    // host prefix followed by x.png.
                    return Images.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => "https://shop.example/" + (JsonConvert.DeserializeObject<List<string>>(v)).First()).ToList();
                }
            }
        }
    }

    /// <summary>
    /// Holds plain data per order line, and Items stays null unless a caller sets it.
    /// </summary>
    public class FactorOrderOnDeliveryDetailDto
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
    }

    public class FactorOrderOnDeliveryDetailCallerDto
    {
        public int FactorId { get; set; }
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
