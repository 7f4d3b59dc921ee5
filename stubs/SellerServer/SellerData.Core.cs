// Stand-in for the seller web service, which cannot be had here: the core data (data/core.json):
// the sellers with their shops, the sliders and ads, and the app settings.
using System.Collections.Generic;
using WelbeTra.Dto.Seller;

namespace SellerServer
{
    public partial class SellerData
    {
        public List<SellerAccount> Sellers { get; set; } = new List<SellerAccount>();
        public List<SliderItem> Sliders { get; set; } = new List<SliderItem>();
        public SettingSummeryDto Setting { get; set; } = new SettingSummeryDto();
    }

    public class SellerAccount
    {
        public int Id { get; set; }

        /// <summary>
        /// The seller's mobile number, which is also where the password reminder goes.
        /// </summary>
        public string User { get; set; }
        public string Pass { get; set; }

        public string FName { get; set; }
        public string LName { get; set; }

        /// <summary>
        /// Keyed by (int)PermissionUserType.
        /// </summary>
        public Dictionary<int, bool> Permission { get; set; } = new Dictionary<int, bool>();
        public List<SellerSummeryDto> Shops { get; set; } = new List<SellerSummeryDto>();
    }

    /// <summary>
    /// A slider image (BrilaVel.Model.SliderImage) in its group: StaticSliderId 70-74, 75 for the ads.
    /// </summary>
    public class SliderItem
    {
        public int SliderId { get; set; }
        public int Id { get; set; }
        public string Title { get; set; }
        public string UrlImage { get; set; }
        public string ImageAddress { get; set; }

        /// <summary>
        /// JSON of a WelbeTra.Dto.Common.AppLink, e.g. {"LinkPart":6,"Value":"https://..."}; blank for none.
        /// </summary>
        public string AppLinkJson { get; set; }
    }
}
