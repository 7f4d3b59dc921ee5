/*
 * Holds one order product category as an id and title pair.
 */
namespace WelbeTra.Dto.Seller
{
    public class SellerOrderProductCatDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
