/*
 * Describes one product line of a factor being prepared: ids, Price, Fie, the ordered Count beside
 * CountSupplied, Score, name, image, and three separate description texts. No value is derived
 * here; each field holds whatever the code filling it sets.
 */
using WelbeTra.Enum;
using System.Collections.Generic;

namespace WelbeTra.Dto.Seller
{
    public class FactorProductPreparationDetailDto
    { 
        public int Id { get; set; }
        public int FactorId { get; set; }
        public int ProductId { get; set; }
        public int Price { get; set; }
        public int Fie { get; set; }
        public int Count { get; set; }
        public int Score { get; set; }
        public int CountSupplied { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        /// <summary>
        /// Items is a list of strings.
        /// </summary>
        public List<string> Items { get; set; }
        public string Description { get; set; } 
        public string CustomerDescription { get; set; }
        public string SupportDescription { get; set; }
    }
}
