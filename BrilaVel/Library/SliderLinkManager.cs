using WelbeTra.Dto.Common;
using WelbeTra.Enum;
using Xamarin.Forms;

namespace BrilaVel.Library
{
    /// <summary>
    /// Opens what a slider or an ad links to. The seller app has no screens for the shop's customers'
    /// products, news or shops, so only address links lead somewhere and the navigation is not needed.
    /// </summary>
    public class SliderLinkManager
    {
        private readonly AppLink _appLink;

        public SliderLinkManager(AppLink appLink, INavigation navigation)
        {
            _appLink = appLink;
        }

        public async void Interpretation()
        {
            if (_appLink.LinkPart == LinkPart.Url && !string.IsNullOrWhiteSpace(_appLink.Value))
                await AppUtility.Tools.OpenBrowser(_appLink.Value);
        }
    }
}
