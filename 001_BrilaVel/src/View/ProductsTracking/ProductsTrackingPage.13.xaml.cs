using BrilaVel.Helper.Api;
using BrilaVel.Helper.General;
using BrilaVel.Model.Product;
using BrilaVel.SqLiteDataAccess;
using BrilaVel.View.Comment;
using BrilaVel.ViewModel.Comment;
using BrilaVel.ViewModel.ProductsTracking;
using Newtonsoft.Json;
using WelbeTra;
using WelbeTra.Dto.Seller;
using Syncfusion.SfListView.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.PopupLayout;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using FFImageLoading.Transformations;

namespace BrilaVel.View.ProductsTracking
{
    public partial class ProductsTrackingPage : ContentPage
    {
        private DataTemplate CreateProductImageTemplate()
        {
            // The factory runs once per realized row, so each row gets its own image, divider and
            // layout instead of sharing views.
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100d,
                    LoadingPlaceholder = ImageSource.FromFile("noImage.png"),
                    WidthRequest = 100d
                };
                // Binding to "." uses the whole item as the source, so each list item must itself
                // be an image source or a path.
                image.SetBinding(CachedImage.SourceProperty, ".");

                var divider = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    WidthRequest = 1d
                };

                var row = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0d
                };
                row.Children.Add(image);
                row.Children.Add(divider);

                // ViewCell wraps the row so SfListView can host it.
                return new ViewCell { View = row };
            });
        }
    }
}
