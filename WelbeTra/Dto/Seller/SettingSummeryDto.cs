/*
 * Carries the seller support phone and, for Android and iOS each, a minimum and a current version
 * as ints.
 */
namespace WelbeTra.Dto.Seller
{
    public class SettingSummeryDto
    {
        public string SellerSupportTel { get; set; }
        public int MinAndroidSellerVersion { get; set; }
        public int AndroidSellerVersion { get; set; }
        public int MinIosSellerVersion { get; set; }
        public int IosSellerVersion { get; set; }
    }
}
