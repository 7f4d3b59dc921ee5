using BrilaVel.Statics;
using Microsoft.AppCenter.Analytics;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.SellerAcc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SellerAccPage : ContentPage
    {
    }
}
