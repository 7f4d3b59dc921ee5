/*
 * Shapes one factor for the preparation list by turning stored values into display text. It gives
 * a CT-prefixed code and two date strings that fall back to fixed Persian text when the date is
 * missing. Image URLs are built from JSON-encoded image entries.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductPreparationDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Built on every read from Id, so Id 42 reads as CT-42.
        /// </summary>
        public string Code { get { return $"CT-{this.Id}"; } }
        public int Price { get; set; }
        public DateTime? InsertDate { get; set; }
        public string PersianInsertDateStr
        {
            get
            {
                // A missing InsertDate shows the fixed fallback text instead of a date.
                if (InsertDate != null)
                    return DateTimes.GetFullDateTime(InsertDate);
                else
                    return "سریع ترین زمان ممکن";
            }
        }
        public DateTime? DeliveryDate { get; set; }
        public string DeliveryDateStr 
        {
            get
            {
                // Applies the same fallback rule as PersianInsertDateStr to DeliveryDate.
                if (DeliveryDate!=null)
                    return DateTimes.GetFullDateTime(DeliveryDate);
                else
                    return "سریع ترین زمان ممکن";
            } 
        }
        public List<string> Images { get; set; }
        public List<string> ImagesList
        {
            get
            {
                // A null Images gives an empty list rather than null.
                if (Images==null)
                {
                    return new List<string>();
                }
                // Each entry must be a JSON array of strings with at least one item. Only its
                // first path is kept and appended to a fixed site prefix, so an entry listing
                // a.jpg then b.jpg yields one URL ending in a.jpg.
                return Images.Select(v => "https://belnerix.com/" + Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(v).First()).ToList();
            }
        }
    }
}
