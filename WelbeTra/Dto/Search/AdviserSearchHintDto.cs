/*
 * Groups the hint lists returned for an adviser search: matching items, two plain string lists and
 * matching categories. Each list stays null unless it is filled. The two smaller classes are the
 * item and category entries those lists hold.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Search
{
    public class AdviserSearchHintDto
    {
        public List<SearchAdviserHintItemDto> SearchAdviserItems { get; set; }
        public List<string> NewYourSearch { get; set; }
        public List<string> MostSearch { get; set; }
        public List<SearchAdviserHintCatDto> SearchAdviserCats { get; set; }
    }

    public class SearchAdviserHintItemDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
    }

    public class SearchAdviserHintCatDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
