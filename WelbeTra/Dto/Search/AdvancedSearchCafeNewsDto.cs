/*
 * Describes one cafe-news search result; InsertedDate is already text, so any date formatting
 * happens before the object is filled.
 */
namespace WelbeTra.Dto.Search
{
    public class AdvancedSearchCafeNewsDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Author { get; set; }
        public string InsertedDate { get; set; }
        public int Point { get; set; }
        public string Image { get; set; }
    }
}
