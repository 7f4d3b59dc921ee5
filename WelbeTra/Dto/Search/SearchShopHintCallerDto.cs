/*
 * Carries a shop search-hint request with the typed text, an optional category, a non-nullable
 * city id and the caller's authorization.
 */
namespace WelbeTra.Dto.Search
{
    public class SearchShopHintCallerDto
    {
        public string Text { get; set; }
        public int? CatId { get; set; }
        public int CityId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }

    }
}
