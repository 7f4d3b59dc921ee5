/*
 * Holds product counts for each status plus CountAll, which is stored rather than summed from the
 * others.
 */
namespace WelbeTra.Dto.Seller.Product
{
    public class StatusProductWithSellerDto
    {
        public int CountActive { get; set; }
        public int CountEndInventory { get; set; }
        public int CountEndBuild { get; set; }
        public int CountDeactive { get; set; }
        public int CountAll { get; set; }
    }
}
