/*
 * Carries data for products out for delivery: a shop request, a list row and a detail line. Images
 * is a plain list of JSON array texts, and ImagesList builds one URL per entry from its first
 * item.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductOnDeliveryCallerDto
    {
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }

    public class FactorProductOnDeliveryDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Id 9 gives CT-9.
        /// </summary>
        public string Code { get { return $"CT-{Id}"; } }
        public int Price { get; set; }
        public System.DateTime? InsertDate { get; set; }
        /// <summary>
        /// A null date shows a fixed Persian phrase.
        /// </summary>
        public string PersianInsertDateStr { get { return InsertDate != null ? InsertDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public System.DateTime? DeliveryDate { get; set; }
        public string DeliveryDateStr { get { return DeliveryDate != null ? DeliveryDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public List<string> Images { get; set; }
        public List<string> ImagesList
        {
            get
            {
                // With no entries the result is an empty list, not a placeholder as in the sibling
                // rows.
                if (Images == null || Images.Count <= 0)
                {
                    var noImages = new List<string>() { };
                    return noImages;
                }
                else
                {
                    // Entries are not filtered or normalized here, and an entry holding the array
                    // of d.jpg yields the host prefix followed by d.jpg.
                    return Images.Select(v => "https://shop.example/" + (JsonConvert.DeserializeObject<List<string>>(v)).First()).ToList();
                }
            }
        }
    }

    /// <summary>
    /// Holds plain data per line, and Items stays null unless set.
    /// </summary>
    public class FactorProductOnDeliveryDetailDto
    {
        public int Id { get; set; }
        public int FactorId { get; set; }
        public int ProductId { get; set; }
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
}
