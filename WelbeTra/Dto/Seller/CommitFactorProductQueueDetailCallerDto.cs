/*
 * Carries the values committed for one factor product detail row: a shop description and an
 * IsAvailable flag.
 */
namespace WelbeTra.Dto.Seller
{
    public class CommitFactorProductQueueDetailCallerDto
    {
        public int FactorProductDetailId { get; set; }
        public string ShopDescription { get; set; }
        public bool IsAvailable { get; set; }
    }
}
