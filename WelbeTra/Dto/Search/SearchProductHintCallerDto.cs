/*
 * Carries typed text, an optional category id and the AuthorizeCall for product hints.
 */
namespace WelbeTra.Dto.Search
{
    public class SearchProductHintCallerDto
    {
        public string Text { get; set; }
        public int? CatId { get; set; }
        public WelbeTra.Dto.Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
