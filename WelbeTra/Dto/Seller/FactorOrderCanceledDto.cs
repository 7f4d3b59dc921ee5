/*
 * Shapes the data exchanged for canceled orders: a request naming factor, shop and AuthorizeCall,
 * a list row, and a per-line detail. The row keeps its images as JSON text in ImageString, which
 * Images parses on every read and rewrites on every set. ImagesList turns the parsed entries into
 * display URLs.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorOrderCanceledDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Id 42 gives CT-42.
        /// </summary>
        public string Code { get { return string.Format("CT-{0}", Id); } }
        public int Price { get; set; }
        public DateTime? InsertDate { get; set; }
        /// <summary>
        /// A null date shows a fixed Persian phrase rather than a formatted one.
        /// </summary>
        public string PersianInsertDateStr { get { return InsertDate != null ? InsertDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public DateTime? DeliveryDate { get; set; }
        public string DeliveryDateStr { get { return DeliveryDate != null ? DeliveryDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public string ImageString { get; set; }
        public List<string> Images
        {
            get
            {
                // Each read parses the text anew, so edits to a returned list are lost unless the
                // list is assigned back.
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
                if (Images == null || Images.Count(c => !string.IsNullOrEmpty(c)) <= 0)
                {
                    var noImages = new List<string>() { "https://shop.example/Content/Images/SellerImages/logoNoImage.png" };
                    return noImages;
                }
                else
                {
                    // Each element is itself a JSON array text and only its first entry is used,
                    // so an element holding a.jpg and b.jpg gives the host prefix plus a.jpg.
                    return Images.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => "https://shop.example/" + (JsonConvert.DeserializeObject<List<string>>(v)).First()).ToList();
                }
            }
        }
    }

    public class FactorOrderCanceledDetailDto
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

    /// <summary>
    /// Names the factor and shop whose detail is requested.
    /// </summary>
    public class FactorOrderCanceledDetailCallerDto
    {
        public int FactorId { get; set; }
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
