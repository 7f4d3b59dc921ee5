/*
 * Sort orders for product lists, from Newest at 0 to Subjective at 8.
 */
namespace WelbeTra.Enum
{
    public enum ProductSort
    {
        Newest = 0,
        BestSelling = 1,      
        MostVisited = 2,
        Expensive = 3,
        Cheapest = 4,
        Start = 5,
        End = 6,
        Most = 7,
        Subjective = 8
    }
}
