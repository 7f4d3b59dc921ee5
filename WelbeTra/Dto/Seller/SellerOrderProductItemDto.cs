/*
 * Describes one priced item of an order product, with Min and Max values and a read-only
 * FinalPrice.
 */
namespace WelbeTra.Dto.Seller
{
    public class SellerOrderProductItemDto
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public int Price { get; set; }
        public int Discount { get; set; }
        /// <summary>
        /// Computed as Price minus Discount, so 2000 minus 300 gives 1700; the result is not
        /// clamped at zero.
        /// </summary>
        public int FinalPrice { get { return Price - Discount; } }

        public int Score { get; set; }
        public int Min { get; set; }
        public bool IsSpecial { get; set; }
        public int Max { get; set; }
    }
}
