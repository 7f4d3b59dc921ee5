using FFImageLoading.Forms;
using Xamarin.Forms;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        private static DataTemplate CreateCanceledImageTemplate()
        {
            // The factory runs once per realized cell, so every cell gets its own image and
            // separator.
            return new DataTemplate(() =>
            {
                // Spacing 0 keeps the separator flush against the image, so only its 1-unit width
                // separates adjacent images.
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };

                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100,
                    WidthRequest = 100,
                    LoadingPlaceholder = ImageSource.FromFile("noImage.png")
                };
                // The "." path binds Source to the item itself, so each item in the bound
                // collection must be usable as an image source (for example a URL string or
                // ImageSource).
                image.SetBinding(CachedImage.SourceProperty, ".");
                layout.Children.Add(image);

                var separator = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    WidthRequest = 1
                };
                layout.Children.Add(separator);

                return new ViewCell { View = layout };
            });
        }
    }
}
