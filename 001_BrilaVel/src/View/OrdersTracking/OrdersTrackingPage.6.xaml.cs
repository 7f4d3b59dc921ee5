using System.Net.Http;

using Xamarin.Forms;
using Plugin.FirebasePushNotification;
using Acr.UserDialogs;
using Newtonsoft.Json;
using WelbeTra.Dto.Seller;
using Xamarin.Essentials;
using Newtonsoft.Json.Linq;
using FFImageLoading.Forms;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        private DataTemplate CreateOnDeliveryImageTemplate()
        {
            // The factory runs once per created cell, so each cell gets its own image, divider and
            // layout.
            return new DataTemplate(() =>
            {
                var orderImage = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100d,
                    LoadingPlaceholder = "noImage.png",
                    WidthRequest = 100d
                };
                // Binding to "." makes each list item itself the image source, so the bound
                // collection must hold values CachedImage can take as a source, such as URLs or
                // file names.
                orderImage.SetBinding(CachedImage.SourceProperty, ".");

                var separator = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    WidthRequest = 1d
                };

                // Zero spacing keeps the one-pixel divider flush against the image.
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d
                };
                layout.Children.Add(orderImage);
                layout.Children.Add(separator);

                return new ViewCell { View = layout };
            });
        }
    }
}
