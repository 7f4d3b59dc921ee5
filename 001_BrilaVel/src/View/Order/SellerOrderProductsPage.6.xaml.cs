using Syncfusion.ListView.XForms;
using Syncfusion.XForms.BadgeView;
using BrilaVel.Model.Orders;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    public partial class SellerOrderProductsPage : ContentPage
    {
    }
}
