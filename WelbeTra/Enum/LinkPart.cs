/*
 * Kinds of link target; the member named _ holds 0 and so is the default.
 */
namespace WelbeTra.Enum
{
    public enum LinkPart
    {
        _ = 0,
        Product = 1,
        ProductSearch = 2,
        Order = 3,
        News = 4,
        Shop = 5,
        Url = 6
    }
}
