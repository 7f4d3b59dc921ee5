/*
 * Builds the item template for a horizontal strip of product pictures: each item becomes a cell
 * holding a fixed 100 by 100 cached image followed by a one-unit light gray divider.
 */
using BrilaVel.ViewModel;
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    public partial class ProductsTrackingPage : ContentPage
    {
        private DataTemplate CreateProductImageTemplate()
        {
            // The factory runs for each cell the control creates, so every cell gets its own
            // image, divider and layout.
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100d,
                    WidthRequest = 100d,
                    LoadingPlaceholder = ImageSource.FromFile("noImage.png")
                };
                // The path "." binds the item itself, not one of its properties, so each item must
                // work as an image source.
                image.SetBinding(CachedImage.SourceProperty, ".");

                var separator = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    WidthRequest = 1d
                };

                // Zero spacing keeps the divider flush against the image.
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d
                };
                layout.Children.Add(image);
                layout.Children.Add(separator);

                return new ViewCell { View = layout };
            });
        }
    }
}
