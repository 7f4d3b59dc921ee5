/*
 * Describes one property item together with its parent property's id and title.
 */
namespace WelbeTra.Dto.Seller.Product
{
    public class SellerPropItemWithPropDto
    {
        public int PropertyItemId { get; set; }
        public string PropertyItemTitle { get; set; }
        public int PropertyId { get; set; }
        public string PropertyTitle { get; set; }
    }
}
