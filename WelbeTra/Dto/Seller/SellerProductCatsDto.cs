/*
 * Holds one product category as a title and id pair.
 */
namespace WelbeTra.Dto.Seller
{
    public class SellerProductCatsDto
    {
        public string Title { get; set; }
        public int Id { get; set; }
    }
}
