/*
 * Pairs a property with one of its items; PropertyItemId is nullable, so a row can carry a
 * property without an item.
 */
namespace WelbeTra.Dto.Seller.Product
{
    public class SellerProductItemWithCatDto
    {
        public string PropertyTitle { get; set; }
        public int PropertyId { get; set; }
        public string PropertyItemTitle { get; set; }
        public int? PropertyItemId { get; set; }
    }
}
