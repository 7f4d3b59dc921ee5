using System.Threading.Tasks;
using BrilaVel.Model.Orders;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.Order
{
    public partial class SellerOrderProductsPage : ContentPage
    {
    }
}
