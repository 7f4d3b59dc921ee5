/*
 * Bundles a cafe-news search request: a sort choice, optional page and count, the filter, and the
 * AuthorizeCall sent with it.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Search
{
    public class AdvancedSearchCafeNewsCallerDto
    {
        public AdvancedSearchCafeNewsSort Sort { get; set; }
        public int? Page { get; set; }
        public int? Count { get; set; }
        public AdvancedSearchCafeNewsFilter Filter { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }      
}
