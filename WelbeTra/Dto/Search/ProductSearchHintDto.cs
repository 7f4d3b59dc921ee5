/*
 * Groups the hint lists returned for a product search: matching items, two plain string lists and
 * matching categories. Each list stays null unless it is filled. The two smaller classes are the
 * entry shapes those lists hold.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Search
{
    public class ProductSearchHintDto
    {
        public List<SearchProductHintItemDto> SearchProductItems { get; set; }
        public List<string> NewYourSearch { get; set; }
        public List<string> MostSearch { get; set; }
        public List<SearchProductHintCatDto> SearchProductCats { get; set; }
    }

    public class SearchProductHintItemDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
    }

    public class SearchProductHintCatDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
