/*
 * Shapes one queued factor for display in the same way as the preparation version. Its Images
 * setter rewrites blank or empty entries to a placeholder, so each stored entry names at least one
 * path before ImagesList reads it. ImagesList then gives one absolute URL per entry, or one
 * placeholder URL when there are no entries.
 */
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductQueueDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Built on every read from Id, so Id 7 reads as CT-7.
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
                if (DeliveryDate != null)
                    return DateTimes.GetFullDateTime(DeliveryDate);
                else
                    return "سریع ترین زمان ممکن";
            }
        }
        /// <summary>
        /// This backing list is written only by the Images setter, so it holds the rewritten
        /// entries rather than the list that was passed in.
        /// </summary>
        private List<string> _Images;

        public List<string> Images 
        { 
            get
            {
                return _Images;
            }
            set
            {
                // Each entry is checked on its own, and the result keeps the original order and
                // length, so three inputs give three stored entries.
                var images = value.Select(x =>
                {
                    // An entry counts as empty when it is blank or parses to a JSON array with no
                    // items, such as the text of an empty array.
                    if (string.IsNullOrWhiteSpace(x) || JsonConvert.DeserializeObject<List<string>>(x).Count <= 0)
                    {
                        // Replaces the empty entry with a one-item JSON array holding the
                        // placeholder path, which gives ImagesList a first item to take.
                        return JsonConvert.SerializeObject(new List<string>() { "/Images/SellerImages/noImage.png" });
                    }
                    return x;
                }).ToList();
                _Images = images;
            }
        }
        public List<string> ImagesList
        {
            get
            {
                // When there are no entries, one absolute placeholder URL is returned instead of
                // an empty list, unlike the preparation version.
                if (Images==null || Images.Count<=0)
                {
                    return new List<string>() { "https://belnerix.com/Content/Images/SellerImages/noImage.png" };
                }
                // Each entry yields its first path appended to a fixed site prefix, one URL per
                // entry.
                return Images.Select(v => "https://belnerix.com/" + Newtonsoft.Json.JsonConvert.DeserializeObject<List<string>>(v).First()).ToList();
            }
        }
    }
}
