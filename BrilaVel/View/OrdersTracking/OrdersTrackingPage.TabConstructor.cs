/*
 * Builds the orders tracking page from its XAML, then hands the page and a starting tab index to a
 * new view model.
 */
using BrilaVel.ViewModel.OrdersTracking;
using WelbeTra.Dto.Seller;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.View.OrdersTracking
{
    public partial class OrdersTrackingPage : ContentPage
    {
        #region Constructor

        public OrdersTrackingPage(int tabIndex = 0)
        {
            // Loads the XAML controls before the view model receives this page.
            InitializeComponent();
            // No reference is kept here, so anything linking the view model to the page must
            // happen in its constructor.
            _ = new OrdersTrackingViewModel(this,tabIndex);
        }
        #endregion
    }
}
