/*
 * Carries an approve or reject decision for one product edit, keyed by both product and seller.
 */
namespace WelbeTra.Dto.ProductTemps
{
    public class ProductEditControllerDto
    {
        public bool IsApprove { get; set; }
        public int ProductId { get; set; }
        public int SellerId { get; set; }
    }
}
