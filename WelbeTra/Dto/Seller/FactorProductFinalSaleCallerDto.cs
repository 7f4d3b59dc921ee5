/*
 * Carries data for final-sale products: a filter request with price and date bounds, a list row, a
 * detail line and a detail request. The row normalizes Images when set, replacing blank or
 * empty-array entries with a no-image array. ImagesList prefixes the first path of each entry with
 * the site host.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductFinalSaleCallerDto
    {
        public int ShopId { get; set; }
        public string ProductName { get; set; }
        /// <summary>
        /// Unset int bounds are 0, while unset date bounds stay null.
        /// </summary>
        public int MoneyFrom { get; set; }
        public int MoneyTo { get; set; }
        public DateTime? BuyDateFrom { get; set; }
        public DateTime? BuyDateTo { get; set; }
        public DateTime? DeliveryDateFrom { get; set; }
        public DateTime? DeliveryDateTo { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }

    public class FactorProductFinalSaleDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Id 120 gives CT-120.
        /// </summary>
        public string Code { get { return $"CT-{Id}"; } }
        public int Price { get; set; }
        public DateTime? InsertDate { get; set; }
        public string PersianInsertDateStr { get { return InsertDate != null ? InsertDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public DateTime? DeliveryDate { get; set; }
        /// <summary>
        /// A null delivery date shows a fixed Persian phrase.
        /// </summary>
        public string DeliveryDateStr { get { return DeliveryDate != null ? DeliveryDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        private List<string> _Images;
        public List<string> Images
        {
            // Returns the list stored by the setter, so reading it does no parsing.
            get { return _Images; }
            set
            {
                // For example, the entries blank text and the array of r.jpg become the serialized
                // no-image array and the array of r.jpg, so each kept entry has a first path for
                // ImagesList.
                var images = value.Select(x => string.IsNullOrWhiteSpace(x) || JsonConvert.DeserializeObject<List<string>>(x).Count <= 0
                    ? JsonConvert.SerializeObject(new List<string>()
                    {
                        "/Images/SellerImages/noImage.png"
                    })
                    : x).ToList();
                _Images = images;
            }
        }
        public List<string> ImagesList
        {
            get
            {
                // A null or empty list returns one placeholder URL.
                if (Images == null || Images.Count <= 0)
                {
                    var noImages = new List<string>() { "https://shop.example/Content/Images/SellerImages/noImage.png" };
                    return noImages;
                }
                else
                {
                    // Each entry is parsed as a JSON array and its first item is joined to the
                    // host prefix.
                    return Images.Select(v => "https://shop.example/" + JsonConvert.DeserializeObject<List<string>>(v).First()).ToList();
                }
            }
        }
    }

    public class FactorProductFinalSaleDetailDto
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

    /// <summary>
    /// Names the factor and shop whose detail lines are requested.
    /// </summary>
    public class FactorProductFinalSaleDetailCallerDto
    {
        public int FactorId { get; set; }
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
