/*
 * Bundles a shop search request: a sort choice, optional page and count, the shop filter, and the
 * AuthorizeCall sent with it.
 */
using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Search
{
    public class AdvancedSearchShopsCallerDto
    {
        public AdvancedSearchShopsSort Sort { get; set; }
        public int? Page { get; set; }
        public int? Count { get; set; }
        public AdvancedSearchShopsFilter Filter { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }     
}
