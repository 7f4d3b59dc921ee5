/*
 * Holds shop filters; CityId is non-nullable and reads 0 when unset, unlike CatId.
 */
namespace WelbeTra.Dto.Search
{
    public class AdvancedSearchShopsFilter
    {
        public string Title { get; set; }
        public int? CatId { get; set; }
        public int CityId { get; set; }
    }
}
