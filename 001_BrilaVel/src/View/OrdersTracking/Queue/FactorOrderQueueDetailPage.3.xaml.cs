using BrilaVel.Model.ApiMethodModel;
using BrilaVel.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking.Queue
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FactorOrderQueueDetailPage : ContentPage
    {
        /// <summary>
        /// Both values go straight to the view model; this page keeps no copy of them.
        /// </summary>
        public FactorOrderQueueDetailPage(AcceptedShippingItemModel data, bool pakageSent)
        {
            InitializeComponent();
            // Each page gets its own view model built from the order passed in, so XAML bindings
            // resolve against that order and send state.
            BindingContext = new FactorOrderQueueDetailVm(data, pakageSent);
        }
    }
}
