/*
 * Builds the template for order images: each item becomes a horizontal row holding a 100×100
 * cached image bound to the item itself, followed by a thin light gray divider, all wrapped in a
 * ViewCell.
 */
using BrilaVel.ViewModel;
using FFImageLoading.Forms;
using Newtonsoft.Json;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        private DataTemplate CreateOrderImageTemplate()
        {
            // The factory runs once per realized cell, so every cell gets its own image and
            // divider instances.
            return new DataTemplate(() =>
            {
                // Zero spacing keeps the divider flush against the image.
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFill,
                    HeightRequest = 100,
                    LoadingPlaceholder = ImageSource.FromFile("noImage.png"),
                    WidthRequest = 100
                };
                // The path "." binds the item itself, not one of its properties, as the image
                // source.
                image.SetBinding(CachedImage.SourceProperty, ".");
                layout.Children.Add(image);

                var separator = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    WidthRequest = 1
                };
                layout.Children.Add(separator);

                // The divider sets only a width, so it stretches to the row's height.
                return new ViewCell { View = layout };
            });
        }
    }
}
