/*
 * Sort order for a news search; its only member, Newest, is 0 and so the default.
 */
namespace WelbeTra.Dto.Search
{
    public enum AdvancedSearchCafeNewsSort
    {
        Newest = 0,
    }
}
