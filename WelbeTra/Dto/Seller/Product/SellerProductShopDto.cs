/*
 * Describes one shop's offer for a product: two nullable percentage values, SendTime, a stock
 * flag, Money, Off and a bar code. Unlike the search results, it derives no final price.
 */
namespace WelbeTra.Dto.Seller.Product
{
    public class SellerProductShopDto
    {
        public int ShopId { get; set; }
        public int ProductId { get; set; }
        public float? BelnerixPercent { get; set; }
        public float? MarketerPercent { get; set; }
        public int SendTime { get; set; }
        public bool InStock { get; set; }
        public int Money { get; set; }
        public int Off { get; set; }
        public string BarCode { get; set; }
    }
}
