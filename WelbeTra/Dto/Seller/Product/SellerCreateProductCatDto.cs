/*
 * Holds one category as an id and title pair.
 */
namespace WelbeTra.Dto.Seller.Product
{
    public class SellerCreateProductCatDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
    }
}
