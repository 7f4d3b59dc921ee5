/*
 * Carries typed text, an optional category id and the AuthorizeCall for news hints.
 */
namespace WelbeTra.Dto.Search
{
    public class SearchNewsHintCallerDto
    {
        public string Text { get; set; }
        public int? CatId { get; set; }
        public Common.AuthorizeCall AuthorizeCall { get; set; }
    }
}
