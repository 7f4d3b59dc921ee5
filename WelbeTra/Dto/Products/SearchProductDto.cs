/*
 * Carries one search result with title, price, ordering limits and a ProductStatus enum value.
 * ImageList and ImagesTitleList are separate lists, nothing keeps their lengths equal, and either
 * stays null unless assigned.
 */
using System.Collections.Generic;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Products
{
    public class SearchProductDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        
        public bool ComputingMoney { get; set; }
        public bool EndBuild { get; set; }
        public bool EndInventory { get; set; }
        public int MinOrder { get; set; }
        public int MaxOrder { get; set; }
        public List<string> ImageList { get; set; }
        public List<string> ImagesTitleList { get; set; }
        public int Money { get; set; }
        public int Off { get; set; }
        public ProductStatus ProductStatus { get; set; }
    }
}
