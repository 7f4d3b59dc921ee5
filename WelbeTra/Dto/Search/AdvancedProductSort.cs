/*
 * Sort orders for an advanced product search, each with its number fixed explicitly.
 */
namespace WelbeTra.Dto.Search
{
    public enum AdvancedProductSort
    {
        Newest = 0,
        BestSelling = 1,
        MostVisited = 2,
        MostExpensive = 3,
        Cheapest = 4,
        Subjective = 5
    }
}
