/*
 * Carries the typed text, an optional category id and the AuthorizeCall for an adviser hint
 * request.
 */
using WelbeTra.Dto.Common;
namespace WelbeTra.Dto.Search
{
    public class SearchAdviserHintCallerDto
    {
        public string Text { get; set; }
        public int? CatId { get; set; }
        public AuthorizeCall AuthorizeCall { get; set; }
    }
}
