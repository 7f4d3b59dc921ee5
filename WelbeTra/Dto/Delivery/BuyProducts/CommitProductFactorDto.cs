/*
 * Pairs a factor id with a free-text description string.
 */
namespace WelbeTra.Dto.Delivery.BuyProducts
{
    public class CommitProductFactorDto
    {
        public int FactorId { get; set; }
        public string FactorDesc { get; set; }
    }
}
