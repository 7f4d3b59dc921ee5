using BrilaVel.ViewModel.ProductsTracking;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductsTrackingPage : ContentPage
    {
        public ProductsTrackingPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent because SfShimmer is a XAML-named element and is only
            // assigned once the markup loads.
            this.BindingContext = new ProductsTrackingViewModel(Navigation, SfShimmer);
        }

        private DataTemplate CreateProductImageTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 100,
                    LoadingPlaceholder = ImageSource.FromFile("noImage.png"),
                    WidthRequest = 100
                };
                // The "." path binds to the item itself, so each item in the strip must be an
                // image source or a path to one.
                image.SetBinding(CachedImage.SourceProperty, ".");

                var divider = new BoxView
                {
                    BackgroundColor = Color.LightGray,
                    WidthRequest = 1
                };

                // Zero spacing keeps the one-pixel divider flush against its picture.
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0
                };
                // Adding the image before the divider places the divider after each picture.
                layout.Children.Add(image);
                layout.Children.Add(divider);

                return new ViewCell { View = layout };
            });
        }
    }
}
