using BrilaVel.View.OrdersTracking;
using Syncfusion.XForms.TabView;
using Xamarin.Forms;

namespace BrilaVel.ViewModel.OrdersTracking
{
    /// <summary>
    /// Opens the tracking page on the tab of one stage: 0 confirmation, 1 preparation, 2 on
    /// delivery, 3 final sale, 4 canceled. Choosing the tab refreshes its list.
    /// </summary>
    public class OrdersTrackingViewModel
    {
        public OrdersTrackingViewModel(OrdersTrackingPage page, int tabIndex)
        {
            // InitializeComponent puts the tab view in the root grid, after the header.
            var tabView = (SfTabView)((Grid)page.Content).Children[1];
            tabView.SelectedIndex = tabIndex;
        }
    }
}
