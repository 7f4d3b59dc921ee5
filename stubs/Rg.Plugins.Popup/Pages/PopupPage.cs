// Stand-in for Rg.Plugins.Popup's PopupPage (not served here): a ContentPage shown over the current page through
// PopupNavigation (some are pushed modally instead). Its settings are only kept: nothing is animated.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;

        public IPopupAnimation Animation { get; set; }
    }
}
