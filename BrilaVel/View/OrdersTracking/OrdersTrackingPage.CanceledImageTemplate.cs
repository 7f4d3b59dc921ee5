/*
 * Defines in code the row template for the canceled-orders list, where each item becomes a
 * horizontal row holding a cached 100×100 image bound to the item and a thin gray divider; it
 * takes effect only once LoadDataTemplate has run.
 */
using FFImageLoading.Forms;
using WelbeTra.Dto.Seller;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        private void LoadDataTemplate()
        {
            // The factory runs for each row the list creates, so every row gets its own layout,
            // image and divider.
            LstCanceledOrders.ItemTemplate = new DataTemplate(() =>
            {
                var mainStack = new StackLayout()
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                };
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100,
                    LoadingPlaceholder = ImageSource.FromFile("noImage.png"),
                    WidthRequest = 100,
                };
                // Binding to "." makes the whole item the image source, so each list item must
                // itself be usable as an image source.
                image.SetBinding(CachedImage.SourceProperty, new Binding("."));
                mainStack.Children.Add(image);
                // A 1-unit-wide gray divider drawn after the image.
                var boxView = new BoxView()
                {
                    BackgroundColor = Color.LightGray,
                    WidthRequest = 1,
                };
                mainStack.Children.Add(boxView);
                return new ViewCell
                {
                    View = mainStack
                };
            });
        }
    }
}
