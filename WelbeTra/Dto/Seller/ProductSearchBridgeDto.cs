/*
 * Holds a product search row as read from storage. It keeps Images as one JSON text and exposes
 * that text as a string list through ImagesList. Status flags are kept as separate bools, unlike
 * the single enum status in the display row.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace WelbeTra.Dto.Seller
{
    public class ProductSearchBridgeDto
    {
        public int Id { get; set; }
        public int ProductId { get; set; }
        public string Title { get; set; }
        public List<string> Items { get; set; }
        public string ItemTitle { get; set; }
        public string Images { get; set; }
        public string BarCode { get; set; }

        public List<string> ImagesList
        {
            get
            {
                if (Images == null)
                {
                    return new List<string>();
                }
                // Parses Images again on every read, so changing the returned list does not change
                // Images; assign the list back to keep any edits.
                return JsonConvert.DeserializeObject<List<string>>(Images);
            }
            set
            {
                // Writes the whole list back as JSON text, so two paths become the text of a
                // two-item array.
                Images = JsonConvert.SerializeObject(value);
            }
        }
        public int Money { get; set; }
        public int Off { get; set; }
        public int Score { get; set; }
        public bool IsActive { get; set; }
        public int Row { get; set; }
        public bool IsCritical { get; set; }
        public DateTime LastModify { get; set; }
        public bool ProductIsActive { get; set; }
        public bool ProductEndInventory { get; set; }
        public bool ProductEndBuild { get; set; }
        public int ShopId { get; set; }
    }
}
