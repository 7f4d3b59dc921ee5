/*
 * Holds the cafe-news filter: title text and an optional category id.
 */
namespace WelbeTra.Dto.Search
{
    public class AdvancedSearchCafeNewsFilter
    {
        public string Title { get; set; }
        public int? CatId { get; set; }
    }
}
