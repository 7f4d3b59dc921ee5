/*
 * Describes one product search result with delivery-option flags, stock flags, a status enum and a
 * price whose final amount is computed rather than stored.
 */
using System.Collections.Generic;
using WelbeTra.Enum;

namespace WelbeTra.Dto.Search
{
    public class AdvancedSearchProductDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
        public float Point { get; set; }
        public List<string> Colors { get; set; }
        public int Price { get; set; }
        public int Off { get; set; }
        /// <summary>
        /// Recomputed on every read as Price minus Off, so 1000 minus 150 gives 850; it is not
        /// clamped, so an Off above Price reads negative.
        /// </summary>
        public int FinalPrice { get { return Price - Off; } }
        public bool Fast { get; set; } 
        public bool Normal { get; set; } 
        public bool Express { get; set; } 
        public bool Post { get; set; } 
        public bool EndBuild { get; set; } 
        public bool EndInventory { get; set; } 
        public ProductStatus ProductStatus { get; set; }
    }
}
