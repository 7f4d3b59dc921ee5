/*
 * Groups the hint lists returned for a news search: matching items, two plain string lists and
 * matching categories. Each list stays null unless it is filled. The two smaller classes are the
 * entry shapes those lists hold.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Search
{
    public class NewsSearchHintDto
    {
        public List<SearchNewsHintItemDto> SearchNewsItems { get; set; }
        public List<string> NewYourSearch { get; set; }
        public List<string> MostSearch { get; set; }
        public List<SearchNewsHintCatDto> SearchNewsCats { get; set; }
    }
    public class SearchNewsHintItemDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
    }

    public class SearchNewsHintCatDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
