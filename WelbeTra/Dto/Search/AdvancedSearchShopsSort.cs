/*
 * Sort order for a shop search; Newest is its only member and, at 0, its default.
 */
namespace WelbeTra.Dto.Search
{
    public enum AdvancedSearchShopsSort
    {
        Newest = 0,
    }
}
