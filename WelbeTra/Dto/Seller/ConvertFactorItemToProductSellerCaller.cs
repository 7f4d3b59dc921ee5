using WelbeTra.Dto.Common;

namespace WelbeTra.Dto.Seller
{
    /// <summary>
    /// Request for the shop product behind a catalogue product of a factor line.
    /// </summary>
    public class ConvertFactorItemToProductSellerCaller
    {
        public AuthorizeCall AuthorizeCall { get; set; }
        public int ShopId { get; set; }
        public int ProductId { get; set; }
    }
}
