/*
 * Carries data for canceled products: a filter request, a list row, a totals pair, a detail line
 * and a detail request. Unlike the order rows, the product row stores Images directly and
 * normalizes them on set. Each stored entry is therefore a JSON array text with at least one path,
 * and ImagesList maps each entry to a URL.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductCanceledCallerDto
    {
        public int ShopId { get; set; }
        /// <summary>
        /// CancelType is a nullable int here, while the detail line carries it as a string.
        /// </summary>
        public int? CancelType { get; set; }
        public string ProductName { get; set; }
        public int MoneyFrom { get; set; }
        public int MoneyTo { get; set; }
        public DateTime? BuyDateFrom { get; set; }
        public DateTime? BuyDateTo { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }

    public class FactorProductCanceledDto
    {
        public int Id { get; set; }
        public string Code { get { return $"CT-{Id}"; } }
        /// <summary>
        /// Price is a double in this row, while the detail line uses int.
        /// </summary>
        public double Price { get; set; }
        public DateTime? InsertDate { get; set; }
        public string PersianInsertDateStr { get { return InsertDate != null ? InsertDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        public DateTime? DeliveryDate { get; set; }
        public string DeliveryDateStr { get { return DeliveryDate != null ? DeliveryDate.GetFullDateTime() : "سریع ترین زمان ممکن"; } }
        private List<string> _Images;
        public List<string> Images
        {
            get { return _Images; }
            set
            {
                // Blank entries and entries whose array is empty are replaced by a serialized
                // one-item array holding a relative no-image path. For example, the entries empty
                // string and the array of p.jpg become that no-image array and the array of p.jpg.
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
                // Only a null or empty list gets the placeholder URL, because the setter has
                // already filled blank entries.
                if (Images == null || Images.Count <= 0)
                {
                    var noImages = new List<string>() { "https://shop.example/Content/Images/SellerImages/noImage.png" };
                    return noImages;
                }
                else
                {
                    return Images.Select(v => "https://shop.example/" + JsonConvert.DeserializeObject<List<string>>(v).First()).ToList();
                }
            }
        }
    }

    public class FactorProductMasterCanceledDto
    {
        public long SumPrice { get; set; }
        public int SumCount { get; set; }
    }

    public class FactorProductCanceledDetailDto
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
        public string CancelType { get; set; }
    }

    public class FactorProductCanceledDetailCallerDto
    {
        /// <summary>
        /// Names the factor and shop for the detail lines.
        /// </summary>
        public int FactorId { get; set; }
        public int ShopId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
