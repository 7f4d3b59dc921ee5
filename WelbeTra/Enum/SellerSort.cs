/*
 * Same member names and numbers as ProductSort, in a separate type, so converting needs an
 * explicit cast.
 */
namespace WelbeTra.Enum
{
    public enum SellerSort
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
