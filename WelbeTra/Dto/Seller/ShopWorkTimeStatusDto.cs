/*
 * Pairs a shop id with an On flag and the AuthorizeCall.
 */
namespace WelbeTra.Dto.Seller
{
    public class ShopWorkTimeStatusDto
    {
        public WelbeTra.Dto.Common.AuthorizeCall AuthorizeCall { get; set; }
        public int ShopId { get; set; }
        public bool On { get; set; }
    }
}
