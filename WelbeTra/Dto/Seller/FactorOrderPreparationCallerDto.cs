/*
 * Holds the data for orders in preparation: the shop-level request, a list row, a detail line and
 * a detail request. The row computes its code, date texts and image URLs on read. ImageString is
 * the only stored image state, and Images and ImagesList both derive from it, so images are
 * updated by assigning Images.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorOrderPreparationCallerDto
    {
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }

    public class FactorOrderPreparationDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Id 15 gives CT-15.
        /// </summary>
        public string Code { get { return $"CT-{Id}"; } }
        public int Price { get; set; }
        public DateTime? InsertDate { get; set; }
        /// <summary>
        /// Null dates bypass GetFullDateTime and show a fixed Persian phrase.
        /// </summary>
        public string PersianInsertDateStr { get { return InsertDate != null ? InsertDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public DateTime? DeliveryDate { get; set; }
        public string DeliveryDateStr { get { return DeliveryDate != null ? DeliveryDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public string ImageString { get; set; }
        public List<string> Images
        {
            get
            {
                if (ImageString == null)
                    return new List<string>();

                // Each call deserializes again, so ImagesList below, which reads Images several
                // times, parses the text more than once.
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
                // The check counts non-empty entries, and if there are none the placeholder URL
                // list is returned.
                if (Images == null || Images.Count(c => !string.IsNullOrEmpty(c)) <= 0)
                {
                    var noImages = new List<string>() { "https://shop.example/Content/Images/SellerImages/logoNoImage.png" };
                    return noImages;
                }
                else
                {
                    // Blank elements are dropped, and each remaining one is a JSON array text
                    // whose first entry is appended to the host prefix.
                    return Images.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => "https://shop.example/" + (JsonConvert.DeserializeObject<List<string>>(v)).First()).ToList();
                }
            }
        }
    }

    public class FactorOrderPreparationDetailDto
    {
        public int Id { get; set; }
        public int FactorId { get; set; }
        public int ProductOrderId { get; set; }
        public int Fie { get; set; }
        public int Price { get; set; }
        public int Count { get; set; }
        public int Score { get; set; }
        public int CountSupplied { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public List<string> Items { get; set; }
        public string Description { get; set; }
        public string CustomerDescription { get; set; }
        public string SupportDescription { get; set; }
    }

    /// <summary>
    /// Names a factor and shop for the detail view.
    /// </summary>
    public class FactorOrderPreparationDetailCallerDto
    {
        public int FactorId { get; set; }
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
