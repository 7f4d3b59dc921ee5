using Microsoft.AppCenter.Analytics;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.SellerAcc
{
    public partial class SellerAccPage : ContentPage
    {
    }
}
