using BrilaVel.ViewModel.Factor;
using BrilaVel.ViewModel.ProductsTracking;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.ProductsTracking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductsTrackingPage : ContentPage
    {
    }
}
