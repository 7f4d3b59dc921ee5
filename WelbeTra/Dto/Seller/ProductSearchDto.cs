/*
 * Describes one seller product search row for display, with a single image, a bar code list, an
 * enum status and a computed final price.
 */
using WelbeTra.Enum;
using WelbeTra.Library;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;


namespace WelbeTra.Dto.Seller
{
    public class ProductSearchDto
    {
        public int Id { get; set; }
        public int ProductId { get; set; }
        public string Title { get; set; }
        public List<string> Items { get; set; }
        public string ItemTitle { get; set; }
        public string Image { get; set; }
        public List<string> BarCodes { get; set; }
        public int Price { get; set; }
        public int Discount { get; set; }
        /// <summary>
        /// Read-only and computed as Price minus Discount, so 500 minus 50 gives 450; a Discount
        /// above Price reads negative.
        /// </summary>
        public int FinalPrice { get { return Price - Discount; } }
        public int Score { get; set; }
        public SellerProductStatus Status { get; set; }

        public int Row { get; set; }
        public bool IsCritical { get; set; }
        public DateTime LastModify { get; set; }
    }
}
