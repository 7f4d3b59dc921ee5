/*
 * Shows the given seller summaries in a popup list. Tapping one raises PopupSelectCompleted with
 * that item, then closes the popup.
 */
using System;
using System.Collections.Generic;
using WelbeTra.Dto.Seller;
using Rg.Plugins.Popup.Extensions;
using Syncfusion.ListView.XForms;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BrilaVel.MyControls.MyPopup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectActiveSellerSummeryPopup
    {
        public SelectActiveSellerSummeryPopup(List<SellerSummeryDto> sellerSummeryDtos)
        {
            InitializeComponent();
            LvSellerSummery.ItemsSource = sellerSummeryDtos;
        }

        public event EventHandler<SellerSummeryDto> PopupSelectCompleted;

        private async void LvSellerSummery_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The cast holds because the constructor binds a list of SellerSummeryDto as the item
            // source.
            var sellerSummery = (SellerSummeryDto) e.ItemData;
            // Subscribers are notified before the popup is popped.
            PopupSelectCompleted?.Invoke(this, sellerSummery);
            await Navigation.PopPopupAsync();
        }
    }
}
