// Placeholders for the area pages the dashboard opens, until each area's issue brings its page into the build.
// Each area deletes its class here when its page compiles.
using Xamarin.Forms;

namespace BrilaVel.View.ProductsTracking
{
    public class ProductsTrackingPage : ContentPage
    {
    }
}

namespace BrilaVel.View.OrdersTracking
{
    public class OrdersTrackingPage : ContentPage
    {
    }
}

namespace BrilaVel.View.Product
{
    public class SellerProductsPage : ContentPage
    {
    }
}

namespace BrilaVel.View.Order
{
    public class SellerOrderProductsPage : ContentPage
    {
    }
}

namespace BrilaVel.View.SellerAcc
{
    public class SellerAccPage : ContentPage
    {
    }
}
