/*
 * Shapes a search-hint response made of matching items with images, recent and most-searched
 * strings, and matching categories. Each of these is a list that stays null unless it is set.
 */
using System.Collections.Generic;

namespace WelbeTra.Dto.Search
{
    public class ShopSearchHintDto
    {
        public List<SearchShopHintItemDto> SearchShopItems { get; set; }
        public List<string> NewYourSearch { get; set; }
        public List<string> MostSearch { get; set; }
        public List<SearchShopHintCatDto> SearchShopCats { get; set; }
    }

    public class SearchShopHintItemDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Image { get; set; }
    }

    public class SearchShopHintCatDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
