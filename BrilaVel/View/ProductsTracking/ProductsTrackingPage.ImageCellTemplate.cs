/*
 * Builds the list cell template for the products tracking page, showing each bound item as a
 * cached 100 by 100 image followed by a thin light gray divider.
 */
using Xamarin.Forms;

namespace BrilaVel.View.ProductsTracking
{
    public partial class ProductsTrackingPage
    {
        DataTemplate CreateDataTemplate()
        {
            return new DataTemplate(() =>
            {
                var mainStackLayout = new StackLayout() { Orientation = StackOrientation.Horizontal, Spacing = 0 };
                var image = new FFImageLoading.Forms.CachedImage() { Aspect = Aspect.AspectFit, HeightRequest = 100, LoadingPlaceholder = ImageSource.FromFile("noImage.png") };
                // Binding to "." uses the item itself as the image source.
                image.SetBinding(FFImageLoading.Forms.CachedImage.SourceProperty, new Binding("."));
                image.WidthRequest = 100;

                mainStackLayout.Children.Add(image);

                // The row's zero spacing keeps this one-unit divider flush against the image.
                var boxView = new BoxView() { BackgroundColor = Color.LightGray, WidthRequest = 1 };
                mainStackLayout.Children.Add(boxView);

                return new ViewCell { View = mainStackLayout };
            });
        }
    }
}
