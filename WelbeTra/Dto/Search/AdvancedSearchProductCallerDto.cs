/*
 * Bundles a product search request; unlike the shop and cafe-news callers, its Sort is nullable
 * and may be left out.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Search
{
    public class AdvancedSearchProductCallerDto
    {
        public AdvancedProductSort? Sort { get; set; }
        public int? Page { get; set; }
        public int? Count { get; set; }
        public AdvancedProductFilter Filter { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
