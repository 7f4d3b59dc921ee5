/*
 * Sort orders for discounted products; Newest is 0, so an unset AmazingSort holds it.
 */
namespace WelbeTra.Enum
{
    public enum AmazingSort
    {
        Newest = 0,
        BestSelling = 1,
        MaxDiscount = 2,
        MinDiscount = 3,
        Subjective = 4,

    }
}
