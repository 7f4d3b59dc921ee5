/*
 * Holds one property as a title and id pair.
 */
namespace WelbeTra.Dto.Seller.Product
{
    public class SellerProductVarietyItemWithCatDto
    {
        public string PropertyTitle { get; set; }
        public int PropertyId { get; set; }
    }
}
